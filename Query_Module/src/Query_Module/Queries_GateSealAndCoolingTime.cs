/*
 * Builds and runs the database commands for three molding study screens and for the
 * design-of-experiments records. The study screens are hotrunner gate seal images, pack and hold
 * curves, and cooling time grids. The experiment records are headers, factors, run settings,
 * quantitative and qualitative responses, and their measured values. Every method first opens the
 * shared connection con if it is closed, then builds its command through Get_Command. Most insert,
 * update and delete methods return the prepared DbCommand unexecuted, so the caller decides when
 * to run it and in what order; saveHotGatesealStudy, insertCoolingTimeStudyData and the data half
 * of delete6Step_GateSealPackAndHold run at once. Most read methods also store their DbDataReader
 * in the shared field readDtls, and each such call replaces the reader held there without closing
 * it.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Drawing;

namespace Query_Module
{
    public partial class Queries
    {
        //Description: Save 6Step Process Design - Hotrunner Gateseal Study - Image
        public void saveHotGatesealStudy(int SixStepProcessStudyId, byte[] array, string fldComment, double fldMinx, double fldMaxx, double fldMiny, double fldMaxy)
        {
            // The connection is opened only when its state is Closed, so a connection left open by
            // an earlier call is reused as it is; the same guard starts every method below.
            if(con.State==ConnectionState.Closed)con.Open();
            // A plain INSERT of one row per call: the image bytes, a comment and four axis bounds,
            // keyed by the study id, with no check for an existing row of the same study.
            DbCommand cmd = Get_Command("insert into tblHotrunnerGatesealstudy(fld6StepProcessStudyId, fldData, fldComment,fldMinx,fldMaxx,fldMiny,fldMaxy) values (@fld6StepProcessStudyId, @fldData, @fldComment,@fldMinx,@fldMaxx,@fldMiny,@fldMaxy)");
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            // Set_Parameter returns the parameter it adds, which is what lets the size be set on
            // the blob in the next step.
            DbParameter blob = Set_Parameter(cmd, "@fldData", array, DbType.Binary);
            // The size is set to the full byte count so that the whole image is covered; array
            // must not be null here, since its Length is read.
            blob.Size = array.Length;
            
            Set_Parameter(cmd, "@fldComment", fldComment, DbType.String);

            // A bound that is NaN, recognised by its text form "NaN", is written as database NULL
            // instead of a number. For example, fldMinx = double.NaN stores NULL while fldMinx =
            // 0.5 stores 0.5; the same test repeats for the other three bounds.
            if (fldMinx.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fldMinx", DBNull.Value, DbType.Double);
            else
                Set_Parameter(cmd, "@fldMinx", fldMinx, DbType.Double);

            if (fldMaxx.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fldMaxx", DBNull.Value, DbType.Double);
            else
                Set_Parameter(cmd, "@fldMaxx", fldMaxx, DbType.Double);

            if (fldMiny.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fldMiny", DBNull.Value, DbType.Double);
            else
                Set_Parameter(cmd, "@fldMiny", fldMiny, DbType.Double);

            if (fldMaxy.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fldMaxy", DBNull.Value, DbType.Double);
            else
                Set_Parameter(cmd, "@fldMaxy", fldMaxy, DbType.Double);

            // Runs the insert immediately, unlike most save methods in this class, which return
            // their command to the caller.
            cmd.ExecuteNonQuery();
        }

        //Description: Open 6Step Process Design - Hotrunner Gateseal Study - Image
        public byte[] readHotGatesealStudy(int SixStepProcessStudyId)
        {
            // Stays null when no row matches the study, and that null is what the caller receives
            // in that case.
            byte[] chartImg = null;
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("select fldData from tblHotrunnerGatesealstudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            // ExecuteScalar yields the first column of the first row, or null when the query
            // returns no rows, so with several rows for one study only the first returned image is
            // used.
            object objReturn = cmd.ExecuteScalar();
            if (objReturn != null)
                chartImg = (byte[])cmd.ExecuteScalar();
            return chartImg;
        }

        //Description: Open 6Step Process Design - Hotrunner Gateseal Study - Comment & centroids
        public DbDataReader read6Step_HotGateSealStudyComment(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Returns the comment and the four axis bounds written by saveHotGatesealStudy; bounds
            // saved from NaN come back as NULL, so a caller tests for DBNull before reading them
            // as doubles.
            DbCommand cmd = Get_Command("select fldComment,fldMinx,fldMaxx,fldMiny,fldMaxy from tblHotrunnerGatesealstudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            // The reader is also kept in readDtls, replacing whatever reader was held there
            // before.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: Save 6Step Process Design - Pack & Hold - Header
        public DbCommand save6Step_GateSealPackAndHold_Header(int SixStepProcessStudyId, string fld_PackPressure_Units, double fld_Final_Desired_Part_Weight, string fld_Part_Weight_Units, string fld_Comments)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // One header row per call for the study: pressure units, target part weight, weight
            // units and comments; the command is returned without being executed.
            DbCommand cmd = Get_Command("INSERT INTO tbl_Pack_Hold_Header(fld6StepProcessStudyId,fld_PackPressure_Units,fld_Final_Desired_Part_Weight,fld_Part_Weight_Units,fld_Comments) VALUES(@fld6StepProcessStudyId,@fld_PackPressure_Units,@fld_Final_Desired_Part_Weight,@fld_Part_Weight_Units,@fld_Comments)");
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(cmd, "@fld_PackPressure_Units", fld_PackPressure_Units, DbType.String);
            
            // A NaN target weight is stored as NULL, using the same text test as
            // saveHotGatesealStudy.
            if (fld_Final_Desired_Part_Weight.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fld_Final_Desired_Part_Weight", DBNull.Value, DbType.Double);
            else
                Set_Parameter(cmd, "@fld_Final_Desired_Part_Weight", fld_Final_Desired_Part_Weight, DbType.Double);

            Set_Parameter(cmd, "@fld_Part_Weight_Units", fld_Part_Weight_Units, DbType.String);
            Set_Parameter(cmd, "@fld_Comments", fld_Comments, DbType.String);
            // The caller executes the command, which lets it order this header against the data
            // rows built by save6Step_GateSealPackAndHold_Data.
            return cmd;
        }

        //Description: Save 6Step Process Design - Pack & Hold - Data
        public  DbCommand save6Step_GateSealPackAndHold_Data(int SixStepProcessStudyId, double fld_Time, double fld_Part_Weight, double fld_Pack_Pressure)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // One row per measurement point of the pack and hold study, so a curve of several
            // points needs one command per point, each executed by the caller.
            DbCommand cmd = Get_Command("INSERT INTO tbl_Pack_Hold_Data(fld6StepProcessStudyId,fld_Time,fld_Part_Weight,fld_Pack_Pressure) VALUES(@fld6StepProcessStudyId,@fld_Time,@fld_Part_Weight,@fld_Pack_Pressure)");
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);

            // Time, part weight and pack pressure each become NULL when NaN, so a partly filled
            // point still keeps its known values, e.g. time 2.0 and weight NaN store 2.0 and NULL.
            if (fld_Time.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fld_Time", DBNull.Value, DbType.Double);
            else
                Set_Parameter(cmd, "@fld_Time", fld_Time, DbType.Double);

            if (fld_Part_Weight.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fld_Part_Weight", DBNull.Value, DbType.Double);
            else
                Set_Parameter(cmd, "@fld_Part_Weight", fld_Part_Weight, DbType.Double);

            if (fld_Pack_Pressure.ToString().Equals("NaN"))
                Set_Parameter(cmd, "@fld_Pack_Pressure", DBNull.Value, DbType.Double);
            else
                Set_Parameter(cmd, "@fld_Pack_Pressure", fld_Pack_Pressure, DbType.Double);

            return cmd;
        }

        //Description: Delete 6Step Process Design - Pack & Hold
        public DbCommand delete6Step_GateSealPackAndHold(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // The study's data rows are deleted right away, before the header command is even
            // built.
            DbCommand cmd = Get_Command("DELETE FROM tbl_Pack_Hold_Data WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            cmd.ExecuteNonQuery();
            // cmd is replaced by the header delete, which is returned unexecuted, so the header
            // rows remain until the caller runs it.
            cmd = Get_Command("DELETE FROM tbl_Pack_Hold_Header WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return cmd;
        }

        //Description: Delete 6Step Process Design - Pack & Hold - Header
        public DbCommand delete6Step_GateSealPackAndHold_Header(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Deletes only the header rows and is returned unexecuted; data rows for the study are
            // left untouched.
            DbCommand cmd = Get_Command("DELETE FROM tbl_Pack_Hold_Header WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return cmd;
        }

        //Description: Delete 6Step Process Design - Pack & Hold - Data
        public DbCommand delete6Step_GateSealPackAndHold_Data(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Deletes only the data rows and is returned unexecuted; the header row is left
            // untouched.
            DbCommand cmd = Get_Command("DELETE FROM tbl_Pack_Hold_Data WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return cmd;
        }

        //Description: Open 6Step Process Design - Pack & Hold - Header
        public DbDataReader read6Step_GateSealPackAndHold_Header(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Filters by a typed parameter; the reader yields every header row saved for the
            // study, in whatever order the database returns them.
            DbCommand cmd = Get_Command("SELECT * FROM tbl_Pack_Hold_Header WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId");
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: Open 6Step Process Design - Pack & Hold - Data
        public DbDataReader read6Step_GateSealPackAndHold_Data(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // There is no ORDER BY, so the points come back in database order rather than sorted
            // by fld_Time.
            DbCommand cmd = Get_Command("SELECT * FROM tbl_Pack_Hold_Data WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId");
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: Insert 6Step Process Design - CoolingTimeStudy
        public DbCommand insertCoolingTimeStudyHeader(int SixStepProcessStudyId,int ColIndex,string ColHeader)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Adds one header cell, the text at column index ColIndex of the study's cooling time
            // grid; returned unexecuted.
            DbCommand cmd = Get_Command("INSERT INTO tblCoolingTimeStudyHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)");
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(cmd, "@fldColIndex", ColIndex, DbType.Int32);
            Set_Parameter(cmd, "@fldColHeader", ColHeader, DbType.String);
            return cmd;
        }

        //Description: Update 6Step Process Design - CoolingTimeStudy
        public DbCommand updateCoolingTimeStudyHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Renames an existing column header matched by study and column index; when no such
            // row exists the update changes nothing, so new columns are added through
            // insertCoolingTimeStudyHeader.
            DbCommand cmd = Get_Command("UPDATE tblCoolingTimeStudyHeader SET fldColHeader = @fldColHeader WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId  AND fldColIndex=@fldColIndex");
            Set_Parameter(cmd, "@fldColHeader", ColHeader, DbType.String);
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(cmd, "@fldColIndex", ColIndex, DbType.Int32);
            return cmd;
        }

        //Description: Open 6Step Process Design - CoolingTimeStudy
        public DbDataReader openCoolingTimeStudyHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblCoolingTimeStudyHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            // This reader is returned directly and not stored in readDtls, so it does not replace
            // a reader held there; the caller owns and closes it.
            return cmd.ExecuteReader();
        }

        //Description: Delete 6Step Process Design - CoolingTimeStudy
        public DbCommand deleteCoolingTimeStudyHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Removes all column headers of the study at once; returned unexecuted.
            DbCommand cmd = Get_Command("DELETE FROM tblCoolingTimeStudyHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return cmd;
        }

        //Description: Insert 6Step Process Design - CoolingTimeStudy
        public  void insertCoolingTimeStudyData(int SixStepProcessStudyId, string comments,int RowNo, int ColNo, string ColValue)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Stores one grid cell at (RowNo, ColNo) together with a comments value, so the study
            // comment is written again on every cell row.
            DbCommand cmd = Get_Command("INSERT INTO tblCoolingTimeStudyData(fld6StepProcessStudyId,fldComments,fldRowNo,fldColNo,fldColValue) VALUES(@fld6StepProcessStudyId,@fldComments,@fldRowNo,@fldColNo,@fldColValue)");
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(cmd, "@fldComments", comments, DbType.String);
            Set_Parameter(cmd, "@fldRowNo", RowNo, DbType.Int32);
            Set_Parameter(cmd, "@fldColNo", ColNo, DbType.Int32);
            // The comparison text is double.NaN.ToString() in the current culture, so a cell whose
            // text matches it is stored as NULL. Any other text, e.g. "12.5", is passed with
            // DbType.Double. ColValue must not be null, since Equals is called on it.
            if(ColValue.Equals(double.NaN.ToString()))
                Set_Parameter(cmd, "@fldColValue", DBNull.Value, DbType.String);
            else
                Set_Parameter(cmd, "@fldColValue", ColValue, DbType.Double);
            // Executes at once, so saving a grid takes one round trip per cell.
            cmd.ExecuteNonQuery();
        }


        //Description: open 6Step Process Design - CoolingTimeStudy
        public DbDataReader openCoolingTimeStudyData(int SixStepProcessStudyId, int RowNo, int ColNo)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Looks up the single cell at RowNo and ColNo; the reader is empty when that cell was
            // never saved, and it is not stored in readDtls.
            DbCommand cmd = Get_Command("SELECT * FROM tblCoolingTimeStudyData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString()+ " AND fldRowNo=" + RowNo.ToString()+" AND fldColNo=" + ColNo.ToString());
            return cmd.ExecuteReader();
        }

        //Description: Delete 6Step Process Design - CoolingTimeStudy
        public DbCommand deleteCoolingTimeStudyData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Removes every cell of the study; returned unexecuted.
            DbCommand cmd = Get_Command("DELETE FROM tblCoolingTimeStudyData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return cmd;
        }

        //Description: Column count 6Step Process Design - CoolingTimeStudy
        public int GetColCntCoolingTimeStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // COUNT of fldColHeader counts the study's header rows whose text is not NULL, e.g.
            // three headers with one NULL text give 2.
            DbCommand cmd = Get_Command("SELECT COUNT(fldColHeader) FROM tblCoolingTimeStudyHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            object obj= cmd.ExecuteScalar();
            // COUNT yields a number even when no rows match, so an unknown study reaches the
            // Convert branch and returns 0.
            if (obj == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(obj);            
        }

        //Description: Insert 6Step Process Design - CoolingTimeStudy - InsertRowCount
        public  DbCommand insertRowCntCoolingTimeStudyData(int SixStepProcessStudyId, int RowCnt)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Records the grid's row count in its own table, adding one row per executed command;
            // returned unexecuted.
            DbCommand cmd = Get_Command("INSERT INTO tblCoolingTimeStudyRowCount(fld6StepProcessStudyId,fldRowCnt) VALUES(@fld6StepProcessStudyId,@fldRowCnt)");
            Set_Parameter(cmd, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(cmd, "@fldRowCnt", RowCnt, DbType.Int32);            
            return cmd;
        }

        //Description: Delete 6Step Process Design - CoolingTimeStudy - deleteRowCount
        public DbCommand deleteRowCntCoolingTimeStudyData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Clears the stored row count, returned unexecuted; since GetRowCntCoolingTimeStudy
            // reads only the first returned row, an old count left in place could be the one it
            // returns.
            DbCommand cmd = Get_Command("DELETE FROM tblCoolingTimeStudyRowCount WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return cmd;
        }

        //Description: open 6Step Process Design - CoolingTimeStudy - OpenRowCount
        public int GetRowCntCoolingTimeStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("SELECT fldRowCnt FROM tblCoolingTimeStudyRowCount WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            // With no row ExecuteScalar gives null, which Convert.ToInt32 turns into 0; a stored
            // NULL gives DBNull and also returns 0; a stored 8 returns 8.
            object obj= cmd.ExecuteScalar();
            if (obj == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(obj);            
        }

        //Description: DOE Select Mold - Create new Experiment
        public int GetCountDateExperimentHeader( DateTime date, int MoldID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Counts experiments of the mold whose dateInsert equals the given date, passed as
            // DbType.Date; a result of 0 means none of that mold were created on that date.
            DbCommand cmd = Get_Command("SELECT COUNT(dateInsert) FROM tblExperimentHeader WHERE dateInsert = @dateInsert AND moldno = @moldno");
            Set_Parameter(cmd, "@dateInsert", date, DbType.Date);
            Set_Parameter(cmd, "@moldno", MoldID, DbType.Int32);
            
            object obj = cmd.ExecuteScalar();
            if (obj == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(obj);
        }

        //Description: DOE Select Mold - Create new Experiment
        public DbCommand insertExperimentHeaders(int moldno, string expname, string expdesc, DateTime dateInsert,DateTime date_modified)
        {
            // Apostrophes in the description are stored as "~~", e.g. "Mold's run" becomes
            // "Mold~~s run", and ReadExpdescDOE returns that replaced form. expdesc must not be
            // null, since Replace is called on it, while expname is stored unchanged.
            expdesc = expdesc.Replace("'", "~~");
            if (con.State == ConnectionState.Closed) con.Open();
            // Creation and modified dates are separate parameters, and readExperimentName_by_DESC
            // sorts on fld_Modified_Date.
            DbCommand cmd = Get_Command("INSERT INTO tblExperimentHeader(moldno,expname,expdesc,dateInsert,fld_Modified_Date) VALUES(@moldno,@expname,@expdesc,@dateInsert,@fld_Modified_Date) ");
            Set_Parameter(cmd, "@moldno", moldno, DbType.Int32);
            Set_Parameter(cmd, "@expname", expname, DbType.String);
            Set_Parameter(cmd, "@expdesc", expdesc, DbType.String);
            Set_Parameter(cmd, "@dateInsert", dateInsert, DbType.Date);
            Set_Parameter(cmd, "@fld_Modified_Date", date_modified, DbType.Date);
            return cmd;
        }

        //Description: DOE Select Mold - Create New Experiment
        public  int FindMaximumExperimentId()
        {
            // The default that is returned when the table is empty, because MAX over no rows is
            // NULL.
            int expid = 1;
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("SELECT MAX(expid) FROM tblExperimentHeader");
            // With experiment ids 3 and 7, for example, the reader's single row holds 7, and that
            // is the value returned.
            DbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                if (dr[0] != DBNull.Value)
                    expid = Convert.ToInt32(dr[0]);
            }
            // The reader is closed before returning and is not kept in readDtls, unlike most
            // reader methods in this class.
            dr.Close();

            return expid;
        }

        //Description: DOE Factors
        public DbCommand insertFactors(int expid, int factororder, string factorname, string unitvalue, double factorhi, double factorlo, string ease, double precisionvalue)
        {
            // factorname and unitvalue get the same apostrophe-to-"~~" replacement as experiment
            // descriptions, so neither may be null; ease is stored unchanged.
            factorname = factorname.Replace("'", "~~");
            unitvalue = unitvalue.Replace("'", "~~");
            if (con.State == ConnectionState.Closed) con.Open();
            // One row per factor of experiment expid, with all eight values taken as given;
            // returned unexecuted.
            DbCommand cmd = Get_Command("INSERT INTO tblFactors(expid,factororder,factorname,unitvalue,factorhi,factorlo,ease,precisionvalue) VALUES(@expid,@factororder,@factorname,@unitvalue,@factorhi,@factorlo,@ease,@precisionvalue)");
            Set_Parameter(cmd, "@expid", expid, DbType.Int32);
            Set_Parameter(cmd, "@factororder", factororder, DbType.Int32);
            Set_Parameter(cmd, "@factorname", factorname, DbType.String);
            Set_Parameter(cmd, "@unitvalue", unitvalue, DbType.String);
            Set_Parameter(cmd, "@factorhi", factorhi, DbType.Double);
            Set_Parameter(cmd, "@factorlo", factorlo, DbType.Double);
            Set_Parameter(cmd, "@ease", ease, DbType.String);
            Set_Parameter(cmd, "@precisionvalue", precisionvalue, DbType.Double);
            return cmd;
        }

        //Description: DOE Factors
        public DbCommand insertFullFractFractional(int expid, string fullorfractional, int runs, string randomize, string runorder)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // One row of run settings per call for the experiment: full or fractional choice, run
            // count, randomize text and run order text, returned unexecuted.
            DbCommand cmd = Get_Command("INSERT INTO tblDisplay(expid,fullorfractional,runs,randomize,runorder) VALUES(@expid,@fullorfractional,@runs,@randomize,@runorder)");
            Set_Parameter(cmd, "expid", expid, DbType.Int32);
            Set_Parameter(cmd, "fullorfractional", fullorfractional, DbType.String);
            Set_Parameter(cmd, "runs", runs, DbType.Int32);
            Set_Parameter(cmd, "randomize", randomize, DbType.String);
            Set_Parameter(cmd, "runorder", runorder, DbType.String);
            return cmd;
        }

        //Description: DOE Response Quantitative
        public  DbCommand insertQuant_Response(int expid, int quant_responseid, int quant_responseorder, string quant_responsename, double nom, double plustol, double minustol, int quant_samplesize)
        {
            // The response name gets the same apostrophe replacement; nom, plustol and minustol
            // are stored exactly as passed.
            quant_responsename = quant_responsename.Replace("'", "~~");
            if (con.State == ConnectionState.Closed) con.Open();
            // quant_responseid is supplied by the caller; readSpecificresponseDtls sorts on it and
            // tblQuantdata rows refer to it. Returned unexecuted.
            DbCommand cmd = Get_Command("INSERT INTO tblQuant_Responses(expid,quant_responseid,quant_responseorder,quant_responsename,nom,plustol,minustol,quant_samplesize) VALUES(@expid,@quant_responseid,@quant_responseorder,@quant_responsename,@nom,@plustol,@minustol,@quant_samplesize)");
            Set_Parameter(cmd, "@expid", expid, DbType.Int32);
            Set_Parameter(cmd, "@quant_responseid", quant_responseid, DbType.Int32);
            Set_Parameter(cmd, "@quant_responseorder", quant_responseorder, DbType.Int32);
            Set_Parameter(cmd, "@quant_responsename", quant_responsename, DbType.String);
            Set_Parameter(cmd, "@nom", nom, DbType.Double);
            Set_Parameter(cmd, "@plustol", plustol, DbType.Double);
            Set_Parameter(cmd, "@minustol", minustol, DbType.Double);
            Set_Parameter(cmd, "@quant_samplesize", quant_samplesize, DbType.Int32);
            return cmd;
        }

        //Description: DOE Response Qualitative
        public DbCommand insertQual_Response(int expid, int qual_responseid, int qual_responseorder, string qual_responsename, double least, double most, int qual_samplesize)
        {
            // Qualitative response names get the same replacement; least and most are stored as
            // passed, and the command is returned unexecuted.
            qual_responsename = qual_responsename.Replace("'", "~~");
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("INSERT INTO tblQual_Responses(expid,qual_responseid,qual_responseorder,qual_responsename,least,most,qual_samplesize) VALUES(@expid,@qual_responseid,@qual_responseorder,@qual_responsename,@least,@most,@qual_samplesize)");
            Set_Parameter(cmd, "@expid", expid, DbType.Int32);
            Set_Parameter(cmd, "@qual_responseid", qual_responseid, DbType.Int32);
            Set_Parameter(cmd, "@qual_responseorder", qual_responseorder, DbType.Int32);
            Set_Parameter(cmd, "@qual_responsename", qual_responsename, DbType.String);
            Set_Parameter(cmd, "@least", least, DbType.Double);
            Set_Parameter(cmd, "@most", most, DbType.Double);
            Set_Parameter(cmd, "@qual_samplesize", qual_samplesize, DbType.Int32);
            return cmd;
        }

        //Description: DOE
        public DbDataReader ReadExpdescDOE(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Returns the stored description, which still carries "~~" where apostrophes were.
            DbCommand cmd = Get_Command("SELECT expdesc FROM tblExperimentHeader WHERE expid=" + expid.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE
        public bool CheckExpIDDOE(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Existence check: true when experiment expid has at least one quantitative response
            // row, false otherwise.
            DbCommand cmd = Get_Command("SELECT * FROM tblQuant_Responses WHERE expid=" + expid.ToString());
            // Only the first Read is used, and the reader stays open in readDtls after this method
            // returns.
            readDtls = cmd.ExecuteReader();
            if (readDtls.Read())
                return true;
            else
                return false;
        }

        //Description: DOE
        public DbCommand insertData_Response(int expid,int quant_responseid, int sample, double quantvalue,int run_number)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // One measured value per sample of a run for a quantitative response; these are the
            // rows that readQuantResp and the chart readers filter by experiment, response, sample
            // and run.
            DbCommand cmd = Get_Command("INSERT INTO tblQuantdata(expid,quant_responseid,sample,quantvalue,run_number) VALUES(@expid,@quant_responseid,@sample,@quantvalue,@run_number)");
            Set_Parameter(cmd, "@expid", expid, DbType.Int32);
            Set_Parameter(cmd, "@quant_responseid", quant_responseid, DbType.Int32);
            Set_Parameter(cmd, "@sample", sample, DbType.Int32);
            Set_Parameter(cmd, "@quantvalue", quantvalue, DbType.Double);
            Set_Parameter(cmd, "@run_number",run_number, DbType.Int32);

            return cmd;
        }

        //Description: DOE
        public DbCommand insertData_Attribute(int expid, int qual_responseid, int sample, double qualvalue, int run_number)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // The qualitative counterpart, storing qualvalue for one sample of one run in
            // tblQualdata; returned unexecuted.
            DbCommand cmd = Get_Command("INSERT INTO tblQualdata(expid,qual_responseid,sample,qualvalue,run_number) VALUES(@expid,@qual_responseid,@sample,@qualvalue,@run_number)");
            Set_Parameter(cmd, "@expid", expid, DbType.Int32);
            Set_Parameter(cmd, "@qual_responseid", qual_responseid, DbType.Int32);
            Set_Parameter(cmd, "@sample", sample, DbType.Int32);
            Set_Parameter(cmd, "@qualvalue", qualvalue, DbType.Double);
            Set_Parameter(cmd, "@run_number", run_number, DbType.Int32);
            return cmd;
        }

        //Description: DOE
        public int CountExperimentNumber()
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // COUNT over the whole header table, so this is the total across all molds, e.g. 12
            // for 12 experiment rows.
            DbCommand cmd = Get_Command("SELECT COUNT(expid) FROM tblExperimentHeader");
            int count=0;
            if(!cmd.ExecuteScalar().Equals(DBNull.Value))
                count = Convert.ToInt32(cmd.ExecuteScalar());
            return count;
        }
        
        //Description: DOE Experiment
        public DbDataReader readExperimentName(int moldno)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Lists every experiment of the mold in database order.
            DbCommand cmd = Get_Command("SELECT * FROM tblExperimentHeader WHERE moldno = " + moldno.ToString() + " ;");
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Experiment
        public DbDataReader readExperimentName_by_DESC(int moldno)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Same rows as readExperimentName, with the most recently modified experiment first.
            DbCommand cmd = Get_Command("SELECT * FROM tblExperimentHeader WHERE moldno = " + moldno.ToString() + " ORDER BY fld_Modified_Date DESC");
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Experiment
        public DbDataReader readSpecificExperimentName(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Fetches the single experiment row with this id, keeping the reader in readDtls.
            DbCommand cmd = Get_Command("SELECT * FROM tblExperimentHeader WHERE expid=" + expid.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Analysis
        public int getExperimentId(string expname, int moldno)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Finds the id by experiment name and mold. When nothing matches, ExecuteScalar gives
            // null and Convert.ToInt32 returns 0; when several rows share the name, the first
            // returned row's id is used.
            DbCommand cmd = Get_Command("SELECT expid FROM tblExperimentHeader WHERE expname = @expname AND moldno = @moldno");
            Set_Parameter(cmd, "@expname", expname, DbType.String);
            Set_Parameter(cmd, "@moldno", moldno, DbType.Int32);
            
            int expid = Convert.ToInt32(cmd.ExecuteScalar());
            return expid;
        }

        //Description: DOE Response Variable
        public DbDataReader readSpecificresponseDtls(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Sorted by quant_responseid, so responses come back in the id order that the caller
            // assigned when inserting.
            DbCommand cmd = Get_Command("SELECT * FROM tblQuant_Responses WHERE expid =  " + expid.ToString()+" order by quant_responseid");
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Attribute Response
        public DbDataReader readSpecificAttributeDtls(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // No ORDER BY here, unlike readSpecificresponseDtls, so qualitative responses arrive
            // in database order.
            DbCommand cmd = Get_Command("SELECT * FROM tblQual_Responses WHERE expid =  " + expid.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Factors
        public DbDataReader readSpecificFactorDtls(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Every factor row of the experiment, in database order.
            DbCommand cmd = Get_Command("SELECT * FROM tblFactors WHERE expid =  " + expid.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Factors
        public int readCountSpecificFactor(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Counts the experiment's factor rows by factorid; an experiment without factors gives
            // 0.
            DbCommand cmd = Get_Command("SELECT count(factorid) FROM tblFactors WHERE expid =  " + expid.ToString());
            int fldresult = 0;
            if(!cmd.ExecuteScalar().Equals(DBNull.Value))
                 fldresult= Convert.ToInt32(cmd.ExecuteScalar());
            return fldresult;             
        }

        /// <summary>
        /// Reads the run settings stored by insertFullFractFractional for experiment expid, keeping
        /// the reader in readDtls like the other readers.
        /// </summary>
        public DbDataReader readSpecificRuns(int expid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblDisplay WHERE expid =  " + expid.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Graph
        public  DbDataReader readQuantResponseChart(int expid, int quant_responseid,int sampleId,int run_number)
        {
            if(con.State==ConnectionState.Closed)con.Open();
            // Values for one sample of one run of a quantitative response.
            DbCommand cmd = Get_Command("SELECT * FROM tblQuantdata WHERE expid =  "+expid.ToString()+"and quant_responseid = "+quant_responseid.ToString()+"and sample="+sampleId.ToString()+"and run_number = "+run_number.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Graph
        public DbDataReader readQuantResp(int expid, int quant_responseid, int run_number)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // All samples of one run for the quantitative response.
            DbCommand cmd = Get_Command("SELECT * FROM tblQuantdata WHERE expid =  " + expid.ToString() + "and quant_responseid = " + quant_responseid.ToString()+ " and run_number = " +run_number.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Residuals
        public DbDataReader readQuantResp_Expid_Quantid(int expid, int quant_responseid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Every stored value of the quantitative response across all runs and samples.
            DbCommand cmd = Get_Command("SELECT * FROM tblQuantdata WHERE expid =  " + expid.ToString() + "and quant_responseid = " + quant_responseid.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Graph
        public DbDataReader readQualResp(int expid, int qual_responseid,int run_number)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Qualitative values of one run for the given response.
            DbCommand cmd = Get_Command("SELECT * FROM tblQualdata WHERE expid =  " + expid.ToString() + " and qual_responseid = " + qual_responseid.ToString()+ " and run_number= "+run_number.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Description: DOE Residuals
        public DbDataReader readQualResp_Expid_Qual_Responseid(int expid, int qual_responseid)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // Every qualitative value of the response across all runs and samples.
            DbCommand cmd = Get_Command("SELECT * FROM tblQualdata WHERE expid =  " + expid.ToString() + " and qual_responseid = " + qual_responseid.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }
    }
}
