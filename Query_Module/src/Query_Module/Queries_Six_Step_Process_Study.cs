/*
 * Builds commands for the six-step process study. They look up a study ID by session name and
 * mold, list IDs by type, and maintain custom chart axis limits in tbl_6Step_Custom_Chart_Axis,
 * keyed by a step type and a session ID. Each method opens the shared connection con if it is
 * closed. All but the axis reader return an unexecuted command, leaving the caller to choose
 * ExecuteScalar, ExecuteReader or ExecuteNonQuery. X and Y axis limits are written by separate
 * insert and update methods that touch only their own three columns. A count method reports how
 * many axis rows exist for a type and session.
 */
using System;
using System.Linq;

namespace Query_Module
{
    /// <summary>
    /// This contains all the methods Select , Insert , Update and Delete for Six_Step_Process_Study tables and Records.
    /// </summary>
    public partial class Queries
    {
        /// <summary>
        /// This method will return select query to fetch data from tbl6StepProcessStudyIndex
        /// </summary>
        /// <param name="SessionName">fldSessionName</param>
        /// <param name="MoldId">fldMoldIDPK</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand Get_tbl6StepProcessStudyIndex(string SessionName,int MoldId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Selects fld6StepProcessStudyId for the given session name and mold. If the caller
            // runs this with ExecuteScalar and no row matches, the result is null.
            System.Data.Common.DbCommand cmd = Get_Command("Select fld6StepProcessStudyId from tbl6StepProcessStudyIndex Where  fldSessionName = @fld_Session_Name and fldMoldIDPK=@fldMoldIDPK");
            // The placeholder is @fld_Session_Name while the column is fldSessionName, so the
            // names given to Set_Parameter must match the placeholders in the SQL, not the column
            // names.
            Set_Parameter(cmd, "@fld_Session_Name", SessionName, System.Data.DbType.String);
            Set_Parameter(cmd, "@fldMoldIDPK", MoldId, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// This method will return select query to fetch data from tbl_6Step_List
        /// </summary>
        /// <param name="typeId">fld_Type</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand Get_tbl_6Step_List(int typeId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Can yield several IDs, one per row with that fld_Type. The caller decides whether to
            // read them all or just the first.
            System.Data.Common.DbCommand cmd = Get_Command("Select fld_ID from tbl_6Step_List Where  fld_Type = @fld_Type");
            Set_Parameter(cmd, "@fld_Type", typeId, System.Data.DbType.Int32);
            return cmd;
        }

