using System;

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// This method will return create command to read WaterLineDataMoldTempMap
        /// </summary>
        /// <returns>System.Data.Common.DbDataReader</returns>
        /// <param name="MoldIDPK">A Valid Integer equal to fldMoldIDPK columnname</param>
        /// <param name="PlateCnt">A Valid Integer equal to fldPlateCnt columnname</param>
        public System.Data.Common.DbDataReader readWaterLineDataMoldTempMap(int MoldIDPK, int PlateCnt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The ids are ints, so only digits and a sign can enter the query text. All plates of
            // the mold are not returned, only the one plate count.
            System.Data.Common.DbCommand cmd = Get_Command("SELECT fldFlowChartData FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " + MoldIDPK.ToString() + " AND fldPlateCnt = " + PlateCnt.ToString(), con);
            // The caller owns this reader and must close it. It is not stored in readDtls.
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// This method will return create command to delete selected WaterLineDataMoldTemp
        /// </summary>
        /// <returns>System.Data.Common.DbCommand</returns>
        /// <param name="MoldID">A Valid Integer equal to fldMoldIDPK columnnname</param>
        public System.Data.Common.DbCommand deleteMoldTempMapData(int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This builds a delete for the water lines of every plate of the mold, and returns it
            // unexecuted.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " + MoldID.ToString(), con);
            return cmd;
        }

        /// <summary>
        /// This method will return create command to delete selected WaterLineDataMoldTemp
        /// </summary>
        /// <returns>System.Data.Common.DbCommand</returns>
        /// <param name="MoldID">A Valid Integer equal to fldMoldIDPK columnnname</param>
        /// <param name="PlateCnt">A Valid Integer equal to fldPlateCnt columnname</param>
        public System.Data.Common.DbCommand deleteMoldTempMapData(int MoldID, int PlateCnt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This builds a delete for the water lines of a single plate of the mold.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE * FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " + MoldID.ToString() + " AND fldPlateCnt = " + PlateCnt.ToString(), con);
            return cmd;
        }

        /// <summary>
        /// This method will return create command to delete selected WaterLineDataMoldTemp
        /// </summary>
        /// <returns>System.Data.Common.DbCommand</returns>
        /// <param name="MoldID">A Valid Integer equal to fldMoldIDPK columnnname</param>
        /// <param name="PlateCnt">A Valid Integer equal to fldPlateCnt columnname</param>
        public System.Data.Common.DbCommand deleteMoldTempMapDatasql(int MoldID, int PlateCnt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This is the same filter as the two-argument deleteMoldTempMapData, but the statement
            // is written without the asterisk after DELETE.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE  FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " + MoldID.ToString() + " AND fldPlateCnt = " + PlateCnt.ToString(), con);
            return cmd;
        }


        /// <summary>
        /// This method will return create command to insert WaterLineDataMoldTemp
        /// </summary>
        /// <returns>System.Data.Common.DbCommand</returns>
        /// <param name="MoldIDPK">A Valid Integer equal to fldMoldIDPK columnname</param>
        /// <param name="PlateCnt">A Valid Integer equal to fldPlateCnt columnname</param>
        /// <param name="FlowChartData">A Valid string equal to fldFlowChartData columnname</param>
        public System.Data.Common.DbCommand insertWaterLineDataMoldTempMap(int MoldIDPK, int PlateCnt, string FlowChartData)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Nothing here checks for an existing row for the mold and plate. Running the matching
            // delete first keeps one entry per plate.
            System.Data.Common.DbCommand cmd = Get_Command("INSERT INTO tblMoldTempMapWaterLine(fldMoldIDPK,fldPlateCnt,fldFlowChartData) VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", con);
            Set_Parameter(cmd, "@fldMoldIDPK", MoldIDPK, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fldPlateCnt", PlateCnt, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fldFlowChartData", FlowChartData, System.Data.DbType.String);
            return cmd;
        }
    }
}
