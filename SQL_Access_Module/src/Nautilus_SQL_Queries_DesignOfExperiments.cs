using System;
using System.Linq;
using System.Data.SqlClient;

namespace SQL_Access_Module
{
    public partial class Nautilus_SQL_Queries
    {
        #region InsertExperimentHeaderDtls
        /// <summary>
        /// Insert experiment header details
        /// </summary>
        public SqlCommand insertExperimentHeaders(int moldno, String expname, string expdesc, DateTime dateInsert)
        {
            // replace ' with ~~
            expdesc = expdesc.Replace("'", "~~");
            // Each single quote becomes two tildes, so O'Ring is stored as O~~Ring. Anything that
            // displays or compares these fields must account for the substitution. A null argument
            // throws here before any database work.
            expname = expname.Replace("'", "~~");


            //Check the connection state
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            //Insert query
            SqlCommand cmd = new SqlCommand("INSERT INTO tblExperimentHeader(moldno,expname,expdesc,dateInsert) " +
                                                       "VALUES(@moldno,@expname,@expdesc,@dateInsert) ", con);
            
            // parameter initilization
            cmd.Parameters.Add("@moldno", System.Data.SqlDbType.Int).Value = moldno;
            cmd.Parameters.Add("@expname", System.Data.SqlDbType.VarChar).Value = expname;
            cmd.Parameters.Add("@expdesc", System.Data.SqlDbType.VarChar).Value = expdesc;
            // SqlDbType.Date keeps only the calendar day, so the time part of dateInsert is
            // dropped.
            cmd.Parameters.Add("@dateInsert", System.Data.SqlDbType.Date).Value = dateInsert;

            return cmd;
        }
        #endregion

        #region getExperimentID
        /// <summary>
        /// To get the experimentid from the database
        /// </summary>
        /// <returns>return the experiment id</returns>
        public int FindMaximumExperimentId()
        {
            // Stays 1 when the table is empty, because MAX over no rows yields DBNull. An empty
            // table and a table whose highest expid is 1 therefore both return 1.
            int expId = 1;

            // To check whether the result is db null or not
            //  if it is not db null then convert to int
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT MAX(expid) FROM tblExperimentHeader", con);


            //To store the data 
            SqlDataReader rdrMaxExpId = cmd.ExecuteReader();
            if (rdrMaxExpId.Read())
            {
                if (!(rdrMaxExpId[0].Equals(DBNull.Value)))
                    expId = Convert.ToInt32(rdrMaxExpId[0]);
            }
            rdrMaxExpId.Close();


            return expId;
        }
        #endregion

        #region  InsertFactors
        public SqlCommand insertFactors(int expid, int factororder, String factorname, String unitvalue,
                                        double factorhi, double factorlo, String ease, double precisionvalue)
        {
            //Replace ' to by ~ since single quotes will create problems in insert and update query
            factorname = factorname.Replace("'", "~~");
            // Same substitution as the experiment header, applied to factor name and unit only.
            // ease is bound unchanged.
            unitvalue = unitvalue.Replace("'", "~~");


            // Open the connection
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            //Insert the value 
            SqlCommand cmd = new SqlCommand("INSERT INTO tblFactors(expid,factororder,factorname,unitvalue,factorhi,factorlo,ease,precisionvalue) " +
                                            "VALUES(@expid,@factororder,@factorname,@unitvalue,@factorhi,@factorlo,@ease,@precisionvalue)", con);

            //Parameter Initialization
            cmd.Parameters.Add("@expid", System.Data.SqlDbType.Int).Value = expid;
            cmd.Parameters.Add("@factororder", System.Data.SqlDbType.Int).Value = factororder;
            cmd.Parameters.Add("@factorname", System.Data.SqlDbType.VarChar).Value = factorname;
            cmd.Parameters.Add("@unitvalue", System.Data.SqlDbType.VarChar).Value = unitvalue;
            // Real is a 4-byte float, so doubles keep only about 7 significant digits. For
            // example, 12.3456789 is read back near 12.34568.
            cmd.Parameters.Add("@factorhi", System.Data.SqlDbType.Real).Value = factorhi;
            cmd.Parameters.Add("@factorlo", System.Data.SqlDbType.Real).Value = factorlo;
            cmd.Parameters.Add("@ease", System.Data.SqlDbType.VarChar).Value = ease;
            cmd.Parameters.Add("@precisionvalue", System.Data.SqlDbType.Real).Value = precisionvalue;


            return cmd;
        }
        #endregion

