/*
 * Builds SQL commands for experiment, response, design-table and quality tables over the shared
 * connection con, opening it first whenever it is Closed. Read methods run ExecuteReader
 * themselves, park the open reader in the shared readDtls field and return it, so each read
 * replaces the previous reference. Delete, update and Select methods return unexecuted commands
 * that the caller runs and orders. The insert methods run ExecuteNonQuery at once, and
 * CheckSessionNamePresentDOE executes and closes its own reader before returning a bool.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;

namespace Query_Module
{
    public partial class Queries
    {
        #region Read Queries

        /// <summary>
        /// Selects all columns of tblQualdata rows that match all four keys at once. For example,
        /// expid 7, qual_responseid 2, sample 1 and run_number 3 return only that run's rows for
        /// that sample and response.
        /// </summary>
        public DbDataReader readQualResponseChart(int expid, int qual_responseid, int sampleId, int run_number)
        {
            // Only a Closed connection is opened here. An already open one is reused as is, which
            // lets many commands share it.
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("SELECT * FROM tblQualdata WHERE expid =  " + expid + "and qual_responseid = " + qual_responseid + " and sample=" + sampleId + " and run_number = " + run_number);
            // ExecuteReader runs the query now. The open reader is kept in readDtls and also
            // returned, so both references point at the same reader and the caller is the one that
            // must close it.
            readDtls = sel.ExecuteReader();
            return readDtls;
        }

        //This Function Read the Data of a table tblQualdata from a particular ExpId
        public DbDataReader readQualResp(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            // The ascending run_number sort makes rows arrive in run order, such as runs 1, 2, 3,
            // whatever order they were stored in.
            sel = Get_Command("SELECT * FROM tblQualdata WHERE expid =  " + expid + " ORDER BY run_number asc");
            readDtls = sel.ExecuteReader();
            return readDtls;
        }

        //This Function Read the Data of a table tblQuantdata from a particular ExpId
        public DbDataReader readQuantResp(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            // This applies the same run ordering as readQualResp to the quantitative rows in
            // tblQuantdata.
            sel = Get_Command("SELECT * FROM tblQuantdata WHERE expid =  " + expid + " ORDER BY run_number asc");
            readDtls = sel.ExecuteReader();
            return readDtls;
        }

        //This Function reads the specific tblDisplay details
        public DbDataReader readSpecificDisplayDtls(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            // There is no ORDER BY, so several tblDisplay rows for one expid come back in the
            // database's own order.
            sel = Get_Command("SELECT * FROM tblDisplay WHERE expid =  " + expid);
            readDtls = sel.ExecuteReader();
            return readDtls;
        }

        #endregion

        #region Delete Queries

        /// <summary>
        /// Delete and update methods build their statement and return it without executing it. The
        /// caller runs it, for example with ExecuteNonQuery, so opening the connection first lets
        /// the command run right away.
        /// </summary>
        public DbCommand deleteQuantdata(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            // expid is an int, so the text is always a plain number such as 12 or -1. An expid
            // with no rows deletes zero rows.
            sel = Get_Command("DELETE FROM tblQuantdata WHERE expid = " + expid);
            return sel;
        }

        public DbCommand deleteQualdata(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("DELETE FROM tblQualdata WHERE expid = " + expid);
            return sel;
        }

        public DbCommand deleteExperimentHeader(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            // Each single-argument delete targets one table by expid. Removing an experiment fully
            // takes the commands for tblQuantdata, tblQualdata, tblExperimentHeader, tblFactors,
            // tblDisplay and both response tables, run in whatever order the caller picks.
            sel = Get_Command("DELETE FROM tblExperimentHeader WHERE expid = " + expid);
            return sel;
        }

        public DbCommand deleteFactors(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("DELETE FROM tblFactors WHERE expid = " + expid);
            return sel;
        }

        public DbCommand deleteDisplay(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("DELETE FROM tblDisplay WHERE expid = " + expid);
            return sel;
        }

        public DbCommand deleteQual_Responses(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("DELETE FROM tblQual_Responses WHERE expid = " + expid);
            // This clears only the response definitions. The measured rows live in tblQualdata and
            // need deleteQualdata.
            return sel;
        }

        public DbCommand deleteQuant_Responses(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("DELETE FROM tblQuant_Responses WHERE expid = " + expid);
            return sel;
        }

        /// <summary>
        /// This is the narrowest of the three deleteQuantdata overloads: expid alone clears the
        /// experiment, quant_responseid limits the delete to one response, and sample limits it
        /// further. For example, (4, 2, 1) deletes only sample 1 of response 2 in experiment 4.
        /// </summary>
        public DbCommand deleteQuantdata(int expid, int quant_responseid, int sample)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd;
            cmd = Get_Command("DELETE FROM tblQuantdata WHERE expid = " + expid + "AND quant_responseid =" + quant_responseid + "AND sample =" + sample);
            return cmd;
        }
        public DbCommand deleteQuantdata(int expid, int quant_responseid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd;
            // This two-argument overload removes every sample of one response in one experiment.
            cmd = Get_Command("DELETE FROM tblQuantdata WHERE expid = " + expid + "AND quant_responseid =" + quant_responseid);
            return cmd;
        }
        /// <summary>
        /// Relabels the tblQuantdata rows of one response. For example, (4, 3, 2) turns response 3
        /// of experiment 4 into response 2. The new id is bound as an Int32 parameter while expid
        /// and the old id are concatenated. Rows that already hold the new id are left as they are,
        /// so both sets then share it.
        /// </summary>
        public DbCommand updateQuantData(int expid, int old_quantRespId, int new_quantRespId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("UPDATE tblQuantdata SET quant_responseid = @new_quantRespId WHERE expid=" + expid + "AND quant_responseid=" + old_quantRespId);
            Set_Parameter(cmd, "@new_quantRespId", new_quantRespId, DbType.Int32);
            return cmd;
        }
        /// <summary>
        /// Removes one response definition from tblQuant_Responses. Its data rows in tblQuantdata
        /// stay unless deleteQuantdata is run as well.
        /// </summary>
        public DbCommand deleteQuant_Responses(int expid, int quant_responseid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("DELETE FROM tblQuant_Responses WHERE expid = " + expid + "AND quant_responseid =" + quant_responseid);
            return sel;
        }

        /// <summary>
        /// Unlike updateQuantData, this writes the new id into both quant_responseid and
        /// quant_responseorder from one parameter. After (4, 3, 2) the response row has id 2 and
        /// order 2.
        /// </summary>
        public DbCommand updateQuant_Response(int expid, int old_quantRespId, int new_quantRespId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("UPDATE tblQuant_Responses SET quant_responseid = @new_quantRespId, quant_responseorder=@new_quantRespId WHERE expid=" + expid + "AND quant_responseid=" + old_quantRespId);
            Set_Parameter(cmd, "@new_quantRespId", new_quantRespId, DbType.Int32);
            return cmd;
        }
        /// <summary>
        /// This is the qualitative counterpart of the three-argument deleteQuantdata, with the same
        /// narrowing by response and then sample, applied to tblQualdata.
        /// </summary>
        public DbCommand deleteQualdata(int expid, int qual_responseid, int sample)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd;
            cmd = Get_Command("DELETE FROM tblQualdata WHERE expid = " + expid + "AND qual_responseid =" + qual_responseid + "AND sample =" + sample);
            return cmd;
        }
        public DbCommand deleteQualdata(int expid, int qual_responseid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd;
            cmd = Get_Command("DELETE FROM tblQualdata WHERE expid = " + expid + "AND qual_responseid =" + qual_responseid);
            return cmd;
        }
        /// <summary>
        /// This is the qualitative counterpart of updateQuantData: only qual_responseid changes in
        /// tblQualdata.
        /// </summary>
        public DbCommand updateQualData(int expid, int old_qualRespId, int new_qualRespId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("UPDATE tblQualdata SET qual_responseid = @new_qualRespId WHERE expid=" + expid + "AND qual_responseid=" + old_qualRespId);
            Set_Parameter(cmd, "@new_qualRespId", new_qualRespId, DbType.Int32);
            return cmd;
        }
        /// <summary>
        /// Removes one qualitative response definition. Its tblQualdata rows need the matching
        /// deleteQualdata call.
        /// </summary>
        public DbCommand deleteQual_Responses(int expid, int qual_responseid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("DELETE FROM tblQual_Responses WHERE expid = " + expid + "AND qual_responseid =" + qual_responseid);
            return sel;
        }

        /// <summary>
        /// Sets qual_responseid and qual_responseorder to the same new value, as
        /// updateQuant_Response does for quantitative responses.
        /// </summary>
        public DbCommand updateQual_Response(int expid, int old_qualRespId, int new_qualRespId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("UPDATE tblQual_Responses SET qual_responseid = @new_qualRespId, qual_responseorder=@new_qualRespId WHERE expid=" + expid + "AND qual_responseid=" + old_qualRespId);
            Set_Parameter(cmd, "@new_qualRespId", new_qualRespId, DbType.Int32);
            return cmd;
        }
        #endregion

        /// <summary>
        /// Overwrites moldno, expname, expdesc and dateInsert of the header row with this expid and
        /// returns the command unexecuted. If no row has that expid, nothing changes when it runs.
        /// </summary>
        public DbCommand UpdateExperiment(int expid,int moldno,string expname,string expdesc,DateTime dateInsert)
        {
            // Single quotes in the description become ~~, so "mold's gate" is stored as "mold~~s
            // gate", while expname is not changed this way. A null expdesc throws
            // NullReferenceException here, before the connection is touched.
            expdesc = expdesc.Replace("'", "~~");
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand result = Get_Command("UPDATE tblExperimentHeader SET moldno = @moldno, expname = @expname , expdesc = @expdesc, dateInsert = @dateInsert WHERE expid = " + expid);
            Set_Parameter(result, "@moldno", moldno, DbType.Int32);
            Set_Parameter(result, "@expname", expname, DbType.String);
            Set_Parameter(result, "@expdesc", expdesc, DbType.String);
            // DbType.Date describes a date-only value. How the provider treats the time of day in
            // dateInsert is up to that provider.
            Set_Parameter(result, "@dateInsert", dateInsert, DbType.Date);
            return result;
        }
        /// <summary>
        /// Returns true when tblExperimentHeader already holds at least one row with exactly this
        /// name under this mold. The same name under a different mold does not count.
        /// </summary>
        public bool CheckSessionNamePresentDOE(string SessionName, int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand result;
            // The name is bound as a parameter, so quotes in it need no escaping. MoldIDPK is an
            // int and is concatenated.
            result = Get_Command("SELECT * FROM tblExperimentHeader WHERE expname = @expname AND moldno=" + MoldIDPK);
            Set_Parameter(result, "@expname", SessionName, DbType.String);
            // The reader in readDtls is closed after the check, so the connection is free for the
            // next read.
            readDtls = result.ExecuteReader();
            // finally closes the reader on both return paths and also when Read throws.
            try
            {
                if (readDtls.Read())
                    return true;
                else
                    return false;
            }
            finally
            {
                readDtls.Close();
            }
        }

        /// <summary>
        /// Returns the unexecuted SELECT for every qualitative response row of an experiment. The
        /// caller runs it and closes the reader it gets.
        /// </summary>
        public DbCommand SelectQual_Response(int Expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand result = Get_Command("SELECT * FROM tblQual_Responses WHERE expid=" + Expid);
            return result;
        }
        /// <summary>
        /// This is the quantitative counterpart of SelectQual_Response, reading tblQuant_Responses.
        /// </summary>
        public DbCommand SelectQuant_Response(int Expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand result = Get_Command("SELECT * FROM tblQuant_Responses WHERE expid=" + Expid);
            return result;
        }
        /// <summary>
        /// Both values are bound as parameters, so a response name containing quotes is matched
        /// literally. If several rows share the name, each id is returned; if none matches, the
        /// result set is empty.
        /// </summary>
        public DbCommand SelectResponseId(int Expid, string Quant_Respname)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand result = Get_Command("SELECT quant_responseid FROM tblQuant_Responses WHERE expid = @expid AND quant_responsename = @quant_responsename");
            Set_Parameter(result, "@expid", Expid);
            Set_Parameter(result, "@quant_responsename", Quant_Respname);
            return result;
        }
        #region FullRuns2FactorTable
        /// <summary>
        /// Each method in the design-table regions opens the connection if it is closed and returns
        /// an unexecuted SELECT of one named column, or of all columns, from a fixed table. None
        /// takes arguments or filters rows.
        /// </summary>
        public DbCommand F1_FullRuns2Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            // No ORDER BY is given, so the rows of separate F1 and F2 commands line up only by the
            // order in which the database returns them.
            sel = Get_Command("SELECT F1 FROM FullRuns2Factor");
            return sel;
        }

        public DbCommand F2_FullRuns2Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2 FROM FullRuns2Factor");
            return sel;
        }

        /// <summary>
        /// F1F2 is read as a stored column of the table; nothing is computed from F1 and F2 here.
        /// </summary>
        public DbCommand F1F2_FullRuns2Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F2 FROM FullRuns2Factor");
            return sel;
        }

        /// <summary>
        /// select * returns every column of a row together in one result set, so it does not depend
        /// on several readers staying aligned. The caller's column indexes follow the table's own
        /// column layout.
        /// </summary>
        public DbCommand Select_All_FullRuns2Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("select * from FullRuns2Factor");
            return sel;
        }
        #endregion

        #region FullRuns3FactorTable
        /// <summary>
        /// The three-factor table follows the same pattern, with columns F1 to F3 and the pair
        /// columns F1F2, F2F3 and F1F3.
        /// </summary>
        public DbCommand F1_FullRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1 FROM FullRuns3Factor");
            return sel;
        }

        public DbCommand F2_FullRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2 FROM FullRuns3Factor");
            return sel;
        }

        public DbCommand F3_FullRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F3 FROM FullRuns3Factor");
            return sel;
        }

        public DbCommand F1F2_FullRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F2 FROM FullRuns3Factor");
            return sel;
        }

        public DbCommand F2F3_FullRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2F3 FROM FullRuns3Factor");
            return sel;
        }

        public DbCommand F1F3_FullRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F3 FROM FullRuns3Factor");
            return sel;
        }

        public DbCommand Select_All_FullRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("select * from FullRuns3Factor");
            return sel;
        }
        #endregion

        #region FullRuns4FactorTable
        /// <summary>
        /// The four-factor table has methods for single columns F1 to F4 and for six pair columns,
        /// plus Select_All.
        /// </summary>
        public DbCommand F1_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand F2_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand F3_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F3 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand F4_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F4 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand F1F2_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F2 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand F2F3_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2F3 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand F3F4_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F3F4 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand F1F3_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F3 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand F1F4_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F4 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand F2F4_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2F4 FROM FullRuns4Factor");
            return sel;
        }

        public DbCommand Select_All_FullRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("select * from FullRuns4Factor");
            return sel;
        }
        #endregion

        #region FullRuns5FactorTable
        /// <summary>
        /// The five-factor table has methods for single columns F1 to F5 and for all ten pair
        /// columns, from F1F2 to F4F5, plus Select_All.
        /// </summary>
        public DbCommand F1_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F2_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F3_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F3 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F4_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F4 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F5_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F5 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F1F2_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F2 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F1F3_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F3 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F1F4_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F4 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F1F5_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1F5 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F2F3_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2F3 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F2F4_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2F4 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F2F5_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2F5 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F3F4_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F3F4 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F3F5_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F3F5 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand F4F5_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F4F5 FROM FullRuns5Factor");
            return sel;
        }

        public DbCommand Select_All_FullRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("select * from FullRuns5Factor");
            return sel;
        }
        #endregion

        #region FractionalRuns2FactorTable
        /// <summary>
        /// The fractional tables have only single-column methods, F1 up to the factor count, plus
        /// Select_All, and no pair-column methods.
        /// </summary>
        public DbCommand F1_FractionalRuns2Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1 FROM FractionalRuns2Factor");
            return sel;
        }

        public DbCommand F2_FractionalRuns2Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2 FROM FractionalRuns2Factor");
            return sel;
        }

        /// <summary>
        /// Use this for a whole row at once; the single-column methods above return F1 and F2 as
        /// separate result sets.
        /// </summary>
        public DbCommand Select_All_FractionalRuns2Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("select * from FractionalRuns2Factor");
            return sel;
        }
        #endregion

        #region FractionalRuns3FactorTable
        /// <summary>
        /// The three-factor fractional table follows the same pattern, with columns F1 to F3.
        /// </summary>
        public DbCommand F1_FractionalRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1 FROM FractionalRuns3Factor");
            return sel;
        }

        public DbCommand F2_FractionalRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2 FROM FractionalRuns3Factor");
            return sel;
        }

        public DbCommand F3_FractionalRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F3 FROM FractionalRuns3Factor");
            return sel;
        }

        public DbCommand Select_All_FractionalRuns3Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("select * from FractionalRuns3Factor");
            return sel;
        }
        #endregion

        #region FractionalRuns4FactorTable
        /// <summary>
        /// The four-factor fractional table has methods for columns F1 to F4.
        /// </summary>
        public DbCommand F1_FractionalRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1 FROM FractionalRuns4Factor");
            return sel;
        }

        public DbCommand F2_FractionalRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2 FROM FractionalRuns4Factor");
            return sel;
        }

        public DbCommand F3_FractionalRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F3 FROM FractionalRuns4Factor");
            return sel;
        }

        public DbCommand F4_FractionalRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F4 FROM FractionalRuns4Factor");
            return sel;
        }

        public DbCommand Select_All_FractionalRuns4Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("select * from FractionalRuns4Factor");
            return sel;
        }
        #endregion

        #region FractionalRuns5FactorTable
        /// <summary>
        /// The five-factor fractional table has methods for columns F1 to F5.
        /// </summary>
        public DbCommand F1_FractionalRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F1 FROM FractionalRuns5Factor");
            return sel;
        }

        public DbCommand F2_FractionalRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F2 FROM FractionalRuns5Factor");
            return sel;
        }

        public DbCommand F3_FractionalRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F3 FROM FractionalRuns5Factor");
            return sel;
        }

        public DbCommand F4_FractionalRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F4 FROM FractionalRuns5Factor");
            return sel;
        }

        public DbCommand F5_FractionalRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("SELECT F5 FROM FractionalRuns5Factor");
            return sel;
        }

        public DbCommand Select_All_FractionalRuns5Factor()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand sel;
            sel = Get_Command("select * from FractionalRuns5Factor");
            return sel;
        }
        #endregion

        #region DimensionVerificationInsert
        /// <summary>
        /// Unlike the delete and update methods, every insert method in this region executes at
        /// once and returns nothing. Each row is keyed by a caller-supplied qualityId, which is
        /// written to fldQualityID in all five target tables.
        /// </summary>
        public void insertQualityIndex(int qualityId, int moldId, string sessionName, DateTime Date)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("Insert into tblQualityIndex(fldQualityID,fldMoldID,fldSessionName,fld_Session_Date) values(@fldQualityID,@fldMoldID,@fldSessionName,@date)");
            Set_Parameter(sel, "@fldQualityID", qualityId, DbType.Int32);
            Set_Parameter(sel, "@fldMoldID", moldId, DbType.Int32);
            Set_Parameter(sel, "@fldSessionName", sessionName, DbType.String);
            // The date is bound under the parameter name @date and goes into fld_Session_Date as
            // DbType.Date.
            Set_Parameter(sel, "@date", Date, DbType.Date);
            sel.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes one dimension's nominal value and its upper and lower tolerance, plus two flags.
        /// statAnalysis goes in as a Boolean, yesno goes as a string into fldPostMoldShrinkage, and
        /// dimId is a string, not an int.
        /// </summary>
        public void insertDimInfoData(string dimId, int qualityId, double nominal, double upperTOL, double lowerTOL, bool statAnalysis, string yesno)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("Insert into tblData(fldQualityID,fldDimID,fldNominal,fldUpperTOL,fldLowerTOL,fldStatisticalAnalysis,fldPostMoldShrinkage) values(@fldQualityID,@fldDimID,@fldNominal,@fldUpperTOL,@fldLowerTOL,@fldStatisticalAnalysis,@fldPostMoldShrinkage)");
            Set_Parameter(sel, "@fldQualityID", qualityId, DbType.Int32);
            Set_Parameter(sel, "@fldDimID", dimId, DbType.String);
            Set_Parameter(sel, "@fldNominal", nominal, DbType.Double);
            Set_Parameter(sel, "@fldUpperTOL", upperTOL, DbType.Double);
            Set_Parameter(sel, "@fldLowerTOL", lowerTOL, DbType.Double);
            Set_Parameter(sel, "@fldStatisticalAnalysis", statAnalysis, DbType.Boolean);
            Set_Parameter(sel, "@fldPostMoldShrinkage", yesno, DbType.String);
            sel.ExecuteNonQuery();
        }

        /// <summary>
        /// Stores one cell of a grid addressed by rowNo and colNo. For example, (5, 0, 2, 10.25)
        /// writes 10.25 at row 0, column 2 for quality 5.
        /// </summary>
        public void insertFullDimVerification(int qualityId, int rowNo, int colNo, double data)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("Insert into tblFullDimensionalVerification(fldQualityID,fldRowNumber,fldColumnNumber,fldFullDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldFullDimData)");
            Set_Parameter(sel, "@fldQualityID", qualityId, DbType.Int32);
            Set_Parameter(sel, "@fldRowNumber", rowNo, DbType.Int32);
            Set_Parameter(sel, "@fldColumnNumber", colNo, DbType.Int32);
            // NaN marks an empty cell and is stored as database NULL through DBNull.Value. Every
            // other value, including the infinities, is stored as given.
            if (!double.IsNaN(data))
            {
                Set_Parameter(sel, "@fldFullDimData", data, DbType.Double);
            }
            else
            {
                Set_Parameter(sel, "@fldFullDimData", DBNull.Value, DbType.Double);
            }
            sel.ExecuteNonQuery();
        }

        /// <summary>
        /// This uses the same row and column layout as insertFullDimVerification but writes to
        /// tblStatisticalAnalysis. Here data is bound directly, with no NaN-to-NULL step.
        /// </summary>
        public void insertStatAnalysis(int qualityId, int rowNo, int colNo, double data)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("Insert into tblStatisticalAnalysis(fldQualityID,fldRowNumber,fldColumnNumber,fldStatAnalysisData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldStatAnalysisData)");
            Set_Parameter(sel, "@fldQualityID", qualityId, DbType.Int32);
            Set_Parameter(sel, "@fldRowNumber", rowNo, DbType.Int32);
            Set_Parameter(sel, "@fldColumnNumber", colNo, DbType.Int32);
            Set_Parameter(sel, "@fldStatAnalysisData", data, DbType.Double);
            sel.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds one attribute name under a quality id. Calling it twice with the same name writes
        /// two rows unless the table itself rejects duplicates.
        /// </summary>
        public void insertAttributeInfo(int qualityId, string attrName)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand sel;
            sel = Get_Command("Insert into tblAttributeInfo(fldQualityID,fldAttrName) values(@fldQualityID,@fldAttrName)");
            Set_Parameter(sel, "@fldQualityID", qualityId, DbType.Int32);
            Set_Parameter(sel, "@fldAttrName", attrName, DbType.String);
            sel.ExecuteNonQuery();
        }
        #endregion

    }
}
