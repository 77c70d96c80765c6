/*
 * Reads and writes process sheets, visual process sheets, machines, mold parts and mold
 * trouble-shooting data through the shared connection field con, and each method opens it first if
 * it is closed. Process sheets and visual process sheets are tied to a mold and a machine through
 * tbl_Process_Sheet_Mold_Index. Some queries join its fld_Process_Sheet_Id to
 * tbl_Process_Sheet.fld_Id and others join it to tblVisualProcessSheet.fldID. Scalar lookups read
 * one value and close their reader, while the list and detail queries return an open DbDataReader,
 * and most of these also store it in the shared readDtls field. The two VPS write methods only
 * build a parameterized command and return it without executing it, and the delete methods call
 * Init_Transaction and then attach the shared Transaction to each of their commands.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

namespace Query_Module
{
	public partial class Queries
	{
        /// <summary>
        /// Returns the highest fld_Id in tbl_Process_Sheet, or 0 when the table has no rows. For
        /// example, with ids 3 and 7 stored, it returns 7.
        /// </summary>
        public int GetLastRecordNumOfPPS()
        {
            // The same open-if-closed guard starts every method here, so the methods can be called
            // in any order after the connection has been closed.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT MAX(fld_Id) AS LastRecordNumber FROM tbl_Process_Sheet");
            // MAX over an empty table still produces one row whose value is NULL, and
            // ExecuteScalar hands that back as DBNull.Value. Convert.ToInt32 then accepts whatever
            // numeric type the provider returns for a non-empty table.
            object record = cmd.ExecuteScalar();

            if (record == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(record);
            
        }

        /// <summary>
        /// Computes the row order for the next index entry as the current maximum fld_Row_Order
        /// plus one.
        /// </summary>
        public int GetMaxRowOrder()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            int order;

            string str_ProcessIndex = "SELECT MAX(fld_Row_Order) FROM tbl_Process_Sheet_Mold_Index ";
            DbCommand cmd_ProcessIndex = Get_Command(str_ProcessIndex);

            int maxOrder = 0;

            // On an empty index table MAX yields DBNull, so maxOrder stays 0 and the first order
            // becomes 1. The query is executed twice, and the second result is the one used.
            if (!cmd_ProcessIndex.ExecuteScalar().Equals(DBNull.Value))                
                maxOrder = Convert.ToInt32(cmd_ProcessIndex.ExecuteScalar());                
                
            // For example, if the largest stored order is 4, the next order is 5.
            order = maxOrder + 1;

            return order;            
        }

        /// <summary>Add VPSData Details</summary>
        /// <returns>nonQueryOutput</returns>
        public DbCommand AddVPSDataDetails(int vpsID, string vpsSessionName, string vpsUser, string vpsNotes, string vpsDataDetails, int sessionCreatedDate, int sessionModifiedDate)
        {
            // Builds the insert but does not run it or open the connection, so the caller must
            // execute the returned command on an open connection. The fldID value comes from the
            // caller and is not generated here; GetLastRecordNumOfVPS reports the current maximum.
            // Both dates are stored as Int32 values.
            DbCommand cmdVPSDtls = Get_Command("INSERT INTO tblVisualProcessSheet(fldID,fldSessionName,fldUser,fldNotes,fldVPSData,fldSessionDate,fldSessionModifiedDate) VALUES(@fldID,@fldSessionName,@fldUser,@fldNotes,@fldVPSData,@fldSessionDate,@fldSessionModifiedDate)", con);
            // The parameters are added in the same order as their placeholders appear in the
            // VALUES list. Providers that bind parameters by position rely on that order.
            Set_Parameter(cmdVPSDtls, "@fldID", vpsID, DbType.Int32);
            Set_Parameter(cmdVPSDtls, "@fldSessionName", vpsSessionName, DbType.String);
            Set_Parameter(cmdVPSDtls, "@fldUser", vpsUser, DbType.String);
            Set_Parameter(cmdVPSDtls, "@fldNotes", vpsNotes, DbType.String);
            Set_Parameter(cmdVPSDtls, "@fldVPSData", vpsDataDetails, DbType.String);
            Set_Parameter(cmdVPSDtls, "@fldSessionDate", sessionCreatedDate, DbType.Int32);
            Set_Parameter(cmdVPSDtls, "@fldSessionModifiedDate", sessionModifiedDate, DbType.Int32);
            return cmdVPSDtls;
        }
        /// <summary>
        /// Opens the connection and returns an unexecuted UPDATE that overwrites every column of
        /// the row matching vpsID, including fldSessionDate. If no row has that id, executing the
        /// command changes nothing.
        /// </summary>
        public DbCommand UpdateVPSDataDetails(int vpsID, string vpsSessionName, string vpsUser, string vpsNotes, string vpsDataDetails, int sessionCreatedDate, int sessionModifiedDate)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdVPSDtls = Get_Command("UPDATE tblVisualProcessSheet SET fldSessionName = @fldSessionName, fldUser = @fldUser, fldNotes = @fldNotes, fldVPSData = @fldVPSData, fldSessionDate = @fldSessionDate, fldSessionModifiedDate = @fldSessionModifiedDate WHERE fldID = @fldID");
            Set_Parameter(cmdVPSDtls, "@fldSessionName", vpsSessionName, DbType.String);
            Set_Parameter(cmdVPSDtls, "@fldUser", vpsUser, DbType.String);
            Set_Parameter(cmdVPSDtls, "@fldNotes", vpsNotes, DbType.String);
            Set_Parameter(cmdVPSDtls, "@fldVPSData", vpsDataDetails, DbType.String);
            Set_Parameter(cmdVPSDtls, "@fldSessionDate", sessionCreatedDate, DbType.Int32);
            Set_Parameter(cmdVPSDtls, "@fldSessionModifiedDate", sessionModifiedDate, DbType.Int32);
            // The id is added last because @fldID comes last in the SQL text, after all the SET
            // placeholders. This keeps the order correct for providers that bind by position.
            Set_Parameter(cmdVPSDtls, "@fldID", vpsID, DbType.Int32);

            return cmdVPSDtls;            
        }

        /// <summary>
        /// Same pattern as GetLastRecordNumOfPPS, but applied to tblVisualProcessSheet.fldID.
        /// Returns 0 when the table is empty.
        /// </summary>
        public int GetLastRecordNumOfVPS()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT MAX(fldID) AS LastRecordNumber FROM tblVisualProcessSheet");
            object record = cmd.ExecuteScalar();

            if (record == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(record);
        }
        

        /// <summary>Displays the Process Sheet details for a specified process sheet no</summary>
        /// <returns >tblMachineDatabase.fldMachineNumber, tblMachineDatabase.fldScrewDiameter,tblMachineDatabase.fldIntensificationRatio,fldID, fld_Number, fld_Date, fld_Notes, fld_User, fld_Shot_Size, fld_Cycle_Time, fld_Transfer_Position, fld_Obtained_Cushion, fld_Fill_Time, fld_Injection_Velocity_Set, fld_Set_Injection_Pressure, fld_Actual_Peak_Injection_Pressure, fld_Pack_Pressure, fld_Hold_Pressure, fld_Pack_Per_Hold_Pressure_2, fld_Pack_Time, fld_Hold_Time, fld_Pack_Per_Hold_Time_2, fld_Screw_Recovery_Speed_rpm, fld_Back_Pressure, fld_Melt_Temperature, fld_Cooling_Time,fld_moldTemp_Aside, fld_moldTemp_Bside, fld_injOnly_Part_Wt,fld_Screw_Rotation_Time,fld_Pack_Per_Hold_Pressure_4, fld_Pack_Per_Hold_Pressure_5, fld_Pack_Per_Hold_Pressure_6,fld_Pack_Per_Hold_Time_4, fld_Pack_Per_Hold_Time_5, fld_Pack_Per_Hold_Time_6,fld_Pack_Per_Hold_Velocity_1, fld_Pack_Per_Hold_Velocity_2, fld_Pack_Per_Hold_Velocity_3,fld_Pack_Per_Hold_Velocity_4, fld_Pack_Per_Hold_Velocity_5, fld_Pack_Per_Hold_Velocity_6,fld_Injection_Velocity_Set_2, fld_Injection_Velocity_Set_3, fld_Injection_Velocity_Set_4, fld_Injection_Velocity_Set_5,fld_Set_Injection_Pressure_2, fld_Set_Injection_Pressure_3, fld_Set_Injection_Pressure_4, fld_Set_Injection_Pressure_5,fld_Possition_1, fld_Possition_2, fld_Possition_3, fld_Possition_4</returns>
        public DbDataReader readProcessSheet(string moldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The four tables are joined through the index table, which supplies the machine and
            // mold keys for each process sheet. Only sheets of the given mold number are kept.
            // SELECT * already contains the three machine columns, so the explicit list adds them
            // again at the end of each row.
            DbCommand cmdDtls = Get_Command("select *,fldMachineNumber,fldScrewDiameter,fldIntensificationRatio FROM tblMoldDatabase,tbl_Process_Sheet,tblMachineDatabase,tbl_Process_Sheet_Mold_Index where tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK and fldMoldNumber= @fldMoldNumber ;");
            Set_Parameter(cmdDtls, "@fldMoldNumber", moldNumber);
            // The open reader is kept in the shared readDtls field as well as being returned. A
            // later call that assigns readDtls replaces the reference the field holds.
            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }


        public DbDataReader readProcessSheetDetails(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Unlike the mold-number queries, this one filters on the numeric mold key and has no
            // machine join. Each row combines the sheet columns with its index row.
            DbCommand cmdDtls = Get_Command("SELECT * FROM tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index WHERE tbl_Process_Sheet.fld_Id = tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and tbl_Process_Sheet_Mold_Index.fld_Mold_Id = " + MoldID + " ;");
            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }

        public DbDataReader readProcessSheet_by_DESC(string moldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Same join and filter as readProcessSheet, but the rows come back ordered from the
            // most recently modified fld_Modified_Date to the oldest.
            DbCommand cmdDtls = Get_Command("select *,fldMachineNumber,fldScrewDiameter,fldIntensificationRatio FROM tblMoldDatabase,tbl_Process_Sheet,tblMachineDatabase,tbl_Process_Sheet_Mold_Index where tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK and fldMoldNumber= @fldMoldNumber ORDER BY fld_Modified_Date DESC");
            Set_Parameter(cmdDtls, "@fldMoldNumber", moldNumber);
            readDtls = cmdDtls.ExecuteReader();
            return readDtls; 
        }
        
        public DbDataReader readVPSDtails(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Here fld_Process_Sheet_Id is matched against tblVisualProcessSheet.fldID instead of
            // tbl_Process_Sheet.fld_Id. The index column therefore links visual sheets to molds as
            // well.
            DbCommand cmd = Get_Command("SELECT * FROM tblVisualProcessSheet,tbl_Process_Sheet_Mold_Index WHERE tblVisualProcessSheet.fldID = tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and tbl_Process_Sheet_Mold_Index.fld_Mold_Id = " + MoldID + " ;");
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        public DbDataReader readVisualProcessSheets(string moldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // DISTINCT folds together rows that repeat a sheet when more than one index row joins
            // to it. fldNotes is not among the selected columns. The newest fldSessionModifiedDate
            // comes first.
            DbCommand cmdDtls = Get_Command("SELECT DISTINCT fldID, fldSessionName, fldUser, fldVPSData, fldSessionDate, fldSessionModifiedDate FROM tblMoldDatabase, tblVisualProcessSheet, tblMachineDatabase, tbl_Process_Sheet_Mold_Index WHERE tbl_Process_Sheet_Mold_Index.fld_Machine_Id = tblMachineDatabase.fldMachineIDPK AND tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id = tblVisualProcessSheet.fldID AND tbl_Process_Sheet_Mold_Index.fld_Mold_Id = tblMoldDatabase.fldMoldIDPK AND fldMoldNumber = @fldMoldNumber ORDER BY fldSessionModifiedDate DESC");
            Set_Parameter(cmdDtls, "@fldMoldNumber", moldNumber);
            readDtls = cmdDtls.ExecuteReader();
            return readDtls; 
        }

        //to read perticular VPS  
        public DbDataReader readVisualProcessSheet(int Process_Sheet_ID,string moldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Narrows readVisualProcessSheets to a single fldID, and still requires that sheet to
            // be linked to the given mold number. A sheet linked to a different mold yields no
            // rows.
            DbCommand cmdDtls = Get_Command("SELECT DISTINCT fldID, fldSessionName, fldUser, fldVPSData, fldSessionDate, fldSessionModifiedDate FROM tblMoldDatabase, tblVisualProcessSheet, tblMachineDatabase, tbl_Process_Sheet_Mold_Index WHERE tbl_Process_Sheet_Mold_Index.fld_Machine_Id = tblMachineDatabase.fldMachineIDPK AND tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id = tblVisualProcessSheet.fldID AND tbl_Process_Sheet_Mold_Index.fld_Mold_Id = tblMoldDatabase.fldMoldIDPK AND fldMoldNumber = @fldMoldNumber AND tblVisualProcessSheet.fldID = @fldID ORDER BY fldSessionModifiedDate DESC");
            Set_Parameter(cmdDtls, "@fldMoldNumber", moldNumber);
            Set_Parameter(cmdDtls, "@fldID", Process_Sheet_ID);

            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }
        /// <summary>Reads the data from Process Sheet specified by a distinct process sheet no</summary>
        public DbDataReader readData_forProcessSheet(string fldNumber, int Process_Sheet_ID)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Both the sheet number and the sheet id must match. Along with SELECT *, the machine
            // columns add fldScrewDiameterUnit, which readProcessSheet does not list.
            string str = "select *,fldScrewDiameter,fldScrewDiameterUnit,fldIntensificationRatio from tbl_Process_Sheet,tblMachineDatabase,tbl_Process_Sheet_Mold_Index where fld_Number = @fld_Number and tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and fld_Id = @fld_Id";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@fld_Number", fldNumber);
            Set_Parameter(cmdDtls, "@fld_Id", Process_Sheet_ID);

            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }
        /// <summary>Reads the data from Process Sheet specified by a distinct process sheet no</summary>
        public DbDataReader readDataVPS(string fldNumber, int Process_Sheet_ID)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // The fldNumber argument is matched against fldSessionName, because a visual sheet's
            // name is what plays the part of the sheet number in tbl_Process_Sheet.
            string str = "SELECT *,fldScrewDiameter,fldScrewDiameterUnit,fldIntensificationRatio FROM tblVisualProcessSheet, tblMachineDatabase, tbl_Process_Sheet_Mold_Index WHERE  fldSessionName = @fldSessionName AND tbl_Process_Sheet_Mold_Index.fld_Machine_Id = tblMachineDatabase.fldMachineIDPK AND tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id = tblVisualProcessSheet.fldID AND fldID = @fldID";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@fldSessionName", fldNumber);
            Set_Parameter(cmdDtls, "@fldID", Process_Sheet_ID);

            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }


        /// <summary>Reads the data from Process Sheet specified by a distinct process sheet no</summary>
        public DbDataReader readData_forAllMachines(string fldNumber)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Returns every tbl_Process_Sheet row carrying this number, whatever mold or machine
            // it belongs to, because no join or id filter is applied.
            string str = "select * from tbl_Process_Sheet where fld_Number = @fld_Number";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@fld_Number", fldNumber);

            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }

        /// <summary>Displays the Units  of Process Sheet specified by a distinct process sheet no</summary>
        /// <returns >
        /// tbl_Process_Sheet.fldScrewDiameterUnit, fld_Shot_Size_Unit, fld_Transfer_Position_Unit, fld_Obtained_Cushion_Unit, fld_Injection_Velocity_Set_Unit, fld_Set_Injection_Pressure_Unit, fld_Actual_Peak_Injection_Pressure_Unit, fld_Pack_Pressure_Unit, fld_Hold_Pressure_Unit, fld_Cycle_Time_Unit, fld_Pack_Per_Hold_Pressure_2_Unit, fld_Pack_Time_Unit, fld_Hold_Time_Unit, fld_Pack_Per_Hold_Time_2_Unit, fld_Screw_Recovery_Speed_rpm_Unit, fld_Back_Pressure_Unit, fld_Melt_Temperature_Unit, fld_Cooling_Time_Unit,fld_moldTemp_Aside_Unit,fld_moldTemp_Bside_Unit,fld_injOnly_Part_Wt_Unit, fld_Screw_Rotation_Time_Unit</returns>
        public DbDataReader readUnits_forProcessSheet(string fldNumber)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Runs the same query as readData_forAllMachines, so the unit columns come from the
            // full row rather than a narrowed selection.
            string str = "select * from tbl_Process_Sheet where fld_Number = @fld_Number";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@fld_Number", fldNumber);

            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }

               
        /// <summary>
        /// Returns the machine primary key, not the machine number, for the sheet that
        /// get_processSheetIdFrom_Mold resolves. Returns 0 when no index row links that sheet to a
        /// machine.
        /// </summary>
        public int Get_MachineNumber(string fldNumber,string Mold_Number)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
            // The connection is opened before this nested lookup, so both queries run on the same
            // open connection.
            int processSheetId = get_processSheetIdFrom_Mold(fldNumber, Mold_Number);

            string str = "select fldMachineIDPK from tblMachineDatabase,tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index where fld_Id = @fld_Id and tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id";
            DbCommand cmdDtls = Get_Command(str);
            
            Set_Parameter(cmdDtls, "@fld_Id", processSheetId);
            // This local reader hides the readDtls field and is closed before returning.
            DbDataReader readDtls = cmdDtls.ExecuteReader();
            int MachineIDPK=0;
            // Only the first row is read, so if the sheet were indexed to several machines, the
            // first one returned would win.
            if (readDtls.Read())
            {
                MachineIDPK=readDtls.GetInt32(0);
                
            }
            readDtls.Close();
            return MachineIDPK;
        }

        public DbDataReader select_All_Machines(string fldNumber, string Mold_Number)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The machine key found here is excluded below, which leaves the other machines the
            // sheet could be moved to.
            int MachineIDPK = Get_MachineNumber(fldNumber, Mold_Number);

            // When Get_MachineNumber returns 0, the filter excludes only a machine whose key is 0.
            string str = "SELECT distinct fldMachineNumber FROM tblMachineDatabase WHERE fldMachineIDPK <> @fldMachineIDPK";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@fldMachineIDPK", MachineIDPK);

            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }

        public int Count_Machine_numbers()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // COUNT over a column skips rows where fldMachineNumber is NULL, so those machines are
            // not counted.
            string str = "select Count(fldMachineNumber) from tblMachineDatabase";
            DbCommand cmd = Get_Command(str);
            DbDataReader read = cmd.ExecuteReader();
            int count = 0;
            if (read.Read())
            {
                count = read.GetInt32(0);
            }
            read.Close();
            return count;
        }
        /// <summary>Display obtained cushion value</summary>
        public double disp_obt_cush(string process_sheetNo)
        {
            // Stays 0 when no sheet has this number or its cushion is NULL.
            double obt_cushion=0;
            if (con.State == ConnectionState.Closed)
                con.Open();

            // The sheet is found by number alone, without any mold, so the value comes from
            // whichever matching row the database returns first.
            string str = "select fld_Obtained_Cushion from tbl_Process_Sheet where fld_Number = @fld_Number";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@fld_Number", process_sheetNo);
            DbDataReader readDtls = cmdDtls.ExecuteReader();

            if (readDtls.Read() && !readDtls.IsDBNull(0))
            {
                // Only the first matching row is read. A NULL cushion gives 0.
                obt_cushion=readDtls.GetDouble(0);
            }
            readDtls.Close();
            return obt_cushion;
        }

        /// <summary>Reads the screw diameter, unit, intensification ratio based on the machine number</summary>
        public DbDataReader read_ScrewDia_IntRatio_ObtCushion(string machine_no)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Despite the method name, only the three machine columns are read; the obtained
            // cushion is read by disp_obt_cush instead. The reader is held in a local variable, so
            // readDtls is left unchanged.
            string str = "SELECT fldScrewDiameter, fldScrewDiameterUnit, fldIntensificationRatio  FROM tblMachineDatabase WHERE fldMachineNumber = @fldMachineNumber";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@fldMachineNumber", machine_no);
            DbDataReader readDtls = cmdDtls.ExecuteReader();

            return readDtls;

        }

        /// <summary>Reads the Max Injection velocity, Max Hydraulic pressure, Max Screw rotation speed based on the machine number</summary>
        public DbDataReader chk_Compatibility(string machineno)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Reads the machine's upper limits for injection velocity, hydraulic pressure and
            // screw rotation speed, for the caller to compare against a sheet's settings.
            string str = "SELECT fldMaxInjectionVelocity,fldMaxHydPress,fldMaxScrewRotationSpeed FROM tblMachineDatabase WHERE fldMachineNumber = @fldMachineNumber";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@fldMachineNumber", machineno);

            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }


        /// <summary>Delete data from tbl_Process_sheet based on the ProcessSheetNo</summary>
        public int delete_DataFrom_Process_sheet(string ProcessSheetNo, int Process_Sheet_ID)
        {
            // exe counts tbl_Process_Sheet rows and exe1 counts tblVisualProcessSheet rows. Only
            // exe is returned.
            int exe = 0, exe1 = 0;
            try
            {

                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                get_ProcessSheetId(ProcessSheetNo);
                // The two sheet deletes and the index deletes below are attached to this one
                // transaction, so they commit or roll back together.
                Init_Transaction();

                string str = "delete from tbl_Process_Sheet where fld_Number= @fld_Number and fld_Id = @fld_Id";
                DbCommand cmdDtls = Get_Command(str);
                Set_Parameter(cmdDtls, "@fld_Number", ProcessSheetNo);
                Set_Parameter(cmdDtls, "@fld_Id", Process_Sheet_ID);
                cmdDtls.Transaction = Transaction;
                exe = cmdDtls.ExecuteNonQuery();

                // The same number and id are applied to the visual sheet table, which removes a
                // visual sheet stored under that name and id.
                string str1 = "delete from tblVisualProcessSheet where fldSessionName= @fldSessionName and fldID = @fld_Id";
                DbCommand cmdDtls1 = Get_Command(str1);
                Set_Parameter(cmdDtls1, "@fldSessionName", ProcessSheetNo);
                Set_Parameter(cmdDtls1, "@fld_Id", Process_Sheet_ID);
                cmdDtls1.Transaction = Transaction;
                exe1 = cmdDtls1.ExecuteNonQuery();

                // Index rows are removed only after a sheet row was actually deleted, so an id
                // that matched nothing leaves the index untouched.
                if (exe1 > 0)
                {
                   
                    string str_PSIndex = "delete from tbl_Process_Sheet_Mold_Index where fld_Process_Sheet_Id=" + Process_Sheet_ID;
                    DbCommand cmd_PSIndex = Get_Command(str_PSIndex);
                    cmd_PSIndex.Transaction = Transaction;
                    cmd_PSIndex.ExecuteNonQuery();
                    exe1++;
                }
                    

                // If both sheet tables matched, this second index delete runs after the first one
                // and finds no rows left. After it, exe is incremented by one.
                if (exe > 0)
                {
                    string str_PSIndex = "delete from tbl_Process_Sheet_Mold_Index where fld_Process_Sheet_Id=" + Process_Sheet_ID;
                    DbCommand cmd_PSIndex = Get_Command(str_PSIndex);
                    cmd_PSIndex.Transaction = Transaction;
                    cmd_PSIndex.ExecuteNonQuery();
                    exe++;
                }

                // Commits only after every statement succeeded. For example, one process sheet row
                // deleted gives exe 1, the index rows are removed, and 2 is returned.
                Commit_Transaction();

            }
            catch (Exception)
            {
                // On any failure the work is rolled back and the exception is swallowed. Nothing
                // was kept, so 0 is returned.
                Rollback_Transaction();
                exe = 0;
            }
            finally {
                // The connection is closed on success and on failure alike, so the next method
                // call reopens it.
                con.Close();
            }

            return exe;

        }

        /// <summary>Delete data from tbl_Process_sheet based on the ProcessSheetNo</summary>
        public int delete_DataFrom_Process_sheet_Table(string ProcessSheetNo, string Mold_Number)
        {
            int exe = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Resolves the sheet id from the sheet number and mold, so only the copy belonging to
            // this mold is deleted.
            int processSheetId = get_processSheetIdFrom_Mold(ProcessSheetNo, Mold_Number);

            Init_Transaction();
            string str = "delete  from tbl_Process_Sheet where fld_Number= @fld_Number and fld_Id = @fld_Id";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@fld_Number", ProcessSheetNo);
            Set_Parameter(cmdDtls, "@fld_Id", processSheetId);
            cmdDtls.Transaction = Transaction;
            // Deletes the process sheet row inside the transaction that Init_Transaction started.
            exe = cmdDtls.ExecuteNonQuery();

            if (exe > 0)
            {
                string str_PSIndex = "delete from tbl_Process_Sheet_Mold_Index where fld_Process_Sheet_Id=" + processSheetId;
                DbCommand cmd_PSIndex = Get_Command(str_PSIndex);
                cmd_PSIndex.Transaction = Transaction;
                // exe is replaced by the number of index rows removed and then incremented. For
                // example, one index row gives 2, while no deleted sheet row leaves 0.
                exe = cmd_PSIndex.ExecuteNonQuery();
                exe = exe + 1;
            }

            return exe;
        }

        /// <summary>Select the process sheetNo and machine no based on the mold id</summary>
        public DbDataReader select_PlasticProcessSheet(string moldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The parameter is named moldId but is compared with fldMoldNumber, so a mold number
            // must be passed. Each row pairs a sheet number with its machine number.
            DbCommand cmdDtls = Get_Command("SELECT fld_Number,fldMachineNumber FROM tblMachineDatabase,tbl_Process_Sheet,tblMoldDatabase,tbl_Process_Sheet_Mold_Index WHERE fldMoldNumber= @fldMoldNumber and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and tblMachineDatabase.fldMachineIDPK=tbl_Process_Sheet_Mold_Index.fld_Machine_Id ;");

            Set_Parameter(cmdDtls, "@fldMoldNumber", moldId);
            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }
        /// <summary>Select the VPS Name and machine no based on the mold id</summary>
        public DbDataReader selectConvertedPPS(string moldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The visual-sheet counterpart of select_PlasticProcessSheet. It returns session names
            // with their machine numbers for the given mold number.
            DbCommand cmdDtls = Get_Command("SELECT fldSessionName,fldMachineNumber FROM tblMachineDatabase,tblVisualProcessSheet,tblMoldDatabase,tbl_Process_Sheet_Mold_Index WHERE fldMoldNumber= @fldMoldNumber and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tblVisualProcessSheet.fldID and tblMachineDatabase.fldMachineIDPK=tbl_Process_Sheet_Mold_Index.fld_Machine_Id ;");

            Set_Parameter(cmdDtls, "@fldMoldNumber", moldId);
            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }

        /// <summary>Read all values from process sheet based on a specified process sheet No</summary>
        public DbDataReader read_DataFromProcessSheet(string processSheetNo, string moldNo)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // This local reader hides the readDtls field, so the field keeps whatever reader it
            // held before the call.
            DbDataReader readDtls;

            // The explicit column list fixes the column order, so callers can read by ordinal. A
            // sheet number alone can repeat across molds, so the mold number is also required to
            // pick the right sheet.
            string str_query = "SELECT fld_Id,fld_Number,fld_Shot_Size,fld_Transfer_Position,fld_Obtained_Cushion,fld_Fill_Time,fld_Injection_Velocity_Set,fld_Set_Injection_Pressure,fld_Actual_Peak_Injection_Pressure,fld_Pack_Pressure, fld_Hold_Pressure,fld_Pack_Per_Hold_Pressure_2, fld_Pack_Time,fld_Hold_Time, fld_Pack_Per_Hold_Time_2,	fld_Screw_Recovery_Speed_rpm,fld_Back_Pressure, fld_Melt_Temperature, fld_Cooling_Time, tbl_Process_Sheet.fld_Shot_Size_Unit, tbl_Process_Sheet.fld_Transfer_Position_Unit, tbl_Process_Sheet.fld_Obtained_Cushion_Unit, tbl_Process_Sheet.fld_Fill_Time_Unit, tbl_Process_Sheet.fld_Injection_Velocity_Set_Unit, tbl_Process_Sheet.fld_Set_Injection_Pressure_Unit, tbl_Process_Sheet.fld_Actual_Peak_Injection_Pressure_Unit, tbl_Process_Sheet.fld_Pack_Pressure_Unit, tbl_Process_Sheet.fld_Hold_Pressure_Unit, tbl_Process_Sheet.fld_Pack_Per_Hold_Pressure_2_Unit, tbl_Process_Sheet.fld_Pack_Time_Unit, tbl_Process_Sheet.fld_Hold_Time_Unit, tbl_Process_Sheet.fld_Pack_Per_Hold_Time_2_Unit, tbl_Process_Sheet.fld_Screw_Recovery_Speed_rpm_Unit, tbl_Process_Sheet.fld_Back_Pressure_Unit, tbl_Process_Sheet.fld_Melt_Temperature_Unit, tbl_Process_Sheet.fld_Cooling_Time_Unit, tbl_Process_Sheet.fld_Cycle_Time, tbl_Process_Sheet.fld_Cycle_Time_Unit,tblMachineDatabase.fldMachineNumber,tblMachineDatabase.fldScrewDiameter,tblMachineDatabase.fldIntensificationRatio,tblMachineDatabase.fldScrewDiameterUnit,fld_User,fld_Date, fld_Notes,fld_moldTemp_Aside, fld_moldTemp_Bside, fld_moldTemp_Aside_Unit, fld_moldTemp_Bside_Unit,fld_injOnly_Part_Wt, fld_injOnly_Part_Wt_Unit,fld_Screw_Rotation_Time, fld_Screw_Rotation_Time_Unit,fld_Modified_Date,fld_Pack_Per_Hold_Pressure_4, fld_Pack_Per_Hold_Pressure_5, fld_Pack_Per_Hold_Pressure_6,fld_Pack_Per_Hold_Time_4, fld_Pack_Per_Hold_Time_5, fld_Pack_Per_Hold_Time_6,fld_Pack_Per_Hold_Velocity_1, fld_Pack_Per_Hold_Velocity_2, fld_Pack_Per_Hold_Velocity_3,fld_Pack_Per_Hold_Velocity_4, fld_Pack_Per_Hold_Velocity_5, fld_Pack_Per_Hold_Velocity_6,fld_Injection_Velocity_Set_2, fld_Injection_Velocity_Set_3, fld_Injection_Velocity_Set_4, fld_Injection_Velocity_Set_5,fld_Set_Injection_Pressure_2, fld_Set_Injection_Pressure_3, fld_Set_Injection_Pressure_4, fld_Set_Injection_Pressure_5,fld_Possition_1, fld_Possition_2, fld_Possition_3, fld_Possition_4,fld_Nozzle,fld_H1,fld_H2,fld_H3,fld_H4,fld_H5,fld_H6,fld_H7,fld_H8,fld_H9,fld_H10,fld_Decomposition_Distance, fld_Decomposition_Speed,fld_moldTemp_Aside_2,fld_moldTemp_Aside_3,fld_moldTemp_Bside_2,fld_moldTemp_Bside_3,fld_MoldTemp_Notes_1, fld_MoldTemp_Notes_2, fld_MoldTemp_Notes_3 FROM tbl_Process_Sheet, tblMachineDatabase, tbl_Process_Sheet_Mold_Index,tblMoldDatabase WHERE tbl_Process_Sheet_Mold_Index.fld_Machine_Id = tblMachineDatabase.fldMachineIDPK AND tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id = tbl_Process_Sheet.fld_Id AND tblMoldDatabase.fldMoldIDPK = tbl_Process_Sheet_Mold_Index.fld_Mold_Id AND tbl_Process_Sheet.fld_Number = @fld_Number AND fldMoldNumber = @fldMoldNumber";

            DbCommand cmdDtls = Get_Command(str_query);
            Set_Parameter(cmdDtls, "@fld_Number", processSheetNo);
            Set_Parameter(cmdDtls, "@fldMoldNumber", moldNo);

            readDtls = cmdDtls.ExecuteReader();

            return readDtls;

        }

        #region Mold Parts

        public DbDataReader readMold_Part_Details(string moldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // MoldId in tbl_Mold_Parts is compared with the string argument passed in as a mold
            // number.
            string str = "select * from tbl_Mold_Parts where MoldId=@MoldId";
            DbCommand cmdDtls = Get_Command(str);
            Set_Parameter(cmdDtls, "@MoldId", moldNumber);
            readDtls = cmdDtls.ExecuteReader();
            return readDtls;
        }

        

        /// <summary>
        /// Returns the material key of the mold as a string, or null when no mold has that number.
        /// </summary>
        public string get_MaterialID(string moldNo)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            string str = "select fldMaterialIDPK from tblMoldDatabase where fldMoldNumber=@fldMoldNumber";
            DbCommand cmd = Get_Command(str);
            Set_Parameter(cmd, "@fldMoldNumber", moldNo);
            DbDataReader read = cmd.ExecuteReader();
            string ID=null;
            if (read.Read())
            {
               ID = read.GetString(0);
            }
            read.Close();
            return ID;
        }

        /// <summary>
        /// Checks whether a sheet number is free for a mold across both the process sheet table and
        /// the visual sheet table.
        /// </summary>
        public int is_Number_unique(string number, string Mold)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            string check_str = "SELECT count(fld_Number) FROM tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index,tblMoldDatabase where tbl_Process_Sheet.fld_Id=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and  tblMoldDatabase.fldMoldIDPK=tbl_Process_Sheet_Mold_Index.fld_Mold_Id and fld_Number = @fld_Number and fldMoldNumber = @fldMoldNumber";
            DbCommand check_cmd = Get_Command(check_str);
            // Both checks are attached to the shared Transaction, so they can run while a save
            // transaction is open on this connection.
            check_cmd.Transaction = Transaction;

            Set_Parameter(check_cmd, "@fld_Number", number);
            Set_Parameter(check_cmd, "@fldMoldNumber", Mold);

            DbDataReader read = check_cmd.ExecuteReader();
            int num = 0;

            if (read.Read())
            {
                num = read.GetInt32(0);
            }

            // A visual sheet's fldSessionName occupies the same namespace as a process sheet's
            // fld_Number. For example, a visual sheet named like an existing number for this mold
            // gives numVPS 1 and a result of 0.
            string check_VPS = "SELECT count(fldSessionName) FROM tblVisualProcessSheet,tbl_Process_Sheet_Mold_Index,tblMoldDatabase where tblVisualProcessSheet.fldID=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and  tblMoldDatabase.fldMoldIDPK=tbl_Process_Sheet_Mold_Index.fld_Mold_Id and fldSessionName = @fldSessionName and fldMoldNumber = @fldMoldNumber";
            DbCommand check_cmdVPS = Get_Command(check_VPS);
            check_cmdVPS.Transaction = Transaction;

            Set_Parameter(check_cmdVPS, "@fldSessionName", number);
            Set_Parameter(check_cmdVPS, "@fldMoldNumber", Mold);

            DbDataReader readVPS = check_cmdVPS.ExecuteReader();
            int numVPS = 0;
            if (readVPS.Read())
            {
                numVPS = readVPS.GetInt32(0);
            }
            // The connection is closed here rather than the two readers.
            con.Close();

            // Returns 1 when the number is free in both tables and 0 when either table already
            // uses it.
            if (num <= 0 && numVPS <= 0)
                return 1;

            else
                return 0;
        }

        /// <summary>
        /// Despite the name, this returns the count of parts stored for the mold rather than a yes
        /// or no. It returns 0 when the mold has no parts.
        /// </summary>
        public int is_uniqueParts(string moldNo)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("select Count(fld_Part_Num) from tbl_Mold_Parts where MoldId = @MoldId");
            Set_Parameter(cmd, "@MoldId", moldNo);
            DbDataReader read = cmd.ExecuteReader();
            int num = 0;

            if (read.Read())
            {
                num = read.GetInt32(0);
            }
            read.Close();
            return num;
        }

        

        public DbDataReader Check_Machine_Exists_For_Process_Sheet(int Machine_id)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // The reader lists every index row that uses the machine, so a caller can tell from a
            // first Read whether any sheet still refers to it.
            DbCommand query_Check_Machine_Exist = Get_Command("SELECT fld_Process_Sheet_Id, fld_Machine_Id FROM tbl_Process_Sheet_Mold_Index WHERE fld_Machine_Id = " + Machine_id);
            
            DbDataReader Check_Machine_Exist = query_Check_Machine_Exist.ExecuteReader();
            return Check_Machine_Exist;
        }

        public int Get_Machine_id_from_Process_Sheet(int PS_ID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand query_Machine_Id = Get_Command("SELECT fld_Machine_Id FROM tbl_Process_Sheet_Mold_Index WHERE fld_Process_Sheet_Id = " + PS_ID);
            
            // ExecuteScalar returns null when no index row exists, and Convert.ToInt32 turns null
            // into 0. A NULL fld_Machine_Id comes back as DBNull, which Convert.ToInt32 rejects
            // with an exception. With several matching rows, only the first one is used.
            int machineId = Convert.ToInt32(query_Machine_Id.ExecuteScalar());

            return machineId;
        }

        /// <summary>
        /// Returns the cycle time unit stored on the mold, or null when no mold has that number.
        /// </summary>
        public string get_cycle_time_unit(string moldNo)
        {
            string unit=null;
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("select fldCycleTimeUnit from tblMoldDatabase where fldMoldNumber =@fldMoldNumber");

            Set_Parameter(cmd, "@fldMoldNumber", moldNo);
            DbDataReader read = cmd.ExecuteReader();

            if (read.Read())
            {
                unit = read.GetString(0);
            }
            read.Close();
            return unit;
        }

        public DbDataReader get_units(string machNo)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Reads three unit columns for the machine (injection pressure, velocity and melt
            // temperature) and returns the reader still open.
            DbCommand cmd = Get_Command("select fldMaxPlasticInjectionPressureUnit,fldMaxInjectionVelocity_Unit,fldMax_Melt_Temp_Unit from tblMachineDatabase where fldMachineNumber = @fldMachineNumber");
            Set_Parameter(cmd, "@fldMachineNumber", machNo);
            DbDataReader read = cmd.ExecuteReader();
            return read;
        }

        #endregion Mold Parts

        /// <summary>
        /// Removes every trouble-shooting row for the mold. The mold key is an int, so only digits
        /// are placed into the SQL text.
        /// </summary>
        public void deleteMoldSpecific_TroubleShoot(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdDtls = Get_Command("DELETE FROM tblMoldSpecificTroubleShooting WHERE fldMoldIDPK = " + MoldID + "");            
            cmdDtls.ExecuteNonQuery();
        }


        /// <summary>
        /// Inserts a new row without removing earlier ones, so calling
        /// deleteMoldSpecific_TroubleShoot first leaves a single row for the mold.
        /// </summary>
        public void saveMoldSpecific_TroubleShoot(byte[] dataarray, byte[] processarray, int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdDtls = Get_Command("insert into tblMoldSpecificTroubleShooting(fldData, fldProcess, fldMoldIDPK) values (@fldData, @fldProcess, @fldMoldIDPK)");
            // Each binary parameter's Size is set to the array length so the whole array is sent.
            // A null array throws at .Length before anything is executed.
            DbParameter parameterB = Set_Parameter(cmdDtls, "@fldData", dataarray, DbType.Binary); parameterB.Size = dataarray.Length;            
            DbParameter parameterP = Set_Parameter(cmdDtls, "@fldProcess", processarray, DbType.Binary); parameterP.Size = processarray.Length;
            Set_Parameter(cmdDtls, "@fldMoldIDPK", MoldID, DbType.Int32);

            cmdDtls.ExecuteNonQuery();
        }
    }
}
