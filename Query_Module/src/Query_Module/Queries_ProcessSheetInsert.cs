/*
 * Reads and writes injection-molding process sheet records through the class-level connection
 * `con`, which each method opens only when it is closed. The lookup methods either hand back an
 * open reader for the caller to read and close, or read one id and return 0 when nothing matches.
 * Sheets are tied to molds and machines through the tbl_Process_Sheet_Mold_Index table, which
 * every join here goes through. insert_IntoProcessSheet writes a new sheet row first, then finds
 * that row's id, the mold id and the machine id, and adds the linking index row with the next row
 * order before closing the connection.
 */
using System.Windows;
using System;
using System.Collections;
using Microsoft.SqlServer.Server;
using System.Data.Common;
using System.Data.Odbc;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using static Query_Module.Queries;
using System.Windows.Forms;


namespace Query_Module
{
    public partial class Queries
    {
        //Get all details from visual process sheet with process sheet name
        public DbDataReader GetVPSDataDetails(String process_Sheet_Name)
        {
            // Opening only when closed lets every call share the one connection `con`; the method
            // leaves it open because the returned reader still needs it.
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Rows are matched on fldSessionName, so the "name" passed in is compared with the
            // session name column, and every matching row is returned, not only the first.
            DbCommand command = Get_Command("SELECT * FROM tblVisualProcessSheet WHERE fldSessionName = @fldSessionName");
            Set_Parameter(command, "@fldSessionName", process_Sheet_Name);
            // The reader is also stored in the shared field readDtls, which the next call to a
            // GetVPSDataDetails overload or to GetAllDataFromExistingPPSOfPPSID replaces; the
            // caller reads it and closes it.
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        //Get all details from visual process sheet with process sheet id
        public DbDataReader GetVPSDataDetails(int process_Sheet_Id)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The integer id is placed directly into the query text rather than bound as a
            // parameter, so at most the rows with that fldID come back.
            DbCommand command = Get_Command("SELECT * FROM tblVisualProcessSheet WHERE fldID = " + process_Sheet_Id);
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns visual process sheet rows joined to their linked mold, filtered by both session
        /// name and mold number; this reader is not stored in readDtls, so only the caller holds
        /// it.
        /// </summary>
        public DbDataReader GetVPSDataDetails(string ProcessSheetName, string MoldNumber)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // The comma-separated FROM with equality conditions acts as an inner join, so a sheet
            // with no index row or no matching mold row yields nothing.
            DbCommand command = Get_Command("SELECT * FROM tblVisualProcessSheet, tbl_Process_Sheet_Mold_Index, tblMoldDatabase WHERE tblVisualProcessSheet.fldID = tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id AND tblMoldDatabase.fldMoldIDPK = tbl_Process_Sheet_Mold_Index.fld_Mold_Id AND fldSessionName = @fldSessionName AND fldMoldNumber = @fldMoldNumber");
            Set_Parameter(command, "@fldSessionName", ProcessSheetName);
            Set_Parameter(command, "@fldMoldNumber", MoldNumber);
            DbDataReader reader = command.ExecuteReader();
            return reader;

        }

        /// <summary>
        /// Finds the id of a tbl_Process_Sheet row by its fld_Number and a mold number linked to it
        /// through the index table; returns 0 when nothing matches.
        /// </summary>
        public int get_processSheetIdFrom_Mold(string processSheetNo, string mold_No)
        {
            int Id = 0;
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // The join through tbl_Process_Sheet_Mold_Index ties the sheet number to a mold, so a
            // sheet that was never linked to a mold is not found.
            DbCommand command = Get_Command("SELECT fld_Id FROM tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index,tblMoldDatabase where tbl_Process_Sheet.fld_Id=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and  tblMoldDatabase.fldMoldIDPK=tbl_Process_Sheet_Mold_Index.fld_Mold_Id and fld_Number = @fld_Number and fldMoldNumber = @fldMoldNumber");
            Set_Parameter(command, "@fld_Number", processSheetNo);
            Set_Parameter(command, "@fldMoldNumber", mold_No);
            DbDataReader reader = command.ExecuteReader();
            // Only the first row is read; if several rows match, whichever one the database
            // returns first supplies the id.
            if (reader.Read())
            {
                Id = reader.GetInt32(0);
            }
            // Closing the reader frees the connection for the next command, while the connection
            // itself stays open.
            reader.Close();
            return Id;

        }


