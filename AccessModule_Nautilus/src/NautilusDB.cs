/*
 * Wraps OleDb access to a Jet/Access database through the shared connections `con` and `conn`,
 * covering a company-logo table, schema upgrades for tblGateSealStudy and related tables, and
 * experiment (DOE) headers, factors, responses and data. Nearly every method first opens `con` if
 * it is closed. It then either runs the query at once and returns a reader or value, or returns an
 * OleDbCommand that has not been run, so the caller must execute it. Readers handed out stay open
 * on the shared connection, and the last one is also kept in `readDtls`. The gate-seal upgrade
 * needs a fixed order: add the new columns, copy values into them, then drop the old columns.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.IO;
using Ini;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        /// <summary>
        /// Holds the reader most recently created by the reader-returning methods. Each call
        /// overwrites it, so it only ever refers to the latest reader.
        /// </summary>
        private OleDbDataReader readDtls;
        /// <summary>
        /// Second connection used by the "dbTemplate" methods and the two self-executing ALTER
        /// methods. Those methods read `conn.State` directly, so `conn` must be assigned before any
        /// of them runs.
        /// </summary>
        private OleDbConnection conn;
       
        /// <summary>
        /// ExecuteScalar returns the first column of the first row only, so with several logo rows
        /// just one comes back. An empty table yields null, which the cast passes through as a null
        /// array. A stored DBNull, which insertLogo writes for an empty array, does not cast to
        /// byte[].
        /// </summary>
        public byte[] getCompanyLogo()
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
           byte[] logoarray=null ;
            OleDbCommand ocmd = new OleDbCommand("Select AttributeValue from tblCompanyLogo", con);           
            logoarray = (byte[])ocmd.ExecuteScalar();
            return logoarray;
        }
    
           /// <summary>
           /// Returns an open reader over every AttributeName row. The connection stays open, and
           /// closing the reader is left to the caller.
           /// </summary>
           public OleDbDataReader getname()
           {

               if (con.State == ConnectionState.Closed)
                   con.Open();
               OleDbCommand ocmd1 = new OleDbCommand("Select AttributeName FROM tblCompanyLogo", con); ;
               return ocmd1.ExecuteReader();
           }
        
        /// <summary>
        /// Returns the command without running it; the caller executes it. Jet accepts `DELETE *`,
        /// which removes every row. Running it before insertLogo leaves the new row as the only one
        /// getCompanyLogo can return.
        /// </summary>
        public OleDbCommand deleteLogo()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
           
            OleDbCommand ocmd = new OleDbCommand("DELETE * FROM tblCompanyLogo", con);
            return ocmd;
        }

        /// <summary>
        /// Builds a parameterised insert of one name/blob pair and returns it unexecuted.
        /// </summary>
        public OleDbCommand insertLogo(string AttributeName, byte[] processarray)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("Insert into tblCompanyLogo(AttributeName,AttributeValue) values(@AttributeName,@AttributeValue)", con);


            // OleDb binds parameters by position, not by name, so these Add calls must stay in the
            // same order as the placeholders in the VALUES list.
            ocmd.Parameters.Add("@AttributeName", OleDbType.VarChar).Value = AttributeName;
            // A zero-length array is stored as DBNull rather than an empty binary. Otherwise the
            // parameter size equals the array length, so a 2048-byte image is sent with size 2048.
            if (processarray.Length != 0)
                ocmd.Parameters.Add("@AttributeValue", OleDbType.LongVarBinary, processarray.Length).Value = processarray;
            else
                ocmd.Parameters.Add("@AttributeValue", OleDbType.LongVarBinary, processarray.Length).Value = System.DBNull.Value;

            return ocmd;
        }


        /// <summary>
        /// Leaves `con` open in every case. If it is in any state other than Closed, it is closed
        /// and reopened, which starts a fresh session.
        /// </summary>
        public void Check_Connection()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();

            }
            else
            {
                con.Close();

                con.Open();

            }
        }

        /// <summary>
        /// Closes the current connection if it is open, then replaces `con` with a new Jet 4.0
        /// connection to the given file. The new connection is not opened here; the next method's
        /// closed-state check opens it. Readers on the old connection are closed along with it.
        /// </summary>
        public void Change_Connection_String(string Path)
        {
            if (con.State == ConnectionState.Open)
                con.Close();

            // Path is inserted verbatim as the Data Source, so it must be a complete file path to
            // the .mdb.
            con = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";Jet OLEDB:Database Password='<database-password>';");
            
        }

        /// <summary>
        /// Unlike most methods here, this runs its ALTER immediately on `conn`. Any exception, such
        /// as the column already existing, is swallowed. `conn` is closed on both paths, so
        /// repeated calls leave the schema unchanged and the connection closed.
        /// </summary>
        public void addHotRunnerVolumeDbtemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();

            try
            {
                OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblMoldDatabase ADD fldHotRunnerVolume Text", conn);
                ocmd.ExecuteNonQuery();
                conn.Close();
            }
            catch
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Same pattern as addHotRunnerVolumeDbtemplate: the ALTER runs immediately on `conn`,
        /// failures are ignored, and `conn` ends closed.
        /// </summary>
        public void addRequiredMoldOpenStroke()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();

            try
            {
                OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblMoldDatabase ADD fldReqMldOpenStroke Text", conn);
                ocmd.ExecuteNonQuery();
                conn.Close();
            }
            catch
            {
                conn.Close();
            }
        }

        /// <summary>
        /// This and the next three methods return unexecuted ALTER commands on `con`. Together they
        /// add the new columns fldColId, fldCoName, fldColVal and fldComment. They must run before
        /// updateGateSealStudy and CopyColumnData, which write to those columns.
        /// </summary>
        public OleDbCommand addGateSealColID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy ADD fldColId Number", con);
          
            return ocmd;
        }

        public OleDbCommand addGateSealColName()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy ADD fldCoName Text", con);
    
            return ocmd;
        }

        public OleDbCommand addGateSealColValue()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy ADD fldColVal text", con);
   
            return ocmd;
        }
        
        public OleDbCommand addComments()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy ADD fldComment Text", con);
    
            return ocmd;
        }

        /// <summary>
        /// Returns an open reader over all of tblGateSealStudy. The reader's FieldCount gives the
        /// current column count, which reflects whether the added columns are present yet.
        /// </summary>
        public OleDbDataReader getFieldCount()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("Select * from tblGateSealStudy", con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
            
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so every row gets fldColId = 1 and fldCoName =
        /// "Weight1".
        /// </summary>
        public OleDbCommand updateGateSealStudy()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            int fieldVal = 1;
            string fieldName = "Weight1";
            OleDbCommand ocmd = new OleDbCommand("Update tblGateSealStudy SET fldColId=@fldColID,fldCoName=@fldCoName", con);
            // Added in placeholder order, as positional binding requires: fldColID first, then
            // fldCoName.
            ocmd.Parameters.Add("@fldColID",OleDbType.Numeric).Value =fieldVal ; 
            ocmd.Parameters.Add("@fldCoName", OleDbType.VarChar).Value = fieldName;
            return ocmd;
        }

        /// <summary>
        /// Copies each row's fldPartWeight into fldColVal and fldComments into fldComment. It must
        /// run after the new columns exist and before the two DROP commands below, or the old
        /// values are lost.
        /// </summary>
        public OleDbCommand CopyColumnData()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("Update tblGateSealStudy SET fldColVal = fldPartWeight, fldComment = fldComments ", con);
            return ocmd;
        }

        /// <summary>
        /// Dropping fldPartWeight discards its data; CopyColumnData must have been executed first
        /// to keep it.
        /// </summary>
        public OleDbCommand deletePartWeightColumn()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy DROP fldPartWeight", con);
            return ocmd;
        }

        /// <summary>
        /// Dropping fldComments discards its data, so run it only after CopyColumnData has copied
        /// it into fldComment.
        /// </summary>
        public OleDbCommand deleteCommentsColumn()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy DROP fldComments", con);
            return ocmd;
        }

        /// <summary>
        /// The dbTemplate variants mirror the `con` upgrade commands above but target `conn`. Both
        /// connections are opened, and the returned command is bound to `conn`.
        /// </summary>
        public OleDbCommand addGateSealColIDdbTemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy ADD fldColId Number", conn);

            return ocmd;
        }

        public OleDbCommand addGateSealColNamedbTemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy ADD fldCoName Text", conn);

            return ocmd;
        }

        public OleDbCommand addGateSealColValuedbTemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy ADD fldColVal text", conn);

            return ocmd;
        }

        public OleDbCommand addCommentsdbTemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy ADD fldComment Text", conn);

            return ocmd;
        }

        /// <summary>
        /// Same as getFieldCount but reads through `conn`. The reader replaces whatever `readDtls`
        /// held before.
        /// </summary>
        public OleDbDataReader getFieldCountdbTemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("Select * from tblGateSealStudy", conn);
            readDtls = ocmd.ExecuteReader();
            return readDtls;

        }

        /// <summary>
        /// Unlike CopyColumnData, this variant copies only fldPartWeight into fldColVal and does
        /// not copy fldComments.
        /// </summary>
        public OleDbCommand CopyColumnDatadbTemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("Update tblGateSealStudy SET fldColVal = fldPartWeight", conn);
            return ocmd;
        }

        public OleDbCommand deletePartWeightColumndbTemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy DROP fldPartWeight", conn);
            return ocmd;
        }

        public OleDbCommand deleteCommentsColumndbTemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblGateSealStudy DROP fldComments", conn);
            return ocmd;
        }

        /// <summary>
        /// OleDb's "Tables" schema restrictions are catalog, schema, table name and table type.
        /// Only the table name is set, so the result has one row if tblPostMoldShrinkage exists and
        /// zero rows if it does not.
        /// </summary>
        public int checkTableExistPostMoldShrinkageDbTemplate()
        {
            string[] restrictions = new string[3];
            restrictions[2]="tblPostMoldShrinkage";

            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();

            DataTable tblTables = conn.GetSchema("Tables", restrictions);

            return tblTables.Rows.Count;
        }

        /// <summary>
        /// CREATE TABLE fails if the table already exists, so
        /// checkTableExistPostMoldShrinkageDbTemplate returning 0 is the condition for executing
        /// this command.
        /// </summary>
        public OleDbCommand createTablePostMoldShrinkageDbtemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("CREATE TABLE tblPostMoldShrinkage(fldQualityID integer,fldRowNumber integer,fldColumnNumber integer,fldDimData text)", conn);
            return ocmd;
        }

        /// <summary>
        /// Adds fldPostMoldShrinkage to tblData on `conn`; returned unexecuted.
        /// </summary>
        public OleDbCommand addPostMoldShrinkageDbtemplate()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand ocmd = new OleDbCommand("ALTER TABLE tblData ADD fldPostMoldShrinkage Text", conn);

            return ocmd;
        }

        /// <summary>
        /// Picks the database file. With no Nautilus.ini in the application base directory, it
        /// returns that directory plus AppData\Nautilus.mdb; for a base directory "X\" that gives
        /// "X\AppData\Nautilus.mdb". Otherwise it returns the FileUploadPath value in the ini
        /// file's Info section, as read through `iniPath`.
        /// </summary>
        public static string readPath()
        {
            string path = "";
            if (File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "Nautilus.ini") == false)
                path = System.AppDomain.CurrentDomain.BaseDirectory + "AppData\\Nautilus.mdb";
            else
                path = iniPath.IniReadValue("Info", "FileUploadPath");

            return path;
        }

        /// <summary>
        /// Counts headers whose dateInsert equals the given value exactly, time part included, for
        /// one mold. A DBNull result is mapped to 0.
        /// </summary>
        public int GetCountDateExperimentHeader(DateTime date,int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand ocmd = new OleDbCommand("SELECT COUNT(dateInsert) FROM tblExperimentHeader WHERE dateInsert = @dateInsert AND moldno = @moldno", con);
            ocmd.Parameters.Add("@dateInsert", OleDbType.Date).Value = date;
            ocmd.Parameters.Add("@moldno", OleDbType.Integer).Value = MoldID;

            object rCount = ocmd.ExecuteScalar();
            if (rCount == System.DBNull.Value)
            {
                return 0;
            }
            else
            {

                return Convert.ToInt32(rCount); 
            }
        }


        public OleDbCommand insertExperimentHeaders(int moldno, string expname, string expdesc, DateTime dateInsert, DateTime date_modified)
        {
            // Each occurrence of SINGLE_QUOTE in the description is replaced by TWO_TILDE before
            // storing, so stored text differs from the input wherever that marker occurs. expname
            // is stored unchanged, and a null expdesc throws before any database work.
            expdesc = expdesc.Replace(SINGLE_QUOTE, TWO_TILDE);            
            
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Five placeholders bound positionally to the five Add calls below; their order must
            // match the column list.
            OleDbCommand ocmd = new OleDbCommand("INSERT INTO tblExperimentHeader(moldno,expname,expdesc,dateInsert,fld_Modified_Date) VALUES(@moldno,@expname,@expdesc,@dateInsert,@fld_Modified_Date)", con);
            ocmd.Parameters.Add("@moldno", OleDbType.Integer).Value = moldno;
            ocmd.Parameters.Add("@expname", OleDbType.WChar).Value = expname;
            ocmd.Parameters.Add("@expdesc", OleDbType.WChar).Value = expdesc;
            ocmd.Parameters.Add("@dateInsert", OleDbType.Date).Value = dateInsert;
            ocmd.Parameters.Add("@fld_Modified_Date", OleDbType.Date).Value = date_modified;
            return ocmd;
        }

        /// <summary>
        /// Returns the highest expid, or 1 when the table is empty, because MAX then yields NULL
        /// and the default stays. With ids 3 and 7 the result is 7.
        /// </summary>
        public int FindMaximumExperimentId()
        {
            int expid = 1;
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT MAX(expid) FROM tblExperimentHeader", con);
            OleDbDataReader ocmdReader = ocmd.ExecuteReader();
            if (ocmdReader.Read())
            {
                if (ocmdReader[0] != System.DBNull.Value)
                    expid = Convert.ToInt32(ocmdReader[0]);
                
            }
            // This reader is closed before returning, unlike the readers handed out by the methods
            // that return them.
            ocmdReader.Close();
            return expid;

           
        }

        public OleDbCommand insertFactors(int expid, int factororder, string factorname, string unitvalue, double factorhi, double factorlo, string ease, double precisionvalue)
        {
            // Each apostrophe becomes "~~", so "Melt 'A'" is stored as "Melt ~~A~~"; unitvalue
            // gets the same treatment. A null name or unit throws here, while ease is stored as
            // given.
            factorname = factorname.Replace("'","~~");
            unitvalue = unitvalue.Replace("'", "~~");
            
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("INSERT INTO tblFactors(expid,factororder,factorname,unitvalue,factorhi,factorlo,ease,precisionvalue) VALUES(@expid,@factororder,@factorname,@unitvalue,@factorhi,@factorlo,@ease,@precisionvalue)", con);
            ocmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;
            ocmd.Parameters.Add("@factororder", OleDbType.Integer).Value = factororder;
            ocmd.Parameters.Add("@factorname", OleDbType.VarChar).Value = factorname;
            ocmd.Parameters.Add("@unitvalue", OleDbType.VarChar).Value = unitvalue;
            ocmd.Parameters.Add("@factorhi", OleDbType.Double).Value = factorhi;
            ocmd.Parameters.Add("@factorlo", OleDbType.Double).Value = factorlo;
            ocmd.Parameters.Add("@ease", OleDbType.VarChar).Value = ease;
            ocmd.Parameters.Add("@precisionvalue", OleDbType.Double).Value = precisionvalue;
            return ocmd;
        }

            /// <summary>
            /// Parameter names here lack the "@" prefix. This makes no difference because OleDb
            /// binds by position, so only the Add order matters.
            /// </summary>
            public OleDbCommand insertFullFractFractional(int expid,string fullorfractional,int runs,string randomize,string runorder)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("INSERT INTO tblDisplay(expid,fullorfractional,runs,randomize,runorder) VALUES(@expid,@fullorfractional,@runs,@randomize,@runorder)", con);
            ocmd.Parameters.Add("expid",OleDbType.Integer).Value = expid;
            ocmd.Parameters.Add("fullorfractional", OleDbType.VarChar).Value = fullorfractional;
            ocmd.Parameters.Add("runs", OleDbType.Integer).Value = runs;
            ocmd.Parameters.Add("randomize", OleDbType.VarChar).Value = randomize;
            ocmd.Parameters.Add("runorder", OleDbType.VarChar).Value =runorder;
            return ocmd;

        }

        /// <summary>
        /// Stores one quantitative response definition (nominal value and plus/minus tolerances)
        /// for an experiment. Apostrophes in the name become "~~", as in insertFactors.
        /// </summary>
        public OleDbCommand insertQuant_Response(int expid, int quant_responseid, int quant_responseorder, string quant_responsename, double nom, double plustol, double minustol, int quant_samplesize)
        {
            quant_responsename = quant_responsename.Replace("'", "~~");
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("INSERT INTO tblQuant_Responses(expid,quant_responseid,quant_responseorder,quant_responsename,nom,plustol,minustol,quant_samplesize) VALUES(@expid,@quant_responseid,@quant_responseorder,@quant_responsename,@nom,@plustol,@minustol,@quant_samplesize)", con);
            ocmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;
            ocmd.Parameters.Add("@quant_responseid", OleDbType.Integer).Value = quant_responseid;
            ocmd.Parameters.Add("@quant_responseorder", OleDbType.Integer).Value = quant_responseorder;
            ocmd.Parameters.Add("@quant_responsename", OleDbType.VarChar).Value = quant_responsename;
            ocmd.Parameters.Add("@nom", OleDbType.Double).Value = nom;
            ocmd.Parameters.Add("@plustol", OleDbType.Double).Value = plustol;
            ocmd.Parameters.Add("@minustol", OleDbType.Double).Value = minustol;
            ocmd.Parameters.Add("@quant_samplesize", OleDbType.Integer).Value = quant_samplesize;
            return ocmd;

        }

        /// <summary>
        /// Stores one qualitative response definition with its least/most bounds. The name gets the
        /// same apostrophe-to-"~~" replacement.
        /// </summary>
        public OleDbCommand insertQual_Response(int expid, int qual_responseid, int qual_responseorder, string qual_responsename, double least, double most, int qual_samplesize)
        {
            qual_responsename = qual_responsename.Replace("'", "~~");
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("INSERT INTO tblQual_Responses(expid,qual_responseid,qual_responseorder,qual_responsename,least,most,qual_samplesize) VALUES(@expid,@qual_responseid,@qual_responseorder,@qual_responsename,@least,@most,@qual_samplesize)", con);
            ocmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;
            ocmd.Parameters.Add("@qual_responseid", OleDbType.Integer).Value = qual_responseid;
            ocmd.Parameters.Add("@qual_responseorder", OleDbType.Integer).Value = qual_responseorder;
            ocmd.Parameters.Add("@qual_responsename", OleDbType.VarChar).Value = qual_responsename;
            ocmd.Parameters.Add("@least", OleDbType.Double).Value = least;
            ocmd.Parameters.Add("@most", OleDbType.Double).Value = most;
            ocmd.Parameters.Add("@qual_samplesize", OleDbType.Integer).Value = qual_samplesize;
            return ocmd;

        }


        /// <summary>
        /// expid is an int, so concatenating it produces only a number, for example "...WHERE
        /// expid=12". The reader is returned open and also kept in `readDtls`.
        /// </summary>
        public OleDbDataReader ReadExpdescDOE(int expid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand ocmd = new OleDbCommand("SELECT expdesc FROM tblExperimentHeader WHERE expid=" + expid, con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns true when at least one tblQuant_Responses row exists for the experiment. The
        /// reader that was used stays in `readDtls` instead of being returned.
        /// </summary>
        public bool CheckExpIDDOE(int expid)
        {
           
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblQuant_Responses WHERE expid="+expid,con);
            
            readDtls = ocmd.ExecuteReader();
            if (readDtls.Read())
                return true;
            else
               return false;
   
        }


        /// <summary>
        /// Inserts one measured value keyed by experiment, response, sample and run, built for one
        /// call per sample per run. Returned unexecuted.
        /// </summary>
        public OleDbCommand insertData_Response(int expid,int quant_responseid,int sample,double quantvalue,int run_number)
        {
            
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("INSERT INTO tblQuantdata(expid,quant_responseid,sample,quantvalue,run_number) VALUES(@expid,@quant_responseid,@sample,@quantvalue,@run_number)", con);
           ocmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;
           ocmd.Parameters.Add("@quant_responseid", OleDbType.Integer).Value = quant_responseid;
           ocmd.Parameters.Add("@sample", OleDbType.Integer).Value = sample;
           ocmd.Parameters.Add("@quantvalue", OleDbType.Double).Value = quantvalue;
           ocmd.Parameters.Add("@run_number", OleDbType.Integer).Value = run_number;
            return ocmd;

        }

        /// <summary>
        /// Attribute counterpart of insertData_Response, writing to tblQualdata with the same key
        /// columns.
        /// </summary>
        public OleDbCommand insertData_Attribute(int expid, int qual_responseid, int sample, double qualvalue, int run_number)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("INSERT INTO tblQualdata(expid,qual_responseid,sample,qualvalue,run_number) VALUES(@expid,@qual_responseid,@sample,@qualvalue,@run_number)", con);
            ocmd.Parameters.Add("@expid", OleDbType.Integer).Value = expid;
            ocmd.Parameters.Add("@qual_responseid", OleDbType.Integer).Value = qual_responseid;
            ocmd.Parameters.Add("@sample", OleDbType.Integer).Value = sample;
            ocmd.Parameters.Add("@qualvalue", OleDbType.Double).Value = qualvalue;
            ocmd.Parameters.Add("@run_number", OleDbType.Integer).Value = run_number;
            return ocmd;

        }

        /// <summary>
        /// Returns the number of header rows; a DBNull result leaves the count at 0.
        /// </summary>
        public int CountExperimentNumber()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT COUNT(expid) FROM tblExperimentHeader", con);

            int cntexp = 0;

            if (!ocmd.ExecuteScalar().Equals(System.DBNull.Value))
                cntexp = Convert.ToInt32(ocmd.ExecuteScalar());

            return cntexp;
        }

        /// <summary>
        /// Returns all header rows for one mold in no specified order; readExperimentName_by_DESC
        /// is the ordered variant.
        /// </summary>
        public OleDbDataReader readExperimentName(int moldno)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblExperimentHeader WHERE moldno = " + moldno + " ;", con);

            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Same filter as readExperimentName, but newest fld_Modified_Date first.
        /// </summary>
        public OleDbDataReader readExperimentName_by_DESC(int moldno)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblExperimentHeader WHERE moldno = " + moldno + " ORDER BY fld_Modified_Date DESC", con);

            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }


        /// <summary>
        /// Returns the header row or rows for one expid as an open reader.
        /// </summary>
        public OleDbDataReader readSpecificExperimentName(int expid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblExperimentHeader WHERE expid=" + expid, con);            
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }
         

        /// <summary>
        /// If no row matches, ExecuteScalar returns null and Convert.ToInt32(null) gives 0, so 0
        /// means "not found". If several experiments share a name on one mold, only the first row's
        /// expid is returned.
        /// </summary>
        public int getExperimentId(string expname, int moldno)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT expid FROM tblExperimentHeader WHERE expname = @expname AND moldno = @moldno", con);
            ocmd.Parameters.Add("@expname", OleDbType.WChar).Value = expname;
            ocmd.Parameters.Add("@moldno", OleDbType.Integer).Value = moldno;
            return Convert.ToInt32(ocmd.ExecuteScalar());
        }

        /// <summary>
        /// Rows come back ordered by quant_responseid, so response positions are stable across
        /// calls.
        /// </summary>
        public OleDbDataReader readSpecificresponseDtls(int expid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblQuant_Responses WHERE expid =  " + expid + " order by quant_responseid", con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Qualitative response definitions for one experiment; no ORDER BY, so row order is
        /// whatever the database returns.
        /// </summary>
        public OleDbDataReader readSpecificAttributeDtls(int expid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblQual_Responses WHERE expid =  " + expid, con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }


        /// <summary>
        /// All factor rows for one experiment, unordered.
        /// </summary>
        public OleDbDataReader readSpecificFactorDtls(int expid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblFactors WHERE expid =  " + expid, con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Counts factor rows for the experiment; a DBNull result leaves the count at 0.
        /// </summary>
        public int readCountSpecificFactor(int expid)
        {
            if(con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT count(factorid) FROM tblFactors WHERE expid =  "+expid,con);
            int cnt = 0;

            if (!ocmd.ExecuteScalar().Equals(System.DBNull.Value))
                cnt = Convert.ToInt32(ocmd.ExecuteScalar());  


            return cnt;

        }

        /// <summary>
        /// Returns the tblDisplay rows (design type, run count, randomisation and run order) stored
        /// for the experiment.
        /// </summary>
        public OleDbDataReader readSpecificRuns(int expid)
        {
            if(con.State==ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblDisplay WHERE expid =  " + expid, con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Selects the quantitative data rows for one experiment, response, sample and run
        /// combination.
        /// </summary>
        public OleDbDataReader readQuantResponseChart(int expid, int quant_responseid,int sampleId,int run_number)
        {            
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblQuantdata WHERE expid =  " + expid + "and quant_responseid = " + quant_responseid + "and sample=" + sampleId + "and run_number = " + run_number  , con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Like readQuantResponseChart but without the sample filter, so every sample for that run
        /// is returned.
        /// </summary>
        public OleDbDataReader readQuantResp(int expid, int quant_responseid, int run_number)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblQuantdata WHERE expid =  " + expid + "and quant_responseid = " + quant_responseid + " and run_number = " + run_number,con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Qualitative counterpart of readQuantResp: all samples for one experiment, response and
        /// run.
        /// </summary>
        public OleDbDataReader readQualResp(int expid, int qual_responseid,int run_number)
        {
            if(con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblQualdata WHERE expid =  "+expid + " and qual_responseid = "+qual_responseid+ " and run_number= "+run_number,con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }

       
        /// <summary>
        /// Qualitative counterpart of readQuantResponseChart, narrowed to a single sample.
        /// </summary>
        public OleDbDataReader readQualResponseChart(int expid, int qual_responseid, int sampleId, int run_number)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand ocmd = new OleDbCommand("SELECT * FROM tblQualdata WHERE expid =  " + expid + "and qual_responseid = " + qual_responseid + " and sample=" + sampleId + " and run_number = " + run_number, con);
            readDtls = ocmd.ExecuteReader();
            return readDtls;
        }

    }



}