        #region InsertFullFractFractional
        public SqlCommand insertFullFractFractional(int expid, string fullorfractional, int runs, string randomize, string runorder)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Stores one run layout row per call. The caller executes it.
            SqlCommand cmd = new SqlCommand("INSERT INTO tblDisplay(expid,fullorfractional,runs,randomize,runorder) " +
                                             "VALUES(@expid,@fullorfractional,@runs,@randomize,@runorder)", con);

            // The names are given without the @ prefix. SqlClient adds the prefix, so they still
            // bind to @expid and the other placeholders.
            cmd.Parameters.Add("expid", System.Data.SqlDbType.Int).Value = expid;
            cmd.Parameters.Add("fullorfractional", System.Data.SqlDbType.VarChar).Value = fullorfractional;
            cmd.Parameters.Add("runs", System.Data.SqlDbType.Int).Value = runs;
            cmd.Parameters.Add("randomize", System.Data.SqlDbType.VarChar).Value = randomize;
            cmd.Parameters.Add("runorder", System.Data.SqlDbType.VarChar).Value = runorder;


            return cmd;
        }
        #endregion

        #region InsertQuantResponse
        public SqlCommand insertQuant_Response(int expid, int quant_responseid, int quant_responseorder,
                                               string quant_responsename, double nom, double plustol, double minustol,
                                               int quant_samplesize)
        {
            //  To remove quotes for insertion
            quant_responsename = quant_responsename.Replace("'", "~~");

            // To check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("INSERT INTO tblQuant_Responses(expid,quant_responseid,quant_responseorder,quant_responsename,nom,plustol,minustol,quant_samplesize) VALUES(@expid,@quant_responseid,@quant_responseorder,@quant_responsename,@nom,@plustol,@minustol,@quant_samplesize)",con);

            //Parameter Initialization
            cmd.Parameters.Add("@expid", System.Data.SqlDbType.Int).Value = expid;
            cmd.Parameters.Add("@quant_responseid", System.Data.SqlDbType.Int).Value = quant_responseid;
            cmd.Parameters.Add("@quant_responseorder", System.Data.SqlDbType.Int).Value = quant_responseorder;
            cmd.Parameters.Add("@quant_responsename", System.Data.SqlDbType.VarChar).Value = quant_responsename;
            // Nominal and tolerances are stored as 4-byte Real and lose precision beyond about 7
            // digits.
            cmd.Parameters.Add("@nom", System.Data.SqlDbType.Real).Value = nom;
            cmd.Parameters.Add("@plustol", System.Data.SqlDbType.Real).Value = plustol;
            cmd.Parameters.Add("@minustol", System.Data.SqlDbType.Real).Value = minustol;
            cmd.Parameters.Add("@quant_samplesize", System.Data.SqlDbType.Int).Value = quant_samplesize;


            return cmd;
        }
        #endregion

        #region InsertQualResponse
        public SqlCommand insertQual_Response(int expid, int qual_responseid, int qual_responseorder,
                                               string qual_responsename, double least, double most, int qual_samplesize)
        {
            // Replace '' to ~ because to avoid errors in updation and insertion
            qual_responsename = qual_responsename.Replace("'", "~~");

            // Check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("INSERT INTO tblQual_Responses(expid,qual_responseid,qual_responseorder,qual_responsename,least,most,qual_samplesize) VALUES(@expid,@qual_responseid,@qual_responseorder,@qual_responsename,@least,@most,@qual_samplesize)", con);

            // Parameter Initialization
            cmd.Parameters.Add("@expid", System.Data.SqlDbType.Int).Value = expid;
            cmd.Parameters.Add("@qual_responseid", System.Data.SqlDbType.Int).Value = qual_responseid;
            cmd.Parameters.Add("@qual_responseorder", System.Data.SqlDbType.Int).Value = qual_responseorder;
            cmd.Parameters.Add("@qual_responsename", System.Data.SqlDbType.VarChar).Value = qual_responsename;
            cmd.Parameters.Add("@least", System.Data.SqlDbType.Real).Value = least;
            cmd.Parameters.Add("@most", System.Data.SqlDbType.Real).Value = most;
            cmd.Parameters.Add("@qual_samplesize", System.Data.SqlDbType.Int).Value = qual_samplesize;


            return cmd;
        }
        #endregion

