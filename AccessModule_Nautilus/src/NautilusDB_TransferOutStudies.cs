/*
 * Copies rows that belong to one study, one experiment or one mold from the database reached
 * through con into the same-named tables on the database reached through conn, with one table per
 * method. Every method except TransferOut_readExperimentHeader follows the same path. It opens con
 * if closed, runs a parameterized SELECT whose reader is stored in the shared readDtls field, and
 * opens conn if closed. For each source row it builds a new INSERT whose parameters take that
 * row's column values, then closes conn and the reader. con stays open after each call, while conn
 * is closed and the next call reopens it. No method checks the destination first, so calling one
 * twice for the same id inserts the rows a second time.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        /// <summary>
        /// Copies the pressure drop rows for one study id. The SELECT filters on the argument, but
        /// the inserted id comes from each row's own fld6StepProcessStudyId, which equals the
        /// argument because of that filter: with study 7 and three matching rows, three INSERTs run
        /// and each carries 7. If no row matches, the loop body never runs and conn is opened and
        /// closed without any insert.
        /// </summary>
        public void TransferOut_PressureDropStudy(int sixstepprocessstudyid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            // The OLE DB provider binds parameters by position, not by name, so each
            // Parameters.Add must come in the same order as its placeholder appears in the SQL
            // text; this command has only one.
            OleDbCommand readcmd = new OleDbCommand("Select * from tblPressureDropStudy where fld6StepProcessStudyId = @fld6StepProcessStudyId", con); // Create Sql Command

            readcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;

            // The reader is kept in the shared readDtls field rather than in a local, so any later
            // call that assigns readDtls replaces this reference; the reader stays open on con
            // until the Close at the end of the method.
            readDtls = readcmd.ExecuteReader(); // Read data from Access

            // conn is opened after the reader exists and stays open for the whole loop, so all
            // inserts of this call share one connection.
            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                // A fresh command is built for every source row, and no transaction wraps the
                // inserts, so rows inserted before a failing one remain in the destination.
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblPressureDropStudy(fld6StepProcessStudyId,fldNozzleLength,fldOrificeDiameter,fldMaxPressureAvailable,fldMaxPressureAvailableUnit,fldFlowArea,fldPeakPressure,fldComments) " +
                   "VALUES(@fld6StepProcessStudyId,@fldNozzleLength,@fldOrificeDiameter,@fldMaxPressureAvailable,@fldMaxPressureAvailableUnit,@fldFlowArea,@fldPeakPressure,@fldComments)", conn);

                // Parameters are added in the same order as the INSERT's column list, which the
                // positional binding relies on; adding a column means inserting its parameter at
                // the matching position. A database NULL read from the source arrives as
                // DBNull.Value and is written as NULL.
                insertcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                // Reading a column by name throws IndexOutOfRangeException if the SELECT * result
                // has no such column, so the source table must carry every column named here.
                insertcmd.Parameters.Add("@fldNozzleLength", OleDbType.VarChar).Value = readDtls["fldNozzleLength"];
                insertcmd.Parameters.Add("@fldOrificeDiameter", OleDbType.VarChar).Value = readDtls["fldOrificeDiameter"];
                // The OleDbType given to each parameter sets how the provider sends the value, so
                // the source value must be convertible to it; here the maximum pressure goes as a
                // double while its unit goes as text.
                insertcmd.Parameters.Add("@fldMaxPressureAvailable", OleDbType.Double).Value = readDtls["fldMaxPressureAvailable"];
                insertcmd.Parameters.Add("@fldMaxPressureAvailableUnit", OleDbType.VarChar).Value = readDtls["fldMaxPressureAvailableUnit"];
                insertcmd.Parameters.Add("@fldFlowArea", OleDbType.VarChar).Value = readDtls["fldFlowArea"];
                insertcmd.Parameters.Add("@fldPeakPressure", OleDbType.Integer).Value = readDtls["fldPeakPressure"];
                insertcmd.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];
                // The insert runs at once on conn, and the affected-row count it returns is not
                // used.
                insertcmd.ExecuteNonQuery();

            }

            // conn is closed before the reader even though the reader belongs to con, so the order
            // of these two closes does not affect the read; con itself stays open for the next
            // call.
            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        /// <summary>
        /// Copies the process window header rows for one study id. Only the three listed columns
        /// are written; any other column that SELECT * returns from the source is read but not
        /// copied.
        /// </summary>
        public void TransferOut_ProcessWindowHeader(int sixstepprocessstudyid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblProcessWindowHeader where fld6StepProcessStudyId = @fld6StepProcessStudyId", con); // Create Sql Command

            readcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                // Columns are listed as index then header, and the parameters below are added in
                // that order to match the positional binding.
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblProcessWindowHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) " +
                   "VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)", conn);

                insertcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertcmd.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = readDtls["fldColIndex"];
                insertcmd.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = readDtls["fldColHeader"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        /// <summary>
        /// Copies the process window data rows for one study id, six columns per row, reopening
        /// conn because the previous copy method closed it.
        /// </summary>
        public void TransferOut_ProcessWindowData(int sixstepprocessstudyid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblProcessWindowData where fld6StepProcessStudyId = @fld6StepProcessStudyId", con); // Create Sql Command

            readcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                // fldExpNumber is copied as stored, so the destination rows keep the source
                // numbering rather than being renumbered.
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblProcessWindowData(fld6StepProcessStudyId,fldExpNumber,fldCol1Value,fldCol2Value,fldCol3Value,fldComments) " +
                   "VALUES(@fld6StepProcessStudyId,@fldExpNumber,@fldCol1Value,@fldCol2Value,@fldCol3Value,@fldComments)", conn);

                insertcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertcmd.Parameters.Add("@fldExpNumber", OleDbType.Integer).Value = readDtls["fldExpNumber"];
                // fldCol1Value through fldCol3Value are all declared as integers, and each is
                // paired with its own placeholder in the column list's order.
                insertcmd.Parameters.Add("@fldCol1Value", OleDbType.Integer).Value = readDtls["fldCol1Value"];
                insertcmd.Parameters.Add("@fldCol2Value", OleDbType.Integer).Value = readDtls["fldCol2Value"];
                insertcmd.Parameters.Add("@fldCol3Value", OleDbType.Integer).Value = readDtls["fldCol3Value"];
                insertcmd.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        /// <summary>
        /// Copies gate seal rows for one study. This is the only method here that wraps its work in
        /// a try block; an exception from the read or the inserts closes the reader and destination
        /// connection and is then passed to the caller.
        /// </summary>
        public void TransferOut_GateSealStudy(int sixstepprocessstudyid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed
            // con is opened before the try, so a failure to open it propagates without running the
            // catch; everything from building the read command to the last insert is covered.
            try
            {
                OleDbCommand readcmd = new OleDbCommand("Select * from tblGateSealStudy where fld6StepProcessStudyId = @fld6StepProcessStudyId", con); // Create Sql Command

                readcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;

                // On success the reader is closed at the end of the try; the catch below closes it
                // when a later step fails.
                readDtls = readcmd.ExecuteReader(); // Read data from Access

                if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

                #endregion

                while (readDtls.Read())
                {
                    OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblGateSealStudy(fld6StepProcessStudyId,fldTime,fldColId,fldCoName,fldColVal,fldComment) " +
                       "VALUES(@fld6StepProcessStudyId,@fldTime,@fldColId,@fldCoName,@fldColVal,@fldComment)", conn);
                    insertcmd.Parameters.AddWithValue("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                    // fldTime and fldColId are declared as doubles, unlike the integer id columns
                    // elsewhere in this file, so their values are sent as floating point numbers.
                    insertcmd.Parameters.Add("@fldTime", OleDbType.Double).Value = readDtls["fldTime"];
                    insertcmd.Parameters.Add("@fldColId", OleDbType.Double).Value = readDtls["fldColId"];
                    insertcmd.Parameters.Add("@fldCoName", OleDbType.VarChar).Value = readDtls["fldCoName"];
                    insertcmd.Parameters.Add("@fldColVal", OleDbType.VarChar).Value = readDtls["fldColVal"];
                    insertcmd.Parameters.Add("@fldComment", OleDbType.VarChar).Value = readDtls["fldComment"];
                    insertcmd.ExecuteNonQuery();

                }

                conn.Close();// Close SQL Connection
                readDtls.Close();// Close reader
            }
            catch (Exception)
            {
                // The null check covers the case where no reader has ever been assigned to the
                // field.
                if (readDtls != null) readDtls.Close();// Close reader
                conn.Close();// Close SQL Connection
                // A bare throw rethrows the original exception with its stack trace, so the caller
                // sees the failure from the read or the insert itself.
                throw;
            }
        }

        /// <summary>
        /// Copies the cooling time header rows for one study id with the same open, read, insert
        /// and close steps as the study methods above.
        /// </summary>
        public void TransferOut_CoolingTimeStudyHeader(int sixstepprocessstudyid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblCoolingTimeStudyHeader where fld6StepProcessStudyId = @fld6StepProcessStudyId", con); // Create Sql Command

            readcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                // The same two columns appear here as header then index, the reverse of the
                // process window header insert, so each method's parameter order has to follow its
                // own column list.
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblCoolingTimeStudyHeader(fld6StepProcessStudyId,fldColHeader,fldColIndex) " +
                   "VALUES(@fld6StepProcessStudyId,@fldColHeader,@fldColIndex)", conn);

                insertcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertcmd.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = readDtls["fldColHeader"];
                insertcmd.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = readDtls["fldColIndex"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        /// <summary>
        /// Copies the cooling time data rows for one study id. Each row carries its own fldRowNo
        /// and fldColNo, so a value stored at row 2, column 3 in the source is copied as one row
        /// with those same two numbers and its fldColValue sent as a double.
        /// </summary>
        public void TransferOut_CoolingTimeStudyData(int sixstepprocessstudyid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblCoolingTimeStudyData where fld6StepProcessStudyId = @fld6StepProcessStudyId", con); // Create Sql Command

            readcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblCoolingTimeStudyData(fld6StepProcessStudyId,fldRowNo,fldColNo,fldColValue,fldComments) " +
                   "VALUES(@fld6StepProcessStudyId,@fldRowNo,@fldColNo,@fldColValue,@fldComments)", conn);

                insertcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertcmd.Parameters.Add("@fldRowNo", OleDbType.Integer).Value = readDtls["fldRowNo"];
                insertcmd.Parameters.Add("@fldColNo", OleDbType.Integer).Value = readDtls["fldColNo"];
                insertcmd.Parameters.Add("@fldColValue", OleDbType.Double).Value = readDtls["fldColValue"];
                insertcmd.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        /// <summary>
        /// Copies the row count rows for one study id, which have the fewest columns of any copy
        /// here: just the id and fldRowCnt. If the source holds several rows for the study, each
        /// one is inserted.
        /// </summary>
        public void TransferOut_CoolingTimeStudyRowCount(int sixstepprocessstudyid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblCoolingTimeStudyRowCount where fld6StepProcessStudyId = @fld6StepProcessStudyId", con); // Create Sql Command

            readcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblCoolingTimeStudyRowCount(fld6StepProcessStudyId,fldRowCnt) " +
                   "VALUES(@fld6StepProcessStudyId,@fldRowCnt)", conn);

                insertcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertcmd.Parameters.Add("@fldRowCnt", OleDbType.Integer).Value = readDtls["fldRowCnt"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        
        /// <summary>
        /// Description: Read Experiment Header table
        /// </summary>
        /// <param name="MoldIDPK">Integer</param>
        /// <returns>OleDbDataReader</returns>
        public OleDbDataReader TransferOut_readExperimentHeader(int MoldIDPK)
        {
            #region Connect to Database

            // Unlike the other methods, this one copies nothing and opens only con. It returns the
            // open reader, so the caller owns it and must close it; a later call that assigns
            // readDtls does not close it.
            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            // Only expid is selected, one row per experiment header of the mold, and these values
            // are the kind of key the methods below that take an expid filter on.
            OleDbCommand readcmd = new OleDbCommand("Select expid from tblExperimentHeader where moldno=@moldno", con);

            readcmd.Parameters.Add("@moldno", OleDbType.Integer).Value = MoldIDPK; // tblMold Table - fldMoldIDPK

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            #endregion

            // The returned object is also the one stored in readDtls, so a caller that closes it
            // closes the field's reader as well.
            return readDtls;
        }
        /// <summary>
        /// Copies the experiment header rows for one mold number, including each row's expid. The
        /// copied headers therefore keep the ids that the methods taking an expid filter on.
        /// </summary>
        public void TransferOut_ExperimentHeader(int MoldNumber)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblExperimentHeader where moldno = @moldno", con); // Create Sql Command

            readcmd.Parameters.Add("@moldno", OleDbType.Integer).Value = MoldNumber; // tblMold Table - fldMoldIDPK

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblExperimentHeader(expid,moldno,expname,expdesc,dateInsert,fld_Modified_Date) " +
                   "VALUES(@expid,@moldno,@expname,@expdesc,@dateInsert,@fld_Modified_Date) ", conn);

                insertcmd.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                insertcmd.Parameters.Add("@moldno", OleDbType.Integer).Value = readDtls["moldno"];
                insertcmd.Parameters.Add("@expname", OleDbType.VarChar).Value = readDtls["expname"];
                insertcmd.Parameters.Add("@expdesc", OleDbType.VarChar).Value = readDtls["expdesc"];
                // OleDbType.Date sends the value as a date; a NULL source date arrives as
                // DBNull.Value and is written as NULL.
                insertcmd.Parameters.Add("@dateInsert", OleDbType.Date).Value = readDtls["dateInsert"];
                // fld_Modified_Date is filled from the source row's dateInsert column, so both
                // date columns of every copied header hold the insert date.
                insertcmd.Parameters.Add("@fld_Modified_Date", OleDbType.Date).Value = readDtls["dateInsert"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader
        }

        /// <summary>
        /// Copies the tblQual_Responses rows for one expid. The response id and order are copied as
        /// stored, so the order among responses is kept, and least and most are sent as doubles.
        /// </summary>
        public void TransferOut_QualResponce(int expid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblQual_Responses where expid = @expid", con); // Create Sql Command

            readcmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblQual_Responses(expid,qual_responseid,qual_responseorder,qual_responsename,least,most,qual_samplesize) " +
                   "VALUES(@expid,@qual_responseid,@qual_responseorder,@qual_responsename,@least,@most,@qual_samplesize)", conn);

                insertcmd.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                insertcmd.Parameters.Add("@qual_responseid", OleDbType.Integer).Value = readDtls["qual_responseid"];
                insertcmd.Parameters.Add("@qual_responseorder", OleDbType.Integer).Value = readDtls["qual_responseorder"];
                insertcmd.Parameters.Add("@qual_responsename", OleDbType.VarChar).Value = readDtls["qual_responsename"];
                insertcmd.Parameters.Add("@least", OleDbType.Double).Value = readDtls["least"];
                insertcmd.Parameters.Add("@most", OleDbType.Double).Value = readDtls["most"];
                insertcmd.Parameters.Add("@qual_samplesize", OleDbType.Integer).Value = readDtls["qual_samplesize"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader
        }

        /// <summary>
        /// Copies the tblDisplay rows for one expid, five columns per row.
        /// </summary>
        public void TransferOut_Display(int expid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblDisplay where expid = @expid", con); // Create Sql Command

            readcmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblDisplay(expid,fullorfractional,runs,randomize,runorder) " +
                   "VALUES(@expid,@fullorfractional,@runs,@randomize,@runorder)", conn);

                // These parameter names have no @ prefix while the SQL uses @expid and the rest.
                // Because the provider binds by position, the values still land in the right
                // columns as long as the order matches the column list.
                insertcmd.Parameters.Add("expid", OleDbType.Integer).Value = readDtls["expid"];
                insertcmd.Parameters.Add("fullorfractional", OleDbType.VarChar).Value = readDtls["fullorfractional"];
                insertcmd.Parameters.Add("runs", OleDbType.Integer).Value = readDtls["runs"];
                insertcmd.Parameters.Add("randomize", OleDbType.VarChar).Value = readDtls["randomize"];
                insertcmd.Parameters.Add("runorder", OleDbType.VarChar).Value = readDtls["runorder"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader
        }

        /// <summary>
        /// Copies the tblFactors rows for one expid, nine columns per row. factorid and factororder
        /// are copied unchanged, so the factors keep their order in the destination, and factorhi,
        /// factorlo and precisionvalue go as doubles.
        /// </summary>
        public void TransferOut_Factors(int expid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblFactors where expid = @expid", con); // Create Sql Command

            readcmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblFactors(expid,factorid,factororder,factorname,unitvalue,factorhi,factorlo,ease,precisionvalue) " +
                   "VALUES(@expid,@factorid,@factororder,@factorname,@unitvalue,@factorhi,@factorlo,@ease,@precisionvalue)", conn);

                insertcmd.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                insertcmd.Parameters.Add("@factorid", OleDbType.Integer).Value = readDtls["factorid"];
                insertcmd.Parameters.Add("@factororder", OleDbType.Integer).Value = readDtls["factororder"];
                insertcmd.Parameters.Add("@factorname", OleDbType.VarChar).Value = readDtls["factorname"];
                insertcmd.Parameters.Add("@unitvalue", OleDbType.VarChar).Value = readDtls["unitvalue"];
                insertcmd.Parameters.Add("@factorhi", OleDbType.Double).Value = readDtls["factorhi"];
                insertcmd.Parameters.Add("@factorlo", OleDbType.Double).Value = readDtls["factorlo"];
                insertcmd.Parameters.Add("@ease", OleDbType.VarChar).Value = readDtls["ease"];
                insertcmd.Parameters.Add("@precisionvalue", OleDbType.Double).Value = readDtls["precisionvalue"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        /// <summary>
        /// Copies the tblQualdata rows for one expid. qual_responseid, sample and run_number are
        /// copied as stored, so each row's qual_responseid still matches the response rows that
        /// TransferOut_QualResponce copies for the same expid.
        /// </summary>
        public void TransferOut_QualData(int expid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblQualdata where expid = @expid", con); // Create Sql Command

            readcmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblQualdata(expid,qual_responseid,sample,qualvalue,run_number) " +
                   "VALUES(@expid,@qual_responseid,@sample,@qualvalue,@run_number)", conn);

                insertcmd.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                insertcmd.Parameters.Add("@qual_responseid", OleDbType.Integer).Value = readDtls["qual_responseid"];
                insertcmd.Parameters.Add("@sample", OleDbType.Integer).Value = readDtls["sample"];
                insertcmd.Parameters.Add("@qualvalue", OleDbType.Double).Value = readDtls["qualvalue"];
                insertcmd.Parameters.Add("@run_number", OleDbType.Integer).Value = readDtls["run_number"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        /// <summary>
        /// Copies the tblQuantdata rows for one expid. It keeps quant_responseid as stored, so the
        /// rows still match those TransferOut_QuantResponces copies for the same expid.
        /// </summary>
        public void TransferOut_QuantData(int expid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblQuantdata where expid = @expid", con); // Create Sql Command

            readcmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblQuantdata(expid,quant_responseid,sample,quantvalue,run_number) " +
                   "VALUES(@expid,@quant_responseid,@sample,@quantvalue,@run_number)", conn);

                insertcmd.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                insertcmd.Parameters.Add("@quant_responseid", OleDbType.Integer).Value = readDtls["quant_responseid"];
                insertcmd.Parameters.Add("@sample", OleDbType.Integer).Value = readDtls["sample"];
                insertcmd.Parameters.Add("@quantvalue", OleDbType.Double).Value = readDtls["quantvalue"];
                insertcmd.Parameters.Add("@run_number", OleDbType.Integer).Value = readDtls["run_number"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        /// <summary>
        /// Copies the tblQuant_Responses rows for one expid. nom, plustol and minustol are sent as
        /// doubles and quant_samplesize as an integer.
        /// </summary>
        public void TransferOut_QuantResponces(int expid)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            OleDbCommand readcmd = new OleDbCommand("Select * from tblQuant_Responses where expid = @expid", con); // Create Sql Command

            readcmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblQuant_Responses(expid,quant_responseid,quant_responseorder,quant_responsename,nom,plustol,minustol,quant_samplesize) " +
                   "VALUES(@expid,@quant_responseid,@quant_responseorder,@quant_responsename,@nom,@plustol,@minustol,@quant_samplesize)", conn);

                insertcmd.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                insertcmd.Parameters.Add("@quant_responseid", OleDbType.Integer).Value = readDtls["quant_responseid"];
                insertcmd.Parameters.Add("@quant_responseorder", OleDbType.Integer).Value = readDtls["quant_responseorder"];
                insertcmd.Parameters.Add("@quant_responsename", OleDbType.VarChar).Value = readDtls["quant_responsename"];
                insertcmd.Parameters.Add("@nom", OleDbType.Double).Value = readDtls["nom"];
                insertcmd.Parameters.Add("@plustol", OleDbType.Double).Value = readDtls["plustol"];
                insertcmd.Parameters.Add("@minustol", OleDbType.Double).Value = readDtls["minustol"];
                insertcmd.Parameters.Add("@quant_samplesize", OleDbType.Integer).Value = readDtls["quant_samplesize"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader

        }

        #region MoldQualificationChecklist
        /// <summary>
        /// Copies the checklist rows of one mold whose fldType is "D"; rows of any other type are
        /// left out. Since fldType is copied unchanged, every inserted row also has type "D".
        /// </summary>
        public void TransferOut_MoldQualificationChecklist(int MoldNumber)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            // The literal is joined into the SQL text inside single quotes rather than bound,
            // which leaves @fldMoldID as the only positional parameter of the read command.
            String DFlag = "D";
            OleDbCommand readcmd = new OleDbCommand("Select * from tblMoldQualChecklist where fldMoldID = @fldMoldID AND fldType = '" + DFlag + "'", con); // Create Sql Command

            readcmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber; // tblMold Table - fldMoldIDPK

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblMoldQualChecklist(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
                   "VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);

                // The mold id comes from the source row, which equals the argument because of the
                // filter above.
                insertcmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                insertcmd.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                insertcmd.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                insertcmd.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                insertcmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                insertcmd.ExecuteNonQuery();

            }

            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader
        }

        #endregion


        #region MoldInspectionChecklist
        /// <summary>
        /// Follows the same steps as TransferOut_MoldQualificationChecklist against
        /// tblMoldInspectionChecklist, with the same fldType filter and the same five columns in
        /// the same order.
        /// </summary>
        public void TransferOut_MoldInspectionChecklist(int MoldNumber)
        {
            #region Connect to Database

            if (con.State == ConnectionState.Closed) con.Open(); //Connect to the database if it is closed

            String DFlag = "D";
            OleDbCommand readcmd = new OleDbCommand("Select * from tblMoldInspectionChecklist where fldMoldID = @fldMoldID AND fldType = '" + DFlag + "'", con); // Create Sql Command

            readcmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldNumber; // tblMold Table - fldMoldIDPK

            readDtls = readcmd.ExecuteReader(); // Read data from Access

            if (conn.State == ConnectionState.Closed) conn.Open(); //Connect to the database if it is closed

            #endregion

            while (readDtls.Read())
            {
                OleDbCommand insertcmd = new OleDbCommand("INSERT INTO tblMoldInspectionChecklist(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
                   "VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", conn);

                insertcmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                insertcmd.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                insertcmd.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                insertcmd.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                insertcmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                insertcmd.ExecuteNonQuery();

            }

            // con is still open when this returns, as after every method in this file.
            conn.Close();// Close SQL Connection
            readDtls.Close();// Close reader
        }
        #endregion
    }
}