        /// <summary>
        /// Same lookup as get_processSheetIdFrom_Mold but against tblVisualProcessSheet, with
        /// processSheetNo compared with fldSessionName; 0 means no match.
        /// </summary>
        public int getVPSId(string processSheetNo, string mold_No)
        {
            int Id = 0;
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // The index table's fld_Process_Sheet_Id is compared here with
            // tblVisualProcessSheet.fldID, while in get_processSheetIdFrom_Mold the same column is
            // compared with tbl_Process_Sheet.fld_Id.
            DbCommand command = Get_Command("SELECT fldID FROM tblVisualProcessSheet, tbl_Process_Sheet_Mold_Index, tblMoldDatabase WHERE tblVisualProcessSheet.fldID = tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id AND tblMoldDatabase.fldMoldIDPK = tbl_Process_Sheet_Mold_Index.fld_Mold_Id AND fldSessionName = @fldSessionName AND fldMoldNumber = @fldMoldNumber");
            Set_Parameter(command, "@fldSessionName", processSheetNo);
            Set_Parameter(command, "@fldMoldNumber", mold_No);
            DbDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                Id = reader.GetInt32(0);
            }
            reader.Close();
            return Id;

        }

        //Get all data from an existing process sheet
        public DbDataReader GetAllDataFromExistingPPSOfPPSID(int PPSID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT * FROM tbl_Process_Sheet WHERE fld_Id = " + PPSID);
            // As in GetVPSDataDetails, the open reader goes into readDtls and is returned for the
            // caller to read and close.
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Inserts one process sheet taken from a positional ArrayList, then links it to a mold and
        /// a machine; it returns the value from is_Number_unique, and rows are written only when
        /// that value is 1.
        /// </summary>
        public int insert_IntoProcessSheet(ArrayList data)
        {
            string processSheetNumber = Convert.ToString((data[0]));
            // data[40] holds the mold number, so is_Number_unique receives the sheet number
            // together with the mold; any result other than 1 skips all writes.
            int check = is_Number_unique(processSheetNumber, Convert.ToString(data[40]));
            //If data is not there in the database
            if (check == 1)
            {

                if (con.State == ConnectionState.Closed)
                    con.Open();

                // insert process sheet data
                string vpsQuery = "Insert into tbl_Process_Sheet(fld_Number,fld_Shot_Size,fld_Transfer_Position,fld_Obtained_Cushion, fld_Fill_Time,fld_Injection_Velocity_Set,fld_Set_Injection_Pressure,fld_Actual_Peak_Injection_Pressure,fld_Pack_Pressure,fld_Hold_Pressure,fld_Pack_Per_Hold_Pressure_2,fld_Pack_Time,fld_Hold_Time,fld_Pack_Per_Hold_Time_2,fld_Screw_Recovery_Speed_rpm,fld_Screw_Rotation_Time,fld_Back_Pressure,fld_Melt_Temperature,fld_Cooling_Time,fld_Shot_Size_Unit,fld_Transfer_Position_Unit,fld_Obtained_Cushion_Unit,fld_Fill_Time_Unit,fld_Injection_Velocity_Set_Unit, fld_Set_Injection_Pressure_Unit,fld_Actual_Peak_Injection_Pressure_Unit,fld_Pack_Pressure_Unit,fld_Hold_Pressure_Unit,fld_Pack_Per_Hold_Pressure_2_Unit,fld_Pack_Time_Unit, fld_Hold_Time_Unit,fld_Pack_Per_Hold_Time_2_Unit,fld_Screw_Recovery_Speed_rpm_Unit,fld_Screw_Rotation_Time_Unit,fld_Back_Pressure_Unit,fld_Melt_Temperature_Unit,fld_Cooling_Time_Unit,fld_Cycle_Time,fld_Cycle_Time_Unit,fld_User,fld_Notes,fld_Date,fld_injOnly_Part_Wt,fld_moldTemp_Aside,fld_moldTemp_Bside,fld_injOnly_Part_Wt_Unit,fld_moldTemp_Aside_Unit,fld_moldTemp_Bside_Unit,fld_Modified_Date) values(@Number,@shot_Size,@transfer_Pos,@obt_Cushion,@fill_Time,@inj_VelSet, @set_InjPress,@ackPeakInjPress,@packPress,@holdPress,@PackHoldPress,@packTime,@HoldTime,@PackHoldTime,@screwRecovSpeed,@Screw_Rotation_Time,@backPress,@meltTemp,@coolTime,@UShotSize,@UTransferPos,@UObtCushion,@UFillTime,@UInjVelSet,@USetInjPress,@UAckPeakInjPress,@UPackPress,@UHoldPress,@UpackHoldPress,@UPackTime,@UHoldTime,@UPackHoldTime,@UScrewRecov,@Screw_Rotation_Time_Units,@UBackPress,@UMeltTemp,@UCoolTime,@CycleTime,@UCycleTime,@user,@notes,@date,@inj_Only_PartWt,@mold_Temp_Aside,@mold_Temp_Bside,@UInj_Only_PartWt,@UMold_Temp_Aside,@UMold_Temp_Bside,@fld_Modified_Date)";
                DbCommand vpsCmd = Get_Command(vpsQuery);
                // data[0] is the process sheet number, which is also used after the insert to find
                // this row's id.
                Set_Parameter(vpsCmd, "@Number", data[0], DbType.String);
                // Numeric inputs arrive with the string "NaN" marking an empty value; such a field
                // is stored as NULL and any other value is sent as a double. The same test is
                // repeated for indices 1 to 18, 37 and 44 to 46.
                if (Convert.ToString(data[1]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@shot_Size", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@shot_Size", data[1], DbType.Double);
                }

                if (Convert.ToString(data[2]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@transfer_Pos", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@transfer_Pos", data[2], DbType.Double);
                }

                if (Convert.ToString(data[3]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@obt_Cushion", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@obt_Cushion", data[3], DbType.Double);
                }

                if (Convert.ToString(data[4]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@fill_Time", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@fill_Time", data[4], DbType.Double);
                }

                if (Convert.ToString(data[5]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@inj_VelSet", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@inj_VelSet", data[5], DbType.Double);
                }

                if (Convert.ToString(data[6]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@set_InjPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@set_InjPress", data[6], DbType.Double);
                }

                if (Convert.ToString(data[7]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@ackPeakInjPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@ackPeakInjPress", data[7], DbType.Double);
                }

                if (Convert.ToString(data[8]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@packPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@packPress", data[8], DbType.Double);
                }

                if (Convert.ToString(data[9]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@holdPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@holdPress", data[9], DbType.Double);
                }

                if (Convert.ToString(data[10]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@PackHoldPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@PackHoldPress", data[10], DbType.Double);
                }

                if (Convert.ToString(data[11]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@packTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@packTime", data[11], DbType.Double);
                }

                if (Convert.ToString(data[12]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@HoldTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@HoldTime", data[12], DbType.Double);
                }

                if (Convert.ToString(data[13]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@PackHoldTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@PackHoldTime", data[13], DbType.Double);
                }
                if (Convert.ToString(data[14]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@screwRecovSpeed", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@screwRecovSpeed", data[14], DbType.Double);
                }
                if (Convert.ToString(data[15]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@Screw_Rotation_Time", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@Screw_Rotation_Time", data[15], DbType.Double);
                }

                if (Convert.ToString(data[16]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@backPress", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@backPress", data[16], DbType.Double);
                }

                if (Convert.ToString(data[17]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@meltTemp", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@meltTemp", data[17], DbType.Double);
                }

                if (Convert.ToString(data[18]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@coolTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@coolTime", data[18], DbType.Double);
                }

                // Indices 19 to 36 hold the unit strings in the same order as the numeric fields 1
                // to 18, so data[19] is the unit of data[1]; they are bound as given, with no NaN
                // check.
                Set_Parameter(vpsCmd, "@UShotSize", data[19], DbType.String);
                Set_Parameter(vpsCmd, "@UTransferPos", data[20], DbType.String);
                Set_Parameter(vpsCmd, "@UObtCushion", data[21], DbType.String);
                Set_Parameter(vpsCmd, "@UFillTime", data[22], DbType.String);
                Set_Parameter(vpsCmd, "@UInjVelSet", data[23], DbType.String);
                Set_Parameter(vpsCmd, "@USetInjPress", data[24], DbType.String);
                Set_Parameter(vpsCmd, "@UAckPeakInjPress", data[25], DbType.String);
                Set_Parameter(vpsCmd, "@UPackPress", data[26], DbType.String);
                Set_Parameter(vpsCmd, "@UHoldPress", data[27], DbType.String);
                Set_Parameter(vpsCmd, "@UpackHoldPress", data[28], DbType.String);
                Set_Parameter(vpsCmd, "@UPackTime", data[29], DbType.String);
                Set_Parameter(vpsCmd, "@UHoldTime", data[30], DbType.String);
                Set_Parameter(vpsCmd, "@UPackHoldTime", data[31], DbType.String);
                Set_Parameter(vpsCmd, "@UScrewRecov", data[32], DbType.String);
                Set_Parameter(vpsCmd, "@Screw_Rotation_Time_Units", data[33], DbType.String);
                Set_Parameter(vpsCmd, "@UBackPress", data[34], DbType.String);
                Set_Parameter(vpsCmd, "@UMeltTemp", data[35], DbType.String);
                Set_Parameter(vpsCmd, "@UCoolTime", data[36], DbType.String);

                if (Convert.ToString(data[37]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@CycleTime", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@CycleTime", data[37], DbType.Double);
                }

                Set_Parameter(vpsCmd, "@UCycleTime", data[38], DbType.String);
                // data[39] (machine) and data[40] (mold) are skipped here because they are not
                // columns of tbl_Process_Sheet; they are used later for the index row.
                Set_Parameter(vpsCmd, "@user", data[41], DbType.String);
                Set_Parameter(vpsCmd, "@notes", data[42], DbType.String);
                // The value is parsed as a date and turned back into a short date string, which
                // drops the time of day; its format follows the current culture.
                Set_Parameter(vpsCmd, "@date", Convert.ToDateTime(data[43]).ToShortDateString());
                if (Convert.ToString(data[44]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@inj_Only_PartWt", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@inj_Only_PartWt", data[44], DbType.Double);
                }

                if (Convert.ToString(data[45]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@mold_Temp_Aside", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@mold_Temp_Aside", data[45], DbType.Double);
                }

                if (Convert.ToString(data[46]).Equals("NaN"))
                {
                    Set_Parameter(vpsCmd, "@mold_Temp_Bside", DBNull.Value, DbType.Double);
                }
                else
                {
                    Set_Parameter(vpsCmd, "@mold_Temp_Bside", data[46], DbType.Double);
                }

                Set_Parameter(vpsCmd, "@UInj_Only_PartWt", data[47], DbType.String);
                Set_Parameter(vpsCmd, "@UMold_Temp_Aside", data[48], DbType.String);
                Set_Parameter(vpsCmd, "@UMold_Temp_Bside", data[49], DbType.String);
                // data[50] goes through the same parse-and-format step as data[43].
                Set_Parameter(vpsCmd, "@fld_Modified_Date", Convert.ToDateTime(data[50]).ToShortDateString());

                // This insert must run before the id lookup below, which finds the new row by its
                // sheet number.
                vpsCmd.ExecuteNonQuery();

                //getting moldId of selected mold
                int MoldId = GetMoldID(Convert.ToString(data[40]));

                //getting current ProcessSheetId
                DbCommand getPSIDcmd = Get_Command("select Max(fld_Id) from tbl_Process_Sheet where fld_Number = @fld_Number");
                // Max(fld_Id) picks the highest id among rows with this sheet number, which is
                // taken to be the row just inserted.
                Set_Parameter(getPSIDcmd, "@fld_Number", Convert.ToString(data[0]));
                DbDataReader readerPSID = getPSIDcmd.ExecuteReader();
                int Pid = 0;
                if (readerPSID.Read())
                {
                    // If no row comes back, Pid stays 0 and that 0 is written into the index row.
                    Pid = readerPSID.GetInt32(0);
                }
                // The reader is closed before the next commands run on the same connection.
                readerPSID.Close();

                //getting machineId of selected machine
                string machine = Convert.ToString(data[39]);
                int machineId = get_MachineId(machine);

                //getting row count from process-Mold_Index
                string query_rowOrder = "select Count(fld_Row_Order) from tbl_Process_Sheet_Mold_Index";
                // The count only decides whether the index table already has rows; the new row
                // order itself comes from the maximum below.
                DbCommand queryone = Get_Command(query_rowOrder);
                int val = 0;
                // ExecuteScalar runs once for the DBNull test and again for the value, so the
                // query reaches the database twice.
                if (!queryone.ExecuteScalar().Equals(DBNull.Value))
                    val = Convert.ToInt32(queryone.ExecuteScalar());

                int roworder;
                // Example: if the existing row orders are 1, 2 and 7, the count is 3, the maximum
                // is 7 and the new row gets 8; on an empty table it gets 1.
                if (val >= 1)
                {
                    //getting highest row order from process-mold-index
                    string query_rowOrder_Max = "select Max(fld_Row_Order) from tbl_Process_Sheet_Mold_Index ";
                    DbCommand cmd = Get_Command(query_rowOrder_Max);
                    int Result = 0;
                    if (!cmd.ExecuteScalar().Equals(DBNull.Value))
                        Result = Convert.ToInt32(cmd.ExecuteScalar());
                    roworder = Result + 1;
                }
                else
                {
                    roworder = 1;
                }



                //Inserting into process-mold-index 
                string query = "insert into tbl_Process_Sheet_Mold_Index(fld_Process_Sheet_Id,fld_Mold_Id,fld_Machine_Id,fld_Row_Order) values(@pid,@moldId,@machineId,@rowOrder)";
                DbCommand query1 = Get_Command(query);

                // The sheet id, mold id and machine id found above are bound as integers, together
                // with the computed row order.
                Set_Parameter(query1, "@pid", Pid, DbType.Int32);
                Set_Parameter(query1, "@moldId", MoldId, DbType.Int32);
                Set_Parameter(query1, "@machineId", machineId, DbType.Int32);
                Set_Parameter(query1, "@rowOrder", roworder, DbType.Int32);



                query1.ExecuteNonQuery();









                // Closing here also ends any reader that an earlier GetVPSDataDetails call
                // returned on this connection, so such a reader cannot be read after this method
                // returns.
                con.Close();
                // Only check == 1 reaches this branch, so the return value is 1.
                return check;
            }

            //if data is there in the database
            else
            {



                // No row is written; the value from is_Number_unique is passed back so the caller
                // can tell it apart from 1.
                con.Close();
                return check;
            }

        }
    }
}