        #region Read ExpdescDOE
        public SqlDataReader ReadExpdescDOE(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT expdesc FROM tblExperimentHeader WHERE expid=" + expid, con);
            // readDtls is a shared field, and each read method overwrites it. The caller owns the
            // returned reader and must close it before issuing the next command on con.
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }
        #endregion

        #region CheckExpIDDOE
        public bool CheckExpIDDOE(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblQuant_Responses WHERE expid=" + expid, con);
            readDtls = cmd.ExecuteReader();

            // True when the experiment has at least one measured response defined. The reader is
            // closed before returning.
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
        #endregion

        #region  InsertQuantData
        public SqlCommand insertData_Response(int expid, int quant_responseid, int sample,
                                                double quantvalue, int run_number)
        {
            //To check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("INSERT INTO tblQuantdata(expid,quant_responseid,sample,quantvalue,run_number) VALUES(@expid,@quant_responseid,@sample,@quantvalue,@run_number)", con);

            // Parameter Initialization
            cmd.Parameters.Add("@expid", System.Data.SqlDbType.Int).Value = expid;
            cmd.Parameters.Add("@quant_responseid", System.Data.SqlDbType.Int).Value = quant_responseid;
            cmd.Parameters.Add("@sample", System.Data.SqlDbType.Int).Value = sample;
            // Measured values are stored as Real, about 7 significant digits.
            cmd.Parameters.Add("@quantvalue", System.Data.SqlDbType.Real).Value = quantvalue;
            cmd.Parameters.Add("@run_number", System.Data.SqlDbType.Int).Value = run_number;


            return cmd;
        }
        #endregion 

        #region  InsertQualData
        public SqlCommand insertData_Attribute(int expid, int qual_responseid, int sample,
                                                double qualvalue, int run_number)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("INSERT INTO tblQualdata(expid,qual_responseid,sample,qualvalue,run_number) VALUES(@expid,@qual_responseid,@sample,@qualvalue,@run_number)", con);

            // Parameter Initialization
            cmd.Parameters.Add("@expid", System.Data.SqlDbType.Int).Value = expid;
            cmd.Parameters.Add("@qual_responseid", System.Data.SqlDbType.Int).Value = qual_responseid;
            cmd.Parameters.Add("@sample", System.Data.SqlDbType.Int).Value = sample;
            // The attribute value is a double stored as Real.
            cmd.Parameters.Add("@qualvalue", System.Data.SqlDbType.Real).Value = qualvalue;
            cmd.Parameters.Add("@run_number", System.Data.SqlDbType.Int).Value = run_number;

            return cmd;
        }
        #endregion

        #region CountExperimentNumber
        public int CountExperimentNumber()
        {
            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT COUNT(expid) FROM tblExperimentHeader",con);

            int experimentnumber = 0;
            // COUNT never returns NULL, so an empty table gives 0 rather than DBNull.
            if (!(cmd.ExecuteScalar().Equals(DBNull.Value)))
                 experimentnumber = Convert.ToInt32(cmd.ExecuteScalar());

            return experimentnumber;
        }
        #endregion

        #region ExperimentTable Functions
            //1. ReadExperiemntName

