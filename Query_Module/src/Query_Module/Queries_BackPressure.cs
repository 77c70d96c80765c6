/*
 * Builds and runs SQL for the back-pressure part of a melt-preparation study, keyed by a study ID
 * across a data table, a header-details table and a column-header table. Every method first opens
 * the shared connection con if it is closed, then builds its command through Get_Command. The
 * delete returns its command for the caller to execute. The two ID lookups run ExecuteScalar
 * themselves and turn a missing value into 0. The three readers execute and return an open reader
 * that is also stored in the shared readDtls field. The fld_Header_Id values from the lookups are
 * the column that read_tbl_Back_Pressure_Data filters on through Col_Header_Id.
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
        /// Deletes an existing record from tbl_Back_Pressure_Data
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID">A valid integer equal to fld_Melt_Preparation_Study_ID</param>
        public System.Data.Common.DbCommand delete_BackPressure_Data(int Melt_Preparation_Study_ID)
        {
            // con is opened here even though nothing runs in this method, so it is already open
            // when the caller executes the returned command.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The int study ID is concatenated into the SQL text instead of being bound as a
            // parameter. The command removes every data row for that study, whatever its header
            // ID, and is returned without being executed.
            System.Data.Common.DbCommand cmd = Get_Command("Delete From tbl_Back_Pressure_Data Where fld_Melt_Preparation_Study_ID = " + Melt_Preparation_Study_ID.ToString());
            return cmd;
        }

        /// <summary>
        /// Gets the empty/fetches Max Back_Pressure_Column_Header_ID value in the table
        /// </summary>
        public int GetMaxHeaderTextId()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // MAX over a table with no rows yields SQL NULL, which ExecuteScalar returns as
            // DBNull. Example: header IDs 3, 7 and 12 give 12, and an empty table gives 0.
            System.Data.Common.DbCommand comm = Get_Command("SELECT MAX(fld_Header_Id) As MaxID FROM tbl_Back_Pressure_Column_Header");
            object val = comm.ExecuteScalar();

            if (val == System.DBNull.Value)
                return 0;

            return Convert.ToInt32(val);
        }
        

        /// <summary>
        /// Fetches HeaderTextId from tbl_Back_Pressure_Column_Header
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID"></param>
        /// <param name="HeaderText"></param>
        public int GetHeaderTextId(int Melt_Preparation_Study_ID, string HeaderText)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Both the study ID and the header text must match, so the same header text under
            // another study is not found.
            System.Data.Common.DbCommand comm = Get_Command("SELECT fld_Header_Id FROM tbl_Back_Pressure_Column_Header Where fld_Melt_Preparation_Study_ID = @fld_Melt_Preparation_Study_ID and fld_Column_Header_Text = @fld_Column_Header_Text");
            Set_Parameter(comm, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            Set_Parameter(comm, "@fld_Column_Header_Text", HeaderText, System.Data.DbType.String);
            // ExecuteScalar returns the first column of the first row. With no matching row it
            // returns null rather than DBNull, and Convert.ToInt32(null) also gives 0, so both no
            // match and a NULL ID return 0. When several rows match, only the first one's ID comes
            // back.
            object val = comm.ExecuteScalar();

            if (val == System.DBNull.Value)
                return 0;

            return Convert.ToInt32(val);
        }


        /// <summary>
        /// Fetches values from tbl_Back_Pressure_Header_Details
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID"></param>
        public System.Data.Common.DbDataReader read_tbl_Back_Pressure_Header_Details(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand comm = Get_Command("SELECT * FROM tbl_Back_Pressure_Header_Details WHERE fld_Melt_Preparation_Study_ID = @fld_Melt_Preparation_Study_ID");
            Set_Parameter(comm, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            // The reader is assigned to the shared readDtls field, so a later read method in this
            // class replaces that reference without closing this reader. Closing it is left to the
            // caller.
            readDtls = comm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Fetches values from tbl_Back_Pressure_Column_Header
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID"></param>
        public System.Data.Common.DbDataReader read_tbl_Back_Pressure_Column_Header(int Melt_Preparation_Study_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand comm = Get_Command("SELECT * FROM tbl_Back_Pressure_Column_Header WHERE fld_Melt_Preparation_Study_ID = @fld_Melt_Preparation_Study_ID");
            Set_Parameter(comm, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            // Returns every column-header row for the study, in no specified order because the
            // query has no ORDER BY.
            readDtls = comm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Fetches values from tbl_Back_Pressure_Data
        /// </summary>
        /// <param name="Melt_Preparation_Study_ID"></param>
        /// <param name="Col_Header_Id"></param>
        public System.Data.Common.DbDataReader read_tbl_Back_Pressure_Data(int Melt_Preparation_Study_ID, int Col_Header_Id)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            System.Data.Common.DbCommand comm = Get_Command("SELECT * FROM tbl_Back_Pressure_Data WHERE fld_Melt_Preparation_Study_ID = @fld_Melt_Preparation_Study_ID And fld_Header_Id = @fld_Header_Id");
            Set_Parameter(comm, "@fld_Melt_Preparation_Study_ID", Melt_Preparation_Study_ID, System.Data.DbType.Int32);
            Set_Parameter(comm, "@fld_Header_Id", Col_Header_Id, System.Data.DbType.Int32);
            // Both filters apply, so the rows returned are those for one study and one header ID.
            readDtls = comm.ExecuteReader();
            return readDtls;

        }
    }
}
