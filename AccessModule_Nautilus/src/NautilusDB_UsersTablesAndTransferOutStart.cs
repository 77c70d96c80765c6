/*
 * Reads and writes an Access database over OLE DB, covering quality attribute and sample rows,
 * users and their module rights, schema checks and upgrades, table dates, cavity counts, and
 * exporting one mold's records into a second database. Almost every method opens the shared
 * connection con if it is closed, leaves it open, and then either runs its command or hands the
 * command or an open reader back to the caller. Select readers are stored in the shared field
 * readDtls, so each such call replaces the reference from the one before. The TransferOut methods
 * read from con and insert into conn, which only SetPath creates, so SetPath must run before any
 * export. An export follows keys downward: TransferOut_readMoldDPK gives the mold key,
 * TransferOut_read6stepprocessstudyId turns that key into study ids, and the study ids select the
 * child rows.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using ADOX;
using ADODB;
using System.Data;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        /// <summary>
        /// Returns an open reader over every row for the quality id. The caller reads it and must
        /// close it. The same reader is also held in readDtls.
        /// </summary>
        public OleDbDataReader readAttributeData(int qualityId)
        {
            // Opening only when the state is Closed lets back-to-back calls share one open
            // connection. The method never closes it.
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select * from tblAttributeData where fldQualityID=@fldQualityID", con);

            // OLE DB binds parameters by the order they are added, not by name, so the Add order
            // must match the placeholder order in the SQL.
            read.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            readDtls = read.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Removes every attribute row for the quality id. An id with no rows just affects zero
        /// rows and does not throw.
        /// </summary>
        public void deleteAttributeData(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Delete from tblAttributeData where fldQualityID=@fldQualityID", con);

            read.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            read.ExecuteNonQuery();
        }
        public OleDbDataReader readSampleSizes(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select * from tblSampleSizes where fldQualityID=@fldQualityID", con);

            read.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            readDtls = read.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Deletes all sample-size rows for the quality id, following the same pattern as
        /// deleteAttributeData.
        /// </summary>
        public void deleteSampleSize(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Delete from tblSampleSizes where fldQualityID=@fldQualityID", con);

            read.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            read.ExecuteNonQuery();
        }
        /// <summary>
        /// Deletes all post-mold shrinkage rows linked to the quality id.
        /// </summary>
        public void deletePostMoldShrinkage(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Delete from tblPostMoldShrinkage where fldQualityID=@fldQualityID", con);

            read.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            read.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns how many schema rows describe column fldPostMoldShrinkage in tblData: 0 when the
        /// column is absent and 1 when it exists.
        /// </summary>
        public int checkColPostMoldShrinkage()
        {
            // The Columns restrictions are catalog, schema, table and column. Null leaves that
            // level unfiltered.
            string[] restriction = { null, null, "tblData", "fldPostMoldShrinkage" };
            if (con.State == ConnectionState.Closed)
                con.Open();
            DataTable dt = con.GetSchema("Columns", restriction);
            return dt.Rows.Count;
        }

        /// <summary>
        /// Only builds the ALTER TABLE command. The caller must run ExecuteNonQuery, and
        /// checkColPostMoldShrinkage can first tell whether the column is already there.
        /// </summary>
        public OleDbCommand addPostMoldShrinkage()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("ALTER TABLE tblData ADD fldPostMoldShrinkage Text", con);
            return read;
        }
        /// <summary>
        /// Returns a reader over every user row and every column.
        /// </summary>
        public OleDbDataReader readUsers()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("SELECT * FROM tblusers", con);
            readDtls = read.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns all users except the one with the given id. The int is formatted straight into
        /// the SQL text.
        /// </summary>
        public OleDbDataReader readUsersNotPresent(int userid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("SELECT * FROM tblusers WHERE Userid <> "+userid+"", con);
            readDtls = read.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// This overload filters on a single Userid passed as text. No match gives an empty reader.
        /// </summary>
        public OleDbDataReader readUsers(string userid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("SELECT * FROM tblusers WHERE Userid = @userid", con);

            read.Parameters.Add("@userid", OleDbType.VarChar).Value = userid;
            readDtls = read.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns only Userid and Usertype for the given Username. A null name is sent as the
        /// empty string, so it matches only rows whose name is empty.
        /// </summary>
        public OleDbDataReader readUsersName(string getname)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("select Userid,Usertype from tblusers where Username= @username", con);

            read.Parameters.Add("@username", OleDbType.VarChar).Value = getname ?? string.Empty;
            readDtls = read.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Returns an unexecuted insert that the caller must run. Values bind by Add order (name,
        /// login, password, privilege) into Username, Userlogin, Userpassword and Usertype.
        /// </summary>
        public OleDbCommand insertUsers(string UserName, string Login, string Password, string Privilege)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand insert = new OleDbCommand("INSERT INTO tblusers(Username,Userlogin,Userpassword,Usertype) VALUES (@username,@userlogin,@userpasswrd,@privilege)", con);

            insert.Parameters.Add("@username", OleDbType.VarChar).Value = UserName;
            insert.Parameters.Add("@userlogin", OleDbType.VarChar).Value = Login;
            insert.Parameters.Add("@userpasswrd", OleDbType.VarChar).Value = Password;
            insert.Parameters.Add("@usertype", OleDbType.VarChar).Value = Privilege;
            return insert;
        }
        /// <summary>
        /// Builds an update for one user that the caller must execute. Null strings become empty
        /// strings, and userid is added last because it fills the WHERE placeholder, which comes
        /// last.
        /// </summary>
        public OleDbCommand updateUsers(string UserName, string Login, string Password, int userid, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand update = new OleDbCommand("UPDATE tblusers SET Username= @username,Userlogin=@userlogin,Userpassword=@userpasswrd, Usertype=@usertype  WHERE Userid=@userid", con);
            update.Parameters.Add("@username", OleDbType.VarChar).Value = UserName ?? string.Empty;
            update.Parameters.Add("@userlogin", OleDbType.VarChar).Value = Login ?? string.Empty;
            update.Parameters.Add("@userpasswrd", OleDbType.VarChar).Value = Password ?? string.Empty;
            update.Parameters.Add("@usertype", OleDbType.VarChar).Value = type ?? string.Empty;
            update.Parameters.Add("@userid", OleDbType.Integer).Value = userid;
            return update;
        }
        /// <summary>
        /// The delete matches a row only when both the name and the id agree. The caller must
        /// execute the returned command.
        /// </summary>
        public OleDbCommand deleteUsers(string UserName,string userid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand del = new OleDbCommand("DELETE FROM tblusers WHERE Username=@username and Userid=@userid", con);
            del.Parameters.Add("@username", OleDbType.VarChar).Value = UserName;
            del.Parameters.Add("@userid", OleDbType.VarChar).Value = userid;
            return del;
        }

        /// <summary>
        /// Counts users whose Usertype is exactly "Admin". For example, three such rows return 3,
        /// and a DBNull result is returned as 0.
        /// </summary>
        public int Get_Count_Admin()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand  count_Admin = new OleDbCommand("SELECT count(Userid) FROM tblusers WHERE Usertype = @user_type", con);
            count_Admin.Parameters.Add("@user_type", OleDbType.VarChar).Value = "Admin";
            if (count_Admin.ExecuteScalar().Equals(DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(count_Admin.ExecuteScalar());
        }
        /// <summary>
        /// Returns the largest Userid, so ids 3, 7 and 5 give 7. An empty table makes MAX return
        /// DBNull, and the method then returns 0.
        /// </summary>
        public int Get_new_added_userid()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand max_userid = new OleDbCommand("select MAX(Userid) from tblUsers", con);
            int userid = 0;
            if (!max_userid.ExecuteScalar().Equals(DBNull.Value))
                userid = Convert.ToInt32(max_userid.ExecuteScalar());
            return userid;
        }

        /// <summary>
        /// When no module has the name, ExecuteScalar returns null, which Convert.ToInt32 turns
        /// into 0.
        /// </summary>
        public int Get_Module_ID(string Moldule_Name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand Cmd_Module_ID = new OleDbCommand("select fld_Module_ID from tbl_User_Modules where fld_Module_Name=@modulename;", con);
            Cmd_Module_ID.Parameters.Add("@modulename", OleDbType.VarChar).Value = Moldule_Name ?? string.Empty;
            return Convert.ToInt32(Cmd_Module_ID.ExecuteScalar());
        }

        /// <summary>
        /// The insert has no column list, so the id and then the name must match the column order
        /// of tbl_User_Modules.
        /// </summary>
        public void Insert_Module(int Module_id, string Module_name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand Cmd_Insert_Module = new OleDbCommand("Insert into tbl_User_Modules values(" + Module_id + ",@modulename)", con);
            Cmd_Insert_Module.Parameters.Add("@modulename", OleDbType.VarChar).Value = Module_name ?? string.Empty;
            Cmd_Insert_Module.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds one rights row in table column order: user id, module id, then the RW value.
        /// </summary>
        public void Insert_Permissions(int Usr_id, int Module_id, int RW)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand Cmd_Insert_Permissions = new OleDbCommand("Insert into tbl_User_Module_Rights values(" + Usr_id + "," + Module_id + "," + RW + ")", con);
            Cmd_Insert_Permissions.ExecuteNonQuery();
        }

        /// <summary>
        /// The reader is returned directly and not kept in readDtls. An empty reader means the user
        /// has no row for that module.
        /// </summary>
        public OleDbDataReader Read_User_Permissions(int user_id,int Module_id)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand Cmd_Read_Permissions = new OleDbCommand("select fld_Rights from tbl_User_Module_Rights where fld_Usr_ID=" + user_id + " and fld_Module_ID=" + Module_id, con);
            return Cmd_Read_Permissions.ExecuteReader();
        }

        /// <summary>
        /// Lists every module as id and name pairs.
        /// </summary>
        public OleDbDataReader Read_Modules_name()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand Cmd_Read_Modules = new OleDbCommand("select fld_Module_ID,fld_Module_Name from tbl_User_Modules", con);
            return Cmd_Read_Modules.ExecuteReader();
        }

        /// <summary>
        /// Changes only a rights row that already exists. If the user has no row for the module,
        /// nothing is updated and nothing is inserted.
        /// </summary>
        public void Update_Permissions(int userid,int Moduleid, int RW)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand Cmd_Upd_Permissions = new OleDbCommand("Update tbl_User_Module_Rights set fld_Rights =" + RW + " where fld_Usr_ID=" + userid + " and fld_Module_ID=" + Moduleid + "", con);
            Cmd_Upd_Permissions.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the user's rights for every module in one statement.
        /// </summary>
        public void Delete_Usr_Permissions(int user_id)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand Cmd_Del_Usr_Permissions = new OleDbCommand("DELETE FROM tbl_User_Module_Rights WHERE fld_Usr_ID=" + user_id + "", con);
            Cmd_Del_Usr_Permissions.ExecuteNonQuery();
        }

        /// <summary>
        /// A row comes back only when the login and the password both match. Null inputs are sent
        /// as empty strings, and the caller decides success from whether the reader has a row.
        /// </summary>
        public OleDbDataReader readUserLogin(string Login, string Password)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("select userid,usertype,userlogin,Userpassword,Username from tblusers where userlogin=@userlogin and Userpassword=@userpassword", con);
            read.Parameters.Add("@userlogin", OleDbType.VarChar).Value = Login ?? string.Empty;
            read.Parameters.Add("@userpassword", OleDbType.VarChar).Value = Password ?? string.Empty;
            readDtls = read.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Opens a separate ADODB connection to the file from readPath() so the ADOX catalog cat
        /// can read tblOptions' modification timestamp. tblOptions must exist, which
        /// checkTableExistance and createTable handle.
        /// </summary>
        public DateTime getModifiedDate()
        {
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            Conn.Open(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" 
                + readPath() + ";Jet OLEDB:Database Password='<db-password>';",
                UserID, Password,(int)ConnectModeEnum.adModeUnknown);
            // The catalog has to be bound to the open connection before its Tables collection can
            // be read.
            cat.ActiveConnection = Conn;
            DateTime dt = Convert.ToDateTime(cat.Tables["tblOptions"].DateModified);
            // Closes the ADODB connection after the value has been read. con is not affected.
            Conn.Close();
            return dt;
        }

        /// <summary>
        /// Works like getModifiedDate but returns the DateCreated of tblOptions.
        /// </summary>
        public DateTime getCreationDate()
        {


            ADODB.Connection Conn = new ADODB.ConnectionClass();
            Conn.Open(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                + readPath() + ";Jet OLEDB:Database Password='<db-password>';",
                UserID, Password,(int)ConnectModeEnum.adModeUnknown);
            cat.ActiveConnection = Conn;
            DateTime dt = Convert.ToDateTime(cat.Tables["tblOptions"].DateCreated);
            Conn.Close();
            return dt;
        }

        /// <summary>
        /// Builds the CREATE TABLE command for tblOptions with a single integer ID column. The
        /// caller must execute it.
        /// </summary>
        public OleDbCommand createTable()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand createTable = new OleDbCommand("CREATE TABLE tblOptions(ID integer)", con);
            return createTable;
        }

        /// <summary>
        /// Returns 1 when tblOptions exists and 0 when it does not. The third Tables restriction is
        /// the table name.
        /// </summary>
        public int checkTableExistance()
        {
            string[] restriction = { null, null, "tblOptions" };
            if (con.State == ConnectionState.Closed)
                con.Open();
            DataTable dt = con.GetSchema("Tables", restriction);
            return dt.Rows.Count;
        }

        /// <summary>
        /// Builds the command that adds the integer ID column to tblOptions. The caller must
        /// execute it.
        /// </summary>
        public OleDbCommand createTableColumn()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand createTableCol = new OleDbCommand("ALTER TABLE tblOptions ADD ID integer", con);
            return createTableCol;
        }

        /// <summary>
        /// Builds the command that drops the ID column from tblOptions. The caller must execute it.
        /// </summary>
        public OleDbCommand deleteTableColumn()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand deleteTableCol = new OleDbCommand("ALTER TABLE tblOptions DROP COLUMN ID", con);
            return deleteTableCol;
        }

        /// <summary>
        /// Returns the total cavities for a mold, which is the cavities per part row times the
        /// number of bases in tblMoldDatabase.
        /// </summary>
        public Int32 getCavity(string moldname)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand Data_Cavities = new OleDbCommand("select fld_Num_of_Cavities from tbl_Mold_Parts where MoldId = @moldname ; "
                , con);
            Data_Cavities.Parameters.Add("@moldname", OleDbType.VarChar).Value = moldname ?? string.Empty;
            OleDbDataReader readdata = Data_Cavities.ExecuteReader();

            // Starts at 0, so a mold with no part rows yields 0. When several rows match, the last
            // one read wins.
            Int32 cavities = 0;
            while(readdata.Read()) {
                cavities = readdata.GetInt32(0);
            }

            OleDbCommand Data_No_Mold = new OleDbCommand
                ("SELECT fldNumberOfBases FROM tblMoldDatabase WHERE fldMoldNumber = @moldname; "
                , con);
            Data_No_Mold.Parameters.Add("@moldname", OleDbType.VarChar).Value = moldname ?? string.Empty;
            // If no mold row matches, ExecuteScalar returns null and molds becomes 0, which makes
            // the product 0.
            Int32 molds = Convert.ToInt32(Data_No_Mold.ExecuteScalar());
            // For example, 4 cavities and 2 bases return 8.
            return (cavities * molds);
        }

        /// <summary>
        /// Builds the connection string for the target database and replaces conn with a new
        /// connection that is not yet opened. Every TransferOut insert depends on this.
        /// </summary>
        public void SetPath(string path)
        {
            constr = @"Provider=Microsoft.Jet.Oledb.4.0;" +
                "Data Source=" + path + ";" +
                "Jet OLEDB:Database Password='<db-password>';";
            conn = new OleDbConnection(constr);
        }

        /// <summary>
        /// Returns a reader over the source mold's primary key. It supplies the MoldIDPK that the
        /// study-level export methods need.
        /// </summary>
        public OleDbDataReader TransferOut_readMoldDPK(string MoldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select fldMoldIDPK from tblMoldDatabase where fldMoldNumber=@fldMoldNumber", con);
            read.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = MoldNumber;
            readDtls = read.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// For export
        /// </summary>
        /// <param name="selectedValue"></param>
        public void TransferOut_MoldDatabase(string selectedValue)
        {

            // Copies the matching mold rows from con into the same table in conn. The source
            // reader stays open on con while the inserts run on conn.
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select * from tblMoldDatabase where fldMoldNumber = @fldMoldNumber", con);

            read.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = selectedValue;
            readDtls = read.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            while (readDtls.Read())
            {
                // fldMoldIDPK is not in the column list, so the source key is not copied and the
                // target keeps its own key.
                OleDbCommand insertCMD = new OleDbCommand("INSERT INTO tblMoldDatabase(fldMoldNumber,fldMaterialIDPK,fldMachineType,fldNumberOfBases,fldCycleTime,fldMoldStackHeight,fldMoldVerticalHeight,fldMoldWidth,fldNumberOfCorePulls,fldCycleTimeUnit,fldMoldStackHeightUnit,fldMoldVerticalHeightUnit,fldMoldWidthUnit,fldHotRunnerVolume,fldReqMldOpenStroke,fldReqMldOpenStroke_Unit) VALUES(@fldMoldNumber,@fldMaterialIDPK,@fldMachineType,@fldNumberOfBases,@fldCycleTime,@fldMoldStackHeight,@fldMoldVerticalHeight,@fldMoldWidth,@fldNumberOfCorePulls,@fldCycleTimeUnit,@fldMoldStackHeightUnit,@fldMoldVerticalHeightUnit,@fldMoldWidthUnit,@fldHotRunnerVolume,@fldReqMldOpenStroke,@fldReqMldOpenStroke_Unit)", conn);
                // Values pass through exactly as read, and a DBNull in the source goes in as a
                // database null.
                insertCMD.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = readDtls["fldMoldNumber"];
                insertCMD.Parameters.Add("@fldMaterialIDPK", OleDbType.VarChar).Value = readDtls["fldMaterialIDPK"];
                insertCMD.Parameters.Add("@fldMachineType", OleDbType.VarChar).Value = readDtls["fldMachineType"];
                insertCMD.Parameters.Add("@fldNumberOfBases", OleDbType.Integer).Value = readDtls["fldNumberOfBases"];
                insertCMD.Parameters.Add("@fldCycleTime", OleDbType.Double).Value = readDtls["fldCycleTime"];
                insertCMD.Parameters.Add("@fldMoldStackHeight", OleDbType.Double).Value = readDtls["fldMoldStackHeight"];
                insertCMD.Parameters.Add("@fldMoldVerticalHeight", OleDbType.Double).Value = readDtls["fldMoldVerticalHeight"];
                insertCMD.Parameters.Add("@fldMoldWidth", OleDbType.Double).Value = readDtls["fldMoldWidth"];
                insertCMD.Parameters.Add("@fldNumberOfCorePulls", OleDbType.Double).Value = readDtls["fldNumberOfCorePulls"];
                insertCMD.Parameters.Add("@fldCycleTimeUnit", OleDbType.VarChar).Value = readDtls["fldCycleTimeUnit"];
                insertCMD.Parameters.Add("@fldMoldStackHeightUnit", OleDbType.VarChar).Value = readDtls["fldMoldStackHeightUnit"];
                insertCMD.Parameters.Add("@fldMoldVerticalHeightUnit", OleDbType.VarChar).Value = readDtls["fldMoldVerticalHeightUnit"];
                insertCMD.Parameters.Add("@fldMoldWidthUnit", OleDbType.VarChar).Value = readDtls["fldMoldWidthUnit"];
                insertCMD.Parameters.Add("@fldHotRunnerVolume", OleDbType.VarChar).Value = readDtls["fldHotRunnerVolume"];
                insertCMD.Parameters.Add("@fldReqMldOpenStroke", OleDbType.VarChar).Value = readDtls["fldReqMldOpenStroke"];
                insertCMD.Parameters.Add("@fldReqMldOpenStroke_Unit", OleDbType.VarChar).Value = readDtls["fldReqMldOpenStroke_Unit"];
                insertCMD.ExecuteNonQuery();
            }
            // Only conn is closed here. con stays open for the next export step.
            conn.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Returns a reader over the study ids for one mold key. Each id is used to call the
        /// attachment, viscosity and cavity-balance exports.
        /// </summary>
        public OleDbDataReader TransferOut_read6stepprocessstudyId(int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select fld6StepProcessStudyId from tbl6StepProcessStudyIndex where fldMoldIDPK=@fldMoldIDPK", con);
            read.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            readDtls = read.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// For export
        /// </summary>
        /// <param name="MoldIDPK"></param>
        public void TransferOut_6StepprocessStudyindex(int MoldIDPK)
        {

            // Copies the study index rows for the mold key, keeping the study id and fldMoldIDPK
            // unchanged so child rows exported later still reference them.
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select * from tbl6StepProcessStudyIndex where fldMoldIDPK = @fldMoldIDPK", con);

            read.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            readDtls = read.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            while (readDtls.Read())
            {
                OleDbCommand insertCMD = new OleDbCommand("INSERT INTO tbl6StepProcessStudyIndex(fld6StepProcessStudyId,fldMoldIDPK,fldSessionDate,fldSessionName,fld_Modified_Date) VALUES(@fld6StepProcessStudyId,@fldMoldIDPK,@fldSessionDate,@fldSessionName,@fld_Modified_Date)", conn);
                insertCMD.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertCMD.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = readDtls["fldMoldIDPK"];
                insertCMD.Parameters.Add("@fldSessionDate", OleDbType.Date).Value = readDtls["fldSessionDate"];
                insertCMD.Parameters.Add("@fldSessionName", OleDbType.VarChar).Value = readDtls["fldSessionName"];
                insertCMD.Parameters.Add("@fld_Modified_Date", OleDbType.Date).Value = readDtls["fldSessionDate"];
                insertCMD.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
        }

        /// <summary>
        /// For export
        /// </summary>
        /// <param name="sixstepprocessstudyid"></param>
        public void TransferOut_6StepprocessStudyAttachments(int sixstepprocessstudyid)
        {

            // Copies the attachment rows for one study. Only the row columns are copied, and no
            // file named in fldFileName is touched here.
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select * from tbl6StepProcessStudyAttachements where fld6StepProcessStudyId = @fld6StepProcessStudyId", con);

            read.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;
            readDtls = read.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            while (readDtls.Read())
            {
                OleDbCommand insertCMD = new OleDbCommand("INSERT INTO tbl6StepProcessStudyAttachements(fld6StepProcessStudyId,fldDate,fldFileName,fldDescription) VALUES(@fld6StepProcessStudyId,@fldDate,@fldFileName,@fldDescription)", conn);
                insertCMD.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertCMD.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
                insertCMD.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
                insertCMD.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
                insertCMD.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies every viscosity-curve row of the study into conn, with the study id kept
        /// unchanged.
        /// </summary>
        public void TransferOut_ViscocityCurve(int sixstepprocessstudyid)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select * from tblViscocityCurve where fld6StepProcessStudyId = @fld6StepProcessStudyId", con);

            read.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;
            readDtls = read.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            while (readDtls.Read())
            {
                OleDbCommand insertCMD = new OleDbCommand("INSERT INTO tblViscocityCurve(fld6StepProcessStudyId,fldComments,fldInjectinSpeed,fldFillTime,fldHydraulicPressure,fldViscocity,fldShearRate,fldInjectionSpeedUnits,fldIntensificationRatio) VALUES(@fld6StepProcessStudyId,@fldComments,@fldInjectinSpeed,@fldFillTime,@fldHydraulicPressure,@fldViscocity,@fldShearRate,@fldInjectionSpeedUnits,@fldIntensificationRatio)", conn);
                insertCMD.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertCMD.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];
                insertCMD.Parameters.Add("@fldInjectinSpeed", OleDbType.Double).Value = readDtls["fldInjectinSpeed"];
                insertCMD.Parameters.Add("@fldFillTime", OleDbType.Double).Value = readDtls["fldFillTime"];
                insertCMD.Parameters.Add("@fldHydraulicPressure", OleDbType.Double).Value = readDtls["fldHydraulicPressure"];
                insertCMD.Parameters.Add("@fldViscocity", OleDbType.Double).Value = readDtls["fldViscocity"];
                insertCMD.Parameters.Add("@fldShearRate", OleDbType.Double).Value = readDtls["fldShearRate"];
                insertCMD.Parameters.Add("@fldInjectionSpeedUnits", OleDbType.VarChar).Value = readDtls["fldInjectionSpeedUnits"];
                insertCMD.Parameters.Add("@fldIntensificationRatio", OleDbType.Double).Value = readDtls["fldIntensificationRatio"];
                insertCMD.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
        }

        /// <summary>
        /// Copies the cavity balance column headers and their indexes for the study.
        /// </summary>
        public void TransferOut_CavityBalanceHeader(int sixstepprocessstudyid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select * from tblCavityBalanceHeader where fld6StepProcessStudyId = @fld6StepProcessStudyId", con);

            read.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;
            readDtls = read.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            while (readDtls.Read())
            {
                OleDbCommand insertCMD = new OleDbCommand("INSERT INTO tblCavityBalanceHeader(fld6StepProcessStudyId,fldColHeader,fldColIndex) VALUES(@fld6StepProcessStudyId,@fldColHeader,@fldColIndex)", conn);
                insertCMD.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertCMD.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = readDtls["fldColHeader"];
                insertCMD.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = readDtls["fldColIndex"];
                insertCMD.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
        }
        /// <summary>
        /// Copies the cavity balance cells, one row per cavity and column pair, for the study.
        /// </summary>
        public void TransferOut_CavityBalanceData(int sixstepprocessstudyid)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand read = new OleDbCommand("Select * from tblCavityBalanceData where fld6StepProcessStudyId = @fld6StepProcessStudyId", con);

            read.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocessstudyid;
            readDtls = read.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            while (readDtls.Read())
            {
                OleDbCommand insertCMD = new OleDbCommand("INSERT INTO tblCavityBalanceData(fld6StepProcessStudyId,fldCavityNo,fldColNo,fldColValue,fldComments) VALUES(@fld6StepProcessStudyId,@fldCavityNo,@fldColNo,@fldColValue,@fldComments)", conn);
                insertCMD.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = readDtls["fld6StepProcessStudyId"];
                insertCMD.Parameters.Add("@fldCavityNo", OleDbType.Integer).Value = readDtls["fldCavityNo"];
                insertCMD.Parameters.Add("@fldColNo", OleDbType.Integer).Value = readDtls["fldColNo"];
                insertCMD.Parameters.Add("@fldColValue", OleDbType.Double).Value = readDtls["fldColValue"];
                insertCMD.Parameters.Add("@fldComments", OleDbType.VarChar).Value = readDtls["fldComments"];
                insertCMD.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
        }
    }
}
