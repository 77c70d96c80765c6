/*
 * Reads and writes an OleDb database for cooling time study grids, troubleshooting blobs, water
 * line and cavity layout diagrams per mold and plate, auxiliary line tables, quality data and
 * custom field definitions. Each method opens the shared con if it is closed and never closes it,
 * so later calls and any returned reader reuse the same open connection. Some methods execute at
 * once. Others return a live reader that the caller must read and close, or a prepared command
 * that the caller must execute. Diagram rows in tblAuxillaryDiagramData point at line rows in
 * tblAuxillaryTable through fldTableIDPK, which the caller picks, for example from GetMaxTableID,
 * and passes to both inserts.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        #region DataRetrival

        #region CoolingTimeStudy
        /// <summary>
        /// Returns an open reader over the stored cell of one study at one row and column index;
        /// the three integers are concatenated into the SQL as decimal text.
        /// </summary>
        public OleDbDataReader openCoolingTimeStudyData(int SixStepProcessStudyId, int RowNo, int ColNo)
        {
            // Opens the connection only when it is closed, so repeated calls do not reopen it; the
            // connection stays open afterwards for the reader returned below.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblCoolingTimeStudyData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId
                                          + " AND fldRowNo=" + RowNo + " AND fldColNo=" + ColNo, con);
            return cmd.ExecuteReader();
        }
        
        /// <summary>
        /// Builds, but does not run, a command that removes every cell of the study; the caller
        /// executes it, typically before writing the grid again.
        /// </summary>
        public OleDbCommand deleteCoolingTimeStudyData(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("DELETE FROM tblCoolingTimeStudyData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId +"", con);
            return cmd;
        }

        /// <summary>
        /// Counts the header rows stored for the study, which gives the grid's column count; COUNT
        /// yields 0 for a study with no headers, and a DBNull result is also mapped to 0.
        /// </summary>
        public int  GetColCntCoolingTimeStudy(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT COUNT(fldColHeader) FROM tblCoolingTimeStudyHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId, con);
            Object Cnt = cmd.ExecuteScalar();
            if(Cnt == DBNull.Value)
                return 0;
            return Convert.ToInt32(Cnt );
        }
        #endregion

        #region RowCntCoolingTimeStudyData
        /// <summary>
        /// Returns an unexecuted insert of the study's row count; GetRowCntCoolingTimeStudy reads
        /// only the first matching row, so running deleteRowCntCoolingTimeStudyData first keeps a
        /// single, unambiguous count per study.
        /// </summary>
        public OleDbCommand insertRowCntCoolingTimeStudyData(int SixStepProcessStudyId, int RowCnt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblCoolingTimeStudyRowCount" +
                                 "(fld6StepProcessStudyId,fldRowCnt)" +
                                 " VALUES" +
                                 "(@fld6StepProcessStudyId,@fldRowCnt)", con);
            // OleDb binds parameters by position, not by name, so they are added in the same order
            // as the placeholders appear in the VALUES list.
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldRowCnt", OleDbType.Integer).Value = RowCnt;
            return cmd;
        }

        /// <summary>
        /// Builds an unexecuted delete of every stored row count for the study.
        /// </summary>
        public OleDbCommand deleteRowCntCoolingTimeStudyData(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("DELETE FROM tblCoolingTimeStudyRowCount WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }

        public int GetRowCntCoolingTimeStudy(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT fldRowCnt FROM tblCoolingTimeStudyRowCount WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId, con);
            // ExecuteScalar returns null when no row matches, and Convert.ToInt32(null) gives 0,
            // so a study without a stored count also yields 0, just like a DBNull value.
            Object Cnt = cmd.ExecuteScalar();
            if (Cnt == DBNull.Value)
                return 0;
            return Convert.ToInt32(Cnt);
        }
        #endregion

        #region Trouble Shoot
        //General
        public void deleteGeneral_TroubleShoot()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Clears the whole table right away; readGeneral_TroubleShoot takes only the first
            // row's blob, so calling this before saveGeneral_TroubleShoot makes the save a full
            // replacement.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblGeneralTroubleShooting", con);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts the blob as a new row immediately; a null array fails at array.Length before
        /// anything is written.
        /// </summary>
        public void saveGeneral_TroubleShoot(Byte[] array)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("insert into tblGeneralTroubleShooting(fldData) values (@fldData)", con);
            // The parameter size is set to the array length, so the whole byte array is sent as
            // one binary value.
            cmd.Parameters.Add("@fldData", OleDbType.LongVarBinary, array.Length).Value = array;
            cmd.ExecuteNonQuery();

        }

        public byte[] readGeneral_TroubleShoot()
        {
            Byte[] array = null;
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("select fldData from tblGeneralTroubleShooting", con);
            // ExecuteScalar gives the first column of the first row, so with an empty table the
            // method returns null.
            array = (byte[])cmd.ExecuteScalar();
            return array;
        }

        //Mold
        public void deleteMoldSpecific_TroubleShoot(int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Removes, at once, every troubleshooting row stored for this mold; the integer id is
            // concatenated into the SQL.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblMoldSpecificTroubleShooting WHERE fldMoldIDPK = " + MoldID + "", con);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Stores the data and process blobs together in one new row for the mold; both arrays must
        /// be non-null because their lengths are read when the parameters are bound.
        /// </summary>
        public void saveMoldSpecific_TroubleShoot(Byte[] dataarray, Byte[] processarray, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("insert into tblMoldSpecificTroubleShooting(fldData, fldProcess, fldMoldIDPK) values (@fldData, @fldProcess, @fldMoldIDPK)", con);
            // The three parameters are added in the same order as the INSERT's placeholders,
            // because OleDb binds them by position.
            cmd.Parameters.Add("@fldData", OleDbType.LongVarBinary, dataarray.Length).Value = dataarray;
            cmd.Parameters.Add("@fldProcess", OleDbType.LongVarBinary, processarray.Length).Value = processarray;
            cmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldID;
            cmd.ExecuteNonQuery();
        }

        public byte[] readMoldSpecific_TroubleShoot(int MoldID)
        {
            Byte[] array = null;
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("select fldData from tblMoldSpecificTroubleShooting WHERE fldMoldIDPK = " + MoldID + "", con);
            // Returns the data blob of the first row for the mold, or null when the mold has no
            // row.
            array = (byte[])cmd.ExecuteScalar();
            return array;
        }

        public byte[] readMoldSpecific_TroubleShootProcess(int MoldID)
        {
            Byte[] array = null;
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("select fldProcess from tblMoldSpecificTroubleShooting WHERE fldMoldIDPK = " + MoldID + "", con);
            // This is a separate query from readMoldSpecific_TroubleShoot; keeping one row per
            // mold, by deleting before saving, makes sure both blobs come from the same save.
            array = (byte[])cmd.ExecuteScalar();
            return array;
        }
        #endregion

        #region WaterLineDiagramMold
        public OleDbCommand deleteMoldDataWaterLine(int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an unexecuted delete of all diagram rows of the mold, across all plates.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldID + "", con);
            return cmd;
        }

        public Boolean CkeckMoldIDANDPlateID(int MoldIDPK, int PlateID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Checks whether a diagram row exists for this mold and plate, so the caller can
            // choose between updateWaterLineData and insertWaterLineData.
            OleDbCommand cmd = new OleDbCommand("SELECT fldMoldIDPK FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " +
                                                                    MoldIDPK + " AND fldPlateCnt = " + PlateID + "", con);
            // The reader is stored in the shared readDtls field, replacing any reader held there,
            // and is still open when the method returns.
            readDtls = cmd.ExecuteReader();
            readDtls.Read();
            // HasRows reports whether the query matched at least one row, whatever Read returned.
            return readDtls.HasRows;
        }

        public OleDbCommand updateWaterLineData(int MoldIDPK, int PlateCnt, string FlowChartDataint)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an unexecuted update of the flow chart text for every row matching the mold
            // and plate; the id and plate are concatenated into the SQL, and only the text is
            // bound as a parameter.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblAuxillaryDiagramData SET fldFlowChartData = @fldFlowChartData WHERE fldMoldIDPK = " +
                                                    MoldIDPK + " AND fldPlateCnt = " + PlateCnt + "", con);
            cmd.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = FlowChartDataint;
            return cmd;
        }

        public int GetMaxTableID()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns the highest table id in use, for example 7 when ids 3 and 7 exist; MAX over
            // an empty table yields DBNull, which is turned into 0.
            OleDbCommand cmd = new OleDbCommand("SELECT MAX(fldTableIDPK) FROM tblAuxillaryDiagramData", con);
            Object TableID = cmd.ExecuteScalar();
            if (TableID == DBNull.Value)
                TableID = 0;
            return Convert.ToInt32(TableID);
        }

        /// <summary>
        /// Returns an unexecuted insert of one diagram row; TableIDPK links it to the line rows
        /// that insertTableData writes under the same id, which readTableDetails reads back.
        /// </summary>
        public OleDbCommand insertWaterLineData(int MoldIDPK, int PlateCnt, string FlowChartData, int TableIDPK)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblAuxillaryDiagramData" +
                                                 "(fldMoldIDPK,fldPlateCnt,fldFlowChartData,fldTableIDPK)" +
                                                 " VALUES" +
                                                 "(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData,@fldTableIDPK)", con);

            // The parameters follow the column order of the INSERT, because OleDb matches them by
            // position.
            cmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            cmd.Parameters.Add("@fldPlateCnt", OleDbType.Integer).Value = PlateCnt;
            cmd.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = FlowChartData;
            cmd.Parameters.Add("@fldTableIDPK", OleDbType.Integer).Value = TableIDPK;
            return cmd;
        }

        public int GetTableIDWaterLine(int MoldIDPK, int PlateCnt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT fldTableIDPK FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " +
                                                    MoldIDPK + " AND fldPlateCnt = " + PlateCnt + "", con);
            // Returns the table id of the first row for the mold and plate; with no row,
            // ExecuteScalar gives null and Convert.ToInt32 turns it into 0.
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// This overload returns an open reader with the table id of every diagram row of the mold,
        /// one row per stored plate.
        /// </summary>
        public OleDbDataReader GetTableIDWaterLine(int MoldIDPK)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT fldTableIDPK FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldIDPK, con);
            return cmd.ExecuteReader();

        }
        #endregion

        #region WaterLineDiagramTable

        public Boolean CkeckTableID(int TableIDPF)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Reports whether any line rows exist under this table id, using the same readDtls
            // pattern as CkeckMoldIDANDPlateID.
            OleDbCommand cmd = new OleDbCommand("SELECT fldTableIDPK FROM tblAuxillaryTable WHERE fldTableIDPK = " +
                                                                    TableIDPF + "", con);
            readDtls = cmd.ExecuteReader();
            readDtls.Read();
            return readDtls.HasRows;
        }

        public OleDbCommand deleteTableData(int TableIDPK)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an unexecuted delete of all line rows under the table id, so a table can be
            // rewritten by deleting it and then inserting each line again.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblAuxillaryTable WHERE fldTableIDPK = " + TableIDPK + "", con);
            return cmd;
        }

        /// <summary>
        /// Returns an unexecuted insert of one line row; a table is built by calling this once per
        /// line with the same TableIDPK.
        /// </summary>
        public OleDbCommand insertTableData(int TableIDPK, int LineNumber, string Coolant,
                                        double TempIn, double TempOut, double FlowRate,
                                        double DiffPressure, int DisplayOrder)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblAuxillaryTable" +
                                                 "(fldTableIDPK,fldLineNumber,fldCoolant,fldTempIn,fldTempOut,fldFlowRate,fldDiffPressure,fldDisplayOrder)" +
                                                 " VALUES" +
                                                 "(@fldTableIDPK,@fldLineNumber,@fldCoolant,@fldTempIn,@fldTempOut,@fldFlowRate,@fldDiffPressure,@fldDisplayOrder)", con);

            // The eight parameters are added in the order of the column list, because OleDb binds
            // them by position.
            cmd.Parameters.Add("@fldTableIDPK", OleDbType.Integer).Value = TableIDPK;
            cmd.Parameters.Add("@fldLineNumber", OleDbType.Integer).Value = LineNumber;
            cmd.Parameters.Add("@fldCoolant", OleDbType.VarChar).Value = Coolant;
            cmd.Parameters.Add("@fldTempIn", OleDbType.Double).Value = TempIn;
            cmd.Parameters.Add("@fldTempOut", OleDbType.Double).Value = TempOut;
            cmd.Parameters.Add("@fldFlowRate", OleDbType.Double).Value = FlowRate;
            cmd.Parameters.Add("@fldDiffPressure", OleDbType.Double).Value = DiffPressure;
            // fldDisplayOrder is stored here, but readTableDetails sorts by fldLineNumber, not by
            // this value.
            cmd.Parameters.Add("@fldDisplayOrder", OleDbType.Integer).Value = DisplayOrder;
            return cmd;
        }
        #endregion

        #region ReadData

        public OleDbDataReader readWaterLineData(int MoldIDPK, int PlateCnt, int TableID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // All three keys must match; a row whose table id differs from TableID is not
            // returned, even when the mold and plate match.
            OleDbCommand cmd = new OleDbCommand("SELECT fldFlowChartData FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + 
                                    MoldIDPK + " AND fldPlateCnt = " + PlateCnt + " AND fldTableIDPK = " + TableID + "", con);
            return cmd.ExecuteReader();
        }

        public OleDbDataReader readTableDetails(int TableID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns every line of the table sorted by ascending line number, as an open reader
            // that the caller must close.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblAuxillaryTable WHERE fldTableIDPK = " + TableID + " ORDER BY fldLineNumber", con);
            return cmd.ExecuteReader();
        }
        #endregion

        #region MoldTemperatureMappingWaterLine
        public Boolean CkeckMoldIDANDPlateIDMoldTempMap(int MoldIDPK, int PlateID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Reports whether a mold temperature map row exists for the mold and plate, leaving
            // its reader open in readDtls, as the other check methods do.
            OleDbCommand cmd = new OleDbCommand("SELECT fldMoldIDPK FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " +
                                                        MoldIDPK + " AND fldPlateCnt = " + PlateID + "", con);
            readDtls = cmd.ExecuteReader();
            readDtls.Read();
            return readDtls.HasRows;
        }

        public OleDbCommand deleteMoldTempMapData(int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Builds an unexecuted delete of the map rows for every plate of the mold; the
            // overload below limits it to one plate.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " + MoldID + "", con);
            return cmd;
        }

        public OleDbCommand deleteMoldTempMapData(int MoldID, int PlateCnt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Builds an unexecuted delete limited to a single plate of the mold.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = "+ MoldID + 
                                                    " AND fldPlateCnt = " + PlateCnt + "", con);
            return cmd;
        }

        public OleDbCommand updateWaterLineDataMoldTempMap(int MoldIDPK, int PlateCnt, string FlowChartDataint)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an unexecuted update of the flow chart text for the mold and plate; the
            // check method above tells whether to use this or the insert.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblMoldTempMapWaterLine SET fldFlowChartData = @fldFlowChartData WHERE fldMoldIDPK = " +
                                                                        MoldIDPK + " AND fldPlateCnt = " + PlateCnt + "", con);
            cmd.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = FlowChartDataint;
            return cmd;
        }

        public OleDbCommand insertWaterLineDataMoldTempMap(int MoldIDPK, int PlateCnt, string FlowChartData)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Inserts a map row without a table id, unlike insertWaterLineData; the row is keyed
            // only by mold and plate.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblMoldTempMapWaterLine" +
                                                        "(fldMoldIDPK,fldPlateCnt,fldFlowChartData)" +
                                                        " VALUES" +
                                                        "(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", con);

            cmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            cmd.Parameters.Add("@fldPlateCnt", OleDbType.Integer).Value = PlateCnt;
            cmd.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = FlowChartData;
            return cmd;
        }

        public OleDbDataReader readWaterLineDataMoldTempMap(int MoldIDPK, int PlateCnt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an open reader over the flow chart text of the mold and plate.
            OleDbCommand cmd = new OleDbCommand("SELECT fldFlowChartData FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " +
                                                MoldIDPK + " AND fldPlateCnt = " + PlateCnt + "", con);
            return cmd.ExecuteReader();
        }
        #endregion

        #region CavityLayout
        public Boolean CkeckMoldIDANDPlateIDCavityLayout(int MoldIDPK, int PlateID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Uses a local reader that is not stored in readDtls. It is closed before returning.
            OleDbCommand cmd = new OleDbCommand("SELECT fldMoldIDPK FROM tblCavityLayout WHERE fldMoldIDPK = " +
                                                        MoldIDPK + " AND fldPlateCnt = " + PlateID + "", con);
            OleDbDataReader rdr = cmd.ExecuteReader();
            rdr.Read();
            // HasRows is read before Close because a closed reader no longer reports it.
            bool hasRows = rdr.HasRows;
            rdr.Close();
            if (hasRows)
                return true;
            else
                return false;  
        }

        public OleDbCommand deleteMoldTempCavityLayout(int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Builds an unexecuted delete of the cavity layout rows for all plates of the mold.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldID + "", con);
            return cmd;
        }

        public OleDbCommand deleteMoldTempCavityLayout(int MoldID, int PlateCnt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Builds an unexecuted delete limited to one plate of the mold.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldID +
                                                    " AND  fldPlateCnt = " + PlateCnt + "", con);
            return cmd;
        }

        public OleDbCommand updateWaterLineDataCavityLayout(int MoldIDPK, int PlateCnt, string FlowChartDataint)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an unexecuted update of the cavity layout text for the mold and plate.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblCavityLayout SET fldFlowChartData = @fldFlowChartData WHERE fldMoldIDPK = " +
                                                                                MoldIDPK + " AND fldPlateCnt = " + PlateCnt + "", con);
            cmd.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = FlowChartDataint;
            return cmd;
        }

        public OleDbCommand insertWaterLineDataCavityLayout(int MoldIDPK, int PlateCnt, string FlowChartData)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Inserts a cavity layout row keyed by mold and plate; the parameters follow the
            // column order, as OleDb requires.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblCavityLayout" +
                                                        "(fldMoldIDPK,fldPlateCnt,fldFlowChartData)" +
                                                        " VALUES" +
                                                        "(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", con);

            cmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            cmd.Parameters.Add("@fldPlateCnt", OleDbType.Integer).Value = PlateCnt;
            cmd.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = FlowChartData;
            return cmd;
        }

        public OleDbDataReader readWaterLineDataCavityLayout(int MoldIDPK, int PlateCnt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an open reader over the cavity layout text of the mold and plate.
            OleDbCommand cmd = new OleDbCommand("SELECT fldFlowChartData FROM tblCavityLayout WHERE fldMoldIDPK = " +
                                                MoldIDPK + " AND fldPlateCnt = " + PlateCnt + "", con);
            return cmd.ExecuteReader();
        }

        #endregion
        //Quality Index
        public OleDbDataReader readQuality()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an open reader over every row of tblDimInfoData, with no filter.
            OleDbCommand dim = new OleDbCommand("SELECT * FROM tblDimInfoData", con);
            return dim.ExecuteReader();
        }

        public OleDbDataReader Get_Quality_Session(int Quality_PK)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an open reader over the quality index rows whose fldQualityID equals
            // Quality_PK.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblQualityIndex where fldQualityID = " + Quality_PK + "", con);
            return cmd.ExecuteReader();
        }


        #endregion

        #region Custom Fields
        //*************For Add Field Type into Mold, Material and Machine Process Limit Setup*************************
        public int GetLastCustomFieldID()
        {
            // Returns 0 when the table is empty; otherwise it returns the highest id, for example
            // 5 when ids 1, 2 and 5 exist.
            int lastFieldID = 0;
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT MAX(fldCFID) FROM tblCustomFields", con);

            // The scalar query runs twice, once to test for DBNull and once to read the value.
            if (!cmd.ExecuteScalar().Equals(DBNull.Value))
                lastFieldID = Convert.ToInt32(cmd.ExecuteScalar());

            return lastFieldID;
        }

        public OleDbCommand deleteCustomFields(int fldCFID, string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The type is compared exactly as given, the same text used on insert and count.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblCustomFields WHERE fldCFID = " + fldCFID + " AND fldType= @fldType", con);
            cmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = type;
            return cmd;
        }

        public OleDbCommand updateCustomFields(int itemTag, String Name, string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an unexecuted rename of the field with this id and type; Name, itemTag and
            // type are added in the order of their placeholders, because OleDb binds them by
            // position.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblCustomFields SET fldName = @Name" +
                                                " WHERE fldCFID = @itemTag AND fldType=@fldType", con);
            cmd.Parameters.Add("@Name", OleDbType.VarChar).Value = Name;
            cmd.Parameters.Add("@itemTag", OleDbType.Integer).Value = itemTag;
            cmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = type;
            return cmd;
        }

        public OleDbCommand updateConditionalFormatting(String Name, string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand();
            // The type is compared case-sensitively. "Machine" updates fldMachineCFID, "Mold"
            // updates fldMoldCFID, and any other type returns the empty command created above,
            // with no text and no connection.
            if (type == "Machine")
            {
                // The update has no WHERE clause, so it sets the column in every row of
                // tblConditionalFormating.
                cmd = new OleDbCommand("UPDATE tblConditionalFormating SET fldMachineCFID = @Name", con);
                cmd.Parameters.Add("@Name", OleDbType.VarChar).Value = Name;
            }
            else if (type == "Mold")
            {
                cmd = new OleDbCommand("UPDATE tblConditionalFormating SET fldMoldCFID = @Name", con);
                cmd.Parameters.Add("@Name", OleDbType.VarChar).Value = Name;
            }
            return cmd;
        }

        public int GetCustomFieldCount(string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // COUNT returns 0 when no field of this type exists, so the result is 0 in that case
            // as well.
            OleDbCommand cmd = new OleDbCommand("SELECT COUNT(fldCFID) FROM tblCustomFields WHERE fldType=@fldType", con);
            cmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = type;
            Object Cnt = cmd.ExecuteScalar();
            if (Cnt.Equals(DBNull.Value))
                return 0;
            return Convert.ToInt32(Cnt);
        }
        /// <summary>
        /// Removes the id's links from the material, mold and machine tables, in that order, each
        /// executed immediately; tblCustomFields itself is left alone, and if one delete throws,
        /// the ones after it do not run.
        /// </summary>
        public void deleteCFID(int CFID)
        {
            deleteCFID_Material(CFID);
            deleteCFID_Mold(CFID);
            deleteCFID_Machine(CFID);
        }

        public void deleteCFID_Material(int CFID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblMaterial_CustomFields WHERE fldCFID = " + CFID + "", con);
            cmd.ExecuteNonQuery();
        }

        public void deleteCFID_Mold(int CFID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblMold_CustomFields WHERE fldCFID = " + CFID + "", con);
            cmd.ExecuteNonQuery();
        }

        public void deleteCFID_Machine(int CFID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblMachine_CustomFields WHERE fldCFID = " + CFID + "", con);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the id of the first field matching both name and type, or -1 when none matches;
        /// the reader is left open in readDtls.
        /// </summary>
        public int GetCustomFieldID(String Name, String Type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT fldCFID FROM tblCustomFields WHERE fldName=@Name" +
                                                    " AND fldType=@Type", con);
            cmd.Parameters.Add("@Name", OleDbType.VarChar).Value = Name;
            cmd.Parameters.Add("@Type", OleDbType.VarChar).Value = Type;
            readDtls = cmd.ExecuteReader();

            if (readDtls.Read())
            {
                return Convert.ToInt32(readDtls["fldCFID"]);
            }

            return -1;
        }

        public OleDbDataReader readCustomFields_Name(string Type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns an open reader over every custom field definition of the given type.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblCustomFields WHERE fldType=@fldType", con);
            cmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = Type;
            return cmd.ExecuteReader();
        }

        public OleDbCommand insertCustomFields_Name(String Name, string Type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // fldCFID is not supplied, so the database assigns it; GetCustomFieldID or
            // GetLastCustomFieldID can read it back after the caller executes this command.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblCustomFields(fldName,fldType) VALUES(@fldName,@fldType) ", con);
            cmd.Parameters.Add("@fldName", OleDbType.VarChar).Value = Name;
            cmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = Type;
            return cmd;
        }

        #endregion

    }
}
