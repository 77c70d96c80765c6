/*
 * Updates and deletes process sheet records through the shared Queries members con, Get_Command,
 * Set_Parameter and Transaction. update_VisualProcessSheet can first run a uniqueness check on the
 * new number. It then looks up the sheet id and the machine id through helper queries, and
 * rewrites the machine link row and the sheet row with two commands that both carry Transaction.
 * get_MoldNumberByID reads a single mold number, and the two delete methods remove rows by key
 * from two different tables. Each method opens con before its own commands when it is closed, and
 * only the rejected-number path of the update closes it again.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Reflection.Emit;

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// Rewrites one process sheet from a positional list: indices 0 to 95 are read, so a
        /// shorter list throws before the sheet update runs. The linked machine row is changed
        /// first, on the same Transaction as the sheet update. Returns the sheet rows changed, or
        /// the uniqueness result when that check does not give 1.
        /// </summary>
        public int update_VisualProcessSheet(System.Collections.ArrayList data, bool Update_Flag)
        {
            // Starting at 1 makes a call with Update_Flag false behave exactly like a call whose
            // uniqueness check passed, so the branch below needs only one test.
            int returnArg = 1;
            // The uniqueness check runs only when Update_Flag is true; with false, returnArg stays
            // 1 and the update always goes ahead.
            if (Update_Flag)
                returnArg = is_Number_unique(Convert.ToString(data[0]), Convert.ToString(data[40]));
            // Any result other than 1 skips both updates, closes the connection and is passed back
            // to the caller unchanged.
            if (returnArg == 1)
            {
                // The sheet id is looked up from data[51] and data[40]; the same id keys both the
                // machine link update and the sheet update, so they always touch the same sheet.
                int VPSID = get_processSheetIdFrom_Mold(Convert.ToString(data[51]), Convert.ToString(data[40]));
            // data[39] and data[40] feed only the lookups in this method and are never bound into
            // the sheet update, which is why the parameter mapping below jumps from index 38 to
            // 41.
            String MName = Convert.ToString(data[39]);
            // The machine is found by the name in data[39]; whatever id comes back is written to
            // the link row as is.
            int mid = get_MachineId(MName);
            // This check comes after the three lookups above, so it covers the two update commands
            // below, not the lookups.
            if (con.State == ConnectionState.Closed) con.Open();

            // Only the machine column of the mold index row changes here; the row count is
            // discarded and never affects the result.
            String qry2 = "update tbl_Process_Sheet_Mold_Index set fld_Machine_Id = @fld_Machine_Id " + "where fld_Process_Sheet_Id = @fld_Process_Sheet_Id";
            // The two parameters are added in the order their placeholders appear in qry2, which
            // keeps the binding right whether the provider matches parameters by name or by
            // position.
            DbCommand cmd1 = Get_Command(qry2);
            // mid and VPSID go through the overload with no DbType, as does @fld_Id at the end of
            // the method.
            Set_Parameter(cmd1, "@fld_Machine_Id", mid);
            // An id with no link row makes this statement change nothing, and execution still goes
            // on to the sheet update.
            Set_Parameter(cmd1, "@fld_Process_Sheet_Id", VPSID);
            // Both commands share Transaction, so when that is a live transaction the link change
            // and the sheet change commit or roll back together.
            cmd1.Transaction = Transaction;
            // This runs before any sheet value is bound, so if a later step throws, for example a
            // date in data[43] that Convert.ToDateTime cannot parse, the machine link change has
            // already been sent and stays unless Transaction is rolled back.
            cmd1.ExecuteNonQuery();

            // Every column named here needs a matching parameter below; a placeholder left unbound
            // makes the provider fail the whole statement.
            String qry = "update tbl_Process_Sheet set fld_Number=@Number," + "fld_Shot_Size=@shot_Size,fld_Transfer_Position=@transfer_Pos," + "fld_Obtained_Cushion=@obt_Cushion,fld_Fill_Time=@fill_Time," + "fld_Injection_Velocity_Set=@inj_VelSet," +
                          "fld_Set_Injection_Pressure=@set_InjPress," +
                          "fld_Actual_Peak_Injection_Pressure=@ackPeakInjPress," +
                          "fld_Pack_Pressure=@packPress,fld_Hold_Pressure=@holdPress, " +
                          "fld_Pack_Per_Hold_Pressure_2=@PackHoldPress," +
                          "fld_Pack_Time=@packTime,fld_Hold_Time=@HoldTime," +
                          "fld_Pack_Per_Hold_Time_2=@PackHoldTime," +
                          "fld_Screw_Recovery_Speed_rpm=@screwRecovSpeed," +
                          "fld_Screw_Rotation_Time = @Screw_Rotation_Time," +
                          "fld_Back_Pressure=@backPress,fld_Melt_Temperature=@meltTemp," +
                          "fld_Cooling_Time=@coolTime," +
                          "fld_Shot_Size_Unit=@UShotSize," +
                          "fld_Transfer_Position_Unit=@UTransferPos," +
                          "fld_Obtained_Cushion_Unit=@UObtCushion," +
                          "fld_Fill_Time_Unit=@UFillTime," +
                          "fld_Injection_Velocity_Set_Unit=@UInjVelSet, " +

                          "fld_Set_Injection_Pressure_Unit=@USetInjPress," +
                          "fld_Actual_Peak_Injection_Pressure_Unit=@UAckPeakInjPress," +
                          "fld_Pack_Pressure_Unit=@UPackPress,fld_Hold_Pressure_Unit=@UHoldPress," +
                          "fld_Pack_Per_Hold_Pressure_2_Unit=@UpackHoldPress," +
                          "fld_Pack_Time_Unit=@UPackTime, fld_Hold_Time_Unit=@UHoldTime," +
                          "fld_Pack_Per_Hold_Time_2_Unit=@UPackHoldTime," +
                          "fld_Screw_Recovery_Speed_rpm_Unit=@UScrewRecov," +
                          "fld_Screw_Rotation_Time_Unit=@Screw_Rotation_Time_Units," +
                          "fld_Back_Pressure_Unit=@UBackPress," +
                          "fld_Melt_Temperature_Unit=@UMeltTemp," +
                          "fld_Cooling_Time_Unit=@UCoolTime," +
                          "fld_Cycle_Time=@CycleTime,fld_Cycle_Time_Unit=@UCycleTime, " + "fld_User=@user ," + "fld_Notes=@notes , " + "fld_Date=@date , " + "fld_injOnly_Part_Wt=@inj_Only_PartWt , " + "fld_moldTemp_Aside=@mold_Temp_Aside , " + "fld_moldTemp_Bside=@mold_Temp_Bside , " + "fld_injOnly_Part_Wt_Unit=@UInj_Only_PartWt , " + "fld_moldTemp_Aside_Unit=@UMold_Temp_Aside , " + "fld_moldTemp_Bside_Unit=@UMold_Temp_Bside ," + "fld_Modified_Date= @fld_Modified_Date," +

                          "fld_Pack_Per_Hold_Pressure_4=@fld_Pack_Per_Hold_Pressure_4," +
                          "fld_Pack_Per_Hold_Pressure_5=@fld_Pack_Per_Hold_Pressure_5 " +
                          ",fld_Pack_Per_Hold_Pressure_6=@fld_Pack_Per_Hold_Pressure_6," +
                          "fld_Pack_Per_Hold_Time_4=@fld_Pack_Per_Hold_Time_4," +
                          "fld_Pack_Per_Hold_Time_5=@fld_Pack_Per_Hold_Time_5," +
                          "fld_Pack_Per_Hold_Time_6=@fld_Pack_Per_Hold_Time_6," +
                          "fld_Pack_Per_Hold_Velocity_1=@fld_Pack_Per_Hold_Velocity_1," +
                          "fld_Pack_Per_Hold_Velocity_2=@fld_Pack_Per_Hold_Velocity_2," +
                          "fld_Pack_Per_Hold_Velocity_3=@fld_Pack_Per_Hold_Velocity_3," +
                          "fld_Pack_Per_Hold_Velocity_4=@fld_Pack_Per_Hold_Velocity_4," +
                          "fld_Pack_Per_Hold_Velocity_5=@fld_Pack_Per_Hold_Velocity_5," +
                          "fld_Pack_Per_Hold_Velocity_6=@fld_Pack_Per_Hold_Velocity_6," +
                          "fld_Injection_Velocity_Set_2=@fld_Injection_Velocity_Set_2," +
                          "fld_Injection_Velocity_Set_3=@fld_Injection_Velocity_Set_3," +
                          "fld_Injection_Velocity_Set_4=@fld_Injection_Velocity_Set_4," +
                          "fld_Injection_Velocity_Set_5=@fld_Injection_Velocity_Set_5, " +
                          "fld_Set_Injection_Pressure_2=@fld_Set_Injection_Pressure_2," +
                          "fld_Set_Injection_Pressure_3=@fld_Set_Injection_Pressure_3," +
                          "fld_Set_Injection_Pressure_4=@fld_Set_Injection_Pressure_4," +
                          "fld_Set_Injection_Pressure_5=@fld_Set_Injection_Pressure_5," +
                          "fld_Possition_1=@fld_Possition_1," +
                          "fld_Possition_2=@fld_Possition_2," +
                          "fld_Possition_3=@fld_Possition_3," +
                          "fld_Possition_4=@fld_Possition_4," +
                          "fld_Nozzle=@fld_Nozzle," +
                          "fld_H1=@fld_H1," +
                          "fld_H2=@fld_H2," +
                          "fld_H3=@fld_H3," +
                          "fld_H4=@fld_H4," +
                          "fld_H5=@fld_H5," +
                          "fld_H6=@fld_H6," +
                          "fld_H7=@fld_H7," +
                          "fld_H8=@fld_H8," +
                          "fld_H9=@fld_H9," +
                          "fld_H10=@fld_H10," +
                          "fld_Decomposition_Distance=@fld_Decomposition_Distance," +
                          "fld_Decomposition_Speed=@fld_Decomposition_Speed," +
                          "fld_moldTemp_Aside_2=@fld_moldTemp_Aside_2," +
                          "fld_moldTemp_Aside_3=@fld_moldTemp_Aside_3," +
                          "fld_moldTemp_Bside_2=@fld_moldTemp_Bside_2," +
                          "fld_moldTemp_Bside_3=@fld_moldTemp_Bside_3," +
                          "fld_MoldTemp_Notes_1=@fld_MoldTemp_Notes_1," +
                          "fld_MoldTemp_Notes_2=@fld_MoldTemp_Notes_2," +
                          "fld_MoldTemp_Notes_3=@fld_MoldTemp_Notes_3   " +
                          "where fld_Number= @fld_Number and fld_Id = @fld_Id";

            // From here on the list index order is the contract with the caller: 0 to 18 are
            // values, 19 to 36 their units, 37 and 38 cycle time and its unit, 41 to 43 user,
            // notes and date, 44 to 49 part weight and mold temperatures with units, 50 the
            // modified date, 51 the number used in the WHERE clause, and 52 to 95 the extra pack,
            // hold, velocity, pressure, position, heater and mold temperature fields.
            DbCommand cmd = Get_Command(qry);
            // data[0] is the new sheet number; data[51] is the current one the WHERE clause
            // matches, so a sheet can be renumbered here.
            Set_Parameter(cmd, "@Number", data[0], DbType.String);
            // The text "NaN" from the caller stands for an empty value and is stored as database
            // NULL rather than as a number. Only that exact text counts: an empty string is passed
            // on and fails on conversion to Double.
            if (Convert.ToString(data[1]).Equals("NaN"))
            {
                // DBNull.Value is bound with DbType.Double, so the parameter keeps the same
                // numeric type while it carries NULL as it would with a filled-in value.
                Set_Parameter(cmd, "@shot_Size", System.DBNull.Value, DbType.Double);
            }
            else
            {
                // The list entry is bound as the object it is; Convert.ToString served only the
                // NaN test, so turning "12.5" or a boxed 12.5 into a double is left to
                // Set_Parameter and the provider.
                Set_Parameter(cmd, "@shot_Size", data[1], DbType.Double);
            }


            // The same test-and-bind pattern repeats for indices 1 to 18, 37, 44 to 46 and 52 to
            // 95. The comparison is ordinal and case-sensitive, so "nan" or "NAN" is not treated
            // as empty, and a null entry becomes an empty string in Convert.ToString, fails the
            // test and is bound as null.
            if (Convert.ToString(data[2]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@transfer_Pos", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@transfer_Pos", data[2], DbType.Double);
            }
            // A boxed double.NaN in the list also matches, since Convert.ToString renders it with
            // the current culture's NaN symbol, which is "NaN" in the invariant culture and many
            // others; where that symbol differs, the value is bound as a double NaN instead of
            // NULL.
            if (Convert.ToString(data[3]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@obt_Cushion", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@obt_Cushion", data[3], DbType.Double);
            }
            // Index 4, fill time, binds to @fill_Time; each index is read exactly once, so two
            // swapped entries in the caller's list are stored in each other's columns without any
            // error.
            if (Convert.ToString(data[4]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fill_Time", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fill_Time", data[4], DbType.Double);
            }
            // Index 5 holds the first injection velocity set point; stages 2 to 5 of the same
            // setting come much later, at indices 64 to 67.
            if (Convert.ToString(data[5]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@inj_VelSet", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@inj_VelSet", data[5], DbType.Double);
            }


            // Index 6 is the first set injection pressure; its stages 2 to 5 are read from 68 to
            // 71.
            if (Convert.ToString(data[6]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@set_InjPress", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@set_InjPress", data[6], DbType.Double);
            }
            // The actual peak value binds to @ackPeakInjPress, the spelling used in qry, so
            // renaming it means changing both places.
            if (Convert.ToString(data[7]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@ackPeakInjPress", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@ackPeakInjPress", data[7], DbType.Double);
            }
            // Pack pressure at 8 and hold pressure at 9 are separate columns; the combined
            // pack/hold pressure stages follow at 10 and again at 52 to 54.
            if (Convert.ToString(data[8]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@packPress", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@packPress", data[8], DbType.Double);
            }
            if (Convert.ToString(data[9]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@holdPress", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@holdPress", data[9], DbType.Double);
            }
            // Index 10 fills pack/hold pressure stage 2; stages 4 to 6 are at 52 to 54, and this
            // statement sets no stage 3 column.
            if (Convert.ToString(data[10]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@PackHoldPress", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@PackHoldPress", data[10], DbType.Double);
            }
            // Pack time at 11 and hold time at 12 mirror the pressures at 8 and 9, three indices
            // later.
            if (Convert.ToString(data[11]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@packTime", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@packTime", data[11], DbType.Double);
            }
            if (Convert.ToString(data[12]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@HoldTime", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@HoldTime", data[12], DbType.Double);
            }
            // Pack/hold time stage 2 sits at 13; its stages 4 to 6 are read from 55 to 57.
            if (Convert.ToString(data[13]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@PackHoldTime", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@PackHoldTime", data[13], DbType.Double);
            }
            // Screw recovery speed at 14 and screw rotation time at 15 come just before back
            // pressure, melt temperature and cooling time at 16 to 18.
            if (Convert.ToString(data[14]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@screwRecovSpeed", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@screwRecovSpeed", data[14], DbType.Double);
            }
            if (Convert.ToString(data[15]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@Screw_Rotation_Time", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@Screw_Rotation_Time", data[15], DbType.Double);
            }
            if (Convert.ToString(data[16]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@backPress", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@backPress", data[16], DbType.Double);
            }
            if (Convert.ToString(data[17]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@meltTemp", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@meltTemp", data[17], DbType.Double);
            }
            // Cooling time at 18 closes the first value block. Each unit sits 18 places after its
            // value: shot size at 1 pairs with the unit at 19, transfer position at 2 with 20,
            // cooling time at 18 with 36.
            if (Convert.ToString(data[18]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@coolTime", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@coolTime", data[18], DbType.Double);
            }
            // Unit strings are stored as given, with no NaN check, so an empty unit is kept as an
            // empty string, not NULL.
            Set_Parameter(cmd, "@UShotSize", data[19], DbType.String);
            // UTransferPos at 20 goes with transfer position at 2, keeping the offset of 18.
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
            // This unit, at 33, belongs to screw rotation time at 15.
            Set_Parameter(cmd, "@Screw_Rotation_Time_Units", data[33], DbType.String);
            Set_Parameter(cmd, "@UBackPress", data[34], DbType.String);
            Set_Parameter(cmd, "@UMeltTemp", data[35], DbType.String);
            // UCoolTime at 36 ends the unit block; the cycle time unit is kept apart at 38, just
            // after its value at 37.
            Set_Parameter(cmd, "@UCoolTime", data[36], DbType.String);
            // Cycle time follows the same NaN to NULL rule as the other numeric fields.
            if (Convert.ToString(data[37]).Equals("NaN"))
            {
                // Index 37 is the only numeric value between the unit block and the date at 43, so
                // it alone in that stretch gets the NaN test.
                Set_Parameter(cmd, "@CycleTime", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@CycleTime", data[37], DbType.Double);
            }

            Set_Parameter(cmd, "@UCycleTime", data[38], DbType.String);
            // User and notes are bound as plain strings with no NaN test, so the text NaN would be
            // stored literally in these columns.
            Set_Parameter(cmd, "@user", data[41], DbType.String);
            Set_Parameter(cmd, "@notes", data[42], DbType.String);
            // The date is reduced to its short date text in the current culture, which drops the
            // time of day; a value Convert.ToDateTime cannot parse throws before any sheet change.
            Set_Parameter(cmd, "@date", Convert.ToDateTime(data[43]).ToShortDateString());
            // Part weight and the two first mold temperatures at 44 to 46 have their units three
            // places later: 44 with 47, 45 with 48, 46 with 49.
            if (Convert.ToString(data[44]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@inj_Only_PartWt", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@inj_Only_PartWt", data[44], DbType.Double);
            }
            // A side mold temperature at 45; its unit is at 48.
            if (Convert.ToString(data[45]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@mold_Temp_Aside", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@mold_Temp_Aside", data[45], DbType.Double);
            }
            // Index 46, the B side mold temperature, is the last numeric value before the three
            // units and the modified date.
            if (Convert.ToString(data[46]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@mold_Temp_Bside", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@mold_Temp_Bside", data[46], DbType.Double);
            }
            Set_Parameter(cmd, "@UInj_Only_PartWt", data[47], DbType.String);
            Set_Parameter(cmd, "@UMold_Temp_Aside", data[48], DbType.String);
            Set_Parameter(cmd, "@UMold_Temp_Bside", data[49], DbType.String);
            // The modified date is stored as short date text as well, so two changes on the same
            // day look alike.
            Set_Parameter(cmd, "@fld_Modified_Date", Convert.ToDateTime(data[50]).ToShortDateString());
            // The extra fields start at 52, right after 51, which is read only at the end as the
            // number the WHERE clause matches.
            if (Convert.ToString(data[52]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_4", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_4", data[52], DbType.Double);
            }
            if (Convert.ToString(data[53]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_5", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_5", data[53], DbType.Double);
            }

            if (Convert.ToString(data[54]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_6", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Pressure_6", data[54], DbType.Double);
            }
            // Pack/hold time stages 4 to 6 come from 55 to 57, three places after pressure stages
            // 4 to 6.
            if (Convert.ToString(data[55]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_4", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_4", data[55], DbType.Double);
            }

            if (Convert.ToString(data[56]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_5", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_5", data[56], DbType.Double);
            }
            if (Convert.ToString(data[57]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_6", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Time_6", data[57], DbType.Double);
            }

            // Velocity stages 1 to 6 map one to one onto indices 58 to 63, so stage n is at 57 +
            // n; for example, stage 3 is at 60.
            if (Convert.ToString(data[58]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_1", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_1", data[58], DbType.Double);
            }


            // Each stage that is "NaN" is stored as NULL on its own, so a sheet can fill stages 1
            // and 2 and leave 3 to 6 empty.
            if (Convert.ToString(data[59]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_2", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_2", data[59], DbType.Double);
            }

            if (Convert.ToString(data[60]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_3", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_3", data[60], DbType.Double);
            }

            if (Convert.ToString(data[61]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_4", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_4", data[61], DbType.Double);
            }

            if (Convert.ToString(data[62]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_5", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_5", data[62], DbType.Double);
            }

            if (Convert.ToString(data[63]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_6", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Pack_Per_Hold_Velocity_6", data[63], DbType.Double);
            }

            // Injection velocity stages 2 to 5 sit at 64 to 67, stage n at 62 + n; stage 1 was
            // bound earlier from index 5.
            if (Convert.ToString(data[64]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Injection_Velocity_Set_2", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Injection_Velocity_Set_2", data[64], DbType.Double);
            }

            if (Convert.ToString(data[65]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Injection_Velocity_Set_3", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Injection_Velocity_Set_3", data[65], DbType.Double);
            }

            if (Convert.ToString(data[66]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Injection_Velocity_Set_4", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Injection_Velocity_Set_4", data[66], DbType.Double);
            }

            if (Convert.ToString(data[67]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Injection_Velocity_Set_5", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Injection_Velocity_Set_5", data[67], DbType.Double);
            }


            // Set injection pressure stages 2 to 5 sit at 68 to 71, stage n at 66 + n; stage 1
            // came from index 6.
            if (Convert.ToString(data[68]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Set_Injection_Pressure_2", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Set_Injection_Pressure_2", data[68], DbType.Double);
            }

            if (Convert.ToString(data[69]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Set_Injection_Pressure_3", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Set_Injection_Pressure_3", data[69], DbType.Double);
            }

            if (Convert.ToString(data[70]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Set_Injection_Pressure_4", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Set_Injection_Pressure_4", data[70], DbType.Double);
            }

            if (Convert.ToString(data[71]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Set_Injection_Pressure_5", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Set_Injection_Pressure_5", data[71], DbType.Double);
            }

            // Positions 1 to 4 are read from 72 to 75, position n at 71 + n; the name
            // fld_Possition_n must be spelled the same in qry and here.
            if (Convert.ToString(data[72]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Possition_1", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Possition_1", data[72], DbType.Double);
            }

            if (Convert.ToString(data[73]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Possition_2", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Possition_2", data[73], DbType.Double);
            }

            if (Convert.ToString(data[74]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Possition_3", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Possition_3", data[74], DbType.Double);
            }

            if (Convert.ToString(data[75]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Possition_4", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Possition_4", data[75], DbType.Double);
            }

            // Nozzle at 76 is followed by H1 to H10 at 77 to 86, so Hn is at 76 + n; for example,
            // H5 is index 81.
            if (Convert.ToString(data[76]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Nozzle", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Nozzle", data[76], DbType.Double);
            }

            // H1 at 77 is the first heater value; all ten heaters bind as Double under the same
            // NaN rule.
            if (Convert.ToString(data[77]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H1", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H1", data[77], DbType.Double);
            }

            if (Convert.ToString(data[78]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H2", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H2", data[78], DbType.Double);
            }

            if (Convert.ToString(data[79]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H3", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H3", data[79], DbType.Double);
            }

            if (Convert.ToString(data[80]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H4", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H4", data[80], DbType.Double);
            }

            if (Convert.ToString(data[81]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H5", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H5", data[81], DbType.Double);
            }

            if (Convert.ToString(data[82]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H6", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H6", data[82], DbType.Double);
            }

            if (Convert.ToString(data[83]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H7", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H7", data[83], DbType.Double);
            }

            if (Convert.ToString(data[84]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H8", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H8", data[84], DbType.Double);
            }

            if (Convert.ToString(data[85]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H9", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H9", data[85], DbType.Double);
            }

            if (Convert.ToString(data[86]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_H10", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_H10", data[86], DbType.Double);
            }

            // Decomposition distance and speed at 87 and 88 sit between the heaters and the extra
            // mold temperatures.
            if (Convert.ToString(data[87]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Decomposition_Distance", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Decomposition_Distance", data[87], DbType.Double);
            }

            if (Convert.ToString(data[88]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_Decomposition_Speed", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Decomposition_Speed", data[88], DbType.Double);
            }

            // The second and third A side mold temperatures are at 89 and 90, and the B side ones
            // at 91 and 92; the first of each came from 45 and 46.
            if (Convert.ToString(data[89]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_moldTemp_Aside_2", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_moldTemp_Aside_2", data[89], DbType.Double);
            }

            if (Convert.ToString(data[90]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_moldTemp_Aside_3", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_moldTemp_Aside_3", data[90], DbType.Double);
            }

            // B side stage 2 at 91 pairs with A side stage 2 at 89, two places earlier.
            if (Convert.ToString(data[91]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_moldTemp_Bside_2", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_moldTemp_Bside_2", data[91], DbType.Double);
            }

            if (Convert.ToString(data[92]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_moldTemp_Bside_3", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_moldTemp_Bside_3", data[92], DbType.Double);
            }

            // The mold temperature note fields pass through the same NaN check and are bound as
            // Double, so anything other than "NaN" must convert to a number or the update fails.
            if (Convert.ToString(data[93]).Equals("NaN"))
            {
                // Note 1 at 93 binds to fld_MoldTemp_Notes_1, one of the last three SET columns
                // before the WHERE clause in qry.
                Set_Parameter(cmd, "@fld_MoldTemp_Notes_1", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_MoldTemp_Notes_1", data[93], DbType.Double);
            }

            if (Convert.ToString(data[94]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_MoldTemp_Notes_2", System.DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fld_MoldTemp_Notes_2", data[94], DbType.Double);
            }

            // Index 95 is the highest one read, so any entries past it in the list are ignored.
            if (Convert.ToString(data[95]).Equals("NaN"))
            {
                Set_Parameter(cmd, "@fld_MoldTemp_Notes_3", System.DBNull.Value, DbType.Double);
            }
            else
            {
                // Note 3 at 95 is the last SET value bound; only the two WHERE parameters follow.
                Set_Parameter(cmd, "@fld_MoldTemp_Notes_3", data[95], DbType.Double);
            }
            // The WHERE parameters come last, in the order of their placeholders, as OleDb binds
            // by position. This one carries no DbType, so its type is taken from the string value.
            Set_Parameter(cmd, "@fld_Number", Convert.ToString(data[51]));
            // fld_Id must match the sheet id found above as well as the number; if either differs,
            // no row is updated and 0 is returned.
            Set_Parameter(cmd, "@fld_Id", VPSID);
            // If Transaction is null, neither update carries a transaction, and the link change
            // from cmd1 stays even when this statement fails.
            cmd.Transaction = Transaction;
            // The connection is left open after a successful update so the caller can go on using
            // the shared transaction.
            int count_row1 = cmd.ExecuteNonQuery();
                // The result counts only sheet rows that match both number and id, for example 1
                // when sheet VPSID still carries the number in data[51] and 0 when it does not;
                // the link-row count from cmd1 plays no part.
                return count_row1;
            }
            else
            {
                // Reached only with Update_Flag true and a check result other than 1, before any
                // command of this method has run.
                con.Close();
                // The check result is passed back unchanged, so a result of 0 or 2 from
                // is_Number_unique is returned as 0 or 2.
                return returnArg;
            }
        }


        /// <summary>
        /// Returns the mold number for the given key, or an empty string when no row matches or any
        /// error occurs, so the caller cannot tell a missing mold from a failure.
        /// </summary>
        public string get_MoldNumberByID(int mold_PK)
        {
            // Starting empty lets both the no-row path and the catch return an empty string.
            string s = "";
            // Open sits outside the try, so a failure to open reaches the caller instead of
            // becoming an empty string.
            if (con.State == ConnectionState.Closed) con.Open();
            try
            {
                // Only the first row read is used, even if more than one row carries this key.
                string qry3 = "SELECT fldMoldNumber from tblMoldDatabase where fldMoldIDPK=@fldMoldIDPK";
                // The command is built without a Transaction, unlike the two commands in the
                // update.
                DbCommand cmd = Get_Command(qry3);
                // The key goes in without a DbType, like the ids in the update method.
                Set_Parameter(cmd, "@fldMoldIDPK", mold_PK);

                // The reader is disposed when this block ends, so it does not stay attached to the
                // connection after this method returns.
                using (DbDataReader rs3 = cmd.ExecuteReader())
                {
                // Read returns false when no row matches, which leaves s empty.
                if (rs3.Read())
                {
                    // GetString throws on a NULL mold number; the catch below then makes that an
                    // empty string as well.
                    s = rs3.GetString(0);
                }
                }

                // Runs after the using block, so the reader is already disposed when the value is
                // returned.
                return s;
            }
            catch (Exception) 
            {
                // The exception is discarded, and s is returned as it stood when the error
                // occurred, which is empty for a failed query.
                return s;
            }
        }
        /// <summary>
        /// Deletes one row from tbl_Process_Sheet by its id; an id with no match deletes nothing
        /// and reports nothing.
        /// </summary>
        public void DeleteConvertedPPS(int  pSS_PK)
        {
            // Opens con if needed and leaves it open afterwards, like the other methods here.
            if (con.State == ConnectionState.Closed) con.Open();
            // Works on tbl_Process_Sheet and its fld_Id column, the same table and key that
            // update_VisualProcessSheet writes using VPSID.
            DbCommand cmd = Get_Command("DELETE FROM tbl_Process_Sheet WHERE fld_Id = @fld_Id");
            // Only tbl_Process_Sheet is changed; the tbl_Process_Sheet_Mold_Index row that the
            // update writes is left in place by this method.
            Set_Parameter(cmd, "@fld_Id", pSS_PK);
            // The DELETE runs through ExecuteNonQuery; the row count is not returned, and no
            // transaction is set on the command.
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Deletes a visual process sheet by fldID from tblVisualProcessSheet, a different table
        /// from the one update_VisualProcessSheet writes to.
        /// </summary>
        public void DeleteVPS(int vpsid)
        {
            // There is no try block here, so a failure to open or to delete reaches the caller.
            if (con.State == ConnectionState.Closed) con.Open();
            // The key column here is fldID, not fld_Id as in the other delete, following the
            // naming of tblVisualProcessSheet.
            DbCommand cmd = Get_Command("DELETE FROM tblVisualProcessSheet WHERE fldID = @fldID");
            // vpsid is bound without a DbType, like the keys in the other methods.
            Set_Parameter(cmd, "@fldID", vpsid);
            // The row count is dropped and no Transaction is set, as in DeleteConvertedPPS, so
            // this command does not carry Transaction.
            cmd.ExecuteNonQuery();
        }
    }

    
}