        /// <summary>
        /// To read the experiment details from the database
        /// </summary>
        /// <returns>returns the data reader containing experiment table details</returns>
        public SqlDataReader readExperimentName(int moldno)
        {
            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblExperimentHeader WHERE moldno = " + moldno + " ;", con);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }
        //2. ReadExperimentname by timestamp
        public SqlDataReader readExperimentName_by_DESC(int moldno)
        {
            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Newest first by fld_Modified_Date. That column is not written by any method here.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblExperimentHeader WHERE moldno = " + moldno + " ORDER BY fld_Modified_Date DESC", con);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        //2.ReadSpecificexperimentname
        public SqlDataReader readSpecificExperimentName(int expid)
        {
            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblExperimentHeader WHERE expid=" + expid, con);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        //3.Get Experimentid
        public int getExperimentId(String expname,int moldno)
        {
             //Replace ' to by ~ since single quotes will create problems in insert and update query
            expname = expname.Replace("'", "~~");

            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT expid FROM tblExperimentHeader WHERE expname = @expname " +
                                                                                                    "AND moldno = " + moldno, con);
            cmd.Parameters.Add("@expname", System.Data.SqlDbType.VarChar).Value = expname;
            // ExecuteScalar returns null when no row matches, and Convert.ToInt32(null) gives 0,
            // so 0 means the name was not found for this mold. If the name is duplicated, the
            // expid of the first returned row is used.
            return Convert.ToInt32( cmd.ExecuteScalar() );
        }
        #endregion

        #region responsetable
            //1.readSpecificresponsedath
        public SqlDataReader readSpecificresponseDtls(int expid)
        {
            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Ordered by quant_responseid so readers can rely on response order. The attribute
            // query below has no ORDER BY, so its row order is not guaranteed.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblQuant_Responses WHERE expid =  " + expid + " order by quant_responseid", con);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }
            //2.readSpecificAttributedath
        public SqlDataReader readSpecificAttributeDtls(int expid)
        {
            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblQual_Responses WHERE expid =  " + expid, con);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }
        #endregion

        #region factortable
            //1.readSpecificFACTORDTLS
        public SqlDataReader readSpecificFactorDtls(int expid)
        {
            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblFactors WHERE expid =  " + expid, con);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }
        // 2.Count Specific Factor
        public int readCountSpecificFactor(int expid)
        {
            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT count(factorid) FROM tblFactors WHERE expid =  " + expid, con);
            
            int count = 0;
            // COUNT never returns NULL, so an experiment with no factors gives 0.
            if (!(cmd.ExecuteScalar().Equals(DBNull.Value)))
                 count = Convert.ToInt32(cmd.ExecuteScalar());

            return count;
        }
        #endregion

        #region runstable
            //1.readSpecificRuns
        public SqlDataReader readSpecificRuns(int expid)
        {
            // TO check whether the connection is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblDisplay WHERE expid =  " + expid, con);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }
        #endregion

        #region Quantdatatable
            //1) readquantResponseChart
        public SqlDataReader readQuantResponseChart(int expid, int quant_responseid,int sampleId,int run_number)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblQuantdata WHERE expid =  " + expid + "" +
                                            "and quant_responseid = " + quant_responseid + "and sample=" +
                                            sampleId +"and run_number = " + run_number + "",con);
                                            readDtls = cmd.ExecuteReader();

            return readDtls;
        }
        // 2.Read quantresponse
        public SqlDataReader readQuantResp(int expid, int quant_responseid,int run_number)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblQuantdata WHERE expid =  " + expid + "" +
                                            "and quant_responseid = " + quant_responseid + " and run_number = " + run_number, con);
             readDtls = cmd.ExecuteReader();
             return readDtls;
        }
        #endregion

        #region qualitydatatable
            // 1.
        public SqlDataReader readQualResp(int expid, int qual_responseid,int run_number)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblQualdata WHERE expid =  " + expid + " and qual_responseid = " + qual_responseid+ " and run_number= "+ run_number, con);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }
            // 2. Read Quality ResponseChart
        public SqlDataReader readQualResponseChart(int expid, int qual_responseid, int sampleId,int run_number)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblQualdata WHERE expid =  " + expid + "" +
                                            "and qual_responseid = " + qual_responseid + " and sample=" +
                                            sampleId + " and run_number = " + run_number + "", con);

            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

            //3 for dataet
        public SqlDataReader readQualResp(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Ordered by run_number ascending so rows come grouped run by run.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblQualdata WHERE expid =  " + expid + " ORDER BY run_number asc", con);
            readDtls = cmd.ExecuteReader();

            return readDtls;

        }
        #endregion
        //4.readquantresp
        public SqlDataReader readQuantResp(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Ordered by run_number ascending, the same as the attribute data reader.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblQuantdata WHERE expid =  " + expid +" ORDER BY run_number asc", con);
            readDtls = cmd.ExecuteReader();

            return readDtls;

        }
        #region displaytable
            // 1.)  readthedisplaydtls
        public SqlDataReader readSpecificDisplayDtls(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tblDisplay WHERE expid =  " + expid, con);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }
        #endregion

        #region Delete DOE Session Quant
        // 1) Delete all Quantdata wrt expid
        public SqlCommand deleteQuantdata(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQuantdata WHERE expid = " + expid, con);

            //To return the SQLcommand
            return cmd;
        }
        // 2) delete all qualdata wrt expid
        public SqlCommand deleteQualdata(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQualdata WHERE expid = " + expid, con);

            // returns the SQLCOMMAND
            return cmd;
        }
        // 3) delete experiment header
        public SqlCommand deleteExperimentHeader(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // This deletes only the header. Factors, responses, data and the display row each need
            // their own delete command from this region.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblExperimentHeader WHERE expid = " + expid, con);

            // returns the SQLCOMMAND
            return cmd;
        }
        // 4 ) deletefactors
        public SqlCommand deleteFactors(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblFactors WHERE expid = " + expid, con);

            // returns the SQLCommand
            return cmd;
        }
        // 5. deletedispplay
        public SqlCommand deleteDisplay(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblDisplay WHERE expid = " + expid, con);

            // returnr SQLCOmmmand
            return cmd;
        }
        #endregion

        #region DeleteAllResponses
        // 1) deleteQual_Responses
        public SqlCommand deleteQual_Responses(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQual_Responses WHERE expid = " + expid, con);

            // return the SQLCOMMAND
            return cmd;
        }
        // 2 ) deletequant_responses
        public SqlCommand deleteQuant_Responses(int expid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQuant_Responses WHERE expid = " + expid, con);

            // return sqlcommand
            return cmd;
        }
        #endregion

        #region DELETE ALL QUANT RESPONSE
        // 1) delete specific Quant_Data
        public SqlCommand deleteQuantdata(int expid, int quant_responseid,int sample)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQuantdata WHERE expid = " + expid + "" +
                                            "AND quant_responseid =" + quant_responseid + "AND sample =" + sample, con);

            return cmd;
        }
        // 2) delete all quant data Wrt expid and quant response
        public SqlCommand deleteQuantdata(int expid, int quant_responseid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQuantdata WHERE expid = " + expid + "" +
                                            "AND quant_responseid =" + quant_responseid , con);

