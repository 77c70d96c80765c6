/*
 * Builds the database commands for a mold's document attachments, its auxiliary water-line and
 * cavity-layout diagrams, and a schema upgrade that ends by recording a version stamp. Every
 * method works on the shared connection con and opens it first if it is closed. Insert, update and
 * delete methods fill a command and return it without running it, so nothing changes until the
 * caller executes it. The Select and read methods run their query at once and return an open
 * reader, which the caller must read and close. The internal upgrade method calls the methods
 * named in TableList by reflection and can create two tables, and the public entry point at the
 * end calls it and then writes the version of the executable into tblVersion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Query_Module
{
    public partial class Queries
    {
        #region "Quality_Document"
        /// <summary>
        /// Removes only the rows that match both this file name and this mold, so the same file
        /// name attached to a different mold is kept.
        /// </summary>
        public DbCommand deleteDocAllQuality(string FileName, int MoldID)
        {
            // Opening only when the state is Closed leaves an already open connection alone, so
            // any method in this class can be called first without separate setup; every method
            // below repeats this check.
            if (con.State == ConnectionState.Closed)
                con.Open();
            // MoldID is an int, so putting it straight into the SQL text cannot change the
            // statement. The file name comes from the caller and is passed as a parameter.
            DbCommand command = Get_Command("DELETE FROM tblQualityDocument WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID.ToString(), con);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            return command;
        }
        //AA22 05/07/12 for saving other related att details start
        public DbCommand insertDocOtherRelatedAttachmentsChecklist(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Parameters are added in the same order as the column list and the VALUES
            // placeholders. Providers that bind by position rather than by name, such as OLE DB,
            // depend on that order, and each insert below keeps it.
            DbCommand command = Get_Command("INSERT INTO tblOtherRelatedAttachmentsChecklist(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldMoldID", MoldID, DbType.Int32);
            // DbType.Date types the value as a date without a time of day, so a time of day
            // carried in Date should not be expected to come back from the table.
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        //AA22 05/07/12 for saving other related att details end
        //AA19 05/06/12 for save MoldInspection start
        public DbCommand insertDocMoldInspectionChecklist(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Same five fields as the checklist insert above, written to
            // tblMoldInspectionChecklist; the MoldID stored here is the key
            // SelectDocMoldInspectionChecklist filters on to read the rows back.
            DbCommand command = Get_Command("INSERT INTO tblMoldInspectionChecklist(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldMoldID", MoldID, DbType.Int32);
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        //AA19 05/06/12 for save MoldInspection end
        //AA20 05/06/12 for save MoldQualification start
        public DbCommand insertDocMoldQualificationChecklist(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The table name is shortened to tblMoldQualChecklist, and
            // SelectDocMoldQualificationChecklist reads from that same table.
            DbCommand command = Get_Command("INSERT INTO tblMoldQualChecklist(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldMoldID", MoldID, DbType.Int32);
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        //AA20 05/06/12 for save MoldQualification end
        //AA02 18/07/11 for Knowledgebase start
        public DbCommand insertDocKnowledgebase(DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Unlike the other document inserts, this row has no mold column, so the entry belongs
            // to no mold and SelectDocKnowledgebase returns every entry without a filter.
            DbCommand command = Get_Command("INSERT INTO tblKnowledgebaseDocument(fldDate,fldFileName,fldDescription,fldType) VALUES(@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        //AA02 18/07/11 for Knowledgebase end
        //VAR02 12/07/11 database changes for other related doc start
        public DbCommand insertDocOtherRelatedAttachments(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Rows written here are kept apart from the checklist attachments above because they
            // go to a different table, tblOtherRelatedAttachmentsIQ.
            DbCommand command = Get_Command("INSERT INTO tblOtherRelatedAttachmentsIQ(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldMoldID", MoldID, DbType.Int32);
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        //VAR02 12/07/11 database changes for other related doc end
        //VAR01 29/06/11 database changes for MoldSetupOperator
        public DbCommand insertDocMoldSetupOperator(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("INSERT INTO tblMoldSetupOperatorIQ(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldMoldID", MoldID, DbType.Int32);
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        //VAR03 02/08/11 database changes for quality documents start
        public DbCommand insertDocQualDocORA(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The four QualDoc inserts differ only in their target table; each pairs with the
            // SelectDocQualDoc method of the same suffix, which reads that table by mold.
            DbCommand command = Get_Command("INSERT INTO tblORAQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldMoldID", MoldID, DbType.Int32);
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        public DbCommand insertDocQualDocPPAP(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("INSERT INTO tblPPAPQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldMoldID", MoldID, DbType.Int32);
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        public DbCommand insertDocQualDocIQOQPQ(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("INSERT INTO tblIQOQPQQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldMoldID", MoldID, DbType.Int32);
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        public DbCommand insertDocQualDocPS(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("INSERT INTO tblProcessSheetQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(command, "@fldMoldID", MoldID, DbType.Int32);
            Set_Parameter(command, "@fldDate", Date, DbType.Date);
            Set_Parameter(command, "@fldFileName", FileName, DbType.String);
            Set_Parameter(command, "@fldDescription", Description, DbType.String);
            Set_Parameter(command, "@fldType", type, DbType.String);
            return command;
        }
        //VAR03 02/08/11 database changes for quality documents end
        public DbDataReader SelectDocOtherRelatedAttachmentsChecklist(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // MoldID is an int, so the concatenated text can only hold digits and an optional
            // minus sign; for example 42 gives WHERE fldMoldID=42. SELECT * returns the columns in
            // table order, so a caller that reads columns by position depends on the table's
            // layout.
            DbCommand command = Get_Command("SELECT * FROM tblOtherRelatedAttachmentsChecklist WHERE fldMoldID=" + MoldID.ToString(), con);
            // ExecuteReader runs with the default behavior, so closing the reader leaves con open;
            // the caller owns the returned reader and must close it.
            return command.ExecuteReader();
        }
        public DbDataReader SelectDocMoldInspectionChecklist(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT * FROM tblMoldInspectionChecklist WHERE fldMoldID=" + MoldID.ToString(), con);
            return command.ExecuteReader();
        }
        public DbDataReader SelectDocMoldQualificationChecklist(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT * FROM tblMoldQualChecklist WHERE fldMoldID=" + MoldID.ToString(), con);
            return command.ExecuteReader();
        }
        public DbDataReader SelectDocKnowledgebase()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // No WHERE clause: every knowledgebase row is returned, and an empty table gives a
            // reader with no rows rather than null.
            DbCommand command = Get_Command("SELECT * FROM tblKnowledgebaseDocument", con);
            return command.ExecuteReader();
        }
        public DbDataReader SelectDocQualDocORA(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT * FROM tblORAQualDoc WHERE fldMoldID=" + MoldID.ToString(), con);
            return command.ExecuteReader();
        }
        public DbDataReader SelectDocQualDocPPAP(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT * FROM tblPPAPQualDoc WHERE fldMoldID=" + MoldID.ToString(), con);
            return command.ExecuteReader();
        }
        public DbDataReader SelectDocQualDocIQOQPQ(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT * FROM tblIQOQPQQualDoc WHERE fldMoldID=" + MoldID.ToString(), con);
            return command.ExecuteReader();
        }
        public DbDataReader SelectDocQualDocPS(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT * FROM tblProcessSheetQualDoc WHERE fldMoldID=" + MoldID.ToString(), con);
            return command.ExecuteReader();
        }
        public DbDataReader SelectDocQuality(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Reads the same table deleteDocAllQuality deletes from, using only the mold as the
            // filter, so every file for that mold is returned.
            DbCommand command = Get_Command("SELECT * FROM tblQualityDocument WHERE fldMoldID=" + MoldID.ToString(), con);
            return command.ExecuteReader();
        }
        #endregion "Quality_Document" 


        #region "AuxillaryWaterLine"

        // AA09032011 start: water line diagram
        public int GetTableIDWaterLine(int MoldIDPK, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT fldTableIDPK FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldIDPK.ToString() + " AND fldPlateCnt = " + PlateCnt.ToString(), con);
            // When no row matches, ExecuteScalar returns null and Convert.ToInt32 turns it into 0,
            // so 0 means not found. A NULL fldTableIDPK arrives as DBNull, which Convert.ToInt32
            // rejects with an InvalidCastException. If several rows match, only the first row's
            // value is returned.
            return Convert.ToInt32(command.ExecuteScalar());
        }
        public DbDataReader readWaterLineData(int MoldIDPK, int PlateCnt, int TableID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Filters on all three keys, so a table ID that does not belong to this mold and plate
            // returns a reader with no rows.
            DbCommand command = Get_Command("SELECT fldFlowChartData FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldIDPK.ToString() + " AND fldPlateCnt = " + PlateCnt.ToString() + " AND fldTableIDPK = " + TableID.ToString(), con);
            return command.ExecuteReader();
        }
        public DbDataReader readTableDetails(int TableID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT * FROM tblAuxillaryTable WHERE fldTableIDPK = " + TableID.ToString() + " ORDER BY fldLineNumber", con);
            return command.ExecuteReader();
        }
        public int GetMaxTableID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT MAX(fldTableIDPK) FROM tblAuxillaryDiagramData", con);
            // MAX over an empty table returns one NULL value, which arrives as DBNull.
            object Result = command.ExecuteScalar();
            // Mapping DBNull to 0 makes an empty table report 0 instead of throwing in
            // Convert.ToInt32; with table IDs 3 and 7 stored, the result is 7.
            if (Result == DBNull.Value) Result = 0;
            return Convert.ToInt32(Result);
        }
        public bool CkeckMoldIDANDPlateID(int MoldIDPK, int PlateID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT fldMoldIDPK FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldIDPK.ToString() + " AND fldPlateCnt = " + PlateID.ToString(), con);
            // The reader is kept in the shared readDtls field and is not closed here, so it stays
            // open after the method returns until something closes or replaces it; CkeckTableID
            // assigns the same field.
            readDtls = command.ExecuteReader();
            readDtls.Read();
            // HasRows reports whether the query found any row, whatever Read returned, so the
            // result is true as soon as one diagram row exists for this mold and plate.
            return readDtls.HasRows;
        }
        //AA09 28/09/11 water line diagram row header changes
        public DbCommand updateWaterLineData(int MoldIDPK, int PlateCnt, string FlowChartDataint)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Rewrites the diagram text for every row with this mold and plate. The text is passed
            // as a parameter, and the two int keys are concatenated.
            DbCommand command = Get_Command("UPDATE tblAuxillaryDiagramData SET fldFlowChartData = @fldFlowChartData WHERE fldMoldIDPK = " + MoldIDPK.ToString() + " AND fldPlateCnt = " + PlateCnt.ToString(), con);
            Set_Parameter(command, "@fldFlowChartData", FlowChartDataint, DbType.String);
            return command;
        }
        public bool CkeckTableID(int TableIDPF, int LineNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("SELECT fldTableIDPK,fldLineNumber FROM tblAuxillaryTable WHERE fldTableIDPK = " + TableIDPF.ToString() + " AND fldLineNumber =" + LineNumber.ToString(), con);
            readDtls = command.ExecuteReader();
            // Same pattern as the mold and plate check above: the reader stays in readDtls, and
            // the result is true when the table ID and line number pair already has a grid row.
            readDtls.Read();
            return readDtls.HasRows;
        }
        public DbCommand deleteTableData(int TableIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // DELETE * FROM is not valid T-SQL, so against SQL Server the Sql variant below, which
            // issues the same delete with plain DELETE FROM, must be used. The same split applies
            // to each pair of delete methods in this region.
            DbCommand command = Get_Command("DELETE * FROM tblAuxillaryTable WHERE fldTableIDPK = " + TableIDPK.ToString(), con);
            return command;
        }
       public DbCommand deleteTableDataSql(int TableIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes every grid row under this table ID, whatever its line number.
            DbCommand command = Get_Command("DELETE  FROM tblAuxillaryTable WHERE fldTableIDPK = " + TableIDPK.ToString(), con);
            return command;
        }
        
        public DbCommand insertWaterLineData(int MoldIDPK, int PlateCnt, string FlowChartData, int TableIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Stores the diagram text together with the table ID that links it to its grid rows in
            // tblAuxillaryTable; GetTableIDWaterLine later reads that link back for the same mold
            // and plate.
            DbCommand command = Get_Command("INSERT INTO tblAuxillaryDiagramData(fldMoldIDPK,fldPlateCnt,fldFlowChartData,fldTableIDPK) VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData,@fldTableIDPK)", con);
            Set_Parameter(command, "@fldMoldIDPK", MoldIDPK, DbType.Int32);
            Set_Parameter(command, "@fldPlateCnt", PlateCnt, DbType.Int32);
            Set_Parameter(command, "@fldFlowChartData", FlowChartData, DbType.String);
            Set_Parameter(command, "@fldTableIDPK", TableIDPK, DbType.Int32);
            return command;
        }
        public DbCommand insertTableData(int TableIDPK, int LineNumber, string Coolant, double TempIn, double TempOut, double FlowRate, double DiffPressure, int DisplayOrder, string Flow, string Pressure, string Tempreture)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // One grid row per call. The table ID and line number together identify the row:
            // CkeckTableID tests that pair and Updatetabledata matches on it. The three unit
            // strings go into the fldFlowunit, fldPressureunit and fldTempretureunit columns next
            // to the numeric values.
            DbCommand command = Get_Command("INSERT INTO tblAuxillaryTable(fldTableIDPK,fldLineNumber,fldCoolant,fldTempIn,fldTempOut,fldFlowRate,fldDiffPressure,fldDisplayOrder,fldFlowunit,fldPressureunit,fldTempretureunit) VALUES(@fldTableIDPK,@fldLineNumber,@fldCoolant,@fldTempIn,@fldTempOut,@fldFlowRate,@fldDiffPressure,@fldDisplayOrder,@fldFlowunit,@fldPressureunit,@fldTempretureunit)", con);
            Set_Parameter(command, "@fldTableIDPK", TableIDPK, DbType.Int32);
            Set_Parameter(command, "@fldLineNumber", LineNumber, DbType.Int32);
            Set_Parameter(command, "@fldCoolant", Coolant, DbType.String);
            Set_Parameter(command, "@fldTempIn", TempIn, DbType.Double);
            Set_Parameter(command, "@fldTempOut", TempOut, DbType.Double);
            Set_Parameter(command, "@fldFlowRate", FlowRate, DbType.Double);
            Set_Parameter(command, "@fldDiffPressure", DiffPressure, DbType.Double);
            Set_Parameter(command, "@fldDisplayOrder", DisplayOrder, DbType.Int32);
            Set_Parameter(command, "@fldFlowunit", Flow, DbType.String);
            Set_Parameter(command, "@fldPressureunit", Pressure, DbType.String);
            Set_Parameter(command, "@fldTempretureunit", Tempreture, DbType.String);
            return command;
        }
        //AA09032011 end: water line diagram
        // AA09032011 start: cavity layout diagram
        public DbDataReader readWaterLineDataCavityLayout(int MoldIDPK, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Cavity-layout text is kept per mold and plate only, with no table ID, so nothing
            // links it to tblAuxillaryTable.
            DbCommand command = Get_Command("SELECT fldFlowChartData FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldIDPK.ToString() + " AND fldPlateCnt = " + PlateCnt.ToString(), con);
            return command.ExecuteReader();
        }
        public DbCommand insertWaterLineDataCavityLayout(int MoldIDPK, int PlateCnt, string FlowChartData)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("INSERT INTO tblCavityLayout(fldMoldIDPK,fldPlateCnt,fldFlowChartData) VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", con);
            Set_Parameter(command, "@fldMoldIDPK", MoldIDPK, DbType.Int32);
            Set_Parameter(command, "@fldPlateCnt", PlateCnt, DbType.Int32);
            Set_Parameter(command, "@fldFlowChartData", FlowChartData, DbType.String);
            return command;
        }
        public DbCommand deleteMoldTempCavityLayout(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // This overload has no plate filter, so it deletes the cavity layout of every plate of
            // the mold; the two-argument overloads below delete a single plate.
            DbCommand command = Get_Command("DELETE FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldID.ToString(), con);
            return command;
        }
        public DbCommand deleteMoldTempCavityLayout(int MoldID, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // DELETE * FROM form; deleteMoldTempCavityLayoutSql runs the same single-plate delete
            // with plain DELETE FROM.
            DbCommand command = Get_Command("DELETE * FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldID.ToString() + " AND  fldPlateCnt = " + PlateCnt.ToString(), con);
            return command;
        }
       public DbCommand deleteMoldTempCavityLayoutSql(int MoldID, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("DELETE FROM tblCavityLayout WHERE fldMoldIDPK = " + MoldID.ToString() + " AND  fldPlateCnt = " + PlateCnt.ToString(), con);
            return command;
        }
        // AA09032011 end: cavity layout diagram

        // AA22032011 start : delete mold temp
        public DbCommand deleteStringfromtable(int MoldID, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes only the diagram row from tblAuxillaryDiagramData. The grid rows in
            // tblAuxillaryTable under its table ID stay, and removing them takes a separate
            // deleteTableData call.
            DbCommand command = Get_Command("DELETE * FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldID.ToString() + " AND  fldPlateCnt = " + PlateCnt.ToString(), con);
            return command;
        }
        public DbCommand deleteStringfromtableSql(int MoldID, int PlateCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("DELETE  FROM tblAuxillaryDiagramData WHERE fldMoldIDPK = " + MoldID.ToString() + " AND  fldPlateCnt = " + PlateCnt.ToString(), con);
            return command;
        }
        //AA22032011 end : delete mold temp

        // AA09032011 start : update particular grid 
        public DbCommand Updatetabledata(int TableIDPK, int LineNumber, string Coolant, double TempIn, double TempOut, double FlowRate, double DiffPressure, int DisplayOrder, string Flow, string Pressure, string Tempreture)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Unlike the other methods in this region, Get_Command is given no connection argument
            // here.
            DbCommand command = Get_Command("UPDATE tblAuxillaryTable SET fldCoolant = @fldCoolant,fldTempIn=@fldTempIn,fldTempOut=@fldTempOut, fldFlowRate=@fldFlowRate,fldDiffPressure=@fldDiffPressure,fldDisplayOrder=@fldDisplayOrder,fldFlowunit=@fldFlowunit,fldPressureunit=@fldPressureunit,fldTempretureunit=@fldTempretureunit  WHERE fldTableIDPK = @fldTableIDPK AND fldLineNumber=@fldLineNumber");

            Set_Parameter(command, "@fldCoolant", Coolant, DbType.String);
            Set_Parameter(command, "@fldTempIn", TempIn, DbType.Double);
            Set_Parameter(command, "@fldTempOut", TempOut, DbType.Double);
            Set_Parameter(command, "@fldFlowRate", FlowRate, DbType.Double);
            Set_Parameter(command, "@fldDiffPressure", DiffPressure, DbType.Double);
            Set_Parameter(command, "@fldDisplayOrder", DisplayOrder, DbType.Int32);
            Set_Parameter(command, "@fldFlowunit", Flow, DbType.String);
            Set_Parameter(command, "@fldPressureunit", Pressure, DbType.String);
            Set_Parameter(command, "@fldTempretureunit", Tempreture, DbType.String);
            // The two WHERE keys are added last, after the SET values, matching where their
            // placeholders appear in the SQL text; providers that bind by position depend on this
            // order.
            Set_Parameter(command, "@fldTableIDPK", TableIDPK, DbType.Int32);
            Set_Parameter(command, "@fldLineNumber", LineNumber, DbType.Int32);
            return command;
        }

        public DbCommand deleteTableDataforline(int TableIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand command = Get_Command("DELETE * FROM tblAuxillaryTable WHERE fldLineNumber = " + TableIDPK.ToString(), con);
            return command;
        }
        public DbCommand deleteTableDataforlinesql(int TableIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Same line-number delete as above in the plain DELETE FROM form.
            DbCommand command = Get_Command("DELETE  FROM tblAuxillaryTable WHERE fldLineNumber = " + TableIDPK.ToString(), con);
            return command;
        }
        #endregion
        //AA09032011 end : update particular grid 
        
        internal bool Update_Nautilus_DataBase()
        {
            try
            {
                // When the database check fails, nothing is upgraded and the else branch returns
                // false straight away.
                if (Check_DB_Is_N8())
                {
                    if (con.State == ConnectionState.Closed)
                    {
                        con.Open();
                    }

                    // Each key and value is the name of a method on this class; the loop below
                    // looks up the value by name and calls it with no arguments. A name that
                    // matches no public method makes GetMethod return null, and a name with
                    // overloads makes it throw AmbiguousMatchException. Either way the catch ends
                    // the method.
                    TableList.Add("tbl_EquipmentQualification_Comments_SQL", "tbl_EquipmentQualification_Comments_SQL");
                    TableList.Add("tbl_Pack_Hold_Header_SQL", "tbl_Pack_Hold_Header_SQL");
                    TableList.Add("tbl_Pack_Hold_Data_SQL", "tbl_Pack_Hold_Data_SQL");
                    TableList.Add("tbl_Melt_Preperation_Session_Details_SQL", "tbl_Melt_Preperation_Session_Details_SQL");
                    TableList.Add("tbl_Back_Pressure_Header_Details_SQL", "tbl_Back_Pressure_Header_Details_SQL");
                    TableList.Add("tbl_Back_Pressure_Column_Header_SQL", "tbl_Back_Pressure_Column_Header_SQL");
                    TableList.Add("tbl_Back_Pressure_Data_SQL", "tbl_Back_Pressure_Data_SQL");
                    TableList.Add("tbl_Screw_Rotation_Header_SQL", "tbl_Screw_Rotation_Header_SQL");
                    TableList.Add("tbl_ScrewRotation_Comments_SQL", "tbl_ScrewRotation_Comments_SQL");
                    TableList.Add("tbl_Screw_Rotation_Barrel_Settings_SQL", "tbl_Screw_Rotation_Barrel_Settings_SQL"); 
                    TableList.Add("tbl_Screw_Rotation_Data_SQL", "tbl_Screw_Rotation_Data_SQL");
                    TableList.Add("tbl_6Step_Custom_Chart_Axis_SQL", "tbl_6Step_Custom_Chart_Axis_SQL");
                    TableList.Add("tbl_6Step_List_SQL", "tbl_6Step_List_SQL");
                    TableList.Add("tbl_Melt_Preperation_Custom_Chart_Axis_SQL", "tbl_Melt_Preperation_Custom_Chart_Axis_SQL");
                    TableList.Add("tbl_Melt_Preperation_List_SQL", "tbl_Melt_Preperation_List_SQL");
                    TableList.Add("Tbl_6Step_CstomSaving_Cavity_GetSeal_SQL", "Tbl_6Step_CstomSaving_Cavity_GetSeal_SQL");
                    TableList.Add("tblVisualProcessSheet_SQL", "tblVisualProcessSheet_SQL");
                    TableList.Add("tblVersion_SQL", "tblVersion_SQL");
                    TableList.Add("tblLoadSensitivityTestSQL", "tblLoadSensitivityTestSQL");
                   
                   
                    // Table creation runs only when
                    // Check_tbl_Referred_Document_tbl_Session_Lock_Exists returns false. The two
                    // flags then decide which of the two CREATE statements is sent.
                    if (!Check_tbl_Referred_Document_tbl_Session_Lock_Exists())
                    {
                        // The DDL goes through a new SqlConnection built from connStr rather than
                        // through con. A new connection starts Closed, so the Open below always
                        // runs.
                        sqlcon = new SqlConnection(connStr);
                        if (sqlcon.State == ConnectionState.Closed)
                        {
                            sqlcon.Open();
                        }

                        if (!Ref_Doc_Flag)
                        {
                            // IF NOT EXISTS against sys.objects with type U, a user table, makes
                            // the statement do nothing when the table is already there, so it
                            // cannot fail on an existing tbl_Referred_Document.
                            SqlCommand sql_command = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Referred_Document') AND type in (N'U')) " +
                          "BEGIN " +
                            "create table tbl_Referred_Document(" +
                          "fld_Referred_Doc_PK int IDENTITY(1,1) primary key ," +
                          "fld_Project_PK int," +
                          "fld_Mold_PK int," +
                          "fld_File_Path NVARCHAR(MAX)," +
                          "fld_Description NVARCHAR(MAX)," +
                          "fld_Type NVARCHAR(MAX)," +
                          "fld_Date Date) " +
                          "END", sqlcon);

                            sql_command.ExecuteNonQuery();

                        }
                        if (!Session_Lock_Flag)
                        {
                            // Same existence guard for tbl_Session_Lock, checked and created
                            // independently of the first table.
                            SqlCommand sql_command_2 = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Session_Lock') AND type in (N'U')) " +
                         "BEGIN " +
                          "Create table tbl_Session_Lock(fld_PK int IDENTITY(1,1) primary key," +
                          "fld_IPAddress NVARCHAR(MAX)," +
                          "fld_Mold_PK int," +
                          "fld_Module_Name NVARCHAR(MAX)," +
                          "fld_Session_Name NVARCHAR(MAX)," +
                          "fld_Session_PK int," +
                          "fld_Date_Time date," +
                          "fld_Nautilus_User_Name NVARCHAR(MAX)," +
                          "fld_Machine_Name NVARCHAR(MAX)) " +
                          "END", sqlcon); 

                            sql_command_2.ExecuteNonQuery();

                        }

                    }

                   // This test is outside the creation block, so it also runs when the existence
                   // check returned true; either flag being false marks success. In this method
                   // the field is only ever set to true and never cleared, so a true value already
                   // in the field also counts.
                   if ((!Ref_Doc_Flag) || (!Session_Lock_Flag))
                    {
                        ref_Doc_Session_Update_Success = true;
                    }
                    foreach (KeyValuePair<string,string> kvp in TableList)
                    {
                        // Methods run in the enumeration order of TableList. An exception inside
                        // an invoked method reaches the catch wrapped in
                        // TargetInvocationException, with the original as its inner exception.
                        // Methods that ran before the failure are not undone.
                        this.GetType().GetMethod(kvp.Value).Invoke(this, null);
                    }


                    // The result depends only on ref_Doc_Session_Update_Success. Nothing the
                    // invoked methods return is checked, so they affect the result only by
                    // throwing.
                    if (ref_Doc_Session_Update_Success)
                    {
                        return true;
                    }

                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Any failure, including a bad method name or a failed CREATE, is shown to the
                // user as the full exception text and reported as false; tables or changes already
                // made stay in place.
                System.Windows.Forms.MessageBox.Show(exc.ToString());
                return false;
            }
        }

        public bool UpdateNautilusDatabaseForSQL()
        {
            // The upgrade result is kept in UpdateSQLDatabaseSuccessfully and returned at the end;
            // the version stamp below is written whether or not the upgrade succeeded.
            UpdateSQLDatabaseSuccessfully = Update_Nautilus_DataBase();

            //Function to get the Newly Updated N8 Version.
            FileVersionInfo MyFileVersionInfo = FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Nautilus 8.exe"));

            string N8Version = MyFileVersionInfo.ProductMajorPart.ToString() + "." + MyFileVersionInfo.ProductMinorPart.ToString();
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // Deleting every row first means that, once the insert succeeds, tblVersion holds
                // only the new version string. Like the update in the water-line region, this
                // Get_Command call is given no connection.
                Get_Command("DELETE FROM tblVersion").ExecuteNonQuery();
                // The INSERT lists no columns, so it relies on tblVersion having exactly one
                // column to take the string.
                DbCommand VersionCmd = Get_Command("INSERT INTO tblVersion VALUES(@Version)");
                Set_Parameter(VersionCmd, "@Version", N8Version, DbType.String);
                VersionCmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                // A failed version write is shown to the user but does not change the return
                // value, which still reflects only the upgrade.
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }

            return UpdateSQLDatabaseSuccessfully;

        }
    }
}
