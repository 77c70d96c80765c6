/*
 * Copies quality and experiment records from one database connection to another and rewrites their
 * key columns. Each TransferIn method opens a reader over one table on conn (the source) and, for
 * every row read, builds an INSERT with the one-argument Get_Command and runs it after con is
 * opened (the target). It closes con and the reader at the end but leaves conn open. The
 * TransferOut methods read IDs (the Max readers on the target side, the others on conn) and
 * rewrite quality, mold and experiment IDs in place on conn, one table per method. The two
 * connections are shared class state, and every method opens them only when they are found closed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Data.OleDb;
using System.Data.SqlClient;
namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// Copies every tblCoolingTimeStudyData row from conn to the target. Each TransferIn method
        /// below follows the same read-then-insert shape, so a change to this pattern applies to
        /// all of them.
        /// </summary>
        public void TransferIn_CoolingTimeStudyData()
        {
            // conn is opened only if it is closed, so repeated calls reuse the open connection;
            // nothing in this method closes it.
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblCoolingTimeStudyData", conn);
            // The reader holds conn for the whole loop, which is why the inserts are built without
            // a connection argument and run after con is opened.
            DbDataReader dataReader = command.ExecuteReader();
            if (con.State == ConnectionState.Closed) con.Open();
            while (dataReader.Read())
            {
                // A new command is built for each source row. All five columns are copied,
                // including the study ID, so the target rows keep the source key values.
                DbCommand createcommand = Get_Command("INSERT INTO tblCoolingTimeStudyData(fld6StepProcessStudyId,fldRowNo,fldColNo,fldColValue,fldComments) VALUES(@fld6StepProcessStudyId,@fldRowNo,@fldColNo,@fldColValue,@fldComments)");
                Set_Parameter(createcommand, "@fld6StepProcessStudyId", dataReader["fld6StepProcessStudyId"], DbType.Int32);
                Set_Parameter(createcommand, "@fldRowNo", dataReader["fldRowNo"], DbType.Int32);
                Set_Parameter(createcommand, "@fldColNo", dataReader["fldColNo"], DbType.Int32);
                // fldColValue is bound as Double and the other columns as Int32 or String; the
                // value read, DBNull included, is passed on as it is.
                Set_Parameter(createcommand, "@fldColValue", dataReader["fldColValue"], DbType.Double);
                Set_Parameter(createcommand, "@fldComments", dataReader["fldComments"], DbType.String);
                createcommand.ExecuteNonQuery();
            }

            // con is closed before the reader, and conn stays open for whatever the caller runs
            // next.
            con.Close();
            dataReader.Close();
        }
        /// <summary>
        /// Copies tblCoolingTimeStudyRowCount in the same way: one target row per source row,
        /// holding the study ID and its row count.
        /// </summary>
        public void TransferIn_CoolingTimeStudyRowCount()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblCoolingTimeStudyRowCount", conn);
            DbDataReader dataReader = command.ExecuteReader();
            if (con.State == ConnectionState.Closed) con.Open();
            while (dataReader.Read())
            {
                DbCommand createcommand = Get_Command("INSERT INTO tblCoolingTimeStudyRowCount(fld6StepProcessStudyId,fldRowCnt) VALUES(@fld6StepProcessStudyId,@fldRowCnt)");
                Set_Parameter(createcommand, "@fld6StepProcessStudyId", dataReader["fld6StepProcessStudyId"], DbType.Int32);
                Set_Parameter(createcommand, "@fldRowCnt", dataReader["fldRowCnt"], DbType.Int32);

                createcommand.ExecuteNonQuery();
            }

            con.Close();
            dataReader.Close();
        }



        /// <summary>
        /// ExecuteScalar returns fldMoldID from the first row the database hands back for an
        /// unordered SELECT, so with several molds in the table any one of them may come back. On
        /// an empty table ExecuteScalar gives null, and Convert.ToInt32(null) turns that into 0.
        /// </summary>
        public int TransferOut_readqualityMoldIDPKQualityIndex()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select fldMoldID from tblQualityIndex", conn);
            return Convert.ToInt32(command.ExecuteScalar());

        }

        /// <summary>
        /// Reads the highest fldQualityID on the target side after opening con. MAX over an empty
        /// table yields DBNull, which is mapped to 0; with IDs 3, 5 and 9 present the result is 9.
        /// </summary>
        public int TransferOut_readMaxQualityIndex()
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("Select Max(fldQualityID) from tblQualityIndex");
            object result = command.ExecuteScalar();

            if (result == DBNull.Value)
                return 0;

            else

                return Convert.ToInt32(result);
        }

        /// <summary>
        /// Returns an open reader over every fldQualityID of one mold on conn. The caller owns the
        /// reader and has to close it; conn stays open.
        /// </summary>
        public DbDataReader TransferOut_readQualityID(int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select fldQualityID from tblQualityIndex where fldMoldID=@fldMoldID", conn);
            Set_Parameter(command, "@fldMoldID", MoldIDPK, DbType.Int32);
            DbDataReader dataReader = command.ExecuteReader();

            return dataReader;
        }
        /// <summary>
        /// Renumbers one tblQualityIndex row on conn. The WHERE clause needs both the old quality
        /// ID and the old mold ID, so a row with a matching quality ID under a different mold is
        /// not touched. Example: arguments (12, 4, 30, 2) turn the row with quality 4 and mold 2
        /// into quality 12 and mold 30.
        /// </summary>
        public void TransferOut_updateQualityIndex(int qualityID_newone, int qualityID, int MoldIDPK_newone, int MoldIDPk)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            // The old IDs are concatenated into the SQL text as integers, while the new IDs go in
            // as typed parameters.
            DbCommand command = Get_Command("UPDATE tblQualityIndex SET fldQualityID = @fldQualityID, fldMoldID = @fldMoldID WHERE fldQualityID = " + qualityID + " AND fldMoldID = " + MoldIDPk + "", conn);
            Set_Parameter(command, "@fldQualityID", qualityID_newone, DbType.Int32);
            Set_Parameter(command, "@fldMoldID", MoldIDPK_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves every tblFullDimensionalVerification row from the old quality ID to the new one.
        /// Each of the following single-ID update methods does the same for its own table, so a
        /// quality record is fully renumbered only once every table holding fldQualityID has had
        /// its call.
        /// </summary>
        public void TransferOut_updateFullDimensionalVerification(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblFullDimensionalVerification SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            Set_Parameter(command, "@fldQualityID", qualityID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Moves all tblAttributeData cells of the old quality ID to the new one on conn.
        /// </summary>
        public void TransferOut_updateAttributeData(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblAttributeData SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            Set_Parameter(command, "@fldQualityID", qualityID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Moves all tblAttributeInfo names of the old quality ID to the new one on conn.
        /// </summary>
        public void TransferOut_updateAttributeInfo(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblAttributeInfo SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            Set_Parameter(command, "@fldQualityID", qualityID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// tblQualityDocument is tied to a mold rather than to a quality ID, so this method
        /// rewrites the mold ID. Every document of the old mold moves to the new mold.
        /// </summary>
        public void TransferOut_updateQualityDocument(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblQualityDocument SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK + "", conn);
            Set_Parameter(command, "@fldMoldID", MoldIDPK_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Moves all tblData rows of the old quality ID to the new one on conn.
        /// </summary>
        public void TransferOut_updateData(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblData SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            Set_Parameter(command, "@fldQualityID", qualityID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Moves all tblStatisticalAnalysis cells of the old quality ID to the new one on conn.
        /// </summary>
        public void TransferOut_updateStatisticalAnalysis(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblStatisticalAnalysis SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            Set_Parameter(command, "@fldQualityID", qualityID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Moves the tblSampleSizes row or rows of the old quality ID to the new one on conn.
        /// </summary>
        public void TransferOut_updateSampleSizes(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblSampleSizes SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            Set_Parameter(command, "@fldQualityID", qualityID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Moves all tblPostMoldShrinkage cells of the old quality ID to the new one on conn.
        /// </summary>
        public void TransferOut_updatePostMoldShrinkage(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblPostMoldShrinkage SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            Set_Parameter(command, "@fldQualityID", qualityID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Copies tblQualityIndex to the target, keeping fldQualityID and fldMoldID as they are
        /// read. The target therefore gets whatever IDs the source holds at the moment of the call,
        /// including any the TransferOut updates have already rewritten.
        /// </summary>
        public void TransferIn_QualityIndex()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblQualityIndex", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                DbCommand createcommand = Get_Command("Insert into tblQualityIndex(fldQualityID,fldMoldID,fldSessionName,fld_Session_Date,fld_Modified_Date) values(@fldQualityID,@fldMoldID,@fldSessionName,@date,@fld_Modified_Date)");
                Set_Parameter(createcommand, "@fldQualityID", dataReader["fldQualityID"], DbType.Int32);
                Set_Parameter(createcommand, "@fldMoldID", dataReader["fldMoldID"], DbType.Int32);
                Set_Parameter(createcommand, "@fldSessionName", dataReader["fldSessionName"], DbType.String);
                // Both date columns are bound as String parameters. The session date uses the
                // parameter name @date, which matches its placeholder in the INSERT text.
                Set_Parameter(createcommand, "@date", dataReader["fld_Session_Date"], DbType.String);
                Set_Parameter(createcommand, "@fld_Modified_Date", dataReader["fld_Modified_Date"], DbType.String);

                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        //InsertQuery for FullDimension Verification
        public void TransferIn_FullDimensionalVerification()
        {
            // Copies the full dimensional verification grid: each source row is one cell addressed
            // by row and column number under a quality ID, with a Double value.
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblFullDimensionalVerification", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                DbCommand createcommand = Get_Command("Insert into tblFullDimensionalVerification(fldQualityID,fldRowNumber,fldColumnNumber,fldFullDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldFullDimData)");
                Set_Parameter(createcommand, "@fldQualityID", dataReader["fldQualityID"], DbType.Int32);
                Set_Parameter(createcommand, "@fldRowNumber", dataReader["fldRowNumber"], DbType.Int32);
                Set_Parameter(createcommand, "@fldColumnNumber", dataReader["fldColumnNumber"], DbType.Int32);
                Set_Parameter(createcommand, "@fldFullDimData", dataReader["fldFullDimData"], DbType.Double);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }


        //InsertQuery for AttributeInfo
        public void TransferIn_AttributeInfo()
        {
            // Copies the attribute names: each row holds one name under a quality ID.
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblAttributeInfo", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                DbCommand createcommand = Get_Command("Insert into tblAttributeInfo(fldQualityID,fldAttrName) values(@fldQualityID,@fldAttrName)");
                Set_Parameter(createcommand, "@fldQualityID", dataReader["fldQualityID"], DbType.Int32);
                Set_Parameter(createcommand, "@fldAttrName", dataReader["fldAttrName"], DbType.String);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        //InsertQuery for AttributeData
        public void TransferIn_AttributeData()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblAttributeData", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                // Attribute grid cells are copied like the dimensional grid, but fldAttributeData
                // is bound as String instead of Double.
                DbCommand createcommand = Get_Command("Insert into tblAttributeData(fldQualityID,fldRowNumber,fldColumnNumber,fldAttributeData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldAttributeData)");
                Set_Parameter(createcommand, "@fldQualityID", dataReader["fldQualityID"], DbType.Int32);
                Set_Parameter(createcommand, "@fldRowNumber", dataReader["fldRowNumber"], DbType.Int32);
                Set_Parameter(createcommand, "@fldColumnNumber", dataReader["fldColumnNumber"], DbType.Int32);
                Set_Parameter(createcommand, "@fldAttributeData", dataReader["fldAttributeData"], DbType.String);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }


        //InsertQuery for QualityDocument
        public void TransferIn_QualityDocument()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblQualityDocument", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                // The INSERT lists no document ID column, so any such key on the target comes from
                // the target itself. fldDate is bound as DbType.Date and the text columns as
                // String.
                DbCommand createcommand = Get_Command("INSERT INTO tblQualityDocument(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)");
                Set_Parameter(createcommand, "@fldMoldID", dataReader["fldMoldID"], DbType.Int32);
                Set_Parameter(createcommand, "@fldDate", dataReader["fldDate"], DbType.Date);
                Set_Parameter(createcommand, "@fldFileName", dataReader["fldFileName"], DbType.String);
                Set_Parameter(createcommand, "@fldDescription", dataReader["fldDescription"], DbType.String);
                Set_Parameter(createcommand, "@fldType", dataReader["fldType"], DbType.String);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }



        //InsertQuery for Data
        public void TransferIn_Data()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblData", conn);
            DbDataReader dataReader = command.ExecuteReader();
            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                // Every value here goes through the two-argument Set_Parameter, which takes no
                // DbType, so the parameter type depends on that overload and on the value read.
                DbCommand createcommand = Get_Command("Insert into tblData(fldQualityID,fldDimID,fldNominal,fldUpperTOL,fldLowerTOL,fldStatisticalAnalysis,fldPostMoldShrinkage) values(@fldQualityID,@fldDimID,@fldNominal,@fldUpperTOL,@fldLowerTOL,@fldStatisticalAnalysis,@fldPostMoldShrinkage)");
                Set_Parameter(createcommand, "@fldQualityID", dataReader["fldQualityID"]);
                Set_Parameter(createcommand, "@fldDimID", dataReader["fldDimID"]);
                Set_Parameter(createcommand, "@fldNominal", dataReader["fldNominal"]);
                Set_Parameter(createcommand, "@fldUpperTOL", dataReader["fldUpperTOL"]);
                Set_Parameter(createcommand, "@fldLowerTOL", dataReader["fldLowerTOL"]);
                Set_Parameter(createcommand, "@fldStatisticalAnalysis", dataReader["fldStatisticalAnalysis"]);
                Set_Parameter(createcommand, "@fldPostMoldShrinkage", dataReader["fldPostMoldShrinkage"]);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        //InsertQuery for StatisticsAnalysis
        public void TransferIn_StatisticalAnalysis()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblStatisticalAnalysis", conn);
            DbDataReader dataReader = command.ExecuteReader();
            if (con.State == ConnectionState.Closed) con.Open();
            while (dataReader.Read())
            {
                // Statistical analysis cells are copied like the other grids, with a Double value
                // per row and column under a quality ID.
                DbCommand createcommand = Get_Command("Insert into tblStatisticalAnalysis(fldQualityID,fldRowNumber,fldColumnNumber,fldStatAnalysisData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldStatAnalysisData)");
                Set_Parameter(createcommand, "@fldQualityID", dataReader["fldQualityID"], DbType.Int32);
                Set_Parameter(createcommand, "@fldRowNumber", dataReader["fldRowNumber"], DbType.Int32);
                Set_Parameter(createcommand, "@fldColumnNumber", dataReader["fldColumnNumber"], DbType.Int32);
                Set_Parameter(createcommand, "@fldStatAnalysisData", dataReader["fldStatAnalysisData"], DbType.Double);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        //InsertQuery for PostMoldShrinkage
        public void TransferIn_PostMoldShrinkage()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblPostMoldShrinkage", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                DbCommand createcommand = Get_Command("Insert into tblPostMoldShrinkage(fldQualityID,fldRowNumber,fldColumnNumber,fldDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldDimData)");
                Set_Parameter(createcommand, "@fldQualityID", dataReader["fldQualityID"], DbType.Int32);
                Set_Parameter(createcommand, "@fldRowNumber", dataReader["fldRowNumber"], DbType.Int32);
                Set_Parameter(createcommand, "@fldColumnNumber", dataReader["fldColumnNumber"], DbType.Int32);
                // The raw cell is turned into text first. DBNull.ToString() returns an empty
                // string, so a null cell and an empty text cell both end up in the DBNull branch.
                string d = dataReader["fldDimData"].ToString();

                if (string.IsNullOrEmpty(d))
                {
                    // An empty cell is inserted as DBNull typed Double, so the target column
                    // receives NULL rather than an empty string.
                    Set_Parameter(createcommand, "@fldDimData", DBNull.Value, DbType.Double);
                }
                else
                {
                    // A non-empty value is bound as text, for example "0.25" for 0.25, and the
                    // database converts it for the column.
                    Set_Parameter(createcommand, "@fldDimData", d, DbType.String);
                }
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        //InsertQuery for SampleSizes
        public void TransferIn_SampleSizes()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblSampleSizes", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();


            while (dataReader.Read())
            {
                // Sample sizes are copied with untyped parameters, one row per quality ID, holding
                // the three sizes for the verification, analysis and attribute steps.
                DbCommand createcommand = Get_Command("Insert into tblSampleSizes(fldQualityID,fldSampleSizeFullDimVeri,fldSampleSizeStatAnalysis,fldSampleSizeAttribute) values(@fldQualityID,@fldSampleSizeFullDimVeri,@fldSampleSizeStatAnalysis,@fldSampleSizeAttribute)");
                Set_Parameter(createcommand, "@fldQualityID", dataReader["fldQualityID"]);
                Set_Parameter(createcommand, "@fldSampleSizeFullDimVeri", dataReader["fldSampleSizeFullDimVeri"]);
                Set_Parameter(createcommand, "@fldSampleSizeStatAnalysis", dataReader["fldSampleSizeStatAnalysis"]);
                Set_Parameter(createcommand, "@fldSampleSizeAttribute", dataReader["fldSampleSizeAttribute"]);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        /// <summary>
        /// Runs on the target side: sets moldno of the experiment header whose expid equals
        /// expid_newone. Example: (41, 30) points experiment 41 at mold 30.
        /// </summary>
        public void TransferOut_updateoldExperimentHeader(int expid_newone, int MoldIDPK_newone)
        {
            if (con.State == System.Data.ConnectionState.Closed) con.Open();

            // The expid is concatenated into the SQL, while the new mold number goes in as a
            // parameter.
            DbCommand dbCommand = Get_Command("UPDATE tblExperimentHeader SET moldno = @moldno WHERE expid = " + expid_newone + "");
            Set_Parameter(dbCommand, "@moldno", MoldIDPK_newone);
            dbCommand.ExecuteNonQuery();
        }

        //InsertQuery for ExperimentHeader
        public ArrayList TransferIn_ExperimentHeader()
        {
            // Reads every experiment header from conn; the loop below inserts each one into the
            // target and records the ID it receives there.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblExperimentHeader", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            // Collects the target expid of each copied header in the order the source rows are
            // read, so entry i belongs to the i-th source header.
            ArrayList arrExpID = new ArrayList();

            while (dataReader.Read())
            {
                // expid is left out of the INSERT, so the target assigns it and the source expid
                // is not carried over. Child tables must be mapped through the returned list.
                DbCommand createcommand = Get_Command("INSERT INTO tblExperimentHeader(moldno,expname,expdesc,dateInsert,fld_Modified_Date) VALUES(@moldno,@expname,@expdesc,@dateInsert,@fld_Modified_Date) ");
                Set_Parameter(createcommand, "@moldno", dataReader["moldno"]);
                Set_Parameter(createcommand, "@expname", dataReader["expname"]);
                Set_Parameter(createcommand, "@expdesc", dataReader["expdesc"]);
                Set_Parameter(createcommand, "@dateInsert", dataReader["dateInsert"]);
                // fld_Modified_Date is filled from the source dateInsert, so a copied header
                // starts with both dates equal.
                Set_Parameter(createcommand, "@fld_Modified_Date", dataReader["dateInsert"]);
                createcommand.ExecuteNonQuery();
                // Max(expid), read right after each insert, is taken as the new row's ID. With
                // headers 1 to 10 already in the target, the first copied header records 11 and
                // the next 12. This holds only while each new ID is larger than every existing
                // one.
                arrExpID.Add(TransferOut_readMaxExperimentHeader());
            }
            con.Close();
            dataReader.Close();

            // The list holds boxed ints from TransferOut_readMaxExperimentHeader; con has already
            // been closed by this point.
            return arrExpID;
        }

        //InsertQuery for QualResponce
        public void TransferIn_QualResponce()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblQual_Responses", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                // Qualitative responses are copied with expid exactly as read from conn. They
                // match the copied headers only if their expid was rewritten on conn beforehand.
                DbCommand createcommand = Get_Command("INSERT INTO tblQual_Responses(expid,qual_responseid,qual_responseorder,qual_responsename,least,most,qual_samplesize) VALUES(@expid,@qual_responseid,@qual_responseorder,@qual_responsename,@least,@most,@qual_samplesize)");
                Set_Parameter(createcommand, "@expid", dataReader["expid"]);
                Set_Parameter(createcommand, "@qual_responseid", dataReader["qual_responseid"]);
                Set_Parameter(createcommand, "@qual_responseorder", dataReader["qual_responseorder"]);
                Set_Parameter(createcommand, "@qual_responsename", dataReader["qual_responsename"]);
                Set_Parameter(createcommand, "@least", dataReader["least"]);
                Set_Parameter(createcommand, "@most", dataReader["most"]);
                Set_Parameter(createcommand, "@qual_samplesize", dataReader["qual_samplesize"]);

                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        //InsertQuery for Display
        public void TransferIn_Display()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblDisplay", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                // Copies the per-experiment display settings (design type, run count, randomize
                // flag and run order) with untyped parameters.
                DbCommand createcommand = Get_Command("INSERT INTO tblDisplay(expid,fullorfractional,runs,randomize,runorder) VALUES(@expid,@fullorfractional,@runs,@randomize,@runorder)");
                Set_Parameter(createcommand, "expid", dataReader["expid"]);
                Set_Parameter(createcommand, "fullorfractional", dataReader["fullorfractional"]);
                Set_Parameter(createcommand, "runs", dataReader["runs"]);
                Set_Parameter(createcommand, "randomize", dataReader["randomize"]);
                Set_Parameter(createcommand, "runorder", dataReader["runorder"]);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        //InsertQuery for Factors
        public void TransferIn_Factors()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblFactors", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                // Copies the factors of each experiment with their order, name, units, high and
                // low levels, ease and precision, all as untyped parameters.
                DbCommand createcommand = Get_Command("INSERT INTO tblFactors(expid,factororder,factorname,unitvalue,factorhi,factorlo,ease,precisionvalue) VALUES(@expid,@factororder,@factorname,@unitvalue,@factorhi,@factorlo,@ease,@precisionvalue)");
                Set_Parameter(createcommand, "@expid", dataReader["expid"]);
                Set_Parameter(createcommand, "@factororder", dataReader["factororder"]);
                Set_Parameter(createcommand, "@factorname", dataReader["factorname"]);
                Set_Parameter(createcommand, "@unitvalue", dataReader["unitvalue"]);
                Set_Parameter(createcommand, "@factorhi", dataReader["factorhi"]);
                Set_Parameter(createcommand, "@factorlo", dataReader["factorlo"]);
                Set_Parameter(createcommand, "@ease", dataReader["ease"]);
                Set_Parameter(createcommand, "@precisionvalue", dataReader["precisionvalue"]);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        //InsertQuery for QualData
        public void TransferIn_QualData()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblQualdata", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                // Copies qualitative data: one row per sample of a response in a given run, keyed
                // by expid and qual_responseid as read.
                DbCommand createcommand = Get_Command("INSERT INTO tblQualdata(expid,qual_responseid,sample,qualvalue,run_number) VALUES(@expid,@qual_responseid,@sample,@qualvalue,@run_number)");
                Set_Parameter(createcommand, "@expid", dataReader["expid"]);
                Set_Parameter(createcommand, "@qual_responseid", dataReader["qual_responseid"]);
                Set_Parameter(createcommand, "@sample", dataReader["sample"]);
                Set_Parameter(createcommand, "@qualvalue", dataReader["qualvalue"]);
                Set_Parameter(createcommand, "@run_number", dataReader["run_number"]);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }

        //InsertQuery for QuantData
        public void TransferIn_QuantData()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblQuantdata", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                // Copies quantitative data with the same layout as the qualitative data, keyed by
                // quant_responseid.
                DbCommand createcommand = Get_Command("INSERT INTO tblQuantdata(expid,quant_responseid,sample,quantvalue,run_number) VALUES(@expid,@quant_responseid,@sample,@quantvalue,@run_number)");

                Set_Parameter(createcommand, "@expid", dataReader["expid"]);
                Set_Parameter(createcommand, "@quant_responseid", dataReader["quant_responseid"]);
                Set_Parameter(createcommand, "@sample", dataReader["sample"]);
                Set_Parameter(createcommand, "@quantvalue", dataReader["quantvalue"]);
                Set_Parameter(createcommand, "@run_number", dataReader["run_number"]);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }


        //InsertQuery for QuantResponce
        public void TransferIn_QuantResponces()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select * from tblQuant_Responses", conn);
            DbDataReader dataReader = command.ExecuteReader();

            if (con.State == ConnectionState.Closed) con.Open();

            while (dataReader.Read())
            {
                // Quantitative responses are bound with explicit types: the IDs, order and sample
                // size as Int32, the nominal value and both tolerances as Double.
                DbCommand createcommand = Get_Command("INSERT INTO tblQuant_Responses(expid,quant_responseid,quant_responseorder,quant_responsename,nom,plustol,minustol,quant_samplesize) VALUES(@expid,@quant_responseid,@quant_responseorder,@quant_responsename,@nom,@plustol,@minustol,@quant_samplesize)");
                Set_Parameter(createcommand, "@expid", dataReader["expid"], DbType.Int32);
                Set_Parameter(createcommand, "@quant_responseid", dataReader["quant_responseid"], DbType.Int32);
                Set_Parameter(createcommand, "@quant_responseorder", dataReader["quant_responseorder"], DbType.Int32);
                Set_Parameter(createcommand, "@quant_responsename", dataReader["quant_responsename"], DbType.String);
                Set_Parameter(createcommand, "@nom", dataReader["nom"], DbType.Double);
                Set_Parameter(createcommand, "@plustol", dataReader["plustol"], DbType.Double);
                Set_Parameter(createcommand, "@minustol", dataReader["minustol"], DbType.Double);
                Set_Parameter(createcommand, "@quant_samplesize", dataReader["quant_samplesize"], DbType.Int32);
                createcommand.ExecuteNonQuery();
            }
            con.Close();
            dataReader.Close();
        }



        //OutDataRetrival for ExperimentHeader
        public int TransferOut_readMoldIDPKExperimentheader()
        {

            // Returns moldno from the first row ExecuteScalar sees in tblExperimentHeader on conn.
            // A DBNull moldno is mapped to 0, and an empty table gives null, which Convert.ToInt32
            // also turns into 0.
            if (conn.State == ConnectionState.Closed) conn.Open();

            DbCommand command = Get_Command("Select moldno from tblExperimentHeader", conn);
            object result = command.ExecuteScalar();

            if (result == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(result);

        }

        //OutDataRetrival for ExperimentHeader
        public int TransferOut_readMaxExperimentHeader()
        {
            // Reads the highest expid on the target side after opening con, returning 0 for an
            // empty table. TransferIn_ExperimentHeader calls this after each insert to learn the
            // new ID.
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand command = Get_Command("Select Max(expid) from tblExperimentHeader");
            object result = command.ExecuteScalar();
            if (result == DBNull.Value)
                return 0;

            else

                return Convert.ToInt32(result);
        }

        //OutDataRetrival for ExperimentHeader
        public DbDataReader TransferOut_readexpID(int MoldIDPK_oldone)
        {

            // Returns an open reader over the expid of every header of one mold on conn. The
            // caller must close it before running anything else that needs the reader to be
            // finished.
            if (conn.State == ConnectionState.Closed) conn.Open();

            DbCommand command = Get_Command("Select expid from tblExperimentHeader where moldno=@moldno", conn);
            Set_Parameter(command, "@moldno", MoldIDPK_oldone, DbType.Int32);

            DbDataReader dataReader = command.ExecuteReader();

            return dataReader;
        }
        /// <summary>
        /// Runs the same query as TransferOut_readexpID but drains it into a list and closes the
        /// reader, so conn is free afterwards. Example: experiments 7 and 9 under the mold give
        /// {"7", "9"} as strings, which the caller must parse back to int.
        /// </summary>
        public ArrayList TransferOut_readexpID_ArrList(int MoldIDPK_oldone)
        {
            ArrayList arrExpID = new ArrayList();
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("Select expid from tblExperimentHeader where moldno=@moldno", conn);
            Set_Parameter(command, "@moldno", MoldIDPK_oldone, DbType.Int32);
            DbDataReader dataReader = command.ExecuteReader();
            while (dataReader.Read()) arrExpID.Add(dataReader["expid"].ToString());
            dataReader.Close();

            return arrExpID;
        }

        //Update for ExperimentHeader
        public void TransferOut_updateExperimentHeader(int expid_newone, int expID, int MoldIDPK_newone, int MoldIDPk)
        {
            // Renumbers one experiment header on conn. Both the old expid and the old moldno must
            // match, so a header with that expid under another mold is left unchanged.
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblExperimentHeader SET expid = @expid, moldno = @moldno WHERE expid = " + expID + " AND moldno = " + MoldIDPk + "", conn);
            Set_Parameter(command, "@expid", expid_newone, DbType.Int32);
            Set_Parameter(command, "@moldno", MoldIDPK_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }


        //Update for QualResponce
        public void TransferOut_updateQual_Responses(int expID_newone, int expID)
        {
            // Moves every qualitative response of the old experiment to the new expid on conn.
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblQual_Responses SET expid = @expid WHERE expid = " + expID + "", conn);
            Set_Parameter(command, "@expid", expID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }

        //Update for Display
        public void TransferOut_updateDisplay(int expID_newone, int expID)
        {
            // Moves the display settings of the old experiment to the new expid on conn.
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblDisplay SET expid = @expid WHERE expid = " + expID + "", conn);
            Set_Parameter(command, "@expid", expID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }

        //Update for Factors
        public void TransferOut_updateFactors(int expID_newone, int expID)
        {
            // Moves every factor of the old experiment to the new expid on conn.
            if (conn.State == ConnectionState.Closed) conn.Open();
            DbCommand command = Get_Command("UPDATE tblFactors SET expid = @expid WHERE expid = " + expID + "", conn);
            Set_Parameter(command, "@expid", expID_newone, DbType.Int32);
            command.ExecuteNonQuery();
        }



    }
}