            return cmd;
        }

        #region UPDATE QUANT_DATA WRT QUANT_RESPONSEID
        /// <summary>
        /// Rewrites every data row of one response to the new id. If new_quantRespId already has
        /// rows, the two sets merge and cannot be told apart afterwards.
        /// </summary>
        public SqlCommand updateQuantData(int expid, int old_quantRespId, int new_quantRespId)
        {
            // check the connection is open or closed
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            //Update proceedure
            SqlCommand cmd = new SqlCommand("UPDATE tblQuantdata SET quant_responseid = @new_quantRespId" +
                                            " WHERE expid="+expid+ "" +
                                            "AND quant_responseid="+old_quantRespId, con);
            // Parameter Initialization
            cmd.Parameters.Add("@new_quantRespId", System.Data.SqlDbType.Int).Value = new_quantRespId;

            return cmd;
        }
        #endregion
        // 3) delete all quant responses wrt quant responseid
        public SqlCommand deleteQuant_Responses(int expid, int quant_responseid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQuant_Responses WHERE expid = " + expid + "" +
                                            "AND quant_responseid =" + quant_responseid, con);
            return cmd;
        }
        #region Update Quand_Response WRT Quant_responseid
        /// <summary>
        /// Meant to be paired with updateQuantData using the same old and new ids, so tblQuantdata
        /// rows keep pointing at their response definition.
        /// </summary>
        public SqlCommand updateQuant_Response(int expid, int old_quantRespId, int new_quantRespId)
        {
            // check the connection is open or closed
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            //Update proceedure
            SqlCommand cmd = new SqlCommand("UPDATE tblQuant_Responses SET quant_responseid = @new_quantRespId," +
                                            " quant_responseorder=@new_quantRespId" +
                                            " WHERE expid=" + expid + "" +
                                            "AND quant_responseid=" + old_quantRespId, con);
            // Parameter Initialization
            cmd.Parameters.Add("@new_quantRespId", System.Data.SqlDbType.Int).Value = new_quantRespId;

            return cmd;
        }
        #endregion
        #endregion
        #region DELETE ALL DATA WRT TABLE QUAL
        // 1) delete specific quallity data
        public SqlCommand deleteQualdata(int expid, int qual_responseid, int sample)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQualdata WHERE expid = " + expid + "" +
                                            "AND qual_responseid =" + qual_responseid 
                                            + "AND sample =" + sample, con);

            return cmd;
        }
        // 2) delete all data wrt expid and qual_responseid
        public SqlCommand deleteQualdata(int expid, int qual_responseid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQualdata WHERE expid = " + expid + "" +
                                            "AND qual_responseid =" + qual_responseid , con);

            return cmd;
        } 
        #endregion
        #region UPDATE QUAL_DATA WRT QUAL_RESPONSEID
        /// <summary>
        /// Rewrites every data row of one attribute response to the new id. Rows already under
        /// new_qualRespId merge with them.
        /// </summary>
        public SqlCommand updateQualData(int expid, int old_qualRespId, int new_qualRespId)
        {
            // check the connection is open or closed
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            //Update proceedure
            SqlCommand cmd = new SqlCommand("UPDATE tblQualdata SET qual_responseid = @new_qualRespId" +
                                            " WHERE expid=" + expid + "" +
                                            "AND qual_responseid=" + old_qualRespId, con);
            // Parameter Initialization
            cmd.Parameters.Add("@new_qualRespId", System.Data.SqlDbType.Int).Value = new_qualRespId;

            return cmd;
        }
        #endregion
        // 3) delete all qual responses wrt qual responseid
        public SqlCommand deleteQual_Responses(int expid, int qual_responseid)
        {
            //To check whether the DB is open or not
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tblQual_Responses WHERE expid = " + expid + "" +
                                            "AND qual_responseid =" + qual_responseid, con);
            return cmd;
        }
        #region Update Qual_Response WRT Qual_responseid
        /// <summary>
        /// Meant to be paired with updateQualData using the same old and new ids. The order column
        /// is also set to the new id.
        /// </summary>
        public SqlCommand updateQual_Response(int expid, int old_qualRespId, int new_qualRespId)
        {
            // check the connection is open or closed
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            //Update proceedure
            SqlCommand cmd = new SqlCommand("UPDATE tblQual_Responses SET qual_responseid = @new_qualRespId," +
                                            " qual_responseorder=@new_qualRespId" +
                                            " WHERE expid=" + expid + "" +
                                            "AND qual_responseid=" + old_qualRespId, con);
            // Parameter Initialization
            cmd.Parameters.Add("@new_qualRespId", System.Data.SqlDbType.Int).Value = new_qualRespId;

            return cmd;
        }
        #endregion

        #region Update DOE Session
        //1) Update exmperimentheader table
        public SqlCommand UpdateExperiment(int expid, int moldno, string expname, string expdesc, DateTime dateInsert)
        {
            // replace ' with ~~
            expdesc = expdesc.Replace("'", "~~");
            expname = expname.Replace("'", "~~");

            //Check the connection state
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            //update string
            SqlCommand cmd = new SqlCommand("UPDATE tblExperimentHeader SET moldno = @moldno, " +
                                            "expname = @expname , expdesc = @expdesc, dateInsert = @dateInsert " +
                                            "WHERE expid = "+expid, con)  ;
            //Parameter Initialization
            cmd.Parameters.Add("@moldno", System.Data.SqlDbType.Int).Value = moldno;
            cmd.Parameters.Add("@expname", System.Data.SqlDbType.VarChar).Value = expname;
            cmd.Parameters.Add("@expdesc", System.Data.SqlDbType.VarChar).Value = expdesc;
            // SqlDbType.Date keeps only the day, matching the insert.
            cmd.Parameters.Add("@dateInsert", System.Data.SqlDbType.Date).Value = dateInsert;

            return cmd;
        }
        #endregion 

        #region  Check Session name present or not For DOE
        /// <summary>
        /// True when an experiment with this exact name already exists for the mold. The reader
        /// is closed before returning.
        /// </summary>
        public bool CheckSessionNamePresentDOE(string SessionName, int MoldIDPK)
        {
            //Check the connection state
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Select Query
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblExperimentHeader WHERE expname = @expname " +
                                            "AND moldno=" + MoldIDPK, con);
            //Parameter Initialization
            // The name is stored with ' turned into ~~, so it is looked up that way.
            cmd.Parameters.Add("@expname", System.Data.SqlDbType.VarChar).Value = SessionName.Replace("'", "~~");
            readDtls = cmd.ExecuteReader();

            // if true the session is found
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
        #endregion

        #region QualityControl
        //Insert the quality index in the quality index table
        public void insertQualityIndex(int qualityId, int moldId, String sessionName,DateTime Date)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("Insert into tblQualityIndex(fldQualityID,fldMoldID,fldSessionName,fld_Session_Date) values(@fldQualityID,@fldMoldID,@fldSessionName,@date)", con);

            //Parameter Initialization
            cmd.Parameters.Add("@fldQualityID", System.Data.SqlDbType.Int).Value = qualityId;
            cmd.Parameters.Add("@fldMoldID", System.Data.SqlDbType.Int).Value = moldId;
            cmd.Parameters.Add("@fldSessionName", System.Data.SqlDbType.VarChar).Value = sessionName;
            // Only the date of the session is stored. The time of day is discarded.
            cmd.Parameters.Add("@date", System.Data.SqlDbType.Date).Value = Date;

            // Unlike the insert builders above, this executes immediately instead of returning the
            // command to the caller.
            cmd.ExecuteNonQuery();

        }

        //Insert Dimension Details in Quality control Analysis
        public void insertDimInfoData(String dimId, int qualityId, double nominal, double upperTOL, double lowerTOL, Boolean statAnalysis, String yesno)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("Insert into tblData(fldQualityID,fldDimID,fldNominal,fldUpperTOL,fldLowerTOL,fldStatisticalAnalysis,fldPostMoldShrinkage) values(@fldQualityID,@fldDimID,@fldNominal,@fldUpperTOL,@fldLowerTOL,@fldStatisticalAnalysis,@fldPostMoldShrinkage)", con);

            cmd.Parameters.Add("@fldQualityID", System.Data.SqlDbType.Int).Value = qualityId;
            cmd.Parameters.Add("@fldDimID", System.Data.SqlDbType.VarChar).Value = dimId;
            // Tolerances are stored as Real, about 7 significant digits.
            cmd.Parameters.Add("@fldNominal", System.Data.SqlDbType.Real).Value = nominal;
            cmd.Parameters.Add("@fldUpperTOL", System.Data.SqlDbType.Real).Value = upperTOL;
            cmd.Parameters.Add("@fldLowerTOL", System.Data.SqlDbType.Real).Value = lowerTOL;
            cmd.Parameters.Add("@fldStatisticalAnalysis", System.Data.SqlDbType.Bit).Value = statAnalysis;
            cmd.Parameters.Add("@fldPostMoldShrinkage", System.Data.SqlDbType.VarChar).Value = yesno;

            // Executes immediately. statAnalysis goes to a Bit column, so true is stored as 1.
            cmd.ExecuteNonQuery();
        }
        #endregion

        
    }
}
