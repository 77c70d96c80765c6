/*
 * Saves one process-sheet record from a positional ArrayList into tbl_Process_Sheet, then links
 * the new row to a mold, a machine and a display position in tbl_Process_Sheet_Mold_Index.
 * insert_IntoVisualProcessSheet first passes the sheet number and the item at index 40 to
 * is_Number_unique, and does nothing but close the connection unless that call returns 1. On the
 * insert path it binds list items 0 to 92 to named parameters, storing every "NaN" entry as a
 * database null, and runs the insert. It then reads back the newest fld_Id for the number and
 * resolves mold and machine IDs through GetMoldID and get_MachineId. All commands share the
 * class's con connection, which the method opens when it is closed and closes before either
 * return.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// The list is read purely by position: index 0 is the sheet number, 1–18 are numeric
        /// settings, 19–36 their unit strings, 37 and 38 cycle time and its unit, 39 the
        /// user/machine name, 40 notes, 41 a date, 42–44 more numbers, 45–47 their units, 48 the
        /// modified date and 49–92 further numbers. A list with fewer than 93 items makes the
        /// ArrayList indexer throw ArgumentOutOfRangeException. A list shorter than 41 items fails
        /// at the uniqueness check; a longer one that is still short fails while binding, before
        /// the insert runs. The method returns the value of is_Number_unique unchanged.
        /// </summary>
        public int insert_IntoVisualProcessSheet(System.Collections.ArrayList data)
        {
            // This converted string is used for the uniqueness check. The insert binds data[0]
            // directly, and the later fld_Id lookup converts it again, so all three see the same
            // item.
            string proNo = Convert.ToString(data[0]);
            // The second argument is the index-40 item, which is also bound as @notes and later
            // passed to GetMoldID.
            int check = is_Number_unique(proNo, Convert.ToString(data[40]));

            // Only a result of exactly 1 lets the insert proceed. Any other value goes back to the
            // caller untouched, so callers tell an insert from a refusal by comparing the result
            // with 1.
            if (check == 1)
            {

                // The connection is opened only when its state is Closed, so a connection already
                // open from an earlier call is reused as is. It is closed again before this path
                // returns.
                if (con.State == System.Data.ConnectionState.Closed)
                    con.Open();
                // Columns and placeholders are paired by position in the SQL itself, so the nth
                // column receives the nth placeholder. Adding or moving a column means editing
                // both lists at the same spot and adding a matching Set_Parameter call below,
                // because every placeholder needs a bound value when the command runs.
                string query = "Insert into tbl_Process_Sheet(fld_Number,fld_Shot_Size,fld_Transfer_Position,fld_Obtained_Cushion, "+
                    "fld_Fill_Time,fld_Injection_Velocity_Set,fld_Set_Injection_Pressure,fld_Actual_Peak_Injection_Pressure,fld_Pack_Pressure,fld_Hold_Pressure,fld_Pack_Per_Hold_Pressure_2,fld_Pack_Time,fld_Hold_Time,"+
                    "fld_Pack_Per_Hold_Time_2,fld_Screw_Recovery_Speed_rpm,fld_Screw_Rotation_Time,fld_Back_Pressure,fld_Melt_Temperature,fld_Cooling_Time,fld_Shot_Size_Unit,fld_Transfer_Position_Unit,"+
                    "fld_Obtained_Cushion_Unit,fld_Fill_Time_Unit,fld_Injection_Velocity_Set_Unit, fld_Set_Injection_Pressure_Unit,fld_Actual_Peak_Injection_Pressure_Unit,fld_Pack_Pressure_Unit,fld_Hold_Pressure_Unit,"+
                    "fld_Pack_Per_Hold_Pressure_2_Unit,fld_Pack_Time_Unit, fld_Hold_Time_Unit,fld_Pack_Per_Hold_Time_2_Unit,fld_Screw_Recovery_Speed_rpm_Unit,fld_Screw_Rotation_Time_Unit,fld_Back_Pressure_Unit,"+
                    "fld_Melt_Temperature_Unit,fld_Cooling_Time_Unit,fld_Cycle_Time,fld_Cycle_Time_Unit,fld_User,fld_Notes,fld_Date,fld_injOnly_Part_Wt,fld_moldTemp_Aside,fld_moldTemp_Bside,fld_injOnly_Part_Wt_Unit,fld_moldTemp_Aside_Unit,"+
                    "fld_moldTemp_Bside_Unit,fld_Modified_Date,fld_Pack_Per_Hold_Pressure_4,fld_Pack_Per_Hold_Pressure_5,fld_Pack_Per_Hold_Pressure_6,fld_Pack_Per_Hold_Time_4,fld_Pack_Per_Hold_Time_5,"+
                    "fld_Pack_Per_Hold_Time_6,fld_Pack_Per_Hold_Velocity_1,fld_Pack_Per_Hold_Velocity_2,fld_Pack_Per_Hold_Velocity_3,fld_Pack_Per_Hold_Velocity_4,fld_Pack_Per_Hold_Velocity_5,fld_Pack_Per_Hold_Velocity_6,"+
                    "fld_Injection_Velocity_Set_2,fld_Injection_Velocity_Set_3,fld_Injection_Velocity_Set_4,fld_Injection_Velocity_Set_5,fld_Set_Injection_Pressure_2,fld_Set_Injection_Pressure_3,fld_Set_Injection_Pressure_4,"+
                    "fld_Set_Injection_Pressure_5,fld_Possition_1,fld_Possition_2,fld_Possition_3,fld_Possition_4,fld_Nozzle,fld_H1,fld_H2,fld_H3,fld_H4,fld_H5,fld_H6,fld_H7,fld_H8,fld_H9,fld_H10,fld_Decomposition_Distance,"+
                    "fld_Decomposition_Speed,fld_moldTemp_Aside_2,fld_moldTemp_Aside_3,fld_moldTemp_Bside_2,fld_moldTemp_Bside_3,fld_MoldTemp_Notes_1,fld_MoldTemp_Notes_2,fld_MoldTemp_Notes_3)"+
                    "values(@Number,@shot_Size,@transfer_Pos,@obt_Cushion,@fill_Time,@inj_VelSet, "+
                    "@set_InjPress,@ackPeakInjPress,@packPress,@holdPress,@PackHoldPress,@packTime,@HoldTime,@PackHoldTime,@screwRecovSpeed,@Screw_Rotation_Time,@backPress,@meltTemp,"+
                    "@coolTime,@UShotSize,@UTransferPos,@UObtCushion,@UFillTime,@UInjVelSet,@USetInjPress,@UAckPeakInjPress,@UPackPress,@UHoldPress,@UpackHoldPress,@UPackTime,@UHoldTime,"+
                    "@UPackHoldTime,@UScrewRecov,@Screw_Rotation_Time_Units,@UBackPress,@UMeltTemp,@UCoolTime,@CycleTime,@UCycleTime,@user,@notes,@date,@inj_Only_PartWt,@mold_Temp_Aside,"+
                    "@mold_Temp_Bside,@UInj_Only_PartWt,@UMold_Temp_Aside,@UMold_Temp_Bside,@fld_Modified_Date,@fld_Pack_Per_Hold_Pressure_4,@fld_Pack_Per_Hold_Pressure_5,@fld_Pack_Per_Hold_Pressure_6,"+
                    "@fld_Pack_Per_Hold_Time_4,@fld_Pack_Per_Hold_Time_5,@fld_Pack_Per_Hold_Time_6,@fld_Pack_Per_Hold_Velocity_1,@fld_Pack_Per_Hold_Velocity_2,@fld_Pack_Per_Hold_Velocity_3,"+
                    "@fld_Pack_Per_Hold_Velocity_4,@fld_Pack_Per_Hold_Velocity_5,@fld_Pack_Per_Hold_Velocity_6,@fld_Injection_Velocity_Set_2,@fld_Injection_Velocity_Set_3,@fld_Injection_Velocity_Set_4,"+
                    "@fld_Injection_Velocity_Set_5,@fld_Set_Injection_Pressure_2,@fld_Set_Injection_Pressure_3,@fld_Set_Injection_Pressure_4,@fld_Set_Injection_Pressure_5,@fld_Possition_1,@fld_Possition_2,"+
                    "@fld_Possition_3,@fld_Possition_4,@fld_Nozzle,@fld_H1,@fld_H2,@fld_H3,@fld_H4,@fld_H5,@fld_H6,@fld_H7,@fld_H8,@fld_H9,@fld_H10,@fld_Decomposition_Distance,@fld_Decomposition_Speed,"+
                    "@fld_moldTemp_Aside_2,@fld_moldTemp_Aside_3,@fld_moldTemp_Bside_2,@fld_moldTemp_Bside_3,@fld_MoldTemp_Notes_1,@fld_MoldTemp_Notes_2,@fld_MoldTemp_Notes_3)";
                // Get_Command builds the command from the query text. Parameters are attached one
                // by one by name afterwards, and nothing reaches the database until
                // ExecuteNonQuery further down.
                System.Data.Common.DbCommand cmd = Get_Command(query);
                {
                    // The sheet number is bound as a string with no NaN test, unlike the numeric
                    // fields that follow.
                    Set_Parameter(cmd, "@Number", data[0], System.Data.DbType.String);
                    // Every numeric item follows the same rule. If its string form is exactly
                    // "NaN", the column gets DBNull; the compare is ordinal and case-sensitive, so
                    // "nan" or an empty string does not match. Otherwise the raw list item is
                    // bound typed as Double. For example, data[1] = 12.5 binds 12.5, while data[1]
                    // = "NaN" stores NULL in fld_Shot_Size.
                    if (Convert.ToString(data[1]).Equals("NaN"))
                    {
                        // DBNull.Value is sent rather than a double NaN, so the column holds SQL
                        // NULL for a missing reading.
                        Set_Parameter(cmd, "@shot_Size", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@shot_Size", data[1], System.Data.DbType.Double);
                    }
                    // Indices 2 to 7 continue in column-list order: transfer position, cushion,
                    // fill time, first injection velocity, first set pressure and actual peak
                    // pressure.
                    if (Convert.ToString(data[2]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@transfer_Pos", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@transfer_Pos", data[2], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[3]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@obt_Cushion", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@obt_Cushion", data[3], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[4]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fill_Time", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fill_Time", data[4], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[5]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@inj_VelSet", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@inj_VelSet", data[5], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[6]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@set_InjPress", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@set_InjPress", data[6], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[7]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@ackPeakInjPress", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@ackPeakInjPress", data[7], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[8]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@packPress", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@packPress", data[8], System.Data.DbType.Double);
                    }
                    // Indices 8 to 13 cover pack, hold and the combined pack/hold pressure and
                    // time, in the same order as their columns. Keep index, placeholder and column
                    // in step when reordering any of them.
                    if (Convert.ToString(data[9]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@holdPress", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@holdPress", data[9], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[10]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@PackHoldPress", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@PackHoldPress", data[10], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[11]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@packTime", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@packTime", data[11], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[12]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@HoldTime", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@HoldTime", data[12], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[13]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@PackHoldTime", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@PackHoldTime", data[13], System.Data.DbType.Double);
                    }
                    // Indices 14 to 18 finish the first numeric block. Their unit strings follow
                    // at 32 to 36, exactly 18 places later.
                    if (Convert.ToString(data[14]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@screwRecovSpeed", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@screwRecovSpeed", data[14], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[15]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@Screw_Rotation_Time", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@Screw_Rotation_Time", data[15], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[16]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@backPress", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@backPress", data[16], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[17]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@meltTemp", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@meltTemp", data[17], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[18]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@coolTime", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@coolTime", data[18], System.Data.DbType.Double);
                    }
                    // Indices 19 to 36 fill the _Unit columns paired with the readings at 1 to 18,
                    // in the same order: data[19] goes with data[1] and data[36] with data[18].
                    // They are bound as strings without a NaN test, so a "NaN" here is stored as
                    // the text itself.
                    Set_Parameter(cmd, "@UShotSize", data[19], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UTransferPos", data[20], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UObtCushion", data[21], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UFillTime", data[22], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UInjVelSet", data[23], System.Data.DbType.String);
                    Set_Parameter(cmd, "@USetInjPress", data[24], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UAckPeakInjPress", data[25], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UPackPress", data[26], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UHoldPress", data[27], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UpackHoldPress", data[28], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UPackTime", data[29], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UHoldTime", data[30], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UPackHoldTime", data[31], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UScrewRecov", data[32], System.Data.DbType.String);
                    Set_Parameter(cmd, "@Screw_Rotation_Time_Units", data[33], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UBackPress", data[34], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UMeltTemp", data[35], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UCoolTime", data[36], System.Data.DbType.String);
                    // Cycle time sits at index 37, after the unit block, and its unit follows
                    // directly at 38. Here the value/unit pairing is adjacent rather than 18
                    // places apart.
                    if (Convert.ToString(data[37]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@CycleTime", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@CycleTime", data[37], System.Data.DbType.Double);
                    }
                    Set_Parameter(cmd, "@UCycleTime", data[38], System.Data.DbType.String);
                    // Index 39 is stored in fld_User and is read again below as the name given to
                    // get_MachineId. Both reads must keep pointing at the same index.
                    Set_Parameter(cmd, "@user", data[39], System.Data.DbType.String);
                    // Index 40 is stored as notes here. The same item is the argument given to
                    // is_Number_unique at the top and to GetMoldID after the insert.
                    Set_Parameter(cmd, "@notes", data[40], System.Data.DbType.String);
                    // Convert.ToDateTime accepts a DateTime, or parses a string using the current
                    // culture and throws FormatException if it cannot; a null item yields
                    // DateTime.MinValue. The value is then reduced to the current culture's short
                    // date string and passed as text, so the time of day is dropped. For example,
                    // a value at 14:30 on some day is stored as that day's date text only.
                    Set_Parameter(cmd, "@date", Convert.ToDateTime(data[41]).ToShortDateString());
                    // Indices 42 to 44 apply the NaN-to-null rule again for three more readings.
                    // Their unit strings sit three places later, at 45 to 47.
                    if (Convert.ToString(data[42]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@inj_Only_PartWt", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@inj_Only_PartWt", data[42], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[43]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@mold_Temp_Aside", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@mold_Temp_Aside", data[43], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[44]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@mold_Temp_Bside", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@mold_Temp_Bside", data[44], System.Data.DbType.Double);
                    }
                    // These three unit strings are bound as text with no NaN test, like the unit
                    // block at 19 to 36.
                    Set_Parameter(cmd, "@UInj_Only_PartWt", data[45], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UMold_Temp_Aside", data[46], System.Data.DbType.String);
                    Set_Parameter(cmd, "@UMold_Temp_Bside", data[47], System.Data.DbType.String);

                    #region New Department Data
                    // Index 48 is handled exactly like index 41: converted to a date, cut to the
                    // current culture's short date string, and bound as text.
                    Set_Parameter(cmd, "@fld_Modified_Date", Convert.ToDateTime(data[48]).ToShortDateString());
                    // From index 49 to 92, all 44 items use the NaN-to-null rule and are bound as
                    // Double. They follow the tail of the column list in order, starting at
                    // fld_Pack_Per_Hold_Pressure_4.
                    if (Convert.ToString(data[49]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_4", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_4", data[49], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[50]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_5", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_5", data[50], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[51]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_6", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_6", data[51], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[52]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_4", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_4", data[52], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[53]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_5", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_5", data[53], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[54]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_6", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_6", data[54], System.Data.DbType.Double);
                    }
                    // Velocity columns 1 to 6 take indices 55 to 60. Pack/hold pressure and time
                    // columns 4 to 6 took indices 49 to 54 just before.
                    if (Convert.ToString(data[55]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_1", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_1", data[55], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[56]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_2", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_2", data[56], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[57]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_3", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_3", data[57], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[58]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_4", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_4", data[58], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[59]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_5", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_5", data[59], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[60]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_6", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_6", data[60], System.Data.DbType.Double);
                    }
                    // Injection velocity and set pressure stages 2 to 5 take indices 61 to 64 and
                    // 65 to 68. Stage 1 of each was bound earlier from indices 5 and 6.
                    if (Convert.ToString(data[61]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Injection_Velocity_Set_2", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Injection_Velocity_Set_2", data[61], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[62]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Injection_Velocity_Set_3", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Injection_Velocity_Set_3", data[62], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[63]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Injection_Velocity_Set_4", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Injection_Velocity_Set_4", data[63], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[64]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Injection_Velocity_Set_5", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Injection_Velocity_Set_5", data[64], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[65]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Set_Injection_Pressure_2", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Set_Injection_Pressure_2", data[65], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[66]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Set_Injection_Pressure_3", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Set_Injection_Pressure_3", data[66], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[67]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Set_Injection_Pressure_4", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Set_Injection_Pressure_4", data[67], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[68]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Set_Injection_Pressure_5", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Set_Injection_Pressure_5", data[68], System.Data.DbType.Double);
                    }
                    // Indices 69 to 72 go to fld_Possition_1 through fld_Possition_4, and index 73
                    // goes to fld_Nozzle. Column and placeholder names share that spelling, so a
                    // rename must change both the SQL text and these parameter names.
                    if (Convert.ToString(data[69]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Possition_1", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Possition_1", data[69], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[70]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Possition_2", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Possition_2", data[70], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[71]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Possition_3", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Possition_3", data[71], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[72]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Possition_4", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Possition_4", data[72], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[73]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Nozzle", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Nozzle", data[73], System.Data.DbType.Double);
                    }
                    // The ten items at 74 to 83 fill fld_H1 through fld_H10 in order, so fld_Hk
                    // receives data[73 + k]. For example, data[78] goes to fld_H5.
                    if (Convert.ToString(data[74]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H1", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H1", data[74], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[75]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H2", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H2", data[75], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[76]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H3", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H3", data[76], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[77]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H4", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H4", data[77], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[78]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H5", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H5", data[78], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[79]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H6", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H6", data[79], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[80]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H7", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H7", data[80], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[81]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H8", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H8", data[81], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[82]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H9", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H9", data[82], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[83]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_H10", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_H10", data[83], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[84]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Decomposition_Distance", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Decomposition_Distance", data[84], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[85]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_Decomposition_Speed", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_Decomposition_Speed", data[85], System.Data.DbType.Double);
                    }
                    // Mold temperature sides 2 and 3 take indices 86 to 89 (A side first, then B
                    // side). Side 1 of each was bound from indices 43 and 44.
                    if (Convert.ToString(data[86]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_moldTemp_Aside_2", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_moldTemp_Aside_2", data[86], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[87]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_moldTemp_Aside_3", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_moldTemp_Aside_3", data[87], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[88]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_moldTemp_Bside_2", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_moldTemp_Bside_2", data[88], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[89]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_moldTemp_Bside_3", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_moldTemp_Bside_3", data[89], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[90]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_MoldTemp_Notes_1", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_MoldTemp_Notes_1", data[90], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[91]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_MoldTemp_Notes_2", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_MoldTemp_Notes_2", data[91], System.Data.DbType.Double);
                    }
                    if (Convert.ToString(data[92]).Equals("NaN"))
                    {
                        Set_Parameter(cmd, "@fld_MoldTemp_Notes_3", System.DBNull.Value, System.Data.DbType.Double);
                    }
                    else
                    {
                        Set_Parameter(cmd, "@fld_MoldTemp_Notes_3", data[92], System.Data.DbType.Double);
                    }
                    #endregion

                    // The insert runs only after every placeholder is bound. If it throws, the
                    // method exits before the index row below is written.
                    cmd.ExecuteNonQuery();

                    // The mold ID is resolved after the insert from the same index-40 item, and is
                    // used only as @moldId in the index row.
                    int moldID = GetMoldID(Convert.ToString(data[40]));

                    // The insert does not hand back its new fld_Id, so the id is taken as the
                    // largest fld_Id stored under this sheet number. For example, if the number
                    // already has ids 7 and 12 and the new row is 15, max_Id becomes 15.
                    System.Data.Common.DbCommand cmd1 = Get_Command("select Max(fld_Id) from tbl_Process_Sheet where fld_Number = @fld_Number");
                    // Bound through the overload without a DbType, using the string form of
                    // data[0] as in the uniqueness check.
                    Set_Parameter(cmd1, "@fld_Number", Convert.ToString(data[0]));
                    System.Data.Common.DbDataReader dr1 = cmd1.ExecuteReader();
                    // max_Id stays 0 if the reader yields no row.
                    int max_Id = 0;
                    // MAX without GROUP BY returns one row, and the row just inserted under this
                    // number gives it a value, so the branch is taken on a normal run.
                    if (dr1.Read())
                    {
                        max_Id = dr1.GetInt32(0);
                    }
                    // The reader is closed before the next commands run on con, since many
                    // providers allow only one open reader per connection.
                    dr1.Close();
                    
                    // Insert into tbl_Process_Sheet_Mold_Index table
                    string machineName = Convert.ToString(data[39]); // User is actually machineName
                    // The machine ID is looked up before the row-order queries and is used only in
                    // the index insert.
                    int machineID = get_MachineId(machineName);

                    // COUNT runs over the whole table, not per mold or machine, so the position
                    // chosen below is global.
                    string query_rowOrder = "select Count(fld_Row_Order) from tbl_Process_Sheet_Mold_Index";
                    System.Data.Common.DbCommand cmd_rowOrder = Get_Command(query_rowOrder);
                    int count = 0;
                    // The scalar query runs once for the null test and again to read the value.
                    // COUNT returns 0 rather than NULL on an empty table, which sends control to
                    // the count < 1 branch.
                    if (!cmd_rowOrder.ExecuteScalar().Equals(System.DBNull.Value))
                        count = Convert.ToInt32(cmd_rowOrder.ExecuteScalar());

                    int newRowOrder;
                    // With no counted rows, the position starts at 1. Otherwise it is one past the
                    // current maximum: row orders 1, 2 and 5 give count 3, max 5 and a new order
                    // of 6, so gaps left by deleted rows are not refilled.
                    if (count < 1)
                        newRowOrder = 1;
                    else
                    {
                        string query_rowOrder_Max = "select Max(fld_Row_Order) from tbl_Process_Sheet_Mold_Index ";
                        System.Data.Common.DbCommand cmd_rowOrder_Max = Get_Command(query_rowOrder_Max);
                        int countMax = 0;
                        // As with the count, the query runs once for the null test and again for
                        // the value. countMax stays 0 only when Max returns NULL.
                        if (!cmd_rowOrder_Max.ExecuteScalar().Equals(System.DBNull.Value))
                            countMax = Convert.ToInt32(cmd_rowOrder_Max.ExecuteScalar());

                        newRowOrder = countMax + 1;
                    }

                    // Writes the link row from four values: the new sheet id from max_Id, the mold
                    // from GetMoldID, the machine from get_MachineId, and the computed row order,
                    // all typed Int32.
                    string query1 = "insert into tbl_Process_Sheet_Mold_Index(fld_Process_Sheet_Id,fld_Mold_Id,fld_Machine_Id,fld_Row_Order) values(@pid,@moldId,@machineId,@rowOrder)";
                    System.Data.Common.DbCommand cmd2 = Get_Command(query1);
                    Set_Parameter(cmd2, "@pid", max_Id, System.Data.DbType.Int32);
                    Set_Parameter(cmd2, "@moldId", moldID, System.Data.DbType.Int32);
                    Set_Parameter(cmd2, "@machineId", machineID, System.Data.DbType.Int32);
                    Set_Parameter(cmd2, "@rowOrder", newRowOrder, System.Data.DbType.Int32);

                    // The two inserts are separate ExecuteNonQuery calls with no transaction in
                    // this method. If this one fails, the tbl_Process_Sheet row written earlier
                    // remains.
                    cmd2.ExecuteNonQuery();

                    // Closing here means the next call finds the connection Closed and reopens it
                    // at the top.
                    con.Close();
                    // check is always 1 on this path.
                    return check;
                }
            }

            else
            {
                // A refused number still closes the connection, even though this call did not open
                // it, so a connection the caller left open is closed as well.
                con.Close();
                // Passes back the non-1 result from is_Number_unique, so the caller can see that
                // nothing was inserted.
                return check;
            }
        }

    }
}
