/*
 * Copies mold and quality-session records from the database reached through con into tables of the
 * same name in the database reached through conn, one table per method. Each copy method opens con
 * if it is closed and runs a SELECT keyed either by mold ID or by quality session ID. It then
 * opens conn and replays each source row as an INSERT that lists the target columns, closes conn
 * and the reader, and leaves con open. Two read methods instead return an open reader of keys for
 * a mold; those key values are the kind of argument the per-session copy methods take. Every
 * method stores its reader in the class-wide readDtls field, so each call replaces the reader left
 * there by the one before.
 */
namespace AccessModule_Nautilus
{
    using System;
    using System.Data;
    using System.Data.OleDb;

    public partial class NautilusDB
    {

        // TRANSFER OUT METHODS FOR Other Related Attachments CheckList OBJECT
        public void TransferOut_OtherRelatedAttachmentsChecklist(int MoldNumber)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();

            // Only rows whose fldType equals this value are copied; rows of any other type stay
            // behind. The value is spliced into the SQL text between quotes, so the clause reads
            // fldType = 'D'.
            string type = "D";

            // Reads every column of the matching rows through the source connection con, but only
            // the five columns named in the INSERT below are written to the target.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblOtherRelatedAttachmentsChecklist where fldMoldID = @fldMoldID AND fldType = '" + type + "'", 
                                        con);
            // The OleDb provider binds parameters by the order in which they are added, not by
            // their names, so each Add must follow the order of the placeholders in its SQL text.
            objSqlCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber;
            // The reader goes into the shared readDtls field and stays open on con for the whole
            // copy loop.
            readDtls = objSqlCmd.ExecuteReader();
            // The target connection is opened only after the SELECT has run, so a failing query
            // leaves conn in whatever state it already had.
            if (conn.State == ConnectionState.Closed) conn.Open();
            // One INSERT is issued per source row. With no matching rows the loop body never runs,
            // but conn is still opened and closed.
            while (readDtls.Read())
            {
                // A new command is built for each row, and its column list matches the VALUES list
                // one to one. fldMoldID is taken from the source row, so the copy keeps the mold
                // ID it had in the source.
                OleDbCommand sqlCommand = new OleDbCommand("INSERT INTO tblOtherRelatedAttachmentsChecklist(fldMoldID,fldDate,fldFileName,fldDescription,fldType)" +
                               " VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);
                // Reading the row by column name yields DBNull.Value for a NULL field, and the
                // parameter passes that on, so a missing date or description is inserted as NULL.
                sqlCommand.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                sqlCommand.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                sqlCommand.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                sqlCommand.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                sqlCommand.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                // Each insert runs on its own with no transaction around the loop, so if one
                // fails, the rows already inserted stay in the target and the rest are not copied.
                sqlCommand.ExecuteNonQuery();
            }
            // On a normal return conn is closed after each copy while con stays open for the next
            // call.
            conn.Close();
            // Closing the reader frees con for the next query made through it.
            readDtls.Close();

        }


        // TRANSFER OUT METHODS FOR Process Sheets Qualification Documents
        public void TransferOut_ProcessSheetQualDoc(int MoldNumber)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();

            // Same fixed type filter as the checklist copy above.
            string type = "D";

