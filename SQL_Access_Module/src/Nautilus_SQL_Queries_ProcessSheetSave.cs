/*
 * Saves process sheet records to SQL Server from a positional ArrayList, either inserting a new
 * sheet or updating an existing one. Both public methods pass the sheet number and mold number to
 * is_Number_unique and go on only when it returns 1; the update can skip that check through its
 * flag. Each writes the tbl_Process_Sheet row with parameterized commands, storing NULL for any
 * numeric element whose text is "NaN", and then writes the tbl_Process_Sheet_Mold_Index row that
 * ties the sheet to a mold, a machine and a row order. Every method works on the shared connection
 * con and opens it first if it is closed. get_processSheetIdFrom_Mold gives the update path the
 * sheet id for an old sheet number and mold pair.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace SQL_Access_Module
{
    /// <summary>
    /// Queries are written to this class.
    /// normal this class deal with SQL server Queries
    /// </summary>
    public partial class Nautilus_SQL_Queries
    {
        #region insertProcessSheet

        /// <summary>
        /// This function updates Process sheet.
        /// It checks the validity of mold number and updates process sheet if it is valid.
        /// </summary>
        /// <param name="data">is an arraylist which is  the data to be updated</param>
        /// <param name="Update_Flag">is a flag for updatation. if its true table is updated</param>
        /// <returns>returns value(1) if successfull</returns>
        public int update_ProcessSheet(ArrayList data, bool Update_Flag)
        {
            // data is positional: index 0 is the sheet number to save, 1 to 18 numeric settings,
            // 19 to 36 their unit strings, 37 and 38 cycle time and its unit, 39 machine number,
            // 40 mold number, 41 user, 42 notes, 43 date, 44 to 46 more numeric values, 47 to 49
            // their units, 50 modified date and 51 the sheet number now stored. ret starts at 1 so
            // that when no uniqueness check is asked for, the update still runs.
            int ret = 1;
            // With Update_Flag false the check is skipped and ret stays 1, so the update always
            // runs; with true, the new number in data[0] is checked against the mold in data[40].
            if (Update_Flag == true)
                ret = this.is_Number_unique(Convert.ToString(data[0]), Convert.ToString(data[40]));
            // Any result other than 1 skips every write and falls through to close the connection
            // and return that result unchanged.
            if (ret == 1)
            {

                // The sheet is found by its stored number (data[51]), not the new one in data[0],
                // because the number itself may be changing in this update; the lookup returns 0
                // when no sheet matches that number and mold.
                int processSheetId = this.get_processSheetIdFrom_Mold(Convert.ToString(data[51]), Convert.ToString(data[40]));
                string machine_No = Convert.ToString(data[39]);
                // The machine number from the form is turned into its id before it is written to
                // the index table.
                int machineId = this.get_MachineId(machine_No);
                // The helper lookups above may already have opened con; the state test stops Open
                // being called on a connection that is already open.
                if (this.con.State == ConnectionState.Closed)
                {
                    this.con.Open();
                }
                // Only the machine link of the sheet's index row changes here; its mold and row
                // order keep their values. If processSheetId is 0 the statement matches no row.
                string q = "update tbl_Process_Sheet_Mold_Index set fld_Machine_Id= " + machineId+ " where fld_Process_Sheet_Id=" + processSheetId;

                SqlCommand cmd = new SqlCommand(q, this.con);
                // The index row is updated before the sheet row, so a failure in the sheet update
                // below leaves the new machine link already written.
                cmd.ExecuteNonQuery();
                // Same keys as the first lookup; the index update above changed only the machine
                // id, so this resolves to the same sheet.
                int pId = this.get_processSheetIdFrom_Mold(Convert.ToString(data[51]), Convert.ToString(data[40]));
                // The WHERE clause needs both the old number and the resolved id to match, so a
                // stale or renamed sheet number updates nothing. Every column of the sheet is
                // rewritten, not just the ones that changed.
                string q1 = "update tbl_Process_Sheet set fld_Number=@Number,fld_Shot_Size=@shot_Size,fld_Transfer_Position=@transfer_Pos,fld_Obtained_Cushion=@obt_Cushion,fld_Fill_Time=@fill_Time,fld_Injection_Velocity_Set=@inj_VelSet,fld_Set_Injection_Pressure=@set_InjPress,fld_Actual_Peak_Injection_Pressure=@ackPeakInjPress,fld_Pack_Pressure=@packPress,fld_Hold_Pressure=@holdPress, fld_Pack_Per_Hold_Pressure_2=@PackHoldPress,fld_Pack_Time=@packTime,fld_Hold_Time=@HoldTime,fld_Pack_Per_Hold_Time_2=@PackHoldTime,fld_Screw_Recovery_Speed_rpm=@screwRecovSpeed,fld_Screw_Rotation_Time = @Screw_Rotation_Time,fld_Back_Pressure=@backPress,fld_Melt_Temperature=@meltTemp,fld_Cooling_Time=@coolTime,fld_Shot_Size_Unit=@UShotSize,fld_Transfer_Position_Unit=@UTransferPos,fld_Obtained_Cushion_Unit=@UObtCushion,fld_Fill_Time_Unit=@UFillTime,fld_Injection_Velocity_Set_Unit=@UInjVelSet, fld_Set_Injection_Pressure_Unit=@USetInjPress,fld_Actual_Peak_Injection_Pressure_Unit=@UAckPeakInjPress,fld_Pack_Pressure_Unit=@UPackPress,fld_Hold_Pressure_Unit=@UHoldPress,fld_Pack_Per_Hold_Pressure_2_Unit=@UpackHoldPress,fld_Pack_Time_Unit=@UPackTime, fld_Hold_Time_Unit=@UHoldTime,fld_Pack_Per_Hold_Time_2_Unit=@UPackHoldTime,fld_Screw_Recovery_Speed_rpm_Unit=@UScrewRecov,fld_Screw_Rotation_Time_Unit=@Screw_Rotation_Time_Units,fld_Back_Pressure_Unit=@UBackPress,fld_Melt_Temperature_Unit=@UMeltTemp,fld_Cooling_Time_Unit=@UCoolTime,fld_Cycle_Time=@CycleTime,fld_Cycle_Time_Unit=@UCycleTime, fld_User=@user ,fld_Notes=@notes , fld_Date=@date , fld_injOnly_Part_Wt=@inj_Only_PartWt , fld_moldTemp_Aside=@mold_Temp_Aside , fld_moldTemp_Bside=@mold_Temp_Bside , fld_injOnly_Part_Wt_Unit=@UInj_Only_PartWt , fld_moldTemp_Aside_Unit=@UMold_Temp_Aside , fld_moldTemp_Bside_Unit=@UMold_Temp_Bside ,fld_Modified_Date= @fld_Modified_Date where fld_Number=@oldNumber and fld_Id=" + pId;

                SqlCommand cmd1 = new SqlCommand(q1, this.con);
                // @oldNumber carries data[51], the number the row holds now, while @Number below
                // carries the value it is renamed to.
                cmd1.Parameters.Add("@oldNumber", System.Data.SqlDbType.VarChar).Value = Convert.ToString(data[51]);
                cmd1.Parameters.Add("@Number", System.Data.SqlDbType.VarChar).Value = data[0];

                // Each numeric field follows the same pattern: an element whose string form is
                // exactly "NaN" is stored as NULL, any other value is handed to the provider to
                // convert to a SQL real. For example, a shot size of 12.5 is saved as 12.5, while
                // "NaN" leaves the column NULL.
                if (Convert.ToString(data[1]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@shot_Size", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@shot_Size", System.Data.SqlDbType.Real).Value = data[1];
                }

                if (Convert.ToString(data[2]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@transfer_Pos", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@transfer_Pos", System.Data.SqlDbType.Real).Value = data[2];
                }

                if (Convert.ToString(data[3]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@obt_Cushion", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@obt_Cushion", System.Data.SqlDbType.Real).Value = data[3];
                }
                if (Convert.ToString(data[4]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@fill_Time", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@fill_Time", System.Data.SqlDbType.Real).Value = data[4];
                }
                if (Convert.ToString(data[5]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@inj_VelSet", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@inj_VelSet", System.Data.SqlDbType.Real).Value = data[5];
                }
                if (Convert.ToString(data[6]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@set_InjPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@set_InjPress", System.Data.SqlDbType.Real).Value = data[6];
                }
                if (Convert.ToString(data[7]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@ackPeakInjPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@ackPeakInjPress", System.Data.SqlDbType.Real).Value = data[7];
                }
                if (Convert.ToString(data[8]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@packPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@packPress", System.Data.SqlDbType.Real).Value = data[8];
                }
                if (Convert.ToString(data[9]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@holdPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@holdPress", System.Data.SqlDbType.Real).Value = data[9];
                }
                if (Convert.ToString(data[10]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@PackHoldPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@PackHoldPress", System.Data.SqlDbType.Real).Value = data[10];
                }
                if (Convert.ToString(data[11]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@packTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@packTime", System.Data.SqlDbType.Real).Value = data[11];
                }
                if (Convert.ToString(data[12]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@HoldTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@HoldTime", System.Data.SqlDbType.Real).Value = data[12];
                }
                if (Convert.ToString(data[13]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@PackHoldTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    // Pack and hold time 2 uses the same NaN to NULL rule as the earlier numeric
                    // fields.
                    cmd1.Parameters.Add("@PackHoldTime", System.Data.SqlDbType.Real).Value = data[13];;
                }
                if (Convert.ToString(data[14]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@screwRecovSpeed", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@screwRecovSpeed", System.Data.SqlDbType.Real).Value = data[14];
                }
                if (Convert.ToString(data[15]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@Screw_Rotation_Time", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@Screw_Rotation_Time", System.Data.SqlDbType.Real).Value = data[15];
                }
                if (Convert.ToString(data[16]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@backPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@backPress", System.Data.SqlDbType.Real).Value = data[16];
                }
                if (Convert.ToString(data[17]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@meltTemp", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@meltTemp", System.Data.SqlDbType.Real).Value = data[17];
                }
                if (Convert.ToString(data[18]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@coolTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@coolTime", System.Data.SqlDbType.Real).Value = data[18];
                }
                // Unit strings are passed as they are, with no NaN test; their order, 19 to 36,
                // matches the numeric fields 1 to 18 one for one.
                cmd1.Parameters.Add("@UShotSize", System.Data.SqlDbType.VarChar).Value = data[19] ;
                cmd1.Parameters.Add("@UTransferPos", System.Data.SqlDbType.VarChar).Value = data[20];
                cmd1.Parameters.Add("@UObtCushion", System.Data.SqlDbType.VarChar).Value = data[21];
                cmd1.Parameters.Add("@UFillTime", System.Data.SqlDbType.VarChar).Value = data[22];
                cmd1.Parameters.Add("@UInjVelSet", System.Data.SqlDbType.VarChar).Value = data[23];
                cmd1.Parameters.Add("@USetInjPress", System.Data.SqlDbType.VarChar).Value = data[24];
                cmd1.Parameters.Add("@UAckPeakInjPress", System.Data.SqlDbType.VarChar).Value = data[25];
                cmd1.Parameters.Add("@UPackPress", System.Data.SqlDbType.VarChar).Value = data[26];
                cmd1.Parameters.Add("@UHoldPress", System.Data.SqlDbType.VarChar).Value = data[27];
                cmd1.Parameters.Add("@UpackHoldPress", System.Data.SqlDbType.VarChar).Value = data[28];
                cmd1.Parameters.Add("@UPackTime", System.Data.SqlDbType.VarChar).Value = data[29];
                cmd1.Parameters.Add("@UHoldTime", System.Data.SqlDbType.VarChar).Value = data[30];
                cmd1.Parameters.Add("@UPackHoldTime", System.Data.SqlDbType.VarChar).Value = data[31];
                cmd1.Parameters.Add("@UScrewRecov", System.Data.SqlDbType.VarChar).Value = data[32];
                cmd1.Parameters.Add("@Screw_Rotation_Time_Units", System.Data.SqlDbType.VarChar).Value = data[33];
                cmd1.Parameters.Add("@UBackPress", System.Data.SqlDbType.VarChar).Value = data[34];
                cmd1.Parameters.Add("@UMeltTemp", System.Data.SqlDbType.VarChar).Value = data[35];
                cmd1.Parameters.Add("@UCoolTime", System.Data.SqlDbType.VarChar).Value = data[36];
                // Cycle time sits at index 37, after the unit block, and gets the same NaN to NULL
                // treatment.
                if (Convert.ToString(data[37]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@CycleTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@CycleTime", System.Data.SqlDbType.Real).Value = data[37];
                }
                cmd1.Parameters.Add("@UCycleTime", System.Data.SqlDbType.VarChar).Value = data[38];
                // Indices 39 and 40 (machine and mold) were used for the index table above and are
                // not columns of the sheet row.
                cmd1.Parameters.Add("@user", System.Data.SqlDbType.VarChar).Value = data[41];
                cmd1.Parameters.Add("@notes", System.Data.SqlDbType.VarChar).Value = data[42];
                // The date is parsed and then sent as text in the current culture's short date
                // format, so any time of day is dropped and SQL Server converts the string back to
                // a date. Convert.ToDateTime throws if data[43] cannot be parsed, and nothing is
                // written to the sheet row in that case.
                cmd1.Parameters.AddWithValue("@date", Convert.ToDateTime(data[43]).ToShortDateString());
                // Indices 44 to 46 are numeric values stored after the date, again with "NaN"
                // saved as NULL.
                if (Convert.ToString(data[44]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@inj_Only_PartWt", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@inj_Only_PartWt", System.Data.SqlDbType.Real).Value = data[44];
                }
                if (Convert.ToString(data[45]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@mold_Temp_Aside", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@mold_Temp_Aside", System.Data.SqlDbType.Real).Value = data[45];
                }
                if (Convert.ToString(data[46]).Equals("NaN"))
                {
                    cmd1.Parameters.Add("@mold_Temp_Bside", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd1.Parameters.Add("@mold_Temp_Bside", System.Data.SqlDbType.Real).Value = data[46];
                }
                // These three units pair with the numeric values at 44, 45 and 46.
                cmd1.Parameters.Add("@UInj_Only_PartWt", System.Data.SqlDbType.VarChar).Value = data[47];
                cmd1.Parameters.Add("@UMold_Temp_Aside", System.Data.SqlDbType.VarChar).Value = data[48];
                cmd1.Parameters.Add("@UMold_Temp_Bside", System.Data.SqlDbType.VarChar).Value = data[49];
                // The modified date from data[50] is sent as a short date string in the same way
                // as @date.
                cmd1.Parameters.AddWithValue("@fld_Modified_Date", Convert.ToDateTime(data[50]).ToShortDateString());

                // The result is the number of sheet rows changed by the update: 1 when the old
                // number and id match, 0 when they do not.
                return cmd1.ExecuteNonQuery();
            }
            // Reached only when the uniqueness check did not return 1; ret then carries that
            // check's result to the caller.
            this.con.Close();
            return ret;
        }

        /// <summary>
        /// This function is to get the processsheetId for the given mold number and process 
        /// sheetNumber
        /// </summary>
        /// <param name="processSheetNo">string parameter of processsheet number</param>
        /// <param name="mold_No">is the mold number looked up to</param>
        /// <returns>returns the processsheetId for the given processshetNo and Mold Combination</returns>
        private int get_processSheetIdFrom_Mold(string processSheetNo, string mold_No)
        {
            // Stays 0 when no row matches, and callers use 0 as their "not found" value.
            int processsheetId = 0;
            // This helper can be called on a connection that a caller has already opened, so it
            // opens con only when it is closed and never closes it.
            if (this.con.State == ConnectionState.Closed)
            {
                this.con.Open();
            }
            // The three tables are joined so that the sheet number in tbl_Process_Sheet and the
            // mold number in tblMoldDatabase are matched through the index table; the same sheet
            // number under two molds yields two different ids.
            SqlCommand cmd = new SqlCommand("SELECT fld_Id FROM tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index,tblMoldDatabase where tbl_Process_Sheet.fld_Id=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and  tblMoldDatabase.fldMoldIDPK=tbl_Process_Sheet_Mold_Index.fld_Mold_Id and fld_Number =@processSheetNo and fldMoldNumber=@mold_No", this.con);
            // A null argument is sent as an empty string, so the query still runs and in that case
            // returns no id from this lookup.
            cmd.Parameters.Add("@processSheetNo", System.Data.SqlDbType.VarChar).Value = processSheetNo ?? string.Empty;
            cmd.Parameters.Add("@mold_No", System.Data.SqlDbType.VarChar).Value = mold_No ?? string.Empty;
            SqlDataReader dr = cmd.ExecuteReader();
            // Only the first row is read; if several sheets share the number and mold, which one
            // is returned depends on the order SQL Server gives.
            if (dr.Read())
            {
                processsheetId = dr.GetInt32(0);

            }
            // The reader must be closed before the caller runs another command on con, since the
            // connection cannot carry a new command while this reader is still open.
            dr.Close();
            return processsheetId;
        }
        /// <summary>
        /// This function inserts data into Process sheet.
        /// It gets data to be inserted in an arraylist of Proces sheet
        /// </summary>
        /// <param name="data">is an arraylist which is  the data to be inserted</param>
        /// <returns>returns value(1) if successfull</returns>
        public int insert_IntoProcessSheet(ArrayList data)
        {
            // data follows the same positional layout as in update_ProcessSheet, except that index
            // 51 is not used.
            string number = Convert.ToString(data[0]);
            // The new sheet number and its mold number are checked first; any result other than 1
            // means nothing is inserted.
            int ret = this.is_Number_unique(number, Convert.ToString(data[40]));
            if (ret == 1)
            {
                // The uniqueness check may have left con open, so Open is called only when it is
                // closed.
                if (this.con.State == ConnectionState.Closed)
                {
                    this.con.Open();
                }
                // The column list and the values list are in the same order, and each @ name below
                // must match one placeholder here.
                string q = "Insert into tbl_Process_Sheet(fld_Number,fld_Shot_Size,fld_Transfer_Position,fld_Obtained_Cushion, fld_Fill_Time,fld_Injection_Velocity_Set,fld_Set_Injection_Pressure,fld_Actual_Peak_Injection_Pressure,fld_Pack_Pressure,fld_Hold_Pressure,fld_Pack_Per_Hold_Pressure_2,fld_Pack_Time,fld_Hold_Time,fld_Pack_Per_Hold_Time_2,fld_Screw_Recovery_Speed_rpm,fld_Screw_Rotation_Time,fld_Back_Pressure,fld_Melt_Temperature,fld_Cooling_Time,fld_Shot_Size_Unit,fld_Transfer_Position_Unit,fld_Obtained_Cushion_Unit,fld_Fill_Time_Unit,fld_Injection_Velocity_Set_Unit, fld_Set_Injection_Pressure_Unit,fld_Actual_Peak_Injection_Pressure_Unit,fld_Pack_Pressure_Unit,fld_Hold_Pressure_Unit,fld_Pack_Per_Hold_Pressure_2_Unit,fld_Pack_Time_Unit, fld_Hold_Time_Unit,fld_Pack_Per_Hold_Time_2_Unit,fld_Screw_Recovery_Speed_rpm_Unit,fld_Screw_Rotation_Time_Unit,fld_Back_Pressure_Unit,fld_Melt_Temperature_Unit,fld_Cooling_Time_Unit,fld_Cycle_Time,fld_Cycle_Time_Unit,fld_User,fld_Notes,fld_Date,fld_injOnly_Part_Wt,fld_moldTemp_Aside,fld_moldTemp_Bside,fld_injOnly_Part_Wt_Unit,fld_moldTemp_Aside_Unit,fld_moldTemp_Bside_Unit,fld_Modified_Date) values(@Number,@shot_Size,@transfer_Pos,@obt_Cushion,@fill_Time,@inj_VelSet, @set_InjPress,@ackPeakInjPress,@packPress,@holdPress,@PackHoldPress,@packTime,@HoldTime,@PackHoldTime,@screwRecovSpeed,@Screw_Rotation_Time,@backPress,@meltTemp,@coolTime,@UShotSize,@UTransferPos,@UObtCushion,@UFillTime,@UInjVelSet,@USetInjPress,@UAckPeakInjPress,@UPackPress,@UHoldPress,@UpackHoldPress,@UPackTime,@UHoldTime,@UPackHoldTime,@UScrewRecov,@Screw_Rotation_Time_Units,@UBackPress,@UMeltTemp,@UCoolTime,@CycleTime,@UCycleTime,@user,@notes,@date,@inj_Only_PartWt,@mold_Temp_Aside,@mold_Temp_Bside,@UInj_Only_PartWt,@UMold_Temp_Aside,@UMold_Temp_Bside,@fld_Modified_Date)";
                SqlCommand cmd = new SqlCommand(q, this.con);
                // Index 0 is the sheet number, stored as text.
                cmd.Parameters.Add("@Number", System.Data.SqlDbType.VarChar).Value = data[0];
                // As in the update, an element whose string form is "NaN" is stored as NULL and
                // any other value goes to the provider as a real.
                if (Convert.ToString(data[1]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@shot_Size", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@shot_Size", System.Data.SqlDbType.Real).Value = data[1];
                }

                if (Convert.ToString(data[2]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@transfer_Pos", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@transfer_Pos", System.Data.SqlDbType.Real).Value = data[2];
                }

                if (Convert.ToString(data[3]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@obt_Cushion", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@obt_Cushion", System.Data.SqlDbType.Real).Value = data[3];
                }
                if (Convert.ToString(data[4]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@fill_Time", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@fill_Time", System.Data.SqlDbType.Real).Value = data[4];
                }
                if (Convert.ToString(data[5]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@inj_VelSet", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@inj_VelSet", System.Data.SqlDbType.Real).Value = data[5];
                }
                if (Convert.ToString(data[6]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@set_InjPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@set_InjPress", System.Data.SqlDbType.Real).Value = data[6];
                }
                if (Convert.ToString(data[7]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@ackPeakInjPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@ackPeakInjPress", System.Data.SqlDbType.Real).Value = data[7];
                }
                if (Convert.ToString(data[8]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@packPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@packPress", System.Data.SqlDbType.Real).Value = data[8];
                }
                if (Convert.ToString(data[9]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@holdPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@holdPress", System.Data.SqlDbType.Real).Value = data[9];
                }
                if (Convert.ToString(data[10]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@PackHoldPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@PackHoldPress", System.Data.SqlDbType.Real).Value = data[10];
                }
                if (Convert.ToString(data[11]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@packTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@packTime", System.Data.SqlDbType.Real).Value = data[11];
                }
                if (Convert.ToString(data[12]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@HoldTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@HoldTime", System.Data.SqlDbType.Real).Value = data[12];
                }
                if (Convert.ToString(data[13]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@PackHoldTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    // Pack and hold time 2 follows the same rule as the other numeric settings.
                    cmd.Parameters.Add("@PackHoldTime", System.Data.SqlDbType.Real).Value = data[13]; ;
                }
                if (Convert.ToString(data[14]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@screwRecovSpeed", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@screwRecovSpeed", System.Data.SqlDbType.Real).Value = data[14];
                }

                if (Convert.ToString(data[15]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@Screw_Rotation_Time", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@Screw_Rotation_Time", System.Data.SqlDbType.Real).Value = data[15];
                }
                if (Convert.ToString(data[16]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@backPress", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@backPress", System.Data.SqlDbType.Real).Value = data[16];
                }
                if (Convert.ToString(data[17]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@meltTemp", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@meltTemp", System.Data.SqlDbType.Real).Value = data[17];
                }
                if (Convert.ToString(data[18]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@coolTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@coolTime", System.Data.SqlDbType.Real).Value = data[18];
                }
                // Units 19 to 36 are copied as they are, one for each numeric value at 1 to 18.
                cmd.Parameters.Add("@UShotSize", System.Data.SqlDbType.VarChar).Value = data[19];
                cmd.Parameters.Add("@UTransferPos", System.Data.SqlDbType.VarChar).Value = data[20];
                cmd.Parameters.Add("@UObtCushion", System.Data.SqlDbType.VarChar).Value = data[21];
                cmd.Parameters.Add("@UFillTime", System.Data.SqlDbType.VarChar).Value = data[22];
                cmd.Parameters.Add("@UInjVelSet", System.Data.SqlDbType.VarChar).Value = data[23];
                cmd.Parameters.Add("@USetInjPress", System.Data.SqlDbType.VarChar).Value = data[24];
                cmd.Parameters.Add("@UAckPeakInjPress", System.Data.SqlDbType.VarChar).Value = data[25];
                cmd.Parameters.Add("@UPackPress", System.Data.SqlDbType.VarChar).Value = data[26];
                cmd.Parameters.Add("@UHoldPress", System.Data.SqlDbType.VarChar).Value = data[27];
                cmd.Parameters.Add("@UpackHoldPress", System.Data.SqlDbType.VarChar).Value = data[28];
                cmd.Parameters.Add("@UPackTime", System.Data.SqlDbType.VarChar).Value = data[29];
                cmd.Parameters.Add("@UHoldTime", System.Data.SqlDbType.VarChar).Value = data[30];
                cmd.Parameters.Add("@UPackHoldTime", System.Data.SqlDbType.VarChar).Value = data[31];
                cmd.Parameters.Add("@UScrewRecov", System.Data.SqlDbType.VarChar).Value = data[32];
                cmd.Parameters.Add("@Screw_Rotation_Time_Units", System.Data.SqlDbType.VarChar).Value = data[33];
                cmd.Parameters.Add("@UBackPress", System.Data.SqlDbType.VarChar).Value = data[34];
                cmd.Parameters.Add("@UMeltTemp", System.Data.SqlDbType.VarChar).Value = data[35];
                cmd.Parameters.Add("@UCoolTime", System.Data.SqlDbType.VarChar).Value = data[36];
                // Cycle time at index 37 is the last numeric setting in the first block and is
                // also nullable through "NaN".
                if (Convert.ToString(data[37]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@CycleTime", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@CycleTime", System.Data.SqlDbType.Real).Value = data[37];
                }
                cmd.Parameters.Add("@UCycleTime", System.Data.SqlDbType.VarChar).Value = data[38];
                // Indices 39 and 40 are skipped here; they feed the index table insert further on.
                cmd.Parameters.Add("@user", System.Data.SqlDbType.VarChar).Value = data[41];
                cmd.Parameters.Add("@notes", System.Data.SqlDbType.VarChar).Value = data[42];
                // The date is stored from its short date string, so the time of day is lost; a
                // value that cannot be parsed throws before the insert runs.
                cmd.Parameters.AddWithValue("@date", Convert.ToDateTime(data[43]).ToShortDateString());

                // The numeric values at 44 to 46 use the same "NaN" to NULL rule.
                if (Convert.ToString(data[44]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@inj_Only_PartWt", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@inj_Only_PartWt", System.Data.SqlDbType.Real).Value = data[44];
                }
                if (Convert.ToString(data[45]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@mold_Temp_Aside", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@mold_Temp_Aside", System.Data.SqlDbType.Real).Value = data[45];
                }
                if (Convert.ToString(data[46]).Equals("NaN"))
                {
                    cmd.Parameters.Add("@mold_Temp_Bside", System.Data.SqlDbType.Real).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@mold_Temp_Bside", System.Data.SqlDbType.Real).Value = data[46];
                }
                cmd.Parameters.Add("@UInj_Only_PartWt", System.Data.SqlDbType.VarChar).Value = data[47];
                cmd.Parameters.Add("@UMold_Temp_Aside", System.Data.SqlDbType.VarChar).Value = data[48];
                cmd.Parameters.Add("@UMold_Temp_Bside", System.Data.SqlDbType.VarChar).Value = data[49];
                // The modified date is sent as a short date string like @date.
                cmd.Parameters.AddWithValue("@fld_Modified_Date", Convert.ToDateTime(data[50]).ToShortDateString());

                // The sheet row is written first because its generated id is needed for the index
                // row below.
                cmd.ExecuteNonQuery();
                // The mold id is resolved from the mold number in data[40] and written to the
                // index table.
                int moldId = this.GetMoldID(Convert.ToString(data[40]));
                // The new row's id is read back as the highest fld_Id carrying this sheet number;
                // for example, if sheets 7 and 12 already had the number and the new row got 15,
                // this returns 15.
                SqlCommand cmd1 = new SqlCommand("select Max(fld_Id) from tbl_Process_Sheet where fld_Number=@Number", this.con);
                cmd1.Parameters.Add("@Number", System.Data.SqlDbType.VarChar).Value = Convert.ToString(data[0]);
                // Max always yields a single row, so Read succeeds whenever the command runs.
                SqlDataReader dr = cmd1.ExecuteReader();
                int processsh_Id = 0;
                if (dr.Read())
                {
                    processsh_Id = dr.GetInt32(0);
                }
                // The reader is closed here so that later commands can run on con.
                dr.Close();

                // The machine number in data[39] is turned into its id for the index row.
                string machine_No = Convert.ToString(data[39]);
                int machineId = this.get_MachineId(machine_No);
                // The count of non-null row orders decides whether the table already holds ordered
                // rows; COUNT returns 0, never NULL, on an empty table.
                string q1 = "select Count(fld_Row_Order) from tbl_Process_Sheet_Mold_Index";
                SqlCommand cmd2 = new SqlCommand(q1, this.con);
                int counter = 0;
                // The scalar is tested against DBNull before it is converted, so the conversion
                // only sees a value when one is returned.
                if (!cmd2.ExecuteScalar().Equals(DBNull.Value))
                    counter = Convert.ToInt32(cmd2.ExecuteScalar());
                int rowOrder;
                // With existing rows, the new row goes after the current highest order; with none,
                // it starts at 1.
                if (counter >= 1)
                {
                    // The maximum is taken over the whole index table, not per mold or machine, so
                    // row orders run through all sheets.
                    string que = "select Max(fld_Row_Order) from tbl_Process_Sheet_Mold_Index ";
                    SqlCommand cmd5 = new SqlCommand(que, this.con);
                    int maximumRowOrder = 0;
                    // If every fld_Row_Order is NULL the maximum is DBNull and maximumRowOrder
                    // stays 0, which gives a row order of 1.
                    if (!cmd5.ExecuteScalar().Equals(DBNull.Value))
                        maximumRowOrder = Convert.ToInt32(cmd5.ExecuteScalar());
                    // Example: with row orders 1, 2 and 5 present the count is 3, the maximum is 5
                    // and the new row gets 6; gaps are not filled.
                    rowOrder = maximumRowOrder + 1;
                }
                else
                {
                    // An empty index table gives the first row the order 1.
                    rowOrder = 1;
                }
                // The link row ties the new sheet id to its mold and machine ids and fixes its
                // place in the ordering.
                string q2 = "insert into tbl_Process_Sheet_Mold_Index(fld_Process_Sheet_Id,fld_Mold_Id,fld_Machine_Id,fld_Row_Order) values(@pid,@moldId,@machineId,@rowOrder)";
                SqlCommand cmd3 = new SqlCommand(q2, this.con);
                cmd3.Parameters.Add("@pid", System.Data.SqlDbType.Int).Value = processsh_Id;
                // All three ids are sent as ints; a lookup that found nothing still supplies its
                // own return value here.
                cmd3.Parameters.Add("@moldId", System.Data.SqlDbType.Int).Value = moldId; cmd3.Parameters.Add("@machineId", System.Data.SqlDbType.Int).Value = machineId;
                cmd3.Parameters.Add("@rowOrder", System.Data.SqlDbType.Int).Value =rowOrder;
                
                // This is the last write; the sheet row and the link row are sent as separate
                // commands with no transaction joining them.
                cmd3.ExecuteNonQuery();
                // The connection is closed once both the sheet row and its link row have been
                // written.
                this.con.Close();
                // ret is still 1 here, the value that let the insert go ahead.
                return ret;

            }
            // Reached when the uniqueness check did not return 1; nothing was written and the
            // connection is closed.
            this.con.Close();

            // The caller receives the uniqueness check's own result, so any value other than 1
            // means the sheet was not inserted.
            return ret;
        }
        #endregion
    }  
}
