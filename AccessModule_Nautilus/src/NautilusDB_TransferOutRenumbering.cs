/*
 * Renumbers mold, quality, experiment and factor keys in tables reached through conn, and copies
 * mold and six-step study rows from conn's tables into the same-named tables on con. The read
 * methods return current IDs as first-row scalars, open readers or ArrayLists of strings, while
 * the three Max readers query con instead of conn. Each update method rewrites the rows holding an
 * old key to a new key in a single table, so one key change needs a separate call for every table
 * that holds it. All methods share the conn and con connections and the readDtls reader field.
 * conn is opened on demand and left open, and only the TransferIn methods close con.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        #region Defects NautilusMain tblQualityIndex MoldIDPK updation
        /// <summary>
        /// Moves every tblAuxillaryTable row whose fldTableIDPK equals tableIDPK to
        /// tableIDPK_newone. The old value is written into the SQL text, while the new value is
        /// bound as a parameter. Because both are int, the written text is only digits, with a
        /// minus sign if negative. Any number of rows may match. If none match, nothing changes and
        /// nothing is thrown.
        /// </summary>
        public void TransferOut_updateAuxillaryTable(int tableIDPK_newone, int tableIDPK)
        {
            // Opens conn only when its state is Closed, and leaves it open afterwards. The other
            // methods here use the same check on conn or con.
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblAuxillaryTable SET fldTableIDPK = @fldTableIDPK WHERE fldTableIDPK = " + tableIDPK + "", conn);
            cmd.Parameters.Add("@fldTableIDPK", OleDbType.Integer).Value = tableIDPK_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns fldMoldID from the first row the query yields. There is no ORDER BY, so the
        /// provider decides which row that is. On an empty table ExecuteScalar gives null, and
        /// Convert.ToInt32 turns null into 0. A NULL fldMoldID arrives as DBNull instead, and
        /// Convert.ToInt32 throws InvalidCastException on it.
        /// </summary>
        public int TransferOut_readqualityMoldIDPKQualityIndex()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fldMoldID from tblQualityIndex", conn);

            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        #endregion

        #region Defects NautilusMain tblQualityIndex maximum QualityID
        /// <summary>
        /// Reads the highest fldQualityID through con rather than conn, so the value comes from
        /// whichever database con is attached to. MAX over an empty table yields a single NULL,
        /// which is mapped to 0. For example, IDs {2, 7} give 7, and no rows give 0.
        /// </summary>
        public int TransferOut_readMaxQualityIndex()
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand cmd1 = new OleDbCommand("Select Max(fldQualityID) from tblQualityIndex", con);

            object o1 = cmd1.ExecuteScalar();
            if (o1 == System.DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(o1);
        }
        #endregion

        #region Defects NautilusMain tblQualityIndex QualityID

        /// <summary>
        /// Returns an open reader over every fldQualityID stored for MoldIDPK, and also stores it
        /// in readDtls. The caller must read it and close it. Later methods in this class overwrite
        /// readDtls without closing the earlier reader, so the caller should rely on the returned
        /// reference.
        /// </summary>
        public OleDbDataReader TransferOut_readQualityID(int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fldQualityID from tblQualityIndex where fldMoldID=@fldMoldID", conn);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK;

            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Changes fldQualityID and fldMoldID together, but only on rows matching both old values.
        /// Rows with the same quality ID under another mold are left alone. The child-table updates
        /// below match on a single column only. For example, quality 5 under mold 2 here becomes 12
        /// under mold 9, but tblData moves every row with quality 5 to 12.
        /// </summary>
        public void TransferOut_updateQualityIndex(int qualityID_newone, int qualityID, int MoldIDPK_newone, int MoldIDPk)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQualityIndex SET fldQualityID = @fldQualityID, fldMoldID = @fldMoldID WHERE fldQualityID = " + qualityID + " AND fldMoldID = " + MoldIDPk + "", conn);

            // OleDbCommand binds parameters by position, not by @name. These two Add calls must
            // therefore follow the order of the placeholders in the SET clause. Swapping them
            // would write the mold ID into fldQualityID.
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID_newone;
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Repoints tblFullDimensionalVerification rows from qualityID to qualityID_newone. It is
        /// one of seven single-column quality-ID updates in this region with the same shape. The
        /// others cover tblAttributeData, tblAttributeInfo, tblData, tblStatisticalAnalysis,
        /// tblSampleSizes and tblPostMoldShrinkage.
        /// </summary>
        public void TransferOut_updateFullDimensionalVerification(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblFullDimensionalVerification SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Matches on fldQualityID alone, so the rows of every mold sharing that quality ID move
        /// together.
        /// </summary>
        public void TransferOut_updateAttributeData(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblAttributeData SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Same pattern as the neighbouring updates. An old ID with no rows makes ExecuteNonQuery
        /// affect zero rows without raising an error.
        /// </summary>
        public void TransferOut_updateAttributeInfo(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblAttributeInfo SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID_newone;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Unlike its neighbours, tblQualityDocument is keyed here by fldMoldID, so this call takes
        /// the old and new mold IDs rather than quality IDs.
        /// </summary>
        public void TransferOut_updateQualityDocument(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQualityDocument SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK + "", conn);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites tblData's fldQualityID. If qualityID equals qualityID_newone, the statement
        /// still runs but leaves the values as they were.
        /// </summary>
        public void TransferOut_updateData(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblData SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites tblStatisticalAnalysis's fldQualityID from the old value to the new one.
        /// </summary>
        public void TransferOut_updateStatisticalAnalysis(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblStatisticalAnalysis SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites tblSampleSizes's fldQualityID from the old value to the new one.
        /// </summary>
        public void TransferOut_updateSampleSizes(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblSampleSizes SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites tblPostMoldShrinkage's fldQualityID from the old value to the new one, the last
        /// of the seven quality-ID child updates.
        /// </summary>
        public void TransferOut_updatePostMoldShrinkage(int qualityID_newone, int qualityID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblPostMoldShrinkage SET fldQualityID = @fldQualityID WHERE fldQualityID = " + qualityID + "", conn);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityID_newone;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region Defects NautilusMain tblMoldQualChecklist & checklist Datas updation

        /// <summary>
        /// Returns the first row's fldMoldID from tblMoldQualChecklist. An empty table gives 0, and
        /// a NULL value throws, as in TransferOut_readqualityMoldIDPKQualityIndex.
        /// </summary>
        public int TransferOut_readchecklistMoldIDPKqualchecklist()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fldMoldID from tblMoldQualChecklist", conn);

            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Moves every tblMoldQualChecklist row of mold MoldIDPK to MoldIDPK_newone.
        /// </summary>
        public void TransferOut_updateMoldQualChecklist(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblMoldQualChecklist SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK + "", conn);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first row's fldMoldID from tblMoldInspectionChecklist, with the same
        /// empty-table and NULL behaviour as the other first-row reads.
        /// </summary>
        public int TransferOut_readchecklistMoldIDPKInspectionChecklist()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fldMoldID from tblMoldInspectionChecklist", conn);

            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        /// <summary>
        /// Moves every tblMoldInspectionChecklist row of the old mold ID to the new one.
        /// </summary>
        public void TransferOut_updateMoldInspectionChecklist(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblMoldInspectionChecklist SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK + "", conn);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first row's fldMoldID from tblOtherRelatedAttachmentsChecklist. An empty
        /// table gives 0, and a NULL value throws.
        /// </summary>
        public int TransferOut_readchecklistMoldIDPKotherRelatedChecklist()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fldMoldID from tblOtherRelatedAttachmentsChecklist", conn);

            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        /// <summary>
        /// Moves every tblOtherRelatedAttachmentsChecklist row of the old mold ID to the new one.
        /// </summary>
        public void TransferOut_updateOtherRelatedAttachmentsChecklist(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblOtherRelatedAttachmentsChecklist SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK + "", conn);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }

        #endregion

        #region Defects NautilusMain tblQualDocBranch MoldIDPK updation
        /// <summary>
        /// Returns the first row's fldMoldID from tblProcessSheetQualDoc. With no ORDER BY, a table
        /// holding several molds yields whichever row comes first.
        /// </summary>
        public int TransferOut_readQDMoldIDPKProcessSheetQualDoc()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fldMoldID from tblProcessSheetQualDoc", conn);

            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        /// <summary>
        /// Moves tblProcessSheetQualDoc rows from the old mold ID to the new one. The next three
        /// update methods repeat this for tblIQOQPQQualDoc, tblPPAPQualDoc and tblORAQualDoc.
        /// </summary>
        public void TransferOut_updateProcessSheetQualDoc(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblProcessSheetQualDoc SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK + "", conn);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the first row's fldMoldID from tblIQOQPQQualDoc. An empty table gives 0, and a
        /// NULL value throws.
        /// </summary>
        public int TransferOut_readQDMoldIDPKIQOQPQQualDoc()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fldMoldID from tblIQOQPQQualDoc", conn);

            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        public void TransferOut_updateIQOQPQQualDoc(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblIQOQPQQualDoc SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK + "", conn);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the first row's fldMoldID from tblPPAPQualDoc, with the same empty-table and
        /// NULL behaviour.
        /// </summary>
        public int TransferOut_readQDMoldIDPKPPAPQualDoc()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fldMoldID from tblPPAPQualDoc", conn);

            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        public void TransferOut_updatePPAPQualDoc(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblPPAPQualDoc SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK + "", conn);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the first row's fldMoldID from tblORAQualDoc, with the same empty-table and NULL
        /// behaviour.
        /// </summary>
        public int TransferOut_readQDMoldIDPKORAQualDoc()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fldMoldID from tblORAQualDoc", conn);

            return Convert.ToInt32(cmd.ExecuteScalar());
        }
        public void TransferOut_updateORAQualDoc(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblORAQualDoc SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK + "", conn);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region DOE NautilusMain tblExperimentHeader moldno updation
        /// <summary>
        /// Unlike the other first-row reads, a NULL moldno returns 0 here instead of throwing. An
        /// empty table also returns 0, because ExecuteScalar gives null and Convert.ToInt32 maps
        /// null to 0.
        /// </summary>
        public int TransferOut_readMoldIDPKExperimentheader()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select moldno from tblExperimentHeader", conn);

            object o1 = cmd.ExecuteScalar();
            if (o1 == System.DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(o1);
        }
        #endregion

        #region DOE NautilusMain tblExperimentHeader  maximum Expid
        /// <summary>
        /// Reads the highest expid through con. An empty tblExperimentHeader makes MAX return NULL,
        /// which becomes 0.
        /// </summary>
        public int TransferOut_readMaxExperimentHeader()
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand cmd1 = new OleDbCommand("Select Max(expid) from tblExperimentHeader", con);
            object o1 = cmd1.ExecuteScalar();
            if (o1 == System.DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(o1);
        }
        #endregion

        #region DOE NautilusMain expid & all table expid updation

        /// <summary>
        /// Returns an open reader over every expid of the given moldno, stored in readDtls as well.
        /// The caller must close it, as with TransferOut_readQualityID.
        /// </summary>
        public OleDbDataReader TransferOut_readexpID(int MoldIDPK_oldone)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select expid from tblExperimentHeader where moldno=@moldno", conn);
            cmd.Parameters.Add("@moldno", OleDbType.Integer).Value = MoldIDPK_oldone;
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Collects every expid of the mold as strings, so callers get "14" rather than 14 and must
        /// convert. The reader is closed before returning. An exception thrown while reading leaves
        /// it open.
        /// </summary>
        public ArrayList TransferOut_readexpID_ArrList(int MoldIDPK_oldone)
        {
            ArrayList list = new ArrayList();
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select expid from tblExperimentHeader where moldno=@moldno", conn);
            cmd.Parameters.Add("@moldno", OleDbType.Integer).Value = MoldIDPK_oldone;
            readDtls = cmd.ExecuteReader();

            while (readDtls.Read())
            {
                list.Add(readDtls["expid"].ToString());
            }
            readDtls.Close();
            return list;
        }

        /// <summary>
        /// Changes expid and moldno together on rows matching both old values. The six expid
        /// child-table updates below match on expid alone.
        /// </summary>
        public void TransferOut_updateExperimentHeader(int expid_newone, int expID, int MoldIDPK_newone, int MoldIDPk)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblExperimentHeader SET expid = @expid, moldno = @moldno WHERE expid = " + expID + " AND moldno = " + MoldIDPk + "", conn);

            // Parameters are bound in SET-clause order, @expid first and then @moldno, because
            // OleDbCommand binds by position.
            cmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid_newone;
            cmd.Parameters.Add("@moldno", OleDbType.Integer).Value = MoldIDPK_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Repoints tblQual_Responses rows from expID to expID_newone. It is one of six expid child
        /// updates, with tblDisplay, tblFactors, tblQualdata, tblQuantdata and tblQuant_Responses.
        /// </summary>
        public void TransferOut_updateQual_Responses(int expID_newone, int expID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQual_Responses SET expid = @expid WHERE expid = " + expID + "", conn);
            cmd.Parameters.Add("@expid", OleDbType.Integer).Value = expID_newone;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Rewrites tblDisplay's expid. Rows whose expid does not match are untouched.
        /// </summary>
        public void TransferOut_updateDisplay(int expID_newone, int expID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblDisplay SET expid = @expid WHERE expid = " + expID + "", conn);
            cmd.Parameters.Add("@expid", OleDbType.Integer).Value = expID_newone;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Changes only the expid column of tblFactors. The factorid values of those rows are
        /// renumbered separately by TransferOut_updateFactorID.
        /// </summary>
        public void TransferOut_updateFactors(int expID_newone, int expID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblFactors SET expid = @expid WHERE expid = " + expID + "", conn);
            cmd.Parameters.Add("@expid", OleDbType.Integer).Value = expID_newone;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Rewrites tblQualdata's expid from the old value to the new one.
        /// </summary>
        public void TransferOut_updateQualdata(int expID_newone, int expID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQualdata SET expid = @expid WHERE expid = " + expID + "", conn);
            cmd.Parameters.Add("@expid", OleDbType.Integer).Value = expID_newone;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Rewrites tblQuantdata's expid from the old value to the new one.
        /// </summary>
        public void TransferOut_updateQuantdata(int expID_newone, int expID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQuantdata SET expid = @expid WHERE expid = " + expID + "", conn);
            cmd.Parameters.Add("@expid", OleDbType.Integer).Value = expID_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites tblQuant_Responses's expid from the old value to the new one, the last of the
        /// six expid child updates.
        /// </summary>
        public void TransferOut_updateQuant_Responses(int expID_newone, int expID)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQuant_Responses SET expid = @expid WHERE expid = " + expID + "", conn);
            cmd.Parameters.Add("@expid", OleDbType.Integer).Value = expID_newone;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region FactorID
        /// <summary>
        /// Reads the highest factorid through con. The query runs twice, once to test for DBNull
        /// and once to get the value. MAX always returns one row, so the first result is never
        /// null. An empty table gives 0.
        /// </summary>
        public int TransferOut_readMaxFactorID()
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand cmd1 = new OleDbCommand("Select Max(factorid) from tblFactors", con);

            if (cmd1.ExecuteScalar().Equals(System.DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(cmd1.ExecuteScalar());
        }

        /// <summary>
        /// Reads the lowest factorid through conn, whereas the maximum comes from con, so the two
        /// can describe different databases. An empty table gives 0.
        /// </summary>
        public int TransferOut_readMinFactorID()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd1 = new OleDbCommand("Select Min(factorid) from tblFactors", conn);

            if (cmd1.ExecuteScalar().Equals(System.DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(cmd1.ExecuteScalar());
        }
        /// <summary>
        /// Returns every factorid as a string, sorted by expid. Duplicates are kept, and rows
        /// sharing an expid come back in provider order.
        /// </summary>
        public ArrayList TransferOut_readFactorID_arraylist()
        {
            ArrayList list = new ArrayList();
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select  * from tblFactors order by expid", conn);
            readDtls = cmd.ExecuteReader();
            while (readDtls.Read())
            {
                list.Add(readDtls["factorid"].ToString());
            }
            readDtls.Close();
            return list;
        }

        /// <summary>
        /// Moves rows from factorid_oldone to factorid_newone. Sequential renumbering must not land
        /// on an ID still waiting its turn. For example, with IDs {1, 2}, the step 1→2 followed by
        /// 2→3 would leave both rows at 3.
        /// </summary>
        public void TransferOut_updateFactorID(int factorid_newone, int factorid_oldone)
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd = new OleDbCommand("UPDATE tblFactors SET factorid = @factorid WHERE factorid = " + factorid_oldone + "", conn);
            cmd.Parameters.Add("@factorid", OleDbType.Integer).Value = factorid_newone;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// COUNT(factorid) counts only non-null factorid values and returns 0 rather than NULL on
        /// an empty table. For example, three rows, one with a NULL factorid, give 2.
        /// </summary>
        public int TransferOut_readCountFactorID()
        {
            if (conn.State == ConnectionState.Closed) conn.Open();
            OleDbCommand cmd1 = new OleDbCommand("Select Count(factorid) from tblFactors", conn);

            object o1 = cmd1.ExecuteScalar();
            if (o1.Equals(System.DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(o1);
        }
        #endregion

        #region Nautilus Transfer In
        /// <summary>
        /// Copies every tblMoldDatabase row read through conn into tblMoldDatabase on con, one
        /// INSERT per row. No key column is listed, so any key value is left to the target table.
        /// </summary>
        public void TransferIn_MoldDatabase(string Material_Name)
        { 
             
            OleDbCommand cmd; 
            if (conn.State == ConnectionState.Closed) conn.Open();
            cmd = new OleDbCommand("Select * from tblMoldDatabase", conn);
            readDtls = cmd.ExecuteReader();

            // The inserts use con while conn still holds the open reader, which keeps reading and
            // writing on separate connections.
            if (con.State == ConnectionState.Closed)
                con.Open();

            while (readDtls.Read())
            {
                // A new command is built for each row. Its parameters are added in the column-list
                // order because binding is positional.
                OleDbCommand cmdInsert = new OleDbCommand("INSERT INTO tblMoldDatabase(fldMoldNumber,fldMaterialIDPK,fldMachineType,fldNumberOfBases,fldCycleTime,fldMoldStackHeight,fldMoldVerticalHeight,fldMoldWidth,fldNumberOfCorePulls,fldCycleTimeUnit,fldMoldStackHeightUnit,fldMoldVerticalHeightUnit,fldMoldWidthUnit,fldHotRunnerVolume,fldReqMldOpenStroke,fldReqMldOpenStroke_Unit) VALUES(@fldMoldNumber,@fldMaterialIDPK,@fldMachineType,@fldNumberOfBases,@fldCycleTime,@fldMoldStackHeight,@fldMoldVerticalHeight,@fldMoldWidth,@fldNumberOfCorePulls,@fldCycleTimeUnit,@fldMoldStackHeightUnit,@fldMoldVerticalHeightUnit,@fldMoldWidthUnit,@fldHotRunnerVolume,@fldReqMldOpenStroke,@fldReqMldOpenStroke_Unit)", con);
                cmdInsert.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = readDtls["fldMoldNumber"];
                // Every copied row gets Material_Name in fldMaterialIDPK, replacing the value in
                // the row being read.
                cmdInsert.Parameters.Add("@fldMaterialIDPK", OleDbType.VarChar).Value = Material_Name;
                cmdInsert.Parameters.Add("@fldMachineType", OleDbType.VarChar).Value = readDtls["fldMachineType"];
                // Source values are passed as objects. A DBNull read from the row is sent on as a
                // NULL parameter value.
                cmdInsert.Parameters.Add("@fldNumberOfBases", OleDbType.Integer).Value = readDtls["fldNumberOfBases"];
                cmdInsert.Parameters.Add("@fldCycleTime", OleDbType.Double).Value = readDtls["fldCycleTime"];
                cmdInsert.Parameters.Add("@fldMoldStackHeight", OleDbType.Double).Value =  readDtls["fldMoldStackHeight"];
                cmdInsert.Parameters.Add("@fldMoldVerticalHeight", OleDbType.Double).Value = readDtls["fldMoldVerticalHeight"];
                cmdInsert.Parameters.Add("@fldMoldWidth", OleDbType.Double).Value = readDtls["fldMoldWidth"];
                cmdInsert.Parameters.Add("@fldNumberOfCorePulls", OleDbType.Double).Value = readDtls["fldNumberOfCorePulls"];
                cmdInsert.Parameters.Add("@fldCycleTimeUnit", OleDbType.VarChar).Value = readDtls["fldCycleTimeUnit"];
                cmdInsert.Parameters.Add("@fldMoldStackHeightUnit", OleDbType.VarChar).Value =  readDtls["fldMoldStackHeightUnit"];
                cmdInsert.Parameters.Add("@fldMoldVerticalHeightUnit", OleDbType.VarChar).Value = readDtls["fldMoldVerticalHeightUnit"];
                cmdInsert.Parameters.Add("@fldMoldWidthUnit", OleDbType.VarChar).Value = readDtls["fldMoldWidthUnit"];
                cmdInsert.Parameters.Add("@fldHotRunnerVolume", OleDbType.VarChar).Value = readDtls["fldHotRunnerVolume"];
                cmdInsert.Parameters.Add("@fldReqMldOpenStroke", OleDbType.VarChar).Value = readDtls["fldReqMldOpenStroke"];
                cmdInsert.Parameters.Add("@fldReqMldOpenStroke_Unit", OleDbType.VarChar).Value =  readDtls["fldReqMldOpenStroke_Unit"];
                cmdInsert.ExecuteNonQuery();
            }
            // Closes con first and then the reader, but leaves conn open. If an insert throws,
            // neither con nor the reader is closed.
            con.Close();
            readDtls.Close();
       }

        /// <summary>
        /// Copies tbl6StepProcessStudyIndex rows from conn to con, including fld6StepProcessStudyId
        /// and fldMoldIDPK, so the copies keep the same study and mold IDs.
        /// </summary>
        public void TransferIn_6StepprocessStudyindex()
        {

            OleDbCommand cmd;
            if (conn.State == ConnectionState.Closed) conn.Open();
            cmd = new OleDbCommand("Select * from tbl6StepProcessStudyIndex", conn);
            readDtls = cmd.ExecuteReader();

            if (con.State == ConnectionState.Closed)
                con.Open();

            while (readDtls.Read())
            {
                OleDbCommand cmdInsert = new OleDbCommand("INSERT INTO tbl6StepProcessStudyIndex(fld6StepProcessStudyId,fldMoldIDPK,fldSessionDate,fldSessionName,fld_Modified_Date) VALUES(@fld6StepProcessStudyId,@fldMoldIDPK,@fldSessionDate,@fldSessionName,@fld_Modified_Date)", con);
                cmdInsert.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                cmdInsert.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = readDtls["fldMoldIDPK"];
                cmdInsert.Parameters.Add("@fldSessionDate", OleDbType.Date).Value = readDtls["fldSessionDate"];
                cmdInsert.Parameters.Add("@fldSessionName", OleDbType.VarChar).Value = readDtls["fldSessionName"];
                // fld_Modified_Date is filled from the row's fldSessionDate column, so the copy's
                // modified date equals its session date.
                cmdInsert.Parameters.Add("@fld_Modified_Date", OleDbType.Date).Value = readDtls["fldSessionDate"];
                cmdInsert.ExecuteNonQuery();

            }
            // As in TransferIn_MoldDatabase, con and the reader are closed only when the loop
            // finishes without an exception.
            con.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies attachment rows with their fld6StepProcessStudyId unchanged. They therefore stay
        /// linked to the study rows that TransferIn_6StepprocessStudyindex copies under the same
        /// ID.
        /// </summary>
        public void TransferIn_6StepprocessStudyAttachments()
        {

            OleDbCommand cmd;
            if (conn.State == ConnectionState.Closed) conn.Open();
            cmd = new OleDbCommand("Select * from tbl6StepProcessStudyAttachements", conn);
            readDtls = cmd.ExecuteReader();

            if (con.State == ConnectionState.Closed)
                con.Open();

            while (readDtls.Read())
            {
                OleDbCommand cmdInsert = new OleDbCommand("INSERT INTO tbl6StepProcessStudyAttachements(fld6StepProcessStudyId,fldDate,fldFileName,fldDescription) VALUES(@fld6StepProcessStudyId,@fldDate,@fldFileName,@fldDescription)", con);
                cmdInsert.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                // fldDate and fldFileName are copied as they stand, so the copy holds the same
                // file name string as the row it was read from.
                cmdInsert.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                cmdInsert.Parameters.Add("@fldFileName", OleDbType.VarChar).Value =  readDtls["fldFileName"];
                cmdInsert.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                cmdInsert.ExecuteNonQuery();

            }
            con.Close();
            readDtls.Close();
        }

        #endregion
    }
}