            // Same copy pattern as the checklist transfer, applied to tblProcessSheetQualDoc with
            // the same five columns.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblProcessSheetQualDoc where fldMoldID = @fldMoldID AND fldType = '" + type + "'" ,
                                        con);
            objSqlCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber;
            readDtls = objSqlCmd.ExecuteReader();
            // Opened only after the source reader exists, as in every copy method here.
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                // The target column list and value order match the checklist insert, so the same
                // parameter order follows.
                OleDbCommand sqlCommand = new OleDbCommand("INSERT INTO tblProcessSheetQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType)" +
                    " VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);
                sqlCommand.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                sqlCommand.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                sqlCommand.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                sqlCommand.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                sqlCommand.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                // Runs once per matching row; each row is committed independently.
                sqlCommand.ExecuteNonQuery();
            }
            // conn is closed before the reader; con stays open.
            conn.Close();
            readDtls.Close();
        }


        // TRANSFER OUT METHODS FOR IQOQPQ Qualification Documents
        public void TransferOut_IQOQPQQualDoc(int MoldNumber)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();

            string type = "D";

            // Same pattern for tblIQOQPQQualDoc: rows of the given mold with the fixed type, five
            // columns copied.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblIQOQPQQualDoc where fldMoldID = @fldMoldID AND fldType = '" + type + "'",
                                        con);
            objSqlCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber;
            // Replaces whatever reader readDtls held before this call.
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                OleDbCommand sqlCommand = new OleDbCommand("INSERT INTO tblIQOQPQQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType)" +
                               " VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);
                // The mold ID written is the one read from the row, which equals MoldNumber
                // because of the WHERE clause.
                sqlCommand.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                sqlCommand.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                sqlCommand.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                sqlCommand.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                sqlCommand.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                // Rows are inserted in the order the reader returns them; no ORDER BY is given.
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();

        }


        // TRANSFER OUT METHODS FOR PPAPqc qualification documnets
        public void TransferOut_PPAPQualDoc(int MoldNumber)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            string type = "D";

            // Same pattern for tblPPAPQualDoc, filtered by mold ID and the fixed type value.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblPPAPQualDoc where fldMoldID = @fldMoldID AND fldType = '" + type + "'",
                                        con);
            objSqlCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber;
            readDtls = objSqlCmd.ExecuteReader();
            // Target connection opened once for all rows of this table.
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                // Five columns copied per row, in the same order as the other document tables.
                OleDbCommand sqlCommand = new OleDbCommand("INSERT INTO tblPPAPQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType)" +
                               " VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);
                sqlCommand.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                sqlCommand.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                sqlCommand.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                sqlCommand.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                sqlCommand.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                sqlCommand.ExecuteNonQuery();
            }
            // Closed here so the next copy method starts by opening conn again.
            conn.Close();
            readDtls.Close();
            
        }


        // TRANSFER OUT METHODS FOR ORAqc qualification documnets
        public void TransferOut_ORAQualDoc(int MoldNumber)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            string type = "D";

            // Same pattern for tblORAQualDoc, filtered by mold ID and the fixed type value.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblORAQualDoc where fldMoldID = @fldMoldID AND fldType = '" + type + "'",
                                        con);
            objSqlCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                // Same five-column insert as the other mold-level document tables.
                OleDbCommand sqlCommand = new OleDbCommand("INSERT INTO tblORAQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType)" +
                               " VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);
                sqlCommand.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                sqlCommand.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                sqlCommand.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                sqlCommand.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                sqlCommand.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                sqlCommand.ExecuteNonQuery();
            }
            // conn is closed and the reader released; con remains open.
            conn.Close();
            readDtls.Close();
           
        }


        // TRANSFER OUT METHODS FOR QUALITY INDEX
        public OleDbDataReader TransferOut_readQualityIndex(int MoldIDPK)
        {
            // Unlike the copy methods, this one does not touch conn and does not close the reader
            // it creates.
            if (con.State == ConnectionState.Closed) con.Open();

            // Selects only the session keys for the mold. Each fldQualityID value is the kind of
            // argument the per-session copy methods below take.
            OleDbCommand objSqlCmd = new OleDbCommand("Select fldQualityID from tblQualityIndex where fldMoldID=@fldMoldID", con);
            objSqlCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK;

            // The returned object is also stored in readDtls, and any later TransferOut call
            // overwrites that field, so the caller's own reference is the only handle left for
            // reading and closing it.
            readDtls = objSqlCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Copies the mold's quality-session header rows. fldQualityID is written explicitly, so
        /// each target row keeps the session key under which the per-session methods copy their
        /// rows.
        /// </summary>
        public void TransferOut_QualityIndex(int MoldNumber)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Query - QualityIndex
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblQualityIndex where fldMoldID = @fldMoldID",
                                        con);
            objSqlCmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber;
            // Selects every session of the mold; no type filter applies to this table.
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                // The target column fld_Session_Date is fed by a placeholder named @date. The
                // provider matches by position, so only its place in the list matters.
                OleDbCommand sqlCommand = new OleDbCommand("Insert into tblQualityIndex(fldQualityID,fldMoldID,fldSessionName,fld_Session_Date,fld_Modified_Date)" +
                               " values(@fldQualityID,@fldMoldID,@fldSessionName,@date,@fld_Modified_Date)", conn);
                // Copying the session key as-is keeps rows copied later under that ID pointing at
                // this header in the target.
                sqlCommand.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
                sqlCommand.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                sqlCommand.Parameters.Add("@fldSessionName", OleDbType.VarChar).Value = readDtls["fldSessionName"];
                sqlCommand.Parameters.Add("@date", OleDbType.Date).Value = readDtls["fld_Session_Date"];
                sqlCommand.Parameters.Add("@fld_Modified_Date", OleDbType.Date).Value = readDtls["fld_Modified_Date"];
                // Each header row is inserted with its original session and modified dates.
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
            
        }


        // TRANSFER OUT METHODS FOR Full dimensional verification table
        public void TransferOut_FullDimensionalVerification(int qualityID)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Selects all cells of one session's full dimensional grid. fldRowNumber and
            // fldColumnNumber give each value's position and are copied unchanged, so the grid
            // layout is preserved.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblFullDimensionalVerification where fldQualityID = @fldQualityID",
                                        con);
            // Keyed by session ID, so the caller supplies one fldQualityID at a time.
            objSqlCmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                OleDbCommand sqlCommand = new OleDbCommand("Insert into tblFullDimensionalVerification(fldQualityID,fldRowNumber,fldColumnNumber,fldFullDimData)" +
                               " values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldFullDimData)", conn);
                sqlCommand.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
                sqlCommand.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = readDtls["fldRowNumber"];
                sqlCommand.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = readDtls["fldColumnNumber"];
                // Measurements are sent as Double; a NULL cell passes through as DBNull.
                sqlCommand.Parameters.Add("@fldFullDimData", OleDbType.Double).Value = readDtls["fldFullDimData"];
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            // Reader released after conn is closed; con stays open for the next session.
            readDtls.Close();
            
        }


        // TRANSFER OUT METHODS FOR Attribute Info TABLE
        public void TransferOut_AttributeInfo(int qualityID)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Attribute names for one session; each row carries only the session ID and the name.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblAttributeInfo where fldQualityID = @fldQualityID",
                                        con);
            objSqlCmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                // Two columns per row, matched by position to the two parameters below.
                OleDbCommand sqlCommand = new OleDbCommand("Insert into tblAttributeInfo(fldQualityID,fldAttrName) values(@fldQualityID,@fldAttrName)", conn);
                sqlCommand.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
                sqlCommand.Parameters.Add("@fldAttrName", OleDbType.VarChar).Value = readDtls["fldAttrName"];
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            // With no attributes for the session, nothing is inserted and both closes still run.
            readDtls.Close();
           
        }


        // TRANSFER OUT METHODS FOR Attribute Data - table
        public void TransferOut_AttributeData(int qualityID)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Attribute cells for one session, addressed by row and column number like the other
            // grids.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblAttributeData where fldQualityID = @fldQualityID",
                                        con);
            objSqlCmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                OleDbCommand sqlCommand = new OleDbCommand("Insert into tblAttributeData(fldQualityID,fldRowNumber,fldColumnNumber,fldAttributeData)" +
                               " values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldAttributeData)", conn);
                sqlCommand.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
                sqlCommand.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = readDtls["fldRowNumber"];
                sqlCommand.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = readDtls["fldColumnNumber"];
                // Attribute cells are sent as VarChar, unlike the numeric dimensional and
                // statistical grids.
                sqlCommand.Parameters.Add("@fldAttributeData", OleDbType.VarChar).Value = readDtls["fldAttributeData"];
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
            
        }


        // TRANSFER OUT METHODS FOR QUALITY DOCUMENT - table
        public void TransferOut_QualityDocument(int qualityID)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Same fixed type filter as the mold-level document tables.
            string type = "D";

            // Rows are picked by quality session, and the insert below carries fldQualityID into
            // the target row along with the mold-level columns.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblQualityDocument where fldQualityID = @fldQualityID AND fldType = '" + type + "'",
                                        con);
            objSqlCmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                // The same mold ID is written for every document of the session; fldQualityID
                // links the copied row to its session.
                OleDbCommand sqlCommand = new OleDbCommand("INSERT INTO tblQualityDocument(fldMoldID,fldQualityID,fldDate,fldFileName,fldDescription,fldType)" +
                               " VALUES(@fldMoldID,@fldQualityID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);
                // The mold ID comes from the source row rather than a parameter, since this method
                // receives only the session ID.
                sqlCommand.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                sqlCommand.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
                sqlCommand.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                sqlCommand.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                sqlCommand.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                // fldType is copied from the row, which the WHERE clause has already limited to
                // the fixed value.
                sqlCommand.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
            
        }


        // TRANSFER OUT METHODS FOR Data - table
        public void TransferOut_Data(int qualityID)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Each row carries fldDimID with nominal, upper and lower tolerance values and two
            // further fields; all seven columns are copied.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblData where fldQualityID = @fldQualityID",
                                        con);
            objSqlCmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                OleDbCommand sqlCommand = new OleDbCommand("Insert into tblData(fldQualityID,fldDimID,fldNominal,fldUpperTOL,fldLowerTOL,fldStatisticalAnalysis,fldPostMoldShrinkage)" +
                               " values(@fldQualityID,@fldDimID,@fldNominal,@fldUpperTOL,@fldLowerTOL,@fldStatisticalAnalysis,@fldPostMoldShrinkage)", conn);
                sqlCommand.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
                // fldDimID is sent as text, not as an integer.
                sqlCommand.Parameters.Add("@fldDimID", OleDbType.VarChar).Value = readDtls["fldDimID"];
                sqlCommand.Parameters.Add("@fldNominal", OleDbType.Double).Value = readDtls["fldNominal"];
                sqlCommand.Parameters.Add("@fldUpperTOL", OleDbType.Double).Value = readDtls["fldUpperTOL"];
                sqlCommand.Parameters.Add("@fldLowerTOL", OleDbType.Double).Value = readDtls["fldLowerTOL"];
                // fldStatisticalAnalysis is sent as Boolean while fldPostMoldShrinkage is sent as
                // text. The OleDbType in each Add sets how the value is passed, so a changed
                // column type needs a matching change here.
                sqlCommand.Parameters.Add("@fldStatisticalAnalysis", OleDbType.Boolean).Value = readDtls["fldStatisticalAnalysis"];
                sqlCommand.Parameters.Add("@fldPostMoldShrinkage", OleDbType.VarChar).Value = readDtls["fldPostMoldShrinkage"];
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
            
        }


        // TRANSFER OUT METHODS FOR Statistical Analysis - table
        public void TransferOut_StatisticalAnalysis(int qualityID)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Statistical-analysis grid for one session, copied cell by cell with its row and
            // column numbers.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblStatisticalAnalysis where fldQualityID = @fldQualityID",
                                        con);
            objSqlCmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                OleDbCommand sqlCommand = new OleDbCommand("Insert into tblStatisticalAnalysis(fldQualityID,fldRowNumber,fldColumnNumber,fldStatAnalysisData)" +
                               " values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldStatAnalysisData)", conn);
                sqlCommand.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
                sqlCommand.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = readDtls["fldRowNumber"];
                sqlCommand.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = readDtls["fldColumnNumber"];
                // Cell values are sent as Double.
                sqlCommand.Parameters.Add("@fldStatAnalysisData", OleDbType.Double).Value = readDtls["fldStatAnalysisData"];
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
            
        }


        // TRANSFER OUT METHODS FOR Post Mold Shrinkage - table
        public void TransferOut_PostMoldShrinkage(int qualityID)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Same grid pattern as the full dimensional copy, except for how the cell value is
            // bound.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblPostMoldShrinkage where fldQualityID = @fldQualityID",
                                        con);
            objSqlCmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                OleDbCommand sqlCommand = new OleDbCommand("Insert into tblPostMoldShrinkage(fldQualityID,fldRowNumber,fldColumnNumber,fldDimData)" +
                               " values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldDimData)", conn);
                sqlCommand.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
                sqlCommand.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = readDtls["fldRowNumber"];
                sqlCommand.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = readDtls["fldColumnNumber"];

                // ToString turns DBNull into an empty string, so this test catches NULL fields as
                // well as empty text.
                string dimVal = readDtls["fldDimData"].ToString();
                if (string.IsNullOrEmpty(dimVal))
                {
                    // An empty or NULL value goes in as NULL rather than as an empty string.
                    sqlCommand.Parameters.Add("@fldDimData", OleDbType.Double).Value = DBNull.Value;
                }
                else
                {
                    // A non-empty value is sent as its text, and the database converts it to the
                    // target column's type.
                    sqlCommand.Parameters.Add("@fldDimData", OleDbType.VarChar).Value = dimVal;
                }
                
                // The parameter count and order are the same in both branches; only the value's
                // type differs.
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
            
        }


        // TRANSFER OUT METHODS FOR Sample Sizes - table
        public void TransferOut_SampleSizes(int qualityID)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Sample-size counts for one session, three integer columns per row plus the session
            // ID.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblSampleSizes where fldQualityID = @fldQualityID",
                                        con);
            objSqlCmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                OleDbCommand sqlCommand = new OleDbCommand("Insert into tblSampleSizes(fldQualityID,fldSampleSizeFullDimVeri,fldSampleSizeStatAnalysis,fldSampleSizeAttribute)" +
                               " values(@fldDataId,@fldSampleSizeFullDimVeri,@fldSampleSizeStatAnalysis,@fldSampleSizeAttribute)", conn);
                sqlCommand.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
                sqlCommand.Parameters.Add("@fldSampleSizeFullDimVeri", OleDbType.Integer).Value = readDtls["fldSampleSizeFullDimVeri"];
                sqlCommand.Parameters.Add("@fldSampleSizeStatAnalysis", OleDbType.Integer).Value = readDtls["fldSampleSizeStatAnalysis"];
                // All three counts are sent as Integer; NULLs pass through as DBNull.
                sqlCommand.Parameters.Add("@fldSampleSizeAttribute", OleDbType.Integer).Value = readDtls["fldSampleSizeAttribute"];

                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
           
        }


        // TRANSFERT OUT METHOD FOR AUXILLARY DIAGRAIM DATA
        public OleDbDataReader TransferOut_readAuxillaryDiagramData(int MoldIDPK)
        {
            // Returns an open reader of fldTableIDPK values for a mold. As with the quality index
            // reader, the caller reads and closes it, and it is also left in readDtls.
            if (con.State == ConnectionState.Closed) con.Open();

            // This table keys the mold by fldMoldIDPK rather than fldMoldID.
            OleDbCommand objSqlCmd = new OleDbCommand("Select fldTableIDPK from tblAuxillaryDiagramData where fldMoldIDPK=@fldMoldIDPK", con);
            objSqlCmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;

            readDtls = objSqlCmd.ExecuteReader();
            return readDtls;
        }
        // TRANSFER OUT METHODS FOR AUXILIARY DIAGRAM 
        public void TransferOut_AuxillaryDiagramData(int MoldNumber)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Copies every auxiliary diagram row of the mold, filtered by fldMoldIDPK.
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblAuxillaryDiagramData where fldMoldIDPK = @fldMoldIDPK",
                                        con);
            objSqlCmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldNumber;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                // fldTableIDPK is written explicitly, so target rows keep the same values the read
                // method above returns.
                OleDbCommand sqlCommand = new OleDbCommand("INSERT INTO tblAuxillaryDiagramData(fldMoldIDPK,fldPlateCnt,fldFlowChartData,fldTableIDPK)" +
                               " VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData,@fldTableIDPK)", conn);
                sqlCommand.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = readDtls["fldMoldIDPK"];
                sqlCommand.Parameters.Add("@fldPlateCnt", OleDbType.Integer).Value = readDtls["fldPlateCnt"];
                // The flow-chart data is copied as one text value per row.
                sqlCommand.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = readDtls["fldFlowChartData"];
                sqlCommand.Parameters.Add("@fldTableIDPK", OleDbType.Integer).Value = readDtls["fldTableIDPK"];
                sqlCommand.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
        }


        // TRANSFER OUT METHODS FOR cavity layout
        public void TransferOut_CavityLayout(int MoldNumber)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Query - tblCavityLayout
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblCavityLayout where fldMoldIDPK = @fldMoldIDPK",
                                        con);
            // Cavity layout rows are keyed by fldMoldIDPK like the auxiliary diagram table.
            objSqlCmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldNumber;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                // Only the mold key, plate count and flow-chart text are copied; unlike the
                // auxiliary diagram table, no table key goes across.
                OleDbCommand sqlCommand = new OleDbCommand("INSERT INTO tblCavityLayout(fldMoldIDPK,fldPlateCnt,fldFlowChartData)" +
                               " VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", conn);
                sqlCommand.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = readDtls["fldMoldIDPK"];
                sqlCommand.Parameters.Add("@fldPlateCnt", OleDbType.Integer).Value = readDtls["fldPlateCnt"];
                sqlCommand.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = readDtls["fldFlowChartData"];
                sqlCommand.ExecuteNonQuery();
            }

            // conn is closed after the last row; con stays open.
            conn.Close();
            readDtls.Close();

        }


        // TRANSFER OUT METHODS FOR MoldTempMapWaterLine
        public void TransferOut_MoldTempMapWaterLine(int MoldNumber)
        {
            // Database open
            if (con.State == ConnectionState.Closed) con.Open();
            // Query - tblMoldTempMapWaterLine
            OleDbCommand objSqlCmd = new OleDbCommand("Select * from tblMoldTempMapWaterLine where fldMoldIDPK = @fldMoldIDPK",
                                        con);
            // Water-line map rows for the mold, selected by fldMoldIDPK.
            objSqlCmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldNumber;
            readDtls = objSqlCmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed) conn.Open();
            while (readDtls.Read())
            {
                // Same three columns as the cavity layout copy, in the same order.
                OleDbCommand sqlCommand = new OleDbCommand("INSERT INTO tblMoldTempMapWaterLine(fldMoldIDPK,fldPlateCnt,fldFlowChartData)" +
                               " VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", conn);
                sqlCommand.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = readDtls["fldMoldIDPK"];
                sqlCommand.Parameters.Add("@fldPlateCnt", OleDbType.Integer).Value = readDtls["fldPlateCnt"];
                sqlCommand.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = readDtls["fldFlowChartData"];
                sqlCommand.ExecuteNonQuery();
            }

            // Closing conn and then the reader ends this copy, as in every other copy method here.
            conn.Close();
            readDtls.Close();

        }

    }
}