        /// <summary>
        /// This method will return select query to fetch data from tbl_6Step_Custom_Chart_Axis
        /// </summary>
        /// <param name="fld_6step_Type">fld_6step_Type</param>
        /// <param name="fld_6Step_Session_Id">fld_6Step_Session_Id</param>
        /// <returns>System.Data.Common.DbDataReader</returns>
        public System.Data.Common.DbDataReader Get_tbl_6Step_Custom_Chart_Axis(int fld_6step_Type, int fld_6Step_Session_Id)
        {

            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns full axis rows for the type and session. X-only and Y-only rows both come
            // back if both were inserted.
            System.Data.Common.DbCommand cmd = Get_Command("Select * from tbl_6Step_Custom_Chart_Axis Where  fld_6step_Type = @fld_6step_Type and  fld_6Step_Session_Id=@fld_6Step_Session_Id");
            Set_Parameter(cmd, "@fld_6step_Type", fld_6step_Type, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_6Step_Session_Id", fld_6Step_Session_Id, System.Data.DbType.Int32);
            // The reader is kept in a local variable rather than readDtls, unlike the other
            // readers in this class, so this call leaves that field unchanged. The open reader is
            // the caller's to close.
            System.Data.Common.DbDataReader readDtl = cmd.ExecuteReader();
            return readDtl;
        }

        /// <summary>
        /// This method will return query to Delete data from tbl_6Step_Custom_Chart_Axis
        /// </summary>
        /// <param name="fld_6step_Type">fld_6step_Type</param>
        /// <param name="fld_6Step_Session_Id">fld_6Step_Session_Id</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand Delete_tbl_6Step_Custom_Chart_Axis(int fld_6step_Type, int fld_6Step_Session_Id)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Removes every axis row for the type and session, covering both X and Y limits.
            System.Data.Common.DbCommand cmd = Get_Command("Delete from tbl_6Step_Custom_Chart_Axis Where  fld_6step_Type = @fld_6step_Type and  fld_6Step_Session_Id=@fld_6Step_Session_Id");
            Set_Parameter(cmd, "@fld_6step_Type", fld_6step_Type, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_6Step_Session_Id", fld_6Step_Session_Id, System.Data.DbType.Int32);
            return cmd;
        }

        /// <summary>
        /// This method will return select query to fetch Count(ID) from tbl_6Step_Custom_Chart_Axis
        /// </summary>
        /// <param name="fld_6step_Type">fld_6step_Type</param>
        /// <param name="fld_6Step_Session_Id">fld_6Step_Session_Id</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand Get_Conut_tbl_6Step_Custom_Chart_Axis(int fld_6step_Type, int fld_6Step_Session_Id)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // COUNT(ID) counts matching rows whose ID is not NULL and yields 0 when none match. A
            // 0 means the Update methods below would change nothing for this type and session.
            System.Data.Common.DbCommand cmd = Get_Command("Select COUNT(ID) from tbl_6Step_Custom_Chart_Axis Where  fld_6step_Type = @fld_6step_Type and  fld_6Step_Session_Id=@fld_6Step_Session_Id");
            Set_Parameter(cmd, "@fld_6step_Type", fld_6step_Type, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_6Step_Session_Id", fld_6Step_Session_Id, System.Data.DbType.Int32);
            return cmd;
        }

        /// <summary>
        /// This method will return query to insert data into tbl_6Step_Custom_Chart_Axis
        /// </summary>
        /// <param name="fld_6step_Type">fld_6step_Type</param>
        /// <param name="fld_6Step_Session_Id">fld_6Step_Session_Id</param>
        /// <param name="Xmin">Xmin</param>
        /// <param name="Xmax">Xmax</param>
        /// <param name="Xinterval">Xinterval</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand Inset_DataFor_xAxis_tbl_6Step_Custom_Chart_Axis(int fld_6step_Type, int fld_6Step_Session_Id, decimal Xmin, decimal Xmax, decimal Xinterval)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Only the X columns are supplied, so the Y columns of the new row take whatever the
            // table gives them by default. Inserting X and then Y separately for the same type and
            // session creates two rows, which the count then reports as 2.
            System.Data.Common.DbCommand cmd = Get_Command("INSERT INTO tbl_6Step_Custom_Chart_Axis(fld_6step_Type,fld_6Step_Session_Id,fld_X_Min,fld_X_Max,fld_X_Inc)VALUES(@fld_6step_Type,@fld_6Step_Session_Id,@Xmin,@Xmax,@Xinterval)");
            Set_Parameter(cmd, "@fld_6step_Type", fld_6step_Type, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_6Step_Session_Id", fld_6Step_Session_Id, System.Data.DbType.Int32);
            // Decimal values are bound as DbType.Decimal, so axis limits such as 0.5 keep their
            // exact decimal value instead of going through double.
            Set_Parameter(cmd, "@Xmin", Xmin, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@Xmax", Xmax, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@Xinterval", Xinterval, System.Data.DbType.Decimal);

            return cmd;
        }

        /// <summary>
        /// This method will return query to Update data into tbl_6Step_Custom_Chart_Axis
        /// </summary>
        /// <param name="fld_6step_Type">fld_6step_Type</param>
        /// <param name="fld_6Step_Session_Id">fld_6Step_Session_Id</param>
        /// <param name="Xmin">Xmin</param>
        /// <param name="Xmax">Xmax</param>
        /// <param name="Xinterval">Xinterval</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand Update_DataFor_XAxis_tbl_6Step_Custom_Chart_Axis(decimal Xmin, decimal Xmax, decimal Xinterval, int fld_6step_Type, int fld_6Step_Session_Id)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Updates every row for the type and session, so if separate X and Y rows exist, both
            // receive the new X values. When no row matches, nothing is inserted and the command
            // affects 0 rows.
            System.Data.Common.DbCommand cmd = Get_Command("UPDATE tbl_6Step_Custom_Chart_Axis SET fld_X_Min =@Xmin,fld_X_Max =@Xmax,fld_X_Inc=@Xinterval WHERE fld_6step_Type =@fld_6step_Type AND fld_6Step_Session_Id =@fld_6Step_Session_Id");
            // Parameters are added in the order their placeholders appear in the SQL, values first
            // and keys last, which also matches this method's argument order. Providers that bind
            // parameters by position depend on that order.
            Set_Parameter(cmd, "@Xmin", Xmin, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@Xmax", Xmax, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@Xinterval", Xinterval, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@fld_6step_Type", fld_6step_Type, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_6Step_Session_Id", fld_6Step_Session_Id, System.Data.DbType.Int32);

            return cmd;
        }

