/*
 * Copies the rows that belong to one mold between the connections held in con and conn. The
 * TransferOut methods select by a key through a command built without a connection argument, after
 * con is opened, and re-insert each row column by column through a command bound to conn. The
 * Transfer_In and TransferIn methods do the reverse: they read whole tables from conn and write
 * each row through InsertMaterialDtls, InsertProjectDtls or a command built without a connection
 * argument. A mold number selects the experiment header and quality index rows, whose expid and
 * fldQualityID values key the other tables; because those ids are inserted verbatim, copied child
 * rows still match their parents. TransferOut readers are stored in the shared readDtls member, so
 * each call replaces the previous reader.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes; 

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// Copies every tblExperimentHeader row whose moldno equals MoldNumber. The expid values it
        /// copies are the key that the experiment-table methods below take as their argument.
        /// </summary>
        public void TransferOut_ExperimentHeader(Int32 MoldNumber)
        {
            // The TransferOut methods never close con, so after the first call this check finds it
            // open and the same connection is reused.
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblExperimentHeader where moldno = @moldno");

            // MoldNumber is passed as a parameter, so its value never becomes part of the SQL
            // text.
            Set_Parameter(getData, "@moldno", MoldNumber);

            // The reader must stay open for the whole loop, because each row is inserted while it
            // is the current row.
            readDtls = getData.ExecuteReader();

            // conn is closed after this block but not disposed, so later methods can open it
            // again.
            try
            {
                // Open is called unconditionally, so conn must be closed on entry. Every
                // TransferOut loop closes conn in its finally block to keep that true for the next
                // call.
                conn.Open();
                // One insert runs per source row. If no row matches, the body never runs and
                // nothing is written.
                while (readDtls.Read())
                {
                    // A new command is built for each row, so each row gets its own parameter set.
                    // It is bound explicitly to conn.
                    DbCommand insertData = Get_Command("INSERT INTO tblExperimentHeader(expid,moldno,expname,expdesc,dateInsert,fld_Modified_Date) VALUES(@expid,@moldno,@expname,@expdesc,@dateInsert,@fld_Modified_Date) ", conn);

                    // expid is inserted as read rather than generated, so the rows that the
                    // expid-keyed methods copy later still point at this header.
                    Set_Parameter(insertData, "@expid", readDtls["expid"], DbType.Int32);
                    Set_Parameter(insertData, "@moldno", readDtls["moldno"], DbType.Int32);
                    Set_Parameter(insertData, "@expname", readDtls["expname"], DbType.String);
                    Set_Parameter(insertData, "@expdesc", readDtls["expdesc"], DbType.String);
                    // Both dates are typed DbType.Date, which is the date-only DbType.
                    Set_Parameter(insertData, "@dateInsert", readDtls["dateInsert"], DbType.Date);
                    // This parameter is filled from dateInsert, not from a modified-date column,
                    // so the copy's modified date equals its insert date.
                    Set_Parameter(insertData, "@fld_Modified_Date", readDtls["dateInsert"], DbType.Date);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
            }

            // The reader is closed last, after conn. con stays open for the next TransferOut call.
            readDtls.Close();
        }

        /// <summary>
        /// Copies the tblQual_Responses rows for one expid. qual_responseid is kept, so the
        /// tblQualdata rows that TransferOut_QualData copies still match their response in the
        /// destination.
        /// </summary>
        public void TransferOut_QualResponce(Int32 expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblQual_Responses where expid = @expid");

            Set_Parameter(getData, "@expid", expid);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    // Seven columns are copied, and each one is bound to the parameter of the same
                    // name below.
                    DbCommand insertData = Get_Command( "INSERT INTO tblQual_Responses(expid,qual_responseid,qual_responseorder,qual_responsename,least,most,qual_samplesize) VALUES(@expid,@qual_responseid,@qual_responseorder,@qual_responsename,@least,@most,@qual_samplesize)", conn);
                    
                    Set_Parameter(insertData, "@expid", readDtls["expid"], DbType.Int32);
                    Set_Parameter(insertData, "@qual_responseid", readDtls["qual_responseid"], DbType.Int32);
                    Set_Parameter(insertData, "@qual_responseorder", readDtls["qual_responseorder"], DbType.Int32);
                    Set_Parameter(insertData, "@qual_responsename", readDtls["qual_responsename"], DbType.String);
                    // least and most are sent as DbType.Double. qual_samplesize below is sent as
                    // Int32.
                    Set_Parameter(insertData, "@least", readDtls["least"], DbType.Double);
                    Set_Parameter(insertData, "@most", readDtls["most"], DbType.Double);
                    Set_Parameter(insertData, "@qual_samplesize", readDtls["qual_samplesize"], DbType.Int32);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
            }

            readDtls.Close();
        }


        /// <summary>
        /// Copies every tblDisplay row for the experiment. Rows are matched only by expid, so all
        /// display rows for that experiment are written again.
        /// </summary>
        public void TransferOut_Display(Int32 expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand getData = Get_Command("Select * from tblDisplay where expid = @expid");

            Set_Parameter(getData, "@expid", expid);

            readDtls = getData.ExecuteReader();
            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    // Five columns are copied: runs as an integer, and fullorfractional, randomize
                    // and runorder as strings.
                    DbCommand insertData = Get_Command("INSERT INTO tblDisplay(expid,fullorfractional,runs,randomize,runorder) VALUES(@expid,@fullorfractional,@runs,@randomize,@runorder)", conn);

                    Set_Parameter(insertData, "expid", readDtls["expid"], DbType.Int32);
                    Set_Parameter(insertData, "fullorfractional", readDtls["fullorfractional"], DbType.String);
                    Set_Parameter(insertData, "runs", readDtls["runs"], DbType.Int32);
                    Set_Parameter(insertData, "randomize", readDtls["randomize"], DbType.String);
                    Set_Parameter(insertData, "runorder", readDtls["runorder"], DbType.String);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// Copies the tblFactors rows for one expid. factorid and factororder are kept as read, so
        /// each factor keeps both its identity and its position.
        /// </summary>
        public void TransferOut_Factors(Int32 expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblFactors where expid = @expid");

            Set_Parameter(getData, "@expid", expid);

            readDtls = getData.ExecuteReader();
            try
            {
                conn.Open();
                while (readDtls.Read())
                {
// Nine columns are copied. factorhi, factorlo and precisionvalue are sent as Double, and unitvalue
// and ease as String.
DbCommand insertData = Get_Command("INSERT INTO tblFactors(expid,factorid,factororder,factorname,unitvalue,factorhi,factorlo,ease,precisionvalue) VALUES(@expid,@factorid,@factororder,@factorname,@unitvalue,@factorhi,@factorlo,@ease,@precisionvalue)", conn);

                    Set_Parameter(insertData, "@expid", readDtls["expid"], DbType.Int32);
                    Set_Parameter(insertData, "@factorid", readDtls["factorid"], DbType.Int32);
                    Set_Parameter(insertData, "@factororder", readDtls["factororder"], DbType.Int32);
                    Set_Parameter(insertData, "@factorname", readDtls["factorname"], DbType.String);
                    Set_Parameter(insertData, "@unitvalue", readDtls["unitvalue"], DbType.String);
                    Set_Parameter(insertData, "@factorhi", readDtls["factorhi"], DbType.Double);
                    Set_Parameter(insertData, "@factorlo", readDtls["factorlo"], DbType.Double);
                    Set_Parameter(insertData, "@ease", readDtls["ease"], DbType.String);
                    Set_Parameter(insertData, "@precisionvalue", readDtls["precisionvalue"], DbType.Double);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// Copies the qualitative measurement rows for one expid. Each row is identified by
        /// qual_responseid, sample and run_number. For example, response 2, sample 3, run 5 is
        /// written with those same three numbers and its qualvalue.
        /// </summary>
        public void TransferOut_QualData(Int32 expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblQualdata where expid = @expid");

            Set_Parameter(getData, "@expid", expid);

            readDtls = getData.ExecuteReader();
            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    // run_number and sample are copied as read, so the grid of measurements per
                    // run and sample keeps its layout.
                    DbCommand insertData = Get_Command("INSERT INTO tblQualdata(expid,qual_responseid,sample,qualvalue,run_number) VALUES(@expid,@qual_responseid,@sample,@qualvalue,@run_number)", conn);

                    Set_Parameter(insertData, "@expid", readDtls["expid"], DbType.Int32);
                    Set_Parameter(insertData, "@qual_responseid", readDtls["qual_responseid"], DbType.Int32);
                    Set_Parameter(insertData, "@sample", readDtls["sample"], DbType.Int32);
                    Set_Parameter(insertData, "@qualvalue", readDtls["qualvalue"], DbType.Double);
                    Set_Parameter(insertData, "@run_number", readDtls["run_number"], DbType.Int32);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// Same pattern as TransferOut_QualData, for quantitative values. The rows are keyed by
        /// quant_responseid instead of qual_responseid.
        /// </summary>
        public void TransferOut_QuantData(Int32 expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblQuantdata where expid = @expid");

            Set_Parameter(getData, "@expid", expid);

            readDtls = getData.ExecuteReader();
            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("INSERT INTO tblQuantdata(expid,quant_responseid,sample,quantvalue,run_number) VALUES(@expid,@quant_responseid,@sample,@quantvalue,@run_number)", conn);

                    Set_Parameter(insertData, "@expid", readDtls["expid"], DbType.Int32);
                    Set_Parameter(insertData, "@quant_responseid", readDtls["quant_responseid"], DbType.Int32);
                    Set_Parameter(insertData, "@sample", readDtls["sample"], DbType.Int32);
                    Set_Parameter(insertData, "@quantvalue", readDtls["quantvalue"], DbType.Double);
                    Set_Parameter(insertData, "@run_number", readDtls["run_number"], DbType.Int32);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
            }
            readDtls.Close();
        }
        /// <summary>
        /// Copies the quantitative response definitions for one expid. quant_responseid is kept, so
        /// the tblQuantdata rows copied by TransferOut_QuantData keep pointing at them.
        /// </summary>
        public void TransferOut_QuantResponces(Int32 expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblQuant_Responses where expid = @expid");

            Set_Parameter(getData, "@expid", expid);

            readDtls = getData.ExecuteReader();
            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("INSERT INTO tblQuant_Responses(expid,quant_responseid,quant_responseorder,quant_responsename,nom,plustol,minustol,quant_samplesize) VALUES(@expid,@quant_responseid,@quant_responseorder,@quant_responsename,@nom,@plustol,@minustol,@quant_samplesize)", conn);

                    Set_Parameter(insertData, "@expid", readDtls["expid"], DbType.Int32);
                    Set_Parameter(insertData, "@quant_responseid", readDtls["quant_responseid"], DbType.Int32);
                    Set_Parameter(insertData, "@quant_responseorder", readDtls["quant_responseorder"], DbType.Int32);
                    Set_Parameter(insertData, "@quant_responsename", readDtls["quant_responsename"], DbType.String);
                    // nom, plustol and minustol are copied as three independent doubles. No value
                    // is derived from the others here.
                    Set_Parameter(insertData, "@nom", readDtls["nom"], DbType.Double);
                    Set_Parameter(insertData, "@plustol", readDtls["plustol"], DbType.Double);
                    Set_Parameter(insertData, "@minustol", readDtls["minustol"], DbType.Double);
                    Set_Parameter(insertData, "@quant_samplesize", readDtls["quant_samplesize"], DbType.Int32);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// Returns an open reader over the fldQualityID values for one mold. These are the ids that
        /// the per-quality methods below take. The same reader is stored in readDtls, so the next
        /// TransferOut call replaces that reference. The caller must still read and close the
        /// reader it received.
        /// </summary>
        public DbDataReader TransferOut_readQualityIndex(Int32 MoldIDPK)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select fldQualityID from tblQualityIndex where fldMoldID=@fldMoldID");

            Set_Parameter(getData, "@fldMoldID", MoldIDPK);

            readDtls = getData.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Copies the tblQualityIndex rows whose fldMoldID equals the argument. fldQualityID is
        /// inserted as read, so the quality-keyed tables copied afterwards still match.
        /// </summary>
        public void TransferOut_QualityIndex(Int32 MoldNumber)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblQualityIndex where fldMoldID = @fldMoldID");

            Set_Parameter(getData, "@fldMoldID", MoldNumber);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("Insert into tblQualityIndex(fldQualityID,fldMoldID,fldSessionName,fld_Session_Date,fld_Modified_Date) values(@fldQualityID,@fldMoldID,@fldSessionName,@date,@fld_Modified_Date)", conn);

                    Set_Parameter(insertData, "@fldQualityID", readDtls["fldQualityID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldMoldID", readDtls["fldMoldID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldSessionName", readDtls["fldSessionName"], DbType.String);
                    // The parameter named @date carries fld_Session_Date, while fld_Modified_Date
                    // is copied from its own column.
                    Set_Parameter(insertData, "@date", readDtls["fld_Session_Date"], DbType.Date);
                    Set_Parameter(insertData, "@fld_Modified_Date", readDtls["fld_Modified_Date"], DbType.Date);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// Copies a grid stored one cell per row, addressed by fldRowNumber and fldColumnNumber.
        /// For example, 3 rows of 2 columns of measurements are 6 rows here, each with one double.
        /// </summary>
        public void TransferOut_FullDimensionalVerification(int qualityID)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblFullDimensionalVerification where fldQualityID = @fldQualityID");

            Set_Parameter(getData, "@fldQualityID", qualityID);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("Insert into tblFullDimensionalVerification(fldQualityID,fldRowNumber,fldColumnNumber,fldFullDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldFullDimData)", conn);

                    Set_Parameter(insertData, "@fldQualityID", readDtls["fldQualityID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldRowNumber", readDtls["fldRowNumber"], DbType.Int32);
                    Set_Parameter(insertData, "@fldColumnNumber", readDtls["fldColumnNumber"], DbType.Int32);
                    Set_Parameter(insertData, "@fldFullDimData", readDtls["fldFullDimData"], DbType.Double);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                // Close is called without the state check used above. Closing an already closed
                // DbConnection does nothing, so both forms leave conn closed.
                conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// Copies only the attribute names for a quality id. The table has no row or column
        /// numbers, so every name row is copied as is.
        /// </summary>
        public void TransferOut_AttributeInfo(int qualityID)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblAttributeInfo where fldQualityID = @fldQualityID");

            Set_Parameter(getData, "@fldQualityID", qualityID);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("Insert into tblAttributeInfo(fldQualityID,fldAttrName) values(@fldQualityID,@fldAttrName)", conn);

                    Set_Parameter(insertData, "@fldQualityID", readDtls["fldQualityID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldAttrName", readDtls["fldAttrName"], DbType.String);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// Same cell-per-row layout as TransferOut_FullDimensionalVerification, but each cell value
        /// is sent as a string.
        /// </summary>
        public void TransferOut_AttributeData(int qualityID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand getData = Get_Command("Select * from tblAttributeData where fldQualityID = @fldQualityID");

            Set_Parameter(getData, "@fldQualityID", qualityID);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("Insert into tblAttributeData(fldQualityID,fldRowNumber,fldColumnNumber,fldAttributeData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldAttributeData)", conn);

                    Set_Parameter(insertData, "@fldQualityID", readDtls["fldQualityID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldRowNumber", readDtls["fldRowNumber"], DbType.Int32);
                    Set_Parameter(insertData, "@fldColumnNumber", readDtls["fldColumnNumber"], DbType.Int32);
                    Set_Parameter(insertData, "@fldAttributeData", readDtls["fldAttributeData"], DbType.String);
                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// The argument is bound to fldMoldID, not to a quality-id column, so callers must pass a
        /// mold id value despite the parameter's name.
        /// </summary>
        public void TransferOut_QualityDocument(int qualityID)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            string type = "D";
            // type is a constant concatenated into the SQL text, so the filter always reads
            // fldType = 'D'. Only documents of that type are selected.
            DbCommand getData = Get_Command("Select * from tblQualityDocument where fldMoldID = @fldMoldID AND fldType = '" + type + "'");

            Set_Parameter(getData, "@fldMoldID", qualityID);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    // No key column other than fldMoldID is inserted.
                    DbCommand insertData = Get_Command("INSERT INTO tblQualityDocument(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);

                    Set_Parameter(insertData, "@fldMoldID", readDtls["fldMoldID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldDate", readDtls["fldDate"], DbType.Date);
                    Set_Parameter(insertData, "@fldFileName", readDtls["fldFileName"], DbType.String);
                    Set_Parameter(insertData, "@fldDescription", readDtls["fldDescription"], DbType.String);
                    // fldType is copied from the row, which the filter above restricts to 'D'.
                    Set_Parameter(insertData, "@fldType", readDtls["fldType"], DbType.String);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// Copies one row per dimension for a quality id. fldDimID is a string key,
        /// fldStatisticalAnalysis is sent as Boolean, and fldPostMoldShrinkage is sent as String.
        /// </summary>
        public void TransferOut_Data (int qualityID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand getData = Get_Command("Select * from tblData where fldQualityID = @fldQualityID");

            Set_Parameter(getData, "@fldQualityID", qualityID);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("Insert into tblData(fldQualityID,fldDimID,fldNominal,fldUpperTOL,fldLowerTOL,fldStatisticalAnalysis,fldPostMoldShrinkage) values(@fldQualityID,@fldDimID,@fldNominal,@fldUpperTOL,@fldLowerTOL,@fldStatisticalAnalysis,@fldPostMoldShrinkage)", conn);

                    Set_Parameter(insertData, "@fldQualityID", readDtls["fldQualityID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldDimID", readDtls["fldDimID"], DbType.String);
                    Set_Parameter(insertData, "@fldNominal", readDtls["fldNominal"], DbType.Double);
                    Set_Parameter(insertData, "@fldUpperTOL", readDtls["fldUpperTOL"], DbType.Double);
                    Set_Parameter(insertData, "@fldLowerTOL", readDtls["fldLowerTOL"], DbType.Double);
                    Set_Parameter(insertData, "@fldStatisticalAnalysis", readDtls["fldStatisticalAnalysis"], DbType.Boolean);
                    Set_Parameter(insertData, "@fldPostMoldShrinkage", readDtls["fldPostMoldShrinkage"], DbType.String);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// A cell-per-row grid like the other quality grids, with each cell value sent as a double.
        /// </summary>
        public void TransferOut_StatisticalAnalysis (int qualityID)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblStatisticalAnalysis where fldQualityID = @fldQualityID");

            Set_Parameter(getData, "@fldQualityID", qualityID);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("Insert into tblStatisticalAnalysis(fldQualityID,fldRowNumber,fldColumnNumber,fldStatAnalysisData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldStatAnalysisData)", conn);

                    Set_Parameter(insertData, "@fldQualityID", readDtls["fldQualityID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldRowNumber", readDtls["fldRowNumber"], DbType.Int32);
                    Set_Parameter(insertData, "@fldColumnNumber", readDtls["fldColumnNumber"], DbType.Int32);
                    Set_Parameter(insertData, "@fldStatAnalysisData", readDtls["fldStatAnalysisData"], DbType.Double);
                    
                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// A cell-per-row grid in which fldDimData gets special handling for nulls.
        /// </summary>
        public void TransferOut_PostMoldShrinkage(int qualityID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand getData = Get_Command("Select * from tblPostMoldShrinkage where fldQualityID = @fldQualityID");

            Set_Parameter(getData, "@fldQualityID", qualityID);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("Insert into tblPostMoldShrinkage(fldQualityID,fldRowNumber,fldColumnNumber,fldDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldDimData)", conn);

                    Set_Parameter(insertData, "@fldQualityID", readDtls["fldQualityID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldRowNumber", readDtls["fldRowNumber"], DbType.Int32);
                    Set_Parameter(insertData, "@fldColumnNumber", readDtls["fldColumnNumber"], DbType.Int32);
                    // The text form is taken before the null test and is used only in the non-null
                    // branch.
                    String temp = readDtls["fldDimData"].ToString();
                    // A DBNull cell is written as a null typed Double.
                    if (readDtls["fldDimData"] == DBNull.Value)
                    {
                        Set_Parameter(insertData, "@fldDimData", DBNull.Value, DbType.Double);
                    }
                    else
                    {
                        // A non-null value is sent as its ToString text typed as String. The
                        // conversion into the destination column is left to the provider and the
                        // database.
                        Set_Parameter(insertData, "@fldDimData", temp, DbType.String);
                    }

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
            }
            readDtls.Close();
        }

        /// <summary>
        /// Copies the three sample-size counts stored per quality id.
        /// </summary>
        public void TransferOut_SampleSizes (int qualityID)
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select * from tblSampleSizes where fldQualityID = @fldQualityID");

            Set_Parameter(getData, "@fldQualityID", qualityID);

            readDtls = getData.ExecuteReader();

            try
            {
                conn.Open();
                while (readDtls.Read())
                {
                    DbCommand insertData = Get_Command("Insert into tblSampleSizes(fldQualityID,fldSampleSizeFullDimVeri,fldSampleSizeStatAnalysis,fldSampleSizeAttribute) values(@fldQualityID,@fldSampleSizeFullDimVeri,@fldSampleSizeStatAnalysis,@fldSampleSizeAttribute)", conn);

                    Set_Parameter(insertData, "@fldQualityID", readDtls["fldQualityID"], DbType.Int32);
                    Set_Parameter(insertData, "@fldSampleSizeFullDimVeri", readDtls["fldSampleSizeFullDimVeri"], DbType.Int32);
                    Set_Parameter(insertData, "@fldSampleSizeStatAnalysis", readDtls["fldSampleSizeStatAnalysis"], DbType.Int32);
                    Set_Parameter(insertData, "@fldSampleSizeAttribute", readDtls["fldSampleSizeAttribute"], DbType.Int32);

                    insertData.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
            }
            readDtls.Close();
        }

        ///======================================================================================
        ///A) Material methods
        ///======================================================================================
        public int TIN_Check_Material()
        {
            // Unlike the TransferOut methods, this one checks and uses conn.
            if (conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
            DbCommand getData = Get_Command("Select Max(fldMaterialIDPK) from tblMaterialDatabase", conn);

                // MAX returns NULL when no row has a key, for example on an empty table, and that
                // case gives -1. Any table with at least one keyed row gives 1.
                if(getData.ExecuteScalar().Equals(DBNull.Value))
            {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Reads fldMoldNumber through conn. ExecuteScalar keeps only the first column of the first
        /// row, and the query has no WHERE or ORDER BY, so it expects a table holding one mold.
        /// </summary>
        public string TransferOut_readNewMoldnumber()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();

            DbCommand getData = Get_Command("Select fldMoldNumber from tblMoldDatabase", conn);

            return Convert.ToString(getData.ExecuteScalar());
        }

        /// <summary>
        /// Makes the material id in conn's tblMaterialDatabase unique against whatever
        /// readMaterialDtls finds, then stores and returns the resulting id.
        /// </summary>
        public string Check_Material(string Mold)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();

            DbCommand getData = Get_Command("Select fldMaterialID from tblMaterialDatabase", conn);

            // Only the first row's fldMaterialID is taken.
            string fldMaterial_ID = Convert.ToString(getData.ExecuteScalar());

            // The original id is kept so that the update below can find the row to rename.
            string temp = fldMaterial_ID;

            DbDataReader MatCheck = readMaterialDtls(fldMaterial_ID);

            // Each pass appends another suffix while the candidate still returns rows. For
            // example, with id ABS and Mold M7, the candidate ABS becomes ABS_M7 and then
            // ABS_M7_M7 until a lookup comes back empty.
            while (MatCheck.HasRows)
            {
                fldMaterial_ID = fldMaterial_ID + "_" + Mold;

                MatCheck = readMaterialDtls(fldMaterial_ID);
            }

            // If the first lookup had no rows, this writes the same id back unchanged.
            getData = Get_Command("update tblMaterialDatabase set fldMaterialID = @fldMaterialID where fldMaterialID = @org_fldMaterialID ;", conn);

            Set_Parameter(getData, "@fldMaterialID", fldMaterial_ID);
            Set_Parameter(getData, "@org_fldMaterialID", temp);

            getData.ExecuteNonQuery();

            return fldMaterial_ID;
        }

        /// <summary>
        /// Returns an open reader over every fldMoldNumber. It is also stored in readDtls, and the
        /// caller must close it.
        /// </summary>
        public DbDataReader TransferOut_readOldMoldNumber()
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select fldMoldNumber from tblMoldDatabase");

            readDtls = getData.ExecuteReader();

            return readDtls;
        }
        public void Transfer_In_Material()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();

            DbCommand getData = Get_Command("Select * from tblMaterialDatabase", conn);

            DbDataReader Mreader = getData.ExecuteReader();

            while (Mreader.Read())
            {
                // The arguments are positional: id, base resin, manufacturer, eleven doubles, then
                // ten unit strings in the same order. Swapping two values of the same type still
                // compiles, so this order must match InsertMaterialDtls exactly.
                DbCommand insertData = InsertMaterialDtls(Convert.ToString(Mreader["fldMaterialID"]), Convert.ToString(Mreader["fldBaseResin"]), Convert.ToString(Mreader["fldManufacturer"]), Convert.ToDouble(Mreader["fldSpecificGravity"]), Convert.ToDouble(Mreader["fldMinMeltTemp"]), Convert.ToDouble(Mreader["fldMaxMeltTemp"]), Convert.ToDouble(Mreader["fldAvgMeltTemp"]), Convert.ToDouble(Mreader["fldMinMoldTemp"]), Convert.ToDouble(Mreader["fldMaxMoldTemp"]), Convert.ToDouble(Mreader["fldAvgMoldTemp"]), Convert.ToDouble(Mreader["fldDryingTemp"]), Convert.ToDouble(Mreader["fldDryingTimeMin"]), Convert.ToDouble(Mreader["fldDryingTimeMax"]), Convert.ToDouble(Mreader["fldMaxResidenceTime"]), Convert.ToString(Mreader["fldMinMeltTempUnit"]), Convert.ToString(Mreader["fldMaxMeltTempUnit"]), Convert.ToString(Mreader["fldAvgMeltTempUnit"]), Convert.ToString(Mreader["fldMinMoldTempUnit"]), Convert.ToString(Mreader["fldMaxMoldTempUnit"]), Convert.ToString(Mreader["fldAvgMoldTempUnit"]), Convert.ToString(Mreader["fldDryingTempUnit"]), Convert.ToString(Mreader["fldDryingTimeMinUnit"]), Convert.ToString(Mreader["fldDryingTimeMaxUnit"]), Convert.ToString(Mreader["fldMaxResidenceTimeUnit"]));

                insertData.ExecuteNonQuery();
            }

            // Both connections are closed at the end, so the next method's state checks reopen
            // them.
            Mreader.Close();
            con.Close();
            conn.Close();
        }

        ///======================================================================================
        ///A) Mold methods
        ///======================================================================================

        public void TransferIn_MoldDatabase(string Material_Name)
        {
            // Copies every row of conn's tblMoldDatabase, with fldMaterialIDPK replaced by
            // Material_Name.
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            DbCommand getData = Get_Command("Select * from tblMoldDatabase", conn);

            DbDataReader Mreader = getData.ExecuteReader();

            // con is opened after the reader on conn is running. The inserts below are built
            // without a connection argument.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            while (Mreader.Read())
            {
                // fldMoldIDPK is not in the column list, so it is not copied.
                DbCommand insertData = Get_Command("INSERT INTO tblMoldDatabase(fldMoldNumber,fldMaterialIDPK,fldMachineType,fldNumberOfBases,fldCycleTime,fldMoldStackHeight,fldMoldVerticalHeight,fldMoldWidth,fldNumberOfCorePulls,fldCycleTimeUnit,fldMoldStackHeightUnit,fldMoldVerticalHeightUnit,fldMoldWidthUnit,fldHotRunnerVolume,fldReqMldOpenStroke,fldReqMldOpenStroke_Unit) VALUES(@fldMoldNumber,@fldMaterialIDPK,@fldMachineType,@fldNumberOfBases,@fldCycleTime,@fldMoldStackHeight,@fldMoldVerticalHeight,@fldMoldWidth,@fldNumberOfCorePulls,@fldCycleTimeUnit,@fldMoldStackHeightUnit,@fldMoldVerticalHeightUnit,@fldMoldWidthUnit,@fldHotRunnerVolume,@fldReqMldOpenStroke,@fldReqMldOpenStroke_Unit)");

                Set_Parameter(insertData, "@fldMoldNumber", Mreader["fldMoldNumber"]);
                // Every copied mold gets the same Material_Name, whatever material the source row
                // referenced.
                Set_Parameter(insertData, "@fldMaterialIDPK", Material_Name);
                Set_Parameter(insertData, "@fldMachineType", Mreader["fldMachineType"]);
                Set_Parameter(insertData, "@fldNumberOfBases", Mreader["fldNumberOfBases"]);
                Set_Parameter(insertData, "@fldCycleTime", Mreader["fldCycleTime"]);
                Set_Parameter(insertData, "@fldMoldStackHeight", Mreader["fldMoldStackHeight"]);
                Set_Parameter(insertData, "@fldMoldVerticalHeight", Mreader["fldMoldVerticalHeight"]);
                Set_Parameter(insertData, "@fldMoldWidth", Mreader["fldMoldWidth"]);
                Set_Parameter(insertData, "@fldNumberOfCorePulls", Mreader["fldNumberOfCorePulls"]);
                Set_Parameter(insertData, "@fldCycleTimeUnit", Mreader["fldCycleTimeUnit"]);
                Set_Parameter(insertData, "@fldMoldStackHeightUnit", Mreader["fldMoldStackHeightUnit"]);
                Set_Parameter(insertData, "@fldMoldVerticalHeightUnit", Mreader["fldMoldVerticalHeightUnit"]);
                Set_Parameter(insertData, "@fldMoldWidthUnit", Mreader["fldMoldWidthUnit"]);
                Set_Parameter(insertData, "@fldHotRunnerVolume", Mreader["fldHotRunnerVolume"]);
                Set_Parameter(insertData, "@fldReqMldOpenStroke", Mreader["fldReqMldOpenStroke"]);
                Set_Parameter(insertData, "@fldReqMldOpenStroke_Unit", Mreader["fldReqMldOpenStroke_Unit"]);

                insertData.ExecuteNonQuery();
            }

            // con is closed before the reader, and conn is left open.
            con.Close();
            Mreader.Close();
        }

        /// <summary>
        /// Returns 0 for an empty table, otherwise the largest fldMoldIDPK. For example, with ids 3
        /// and 7 it returns 7. The query runs twice: once for the null test and once for the
        /// conversion.
        /// </summary>
        public Int32 TransferOut_readMaxMoldIDPK()
        {
            if (con.State == ConnectionState.Closed) con.Open();

            DbCommand getData = Get_Command("Select Max(fldMoldIDPK) from tblMoldDatabase");

            if (getData.ExecuteScalar().Equals(DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(getData.ExecuteScalar());
        }


        /// <summary>
        /// Re-inserts every tbl_Project_Details row from conn through InsertProjectDtls. Each row's
        /// mold is replaced by Mold, and every other value, the start date included, is passed as a
        /// string.
        /// </summary>
        public void Transfer_In_Project(string Mold)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();

            DbCommand getData = Get_Command("Select * from tbl_Project_Details", conn);

            DbDataReader Preader = getData.ExecuteReader();

            while (Preader.Read())
            {
                InsertProjectDtls(Convert.ToString(Preader["fld_Project_id"]), Convert.ToString(Preader["fld_Project_Name"]), Mold, Convert.ToString(Preader["fld_customer"]), Convert.ToString(Preader["fld_PM"]), Convert.ToString(Preader["fld_start_date"]), Convert.ToString(Preader["fld_additional_notes"]));
            }

            // The reader is closed first, then both connections, so the next caller's state checks
            // reopen them.
            Preader.Close();
            con.Close();
            conn.Close();
        }
    }
}
