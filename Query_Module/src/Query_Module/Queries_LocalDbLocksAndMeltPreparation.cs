/*
 * Reads, renumbers and writes rows in a local Access-style database through two connection fields,
 * conn and con, and shares a readDtls reader field across several methods. Nearly every method
 * first opens its connection only if it is closed and leaves it open afterwards;
 * CheckForDuplicateSessionName is the one method that closes con when it finishes. Read methods
 * return an open DbDataReader that the caller must read and close. Most melt-preparation save and
 * delete methods build a DbCommand and return it without running it, so the caller decides when to
 * execute it. Change_Connection_String swaps con for a new, unopened connection to another .mdb
 * file, and the next con method opens it.
 */
#region *** Using ***

using System;
using System.Data;
using System.Data.Common;

#endregion

namespace Query_Module
{

    public partial class Queries
    {

        #region *** Transfer Output ***

        /// <summary>
        /// Moves every tblQualdata row from experiment expID to expID_newone, for example from
        /// expid 5 to 12; if no row has expID, nothing changes and no error is raised.
        /// </summary>
        public void TransferOut_updateQualdata(int expID_newone, int expID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            // The new id is bound as a typed parameter, while the old id is written into the SQL
            // text. This is safe only because expID is an int.
            DbCommand command = Get_Command("UPDATE tblQualdata SET expid = @expid WHERE expid = " + expID, conn);
            Set_Parameter(command, "@expid", expID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Applies the same expid move as TransferOut_updateQualdata, here to the tblQuantdata
        /// rows.
        /// </summary>
        public void TransferOut_updateQuantdata(int expID_newone, int expID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblQuantdata SET expid = @expid WHERE expid = " + expID, conn);
            Set_Parameter(command, "@expid", expID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Applies the same expid move to tblQuant_Responses, so an experiment's response rows
        /// follow its data rows to the new id.
        /// </summary>
        public void TransferOut_updateQuant_Responses(int expID_newone, int expID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblQuant_Responses SET expid = @expid WHERE expid = " + expID, conn);
            Set_Parameter(command, "@expid", expID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the highest factorid, or 0 when tblFactors is empty. For ids 3, 7 and 9 it
        /// returns 9.
        /// </summary>
        public int TransferOut_readMaxFactorID()
        {
            // Opens con rather than conn, and builds the command with the one-argument Get_Command
            // instead of passing conn as TransferOut_readMinFactorID does.
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("Select Max(factorid) from tblFactors");
            // MAX over an empty table gives one row holding NULL, which ExecuteScalar returns as
            // DBNull; that case maps to 0. Otherwise the query is run a second time to get the
            // value to convert.
            if (command.ExecuteScalar().Equals(DBNull.Value)) return 0;
            else return Convert.ToInt32(command.ExecuteScalar());  
        }

        /// <summary>
        /// Returns the lowest factorid, or 0 when tblFactors has no rows, using the same DBNull
        /// test as the Max version. For ids 3, 7 and 9 it returns 3.
        /// </summary>
        public int TransferOut_readMinFactorID()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select Min(factorid) from tblFactors", conn);
            if (command.ExecuteScalar().Equals(DBNull.Value)) return 0;
            else return Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// Collects each factorid in tblFactors as a string, with rows ordered by expid rather than
        /// by factorid.
        /// </summary>
        public System.Collections.ArrayList TransferOut_readFactorID_arraylist()
        {
            System.Collections.ArrayList factorid = new System.Collections.ArrayList();
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select  * from tblFactors order by expid", conn);
            DbDataReader readDtls = command.ExecuteReader();
            while (readDtls.Read()) factorid.Add(readDtls["factorid"].ToString());
            // The reader is closed here, before the list is returned, so conn is free for the next
            // command.
            readDtls.Close();
            return factorid;
        }

        /// <summary>
        /// Renumbers the tblFactors rows whose factorid is factorid_oldone. The old value goes into
        /// the SQL text and the new value is bound as a parameter.
        /// </summary>
        public void TransferOut_updateFactorID(int factorid_newone, int factorid_oldone)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblFactors SET factorid = @factorid WHERE factorid = " + factorid_oldone, conn);
            Set_Parameter(command, "@factorid", factorid_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// COUNT always returns a number, 0 for an empty table. The DBNull test only guards the
        /// conversion, and the value is read once and reused.
        /// </summary>
        public int TransferOut_readCountFactorID()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select Count(factorid) from tblFactors", conn);
            Object value = command.ExecuteScalar();
            if (value.Equals(DBNull.Value)) return 0;
            else return Convert.ToInt32(value);
        }
        #endregion

        #region *** Connection String ***

        /// <summary>
        /// Points con at a different database file. Only con is replaced; conn keeps whatever file
        /// it already had.
        /// </summary>
        public void Change_Connection_String(string Path)
        {
            // Closes the current connection first, so it is not left open when the field is
            // overwritten with a new object.
            if (con.State == ConnectionState.Open)
                con.Close();

            // The given Path becomes the Data Source of an OLE DB connection string for an .mdb
            // file. The stored password part of the string is kept unchanged.
            connStr = "Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";Jet OLEDB:Database Password='<db-password>';";
            // Gets the provider factory registered for the "MDB" key, then creates a fresh
            // connection from it. That connection is not opened here; the next con method opens
            // it.
            Factory = DbProviderFactories.GetFactory(Get_Connection_Provider("MDB"));
            con = Factory.CreateConnection();
            con.ConnectionString = connStr;
        }

        #endregion

        #region *** Read ***
        
        /// <summary>
        /// Get the Mold Number From Local File
        /// </summary>
        /// <returns>Mold Number</returns>
        public string Get_Mold_Number_From_Local_DB()
        {
            // Returns fldMoldNumber from the first row of tblMoldDatabase, or an empty string when
            // the table has no rows.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            string MoldNumber = string.Empty;            
            DbCommand command = Get_Command("select fldMoldNumber from tblMoldDatabase", conn);
            DbDataReader readDtls = command.ExecuteReader();
            // Only the first row is read, even if the table holds more. A NULL value becomes an
            // empty string through Convert.ToString.
            if (readDtls.Read())
            {
                MoldNumber = Convert.ToString(readDtls["fldMoldNumber"]);
            }
            readDtls.Close();
            return MoldNumber;
        }

        /// <summary>
        /// Gets the ProjectID from local file
        /// </summary>
        /// <returns>Project ID</returns>
        public string Get_Project_ID_From_Local_DB()
        {
            // Works like Get_Mold_Number_From_Local_DB but reads fld_Project_id from the first row
            // of tbl_Project_Details, returning an empty string when no row exists.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            string Project_ID = string.Empty;
            DbCommand command = Get_Command("select fld_Project_id from tbl_Project_Details", conn);
            DbDataReader readDtls = command.ExecuteReader();
            if (readDtls.Read())
            {
                Project_ID = Convert.ToString(readDtls["fld_Project_id"]);
            }
            // Closes the reader before returning, so conn is not held by a reader after this call.
            readDtls.Close();
            return Project_ID;

        }

        /// <summary>
        /// Get 6 Step Study Index Data
        /// </summary>
        /// <returns>Six Step Index Table</returns>    
        public DbDataReader Get_Six_Step_study_Data_From_Local_File()
        {
            // Returns the whole study index table as a reader that is still open on conn. The
            // caller must read it and close it before conn can run another reader.
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand cmdTrialDtls = Get_Command("SELECT * FROM tbl6StepProcessStudyIndex", conn);
            DbDataReader readDtls = cmdTrialDtls.ExecuteReader();
            return readDtls;

        }

        /// <summary>
        /// Gets the Viscosity Curve Data.
        /// </summary>
        /// <returns>Viscosity Curve Table</returns>
        public DbDataReader Get_Viscosity_Data_From_Local_DB()
        {
            // This and the following Get_..._From_Local_DB methods share one pattern: open conn if
            // closed, run SELECT * on a single table, and hand the open reader to the caller to
            // read and close.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("Select * from tblViscocityCurve", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the Cavity Balance Header Data
        /// </summary>
        /// <returns>Cavity Balance Header</returns>
        public DbDataReader Get_Cavity_Balance_Header_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            // Header and data rows for the cavity balance study come from separate tables, so a
            // caller combining them reads both readers.
            DbCommand command = Get_Command("Select * from tblCavityBalanceHeader", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the Cavity Balance Data
        /// </summary>
        /// <returns>Cavity Balance Data</returns>
        public DbDataReader Get_Cavity_Balance_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("Select * from tblCavityBalanceData", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the Pressure Drop Study Data
        /// </summary>
        /// <returns>Pressure Drop Study Data</returns>
        public DbDataReader Get_Pressure_Drop_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("Select * from tblPressureDropStudy", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the Cosmetic Process Window Header Data
        /// </summary>
        /// <returns>Cosmetic Process Window Header Data</returns>
        public DbDataReader Get_Cosmetic_Process_Window_Header_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            // The header table for the cosmetic process window is tblProcessWindowHeader; its rows
            // come from the separate data table read by the next method.
            DbCommand command = Get_Command("Select * from tblProcessWindowHeader", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the Cosmetic Process Window Data
        /// </summary>
        /// <returns>Cosmetic Process Window Data</returns>
        public DbDataReader Get_Cosmetic_Process_Window_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("Select * from tblProcessWindowData", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the Gate Seal Cold Runner Data
        /// </summary>
        /// <returns>Gate Seal Cold Runner Data</returns>
        public DbDataReader Get_Gate_Seal_Cold_Runner_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            // Cold-runner and hot-runner gate seal studies are stored in different tables and read
            // by separate methods.
            DbCommand command = Get_Command("Select * from tblGateSealStudy", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the HotRunner Gate Seal Study Data
        /// </summary>
        /// <returns>HotRunner Gate Seal Study Data</returns>
        public DbDataReader Get_Gate_Seal_Hot_Runner_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("Select * from tblHotrunnerGatesealstudy", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the Cooling Time Study Header Data
        /// </summary>
        /// <returns>Cooling Time Study Header Data</returns>
        public DbDataReader Get_Cooling_Time_Header_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("Select * from tblCoolingTimeStudyHeader", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the Cooling Time Study Data
        /// </summary>
        /// <returns>Cooling Time Study Data</returns>
        public DbDataReader Get_Cooling_Time_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("Select * from tblCoolingTimeStudyData", conn);
            DbDataReader reader = command.ExecuteReader();
            return reader;
        }

        /// <summary>
        /// Gets the Cooling Time Study Row Count
        /// </summary>
        /// <returns>Row Count</returns>
        public int Get_Cooling_Time_Row_Count_From_Local_DB()
        {
            // Returns the single stored fldRowCnt value, or 0 if it is NULL.
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("SELECT fldRowCnt FROM tblCoolingTimeStudyRowCount", conn);
            Object value = command.ExecuteScalar();
            // When the table has no rows, ExecuteScalar returns null rather than DBNull, so this
            // test fails; Convert.ToInt32(null) then also gives 0.
            if (value == DBNull.Value) return 0;
            else return Convert.ToInt32(value);
        }

        /// <summary>
        /// Returns the parts whose MoldId equals the given string. The search page joins parts on
        /// the mold number, not on fldMoldIDPK.
        /// </summary>
        public DbDataReader Get_Parts_From_Local_DB(string MoldId)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("select * from tbl_Mold_Parts where MoldId = @MoldId ;", conn);
            // Uses the Set_Parameter overload without a DbType argument.
            Set_Parameter(command, "@MoldId", MoldId);
            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Each of the remaining reads in this region returns an open reader over one whole table
        /// on conn, with no filter or ordering.
        /// </summary>
        public DbDataReader Get_Experiment_Headers_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("SELECT * FROM tblExperimentHeader", conn);
            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
        }

        public DbDataReader Get_Runs_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("SELECT * FROM tblDisplay", conn);
            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
        }

        public DbDataReader Get_Factors_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("SELECT * FROM tblFactors", conn);
            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
        }

        public DbDataReader Get_Quant_Response_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("SELECT * FROM tblQuant_Responses", conn);
            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
        }

        public DbDataReader Get_Qual_Response_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("SELECT * FROM tblQual_Responses", conn);
            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
        }

        public DbDataReader Get_Quant_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("SELECT * FROM tblQuantdata", conn);
            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
        }

        public DbDataReader Get_Qual_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand command = Get_Command("SELECT * FROM tblQualdata", conn);
            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
        }

        #endregion

        #region *** Locking Mechanism ***

        /// <summary>
        /// to save details about locked sessions
        /// </summary>
        public int Lock(string IP_Address, int Mold_Pk, string Module_Name, string Session_Name, int Session_Pk, DateTime Date, string Nautilus_User_Name, string Machine_Name)
        {
            // Inserts one lock row for a mold and session, recording who holds it and from which
            // machine. It returns the affected row count, which is 1 when the insert succeeds.
            if (con.State == ConnectionState.Closed) con.Open();
            // The column list and the values list follow the same order, and the parameters are
            // added below in that same order as well.
            DbCommand command = Get_Command("Insert into tbl_Session_Lock(fld_IPAddress,fld_Mold_PK,fld_Module_Name,fld_Session_Name,fld_Session_PK,fld_Date_Time,fld_Nautilus_User_Name,fld_Machine_Name) " +
            "values(@fld_IPAddress,@fld_Mold_PK,@fld_Module_Name,@fld_Session_Name,@fld_Session_PK,@fld_Date_Time,@fld_Nautilus_User_Name,@fld_Machine_Name)");

            Set_Parameter(command, "@fld_IPAddress", IP_Address, DbType.String);
            Set_Parameter(command, "@fld_Mold_PK", Mold_Pk, DbType.Int32);
            Set_Parameter(command, "@fld_Module_Name", Module_Name, DbType.String);
            Set_Parameter(command, "@fld_Session_Name", Session_Name, DbType.String);
            Set_Parameter(command, "@fld_Session_PK", Session_Pk, DbType.Int32);
            // The timestamp is bound with DbType.Date.
            Set_Parameter(command, "@fld_Date_Time", Date, DbType.Date);
            Set_Parameter(command, "@fld_Nautilus_User_Name", Nautilus_User_Name, DbType.String);
            Set_Parameter(command, "@fld_Machine_Name", Machine_Name, DbType.String);

            int i = command.ExecuteNonQuery();
            return i;
        }

        /// <summary>
        /// returns IPAddress,ModulePk,SessionPk,Date
        /// </summary>
        public DbDataReader Get_Session_Info()
        {
            // Returns every lock row on con as an open reader, with the key fld_PK first so a row
            // can later be removed with Delete_Locked_Sessions(int).
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("Select fld_PK, fld_IPAddress , fld_Module_Name , fld_Session_Name , fld_Date_Time , fld_Machine_Name , fld_Nautilus_User_Name from tbl_Session_Lock");

            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// returns IPAddress,ModulePk,SessionPk,Date
        /// </summary>
        public DbDataReader Is_Lock(int Mold_Pk, int Session_Pk)
        {
            // Returns the lock rows for one mold and session pair. An empty reader means no lock
            // row exists for that pair.
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("Select * from tbl_Session_Lock where fld_Mold_PK = @fld_Mold_PK and fld_Session_PK=@fld_Session_PK");
            Set_Parameter(command, "@fld_Mold_PK", Mold_Pk, DbType.Int32);
            Set_Parameter(command, "@fld_Session_PK", Session_Pk, DbType.Int32);

            // The reader is stored in the shared readDtls field as well as returned, so a later
            // method that assigns readDtls replaces this reference.
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// deletes the session which are locked by current nautilus
        /// </summary>
        public void Unlock(string IP_Address, int Mold_Pk, int Session_Pk)
        {
            // Deletes only the rows that match all three of IP address, mold and session, so a
            // lock on the same pair from another IP address stays in place.
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("delete from tbl_Session_Lock where fld_IPAddress = @fld_IPAddress and fld_Mold_PK = @fld_Mold_PK and fld_Session_PK=@fld_Session_PK");
            Set_Parameter(command, "@fld_IPAddress", IP_Address, DbType.String);
            Set_Parameter(command, "@fld_Mold_PK", Mold_Pk, DbType.Int32);
            Set_Parameter(command, "@fld_Session_PK", Session_Pk, DbType.Int32);
            command.ExecuteNonQuery();
        }

        public void Delete_Locked_Sessions(string IP_Address, string Machine_Name)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // The condition is OR, so it removes every lock row from that IP address plus every
            // row from that machine name. For example, IP A on machine M removes rows (A, X), (B,
            // M) and (A, M).
            DbCommand command = Get_Command("Delete from tbl_Session_Lock where fld_IPAddress = @fld_IPAddress or fld_Machine_Name = @fld_Machine_Name");
            Set_Parameter(command, "@fld_IPAddress", IP_Address, DbType.String);
            Set_Parameter(command, "@fld_Machine_Name", Machine_Name, DbType.String);
            command.ExecuteNonQuery();
        }

        public void Delete_Locked_Sessions(int PK)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Removes exactly the one lock row with this key, whoever holds it.
            DbCommand command = Get_Command("delete from tbl_Session_Lock where fld_PK = @fld_PK");
            Set_Parameter(command, "@fld_PK", PK, DbType.Int32);
            command.ExecuteNonQuery();
        }

        #endregion

        #region *** Common Path ***

        /// <summary>
        /// Saves Shared Path
        /// </summary>
        public void Insert_Shared_Path(string Path)
        {
            // Adds one row to tbl_Common_Path. The insert has no column list, so the table's
            // columns must match the single value supplied.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand command = Get_Command("Insert into tbl_Common_Path values(@fld_Path)");
            // Uses the Set_Parameter overload without a DbType argument.
            Set_Parameter(command, "@fld_Path", Path);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns Path
        /// </summary>
        public DbDataReader Get_Shared_Path()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Returns every stored path row. Insert_Shared_Path does not replace earlier rows, so
            // more than one may be present.
            DbCommand command = Get_Command("Select * from tbl_Common_Path");
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Deletes Shared Path
        /// </summary>
        public int Delete_Shared_Path()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Deletes every row in tbl_Common_Path and returns how many were removed, which is 0
            // when the table is already empty.
            DbCommand command = Get_Command("Delete from tbl_Common_Path");
            int i = command.ExecuteNonQuery();
            return i;
        }

        #endregion

        #region *** Search ***

        /// <summary>
        /// Search For Data Using Part Name/Mold Name/Porject Name
        /// </summary>
        public DbDataReader Search_Mold_No_Project_Name(string Search_String)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // The LEFT OUTER JOINs keep molds that have no project, with a NULL project name, so
            // those molds can still be found by mold number.
            DbCommand command = Get_Command("SELECT tblMoldDatabase.fldMoldNumber, tbl_Project_Details.fld_Project_Name, tblMoldDatabase.fldMoldIDPK FROM ((tblMoldDatabase LEFT OUTER JOIN tbl_Project_Mold_Index ON tblMoldDatabase.fldMoldIDPK = tbl_Project_Mold_Index.fld_Mold_id) LEFT OUTER JOIN tbl_Project_Details ON tbl_Project_Mold_Index.fld_Project_primary_key = tbl_Project_Details.fld_project_primary_key) WHERE (tbl_Project_Details.fld_Project_Name LIKE @SearchString) OR (tblMoldDatabase.fldMoldNumber LIKE @SearchString)");
            Set_Parameter(command, "@SearchString", "%" + Search_String + "%");
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Searches molds, with their parts and projects, by one field that Filter chooses by its
        /// exact label text.
        /// </summary>
        public DbDataReader SelectData_Mold_Part_ProjectWise(string Filter, string SearchKey)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            string MoldNumber = string.Empty;
            string PartName = string.Empty;
            string ProjectName = string.Empty;

            // Exactly one of the three condition strings is filled in and the other two stay
            // empty, so joining them yields a single LIKE condition.
            if (Filter.Equals("Mold Number"))
            {
                MoldNumber = " tblMoldDatabase.fldMoldNumber like @SearchKey";
                PartName = "";
                ProjectName = "";
            }
            else if (Filter.Equals("Part(s) Name"))
            {
                PartName = " tbl_Mold_Parts.fld_Part_Desc like @SearchKey";
                MoldNumber = "";
                ProjectName = "";
            }
            else if (Filter.Equals("Project Name"))
            {
                ProjectName = " tbl_Project_Details.fld_Project_Name like @SearchKey";
                MoldNumber = "";
                PartName = "";
            }

            // Parts join to molds through fldMoldNumber = MoldId, so a mold with three parts gives
            // three rows. If Filter matched none of the labels, no condition follows "where".
            DbCommand command = Get_Command("SELECT tblMoldDatabase.fldMoldIDPK,tblMoldDatabase.fldMoldNumber,tbl_Mold_Parts.fld_Part_Desc,tbl_Project_Details.fld_project_primary_key,tbl_Project_Details.fld_Project_id,tbl_Project_Details.fld_Project_Name FROM (((tblMoldDatabase LEFT OUTER JOIN tbl_Mold_Parts ON tblMoldDatabase.fldMoldNumber = tbl_Mold_Parts.MoldId) LEFT OUTER JOIN tbl_Project_Mold_Index ON tblMoldDatabase.fldMoldIDPK = tbl_Project_Mold_Index.fld_Mold_id) LEFT OUTER JOIN tbl_Project_Details ON tbl_Project_Mold_Index.fld_Project_primary_key = tbl_Project_Details.fld_project_primary_key) where" + MoldNumber + PartName + ProjectName + ";");
            // The key is wrapped in % for a contains match, and the same parameter serves
            // whichever condition was chosen.
            Set_Parameter(command, "@SearchKey", "%" + SearchKey + "%");
            DbDataReader readDtls = command.ExecuteReader();
            return readDtls;
           
        }
        #endregion

        #region *** Melt Preparation ***

        /// <summary>
        /// Reports whether a melt preparation session with this name already exists for the given
        /// mold. The name check is limited to that mold.
        /// </summary>
        public bool CheckSessionNamePresentMeltPreparation(string SessionName, int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // The mold id is written into the SQL text, while the session name is a typed
            // parameter.
            DbCommand command = Get_Command("SELECT * FROM tbl_Melt_Preperation_Session_Details WHERE fld_Session_Name = @fldSessionName AND fld_Mold_ID=" + MoldIDPK);
            Set_Parameter(command, "@fldSessionName", SessionName, DbType.String);
            readDtls = command.ExecuteReader();
            // One row is enough to return true. The reader stays in readDtls and keeps con busy
            // until it is closed.
            if (readDtls.Read()) return true;
            else return false;
        }

        public DbDataReader read_MeltPreparation(int MoldID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Returns all melt preparation sessions for one mold in table order, as an open reader
            // also kept in readDtls.
            DbCommand command = Get_Command("SELECT * FROM tbl_Melt_Preperation_Session_Details WHERE fld_Mold_ID = " + MoldID + "");
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <returns>Sorted by descending order of datemodifed</returns>
        public DbDataReader readMeltPreparation_by_DESC(int MoldID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Same rows as read_MeltPreparation, with the most recently modified session first.
            DbCommand command = Get_Command("SELECT * FROM tbl_Melt_Preperation_Session_Details WHERE fld_Mold_ID = " + MoldID + " ORDER BY fld_Modified_Date DESC");
             readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Retrieve the maximum Melt_Preparation_Study_ID from the tbl_Melt_Preperation_Session_Details table
        /// </summary>
        /// <returns>MaxId</returns>
        public int GetMaxMeltPreparationId()
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // With study ids 4 and 9 this returns 9; with no rows MAX yields NULL, which becomes
            // 0.
            DbCommand command = Get_Command("SELECT MAX(fld_Melt_Preparation_Study_ID) As MaxID FROM tbl_Melt_Preperation_Session_Details");            
            object value = command.ExecuteScalar();
            if (value == DBNull.Value) return 0;
            else return Convert.ToInt32(value);
        }

        public DbCommand deleteMeltPreparationIndex(int Melt_Preparation_Study_ID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Built and returned but not run; the caller executes it to remove the session row.
            DbCommand command = Get_Command("DELETE FROM tbl_Melt_Preperation_Session_Details WHERE fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID);
            return command;
        }

        public int GetMeltPreparationId(int MoldIDPK, string SessionName)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("SELECT * FROM tbl_Melt_Preperation_Session_Details WHERE fld_Mold_ID = @fld_Mold_ID AND fld_Session_Name = @fld_Session_Name");
            Set_Parameter(command, "@fld_Mold_ID", MoldIDPK, DbType.Int32);
            Set_Parameter(command, "@fld_Session_Name", SessionName, DbType.String);
            // ExecuteScalar gives the first column of the first matching row, whichever column
            // comes first in the table. With no match it returns null, and Convert.ToInt32(null)
            // gives 0.
            object value = command.ExecuteScalar();
            if (value == DBNull.Value) return 0;
            else return Convert.ToInt32(value);
        }

        /// <summary>
        /// Reports whether any melt preparation session in any mold already uses this name. Unlike
        /// CheckSessionNamePresentMeltPreparation, it applies no mold filter.
        /// </summary>
        public bool CheckForDuplicateSessionName(string SessionName)
        {
            bool nameExists = false;            
            try
            {
                string query = "SELECT COUNT(*) FROM tbl_Melt_Preperation_Session_Details WHERE fld_Session_Name = @SessionName";
                // The command comes straight from con.CreateCommand instead of Get_Command, and
                // the using block disposes it after the count is read.
                using (DbCommand command = con.CreateCommand())
                {
                    command.CommandText = query;
                    Set_Parameter(command, "@SessionName", SessionName, DbType.String);
                    // con is opened only after the parameter is set, just before the query runs.
                    if (con.State == ConnectionState.Closed) con.Open(); 
                    int count = Convert.ToInt32(command.ExecuteScalar());
                    nameExists = count > 0;
                }

            }
            catch (Exception ex)
            {
                // On any error a message box is shown and the method returns false, as if no
                // duplicate existed.
                System.Windows.Forms.MessageBox.Show("Error while checking for duplicates: " + ex.Message);
            }
            finally
            {
                // con is closed on every path, which makes any reader still open on con unusable.
                // Later con methods reopen it through their closed-state check.
                if (con.State == ConnectionState.Open) con.Close();
            }
            return nameExists;
        }

        /// <summary>
        /// Builds the insert for a new session row without running it. The study id is passed in,
        /// not generated by the insert.
        /// </summary>
        public DbCommand saveMeltPreparationIndex(int Melt_Preparation_Study_ID, int MoldIDPK, int MachineIDPK, DateTime SessionDate, string SessionName, DateTime Modified_Date)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("INSERT INTO tbl_Melt_Preperation_Session_Details(fld_Melt_Preparation_Study_ID,fld_Mold_ID,fld_Machine_ID,fld_Session_Date,fld_Modified_Date,fld_Session_Name) VALUES(@fld_Melt_Preparation_Study_ID,@fld_Mold_ID,@fld_Machine_ID,@fld_Session_Date,@fld_Modified_Date,@fld_Session_Name)");
            Set_Parameter(command, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, DbType.Int32);
            Set_Parameter(command, "@fld_Mold_ID", MoldIDPK, DbType.Int32);
            Set_Parameter(command, "@fld_Machine_ID", MachineIDPK, DbType.Int32);
            // Both dates are bound with DbType.Date.
            Set_Parameter(command, "@fld_Session_Date", SessionDate, DbType.Date);
            Set_Parameter(command, "@fld_Modified_Date", Modified_Date, DbType.Date);
            Set_Parameter(command, "@fld_Session_Name", SessionName, DbType.String);           
            return command;
        }

        /// <summary>
        /// Returns the session rows that match both mold and name, left open for the caller to
        /// read, for example to get the session dates.
        /// </summary>
        public DbDataReader GetMeltPreparation_Date(int MoldIDPK, string SessionName)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("SELECT * FROM tbl_Melt_Preperation_Session_Details WHERE fld_Mold_ID = @fld_Mold_ID AND fld_Session_Name = @fld_Session_Name");
            Set_Parameter(command, "@fld_Mold_ID", MoldIDPK, DbType.Int32);
            Set_Parameter(command, "@fld_Session_Name", SessionName, DbType.String);
            return command.ExecuteReader();
        }

        /// <summary>
        /// Save Melt Preparation(Back Pressure sessions)
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">Melt Preparation Index Id</param>
        ///<param name="Back_Pressure_Units">Back Pressure Unit</param>
        ///<param name="Comments">Comments</param>
        /// <returns>Sql Command</returns>
        public DbCommand Save_tbl_Back_Pressure_Header_Details(int Melt_Preparation_Study_ID, string Back_Pressure_Units, string Comments)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("INSERT INTO tbl_Back_Pressure_Header_Details(fld_Melt_Preparation_Study_ID,fld_Back_Pressure_Units,fld_Comments) VALUES(@fld_Melt_Preparation_Study_ID,@fld_Back_Pressure_Units,@fld_Comments)");
            Set_Parameter(command, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, DbType.Int32);
            Set_Parameter(command, "@fld_Back_Pressure_Units", Back_Pressure_Units, DbType.String);
            Set_Parameter(command, "@fld_Comments", Comments, DbType.String);
            return command;
        }

        /// <summary>
        /// Builds, but does not run, the insert of one column header row. Header_Id links data rows
        /// to this column through fld_Header_Id.
        /// </summary>
        public DbCommand Save_tbl_Back_Pressure_Column_Header(int Header_Id, int Melt_Preparation_Study_ID, string Column_Header_Text)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("INSERT INTO tbl_Back_Pressure_Column_Header(fld_Header_Id,fld_Melt_Preparation_Study_ID,fld_Column_Header_Text) VALUES(@fld_Header_Id,@fld_Melt_Preparation_Study_ID,@fld_Column_Header_Text)");
            Set_Parameter(command, "@fld_Header_Id", Header_Id, DbType.Int32);
            Set_Parameter(command, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, DbType.Int32);
            Set_Parameter(command, "@fld_Column_Header_Text", Column_Header_Text, DbType.String);            
            return command;
        }

        /// <summary>
        /// Builds, but does not run, the insert of one shot and part weight point for a column of
        /// the study.
        /// </summary>
        public DbCommand Save_tbl_Back_Pressure_Data(int Melt_Preparation_Study_ID, int Column_Header_Id, double Shot_Number, double Part_Weight_Value)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("INSERT INTO tbl_Back_Pressure_Data(fld_Melt_Preparation_Study_ID,fld_Header_Id,fld_Shot_Number,fld_Part_Weight_Value) VALUES(@fld_Melt_Preparation_Study_ID,@fld_Header_Id,@fld_Shot_Number,@fld_Part_Weight_Value)");
            Set_Parameter(command, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, DbType.Int32);
            Set_Parameter(command, "@fld_Header_Id", Column_Header_Id, DbType.Int32);     
            // A value whose text is "NaN" is stored as NULL. For example, Shot_Number = double.NaN
            // writes NULL, while 12.0 writes 12.
            if (Shot_Number.ToString().Equals("NaN")) Set_Parameter(command, "@fld_Shot_Number", DBNull.Value, DbType.Double);
            else Set_Parameter(command, "@fld_Shot_Number", Shot_Number, DbType.Double);
            // Part_Weight_Value gets the same NaN-to-NULL handling, independently of Shot_Number.
            if (Part_Weight_Value.ToString().Equals("NaN")) Set_Parameter(command, "@fld_Part_Weight_Value", DBNull.Value, DbType.Double);
            else Set_Parameter(command, "@fld_Part_Weight_Value", Part_Weight_Value, DbType.Double);
            return command;
        }

        /// <summary>
        /// This function is used for deleting the previously existed records for particular Study Id(This function is used only in update mode)
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">Melt Preperation Study Id</param>
        /// <returns>sql command</returns>
        public DbCommand delete_BackPressure_Details(int Melt_Preparation_Study_ID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("Delete From tbl_Back_Pressure_Data Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID);
            // The data and column header deletes run immediately, here and just below.
            command.ExecuteNonQuery();

            command = Get_Command("Delete from tbl_Back_Pressure_Column_Header Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID);
            command.ExecuteNonQuery();

            // Only this last delete, for the header details, is returned unexecuted, so the header
            // row stays until the caller runs it.
            command = Get_Command("Delete from tbl_Back_Pressure_Header_Details Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID);
            return command;
        }

        /// <summary>
        /// This function is used for deleting the previously existed records for particular Study Id(This function is used only in update mode)
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">Melt Preperation Study Id</param>
        /// <returns>sql command</returns>
        public DbCommand delete_BackPressure_Header_Details(int Melt_Preparation_Study_ID)
        {
            // Builds, but does not run, the header row delete on its own, without touching column
            // headers or data rows.
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("Delete from tbl_Back_Pressure_Header_Details Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID);
            return command;
        }

        /// <summary>
        /// This function is used for deleting the previously existed records for particular Study Id(This function is used only in update mode)
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">Melt Preperation Study Id</param>
        /// <returns>sql command</returns>
        public DbCommand delete_BackPressure_Column_Header(int Melt_Preparation_Study_ID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("Delete from tbl_Back_Pressure_Column_Header Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID);
            return command;
        }

        #endregion
    }
}
