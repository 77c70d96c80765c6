/*
 * Data-access methods on the partial NautilusDB class that read and write hot runner study rows,
 * look up machine, mold and process sheet ids, and rewrite a whole process sheet record through
 * the shared OleDb connection con. Every method first opens con if it is closed and leaves it open
 * afterwards; only the rejected branch of update_ProcessSheet closes it. Lookups that return a
 * scalar read the first row, close their reader and fall back to null or 0 when nothing matches.
 * Methods that return an OleDbDataReader leave it open on con, so the caller must read and close
 * it. update_ProcessSheet chains get_MachineId and get_processSheetIdFrom_Mold before its own
 * update statements.
 */
using System;
using System.Data.OleDb;
using ADODB;
using ADOX;

namespace AccessModule_Nautilus
{
	/// <summary>
	/// Summary description for NautilusDB.
	/// </summary>
	public partial class NautilusDB
	{
        /// <summary>
        /// Adds one hot runner sample for a study at a given time and column. The INSERT names no
        /// columns, so the four values fill tbl_Hot_Runner_Data in its column order: study id,
        /// time, column number, data value. The values are concatenated into the SQL as integers.
        /// </summary>
        public void insert_Hot_Runner_Data(int SixStepProcessStudyId, int Time_val, int Col_No, int Data)
        {
            // con is shared by every method in the class, so each one reopens it on demand instead
            // of assuming an earlier call left it open.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand myInsert = new OleDbCommand("insert into tbl_Hot_Runner_Data values("+SixStepProcessStudyId +","+Time_val+","+Col_No+","+Data+");", con);
            myInsert.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns an open reader over all header rows stored for the study; the caller owns the
        /// reader and must close it.
        /// </summary>
        public OleDbDataReader Get_Hot_Runner_Header(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand myGetQuery = new OleDbCommand("select * from tbl_Hot_Runner_Header where sixfld6StepProcessStudyId=" + SixStepProcessStudyId + ";", con);
            return myGetQuery.ExecuteReader();
        }

        /// <summary>
        /// Returns every Time_Val stored for the study, one per data row. A time that has values in
        /// several columns appears once for each column, so callers see repeated times.
        /// </summary>
        public OleDbDataReader Get_Time_val(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand myGetQuery = new OleDbCommand("select Time_Val from tbl_Hot_Runner_Data where sixfld6StepProcessStudyId=" + SixStepProcessStudyId + ";",con);
            return myGetQuery.ExecuteReader();
        }

        /// <summary>
        /// Returns the data rows for one study, time and column number. Together with Get_Time_val
        /// this lets a caller rebuild the study grid one cell at a time.
        /// </summary>
        public OleDbDataReader Get_Hot_Runner_Data(int SixStepProcessStudyId, int Time_Val, int Col_No)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand myGetQuery = new OleDbCommand("select * from tbl_Hot_Runner_Data where sixfld6StepProcessStudyId=" + SixStepProcessStudyId + " and Time_Val="+Time_Val+" and Col_No="+Col_No+" ;", con);
            return myGetQuery.ExecuteReader();
        }
        /// <summary>
        /// Removes all hot runner data rows for the study and then its header rows. The two deletes
        /// run as separate commands with no transaction, so an error in the second leaves the data
        /// rows already gone and the header rows in place.
        /// </summary>
        public void delete_Hot_Runner(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand myInsert = new OleDbCommand("delete from tbl_Hot_Runner_Data where sixfld6StepProcessStudyId = " + SixStepProcessStudyId+ " ;", con);
            myInsert.ExecuteNonQuery();

            myInsert = new OleDbCommand("delete from tbl_Hot_Runner_Header where sixfld6StepProcessStudyId = " + SixStepProcessStudyId + " ;", con);
            myInsert.ExecuteNonQuery();

        }

