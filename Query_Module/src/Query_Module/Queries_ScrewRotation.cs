/*
 * Saves, deletes and reads the screw-rotation part of a melt-preparation study, which is stored in
 * tables keyed by the study ID. The header holds target melt temperature, acceptable difference
 * and speed units. Further tables hold per-column barrel settings, speed and temperature data
 * rows, and comments. Each method opens the shared connection con when it is closed and builds its
 * SQL through Get_Command. Save and delete methods hand back a command for the caller to execute,
 * except delete_Screw_Rotation, which runs two of its deletes itself. The read methods execute and
 * return an open reader that is also kept in readDtls. Double inputs that are NaN are written as
 * database NULL.
 */
using System;

namespace Query_Module
{
    /// <summary>
    /// This contains all the methods Select , Insert , Update and Delete for Maintain Quality Document tables and Records.
    /// </summary>
    public partial class Queries
    {
        /// <summary>
        /// Saves/inserts into tbl_Screw_Rotation_Header
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">A valid integer equal to fld_Melt_Preparation_Study_ID</param>
        /// <param name="Target_Melt_Temp">A valid double equal to fld_Target_Melt_Temp</param>
        /// <param name="Acceptable_Diff">A valid double equal to fld_Acceptable_Diff</param>
        /// <param name="Screw_Rotation_Speed_Units">A valid string equal to fld_Screw_Rotation_Speed_Units</param>
        public System.Data.Common.DbCommand Save_tbl_Screw_Rotation_Header(int Melt_Preparation_Study_ID, double Target_Melt_Temp, double Acceptable_Diff, string Screw_Rotation_Speed_Units)
        {
            // The connection is opened before the command is built, so the caller can execute the
            // returned insert directly.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand cmd = Get_Command("INSERT INTO tbl_Screw_Rotation_Header(fld_Melt_Preparation_Study_ID,fld_Target_Melt_Temp,fld_Acceptable_Diff,fld_Screw_Rotation_Speed_Units) VALUES(@fld_Melt_Preparation_Study_ID,@fld_Target_Melt_Temp,@fld_Acceptable_Diff,@fld_Screw_Rotation_Speed_Units)");
            Set_Parameter(cmd, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);

            // A NaN target temperature is stored as NULL instead of a number, decided by comparing
            // the value's string form with "NaN". Example: double.NaN gives NULL, and 230.5 gives
            // 230.5.
            if (Target_Melt_Temp.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fld_Target_Melt_Temp", System.DBNull.Value, System.Data.DbType.Double);
            else
                Set_Parameter(cmd, "@fld_Target_Melt_Temp", Target_Melt_Temp, System.Data.DbType.Double);

            // The acceptable difference follows the same NaN-to-NULL rule on its own, so one
            // column can be NULL while the other holds a number.
            if (Acceptable_Diff.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fld_Acceptable_Diff", System.DBNull.Value, System.Data.DbType.Double);
            else
                Set_Parameter(cmd, "@fld_Acceptable_Diff", Acceptable_Diff, System.Data.DbType.Double);

            // No NaN-style check applies to the units string; it is passed to Set_Parameter as
            // given.
            Set_Parameter(cmd, "@fld_Screw_Rotation_Speed_Units", Screw_Rotation_Speed_Units, System.Data.DbType.String);
            // Nothing is written until the caller executes this command.
            return cmd;
        }

        /// <summary>
        /// Inserts one comments row for the study into tbl_ScrewRotation_Comments, which is spelled
        /// without the underscore used by the other tables here. The insert does not replace an
        /// existing row for the study; delete_Screw_Rotation_Comments is what removes such rows.
        /// </summary>
        public System.Data.Common.DbCommand Save_tbl_Screw_Rotation_Header_Comments(int Melt_Preparation_Study_ID,string Comments)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand cmd = Get_Command("Insert INTO tbl_ScrewRotation_Comments(fld_Melt_Preparation_Study_ID,fld_Comments) VALUES(@fld_Melt_Preparation_Study_ID,@fld_Comments)");
            Set_Parameter(cmd, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_Comments", Comments, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// Saves/inserts into tbl_Screw_Rotation_Barrel_Settings
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">A valid integer equal to fld_Melt_Preparation_Study_ID</param>
        /// <param name="Col_No">A valid integer equal to fld_Col_No</param>
        /// <param name="ColumnHeader_Row1">A valid string equal to fld_Row_1</param>
        /// <param name="Data_Row2">A valid string equal to fld_Row_2</param>
        public System.Data.Common.DbCommand Save_tbl_Screw_Rotation_Barrel_Settings(int Melt_Preparation_Study_ID, int Col_No, string ColumnHeader_Row1, string Data_Row2)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // One row per barrel column. Col_No identifies the column, ColumnHeader_Row1 goes to
            // fld_Row_1 and Data_Row2 goes to fld_Row_2, both as strings.
            System.Data.Common.DbCommand cmd = Get_Command("INSERT INTO tbl_Screw_Rotation_Barrel_Settings(fld_Melt_Preparation_Study_ID,fld_Col_No,fld_Row_1,fld_Row_2) VALUES(@fld_Melt_Preparation_Study_ID,@fld_Col_No,@fld_Row_1,@fld_Row_2)");
            Set_Parameter(cmd, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_Col_No", Col_No, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_Row_1", ColumnHeader_Row1, System.Data.DbType.String);
            Set_Parameter(cmd, "@fld_Row_2", Data_Row2, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// Saves/inserts into tbl_Screw_Rotation_Data
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">A valid integer equal to fld_Melt_Preparation_Study_ID</param>
        /// <param name="Screw_Rotation_Speed">A valid double equal to fld_Screw_Rotation_Speed</param>
        /// <param name="Actual_Melt_Temp">A valid double equal to fld_Actual_Melt_Temp</param>
        public System.Data.Common.DbCommand Save_tbl_Screw_Rotation_Data(int Melt_Preparation_Study_ID, double Screw_Rotation_Speed, double Actual_Melt_Temp)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Each call inserts one speed and temperature pair for the study, so a full data set
            // needs one call per point.
            System.Data.Common.DbCommand cmd = Get_Command("INSERT INTO tbl_Screw_Rotation_Data(fld_Melt_Preparation_Study_ID,fld_Screw_Rotation_Speed,fld_Actual_Melt_Temp) VALUES(@fld_Melt_Preparation_Study_ID,@fld_Screw_Rotation_Speed,@fld_Actual_Melt_Temp)");
            Set_Parameter(cmd, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);

            // NaN in either value becomes NULL independently of the other. Example: speed 50 with
            // temperature NaN stores 50 and NULL.
            if (Screw_Rotation_Speed.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fld_Screw_Rotation_Speed", System.DBNull.Value, System.Data.DbType.Double);
            else
                Set_Parameter(cmd, "@fld_Screw_Rotation_Speed", Screw_Rotation_Speed, System.Data.DbType.Double);

            if (Actual_Melt_Temp.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fld_Actual_Melt_Temp", System.DBNull.Value, System.Data.DbType.Double);
            else
                Set_Parameter(cmd, "@fld_Actual_Melt_Temp", Actual_Melt_Temp, System.Data.DbType.Double);

            return cmd;
        }

        /// <summary>
        /// Deletes existing records from tbl_Screw_Rotation_Header/Barrel_Settings and returns the delete command for tbl_Screw_Rotation_Data
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">A valid integer equal to fld_Melt_Preparation_Study_ID</param>
        public System.Data.Common.DbCommand delete_Screw_Rotation(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The header rows for the study are deleted right away by ExecuteNonQuery, not left to
            // the caller.
            System.Data.Common.DbCommand cmd = Get_Command("Delete From tbl_Screw_Rotation_Header Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID.ToString());
            cmd.ExecuteNonQuery();
            // A new command is built for the barrel-settings delete, which also runs immediately.
            // If it throws, the header rows are already gone.
            cmd = Get_Command("Delete From tbl_Screw_Rotation_Barrel_Settings Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID.ToString());
            cmd.ExecuteNonQuery();
            // Only the data-table delete is returned unexecuted, so those rows stay until the
            // caller runs it. This method does not touch the comments table.
            cmd = Get_Command("Delete from tbl_Screw_Rotation_Data Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID.ToString());
            return cmd;
        }

        /// <summary>
        /// Deletes an existing record from tbl_Screw_Rotation_Header
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">A valid integer equal to fld_Melt_Preparation_Study_ID</param>
        public System.Data.Common.DbCommand delete_Screw_Rotation_Header(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Deletes the same rows as the first step of delete_Screw_Rotation, but returns the
            // command unexecuted so the caller chooses when it runs.
            System.Data.Common.DbCommand cmd = Get_Command("Delete From tbl_Screw_Rotation_Header Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID.ToString());
            return cmd;
        }

        /// <summary>
        /// Deletes an existing record from tbl_Screw_Rotation_Barrel_Settings
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">A valid integer equal to fld_Melt_Preparation_Study_ID</param>
        public System.Data.Common.DbCommand delete_Screw_Rotation_Barrel_Settings(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returned unexecuted and limited to the barrel-settings table, so header and data
            // rows are untouched.
            System.Data.Common.DbCommand cmd = Get_Command("Delete From tbl_Screw_Rotation_Barrel_Settings Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID.ToString());
            return cmd;
        }

        /// <summary>
        /// Deletes an existing record from tbl_Screw_Rotation_Data
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">A valid integer equal to fld_Melt_Preparation_Study_ID</param>
        public System.Data.Common.DbCommand delete_Screw_Rotation_Data(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Removes every data point for the study at once; there is no per-row delete here.
            System.Data.Common.DbCommand cmd = Get_Command("Delete from tbl_Screw_Rotation_Data Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID.ToString());
            return cmd;
        }

        /// <summary>
        /// Returns an unexecuted delete of every comments row for the study, the counterpart of
        /// Save_tbl_Screw_Rotation_Header_Comments.
        /// </summary>
        public System.Data.Common.DbCommand delete_Screw_Rotation_Comments(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand cmd = Get_Command("Delete From tbl_ScrewRotation_Comments Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID.ToString());
            return cmd;
        }

        /// <summary>
        /// Fetches values from tbl_Screw_Rotation_Header
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID"></param>
        public System.Data.Common.DbDataReader read_tbl_Screw_Rotation_Header(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand comm = Get_Command("SELECT * FROM tbl_Screw_Rotation_Header WHERE fld_Melt_Preparation_Study_ID = @fld_Melt_Preparation_Study_ID");
            Set_Parameter(comm, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            // readDtls is shared by the reader methods in this class, so a later read replaces the
            // field's reference without closing this reader. The caller owns the returned reader.
            readDtls = comm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Reads the comments rows written by Save_tbl_Screw_Rotation_Header_Comments for the
        /// study, through the same shared readDtls field.
        /// </summary>
        public System.Data.Common.DbDataReader read_tbl_Screw_Rotation_Header_Comments(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand comm = Get_Command("SELECT * FROM tbl_ScrewRotation_Comments WHERE fld_Melt_Preparation_Study_ID = @fld_Melt_Preparation_Study_ID");
            Set_Parameter(comm, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            readDtls = comm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Fetches values from tbl_Screw_Rotation_Barrel_Settings
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID"></param>
        public System.Data.Common.DbDataReader read_tbl_Screw_Rotation_Barrel_Settings(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand comm = Get_Command("SELECT * FROM tbl_Screw_Rotation_Barrel_Settings WHERE fld_Melt_Preparation_Study_ID = @fld_Melt_Preparation_Study_ID");
            Set_Parameter(comm, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            // One row comes back for each saved barrel column, with fld_Col_No telling the columns
            // apart.
            readDtls = comm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Fetches values from tbl_Screw_Rotation_Data
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID"></param>
        public System.Data.Common.DbDataReader read_tbl_Screw_Rotation_Data(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand comm = Get_Command("SELECT * FROM tbl_Screw_Rotation_Data WHERE fld_Melt_Preparation_Study_ID = @fld_Melt_Preparation_Study_ID");
            Set_Parameter(comm, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            // The query has no ORDER BY, so data points come back in whatever order the database
            // returns them.
            readDtls = comm.ExecuteReader();
            return readDtls;
        }
    }
}
