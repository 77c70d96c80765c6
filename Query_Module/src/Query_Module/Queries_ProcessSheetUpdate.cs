/*
 * Reads and writes the project, machine, mold and process-sheet rows behind a process sheet, each
 * method building its SQL with Get_Command and binding values with Set_Parameter on the shared
 * connection con. Most methods open con when it is closed and leave it open afterwards.
 * get_ProcessSheetId closes it, and so does update_ProcessSheet when its number check fails; later
 * calls recover through their own open check. The lookups return the first matching value, or null
 * or 0 when nothing matches. update_ProcessSheet chains these lookups, repoints the mold-index row
 * at a machine, then rewrites the sheet from a positional ArrayList, while readMachineId and
 * readScrewDiameter_IntensificationRatio hand an open reader back to their caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Data.Common;

namespace Query_Module
{
    public partial class Queries
    {
        //update project details in project view
        public void Update_Project_Details(int PK_ID, string ProjectId, string ProjectName, string Customer, string Program_manager, string Start_date, string Additional_notes)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // PK_ID is an int, so it is formatted into the WHERE clause as plain digits, while
            // every other value goes through a parameter. Only the row whose
            // fld_project_primary_key equals PK_ID changes. The affected-row count from
            // ExecuteNonQuery is discarded, so an unmatched key updates nothing and raises no
            // error.
            string strQry = "Update tbl_Project_Details set fld_Project_id = @fldprojectid, fld_Project_Name = @fldprojectname, fld_customer=@fldcustomer, fld_PM = @fldprojmanager, fld_start_date = @fldstart_date, fld_additional_notes = @fldAdditionalnotes where fld_project_primary_key = " + PK_ID.ToString() + ";";
            DbCommand cmd = Get_Command(strQry);
            Set_Parameter(cmd, "@fldprojectid", ProjectId);
            Set_Parameter(cmd, "@fldprojectname", ProjectName);
            Set_Parameter(cmd, "@fldcustomer", Customer);
            Set_Parameter(cmd, "@fldprojmanager", Program_manager);
            // Start_date is passed as text exactly as received; a null Start_date throws here,
            // unlike the other fields, which pass a null on as it is.
            Set_Parameter(cmd, "@fldstart_date", Start_date.ToString());
            Set_Parameter(cmd, "@fldAdditionalnotes", Additional_notes);
            // con is left open after the update.
            cmd.ExecuteNonQuery();

        }

        //read machine number
        public string readMachineno_forProcessSheet(string processSheetno, string Mold_Number)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // get_processSheetIdFrom_Mold resolves the sheet id from the sheet number and mold
            // number pair, so the id can be bound as @fld_Id below.
            int psId = get_processSheetIdFrom_Mold(processSheetno, Mold_Number);
            // Joins the sheet to its mold-index row by id, then joins the index row's
            // fld_Machine_Id to the machine table, yielding the machine number assigned to this
            // sheet.
            string strQry = "select fldMachineNumber from tblMachineDatabase,tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index where fld_Id = @fld_Id and tbl_Process_Sheet.fld_Id=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and tblMachineDatabase.fldMachineIDPK=tbl_Process_Sheet_Mold_Index.fld_Machine_Id ";
            DbCommand cmd = Get_Command(strQry);
            Set_Parameter(cmd, "@fld_Id", psId);
            DbDataReader readDtls = cmd.ExecuteReader();
            string mcno = null;
            // Only the first row is read. With no row, mcno stays null, and a NULL machine number
            // makes GetString throw rather than return null.
            if (readDtls.Read())
            {
                mcno = readDtls.GetString(0);
            }
            // The reader is closed before returning, but con stays open.
            readDtls.Close();
            return mcno;
        }

        //read machine number
        public string readMachineno_forVPS(string processSheetno, string Mold_Number)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // getVPSId resolves the visual process sheet's fldID, which the same mold-index table
            // links to a machine through fld_Process_Sheet_Id.
            int Vps_Id = getVPSId(processSheetno, Mold_Number);
            // Same join shape as readMachineno_forProcessSheet, but tblVisualProcessSheet.fldID
            // takes the place of tbl_Process_Sheet.fld_Id. The index's fld_Process_Sheet_Id column
            // is therefore matched against a visual sheet id here.
            string strQry = "select fldMachineNumber from tblMachineDatabase,tblVisualProcessSheet,tbl_Process_Sheet_Mold_Index where fldID = @fldID and tblVisualProcessSheet.fldID=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and tblMachineDatabase.fldMachineIDPK=tbl_Process_Sheet_Mold_Index.fld_Machine_Id ";
            DbCommand cmd = Get_Command(strQry);
            Set_Parameter(cmd, "@fldID", Vps_Id);
            DbDataReader readDtls = cmd.ExecuteReader();
            string mcno = null;
            // As above, the result is null when no row matches.
            if (readDtls.Read())
            {
                mcno = readDtls.GetString(0);
            }
            readDtls.Close();
            return mcno;
        }

        /// <summary>
        /// Returns every machine row as a reader that is still open, and con stays open as well.
        /// The caller owns the reader and must close it. The reader is also kept in the class-level
        /// readDtls field, which the next reader-returning call overwrites.
        /// </summary>
        public DbDataReader readMachineId()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            string strQry = "SELECT * FROM tblMachineDatabase";
            DbCommand cmd = Get_Command(strQry);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //to get screw diameters and intensification ratio
        public DbDataReader readScrewDiameter_IntensificationRatio(string machineId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Matches the machineId argument against fldMachineNumber, not against the primary
            // key. Columns come back in the order diameter, intensification ratio, diameter unit.
            // As in readMachineId, the open reader is stored in readDtls and returned, and the
            // caller must close it.
            string strQry = "SELECT fldScrewDiameter,fldIntensificationRatio,fldScrewDiameterUnit FROM tblMachineDatabase WHERE fldMachineNumber = @fldMachineNumber";
            DbCommand cmd = Get_Command(strQry);
            Set_Parameter(cmd, "@fldMachineNumber", machineId);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //get moldNumber from database
        public string get_MoldNumber(string pno)
        {
            string moldNumber = null;

            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Finds the process sheet by fld_Number, follows its mold-index row to the mold table
            // and reads the mold's number. Only the first match is used, so moldNumber stays null
            // when the sheet or its index row is absent.
            string strQry = "select fldMoldNumber from tblMoldDatabase,tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index WHERE fld_Number= @fld_Number and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id";
            DbCommand cmd = Get_Command(strQry);
            Set_Parameter(cmd, "@fld_Number", pno);
            DbDataReader readDtls = cmd.ExecuteReader();

            if (readDtls.Read())
            {
                moldNumber = readDtls.GetString(0);
            }
            readDtls.Close();
            return moldNumber;
        }

        //get process sheet id
        public int get_ProcessSheetId(string number)
        {
            // 0 is the not-found result, returned when neither table below holds the number.
            int res = 0;

            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Regular process sheets are searched first, by fld_Number.
            string strQry = "SELECT fld_Id FROM tbl_Process_Sheet WHERE fld_Number = @fld_Number";
            DbCommand cmd = Get_Command(strQry);
            Set_Parameter(cmd, "@fld_Number", number);
            DbDataReader readDtls = cmd.ExecuteReader();

            if (readDtls.Read())
            {
                res = readDtls.GetInt32(0);
                readDtls.Close();
            }
            else
            {
                // The first reader is closed in both branches before anything else runs, which
                // frees the connection for the fallback query.
                readDtls.Close();
                // Fallback: the same text is looked up as a visual process sheet session name, so
                // the id returned may come from either table and the caller cannot tell which. For
                // example, a number that is absent from tbl_Process_Sheet but equals one
                // fldSessionName yields that visual sheet's fldID.
                string sQry1 = "SELECT fldID FROM tblVisualProcessSheet WHERE fldSessionName = @fldSessionName";
                DbCommand cmd1 = Get_Command(sQry1);
                Set_Parameter(cmd1, "@fldSessionName", number);
                DbDataReader readDtls1 = cmd1.ExecuteReader();
                if (readDtls1.Read())
                {
                    res = readDtls1.GetInt32(0);
                }
                readDtls1.Close();
            }
            // Unlike the other lookups here, this one closes con before returning. Callers that
            // need con afterwards depend on the Closed-state check the other methods make.
            con.Close();
            return res;
        }

        //get machineID
        public int get_MachineId(string machineNumber)
        {
            // 0 means no machine has that number.
            int res = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Translates the visible machine number into fldMachineIDPK, the key that the
            // mold-index table stores in fld_Machine_Id.
            string strQry = "select fldMachineIDPK from tblMachineDatabase where fldMachineNumber=@fldMachineNumber";
            DbCommand cmd = Get_Command(strQry);
            Set_Parameter(cmd, "@fldMachineNumber", machineNumber);
            DbDataReader readDtls = cmd.ExecuteReader();

            if (readDtls.Read())
            {
                res = readDtls.GetInt32(0);
            }
            readDtls.Close();
            return res;
        }

        //update process sheet details in database
        public int update_ProcessSheet(ArrayList data, bool Update_Flag)
        {
            int process_Sheet_Id;
            int machine_Id;
            // res starts at 1, so when Update_Flag is false the uniqueness check is skipped and
            // the update goes ahead.
            int res = 1;

            // With Update_Flag set, is_Number_unique receives the new number data[0] and data[40].
            // Only a result of 1 lets the update run. Any other result is returned unchanged after
            // con is closed.
            if (Update_Flag)
                res = is_Number_unique(Convert.ToString(data[0]), Convert.ToString(data[40]));
            if (res == 1)
            {
                // data[51] is the sheet's current number and data[40] its mold number, the same
                // pair the read methods take as processSheetno and Mold_Number. data[0] can differ
                // from data[51] because data[0] becomes the new fld_Number while data[51] still
                // selects the row.
                process_Sheet_Id = get_processSheetIdFrom_Mold(Convert.ToString(data[51]), Convert.ToString(data[40]));

                string machineno = Convert.ToString(data[39]);
                // An unknown machine number yields 0 here, and that 0 is then written into
                // fld_Machine_Id.
                machine_Id = get_MachineId(machineno);

                // The state is checked again after the lookups, because both updates below need
                // con open.
                if (con.State == ConnectionState.Closed)
                    con.Open();

                // Every mold-index row for this sheet id is repointed at the machine before the
                // sheet row itself is rewritten.
                string strQry1 = "update tbl_Process_Sheet_Mold_Index set fld_Machine_Id = @fld_Machine_Id where fld_Process_Sheet_Id = @fld_Process_Sheet_Id";
                DbCommand cmd1 = Get_Command(strQry1);
                Set_Parameter(cmd1, "@fld_Machine_Id", machine_Id);
                Set_Parameter(cmd1, "@fld_Process_Sheet_Id", process_Sheet_Id);
                cmd1.ExecuteNonQuery();

                // Rewrites every value, unit, user, note and date column. The WHERE clause needs
                // both the current number and the resolved id to match, so if data[51] and the id
                // disagree, no row is updated.
                string strQry = " update tbl_Process_Sheet " +
                                " set fld_Number=@Number," +
                                " fld_Shot_Size=@shot_Size," +
                                " fld_Transfer_Position=@transfer_Pos," +
                                " fld_Obtained_Cushion=@obt_Cushion," +
                                " fld_Fill_Time=@fill_Time," +
                                " fld_Injection_Velocity_Set=@inj_VelSet," +
                                " fld_Set_Injection_Pressure=@set_InjPress," +
                                " fld_Actual_Peak_Injection_Pressure=@ackPeakInjPress," +
                                " fld_Pack_Pressure=@packPress," +
                                " fld_Hold_Pressure=@holdPress," +
                                " fld_Pack_Per_Hold_Pressure_2=@PackHoldPress," +
                                " fld_Pack_Time=@packTime," +
                                " fld_Hold_Time=@HoldTime," +
                                " fld_Pack_Per_Hold_Time_2=@PackHoldTime," +
                                " fld_Screw_Recovery_Speed_rpm=@screwRecovSpeed," +
                                 " fld_Screw_Rotation_Time = @Screw_Rotation_Time," +
                                " fld_Back_Pressure=@backPress," +
                                " fld_Melt_Temperature=@meltTemp," +
                                " fld_Cooling_Time=@coolTime," +
                                " fld_Shot_Size_Unit=@UShotSize," +
                                " fld_Transfer_Position_Unit=@UTransferPos," +
                                " fld_Obtained_Cushion_Unit=@UObtCushion," +
                                " fld_Fill_Time_Unit=@UFillTime," +
                                " fld_Injection_Velocity_Set_Unit=@UInjVelSet," +
                                " fld_Set_Injection_Pressure_Unit=@USetInjPress," +
                                " fld_Actual_Peak_Injection_Pressure_Unit=@UAckPeakInjPress," +
                                " fld_Pack_Pressure_Unit=@UPackPress," +
                                " fld_Hold_Pressure_Unit=@UHoldPress," +
                                " fld_Pack_Per_Hold_Pressure_2_Unit=@UpackHoldPress," +
                                " fld_Pack_Time_Unit=@UPackTime," +
                                " fld_Hold_Time_Unit=@UHoldTime," +
                                " fld_Pack_Per_Hold_Time_2_Unit=@UPackHoldTime," +
                                " fld_Screw_Recovery_Speed_rpm_Unit=@UScrewRecov," +
                                "fld_Screw_Rotation_Time_Unit=@Screw_Rotation_Time_Units," +
                                " fld_Back_Pressure_Unit=@UBackPress," +
                                " fld_Melt_Temperature_Unit=@UMeltTemp," +
                                " fld_Cooling_Time_Unit=@UCoolTime," +
                                " fld_Cycle_Time=@CycleTime," +
                                " fld_Cycle_Time_Unit=@UCycleTime," +
                                " fld_User=@user ," +
                                " fld_Notes=@notes , " +
                                " fld_Date=@date , " +
                                " fld_injOnly_Part_Wt=@inj_Only_PartWt , " +
                                " fld_moldTemp_Aside=@mold_Temp_Aside , " +
                                " fld_moldTemp_Bside=@mold_Temp_Bside , " +
                                " fld_injOnly_Part_Wt_Unit=@UInj_Only_PartWt , " +
                                " fld_moldTemp_Aside_Unit=@UMold_Temp_Aside , " +
                                " fld_moldTemp_Bside_Unit=@UMold_Temp_Bside ," +
                                 " fld_Modified_Date= @fld_Modified_Date " +
                                " where fld_Number= @fld_Number and fld_Id = @fld_Id";
                DbCommand cmd = Get_Command(strQry);
                // data is positional: 0 is the new number, 1 to 18 the process values, 19 to 36
                // their units, 37 and 38 the cycle time and its unit, 39 the machine number, 40
                // the mold number, 41 the user, 42 the notes, 43 the date, 44 to 46 the part
                // weight and mold temperatures, 47 to 49 their units, 50 the modified date and 51
                // the current number. A list shorter than 52 items throws on indexing.
                Set_Parameter(cmd, "@Number", data[0], DbType.String);

                // Every numeric field follows this pattern: a value whose string form is "NaN" is
                // stored as NULL, and anything else is bound as a Double. For example, double.NaN
                // in data[1] leaves fld_Shot_Size NULL, while 12.5 is stored as 12.5.
                if (Convert.ToString(data[1]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@shot_Size", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@shot_Size", data[1], DbType.Double);
                }

                if (Convert.ToString(data[2]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@transfer_Pos", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@transfer_Pos", data[2], DbType.Double);
                }

                if (Convert.ToString(data[3]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@obt_Cushion", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@obt_Cushion", data[3], DbType.Double);
                }

                if (Convert.ToString(data[4]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@fill_Time", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@fill_Time", data[4], DbType.Double);
                }

                if (Convert.ToString(data[5]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@inj_VelSet", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@inj_VelSet", data[5], DbType.Double);
                }

                if (Convert.ToString(data[6]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@set_InjPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@set_InjPress", data[6], DbType.Double);
                }

                if (Convert.ToString(data[7]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@ackPeakInjPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@ackPeakInjPress", data[7], DbType.Double);
                }

                if (Convert.ToString(data[8]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@packPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@packPress", data[8], DbType.Double);
                }

                if (Convert.ToString(data[9]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@holdPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@holdPress", data[9], DbType.Double);
                }

                if (Convert.ToString(data[10]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@PackHoldPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@PackHoldPress", data[10], DbType.Double);
                }

                if (Convert.ToString(data[11]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@packTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@packTime", data[11], DbType.Double);
                }

                if (Convert.ToString(data[12]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@HoldTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@HoldTime", data[12], DbType.Double);
                }

                if (Convert.ToString(data[13]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@PackHoldTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@PackHoldTime", data[13], DbType.Double);
                }

                if (Convert.ToString(data[14]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@screwRecovSpeed", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@screwRecovSpeed", data[14], DbType.Double);
                }


                if (Convert.ToString(data[15]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@Screw_Rotation_Time", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@Screw_Rotation_Time", data[15], DbType.Double);
                }

                if (Convert.ToString(data[16]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@backPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@backPress", data[16], DbType.Double);
                }

                if (Convert.ToString(data[17]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@meltTemp", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@meltTemp", data[17], DbType.Double);
                }

                if (Convert.ToString(data[18]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@coolTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@coolTime", data[18], DbType.Double);
                }

                // Unit texts are bound as strings exactly as given, with no NaN check. Each unit
                // sits 18 positions after its value, so data[19] is the unit of data[1] and
                // data[36] is the unit of data[18].
                Set_Parameter(cmd, "@UShotSize", data[19], DbType.String);
                Set_Parameter(cmd, "@UTransferPos", data[20], DbType.String);
                Set_Parameter(cmd, "@UObtCushion", data[21], DbType.String);
                Set_Parameter(cmd, "@UFillTime", data[22], DbType.String);
                Set_Parameter(cmd, "@UInjVelSet", data[23], DbType.String);
                Set_Parameter(cmd, "@USetInjPress", data[24], DbType.String);
                Set_Parameter(cmd, "@UAckPeakInjPress", data[25], DbType.String);
                Set_Parameter(cmd, "@UPackPress", data[26], DbType.String);
                Set_Parameter(cmd, "@UHoldPress", data[27], DbType.String);
                Set_Parameter(cmd, "@UpackHoldPress", data[28], DbType.String);
                Set_Parameter(cmd, "@UPackTime", data[29], DbType.String);
                Set_Parameter(cmd, "@UHoldTime", data[30], DbType.String);
                Set_Parameter(cmd, "@UPackHoldTime", data[31], DbType.String);
                Set_Parameter(cmd, "@UScrewRecov", data[32], DbType.String);
                // data[33] is the unit for the screw rotation time in data[15], since 15 plus 18
                // is 33.
                Set_Parameter(cmd, "@Screw_Rotation_Time_Units", data[33], DbType.String);
                Set_Parameter(cmd, "@UBackPress", data[34], DbType.String);
                Set_Parameter(cmd, "@UMeltTemp", data[35], DbType.String);
                Set_Parameter(cmd, "@UCoolTime", data[36], DbType.String);

                // Cycle time follows the same NaN-to-NULL rule, and its unit comes directly after
                // it in data[38].
                if (Convert.ToString(data[37]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@CycleTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@CycleTime", data[37], DbType.Double);
                }
                Set_Parameter(cmd, "@UCycleTime", data[38], DbType.String);

                // data[39] and data[40] are skipped here because the machine and sheet-id lookups
                // above have already used them.
                Set_Parameter(cmd, "@user", data[41], DbType.String);
                Set_Parameter(cmd, "@notes", data[42], DbType.String);
                // The date is converted to DateTime and written as short-date text in the current
                // culture, so any time part is dropped. Text that is not a date makes
                // Convert.ToDateTime throw before the update runs.
                Set_Parameter(cmd, "@date", Convert.ToDateTime(data[43]).ToShortDateString());

                // Indexes 44 to 46 repeat the NaN-to-NULL rule for part weight and the A-side and
                // B-side mold temperatures. Their units sit three positions later, at 47 to 49.
                if (Convert.ToString(data[44]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@inj_Only_PartWt", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@inj_Only_PartWt", data[44], DbType.Double);
                }
                if (Convert.ToString(data[45]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@mold_Temp_Aside", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@mold_Temp_Aside", data[45], DbType.Double);
                }
                if (Convert.ToString(data[46]).Equals("NaN"))
                {
                    Set_Parameter(cmd, "@mold_Temp_Bside", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(cmd, "@mold_Temp_Bside", data[46], DbType.Double);
                }

                Set_Parameter(cmd, "@UInj_Only_PartWt", data[47], DbType.String);
                Set_Parameter(cmd, "@UMold_Temp_Aside", data[48], DbType.String);
                Set_Parameter(cmd, "@UMold_Temp_Bside", data[49], DbType.String);
                // The modified date is stored as short-date text in the same way as data[43].
                Set_Parameter(cmd, "@fld_Modified_Date", Convert.ToDateTime(data[50]).ToShortDateString());

                // These two parameters form the WHERE pair: data[51] must still be the stored
                // number, and fld_Id must be the id resolved at the start.
                Set_Parameter(cmd, "@fld_Number", Convert.ToString(data[51]));
                Set_Parameter(cmd, "@fld_Id", process_Sheet_Id);
                // Returns the affected-row count, so 0 means no row matched both the number and
                // the id.
                int row = cmd.ExecuteNonQuery();
                return row;
            }
            else
            {
                // Only this path closes con; a successful update leaves it open.
                con.Close();
                return res;
            }
        }
    }
}
