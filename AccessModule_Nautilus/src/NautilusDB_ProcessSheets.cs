/*
 * Stores process-sheet records in an OLE DB database and reads them back; a sheet row in
 * tbl_Process_Sheet is linked to a mold and a machine by a row in tbl_Process_Sheet_Mold_Index. An
 * insert writes the sheet row first. It then reads that row's id back as the largest fld_Id for
 * the sheet number, resolves the mold and machine ids, and writes the link row with the next row
 * order. The read methods join the sheet, link, machine and mold tables and filter by mold number,
 * sheet number or sheet id, and delete_DataFrom_Process_sheet removes a sheet row and then its
 * link rows. Apart from disp_obt_cush, which opens its own connection, the methods run on the
 * class's shared connection con and open it when it is closed. Several of them return an open
 * reader, often also kept in the readDtls field, and leave con open, so the caller must close that
 * reader.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using System.Collections;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        /// <summary>
        /// Reads data by position. Index 0 is the sheet number, 1–18 are numeric settings, 19–36
        /// are their unit strings in the same order, 37 and 38 are cycle time and its unit, 39 is
        /// the machine number, 40 the mold number, 41 the user, 42 the notes, 43 the date, 44–46
        /// more numbers, 47–49 their units and 50 the modified date. The list needs at least 51
        /// elements. The return value is whatever is_Number_unique gave; the rows are written only
        /// when that value is 1.
        /// </summary>
        public int insert_IntoProcessSheet(ArrayList data)
        {

            //moldNo will be in data[40]
            //MachineNo will be in data[39]
            //userid will be in data[41]

            string s = Convert.ToString(data[0]);

            // Called with the sheet number and the mold number from index 40. The result is
            // returned unchanged on both branches, so callers see exactly this code.
            int exec_result = is_Number_unique(s,Convert.ToString(data[40]));

            if (exec_result == 1)
            {
                // Opens the shared connection only when it is closed, so a connection that is
                // already open is reused as it is.
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // OleDb binds these @names by position, not by name. Each Parameters.Add below
                // must therefore follow this placeholder order exactly; swapping two adds would
                // swap two columns without any error.
                const string sqlinsert_InProcess = "Insert into tbl_Process_Sheet(" +
                    "fld_Number" +
                    ",fld_Shot_Size" +
                    ",fld_Transfer_Position" +
                    ",fld_Obtained_Cushion, " +
                    "fld_Fill_Time" +
                    ",fld_Injection_Velocity_Set" +
                    ",fld_Set_Injection_Pressure" +
                    ",fld_Actual_Peak_Injection_Pressure" +
                    ",fld_Pack_Pressure" +
                    ",fld_Hold_Pressure" +
                    ",fld_Pack_Per_Hold_Pressure_2" +
                    ",fld_Pack_Time" +
                    ",fld_Hold_Time" +
                    ",fld_Pack_Per_Hold_Time_2" +
                    ",fld_Screw_Recovery_Speed_rpm" +
                    ",fld_Screw_Rotation_Time" +
                    ",fld_Back_Pressure" +
                    ",fld_Melt_Temperature" +
                    ",fld_Cooling_Time" +
                    ",fld_Shot_Size_Unit" +
                    ",fld_Transfer_Position_Unit" +
                    ",fld_Obtained_Cushion_Unit" +
                    ",fld_Fill_Time_Unit" +
                    ",fld_Injection_Velocity_Set_Unit, " +
                    "fld_Set_Injection_Pressure_Unit" +
                    ",fld_Actual_Peak_Injection_Pressure_Unit" +
                    ",fld_Pack_Pressure_Unit" +
                    ",fld_Hold_Pressure_Unit" +
                    ",fld_Pack_Per_Hold_Pressure_2_Unit" +
                    ",fld_Pack_Time_Unit" +
                    ", fld_Hold_Time_Unit" +
                    ",fld_Pack_Per_Hold_Time_2_Unit" +
                    ",fld_Screw_Recovery_Speed_rpm_Unit" +
                    ",fld_Screw_Rotation_Time_Unit" +
                    ",fld_Back_Pressure_Unit" +
                    ",fld_Melt_Temperature_Unit" +
                    ",fld_Cooling_Time_Unit" +
                    ",fld_Cycle_Time" +
                    ",fld_Cycle_Time_Unit" +
                    ",fld_User" +
                    ",fld_Notes" +
                    ",fld_Date" +
                    ",fld_injOnly_Part_Wt" +
                    ",fld_moldTemp_Aside" +
                    ",fld_moldTemp_Bside" +
                    ",fld_injOnly_Part_Wt_Unit" +
                    ",fld_moldTemp_Aside_Unit" +
                    ",fld_moldTemp_Bside_Unit" +
                    ",fld_Modified_Date" +
                    ") values(" +
                    "@Number" +
                    ",@shot_Size" +
                    ",@transfer_Pos" +
                    ",@obt_Cushion" +
                    ",@fill_Time" +
                    ",@inj_VelSet," +
                    " @set_InjPress" +
                    ",@ackPeakInjPress" +
                    ",@packPress" +
                    ",@holdPress" +
                    ",@PackHoldPress" +
                    ",@packTime" +
                    ",@HoldTime" +
                    ",@PackHoldTime" +
                    ",@screwRecovSpeed" +
                    ",@Screw_Rotation_Time" +
                    ",@backPress" +
                    ",@meltTemp" +
                    ",@coolTime" +
                    ",@UShotSize" +
                    ",@UTransferPos" +
                    ",@UObtCushion" +
                    ",@UFillTime" +
                    ",@UInjVelSet," +
                    "@USetInjPress" +
                    ",@UAckPeakInjPress" +
                    ",@UPackPress" +
                    ",@UHoldPress" +
                    ",@UpackHoldPress" +
                    ",@UPackTime" +
                    ",@UHoldTime" +
                    ",@UPackHoldTime" +
                    ",@UScrewRecov" +
                    ",@Screw_Rotation_Time_Units" +
                    ",@UBackPress" +
                    ",@UMeltTemp" +
                    ",@UCoolTime" +
                    ",@CycleTime" +
                    ",@UCycleTime" +
                    ",@user" +
                    ",@notes" +
                    ",@date" +
                    ",@inj_Only_PartWt" +
                    ",@mold_Temp_Aside" +
                    ",@mold_Temp_Bside" +
                    ",@UInj_Only_PartWt" +
                    ",@UMold_Temp_Aside" +
                    ",@UMold_Temp_Bside" +
                    ",@fld_Modified_Date" +
                    ")";

                OleDbCommand cmdinsert_InProcess = new OleDbCommand(sqlinsert_InProcess, con);

                // The sheet number is sent as text. It is the first placeholder, so this must be
                // the first parameter added.
                cmdinsert_InProcess.Parameters.Add("@Number", OleDbType.WChar).Value = data[0];

                // A value whose string form is "NaN" (for example double.NaN, or the string "NaN")
                // is stored as NULL. Any other value goes to the provider as a Double parameter.
                // The same rule repeats for each numeric field below.
                if (Convert.ToString(data[1]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@shot_Size", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@shot_Size", OleDbType.Double).Value = data[1];

                if (Convert.ToString(data[2]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@transfer_Pos", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@transfer_Pos", OleDbType.Double).Value = data[2];

                if (Convert.ToString(data[3]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@obt_Cushion", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@obt_Cushion", OleDbType.Double).Value = data[3];

                if (Convert.ToString(data[4]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@fill_Time", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@fill_Time", OleDbType.Double).Value = data[4];

                if (Convert.ToString(data[5]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@inj_VelSet", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@inj_VelSet", OleDbType.Double).Value = data[5];

                if (Convert.ToString(data[6]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@set_InjPress", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@set_InjPress", OleDbType.Double).Value = data[6];

                if (Convert.ToString(data[7]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@ackPeakInjPress", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@ackPeakInjPress", OleDbType.Double).Value = data[7];

                if (Convert.ToString(data[8]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@packPress", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@packPress", OleDbType.Double).Value = data[8];

                if (Convert.ToString(data[9]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@holdPress", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@holdPress", OleDbType.Double).Value = data[9];

                if (Convert.ToString(data[10]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@PackHoldPress", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@PackHoldPress", OleDbType.Double).Value = data[10];

                if (Convert.ToString(data[11]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@packTime", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@packTime", OleDbType.Double).Value = data[11];

                if (Convert.ToString(data[12]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@HoldTime", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@HoldTime", OleDbType.Double).Value = data[12];

                if (Convert.ToString(data[13]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@PackHoldTime", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@PackHoldTime", OleDbType.Double).Value = data[13];

                if (Convert.ToString(data[14]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@screwRecovSpeed", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@screwRecovSpeed", OleDbType.Double).Value = data[14];

                // Index 15 fills fld_Screw_Rotation_Time. It sits between screw recovery speed and
                // back pressure, both in the column list and in the data list, and its unit comes
                // from index 33.
                if (Convert.ToString(data[15]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@Screw_Rotation_Time", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@Screw_Rotation_Time", OleDbType.Double).Value = data[15];

                if (Convert.ToString(data[16]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@backPress", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@backPress", OleDbType.Double).Value = data[16];

                if (Convert.ToString(data[17]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@meltTemp", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@meltTemp", OleDbType.Double).Value = data[17];

                if (Convert.ToString(data[18]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@coolTime", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@coolTime", OleDbType.Double).Value = data[18];

                // The unit strings at 19–36 are passed with no NaN check. They follow the numeric
                // values' order, so data[19] goes with data[1] and data[36] with data[18].
                cmdinsert_InProcess.Parameters.Add("@UShotSize", OleDbType.WChar).Value = data[19];
                cmdinsert_InProcess.Parameters.Add("@UTransferPos", OleDbType.WChar).Value = data[20];
                cmdinsert_InProcess.Parameters.Add("@UObtCushion", OleDbType.WChar).Value = data[21];
                cmdinsert_InProcess.Parameters.Add("@UFillTime", OleDbType.WChar).Value = data[22];
                cmdinsert_InProcess.Parameters.Add("@UInjVelSet", OleDbType.WChar).Value = data[23];
                cmdinsert_InProcess.Parameters.Add("@USetInjPress", OleDbType.WChar).Value = data[24];
                cmdinsert_InProcess.Parameters.Add("@UAckPeakInjPress", OleDbType.WChar).Value = data[25];
                cmdinsert_InProcess.Parameters.Add("@UPackPress", OleDbType.WChar).Value = data[26];
                cmdinsert_InProcess.Parameters.Add("@UHoldPress", OleDbType.WChar).Value = data[27];
                cmdinsert_InProcess.Parameters.Add("@UpackHoldPress", OleDbType.WChar).Value = data[28];
                cmdinsert_InProcess.Parameters.Add("@UPackTime", OleDbType.WChar).Value = data[29];
                cmdinsert_InProcess.Parameters.Add("@UHoldTime", OleDbType.WChar).Value = data[30];
                cmdinsert_InProcess.Parameters.Add("@UPackHoldTime", OleDbType.WChar).Value = data[31];
                cmdinsert_InProcess.Parameters.Add("@UScrewRecov", OleDbType.WChar).Value = data[32];
                cmdinsert_InProcess.Parameters.Add("@Screw_Rotation_Time_Units", OleDbType.WChar).Value = data[33];
                cmdinsert_InProcess.Parameters.Add("@UBackPress", OleDbType.WChar).Value = data[34];
                cmdinsert_InProcess.Parameters.Add("@UMeltTemp", OleDbType.WChar).Value = data[35];
                cmdinsert_InProcess.Parameters.Add("@UCoolTime", OleDbType.WChar).Value = data[36];

                // Cycle time at index 37 comes after the unit block in both the data list and the
                // column list, and it gets the same NaN-to-NULL rule.
                if (Convert.ToString(data[37]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@CycleTime", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@CycleTime", OleDbType.Double).Value = data[37];

                // Indices 39 and 40 are skipped here. They are not columns of the sheet row and
                // are used only to build the link row below.
                cmdinsert_InProcess.Parameters.Add("@UCycleTime", OleDbType.WChar).Value = data[38];
                cmdinsert_InProcess.Parameters.Add("@user", OleDbType.WChar).Value = data[41];
                cmdinsert_InProcess.Parameters.Add("@notes", OleDbType.WChar).Value = data[42];

                // The date is turned into text by the current culture's short date pattern, so the
                // time of day is dropped and the stored text depends on the machine's regional
                // settings.
                cmdinsert_InProcess.Parameters.AddWithValue("@date", Convert.ToDateTime(data[43]).ToShortDateString());

                // Indices 44–46 are numeric values added after the date, again with NULL for
                // "NaN". Their units at 47–49 follow the same order.
                if (Convert.ToString(data[44]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@inj_Only_PartWt", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@inj_Only_PartWt", OleDbType.Double).Value = data[44];

                if (Convert.ToString(data[45]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@mold_Temp_Aside", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@mold_Temp_Aside", OleDbType.Double).Value = data[45];

                if (Convert.ToString(data[46]).Equals("NaN"))
                    cmdinsert_InProcess.Parameters.Add("@mold_Temp_Bside", OleDbType.Double).Value = DBNull.Value;
                else
                    cmdinsert_InProcess.Parameters.Add("@mold_Temp_Bside", OleDbType.Double).Value = data[46];

                cmdinsert_InProcess.Parameters.Add("@UInj_Only_PartWt", OleDbType.WChar).Value = data[47];

                cmdinsert_InProcess.Parameters.Add("@UMold_Temp_Aside", OleDbType.WChar).Value = data[48];
                cmdinsert_InProcess.Parameters.Add("@UMold_Temp_Bside", OleDbType.WChar).Value = data[49];
                // The modified date is stored the same way as fld_Date. readProcessSheet_by_DESC
                // sorts on this column.
                cmdinsert_InProcess.Parameters.AddWithValue("@fld_Modified_Date", Convert.ToDateTime(data[50]).ToShortDateString());

                // The sheet row has to be written before its fld_Id can be read back and used in
                // the link row.
                cmdinsert_InProcess.ExecuteNonQuery();

                // Read id of the row just inserted in tbl_Process_sheet .
                int moldId = GetMoldID(Convert.ToString(data[40]));

                // The new row's id is taken as the largest fld_Id among rows with this sheet
                // number. For example, if rows with this number have ids 4 and 9 after the insert,
                // then 9 is linked.
                OleDbCommand cmd_MaxId = new OleDbCommand("select Max(fld_Id) from tbl_Process_Sheet where fld_Number = @fld_Number", con);
                cmd_MaxId.Parameters.AddWithValue("@fld_Number", Convert.ToString(data[0]));

                OleDbDataReader read_MaxID = cmd_MaxId.ExecuteReader();
                int Max_Id = 0;

                // An aggregate query returns a single row, and its first column is read as a
                // 32-bit integer into Max_Id.
                if (read_MaxID.Read())
                {
                    Max_Id = read_MaxID.GetInt32(0);
                }
                // The reader is closed here because the following commands run on the same
                // connection.
                read_MaxID.Close();

                string machineno = Convert.ToString(data[39]);

                // The machine number from index 39 is turned into the id that the link table
                // stores.
                int machineId = get_MachineId(machineno);

                // This counts row orders across the whole link table, not only for this mold or
                // machine, so row order is a sequence for the whole table.
                string con_sql = "select Count(fld_Row_Order) from tbl_Process_Sheet_Mold_Index";

                OleDbCommand cmd_con_sql = new OleDbCommand(con_sql, con);

                int count_sql = 0;
                // count_sql stays 0 when the scalar is DBNull. Otherwise the query runs again to
                // read the value.
                if (!cmd_con_sql.ExecuteScalar().Equals(DBNull.Value))
                    count_sql = Convert.ToInt32(cmd_con_sql.ExecuteScalar());

                int RowOrder;

                // The new row order is one more than the largest in the table. For example,
                // existing orders 1, 2 and 5 give 6. An empty table (count 0) gives 1.
                if (count_sql >= 1)
                {
                    String cmd_getLastOrder = "select Max(fld_Row_Order) from tbl_Process_Sheet_Mold_Index ";
                    OleDbCommand lastRowOrderCmd = new OleDbCommand(cmd_getLastOrder, con);
                    int lastRowNo = 0;
                    if (!lastRowOrderCmd.ExecuteScalar().Equals(DBNull.Value))
                        lastRowNo = Convert.ToInt32(lastRowOrderCmd.ExecuteScalar());

                    RowOrder = lastRowNo + 1;
                }
                else
                {
                    RowOrder = 1;

                }

                // The below code will insert data in a new row in the junction table.

                string sqlInsert_IntotblJunctionTable = "insert into tbl_Process_Sheet_Mold_Index(fld_Process_Sheet_Id,fld_Mold_Id,fld_Machine_Id,fld_Row_Order) values(@pid,@moldId,@machineId,@rowOrder)";
                // Parameters are added in the placeholder order pid, moldId, machineId, rowOrder,
                // because binding is by position.
                OleDbCommand cmdInsert_IntotblJunctionTable = new OleDbCommand(sqlInsert_IntotblJunctionTable, con);

                cmdInsert_IntotblJunctionTable.Parameters.Add("@pid", OleDbType.Integer).Value = Max_Id;
                cmdInsert_IntotblJunctionTable.Parameters.Add("@moldId", OleDbType.Integer).Value = moldId;
                cmdInsert_IntotblJunctionTable.Parameters.Add("@machineId", OleDbType.Integer).Value = machineId;
                cmdInsert_IntotblJunctionTable.Parameters.Add("@rowOrder", OleDbType.Integer).Value = RowOrder;

                cmdInsert_IntotblJunctionTable.ExecuteNonQuery();
                // The connection is closed only on this path. The reader opened above on the shared
                // con is closed before the link row is written.
                con.Close();

                // This is reached only after both inserts have run, so the value returned here is
                // 1.
                return exec_result;
            }
            else
            {
                // The connection is closed here even if it was already open when the method began.
                con.Close();
                return exec_result;
            }
        }

        /// <summary>
        /// The WHERE conditions join mold, sheet, machine and link rows, so a sheet is returned
        /// only when it has a link row whose mold and machine both exist. The extra columns after *
        /// repeat three machine columns. The reader is kept in readDtls and is still open on con
        /// when returned.
        /// </summary>
        public OleDbDataReader readProcessSheet(string moldNumber)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            const string query = "select *,fldMachineNumber,fldScrewDiameter,fldIntensificationRatio " +
                                 "FROM tblMoldDatabase,tbl_Process_Sheet,tblMachineDatabase,tbl_Process_Sheet_Mold_Index " +
                                 "where tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and " +
                                 "tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and " +
                                 "tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK " +
                                 "and fldMoldNumber= @fldMoldNumber ;";

            OleDbCommand readCmd = new OleDbCommand(query, con);
            readCmd.Parameters.AddWithValue("@fldMoldNumber", moldNumber);
            readDtls = readCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Same join and filter as readProcessSheet, but rows come back ordered by
        /// fld_Modified_Date descending. The reader again stays open and is also stored in
        /// readDtls.
        /// </summary>
        public OleDbDataReader readProcessSheet_by_DESC(string moldNumber)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            const string query = "select *,fldMachineNumber,fldScrewDiameter,fldIntensificationRatio " +
                                 "FROM tblMoldDatabase,tbl_Process_Sheet,tblMachineDatabase,tbl_Process_Sheet_Mold_Index " +
                                 "where tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and " +
                                 "tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and " +
                                 "tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK" +
                                 " and fldMoldNumber= @fldMoldNumber ORDER BY fld_Modified_Date DESC";

            OleDbCommand readCmd = new OleDbCommand(query, con);
            readCmd.Parameters.AddWithValue("@fldMoldNumber", moldNumber);
            readDtls = readCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Matches one sheet by both number and id. The mold table is not joined, so no mold
        /// condition applies, and a sheet without a link row or machine row returns nothing.
        /// Parameters are added in the order they appear in the query.
        /// </summary>
        public OleDbDataReader readData_forProcessSheet(string fldNumber, int Process_Sheet_ID)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            string query = "select *,fldScrewDiameter,fldScrewDiameterUnit,fldIntensificationRatio " +
                           "from tbl_Process_Sheet,tblMachineDatabase,tbl_Process_Sheet_Mold_Index " +
                           "where fld_Number = @fld_Number and tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK " +
                           "and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and fld_Id = @fld_Id";

            OleDbCommand readCmd = new OleDbCommand(query, con);
            readCmd.Parameters.AddWithValue("@fld_Number", fldNumber);
            readCmd.Parameters.AddWithValue("@fld_Id", Process_Sheet_ID);

            readDtls = readCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Reads sheet rows only, with no join, so sheets are found by number whether or not they
        /// are linked to a machine.
        /// </summary>
        public OleDbDataReader readData_forAllMachines(string fldNumber)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            string query = "select * from tbl_Process_Sheet where fld_Number = @fld_Number";
            OleDbCommand readCmd = new OleDbCommand(query, con);
            readCmd.Parameters.AddWithValue("@fld_Number", fldNumber);
            readDtls = readCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Runs the same query as readData_forAllMachines. The reader is returned open and stored
        /// in readDtls.
        /// </summary>
        public OleDbDataReader readUnits_forProcessSheet(string fldNumber)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            string query = "select * from tbl_Process_Sheet where fld_Number = @fld_Number";

            OleDbCommand readCmd = new OleDbCommand(query, con);
            readCmd.Parameters.AddWithValue("@fld_Number", fldNumber);
            readDtls = readCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns the machine id of the first linked sheet with this number, or 0 when there is
        /// none. The reader is closed before it returns.
        /// </summary>
        public int Get_MachineNumber(string fldNumber)
        {

            //Checks if connection is open. If it is open keeps it open else open it.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            // Despite the method name, this selects fldMachineIDPK, the machine's key, not its
            // machine number.
            const string query = "select fldMachineIDPK from tblMachineDatabase,tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index " +
                                 "where fld_Number = @fld_Number and tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK " +
                                 "and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id";

            OleDbCommand readCmd = new OleDbCommand(query, con);
            readCmd.Parameters.AddWithValue("@fld_Number", fldNumber);
            OleDbDataReader readDtls = readCmd.ExecuteReader();

            int machineNumber = 0;
            // Only the first row is read. With several linked rows and no ORDER BY, which machine
            // comes first is up to the database.
            if (readDtls.Read())
            {
                machineNumber = readDtls.GetInt32(0);
            }
            readDtls.Close();
            return machineNumber;
        }

        /// <summary>
        /// Lists the distinct machine numbers of every machine except the one linked to this sheet.
        /// When there is no link, the id is 0, so every machine whose key is not 0 is returned.
        /// </summary>
        public OleDbDataReader select_All_Machines(string fldNumber)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            // Get_MachineNumber closes its own reader before returning, so the query below can run
            // on the same connection.
            int machineNumber = Get_MachineNumber(fldNumber);

            const string query = "SELECT distinct fldMachineNumber FROM tblMachineDatabase WHERE fldMachineIDPK <> @fldMachineIDPK";

            OleDbCommand readCmd = new OleDbCommand(query, con);
            readCmd.Parameters.AddWithValue("@fldMachineIDPK", machineNumber);
            readDtls = readCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Counts only machines with a non-null fldMachineNumber. The reader is closed before it
        /// returns.
        /// </summary>
        public int Count_Machine_numbers()
        {
            //Checks if connection is open. If it is open keeps it open else open it.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            const string query = "select Count(fldMachineNumber) from tblMachineDatabase";

            OleDbCommand readCmd = new OleDbCommand(query, con);
            // This local reader hides the readDtls field, so a reader a caller got earlier from
            // readDtls is not replaced.
            OleDbDataReader readDtls = readCmd.ExecuteReader();

            int numberofmachines = 0;
            if (readDtls.Read())
            {
                numberofmachines = readDtls.GetInt32(0);
            }
            readDtls.Close();

            return numberofmachines;
        }

        /// <summary>
        /// Uses its own connection so it can run while a reader is open on the shared one. It
        /// returns the first match, or 0 when nothing matches or the cushion is NULL.
        /// </summary>
        public double disp_obt_cush(string process_sheetNo)
        {
            double obt_cushion = 0;

            // This local con hides the shared field. The connection is built from connStr and
            // closed at the end of the method.
            OleDbConnection con = new OleDbConnection(connStr);
            //opens connection if its closed
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            const string sqlobt_cush = "select fld_Obtained_Cushion from tbl_Process_Sheet where fld_Number = @fld_Number";

            OleDbCommand cmdobt_cush = new OleDbCommand(sqlobt_cush, con);
            cmdobt_cush.Parameters.AddWithValue("@fld_Number", process_sheetNo);

            OleDbDataReader readobt_cush = cmdobt_cush.ExecuteReader();
            // The IsDBNull check keeps GetDouble from being called on a NULL cushion, so the
            // result stays 0 in that case.
            if (readobt_cush.Read() && !readobt_cush.IsDBNull(0))
            {
                obt_cushion = readobt_cush.GetDouble(0);
            }
            readobt_cush.Close();
            con.Close();

            return obt_cushion;
        }

        /// <summary>
        /// Selects only screw diameter, its unit and the intensification ratio for the given
        /// machine number. The reader is returned without being stored in readDtls, and con is left
        /// open.
        /// </summary>
        public OleDbDataReader read_ScrewDia_IntRatio_ObtCushion(string machine_no)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            const string query = "SELECT fldScrewDiameter, fldScrewDiameterUnit, fldIntensificationRatio " +
                                 " FROM tblMachineDatabase WHERE fldMachineNumber = @fldMachineNumber";
            OleDbCommand cmd = new OleDbCommand(query, con);
            cmd.Parameters.AddWithValue("@fldMachineNumber", machine_no);

            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns the machine's maximum injection velocity, maximum hydraulic pressure and maximum
        /// screw rotation speed as one row per matching machine number. The reader is kept in
        /// readDtls.
        /// </summary>
        public OleDbDataReader chk_Compatibility(string machineno)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            const string query =
                "SELECT fldMaxInjectionVelocity,fldMaxHydPress,fldMaxScrewRotationSpeed FROM tblMachineDatabase WHERE fldMachineNumber = @fldMachineNumber";
            OleDbCommand cmd = new OleDbCommand(query, con);
            cmd.Parameters.AddWithValue("@fldMachineNumber", machineno);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Deletes the sheet row only when both the number and the id match. Link rows are deleted
        /// by id only when that first delete removed a row. The result is 0 when nothing matched;
        /// otherwise it is the number of link rows removed plus one, so one link row gives 2 and no
        /// link row gives 1. The connection is left open.
        /// </summary>
        public int delete_DataFrom_Process_sheet(string ProcessSheetNo, int Process_Sheet_ID)
        {
            int noRowsAffected = 0;
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            const string sqlDelete_From_PrcSheet = "delete from tbl_Process_Sheet where fld_Number= @fld_Number and fld_Id = @fld_Id";
            
            OleDbCommand cmdDelete_From_PrcSheet = new OleDbCommand(sqlDelete_From_PrcSheet, con);
            cmdDelete_From_PrcSheet.Parameters.AddWithValue("@fld_Number", ProcessSheetNo);
            cmdDelete_From_PrcSheet.Parameters.AddWithValue("@fld_Id", Process_Sheet_ID);

            noRowsAffected = cmdDelete_From_PrcSheet.ExecuteNonQuery();

            if (noRowsAffected > 0)
            {
                string sqlDelete_From_JunctionTable = "delete from tbl_Process_Sheet_Mold_Index where fld_Process_Sheet_Id=@fld_Process_Sheet_Id";
                OleDbCommand cmdDelete_From_JuctionTable = new OleDbCommand(sqlDelete_From_JunctionTable, con);
                cmdDelete_From_JuctionTable.Parameters.AddWithValue("@fld_Process_Sheet_Id", Process_Sheet_ID);

                // noRowsAffected is overwritten here with the link-row count, and the increment
                // that follows adds the sheet row back in.
                noRowsAffected = cmdDelete_From_JuctionTable.ExecuteNonQuery();
                noRowsAffected++;
            }
            return noRowsAffected;
        }
        /// <summary>
        /// The argument is compared with fldMoldNumber. The method returns the sheet number and
        /// machine number of each linked sheet for that mold, and the reader is kept in readDtls.
        /// </summary>
        public OleDbDataReader select_PlasticProcessSheet(string moldId)
        {
            //Checks if connection is open. If it is open keeps it open else open it.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            const string query = "SELECT fld_Number,fldMachineNumber FROM tblMachineDatabase,tbl_Process_Sheet,tblMoldDatabase,tbl_Process_Sheet_Mold_Index " +
                                 "WHERE fldMoldNumber= @fldMoldNumber and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK " +
                                 "and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id " +
                                 "and tblMachineDatabase.fldMachineIDPK=tbl_Process_Sheet_Mold_Index.fld_Machine_Id ;";

            OleDbCommand readCmd = new OleDbCommand(query, con);
            readCmd.Parameters.AddWithValue("@fldMoldNumber", moldId);
            readDtls = readCmd.ExecuteReader();
            return readDtls;
        }

        public OleDbDataReader read_DataFromProcessSheet(String processSheetNo, string moldNo)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            String query = "SELECT fld_Number,fld_Shot_Size,fld_Transfer_Position, fld_Obtained_Cushion, fld_Fill_Time, " +
                              "fld_Injection_Velocity_Set, fld_Set_Injection_Pressure, fld_Actual_Peak_Injection_Pressure, " +
                              "fld_Pack_Pressure,  fld_Hold_Pressure, fld_Pack_Per_Hold_Pressure_2, fld_Pack_Time, fld_Hold_Time,  fld_Pack_Per_Hold_Time_2, " +
                              "fld_Screw_Recovery_Speed_rpm, fld_Back_Pressure, fld_Melt_Temperature, fld_Cooling_Time," +
                              "tbl_Process_Sheet.fld_Shot_Size_Unit, tbl_Process_Sheet.fld_Transfer_Position_Unit," +
                              "tbl_Process_Sheet.fld_Obtained_Cushion_Unit,tbl_Process_Sheet.fld_Fill_Time_Unit, " +
                              "tbl_Process_Sheet.fld_Injection_Velocity_Set_Unit,tbl_Process_Sheet.fld_Set_Injection_Pressure_Unit, " +
                              "tbl_Process_Sheet.fld_Actual_Peak_Injection_Pressure_Unit,tbl_Process_Sheet.fld_Pack_Pressure_Unit," +
                              "tbl_Process_Sheet.fld_Hold_Pressure_Unit, tbl_Process_Sheet.fld_Pack_Per_Hold_Pressure_2_Unit," +
                              "tbl_Process_Sheet.fld_Pack_Time_Unit,tbl_Process_Sheet.fld_Hold_Time_Unit, " +
                              "tbl_Process_Sheet.fld_Pack_Per_Hold_Time_2_Unit,tbl_Process_Sheet.fld_Screw_Recovery_Speed_rpm_Unit," +
                              "tbl_Process_Sheet.fld_Back_Pressure_Unit, tbl_Process_Sheet.fld_Melt_Temperature_Unit," +
                              "tbl_Process_Sheet.fld_Cooling_Time_Unit, tbl_Process_Sheet.fld_Cycle_Time," +
                              "tbl_Process_Sheet.fld_Cycle_Time_Unit,tblMachineDatabase.fldMachineNumber,tblMachineDatabase.fldScrewDiameter," +
                              "tblMachineDatabase.fldIntensificationRatio,tblMachineDatabase.fldScrewDiameterUnit," +
                              " fld_User, fld_Date, fld_Notes, fld_moldTemp_Aside, fld_moldTemp_Bside, fld_moldTemp_Aside_Unit, " +
                              "fld_moldTemp_Bside_Unit,fld_injOnly_Part_Wt, fld_injOnly_Part_Wt_Unit ,fld_Screw_Rotation_Time,fld_Screw_Rotation_Time_Unit,fld_Modified_Date" +
                              " FROM tbl_Process_Sheet, tblMachineDatabase, tbl_Process_Sheet_Mold_Index,tblMoldDatabase WHERE " +
                              "tbl_Process_Sheet_Mold_Index.fld_Machine_Id = tblMachineDatabase.fldMachineIDPK and " +
                              "tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id = tbl_Process_Sheet.fld_Id and " +
                              "tblMoldDatabase.fldMoldIDPK=tbl_Process_Sheet_Mold_Index.fld_Mold_Id and tbl_Process_Sheet.fld_Number = @fld_Number and fldMoldNumber = @fldMoldNumber";

            OleDbCommand cmdSelect_PlasticProcessSheet = new OleDbCommand(query, con);
            cmdSelect_PlasticProcessSheet.Parameters.AddWithValue("@fld_Number", processSheetNo);
            cmdSelect_PlasticProcessSheet.Parameters.AddWithValue("@fldMoldNumber", moldNo);

            return cmdSelect_PlasticProcessSheet.ExecuteReader();
        }
        /// <summary>
        /// Selects every part row whose MoldId equals the given string. The reader is kept in
        /// readDtls and con stays open.
        /// </summary>
        public OleDbDataReader readMold_Part_Details(String moldNumber)
        {
            //Checks if connection is open. If it is open keeps it open else open it.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            const string query = "select * from tbl_Mold_Parts where MoldId=@MoldId";
            OleDbCommand readCmd = new OleDbCommand(query, con);
            readCmd.Parameters.AddWithValue("@MoldId", moldNumber);
            readDtls = readCmd.ExecuteReader();
            return readDtls;
        }
    }
}
