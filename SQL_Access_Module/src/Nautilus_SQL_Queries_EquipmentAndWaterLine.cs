/*
 * Builds and runs SQL Server queries for equipment-qualification records and for the water-line,
 * auxiliary-table, mold-temperature-map and cavity-layout diagrams of molds, all over one shared
 * connection. Every method first opens that connection if it is closed. Lookups run at once and
 * return a value, a bool or a live SqlDataReader. Insert, update and delete methods only return a
 * prepared SqlCommand that the caller must execute. Diagram rows in tblAuxillaryDiagramData carry
 * an fldTableIDPK that links them to line rows in tblAuxillaryTable, which GetMaxTableID,
 * GetTableIDWaterLine and the table methods read and write.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Windows.Forms;

namespace SQL_Access_Module
{
    using System;
    using ADODB;
    using ADOX;
    using Ini;
    public partial class Nautilus_SQL_Queries
    {
        /// <summary>
        /// Shared by every method of this class part: it is opened on first need and left open
        /// afterwards, so later commands reuse it. Because it is built in a field initializer,
        /// connStr must be a static or const member.
        /// </summary>
        private SqlConnection con = new SqlConnection(connStr);

        /// <summary>
        /// Reads the stored row count for one equipment qualification. A row whose fldRowCnt is
        /// NULL, or no row at all, gives 10.
        /// </summary>
        public int GetRowCntLoadSensitivityTest(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // EquipmentQual is an int, so concatenating it puts only digits, with a minus sign for
            // negatives, into the SQL text.
            SqlCommand command = new SqlCommand("SELECT fldRowCnt FROM tblLoadSensitivityTest WHERE fldEquipmentQual = " + EquipmentQual, con);
            object result = command.ExecuteScalar();
            if (result == DBNull.Value || result == null)
                return 10;
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Returns the full row for one qualification and row number as a live reader. The caller
        /// must call Read before taking values and should close it, since an open reader keeps the
        /// shared connection busy.
        /// </summary>
        public SqlDataReader openLoadSensitivityTest(int EquipmentQual, int RowNo)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand MyCommand2 = new SqlCommand("SELECT * FROM tblLoadSensitivityTest WHERE fldEquipmentQual = " + EquipmentQual + " AND fldRowNo=" + RowNo, con);

            return MyCommand2.ExecuteReader();
        }


        // Equipment Qualification //Start
        public SqlCommand insertDocEquipmentQualification(int MachineID, DateTime Date, String FileName, string Description,string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Builds the insert only; nothing is written until the caller executes the returned
            // command, for example with ExecuteNonQuery.
            SqlCommand MyCommand2 = new SqlCommand("INSERT INTO tblEquipmentQualificationDocument(fldMachineID,fldDate,fldFileName,fldDescription,fldType) " +
                "VALUES(@fldMachineID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            MyCommand2.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            // SqlDbType.Date keeps only the day, so a DateTime of 14:30 on some day is stored as
            // that day with no time.
            MyCommand2.Parameters.Add("@fldDate", SqlDbType.Date).Value = Date;
            MyCommand2.Parameters.Add("@fldFileName", SqlDbType.VarChar).Value = FileName;
            MyCommand2.Parameters.Add("@fldDescription", SqlDbType.VarChar).Value = Description;
            MyCommand2.Parameters.Add("@fldType", SqlDbType.VarChar).Value = type;
            return MyCommand2;
        }

        public SqlCommand updateDocEquipmentQualification(int MachineID, String FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Only fldDescription changes. Machine, file name and type together pick the rows, so
            // every row matching all three gets the same description, and nothing changes if none
            // match.
            SqlCommand MyCommand2 = new SqlCommand("UPDATE tblEquipmentQualificationDocument SET fldDescription = @fldDescription WHERE fldMachineID=@fldMachineID AND fldFileName=@fldFileName AND fldType=@fldType", con);
            MyCommand2.Parameters.Add("@fldDescription", SqlDbType.VarChar).Value = Description;
            MyCommand2.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            MyCommand2.Parameters.Add("@fldFileName", SqlDbType.VarChar).Value = FileName;
            MyCommand2.Parameters.Add("@fldType", SqlDbType.VarChar).Value = type;
            return MyCommand2;
        }

        public SqlDataReader SelectDocEquipmentQualification(int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns every document row of the machine, open for reading; the caller reads and
            // closes it.
            SqlCommand MyCommand2 = new SqlCommand("SELECT * FROM tblEquipmentQualificationDocument WHERE fldMachineID=" + MachineID, con);

            return MyCommand2.ExecuteReader();
        }
        public SqlCommand deleteDocAllEquipmentQualification( String FileName,int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes documents by file name within one machine. MachineID is concatenated into
            // the text while the file name goes in as a parameter.
            SqlCommand MyCommand2 = new SqlCommand("DELETE FROM tblEquipmentQualificationDocument WHERE fldFileName = @fldFileName AND fldMachineID=" + MachineID, con);
            MyCommand2.Parameters.Add("@fldFileName", SqlDbType.VarChar).Value = FileName;
            return MyCommand2;
        }
        public SqlCommand deleteDocAllEquipmentQualificationType(  String type, int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes every document of one type for the machine, rather than a single file.
            SqlCommand MyCommand2 = new SqlCommand("DELETE FROM tblEquipmentQualificationDocument WHERE fldType=@fldType AND fldMachineID=" + MachineID, con);
            MyCommand2.Parameters.Add("fldType", SqlDbType.VarChar).Value = type;
            return MyCommand2;
        }
        public SqlDataReader Get_MachineID_From_session_name(string session_name)
        {
            if(con.State==ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("SELECT fldMachineID,fldMoldNumber FROM tblEquipmentQualificationIndex where fldSessionName=@fldSessionName ;", con);
            // A null session_name becomes an empty string, so the parameter always has a value and
            // then matches only rows whose fldSessionName is empty.
            cmd.Parameters.Add("@fldSessionName", SqlDbType.VarChar).Value = session_name ?? "";
            return cmd.ExecuteReader();

        }

        // Equipent Qualification DOC //End

        // Mold Temp Map //Start
        public SqlCommand deleteMoldDataWaterLine(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Deletes the diagram rows of a mold for every plate; rows in tblAuxillaryTable are
            // not touched by this command.
            SqlCommand MyCommand2 = new SqlCommand("DELETE FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldID, con);
            return MyCommand2;
        }
        public bool CkeckMoldIDANDPlateID(int MoldIDPK, int PlateID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The reader is stored in the field readDtls and is not closed here. The result
            // depends only on HasRows, which is true when at least one row for this mold and plate
            // exists.
            SqlCommand MyCommand2 = new SqlCommand("SELECT fldMoldIDPK FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateID, con);
            readDtls = MyCommand2.ExecuteReader();
            readDtls.Read();

            if (readDtls.HasRows == true)
                return true;
            return false;
        }
        public SqlCommand updateWaterLineData(int MoldIDPK, int PlateCnt, String FlowChartDataint)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Rewrites the flow-chart text of every diagram row for the mold and plate;
            // fldTableIDPK keeps its stored value.
            SqlCommand MyCommand2 = new SqlCommand("UPDATE tblAuxillaryDiagramData SET fldFlowChartData = @fldFlowChartData " +
                "WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateCnt, con);
            MyCommand2.Parameters.Add("@fldFlowChartData", SqlDbType.VarChar).Value = FlowChartDataint;
            return MyCommand2;
        }

        public int GetMaxTableID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand MyCommand2 = new SqlCommand("SELECT MAX(fldTableIDPK) FROM tblAuxillaryDiagramData", con);
            object obTableID = MyCommand2.ExecuteScalar();

            // MAX over an empty table returns NULL, which becomes 0 here; with ids 3 and 7 stored,
            // the result is 7.
            if (obTableID == DBNull.Value)
                obTableID = 0;
            return Convert.ToInt32(obTableID);
        }
        public SqlCommand insertWaterLineData(int MoldIDPK, int PlateCnt, String FlowChartData, int TableIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Unlike the mold-temp-map and cavity-layout inserts, this row also stores
            // fldTableIDPK, the key shared with tblAuxillaryTable.
            SqlCommand MyCommand2 = new SqlCommand("INSERT INTO tblAuxillaryDiagramData(fldMoldIDPK,fldPlateCnt,fldFlowChartData,fldTableIDPK) " +
                "VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData,@fldTableIDPK)", con);
            MyCommand2.Parameters.Add("@fldMoldIDPK", SqlDbType.Int).Value = MoldIDPK;
            MyCommand2.Parameters.Add("@fldPlateCnt", SqlDbType.Int).Value = PlateCnt;
            MyCommand2.Parameters.Add("@fldFlowChartData", SqlDbType.VarChar).Value = FlowChartData;
            MyCommand2.Parameters.Add("@fldTableIDPK", SqlDbType.Int).Value = TableIDPK;

            return MyCommand2;
        }
        public int GetTableIDWaterLine(int MoldIDPK, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand MyCommand2 = new SqlCommand("SELECT fldTableIDPK FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateCnt, con);

            // With no matching row, ExecuteScalar gives null and Convert.ToInt32 turns it into 0.
            // If several rows match, the first row's id is returned.
            return Convert.ToInt32(MyCommand2.ExecuteScalar());
        }
        public SqlDataReader GetTableIDWaterLine(int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Overload for all plates of a mold: returns a reader over each matching table id
            // instead of one scalar.
            SqlCommand MyCommand2 = new SqlCommand("SELECT fldTableIDPK FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldIDPK, con);

            return MyCommand2.ExecuteReader();
        }

        public bool CkeckTableID(int TableIDPF)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Looks in tblAuxillaryTable, not the diagram table, for at least one line row with
            // this id. Like the other check methods, it keeps the reader in readDtls.
            SqlCommand MyCommand2 = new SqlCommand("SELECT fldTableIDPK FROM tblAuxillaryTable WHERE fldTableIDPK = " + TableIDPF, con);
            readDtls = MyCommand2.ExecuteReader();
            readDtls.Read();

            if (readDtls.HasRows == true)
                return true;
            return false;
        }

        public SqlCommand deleteTableData(int TableIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes every line row under one table id in a single command.
            SqlCommand MyCommand2 = new SqlCommand("DELETE FROM tblAuxillaryTable WHERE fldTableIDPK = " + TableIDPK, con);
            return MyCommand2;
        }
        public SqlCommand insertTableData(int TableIDPK, int LineNumber, String Coolant, Double TempIn, Double TempOut, Double FlowRate, Double DiffPressure, int DisplayOrder)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand MyCommand2 = new SqlCommand("INSERT INTO tblAuxillaryTable(fldTableIDPK,fldLineNumber,fldCoolant,fldTempIn,fldTempOut,fldFlowRate,fldDiffPressure,fldDisplayOrder) " +
                "VALUES(@fldTableIDPK,@fldLineNumber,@fldCoolant,@fldTempIn,@fldTempOut,@fldFlowRate,@fldDiffPressure,@fldDisplayOrder)", con);
            MyCommand2.Parameters.Add("@fldTableIDPK", SqlDbType.Int).Value = TableIDPK;
            MyCommand2.Parameters.Add("@fldLineNumber", SqlDbType.Int).Value = LineNumber;
            MyCommand2.Parameters.Add("@fldCoolant", SqlDbType.VarChar).Value = Coolant;
            // SqlDbType.Real is a 4-byte float, so each Double is narrowed to single precision;
            // 25.1 comes back as about 25.100000381.
            MyCommand2.Parameters.Add("@fldTempIn", SqlDbType.Real).Value = TempIn;
            MyCommand2.Parameters.Add("@fldTempOut", SqlDbType.Real).Value = TempOut;
            MyCommand2.Parameters.Add("@fldFlowRate", SqlDbType.Real).Value = FlowRate;
            MyCommand2.Parameters.Add("@fldDiffPressure", SqlDbType.Real).Value = DiffPressure;
            MyCommand2.Parameters.Add("@fldDisplayOrder", SqlDbType.Int).Value = DisplayOrder;
            return MyCommand2;
        }

        public SqlDataReader readWaterLineData(int MoldIDPK, int PlateCnt, int TableID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // All three keys must match, so a row whose stored table id differs from TableID is
            // not returned even if mold and plate agree.
            SqlCommand MyCommand2 = new SqlCommand("SELECT fldFlowChartData FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateCnt + " AND fldTableIDPK = " + TableID, con);
            return MyCommand2.ExecuteReader();
        }
        public SqlDataReader readTableDetails(int TableID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Rows come back sorted by fldLineNumber, not by fldDisplayOrder.
            SqlCommand MyCommand2 = new SqlCommand("SELECT * FROM tblAuxillaryTable WHERE fldTableIDPK = " + TableID + " ORDER BY fldLineNumber", con);
            return MyCommand2.ExecuteReader();
        }

        public bool CkeckMoldIDANDPlateIDMoldTempMap(int MoldIDPK, int PlateID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Same check as CkeckMoldIDANDPlateID, but against tblMoldTempMapWaterLine; the reader
            // again stays in readDtls.
            SqlCommand MyCommand2 = new SqlCommand("SELECT fldMoldIDPK FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateID, con);
            readDtls = MyCommand2.ExecuteReader();
            readDtls.Read();

            if (readDtls.HasRows == true)
                return true;
            return false;
        }
        public SqlCommand deleteMoldTempMapData(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Clears every plate of the mold; the overload below limits the delete to one plate.
            SqlCommand MyCommand2 = new SqlCommand("DELETE FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " + MoldID, con);
            return MyCommand2;
        }
        public SqlCommand deleteMoldTempMapData(int MoldID, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand MyCommand2 = new SqlCommand("DELETE FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " + MoldID + " AND fldPlateCnt = " + PlateCnt, con);
            return MyCommand2;
        }
        public SqlCommand updateWaterLineDataMoldTempMap(int MoldIDPK, int PlateCnt, String FlowChartDataint)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Changes only the flow-chart text of the mold's plate row. With no existing row
            // nothing is written, and the check method above tells whether an update or an insert
            // applies.
            SqlCommand MyCommand2 = new SqlCommand("UPDATE tblMoldTempMapWaterLine SET fldFlowChartData = @fldFlowChartData " +
                "WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateCnt, con);
            MyCommand2.Parameters.Add("@fldFlowChartData", SqlDbType.VarChar).Value = FlowChartDataint;
            return MyCommand2;
        }
        public SqlCommand insertWaterLineDataMoldTempMap(int MoldIDPK, int PlateCnt, String FlowChartData)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // No table id is stored for mold-temp-map rows; only mold, plate and flow-chart text
            // are written.
            SqlCommand MyCommand2 = new SqlCommand("INSERT INTO tblMoldTempMapWaterLine(fldMoldIDPK,fldPlateCnt,fldFlowChartData) " +
                "VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", con);
            MyCommand2.Parameters.Add("@fldMoldIDPK", SqlDbType.Int).Value = MoldIDPK;
            MyCommand2.Parameters.Add("@fldPlateCnt", SqlDbType.Int).Value = PlateCnt;
            MyCommand2.Parameters.Add("@fldFlowChartData", SqlDbType.VarChar).Value = FlowChartData;
            return MyCommand2;
        }

        public SqlDataReader readWaterLineDataMoldTempMap(int MoldIDPK, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns only the flow-chart text, one value per matching row, for the caller to read
            // and close.
            SqlCommand MyCommand2 = new SqlCommand("SELECT fldFlowChartData FROM tblMoldTempMapWaterLine WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateCnt, con);
            return MyCommand2.ExecuteReader();
        }
        /// <summary>
        /// This reader lives only in a local variable and is closed here before returning, so the
        /// shared connection is free for the next command.
        /// </summary>
        public bool CkeckMoldIDANDPlateIDCavityLayout(int MoldIDPK, int PlateID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand MyCommand2 = new SqlCommand("SELECT fldMoldIDPK FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateID, con);
            SqlDataReader reader = MyCommand2.ExecuteReader();
            reader.Read();
            bool hasRows = reader.HasRows;
            reader.Close();
            if (hasRows == true)
                return true;
            return false;
        }
        public SqlCommand deleteMoldTempCavityLayout(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Whole-mold delete for the cavity layout, covering every plate.
            SqlCommand MyCommand2 = new SqlCommand("DELETE FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldID, con);
            return MyCommand2;
        }
        public SqlCommand deleteMoldTempCavityLayout(int MoldID, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Deletes one plate's cavity layout and leaves the mold's other plates in place.
            SqlCommand MyCommand2 = new SqlCommand("DELETE FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldID + " AND  fldPlateCnt = " + PlateCnt, con);
            return MyCommand2;
        }
        public SqlCommand updateWaterLineDataCavityLayout(int MoldIDPK, int PlateCnt, String FlowChartDataint)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Same pattern as the mold-temp-map update, applied to tblCavityLayout.
            SqlCommand MyCommand2 = new SqlCommand("UPDATE tblCavityLayout SET fldFlowChartData = @fldFlowChartData " +
                "WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateCnt, con);
            MyCommand2.Parameters.Add("@fldFlowChartData", SqlDbType.VarChar).Value = FlowChartDataint;
            return MyCommand2;
        }
        public SqlCommand insertWaterLineDataCavityLayout(int MoldIDPK, int PlateCnt, String FlowChartData)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Writes mold, plate and flow-chart text only, matching the columns the cavity-layout
            // update and read use.
            SqlCommand MyCommand2 = new SqlCommand("INSERT INTO tblCavityLayout(fldMoldIDPK,fldPlateCnt,fldFlowChartData) VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", con);
            MyCommand2.Parameters.Add("@fldMoldIDPK", SqlDbType.Int).Value = MoldIDPK;
            MyCommand2.Parameters.Add("@fldPlateCnt", SqlDbType.Int).Value = PlateCnt;
            MyCommand2.Parameters.Add("@fldFlowChartData", SqlDbType.VarChar).Value = FlowChartData;
            return MyCommand2;
        }

        public SqlDataReader readWaterLineDataCavityLayout(int MoldIDPK, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The reader is returned open and nothing is read here, so an empty result shows up as
            // Read returning false for the caller.
            SqlCommand MyCommand2 = new SqlCommand("SELECT fldFlowChartData FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldIDPK + " AND fldPlateCnt = " + PlateCnt, con);
            return MyCommand2.ExecuteReader();

        }

        // Mold Temp Map //End

    }
}