        /// <summary>
        /// This method will return query to insert into tbl_6Step_Custom_Chart_Axis
        /// </summary>
        /// <param name="fld_6step_Type">fld_6step_Type</param>
        /// <param name="fld_6Step_Session_Id">fld_6Step_Session_Id</param>
        /// <param name="Ymin">Ymin</param>
        /// <param name="Ymax">Ymax</param>
        /// <param name="Yinterval">Yinterval</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand Inset_DataFor_YAxis_tbl_6Step_Custom_Chart_Axis(int fld_6step_Type, int fld_6Step_Session_Id, decimal Ymin, decimal Ymax, decimal Yinterval)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Mirror of the X insert: only fld_Y_Min, fld_Y_Max and fld_Y_Inc are set, and the new
            // row's X columns are left to the table's defaults.
            System.Data.Common.DbCommand cmd = Get_Command("INSERT INTO tbl_6Step_Custom_Chart_Axis(fld_6step_Type,fld_6Step_Session_Id,fld_Y_Min,fld_Y_Max,fld_Y_Inc)VALUES(@fld_6step_Type,@fld_6Step_Session_Id,@Ymin,@Ymax,@Yinterval)");
            Set_Parameter(cmd, "@fld_6step_Type", fld_6step_Type, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_6Step_Session_Id", fld_6Step_Session_Id, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@Ymin", Ymin, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@Ymax", Ymax, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@Yinterval", Yinterval, System.Data.DbType.Decimal);
            return cmd;
        }

        /// <summary>
        /// This method will return query to Update into tbl_6Step_Custom_Chart_Axis
        /// </summary>
        /// <param name="fld_6step_Type">fld_6step_Type</param>
        /// <param name="fld_6Step_Session_Id">fld_6Step_Session_Id</param>
        /// <param name="Ymin">Ymin</param>
        /// <param name="Ymax">Ymax</param>
        /// <param name="Yinterval">Yinterval</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand Update_DataFor_YAxis_tbl_6Step_Custom_Chart_Axis(decimal Ymin, decimal Ymax, decimal Yinterval, int fld_6step_Type, int fld_6Step_Session_Id)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Changes the Y limits on every row for the type and session, including a row first
            // inserted with X values only. With no matching row, it affects nothing.
            System.Data.Common.DbCommand cmd = Get_Command("UPDATE tbl_6Step_Custom_Chart_Axis SET fld_Y_Min =@Ymin,fld_Y_Max =@Ymax,fld_Y_Inc=@Yinterval WHERE fld_6step_Type =@fld_6step_Type AND fld_6Step_Session_Id =@fld_6Step_Session_Id");
            Set_Parameter(cmd, "@Ymin", Ymin, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@Ymax", Ymax, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@Yinterval", Yinterval, System.Data.DbType.Decimal);
            Set_Parameter(cmd, "@fld_6step_Type", fld_6step_Type, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fld_6Step_Session_Id", fld_6Step_Session_Id, System.Data.DbType.Int32);
            return cmd;
        }
    }
}
