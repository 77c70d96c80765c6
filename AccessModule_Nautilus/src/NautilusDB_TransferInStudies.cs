/*
 * Copies rows from each source table read through conn into the table of the same name written
 * through con, one table per method. Every TransferIn method follows the same steps: it opens conn
 * if it is closed, reads the whole source table into the shared readDtls field, and opens con if
 * it is closed. It then runs one parameterized INSERT per source row, closes con and the reader,
 * and leaves conn open for the next call. Because readDtls is a single shared field, these methods
 * have to run one after another and never inside each other. TransferIn_ExperimentHeader is the
 * only one that returns data, and TransferOut_updateoldExperimentHeader changes one existing row
 * on con.
 */
using System;
using ADODB;
using ADOX;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {

        /// <summary>
        /// Copies every row of tblViscocityCurve from conn to con column by column. The later
        /// TransferIn methods repeat this exact pattern with a different table and column list, so
        /// the notes in this method apply to all of them.
        /// </summary>
        public void TransferIn_ViscocityCurve()
        {
            // conn is opened only when it is closed, so a connection left open by an earlier
            // TransferIn call is reused. This method never closes conn itself.
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblViscocityCurve", conn);
            // The reader is stored in the shared readDtls field and replaces any earlier reader
            // reference. It stays open for the whole loop and is closed only at the end, so no
            // other method may use readDtls until this call returns.
            readDtls = cm1.ExecuteReader();
            // Inserts go through con, a second connection, so each write can run while the reader
            // on conn is still positioned on a row.
            if (con.State == ConnectionState.Closed)
                con.Open();
            // An empty source table skips the loop entirely: con is opened and closed again, and
            // nothing is inserted.
            while (readDtls.Read())
            {
                // A fresh command with fresh parameters is built for every row, so no values carry
                // over from the previous row.
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblViscocityCurve(fld6StepProcessStudyId,fldComments,fldInjectinSpeed,fldFillTime,fldHydraulicPressure,fldViscocity,fldShearRate,fldInjectionSpeedUnits,fldIntensificationRatio) VALUES(@fld6StepProcessStudyId,@fldComments,@fldInjectinSpeed,@fldFillTime,@fldHydraulicPressure,@fldViscocity,@fldShearRate,@fldInjectionSpeedUnits,@fldIntensificationRatio)", con);
                // OleDb binds parameters by position, not by name. The Add calls must therefore
                // stay in the same order as the placeholders in the VALUES list, or values land in
                // the wrong columns or fail a type conversion. A null source column arrives as
                // DBNull.Value and is passed on as a database null.
                cm2.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                cm2.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];
                // The reader looks columns up by name, so each string here must match a column in
                // the source table exactly. An unknown name makes the indexer throw before the
                // insert runs.
                cm2.Parameters.Add("@fldInjectinSpeed", OleDbType.Double).Value = readDtls["fldInjectinSpeed"];
                cm2.Parameters.Add("@fldFillTime", OleDbType.Double).Value = readDtls["fldFillTime"];
                cm2.Parameters.Add("@fldHydraulicPressure", OleDbType.Double).Value = readDtls["fldHydraulicPressure"];
                cm2.Parameters.Add("@fldViscocity", OleDbType.Double).Value = readDtls["fldViscocity"];
                cm2.Parameters.Add("@fldShearRate", OleDbType.Double).Value = readDtls["fldShearRate"];
                cm2.Parameters.Add("@fldInjectionSpeedUnits", OleDbType.VarChar).Value = readDtls["fldInjectionSpeedUnits"];
                cm2.Parameters.Add("@fldIntensificationRatio", OleDbType.Double).Value = readDtls["fldIntensificationRatio"];
                // Each ExecuteNonQuery runs on its own with no transaction around the loop. Rows
                // inserted before an exception therefore stay in the destination.
                cm2.ExecuteNonQuery();
            }
            // con is closed before the reader, and the order does not matter because the reader
            // belongs to conn. conn itself stays open.
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies tblCavityBalanceHeader row by row. fld6StepProcessStudyId is copied unchanged, so
        /// the new rows keep the study id values they had in the source.
        /// </summary>
        public void TransferIn_CavityBalanceHeader()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblCavityBalanceHeader", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                // Here the header text comes before the index in both the column list and the Add
                // calls. Keep the two lists in step if either changes.
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblCavityBalanceHeader(fld6StepProcessStudyId,fldColHeader,fldColIndex) VALUES(@fld6StepProcessStudyId,@fldColHeader,@fldColIndex)", con);
                cm2.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                cm2.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = readDtls["fldColHeader"];
                cm2.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = readDtls["fldColIndex"];               
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies tblCavityBalanceData, one cell value per row, with each row identified by study
        /// id, cavity number and column number taken straight from the source.
        /// </summary>
        public void TransferIn_CavityBalanceData()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblCavityBalanceData", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                // fldColValue is the only numeric payload and is sent as Double. The cavity and
                // column numbers go as Integer.
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblCavityBalanceData(fld6StepProcessStudyId,fldCavityNo,fldColNo,fldColValue,fldComments) VALUES(@fld6StepProcessStudyId,@fldCavityNo,@fldColNo,@fldColValue,@fldComments)", con);
                cm2.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                cm2.Parameters.Add("@fldCavityNo", OleDbType.Integer).Value = readDtls["fldCavityNo"];
                cm2.Parameters.Add("@fldColNo", OleDbType.Integer).Value = readDtls["fldColNo"];
                cm2.Parameters.Add("@fldColValue", OleDbType.Double).Value = readDtls["fldColValue"];
                cm2.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];               
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies tblPressureDropStudy, again carrying fld6StepProcessStudyId over without
        /// remapping.
        /// </summary>
        public void TransferIn_PressureDropStudy()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblPressureDropStudy", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblPressureDropStudy(fld6StepProcessStudyId,fldNozzleLength,fldOrificeDiameter,fldMaxPressureAvailable,fldMaxPressureAvailableUnit,fldFlowArea,fldPeakPressure,fldComments) VALUES(@fld6StepProcessStudyId,@fldNozzleLength,@fldOrificeDiameter,@fldMaxPressureAvailable,@fldMaxPressureAvailableUnit,@fldFlowArea,@fldPeakPressure,@fldComments)", con);
                cm2.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                // The parameter types follow this table's layout: nozzle length, orifice diameter
                // and flow area are sent as VarChar, while the available and peak pressures are
                // sent as Integer. A type change in the destination table needs the matching
                // OleDbType changed here.
                cm2.Parameters.Add("@fldNozzleLength", OleDbType.VarChar).Value = readDtls["fldNozzleLength"];
                cm2.Parameters.Add("@fldOrificeDiameter", OleDbType.VarChar).Value = readDtls["fldOrificeDiameter"];
                cm2.Parameters.Add("@fldMaxPressureAvailable", OleDbType.Integer).Value = readDtls["fldMaxPressureAvailable"];
                cm2.Parameters.Add("@fldMaxPressureAvailableUnit", OleDbType.VarChar).Value = readDtls["fldMaxPressureAvailableUnit"];
                cm2.Parameters.Add("@fldFlowArea", OleDbType.VarChar).Value = readDtls["fldFlowArea"];
                cm2.Parameters.Add("@fldPeakPressure", OleDbType.Integer).Value = readDtls["fldPeakPressure"];
                cm2.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];                
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }


        /// <summary>
        /// Copies tblProcessWindowHeader with the same loop as the other header tables.
        /// </summary>
        public void TransferIn_ProcessWindowHeader()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblProcessWindowHeader", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                // Unlike the cavity balance and cooling time headers, this INSERT lists
                // fldColIndex before fldColHeader. The Add calls below follow that order, which
                // positional binding requires.
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblProcessWindowHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)", con);
                cm2.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];                
                cm2.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = readDtls["fldColIndex"];
                cm2.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = readDtls["fldColHeader"];
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies tblProcessWindowData, one row per experiment number with three fixed value
        /// columns and a comment.
        /// </summary>
        public void TransferIn_ProcessWindowData()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblProcessWindowData", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblProcessWindowData(fld6StepProcessStudyId,fldExpNumber,fldCol1Value,fldCol2Value,fldCol3Value,fldComments) VALUES(@fld6StepProcessStudyId,@fldExpNumber,@fldCol1Value,@fldCol2Value,@fldCol3Value,@fldComments)", con);
                cm2.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                cm2.Parameters.Add("@fldExpNumber", OleDbType.Integer).Value = readDtls["fldExpNumber"];
                // The three value columns are all declared as Integer.
                cm2.Parameters.Add("@fldCol1Value", OleDbType.Integer).Value = readDtls["fldCol1Value"];
                cm2.Parameters.Add("@fldCol2Value", OleDbType.Integer).Value = readDtls["fldCol2Value"];
                cm2.Parameters.Add("@fldCol3Value", OleDbType.Integer).Value = readDtls["fldCol3Value"];
                cm2.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];                
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }


        /// <summary>
        /// Copies tblGateSealStudy row by row from conn to con.
        /// </summary>
        public void TransferIn_GateSealStudy()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblGateSealStudy", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                // The column names fldCoName and fldComment are used as written in both the reader
                // lookups and the INSERT, so they must exist under these spellings in both tables.
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblGateSealStudy(fld6StepProcessStudyId,fldTime,fldColId,fldCoName,fldColVal,fldComment) VALUES(@fld6StepProcessStudyId,@fldTime,@fldColId,@fldCoName,@fldColVal,@fldComment)", con);
                cm2.Parameters.AddWithValue("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                // fldTime and fldColId go as Double, while fldCoName and fldColVal go as VarChar.
                cm2.Parameters.Add("@fldTime", OleDbType.Double).Value = readDtls["fldTime"];
                cm2.Parameters.Add("@fldColId", OleDbType.Double).Value = readDtls["fldColId"];
                cm2.Parameters.Add("@fldCoName", OleDbType.VarChar).Value = readDtls["fldCoName"];
                cm2.Parameters.Add("@fldColVal", OleDbType.VarChar).Value = readDtls["fldColVal"];
                cm2.Parameters.Add("@fldComment", OleDbType.VarChar).Value = readDtls["fldComment"];                
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }


        /// <summary>
        /// Copies tblCoolingTimeStudyHeader. The header text precedes the index, as in the cavity
        /// balance header copy.
        /// </summary>
        public void TransferIn_CoolingTimeStudyHeader()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblCoolingTimeStudyHeader", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblCoolingTimeStudyHeader(fld6StepProcessStudyId,fldColHeader,fldColIndex) VALUES(@fld6StepProcessStudyId,@fldColHeader,@fldColIndex)", con);
                cm2.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                cm2.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = readDtls["fldColHeader"];
                cm2.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = readDtls["fldColIndex"];                
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies tblCoolingTimeStudyData, one cell per row, keyed by study id, row number and
        /// column number copied unchanged from the source.
        /// </summary>
        public void TransferIn_CoolingTimeStudyData()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblCoolingTimeStudyData", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblCoolingTimeStudyData(fld6StepProcessStudyId,fldRowNo,fldColNo,fldColValue,fldComments) VALUES(@fld6StepProcessStudyId,@fldRowNo,@fldColNo,@fldColValue,@fldComments)", con);
                cm2.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                cm2.Parameters.Add("@fldRowNo", OleDbType.Integer).Value = readDtls["fldRowNo"];
                cm2.Parameters.Add("@fldColNo", OleDbType.Integer).Value = readDtls["fldColNo"];
                // The cell value is the only Double. Row and column numbers are sent as Integer.
                cm2.Parameters.Add("@fldColValue", OleDbType.Double).Value = readDtls["fldColValue"];
                cm2.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];                
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }


        /// <summary>
        /// Copies tblCoolingTimeStudyRowCount, which holds just a study id and a row count per
        /// record.
        /// </summary>
        public void TransferIn_CoolingTimeStudyRowCount()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblCoolingTimeStudyRowCount", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblCoolingTimeStudyRowCount(fld6StepProcessStudyId,fldRowCnt) VALUES(@fld6StepProcessStudyId,@fldRowCnt)", con);
                cm2.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                cm2.Parameters.Add("@fldRowCnt", OleDbType.Integer).Value = readDtls["fldRowCnt"];
                
                // With only two placeholders, the two Add calls above must stay in the order study
                // id first, then row count.
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }



        /// <summary>
        /// Sets moldno on every tblExperimentHeader row in the con database whose expid equals
        /// expid_newone. If no row matches, nothing changes. moldno is added before expid because
        /// the SET placeholder comes before the WHERE placeholder and binding is positional. con is
        /// opened if needed and, unlike in the TransferIn methods, left open afterwards.
        /// </summary>
        public void TransferOut_updateoldExperimentHeader(int expid_newone, int MoldIDPK_newone)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cm2 = new OleDbCommand("UPDATE tblExperimentHeader SET moldno = @moldno WHERE expid = @expid", con);
            cm2.Parameters.Add("@moldno", OleDbType.Integer).Value = MoldIDPK_newone;
            cm2.Parameters.Add("@expid", OleDbType.Integer).Value = expid_newone;
            cm2.ExecuteNonQuery();
        }
        /// <summary>
        /// Copies tblExperimentHeader and returns an ArrayList holding one entry per copied row, in
        /// the order the source rows were read. An empty source table gives an empty list.
        /// </summary>
        public ArrayList TransferIn_ExperimentHeader()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblExperimentHeader", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();

            ArrayList all_new_expids = new ArrayList();

            while (readDtls.Read())
            {
                // The INSERT leaves out expid, so the source expid value is not carried over. The
                // destination row gets whatever expid its table supplies.
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblExperimentHeader(moldno,expname,expdesc,dateInsert,fld_Modified_Date) VALUES(@moldno,@expname,@expdesc,@dateInsert,@fld_Modified_Date) ", con);
                cm2.Parameters.Add("@moldno", OleDbType.Integer).Value = readDtls["moldno"];
                cm2.Parameters.Add("@expname", OleDbType.VarChar).Value = readDtls["expname"];
                cm2.Parameters.Add("@expdesc", OleDbType.VarChar).Value = readDtls["expdesc"];
                // Both date parameters are sent as OleDbType.Date, so the source column values
                // have to be convertible to dates.
                cm2.Parameters.Add("@dateInsert", OleDbType.Date).Value = readDtls["dateInsert"];
                cm2.Parameters.Add("@fld_Modified_Date", OleDbType.Date).Value = readDtls["dateInsert"];
                cm2.ExecuteNonQuery();

                // TransferOut_readMaxExperimentHeader is called straight after each insert, while
                // con is still open. Its return value for that row is appended, so entry n of the
                // list belongs to the n-th source row read.
                all_new_expids.Add(TransferOut_readMaxExperimentHeader());
            }
            // The reader and con are closed only after the last lookup, so every call to
            // TransferOut_readMaxExperimentHeader runs with con open.
            con.Close();
            readDtls.Close();
            // The list is returned untyped. Callers get the values exactly as
            // TransferOut_readMaxExperimentHeader returned them.
            return all_new_expids;
        }


        /// <summary>
        /// Copies tblQual_Responses. expid and qual_responseid are copied unchanged from the source
        /// rows.
        /// </summary>
        public void TransferIn_QualResponce()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblQual_Responses", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblQual_Responses(expid,qual_responseid,qual_responseorder,qual_responsename,least,most,qual_samplesize) VALUES(@expid,@qual_responseid,@qual_responseorder,@qual_responsename,@least,@most,@qual_samplesize)", con);
                cm2.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                cm2.Parameters.Add("@qual_responseid", OleDbType.Integer).Value = readDtls["qual_responseid"];
                cm2.Parameters.Add("@qual_responseorder", OleDbType.Integer).Value = readDtls["qual_responseorder"];
                cm2.Parameters.Add("@qual_responsename", OleDbType.VarChar).Value = readDtls["qual_responsename"];
                // The least and most bounds are sent as Double, and the order and sample size as
                // Integer.
                cm2.Parameters.Add("@least", OleDbType.Double).Value = readDtls["least"];
                cm2.Parameters.Add("@most", OleDbType.Double).Value = readDtls["most"];
                cm2.Parameters.Add("@qual_samplesize", OleDbType.Integer).Value = readDtls["qual_samplesize"];
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }
        /// <summary>
        /// Copies tblDisplay row by row.
        /// </summary>
        public void TransferIn_Display()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblDisplay", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblDisplay(expid,fullorfractional,runs,randomize,runorder) VALUES(@expid,@fullorfractional,@runs,@randomize,@runorder)", con);
                // These parameter names have no @ prefix, unlike the placeholders in the SQL. This
                // still lines up because OleDb matches parameters by position, so only the order
                // of the Add calls matters.
                cm2.Parameters.Add("expid", OleDbType.Integer).Value = readDtls["expid"];
                cm2.Parameters.Add("fullorfractional", OleDbType.VarChar).Value = readDtls["fullorfractional"];
                cm2.Parameters.Add("runs", OleDbType.Integer).Value = readDtls["runs"];
                cm2.Parameters.Add("randomize", OleDbType.VarChar).Value = readDtls["randomize"];
                cm2.Parameters.Add("runorder", OleDbType.VarChar).Value = readDtls["runorder"];
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies tblFactors, one row per factor of an experiment, keeping the source expid and
        /// factororder.
        /// </summary>
        public void TransferIn_Factors()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblFactors", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblFactors(expid,factororder,factorname,unitvalue,factorhi,factorlo,ease,precisionvalue) VALUES(@expid,@factororder,@factorname,@unitvalue,@factorhi,@factorlo,@ease,@precisionvalue)", con);
                cm2.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                cm2.Parameters.Add("@factororder", OleDbType.Integer).Value = readDtls["factororder"];
                cm2.Parameters.Add("@factorname", OleDbType.VarChar).Value = readDtls["factorname"];
                cm2.Parameters.Add("@unitvalue", OleDbType.VarChar).Value = readDtls["unitvalue"];
                // factorhi comes before factorlo in both the column list and the Add calls.
                // Swapping only one side would store the high and low limits in each other's
                // columns.
                cm2.Parameters.Add("@factorhi", OleDbType.Double).Value = readDtls["factorhi"];
                cm2.Parameters.Add("@factorlo", OleDbType.Double).Value = readDtls["factorlo"];
                cm2.Parameters.Add("@ease", OleDbType.VarChar).Value = readDtls["ease"];
                cm2.Parameters.Add("@precisionvalue", OleDbType.Double).Value = readDtls["precisionvalue"];
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies tblQualdata, one sample value per row, identified by expid, qual_responseid,
        /// sample and run_number from the source.
        /// </summary>
        public void TransferIn_QualData()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblQualdata", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblQualdata(expid,qual_responseid,sample,qualvalue,run_number) VALUES(@expid,@qual_responseid,@sample,@qualvalue,@run_number)", con);
                cm2.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                cm2.Parameters.Add("@qual_responseid", OleDbType.Integer).Value = readDtls["qual_responseid"];
                cm2.Parameters.Add("@sample", OleDbType.Integer).Value = readDtls["sample"];
                // qualvalue is the only Double. The identifying columns are all Integer.
                cm2.Parameters.Add("@qualvalue", OleDbType.Double).Value = readDtls["qualvalue"];
                cm2.Parameters.Add("@run_number", OleDbType.Integer).Value = readDtls["run_number"];
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies tblQuantdata with the same layout as tblQualdata, but using quant_responseid and
        /// quantvalue.
        /// </summary>
        public void TransferIn_QuantData()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblQuantdata", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblQuantdata(expid,quant_responseid,sample,quantvalue,run_number) VALUES(@expid,@quant_responseid,@sample,@quantvalue,@run_number)", con);
                cm2.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                cm2.Parameters.Add("@quant_responseid", OleDbType.Integer).Value = readDtls["quant_responseid"];
                cm2.Parameters.Add("@sample", OleDbType.Integer).Value = readDtls["sample"];
                // quantvalue is sent as Double, and the four identifying columns as Integer.
                cm2.Parameters.Add("@quantvalue", OleDbType.Double).Value = readDtls["quantvalue"];
                cm2.Parameters.Add("@run_number", OleDbType.Integer).Value = readDtls["run_number"];
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }




        /// <summary>
        /// Copies tblQuant_Responses, keeping the source expid and quant_responseid values.
        /// </summary>
        public void TransferIn_QuantResponces()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblQuant_Responses", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblQuant_Responses(expid,quant_responseid,quant_responseorder,quant_responsename,nom,plustol,minustol,quant_samplesize) VALUES(@expid,@quant_responseid,@quant_responseorder,@quant_responsename,@nom,@plustol,@minustol,@quant_samplesize)", con);
                cm2.Parameters.Add("@expid", OleDbType.Integer).Value = readDtls["expid"];
                cm2.Parameters.Add("@quant_responseid", OleDbType.Integer).Value = readDtls["quant_responseid"];
                cm2.Parameters.Add("@quant_responseorder", OleDbType.Integer).Value = readDtls["quant_responseorder"];
                cm2.Parameters.Add("@quant_responsename", OleDbType.VarChar).Value = readDtls["quant_responsename"];
                // The nominal value and the plus and minus tolerances are all sent as Double, in
                // the same order as their placeholders.
                cm2.Parameters.Add("@nom", OleDbType.Double).Value = readDtls["nom"];
                cm2.Parameters.Add("@plustol", OleDbType.Double).Value = readDtls["plustol"];
                cm2.Parameters.Add("@minustol", OleDbType.Double).Value = readDtls["minustol"];
                cm2.Parameters.Add("@quant_samplesize", OleDbType.Integer).Value = readDtls["quant_samplesize"];
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies tblMoldQualChecklist, with each row tied to a mold through fldMoldID.
        /// </summary>
        public void TransferIn_MoldQualificationChecklist()
        {
            if (conn.State == System.Data.ConnectionState.Closed)
                conn.Open();
            OleDbCommand cm1 = new OleDbCommand("Select * from tblMoldQualChecklist", conn);
            readDtls = cm1.ExecuteReader();
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                OleDbCommand cm2 = new OleDbCommand("INSERT INTO tblMoldQualChecklist(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
                // fldMoldID is copied unchanged, so the new rows refer to the same mold id values
                // as in the source.
                cm2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
                // fldDate is sent as OleDbType.Date, and the file name, description and type are
                // sent as VarChar.
                cm2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                cm2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                cm2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                cm2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
                cm2.ExecuteNonQuery();
            }
            con.Close();
            readDtls.Close();
        }
    }// main end
}