        /// <summary>
        /// Finds the machine number linked to a process sheet number by joining the process sheet,
        /// its mold index row and the machine table. Returns null when no row matches, and the
        /// first row's value when several match.
        /// </summary>
        public string readMachineno_forProcessSheet(string processSheetno)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand myQuerryCmd = new OleDbCommand("select fldMachineNumber from tblMachineDatabase,tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index where fld_Number = @fld_Number" +
                " and tbl_Process_Sheet.fld_Id=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id" +
                " and tblMachineDatabase.fldMachineIDPK=tbl_Process_Sheet_Mold_Index.fld_Machine_Id ", con);
            // OleDb binds parameters by their position in the command, not by name, so the order
            // of Add calls must follow the order the markers appear in the SQL.
            myQuerryCmd.Parameters.AddWithValue("@fld_Number", processSheetno);

            OleDbDataReader readquery = myQuerryCmd.ExecuteReader();
            string machineno = null;
            if (readquery.Read())
            {
                // GetString expects a text column; a null fldMachineNumber in the matched row
                // would throw here instead of returning null.
                machineno = readquery.GetString(0);
            }
            readquery.Close();
            return machineno;
        }

        /// <summary>
        /// Reads every machine row. The reader is kept in the shared readDtls field as well as
        /// returned, so the next call that assigns readDtls replaces it.
        /// </summary>
        public OleDbDataReader readMachineId()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand myQuerryCmd = new OleDbCommand("SELECT * FROM tblMachineDatabase", con);
            readDtls = myQuerryCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns an open reader with screw diameter, intensification ratio and screw diameter
        /// unit for the machine whose fldMachineNumber equals the argument. The argument is a
        /// machine number, not the numeric fldMachineIDPK.
        /// </summary>
        public OleDbDataReader readScrewDiameter_IntensificationRatio(string machineId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand myQuerryCmd = new OleDbCommand("SELECT fldScrewDiameter,fldIntensificationRatio,fldScrewDiameterUnit FROM tblMachineDatabase WHERE fldMachineNumber = @fldMachineNumber", con);
            myQuerryCmd.Parameters.AddWithValue("@fldMachineNumber", machineId);

            readDtls = myQuerryCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Finds the mold number linked to a process sheet number through the mold index table.
        /// Returns null when nothing matches, and the first match when a sheet number is linked to
        /// several molds.
        /// </summary>
        public string get_MoldNumber(string pno)
        {
            string mold_No = null;
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            string myMoldquery = "select fldMoldNumber from tblMoldDatabase,tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index " +
                                        "WHERE fld_Number= @fld_Number and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK " +
                                        "and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id";
                        OleDbCommand getMoldNo = new OleDbCommand(myMoldquery, con);
                        getMoldNo.Parameters.AddWithValue("@fld_Number", pno);
                        OleDbDataReader mold_readS = getMoldNo.ExecuteReader();
                        if (mold_readS.Read())
                        {
                            mold_No = mold_readS.GetString(0);
                        }
                        mold_readS.Close();
            return mold_No;
        }

        /// <summary>
        /// Returns fld_Id for the first process sheet with the given number, or 0 when there is
        /// none. Callers cannot tell a missing sheet from a real id of 0.
        /// </summary>
        public int get_ProcessSheetId(string number)
        {
            int Id = 0;
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            string fldIdquery = " select fld_Id from tbl_Process_Sheet" +
                                  " where fld_Number = @fld_Number";
            OleDbCommand idQuery = new OleDbCommand(fldIdquery, con);
            idQuery.Parameters.AddWithValue("@fld_Number", number);
            OleDbDataReader id_readS = idQuery.ExecuteReader();
            if (id_readS.Read())
            {
                // GetInt32 requires fld_Id to be a 32-bit integer column; a wider or different
                // type throws an InvalidCastException.
                Id = id_readS.GetInt32(0);
            }
            id_readS.Close();
            return Id;
        }

        /// <summary>
        /// Converts a machine number to its primary key fldMachineIDPK, returning 0 when the number
        /// is not found. update_ProcessSheet relies on this to fill fld_Machine_Id.
        /// </summary>
        public int get_MachineId(string machineNumber)
        {
            int mcid = 0;
            if (con.State == System.Data.ConnectionState.Closed)
            con.Open();
            string fldMachineIDquery = "select fldMachineIDPK from tblMachineDatabase where fldMachineNumber=@fldMachineNumber";
            OleDbCommand mcIdQuery = new OleDbCommand(fldMachineIDquery, con);
            mcIdQuery.Parameters.AddWithValue("@fldMachineNumber", machineNumber);
            OleDbDataReader mcId_readS = mcIdQuery.ExecuteReader();
            if (mcId_readS.Read())
            {
                mcid = mcId_readS.GetInt32(0);
            }
            mcId_readS.Close();
            return mcid;
        }

        /// <summary>
        /// Rewrites a process sheet row and its machine link from a positional list. data[0] is the
        /// new sheet number, data[51] the sheet number currently stored, data[40] the mold number,
        /// data[39] the machine number, data[1] to data[18] and the other numeric slots are values,
        /// and their unit strings sit in data[19] to data[36], data[38] and data[47] to data[49].
        /// Returns the update's affected row count, or the uniqueness check result when that check
        /// does not give 1.
        /// </summary>
        public int update_ProcessSheet(System.Collections.ArrayList data, Boolean Update_Flag)
        {
            int Update_New_flag_chk;

            // With Update_Flag set, is_Number_unique is asked about the new number and mold; only
            // a result of 1 lets the update run. With Update_Flag false the check is skipped by
            // forcing the value to 1.
            if (Update_Flag == true)
                Update_New_flag_chk = is_Number_unique(System.Convert.ToString(data[0]), System.Convert.ToString(data[40]));
            else
                Update_New_flag_chk = 1;

            if (Update_New_flag_chk == 1)
            {
                // The row is located by the current sheet number in data[51] plus the mold number,
                // not by the new number in data[0], so a sheet can be renamed. If nothing matches,
                // id is 0 and the next update touches no rows.
                int id = get_processSheetIdFrom_Mold(System.Convert.ToString(data[51]), System.Convert.ToString(data[40]));
                string machineNo = System.Convert.ToString(data[39]);
                // An unknown machine number yields 0, which is then written as fld_Machine_Id.
                int mc_id = get_MachineId(machineNo);
                if (con.State == System.Data.ConnectionState.Closed)
                    con.Open();
                string mold_procSheet_query = "update tbl_Process_Sheet_Mold_Index set fld_Machine_Id = @fld_Machine_Id where fld_Process_Sheet_Id = @fld_Process_Sheet_Id";
                OleDbCommand update_mold_procSheet_query = new OleDbCommand(mold_procSheet_query, con);
                update_mold_procSheet_query.Parameters.AddWithValue("@fld_Machine_Id", mc_id);
                update_mold_procSheet_query.Parameters.AddWithValue("@fld_Process_Sheet_Id", id);
                update_mold_procSheet_query.ExecuteNonQuery();

                // Runs the same lookup with the same arguments as id above; the mold index update
                // does not change the columns it joins on, so uniqid matches id.
                int uniqid = get_processSheetIdFrom_Mold((System.Convert.ToString(data[51])), System.Convert.ToString(data[40]));

                // The SET list is long and every marker in it must have an Add call in exactly the
                // same order below, because OleDb binds by position. Inserting or moving a column
                // in this string means moving its parameter line to the matching place.
                string myquery = "update tbl_Process_Sheet set fld_Number=@Number,fld_Shot_Size=@shot_Size,fld_Transfer_Position=@transfer_Pos,fld_Obtained_Cushion=@obt_Cushion,fld_Fill_Time=@fill_Time,"
                         + "fld_Injection_Velocity_Set=@inj_VelSet,fld_Set_Injection_Pressure=@set_InjPress,fld_Actual_Peak_Injection_Pressure=@ackPeakInjPress,"
                         + "fld_Pack_Pressure=@packPress,fld_Hold_Pressure=@holdPress, fld_Pack_Per_Hold_Pressure_2=@PackHoldPress,fld_Pack_Time=@packTime,"
                         + "fld_Hold_Time=@HoldTime,fld_Pack_Per_Hold_Time_2=@PackHoldTime,fld_Screw_Recovery_Speed_rpm=@screwRecovSpeed,fld_Screw_Rotation_Time = @Screw_Rotation_Time,fld_Back_Pressure=@backPress,"
                         + "fld_Melt_Temperature=@meltTemp,fld_Cooling_Time=@coolTime,fld_Shot_Size_Unit=@UShotSize,fld_Transfer_Position_Unit=@UTransferPos,"
                         + "fld_Obtained_Cushion_Unit=@UObtCushion,fld_Fill_Time_Unit=@UFillTime,fld_Injection_Velocity_Set_Unit=@UInjVelSet, "
                         + "fld_Set_Injection_Pressure_Unit=@USetInjPress,fld_Actual_Peak_Injection_Pressure_Unit=@UAckPeakInjPress,fld_Pack_Pressure_Unit=@UPackPress,fld_Hold_Pressure_Unit=@UHoldPress,fld_Pack_Per_Hold_Pressure_2_Unit=@UpackHoldPress,"
                         + "fld_Pack_Time_Unit=@UPackTime, fld_Hold_Time_Unit=@UHoldTime,fld_Pack_Per_Hold_Time_2_Unit=@UPackHoldTime,fld_Screw_Recovery_Speed_rpm_Unit=@UScrewRecov,fld_Screw_Rotation_Time_Unit=@Screw_Rotation_Time_Units,fld_Back_Pressure_Unit=@UBackPress,"
                         + "fld_Melt_Temperature_Unit=@UMeltTemp,fld_Cooling_Time_Unit=@UCoolTime,fld_Cycle_Time=@CycleTime,fld_Cycle_Time_Unit=@UCycleTime, "
                         + "fld_User=@user ,fld_Notes=@notes , fld_Date=@date , fld_injOnly_Part_Wt=@inj_Only_PartWt , fld_moldTemp_Aside=@mold_Temp_Aside , fld_moldTemp_Bside=@mold_Temp_Bside "
                         + ", fld_injOnly_Part_Wt_Unit=@UInj_Only_PartWt , fld_moldTemp_Aside_Unit=@UMold_Temp_Aside , fld_moldTemp_Bside_Unit=@UMold_Temp_Bside "
                         + ",fld_Modified_Date= @fld_Modified_Date where fld_Number= @fld_Number and fld_Id = @fld_Id";
            OleDbCommand myUpdtquery = new OleDbCommand(myquery,con);
            // The new sheet number is bound first because @Number is the first marker in the SET
            // list.
            myUpdtquery.Parameters.Add("@Number", OleDbType.WChar).Value = data[0];

            // A numeric slot whose string form is "NaN" is written as a database null instead of a
            // number. For example, data[1] = double.NaN stores NULL in fld_Shot_Size, while
            // data[1] = 12.5 stores 12.5. The same test repeats for every numeric field below.
            if (System.Convert.ToString(data[1]).Equals("NaN"))
                 myUpdtquery.Parameters.Add("@shot_Size", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@shot_Size", OleDbType.Double).Value = data[1];

            if (System.Convert.ToString(data[2]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@transfer_Pos", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@transfer_Pos", OleDbType.Double).Value = data[2];

            if (System.Convert.ToString(data[3]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@obt_Cushion", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@obt_Cushion", OleDbType.Double).Value = data[3];

            if (System.Convert.ToString(data[4]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@fill_Time", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@fill_Time", OleDbType.Double).Value = data[4];

            if (System.Convert.ToString(data[5]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@inj_VelSet", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@inj_VelSet", OleDbType.Double).Value = data[5];

            if (System.Convert.ToString(data[6]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@set_InjPress", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@set_InjPress", OleDbType.Double).Value = data[6];

            if (System.Convert.ToString(data[7]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@ackPeakInjPress", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@ackPeakInjPress", OleDbType.Double).Value = data[7];

            if (System.Convert.ToString(data[8]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@packPress", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@packPress", OleDbType.Double).Value = data[8];

            if (System.Convert.ToString(data[9]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@holdPress", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@holdPress", OleDbType.Double).Value = data[9];

            if (System.Convert.ToString(data[10]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@PackHoldPress", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@PackHoldPress", OleDbType.Double).Value = data[10];

            if (System.Convert.ToString(data[11]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@packTime", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@packTime", OleDbType.Double).Value = data[11];

            if (System.Convert.ToString(data[12]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@HoldTime", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@HoldTime", OleDbType.Double).Value = data[12];

            if (System.Convert.ToString(data[13]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@PackHoldTime", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@PackHoldTime", OleDbType.Double).Value = data[13];

            if (System.Convert.ToString(data[14]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@screwRecovSpeed", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@screwRecovSpeed", OleDbType.Double).Value = data[14];

            if (System.Convert.ToString(data[15]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@Screw_Rotation_Time", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@Screw_Rotation_Time", OleDbType.Double).Value = data[15];

            if (System.Convert.ToString(data[16]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@backPress", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@backPress", OleDbType.Double).Value = data[16];

            if (System.Convert.ToString(data[17]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@meltTemp", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@meltTemp", OleDbType.Double).Value = data[17];

            if (System.Convert.ToString(data[18]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@coolTime", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@coolTime", OleDbType.Double).Value = data[18];

            // Unit strings are bound as they are, with no NaN test; a null list entry is handed to
            // OleDb unchanged.
            myUpdtquery.Parameters.Add("@UShotSize", OleDbType.WChar).Value = data[19];
            myUpdtquery.Parameters.Add("@UTransferPos", OleDbType.WChar).Value = data[20];
            myUpdtquery.Parameters.Add("@UObtCushion", OleDbType.WChar).Value = data[21];
            myUpdtquery.Parameters.Add("@UFillTime", OleDbType.WChar).Value = data[22];
            myUpdtquery.Parameters.Add("@UInjVelSet", OleDbType.WChar).Value = data[23];
            myUpdtquery.Parameters.Add("@USetInjPress", OleDbType.WChar).Value = data[24];
            myUpdtquery.Parameters.Add("@UAckPeakInjPress", OleDbType.WChar).Value = data[25];
            myUpdtquery.Parameters.Add("@UPackPress", OleDbType.WChar).Value = data[26];
            myUpdtquery.Parameters.Add("@UHoldPress", OleDbType.WChar).Value = data[27];
            myUpdtquery.Parameters.Add("@UpackHoldPress", OleDbType.WChar).Value = data[28];
            myUpdtquery.Parameters.Add("@UPackTime", OleDbType.WChar).Value = data[29];
            myUpdtquery.Parameters.Add("@UHoldTime", OleDbType.WChar).Value = data[30];
            myUpdtquery.Parameters.Add("@UPackHoldTime", OleDbType.WChar).Value = data[31];
            myUpdtquery.Parameters.Add("@UScrewRecov", OleDbType.WChar).Value = data[32];
            // data[33] pairs with the screw rotation time in data[15], matching the order of the
            // value fields above.
            myUpdtquery.Parameters.Add("@Screw_Rotation_Time_Units", OleDbType.WChar).Value = data[33];
            myUpdtquery.Parameters.Add("@UBackPress", OleDbType.WChar).Value = data[34];
            myUpdtquery.Parameters.Add("@UMeltTemp", OleDbType.WChar).Value = data[35];
            myUpdtquery.Parameters.Add("@UCoolTime", OleDbType.WChar).Value = data[36];

            // Cycle time sits at data[37], after the unit block, which is why its NaN test appears
            // here and not with data[1] to data[18].
            if (System.Convert.ToString(data[37]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@CycleTime", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@CycleTime", OleDbType.Double).Value = data[37];

            // data[39] and data[40] are skipped here because they were consumed by the machine and
            // mold lookups above.
            myUpdtquery.Parameters.Add("@UCycleTime", OleDbType.WChar).Value = data[38];
            myUpdtquery.Parameters.Add("@user", OleDbType.WChar).Value = data[41];
            myUpdtquery.Parameters.Add("@notes", OleDbType.WChar).Value = data[42];
            // The date is converted to a DateTime and then sent as short date text in the current
            // culture, so any time of day is dropped; a value Convert.ToDateTime cannot parse
            // throws before the update runs.
            myUpdtquery.Parameters.AddWithValue("@date", System.Convert.ToDateTime(data[43]).ToShortDateString());

            // Part weight and the two mold side temperatures in data[44] to data[46] follow the
            // same NaN rule as the earlier numeric fields.
            if (System.Convert.ToString(data[44]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@inj_Only_PartWt", OleDbType.Double).Value = System.DBNull.Value;
             else
                myUpdtquery.Parameters.Add("@inj_Only_PartWt", OleDbType.Double).Value = data[44];

            if (System.Convert.ToString(data[45]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@mold_Temp_Aside", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@mold_Temp_Aside", OleDbType.Double).Value = data[45];

            if (System.Convert.ToString(data[46]).Equals("NaN"))
                myUpdtquery.Parameters.Add("@mold_Temp_Bside", OleDbType.Double).Value = System.DBNull.Value;
            else
                myUpdtquery.Parameters.Add("@mold_Temp_Bside", OleDbType.Double).Value = data[46];

            myUpdtquery.Parameters.Add("@UInj_Only_PartWt", OleDbType.WChar).Value = data[47];
            myUpdtquery.Parameters.Add("@UMold_Temp_Aside", OleDbType.WChar).Value = data[48];
            myUpdtquery.Parameters.Add("@UMold_Temp_Bside", OleDbType.WChar).Value = data[49];
            // The modified date gets the same short-date conversion as @date.
            myUpdtquery.Parameters.AddWithValue("@fld_Modified_Date", System.Convert.ToDateTime(data[50]).ToShortDateString());
            // The WHERE clause matches the current number from data[51] and the id found above, so
            // the row is found even when data[0] gives it a new number.
            myUpdtquery.Parameters.AddWithValue("@fld_Number", System.Convert.ToString(data[51]));
            myUpdtquery.Parameters.AddWithValue("@fld_Id", uniqid);
            // Returns how many tbl_Process_Sheet rows were changed: 1 when the sheet was found, 0
            // when the lookup gave 0. The machine link update above has already run either way.
            return myUpdtquery.ExecuteNonQuery();
            }
            else
            {
                // When the uniqueness check rejects the update the shared connection is closed,
                // unlike every other exit in this class, and that check's result is returned.
                con.Close();
                return Update_New_flag_chk;
            }
        }

        /// <summary>
        /// Finds the process sheet id for a sheet number combined with a mold number by joining
        /// through the mold index table. This tells apart sheets that share a number but use
        /// different molds. Returns 0 when no row matches.
        /// </summary>
        public int get_processSheetIdFrom_Mold(string processSheetNo, string mold_No)
        {
            int uniqid = 0;
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }

            OleDbCommand myfldIdquery = new OleDbCommand("SELECT fld_Id FROM tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index,tblMoldDatabase where tbl_Process_Sheet.fld_Id=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and  tblMoldDatabase.fldMoldIDPK=tbl_Process_Sheet_Mold_Index.fld_Mold_Id and fld_Number = @fld_Number and fldMoldNumber = @fldMoldNumber", con);
            myfldIdquery.Parameters.AddWithValue("@fld_Number", processSheetNo);
            myfldIdquery.Parameters.AddWithValue("@fldMoldNumber", mold_No);
            OleDbDataReader fldId_readS = myfldIdquery.ExecuteReader();
            if (fldId_readS.Read())
            {
                uniqid = fldId_readS.GetInt32(0);
            }
            fldId_readS.Close();
            return uniqid;
        }
	}
}
