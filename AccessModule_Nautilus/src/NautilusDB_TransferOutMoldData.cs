/*
 * Copies mold-related records from the database behind con into same-named tables on conn, one
 * record at a time. Every method follows the same pattern: open any closed connection, get a
 * reader over the source rows, open conn, run one parameterized INSERT per row read, then close
 * conn and the reader. The first three methods query con directly and keep their reader in the
 * shared readDtls field, so overlapping calls would overwrite each other's reader. The other
 * methods get their readers from separate lookup methods. Transfer_out_Material finds the material
 * key from the mold row first, and Transfer_Out_Plastic_Process calls Transfer_Out_Machine after
 * each sheet it copies.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;
using ADODB;
using ADOX;
namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        /// <summary>
        /// Copies every tblMoldSetupOperatorIQ row for the given mold whose fldType is "D". All
        /// five columns are copied as read, including fldMoldID, so each copy keeps the source mold
        /// number; con is opened if needed and is left open afterwards.
        /// </summary>
        public void TransferOut_MoldSetupOperatorIQ(int MoldNumber)
        {
            // con serves the SELECT. Checking State first reuses an already open connection,
            // because calling Open on an open OleDbConnection throws.
            if (con.State == ConnectionState.Closed)
                con.Open();
            string attType = "D";
            // The mold number is a parameter, while the type filter is a fixed literal joined into
            // the text, so only "D" rows are ever selected here.
            OleDbCommand selectCmd = new OleDbCommand("Select * from tblMoldSetupOperatorIQ where fldMoldID = @fldMoldID AND fldType = '" + attType + "'", con);
            selectCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber;
            // The reader is held in the shared readDtls field and stays open for the whole copy
            // loop, until the close at the end of the method.
            readDtls = selectCmd.ExecuteReader();
            // conn is the insert target. It is opened only after the SELECT has run, so a failing
            // query never opens it.
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            while (readDtls.Read())
            {
                // A new command is built for each row. OleDb binds these parameters by position,
                // not by name, so the Add calls below must stay in the same order as the VALUES
                // list.
                OleDbCommand InsertCmd = new OleDbCommand("INSERT INTO tblMoldSetupOperatorIQ(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);
                // Each value is passed as the object the reader returns, so a DBNull in the source
                // row is inserted as NULL.
                InsertCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                InsertCmd.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                InsertCmd.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                InsertCmd.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                InsertCmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                InsertCmd.ExecuteNonQuery();
            }
            // These closes run only when every insert succeeds; an exception inside the loop
            // leaves conn open and readDtls unclosed.
            conn.Close();
            readDtls.Close();
        }
        /// <summary>
        /// Same copy as TransferOut_MoldSetupOperatorIQ, applied to tblOtherRelatedAttachmentsIQ:
        /// only rows for this mold with fldType "D" are copied, with all five columns taken
        /// unchanged from the source.
        /// </summary>
        public void TransferOut_OtherRelatedAttachmentsIQ(int MoldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            string attType = "D";
            // The same fixed "D" filter is joined into the SQL; the mold id goes through the
            // parameter.
            OleDbCommand selectCmd = new OleDbCommand("Select * from tblOtherRelatedAttachmentsIQ where fldMoldID = @fldMoldID AND fldType = '" + attType + "'", con);
            selectCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber;
            readDtls = selectCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            // With no matching rows the loop body never runs, but conn is still opened and then
            // closed.
            while (readDtls.Read())
            {
                OleDbCommand InsertCmd = new OleDbCommand("INSERT INTO tblOtherRelatedAttachmentsIQ(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);
                InsertCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                InsertCmd.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                InsertCmd.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                InsertCmd.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                InsertCmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                InsertCmd.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
        }
        /// <summary>
        /// Copies every tblAuxillaryTable row whose fldTableIDPK matches the argument. However many
        /// rows share that key, each is copied with the same key value and its own line number and
        /// display order.
        /// </summary>
        public void TransferOut_AuxillaryTable(int TableIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand selectCmd = new OleDbCommand("Select * from tblAuxillaryTable where fldTableIDPK = @fldTableIDPK", con);
            selectCmd.Parameters.Add("@fldTableIDPK", OleDbType.Integer).Value = TableIDPK;
            readDtls = selectCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            // Each source row becomes one insert of eight columns, bound in the same order as the
            // column list.
            while (readDtls.Read())
            {
                OleDbCommand InsertCmd = new OleDbCommand("INSERT INTO tblAuxillaryTable(fldTableIDPK,fldLineNumber,fldCoolant,fldTempIn,fldTempOut,fldFlowRate,fldDiffPressure,fldDisplayOrder) VALUES(@fldTableIDPK,@fldLineNumber,@fldCoolant,@fldTempIn,@fldTempOut,@fldFlowRate,@fldDiffPressure,@fldDisplayOrder)", conn);
                // The key is taken from the row rather than from TableIDPK; the two are equal here
                // because of the WHERE filter.
                InsertCmd.Parameters.Add("@fldTableIDPK", OleDbType.Integer).Value = readDtls["fldTableIDPK"];
                InsertCmd.Parameters.Add("@fldLineNumber", OleDbType.Integer).Value = readDtls["fldLineNumber"];
                InsertCmd.Parameters.Add("@fldCoolant", OleDbType.VarChar).Value = readDtls["fldCoolant"];
                InsertCmd.Parameters.Add("@fldTempIn", OleDbType.Integer).Value = readDtls["fldTempIn"];
                InsertCmd.Parameters.Add("@fldTempOut", OleDbType.Integer).Value = readDtls["fldTempOut"];
                InsertCmd.Parameters.Add("@fldFlowRate", OleDbType.Integer).Value = readDtls["fldFlowRate"];
                InsertCmd.Parameters.Add("@fldDiffPressure", OleDbType.Integer).Value = readDtls["fldDiffPressure"];
                InsertCmd.Parameters.Add("@fldDisplayOrder", OleDbType.Integer).Value = readDtls["fldDisplayOrder"];
                InsertCmd.ExecuteNonQuery();
            }
            // As in the methods above, conn is closed and then the reader; con stays open.
            conn.Close();
            readDtls.Close();
        }
        /// <summary>
        /// Copies the parts of one mold, using the reader returned by Select_All_From_Mold_Parts
        /// for Mold_ID. Each part's MoldId is taken from the source row, not from the argument.
        /// </summary>
        public void Transfer_Out_Mold_Parts(string Mold_ID)
        {
            OleDbDataReader Read = Select_All_From_Mold_Parts(Mold_ID);
            // The reader is obtained before conn is opened, so conn is open only for the insert
            // loop.
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            while (Read.Read())
            {
                // Fourteen columns are inserted per part. Because binding is positional, the order
                // of the Add calls below must match this VALUES list exactly.
                OleDbCommand Command = new OleDbCommand("Insert into tbl_Mold_Parts (fld_Part_Num,fld_Part_Desc,fld_Num_of_Cavities,fld_Start_Cavity_Num,fld_Part_Weight,fld_Runner_Weight,fld_Num_of_Runner, fld_Part_Weight_UM, fld_Runner_Weight_UM, fld_Part_Projected_Area, fld_Runner_Projected_Area,fld_Part_Projected_Area_Unit, fld_Runner_Projected_Area_Unit, MoldId) values (@Part_Num,@Part_Desc,@Num_of_Cavities,@Start_Cavity_Num,@Part_Weight,@Runner_Weight,@Num_of_Runner, @Part_Weight_UM, @Runner_Weight_UM, @fld_Part_Projected_Area, @fld_Runner_Projected_Area,@fld_Part_Projected_Area_Unit, @fld_Runner_Projected_Area_Unit, @MoldId);", conn);
                // Part number and description are bound as WChar text, while counts and unit codes
                // are bound as Integer.
                Command.Parameters.Add("@Part_Num", OleDbType.WChar).Value = Read["fld_Part_Num"];
                Command.Parameters.Add("@Part_Desc", OleDbType.WChar).Value = Read["fld_Part_Desc"];
                Command.Parameters.Add("@Num_of_Cavities", OleDbType.Integer).Value = Read["fld_Num_of_Cavities"];
                Command.Parameters.Add("@Start_Cavity_Num", OleDbType.WChar).Value = Read["fld_Start_Cavity_Num"];
                // Part and runner weights are bound as WChar text, unlike the projected areas
                // below, which are bound as Double.
                Command.Parameters.Add("@Part_Weight", OleDbType.WChar).Value = Read["fld_Part_Weight"];
                Command.Parameters.Add("@Runner_Weight", OleDbType.WChar).Value = Read["fld_Runner_Weight"];
                Command.Parameters.Add("@Num_of_Runner", OleDbType.Integer).Value = Read["fld_Num_of_Runner"];
                Command.Parameters.Add("@Part_Weight_UM", OleDbType.Integer).Value = Read["fld_Part_Weight_UM"];
                Command.Parameters.Add("@Runner_Weight_UM", OleDbType.Integer).Value = Read["fld_Runner_Weight_UM"];
                Command.Parameters.Add("@fld_Part_Projected_Area", OleDbType.Double).Value = Read["fld_Part_Projected_Area"];
                Command.Parameters.Add("@fld_Runner_Projected_Area", OleDbType.Double).Value = Read["fld_Runner_Projected_Area"];
                Command.Parameters.Add("@fld_Part_Projected_Area_Unit", OleDbType.Integer).Value = Read["fld_Part_Projected_Area_Unit"];
                Command.Parameters.Add("@fld_Runner_Projected_Area_Unit", OleDbType.Integer).Value = Read["fld_Runner_Projected_Area_Unit"];
                // MoldId is bound as WChar, in keeping with the string Mold_ID this method
                // receives.
                Command.Parameters.Add("@MoldId", OleDbType.WChar).Value = Read["MoldId"];


                Command.ExecuteNonQuery();
            }
            // Reached only if every part inserts without error.
            conn.Close();
            Read.Close();
        }
        /// <summary>
        /// Works in two steps: it reads the mold's fldMaterialIDPK, then copies the material rows
        /// that readMaterialDtls returns for that key. Only the first mold row is used.
        /// </summary>
        public void Transfer_out_Material(int MoldId)
        {
            OleDbDataReader DBReaderMold = readMoldDtls(MoldId);
            // Starts empty. If readMoldDtls returns no row, matId stays empty and is still passed
            // to readMaterialDtls.
            string matId = "";
            if (DBReaderMold.Read())
                matId = Convert.ToString(DBReaderMold["fldMaterialIDPK"]);
            // The mold reader is closed before the material lookup, so it is not left open while
            // the material rows are read and copied.
            DBReaderMold.Close();

            OleDbDataReader MaterialRead = readMaterialDtls(matId);

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            // Each material row found is copied as one insert into tblMaterialDatabase.
            while (MaterialRead.Read())
            {
                // Twenty-four columns are inserted: ten temperature and time values with their ten
                // unit columns, plus id, resin, manufacturer and specific gravity. fldMaterialIDPK
                // is not among them.
                OleDbCommand Command = new OleDbCommand("INSERT INTO tblMaterialDatabase(fldMaterialID,fldBaseResin,fldManufacturer,fldSpecificGravity,fldMinMeltTemp,fldMaxMeltTemp,fldAvgMeltTemp,fldMinMoldTemp,fldMaxMoldTemp,fldAvgMoldTemp,fldDryingTemp,fldDryingTimeMin,fldDryingTimeMax,fldMaxResidenceTime,fldMinMeltTempUnit,fldMaxMeltTempUnit,fldAvgMeltTempUnit,fldMinMoldTempUnit,fldMaxMoldTempUnit,fldAvgMoldTempUnit,fldDryingTempUnit,fldDryingTimeMinUnit,fldDryingTimeMaxUnit,fldMaxResidenceTimeUnit) VALUES(@fldMaterialID,@fldBaseResin,@fldManufacturer,@fldSpecificGravity,@fldMinMeltTemp,@fldMaxMeltTemp,@fldAvgMeltTemp,@fldMinMoldTemp,@fldMaxMoldTemp,@fldAvgMoldTemp,@fldDryingTemp,@fldDryingTimeMin,@fldDryingTimeMax,@fldMaxResidenceTime,@fldMinMeltTempUnit,@fldMaxMeltTempUnit,@fldAvgMeltTempUnit,@fldMinMoldTempUnit,@fldMaxMoldTempUnit,@fldAvgMoldTempUnit,@fldDryingTempUnit,@fldDryingTimeMinUnit,@fldDryingTimeMaxUnit,@fldMaxResidenceTimeUnit)", conn);
                Command.Parameters.Add("@fldMaterialID", OleDbType.VarChar).Value = MaterialRead["fldMaterialID"];
                Command.Parameters.Add("@fldBaseResin", OleDbType.VarChar).Value = MaterialRead["fldBaseResin"];
                Command.Parameters.Add("@fldManufacturer", OleDbType.VarChar).Value = MaterialRead["fldManufacturer"];
                // Specific gravity and all temperature and time values are bound as Double.
                Command.Parameters.Add("@fldSpecificGravity", OleDbType.Double).Value = MaterialRead["fldSpecificGravity"];
                Command.Parameters.Add("@fldMinMeltTemp", OleDbType.Double).Value = MaterialRead["fldMinMeltTemp"];
                Command.Parameters.Add("@fldMaxMeltTemp", OleDbType.Double).Value = MaterialRead["fldMaxMeltTemp"];
                Command.Parameters.Add("@fldAvgMeltTemp", OleDbType.Double).Value = MaterialRead["fldAvgMeltTemp"];
                Command.Parameters.Add("@fldMinMoldTemp", OleDbType.Double).Value = MaterialRead["fldMinMoldTemp"];
                Command.Parameters.Add("@fldMaxMoldTemp", OleDbType.Double).Value = MaterialRead["fldMaxMoldTemp"];
                Command.Parameters.Add("@fldAvgMoldTemp", OleDbType.Double).Value = MaterialRead["fldAvgMoldTemp"];
                Command.Parameters.Add("@fldDryingTemp", OleDbType.Double).Value = MaterialRead["fldDryingTemp"];
                Command.Parameters.Add("@fldDryingTimeMin", OleDbType.Double).Value = MaterialRead["fldDryingTimeMin"];
                Command.Parameters.Add("@fldDryingTimeMax", OleDbType.Double).Value = MaterialRead["fldDryingTimeMax"];
                Command.Parameters.Add("@fldMaxResidenceTime", OleDbType.Double).Value = MaterialRead["fldMaxResidenceTime"];
                // The unit columns follow in the same order as their values above, so each unit
                // stays paired with its value under positional binding.
                Command.Parameters.Add("@fldMinMeltTempUnit", OleDbType.VarChar).Value = MaterialRead["fldMinMeltTempUnit"];
                Command.Parameters.Add("@fldMaxMeltTempUnit", OleDbType.VarChar).Value = MaterialRead["fldMaxMeltTempUnit"];
                Command.Parameters.Add("@fldAvgMeltTempUnit", OleDbType.VarChar).Value = MaterialRead["fldAvgMeltTempUnit"];
                Command.Parameters.Add("@fldMinMoldTempUnit", OleDbType.VarChar).Value = MaterialRead["fldMinMoldTempUnit"];
                Command.Parameters.Add("@fldMaxMoldTempUnit", OleDbType.VarChar).Value = MaterialRead["fldMaxMoldTempUnit"];
                Command.Parameters.Add("@fldAvgMoldTempUnit", OleDbType.VarChar).Value = MaterialRead["fldAvgMoldTempUnit"];
                Command.Parameters.Add("@fldDryingTempUnit", OleDbType.VarChar).Value = MaterialRead["fldDryingTempUnit"];
                Command.Parameters.Add("@fldDryingTimeMinUnit", OleDbType.VarChar).Value = MaterialRead["fldDryingTimeMinUnit"];
                Command.Parameters.Add("@fldDryingTimeMaxUnit", OleDbType.VarChar).Value = MaterialRead["fldDryingTimeMaxUnit"];
                Command.Parameters.Add("@fldMaxResidenceTimeUnit", OleDbType.VarChar).Value = MaterialRead["fldMaxResidenceTimeUnit"];

                Command.ExecuteNonQuery();
            }
            conn.Close();
            MaterialRead.Close();
        }
        /// <summary>
        /// Copies each process sheet that readProcessSheet returns for Mold. After each sheet is
        /// inserted, it copies that sheet's machine data through Transfer_Out_Machine.
        /// </summary>
        public void Transfer_Out_Plastic_Process(string Mold)
        {
            // Set again from each row before it is used, so the starting 0 is never passed on.
            int Process_Sheet_Id = 0;
            OleDbDataReader Read = readProcessSheet(Mold);

            if (conn.State == ConnectionState.Closed) conn.Open();

            while (Read.Read())
            {
                // Forty-six columns are inserted. The source fld_Id is not among them; it is read
                // only so it can be handed to Transfer_Out_Machine.
                OleDbCommand Command = new OleDbCommand("Insert into tbl_Process_Sheet(fld_Number,fld_Shot_Size,fld_Transfer_Position,fld_Obtained_Cushion, fld_Fill_Time,fld_Injection_Velocity_Set,fld_Set_Injection_Pressure,fld_Actual_Peak_Injection_Pressure,fld_Pack_Pressure,fld_Hold_Pressure, fld_Pack_Per_Hold_Pressure_2,fld_Pack_Time,fld_Hold_Time,fld_Pack_Per_Hold_Time_2,fld_Screw_Recovery_Speed_rpm,fld_Back_Pressure,fld_Melt_Temperature,fld_Cooling_Time,fld_Shot_Size_Unit,fld_Transfer_Position_Unit,fld_Obtained_Cushion_Unit,fld_Fill_Time_Unit,fld_Injection_Velocity_Set_Unit, fld_Set_Injection_Pressure_Unit,fld_Actual_Peak_Injection_Pressure_Unit,fld_Pack_Pressure_Unit,fld_Hold_Pressure_Unit,fld_Pack_Per_Hold_Pressure_2_Unit,fld_Pack_Time_Unit, fld_Hold_Time_Unit,fld_Pack_Per_Hold_Time_2_Unit,fld_Screw_Recovery_Speed_rpm_Unit,fld_Back_Pressure_Unit,fld_Melt_Temperature_Unit,fld_Cooling_Time_Unit,fld_Cycle_Time,fld_Cycle_Time_Unit,fld_User,fld_Notes,fld_Date,fld_injOnly_Part_Wt,fld_moldTemp_Aside,fld_moldTemp_Bside,fld_injOnly_Part_Wt_Unit,fld_moldTemp_Aside_Unit,fld_moldTemp_Bside_Unit) values(@Number,@shot_Size,@transfer_Pos,@obt_Cushion,@fill_Time,@inj_VelSet, @set_InjPress,@ackPeakInjPress,@packPress,@holdPress,@PackHoldPress,@packTime,@HoldTime,@PackHoldTime,@screwRecovSpeed,@backPress,@meltTemp,@coolTime,@UShotSize,@UTransferPos,@UObtCushion,@UFillTime,@UInjVelSet,@USetInjPress,@UAckPeakInjPress,@UPackPress,@UHoldPress,@UpackHoldPress,@UPackTime,@UHoldTime,@UPackHoldTime,@UScrewRecov,@UBackPress,@UMeltTemp,@UCoolTime,@CycleTime,@UCycleTime,@user,@notes,@date,@inj_Only_PartWt,@mold_Temp_Aside,@mold_Temp_Bside,@UInj_Only_PartWt,@UMold_Temp_Aside,@UMold_Temp_Bside)", conn);
                // Convert.ToInt32 throws on DBNull, so a row without fld_Id stops the transfer
                // before that row is inserted.
                Process_Sheet_Id = Convert.ToInt32(Read["fld_Id"]);
                // The parameter order follows the VALUES list: numeric values first, then their
                // units, then cycle time, user, notes, date and the part-weight and
                // mold-temperature fields.
                Command.Parameters.Add("@Number", OleDbType.WChar).Value = Read["fld_Number"];
                Command.Parameters.Add("@shot_Size", OleDbType.Double).Value = Read["fld_Shot_Size"];
                Command.Parameters.Add("@transfer_Pos", OleDbType.Double).Value = Read["fld_Transfer_Position"];
                Command.Parameters.Add("@obt_Cushion", OleDbType.Double).Value = Read["fld_Obtained_Cushion"];
                Command.Parameters.Add("@fill_Time", OleDbType.Double).Value = Read["fld_Fill_Time"];
                Command.Parameters.Add("@inj_VelSet", OleDbType.Double).Value = Read["fld_Injection_Velocity_Set"];
                Command.Parameters.Add("@set_InjPress", OleDbType.Double).Value = Read["fld_Set_Injection_Pressure"];
                Command.Parameters.Add("@ackPeakInjPress", OleDbType.Double).Value = Read["fld_Actual_Peak_Injection_Pressure"];
                Command.Parameters.Add("@packPress", OleDbType.Double).Value = Read["fld_Pack_Pressure"];
                Command.Parameters.Add("@holdPress", OleDbType.Double).Value = Read["fld_Hold_Pressure"];
                Command.Parameters.Add("@PackHoldPress", OleDbType.Double).Value = Read["fld_Pack_Per_Hold_Pressure_2"];
                Command.Parameters.Add("@packTime", OleDbType.Double).Value = Read["fld_Pack_Time"];
                Command.Parameters.Add("@HoldTime", OleDbType.Double).Value = Read["fld_Hold_Time"];
                Command.Parameters.Add("@PackHoldTime", OleDbType.Double).Value = Read["fld_Pack_Per_Hold_Time_2"];
                Command.Parameters.Add("@screwRecovSpeed", OleDbType.Double).Value = Read["fld_Screw_Recovery_Speed_rpm"];
                Command.Parameters.Add("@backPress", OleDbType.Double).Value = Read["fld_Back_Pressure"];
                Command.Parameters.Add("@meltTemp", OleDbType.Double).Value = Read["fld_Melt_Temperature"];
                Command.Parameters.Add("@coolTime", OleDbType.Double).Value = Read["fld_Cooling_Time"];
                // The unit columns are bound as WChar text, in the same order as the numeric
                // values they describe.
                Command.Parameters.Add("@UShotSize", OleDbType.WChar).Value = Read["fld_Shot_Size_Unit"];
                Command.Parameters.Add("@UTransferPos", OleDbType.WChar).Value = Read["fld_Transfer_Position_Unit"];
                Command.Parameters.Add("@UObtCushion", OleDbType.WChar).Value = Read["fld_Obtained_Cushion_Unit"];
                Command.Parameters.Add("@UFillTime", OleDbType.WChar).Value = Read["fld_Fill_Time_Unit"];
                Command.Parameters.Add("@UInjVelSet", OleDbType.WChar).Value = Read["fld_Injection_Velocity_Set_Unit"];
                Command.Parameters.Add("@USetInjPress", OleDbType.WChar).Value = Read["fld_Set_Injection_Pressure_Unit"];
                Command.Parameters.Add("@UAckPeakInjPress", OleDbType.WChar).Value = Read["fld_Actual_Peak_Injection_Pressure_Unit"];
                Command.Parameters.Add("@UPackPress", OleDbType.WChar).Value = Read["fld_Pack_Pressure_Unit"];
                Command.Parameters.Add("@UHoldPress", OleDbType.WChar).Value = Read["fld_Hold_Pressure_Unit"];
                Command.Parameters.Add("@UpackHoldPress", OleDbType.WChar).Value = Read["fld_Pack_Per_Hold_Pressure_2_Unit"];
                Command.Parameters.Add("@UPackTime", OleDbType.WChar).Value = Read["fld_Pack_Time_Unit"];
                Command.Parameters.Add("@UHoldTime", OleDbType.WChar).Value = Read["fld_Hold_Time_Unit"];
                Command.Parameters.Add("@UPackHoldTime", OleDbType.WChar).Value = Read["fld_Pack_Per_Hold_Time_2_Unit"];
                Command.Parameters.Add("@UScrewRecov", OleDbType.WChar).Value = Read["fld_Screw_Recovery_Speed_rpm_Unit"];
                Command.Parameters.Add("@UBackPress", OleDbType.WChar).Value = Read["fld_Back_Pressure_Unit"];
                Command.Parameters.Add("@UMeltTemp", OleDbType.WChar).Value = Read["fld_Melt_Temperature_Unit"];
                Command.Parameters.Add("@UCoolTime", OleDbType.WChar).Value = Read["fld_Cooling_Time_Unit"];
                Command.Parameters.Add("@CycleTime", OleDbType.Double).Value = Read["fld_Cycle_Time"];
                Command.Parameters.Add("@UCycleTime", OleDbType.WChar).Value = Read["fld_Cycle_Time_Unit"];
                Command.Parameters.Add("@user", OleDbType.WChar).Value = Read["fld_User"];
                Command.Parameters.Add("@notes", OleDbType.WChar).Value = Read["fld_Notes"];
                // The sheet date is bound as OleDbType.Date. The values that follow, added later
                // in the column list, come after it in the same order.
                Command.Parameters.Add("@date", OleDbType.Date).Value = Read["fld_Date"];
                Command.Parameters.Add("@inj_Only_PartWt", OleDbType.Double).Value = Read["fld_injOnly_Part_Wt"];
                Command.Parameters.Add("@mold_Temp_Aside", OleDbType.Double).Value = Read["fld_moldTemp_Aside"];
                Command.Parameters.Add("@mold_Temp_Bside", OleDbType.Double).Value = Read["fld_moldTemp_Bside"];
                Command.Parameters.Add("@UInj_Only_PartWt", OleDbType.WChar).Value = Read["fld_injOnly_Part_Wt_Unit"];
                Command.Parameters.Add("@UMold_Temp_Aside", OleDbType.WChar).Value = Read["fld_moldTemp_Aside_Unit"];
                Command.Parameters.Add("@UMold_Temp_Bside", OleDbType.WChar).Value = Read["fld_moldTemp_Bside_Unit"];
                Command.ExecuteNonQuery();

                // Called only after the sheet's insert has succeeded, with the source sheet id
                // rather than any id from the target. conn must still be open when this returns,
                // because the next row's insert uses it.
                Transfer_Out_Machine(Process_Sheet_Id);

            }
            // Closed only after every sheet and its machine transfer have finished.
            conn.Close();
            Read.Close();
        }
    }
}
