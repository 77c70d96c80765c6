/*
 * Data-access methods on NautilusDB that look up molds, machines and projects, store and query
 * report and referred-document records, keep unit-of-measure defaults, and read study tables
 * through a second connection. Each method opens con, or conn in the local-database region, when
 * it is closed and otherwise reuses it, so calls share one open connection per database.
 * Project-based report methods turn a text project id into its primary key with
 * get_Project_primaryKey, then into a mold id with get_mouldId, before querying tbl_Report.
 * Methods that return an OleDbDataReader hand the caller an open reader to read and close, and
 * several also store it in the shared readDtls field, which later calls overwrite.
 * save_default_Units ends by calling conversion_settings, and both close con before returning.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Collections;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        /// <summary>
        /// Get Material Id
        /// </summary>
        /// <param name="moldNo"></param>
        /// <returns></returns>
        public string get_MaterialID(string moldNo)
        {
             // Looks up the material key of the mold whose number equals moldNo; returns null when
             // no mold matches, and the first row read when several do.
             if (con.State == ConnectionState.Closed)
                 con.Open();
             string selectCmd = "select fldMaterialIDPK from tblMoldDatabase where fldMoldNumber=@fldMoldNumber";
             OleDbCommand selCmd = new OleDbCommand(selectCmd, con);
             // OleDb binds parameters by position rather than by name, so this single value fills
             // the only placeholder in the text.
             selCmd.Parameters.AddWithValue("@fldMoldNumber", moldNo);
             // The reader is closed before returning, so con keeps no open reader after this
             // call returns.
             OleDbDataReader reader = selCmd.ExecuteReader();
             string materialId = null ;
             if (reader.Read())
             {
                 materialId = reader.GetString(0);
             }
             reader.Close();
             return materialId;
        }

        /// <summary>
        /// Check the number entered for PS uniquiness
        /// </summary>
        /// <param name="number"></param>
        /// <param name="Mold"></param>
        /// <returns></returns>


        public int is_Number_unique(string number, string Mold)
        {
            // Tells whether a process-sheet number is free for a mold. The query joins process
            // sheets to molds through tbl_Process_Sheet_Mold_Index and counts sheets with this
            // number on the mold numbered Mold.
            OleDbCommand cmd;
            OleDbDataReader reader;
            int count = 0;
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            cmd = new OleDbCommand("SELECT count(fld_Number) FROM tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index,tblMoldDatabase where tbl_Process_Sheet.fld_Id=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and  tblMoldDatabase.fldMoldIDPK=tbl_Process_Sheet_Mold_Index.fld_Mold_Id and fld_Number = @fld_Number and fldMoldNumber = @fldMoldNumber", con);
            cmd.Parameters.AddWithValue("@fld_Number", number);
            cmd.Parameters.AddWithValue("@fldMoldNumber", Mold);

            reader = cmd.ExecuteReader();

            if (reader.Read())
            {
                // Count of matches; it stays 0 if no row is read.
                count = reader.GetInt32(0);
            }
            // The connection itself is closed here, so the next method call reopens it through its
            // state check.
            con.Close();
            // The flag is inverted against the count: a count of 2 gives 0 (number already used on
            // this mold), a count of 0 gives 1 (number free).
            if (count > 0)
                return 0;
            return 1;

        }

        /// <summary>
        /// Check the mould no passed returns no of parts
        /// </summary>
        /// <param name="moldNo"></param>
        /// <returns></returns>


        public int is_uniqueParts(string moldNo)
        {
            // Returns how many part numbers tbl_Mold_Parts holds for moldNo, or 0 when the count
            // query yields no row. The result is the count itself, not a 0/1 flag.
            OleDbCommand cmd;
            OleDbDataReader reader;
            int count = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();

            // COUNT over a column skips rows where fld_Part_Num is null, so only parts that have a
            // number are counted.
            cmd = new OleDbCommand("select Count(fld_Part_Num) from tbl_Mold_Parts where MoldId = @MoldId", con);
            cmd.Parameters.AddWithValue("@MoldId", moldNo);

            reader = cmd.ExecuteReader();

            if (reader.Read())
            {
                count = reader.GetInt32(0);
            }
            reader.Close();

            return count;

        }

        public OleDbDataReader Check_Machine_Exists_For_Process_Sheet(int Machine_id)
        {

            // Returns an open reader over the process-sheet links that use Machine_id; a caller
            // can test whether any row exists, and must close the reader.
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Machine_id is an int, so it goes into the SQL text as digits instead of being bound
            // as a parameter.
            OleDbCommand cmd = new OleDbCommand("SELECT fld_Process_Sheet_Id, fld_Machine_Id FROM tbl_Process_Sheet_Mold_Index " +
                                          "WHERE fld_Machine_Id = " + Machine_id, con);
            return cmd.ExecuteReader();

        }
                
        public int Get_Machine_id_from_Process_Sheet(int PS_ID)
        {
            // Returns the machine id stored on the process-sheet link for PS_ID.
            if (con.State == ConnectionState.Closed)  con.Open();
            
            OleDbCommand cmd = new OleDbCommand("SELECT fld_Machine_Id " +
            "FROM tbl_Process_Sheet_Mold_Index WHERE fld_Process_Sheet_Id = "+PS_ID , con);
            
            // ExecuteScalar takes the first column of the first row; with no matching row it gives
            // null, which Convert.ToInt32 turns into 0.
            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        
        public string get_cycle_time_unit(string moldNo)
        {
            // Reads the cycle-time unit text of the mold numbered moldNo, or null when no mold
            // matches.
            string cycle_unit = null;
                if (con.State == ConnectionState.Closed)
                    con.Open();
                OleDbCommand uom = new OleDbCommand("select fldCycleTimeUnit from tblMoldDatabase where fldMoldNumber =@fldMoldNumber", con);
                uom.Parameters.AddWithValue("@fldMoldNumber", moldNo);
                OleDbDataReader dr = uom.ExecuteReader();
                if (dr.Read())
                {
                    cycle_unit = dr.GetString(0);
                }
                dr.Close();
            return cycle_unit;
        }

        public OleDbDataReader get_units(string machNo)
        {
            // Returns an open reader with a row for each machine numbered machNo. Its columns, in
            // order, are the pressure, velocity and melt-temperature units. The caller must close
            // it.
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand uomm = new OleDbCommand("select fldMaxPlasticInjectionPressureUnit,fldMaxInjectionVelocity_Unit,fldMax_Melt_Temp_Unit from tblMachineDatabase where fldMachineNumber = @fldMachineNumber", con);
            uomm.Parameters.AddWithValue("@fldMachineNumber", machNo);
            return uomm.ExecuteReader();

        }
        
        
       
        public void Save_Report_Data(int Project_Id, int Mold_ID, string File_Name, string Desc, DateTime date, string type)
        {
            // Inserts one tbl_Report row for a project key and mold id. A file name already stored
            // is not rejected here; Is_Doc_Exists can detect it beforehand.
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand insertCommand = new OleDbCommand("Insert into tbl_Report(fld_Project_id,fld_Mold_id,fld_File_name,fld_Description,fld_Date,fld_Type) values(@projectid,@moldid,@filename,@desc,@date,@type);", con);
            // Parameters are added in the same order as the values list, as OleDb positional
            // binding needs; reordering these lines would put values into the wrong columns.
            insertCommand.Parameters.AddWithValue("@projectid", Project_Id);
            insertCommand.Parameters.AddWithValue("@moldid", Mold_ID);
            insertCommand.Parameters.AddWithValue("@filename", File_Name);
            insertCommand.Parameters.AddWithValue("@desc", Desc);
            insertCommand.Parameters.AddWithValue("@date", date);
            insertCommand.Parameters.AddWithValue("@type", type);
            insertCommand.ExecuteNonQuery();

        }
        
        /// <summary>
        /// Get project primary key
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int get_Project_primaryKey(string pid)
        {
            // Maps the text project id to its numeric primary key in tbl_Project_Details,
            // returning 0 when no project matches.
            int ppk;
            if (con.State == ConnectionState.Closed) con.Open();
            ppk = 0;
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT fld_project_primary_key FROM tbl_Project_Details WHERE fld_Project_id= @fld_Project_id", con);
            cmd.Parameters.AddWithValue("@fld_Project_id", pid);
            // The shared readDtls field is used for this read and closed before returning, so it
            // does not hold an open reader after this method.
            this.readDtls = cmd.ExecuteReader();
            if (readDtls.Read())
            {
                // Only the first matching row is used.
                ppk = readDtls.GetInt32(0);
            }
            cmd.Dispose();
            readDtls.Close();
            readDtls.Dispose();
            return ppk;
        }

        public int get_mouldId(int projectId)
        {
            // Returns the mold id linked to a project primary key in tbl_Project_Mold_Index, or 0
            // when no link exists. If a project has several molds, only the first row read is
            // returned.
            if (con.State == ConnectionState.Closed)
                con.Open();
            // projectId is an int, so concatenation yields text such as "...
            // fld_Project_primary_key=12".
            OleDbCommand selectCmd = new OleDbCommand("SELECT fld_Mold_id FROM tbl_Project_Mold_Index WHERE fld_Project_primary_key=" + projectId, con);
            this.readDtls = selectCmd.ExecuteReader();
            int mi = 0;
            if (readDtls.Read())
            {
                mi = readDtls.GetInt32(0);

            }
            selectCmd.Dispose();
            readDtls.Close();
            readDtls.Dispose();
            return mi;
        }

        public OleDbDataReader Get_All_Reports_Values(string projectId)
        {
            // Lists the reports stored for a project and its mold: the text id is resolved to a
            // primary key, the key to a mold id, and tbl_Report is filtered on both.
            int ppk;
            int mid;
            if (con.State == ConnectionState.Closed) con.Open();
            // An unknown project gives ppk 0, and that 0 is still passed on to get_mouldId and
            // into the report query instead of ending the lookup here.
            ppk = get_Project_primaryKey(projectId);
            mid = get_mouldId(ppk);
            OleDbCommand oc;
            oc = new OleDbCommand("SELECT fld_File_name,fld_Description,fld_Date,fld_Type FROM tbl_Report WHERE fld_Project_id="+ppk+"AND fld_Mold_id="+mid,con);
            // The reader is kept in readDtls and returned open; the caller owns it and must close
            // it.
            readDtls = oc.ExecuteReader();
            return readDtls;
        }

        public int get_count_records( string projectId)
        {
            // Counts a project's reports across all of its molds, since only the project key
            // filters tbl_Report. An unknown project id counts the rows stored under key 0.
            int incount;
            int ppk;
            if (con.State == ConnectionState.Closed) con.Open();
            incount = 0;
            ppk = get_Project_primaryKey(projectId);
            OleDbCommand oc;
            oc = new OleDbCommand("SELECT count(fld_Project_id)  FROM tbl_Report WHERE fld_Project_id=" + ppk, con);
            OleDbDataReader reader;
            reader = oc.ExecuteReader();
            if (reader.Read())
            {
              incount = reader.GetInt32(0);
            }
            reader.Close();
            return incount;
        }

        public void Delete_Report_Data(int Project_Id, int Mold_ID, string File_Name)
        {
            // Deletes the report rows that match project id, mold id and file name together. If
            // any of the three differs, no row is removed and nothing signals it.
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand deleteCommand = new OleDbCommand("Delete from tbl_Report where fld_Project_id = @fld_Project_id and fld_Mold_id = @fld_Mold_id and fld_File_name = @fld_File_name;", con);
            deleteCommand.Parameters.AddWithValue("@fld_Project_id", Project_Id);
            deleteCommand.Parameters.AddWithValue("@fld_Mold_id", Mold_ID);
            deleteCommand.Parameters.AddWithValue("@fld_File_name", File_Name);
            deleteCommand.ExecuteNonQuery();
        }

        public OleDbDataReader Get_Specific_Report_Values(string projectId, string Filename)
        {
            // Same lookup chain as Get_All_Reports_Values, narrowed to one file name, with all
            // three values bound as parameters. Returns an open reader that the caller closes.
            int ppk;
            int mid;
            if (con.State == ConnectionState.Closed) 
                con.Open();
            ppk = get_Project_primaryKey(projectId);
            mid = get_mouldId(ppk);
            OleDbCommand oc = new OleDbCommand("SELECT fld_File_name,fld_Description,fld_Date,fld_Type FROM tbl_Report WHERE fld_Project_id=@fld_Project_id AND fld_Mold_id=@fld_Mold_id AND fld_File_name = @fld_File_name", con);
            oc.Parameters.AddWithValue("@fld_Project_id", ppk);
            oc.Parameters.AddWithValue("@fld_Mold_id", mid);
            oc.Parameters.AddWithValue("@fld_File_name", Filename);
            readDtls = oc.ExecuteReader();
            return readDtls;
        }

        public void Update_Report_Values(string projectId, string Filename, string Description, DateTime Date)
        {
            // Changes the description and date of the report with this file name under the
            // project's resolved key and mold id. Other fields, including the file name, are left
            // as they are.
            int ppk;
            int mid;

            if (con.State == ConnectionState.Closed)
                con.Open();

            ppk = get_Project_primaryKey(projectId);
            mid = get_mouldId(ppk);
            OleDbCommand oc = new OleDbCommand("Update tbl_Report set fld_Description = @fld_Description, fld_Date = @fld_Date " +
                                                                    "WHERE fld_Project_id= @fld_Project_id AND fld_Mold_id = @fld_Mold_id " +
                                                                    "AND fld_File_name = @fld_File_name", con);
            // Typed parameters are added in exactly the order their placeholders appear in the SQL
            // (description, date, project, mold, file name), because OleDb binds them by position.
            oc.Parameters.Add("@fld_Description", OleDbType.WChar).Value = Description;
            oc.Parameters.Add("@fld_Date", OleDbType.Date).Value = Date;

            oc.Parameters.Add("@fld_Project_id", OleDbType.Integer).Value = ppk;
            oc.Parameters.Add("@fld_Mold_id", OleDbType.Integer).Value = mid;
            oc.Parameters.Add("@fld_File_name", OleDbType.WChar).Value = Filename;

            oc.ExecuteNonQuery();
        }

        /// <summary>
        /// Check whether document is already exists r not
        /// </summary>
        /// <param name="Project_ID"></param>
        /// <param name="Mold_ID"></param>
        /// <param name="File_Name"></param>
        /// <returns></returns>
        public bool Is_Doc_Exists(int Project_ID, int Mold_ID, string File_Name)
        {
            // Reports whether tbl_Report already has a row for this file name under the given
            // project key and mold id.
            bool val = false;
            OleDbCommand cmd;
            OleDbDataReader reader;


            if (con.State == ConnectionState.Closed)
            { con.Open(); }
            
            cmd = new OleDbCommand("select fld_File_name from tbl_Report where fld_File_name = @fld_File_name and fld_Project_id = @fld_Project_id and fld_Mold_id = @fld_Mold_id", con);
            cmd.Parameters.AddWithValue("@fld_File_name", File_Name);
            cmd.Parameters.AddWithValue("@fld_Project_id", Project_ID);
            cmd.Parameters.AddWithValue("@fld_Mold_id", Mold_ID);
                        
            reader = cmd.ExecuteReader();

            #region "Check the file in db"

            if (reader.Read())
            {
                // The SQL match is repeated in C# on the first returned row only, with an ordinal
                // case-insensitive comparison, so "Plan.pdf" and "plan.pdf" count as equal at this
                // step.
                if (File_Name.Equals(Convert.ToString(reader["fld_File_name"]), StringComparison.OrdinalIgnoreCase))
                {
                    val = true;
                }
            }
            #endregion "Check the file in db"
            reader.Close();

            return val;
        }
        public void Save_Referred_Documents(int Project_PK, int Mold_PK, string File_Path, string Desc, DateTime date, string type)
        {
            // Inserts a referred-document row holding its path, description, date and type for a
            // project key and mold key. The placeholder named @filename carries File_Path, and the
            // Add calls follow the column list order that OleDb binding relies on.
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand insertCommand = new OleDbCommand("Insert into tbl_Referred_Document(fld_Project_PK,fld_Mold_PK,fld_File_Path,fld_Description,fld_Date,fld_Type) values(@projectid,@moldid,@filename,@desc,@date,@type);", con);
            insertCommand.Parameters.AddWithValue("@projectid", Project_PK);
            insertCommand.Parameters.AddWithValue("@moldid", Mold_PK);
            insertCommand.Parameters.AddWithValue("@filename", File_Path);
            insertCommand.Parameters.AddWithValue("@desc", Desc);
            insertCommand.Parameters.AddWithValue("@date", date);
            insertCommand.Parameters.AddWithValue("@type", type);
            insertCommand.ExecuteNonQuery();



        }
        #region Referred_Doc

        public OleDbDataReader Get_All_Referred_Doc_Values( int Project_PK, int Mold_PK)
        {
           
            // Returns an open reader over all columns of every referred document for one project
            // key and mold key; the caller closes it.
            if (con.State == ConnectionState.Closed) 
              con.Open();
            OleDbCommand oc;
            // Both int keys are concatenated into the SQL text rather than bound.
            oc = new OleDbCommand("SELECT * FROM tbl_Referred_Document WHERE fld_Project_PK=" + Project_PK + "AND fld_Mold_PK=" + Mold_PK, con);
            readDtls = oc.ExecuteReader();
            return readDtls;
        }

        public void Update_Referred_Doc_Values(int Project_PK, int Mold_PK, string Filepath, string Description, DateTime Date)
        {
            // Updates the description and date of the referred document identified by project key,
            // mold key and file path. The placeholder names differ from the column names; only the
            // order of the Add calls matters, and it follows the placeholder order in the text.
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand oc = new OleDbCommand("Update tbl_Referred_Document set fld_Description = @fld_Description, fld_Date = @fld_Date " +
                                                                    "WHERE fld_Project_PK= @fld_Project_id AND fld_Mold_PK = @fld_Mold_id " +
                                                                    "AND fld_File_Path = @fld_File_Path", con);
            oc.Parameters.Add("@fld_Description", OleDbType.WChar).Value = Description;
            oc.Parameters.Add("@fld_Date", OleDbType.Date).Value = Date;

            oc.Parameters.Add("@fld_Project_id", OleDbType.Integer).Value = Project_PK;
            oc.Parameters.Add("@fld_Mold_id", OleDbType.Integer).Value = Mold_PK;
            oc.Parameters.Add("@fld_File_Path", OleDbType.WChar).Value = Filepath;

            oc.ExecuteNonQuery();
        }

        /// <summary>
        /// Check whether document is already exists r not
        /// </summary>
        /// <param name="Project_PK"></param>
        /// <param name="Mold_PK"></param>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public bool Is_Referred_Doc_Exists(int Project_PK, int Mold_PK, string FilePath)
        {
            // Same check as Is_Doc_Exists, but for tbl_Referred_Document, matched on path, project
            // key and mold key, with the case-insensitive comparison applied to the first row.
            bool val = false;
            OleDbCommand cmd;
            OleDbDataReader reader;

            if (con.State == ConnectionState.Closed)
            { con.Open(); }

            cmd = new OleDbCommand("select fld_File_Path from tbl_Referred_Document where fld_File_Path = @fld_File_Path " +
                "and fld_Project_PK= @fld_Project_PK AND fld_Mold_PK = @fld_Mold_PK", con);
            cmd.Parameters.AddWithValue("@fld_File_Path", FilePath);
            cmd.Parameters.AddWithValue("@fld_Project_PK", Project_PK);
            cmd.Parameters.AddWithValue("@fld_Mold_PK", Mold_PK);

            reader = cmd.ExecuteReader();

            #region "Check the file in db"

            if (reader.Read())
            {
                if (FilePath.Equals(Convert.ToString(reader["fld_File_Path"]), StringComparison.OrdinalIgnoreCase))
                {
                    val = true;
                }
            }

            #endregion "Check the file in db"
            reader.Close();
            return val;
        }

        public void Delete_Referred_Document(int Project_Pk, int Mold_Pk, int Referred_Doc_PK)
        {
            // Deletes one referred document by its own key, but only when it also belongs to the
            // given project and mold keys; a key from another project removes nothing.
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand deleteCommand = new OleDbCommand("Delete from tbl_Referred_Document where fld_Project_PK = @fld_Project_PK and fld_Mold_PK = @fld_Mold_PK and fld_Referred_Doc_PK = @fld_Referred_Doc_PK;", con);
            deleteCommand.Parameters.AddWithValue("@fld_Project_PK", Project_Pk);
            deleteCommand.Parameters.AddWithValue("@fld_Mold_PK", Mold_Pk);
            deleteCommand.Parameters.AddWithValue("@fld_Referred_Doc_PK", Referred_Doc_PK);
            deleteCommand.ExecuteNonQuery();
        }
        public OleDbDataReader Get_Specific_Referred_Doc_Value(int Project_PK, int Mold_PK,int Referred_Doc_PK)
        {
            // Returns an open reader over all columns of the single referred document with this
            // key under the given project and mold. The caller closes it.
            if (con.State == ConnectionState.Closed) 
                con.Open();
            OleDbCommand oc = new OleDbCommand(@"SELECT * FROM tbl_Referred_Document WHERE fld_Project_PK=@fld_Project_PK AND fld_Mold_PK=@fld_Mold_PK and fld_Referred_Doc_PK = @fld_Referred_Doc_PK;", con);
            oc.Parameters.AddWithValue("@fld_Project_PK", Project_PK);
            oc.Parameters.AddWithValue("@fld_Mold_PK", Mold_PK);
            oc.Parameters.AddWithValue("@fld_Referred_Doc_PK", Referred_Doc_PK);
            readDtls = oc.ExecuteReader();
            return readDtls;
        }



        #endregion //Referred_Doc

        /// <summary>
        /// To save the unit conversion settings in db
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="user_settings"></param>
        /// <returns></returns>
        public int conversion_settings(int unit, int user_settings)
        {
            // Replaces the unit-of-measure settings with one row holding unit and user_settings.
            // Returns the number of rows inserted, which is 1 on success.
            int ret_value = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand insConvert;

            #region "if this is not the first time then delete the entire values in the db"
            ret_value = 0;
            int count_conv = 0;
           if (con.State == ConnectionState.Closed)
              con.Open();
            // Existing rows are counted first, and the delete runs only when the count is above
            // zero, so a first call on an empty table goes straight to the insert. COUNT of
            // fld_default_um skips rows where that column is null.
            insConvert = new OleDbCommand("select COUNT(fld_default_um) from tblUOM_Settings", con);
            readDtls = insConvert.ExecuteReader();
            if (readDtls.Read())
            {
                count_conv = readDtls.GetInt32(0);
            }
            insConvert.Dispose();
            readDtls.Close();
            readDtls.Dispose();
            if (count_conv > 0)
            {
                // Deleting every row before the insert leaves one settings row after each call.
                insConvert = new OleDbCommand("DELETE FROM tblUOM_Settings", con);
                insConvert.ExecuteNonQuery();
            }
            #endregion // "Delete only from the second time"

            string qry_Unit_Conversion = "insert into tblUOM_Settings(fld_default_um,fld_User_settings) values(@units,@values)";
            insConvert = new OleDbCommand(qry_Unit_Conversion, con);
            insConvert.Parameters.Add("@units", OleDbType.Integer).Value = unit;
            insConvert.Parameters.Add("@values", OleDbType.Integer).Value = user_settings;
            ret_value = insConvert.ExecuteNonQuery();
            // con is closed before returning, so the next caller reopens it.
            con.Close();
            return ret_value;
        }


        public OleDbDataReader readUnit_values()
        {
            // Returns an open reader over all rows and columns of tblUOM_Settings, also stored in
            // readDtls; the caller closes it.
            if (con.State == ConnectionState.Closed) 
                con.Open();
            OleDbCommand insertCommand = new OleDbCommand("select * from tblUOM_Settings", con);
            readDtls = insertCommand.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// To save the defauls value in db
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="Default_value"></param>
        /// <param name="Decimal_Value"></param>
        /// <param name="unit"></param>
        /// <param name="user_settings"></param>
        /// <returns></returns>
        public int save_default_Units(ArrayList parameterName, ArrayList Default_value, ArrayList Decimal_Value,int unit, int user_settings)
        {
            // Rewrites the default-unit table from three parallel lists, then saves the conversion
            // settings. Returns conversion_settings' result, or 0 when no settings were saved.
            int ret_value = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand insertCommand;

        #region "if this is not the first time then delete the entire values in the db"
            ret_value = 0;
           if (con.State == ConnectionState.Closed)
              con.Open();
            // As in conversion_settings, rows are counted, and all of them are deleted only when
            // some exist.
            insertCommand = new OleDbCommand("select COUNT(fld_Name) from tblUOM_Defaults", con);
            readDtls = insertCommand.ExecuteReader();
            if (readDtls.Read())
            {
                // ret_value first holds this row count; the insert loop below reuses the same
                // variable.
                ret_value = readDtls.GetInt32(0);
            }
            insertCommand.Dispose();
            readDtls.Close();
            readDtls.Dispose();
            if (ret_value > 0)
            {

                insertCommand = new OleDbCommand("DELETE FROM tblUOM_Defaults", con);
                insertCommand.ExecuteNonQuery();
            }
            #endregion // "Delete only from the second time"
            
            // Entry i of parameterName, Default_value and Decimal_Value forms one row, so the
            // other two lists need at least as many entries as Default_value. Each row gets a new
            // command, so its three parameters are added fresh.
            for (int i = 0; i < Default_value.Count; i++)
            {
               insertCommand = new OleDbCommand("insert into tblUOM_Defaults(fld_Name,fld_Default_Units,fld_Decimals) values(@Name,@Default_Units,@fld_Decimals) ", con);
                insertCommand.Parameters.Add("@Name", OleDbType.WChar).Value = Convert.ToString(parameterName[i]);
                insertCommand.Parameters.Add("@Default_Units", OleDbType.WChar).Value = Convert.ToString(Default_value[i]);
                insertCommand.Parameters.Add("@fld_Decimals", OleDbType.Double).Value = Convert.ToDouble(Decimal_Value[i]);
               // After the loop, ret_value holds only the last insert's affected rows. With an
               // empty Default_value it still holds the earlier row count, so conversion settings
               // are then saved only if the table held rows before.
               ret_value = insertCommand.ExecuteNonQuery();
            }
            // con is closed here; conversion_settings reopens it through its own state check.
            con.Close();
            int ret_conversion = 0;
            if (ret_value > 0)
            {
               ret_conversion = conversion_settings( unit,  user_settings);
            }
            return ret_conversion;
        }


        public OleDbDataReader read_default_Units()
        {
            // Returns an open reader over all rows of tblUOM_Defaults, also stored in readDtls;
            // the caller closes it.
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand insertCommand = new OleDbCommand("select * from tblUOM_Defaults", con);
            readDtls = insertCommand.ExecuteReader();
            return readDtls;
        }



        /// <summary>
        /// Get the number of decimals for the given default unit
        /// </summary>
        /// <param name="cmbValue"></param>
        /// <returns></returns>
        public double get_Decimal_Value(string cmbValue)
        {
            // Looks up the decimals stored for a default unit name and returns 0 when no row
            // matches. With several rows for the same unit, only the first is used.
            double val = 0.00;
            if (con.State == ConnectionState.Closed) 
                con.Open();
            OleDbCommand insertCommand = new OleDbCommand("SELECT fld_Decimals FROM tblUOM_Defaults WHERE fld_Default_Units = @fld_Default_Units", con);
            insertCommand.Parameters.AddWithValue("@fld_Default_Units", cmbValue);
            readDtls = insertCommand.ExecuteReader();
            if (readDtls.Read())
            {
                // GetDouble expects a double column, and save_default_Units writes this value as
                // OleDbType.Double.
                val = readDtls.GetDouble(0);
            }
            readDtls.Close();
            return val;

        }

        public void Set_Modified_Date(string Table_Name, string PK_Name, int PK_Value, DateTime Date)
        {
            // Sets fld_Modified_Date on the row of Table_Name whose PK_Name equals PK_Value. The
            // table and key names go straight into the SQL text.
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Date.Date drops the time part, and the value becomes text through DateTime's default
            // string form, so the quoted literal follows the current culture's date format and
            // carries a midnight time.
            OleDbCommand SetDate = new OleDbCommand(@"Update " + Table_Name + " Set fld_Modified_Date = '" + Date.Date + "' " +
                                "Where " + PK_Name + " = " + PK_Value + "", con);
            SetDate.ExecuteNonQuery();
        }

        public void Update_Session_Name(string Table_Name, string Mold_Field_Name, string Session_Field_Name, int Mold_PK, string Session_Name, string New_Session_Name)
        {
            // Renames a session for one mold in a table chosen by the caller. Rows whose mold
            // field equals Mold_PK and whose session field equals Session_Name get
            // New_Session_Name.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Placeholder names are built from the field names. For Table_Name "T",
            // Mold_Field_Name "fldMold" and Session_Field_Name "fldSession" the text is "Update T
            // set fldSession = @NfldSession WHERE fldMold = @fldMold and fldSession =
            // @fldSession;". The N prefix keeps the new-value placeholder apart from the old-value
            // one.
            string Query = "Update " + Table_Name + " set " + Session_Field_Name + " = @N"+ Session_Field_Name +" WHERE " + Mold_Field_Name + " = @" + Mold_Field_Name + " and " + Session_Field_Name + " = @" + Session_Field_Name + ";";
            OleDbCommand command = new OleDbCommand(Query, con);
            // The values are added in placeholder order (new name, mold key, old name), which
            // OleDb's positional binding relies on.
            command.Parameters.AddWithValue("@N" + Session_Field_Name, New_Session_Name);
            command.Parameters.AddWithValue("@" + Mold_Field_Name, Mold_PK);
            command.Parameters.AddWithValue("@" + Session_Field_Name, Session_Name);
            command.ExecuteNonQuery();
        }

        #region Local DB methods

        public string Get_Mold_Number_From_Local_DB()
        {
            // The local-database methods use conn instead of con, opening it on demand without
            // closing it. This one returns the mold number of the first row read from
            // tblMoldDatabase, with no filter. An empty table or a DBNull value gives an empty
            // string.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            string str = string.Empty;
            OleDbCommand selCmd = new OleDbCommand("select fldMoldNumber from tblMoldDatabase", conn);
            OleDbDataReader Reader = selCmd.ExecuteReader();
            if (Reader.Read())
            {
                str = Convert.ToString(Reader["fldMoldNumber"]);
            }
            Reader.Close();
            return str;
        }

        public string Get_Project_ID_From_Local_DB()
        {
            // Same pattern for the project id: the first row of tbl_Project_Details read through
            // conn, or an empty string when there is none.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            string str = string.Empty;
            OleDbCommand selCmd = new OleDbCommand("select fld_Project_id from tbl_Project_Details", conn);
            OleDbDataReader Reader = selCmd.ExecuteReader();
            if (Reader.Read())
            {
                str = Convert.ToString(Reader["fld_Project_id"]);
            }
            Reader.Close();
            return str;
        }

        #region Six Step Process Study Methods

        public OleDbDataReader Get_Six_Step_study_Data_From_Local_File()
        {
            // Returns an open reader over every row of tbl6StepProcessStudyIndex on conn, also
            // stored in readDtls; the caller closes it.
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ReadCommand = new OleDbCommand("SELECT * FROM tbl6StepProcessStudyIndex", conn);
            readDtls = ReadCommand.ExecuteReader();
            return readDtls;
        }

        #endregion

        #region Viscosity Curve Methods

        public OleDbDataReader Get_Viscosity_Data_From_Local_DB()
        {
            // Returns a fresh open reader over all rows and columns of the viscosity curve table
            // on conn, without touching readDtls. The caller must close it.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblViscocityCurve", conn);
            return readCommmand.ExecuteReader();
        }
        #endregion

        #region Cavity Balance Study Methods

        public OleDbDataReader Get_Cavity_Balance_Header_From_Local_DB()
        {
            // The cavity balance header and data live in separate tables and are read by separate
            // methods. Each returns its own open reader on conn for the caller to close.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblCavityBalanceHeader", conn);
            return readCommmand.ExecuteReader();
        }

        public OleDbDataReader Get_Cavity_Balance_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblCavityBalanceData", conn);
            return readCommmand.ExecuteReader();
        }


        #endregion

        #region Pressure Drop Study Methods

        public OleDbDataReader Get_Pressure_Drop_Data_From_Local_DB()
        {
            // Returns an open reader over every row of the pressure drop study table on conn; the
            // caller closes it.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblPressureDropStudy", conn);
            return readCommmand.ExecuteReader();
        }

        #endregion

        #region Cosmetic Process Window Methods

        public OleDbDataReader Get_Cosmetic_Process_Window_Header_From_Local_DB()
        {
            // The process window header and data come from two tables, each returned as its own
            // open reader on conn.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblProcessWindowHeader", conn);
            return readCommmand.ExecuteReader();
        }

        public OleDbDataReader Get_Cosmetic_Process_Window_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblProcessWindowData", conn);
            return readCommmand.ExecuteReader();
        }
        
        #endregion

        #region Gate Seal Methods

        public OleDbDataReader Get_Gate_Seal_Cold_Runner_Data_From_Local_DB()
        {
            // Cold-runner and hot-runner gate seal results come from different tables. This method
            // reads tblGateSealStudy and the next one reads the hot-runner table.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblGateSealStudy", conn);
            return readCommmand.ExecuteReader();
        }

        public OleDbDataReader Get_Gate_Seal_Hot_Runner_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblHotrunnerGatesealstudy", conn);
            return readCommmand.ExecuteReader();
        }

        #endregion

        #region Cooling Time Methods

        public OleDbDataReader Get_Cooling_Time_Header_From_Local_DB()
        {
            // Cooling time header and data are split the same way as the other studies; each
            // reader is open on conn and owned by the caller.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblCoolingTimeStudyHeader", conn);
            return readCommmand.ExecuteReader();
        }

        public OleDbDataReader Get_Cooling_Time_Data_From_Local_DB()
        {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            OleDbCommand readCommmand = new OleDbCommand("Select * from tblCoolingTimeStudyData", conn);
            return readCommmand.ExecuteReader();
        }

        public int Get_Cooling_Time_Row_Count_From_Local_DB()
        {
            // Reads the stored cooling-time row count. A DBNull value gives 0, and an empty table
            // makes ExecuteScalar return null, which Convert.ToInt32 also turns into 0.
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand readCommmand = new OleDbCommand("SELECT fldRowCnt FROM tblCoolingTimeStudyRowCount", conn);
            object lastval = readCommmand.ExecuteScalar();
            if (lastval == System.DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(lastval);
        }

        #endregion

        #region Parts

        public OleDbDataReader Get_Parts_From_Local_DB(string MoldId)
        {
            // Returns an open reader over all parts of MoldId in tbl_Mold_Parts on conn. The local
            // variable named readDtls shadows the field, so the shared field is left unchanged.
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand readCommand = new OleDbCommand("select * from tbl_Mold_Parts where MoldId = @MoldId ;", conn);
            readCommand.Parameters.AddWithValue("@MoldId", MoldId);
            OleDbDataReader readDtls = readCommand.ExecuteReader();
            return readDtls;
        }

        #endregion        

        #endregion
    }

}
