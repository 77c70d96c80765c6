/*
 * Runs all database access for one chosen backend through a single provider-neutral connection:
 * either an .mdb file over OleDb or a SQL Server catalog whose settings come from the
 * ServerDetails section of an ini file. The constructor picks the provider and builds the
 * connection string once. Each query method then opens the shared con if it is closed, and either
 * executes its statement itself or returns a prepared DbCommand that the caller executes. Readers
 * are returned open on that shared connection, and readDtls holds the last one some methods
 * produced. Custom field definitions in tblCustomFields are linked by fldCFID to per-entity value
 * tables for Material, Mold and Machine.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using System.IO;
using ADODB;
using System.Runtime.InteropServices;
using Ini;

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// Server settings read in the SQL branch of the constructor; being static, each new SQL
        /// instance overwrites them for all instances, and getModifiedDate also passes UserID to
        /// its COM connection.
        /// </summary>
        static string datasource;
        static string initialcatlog;
        static string UserID;

        SqlConnection sqlcon = null;
        /// <summary>
        /// Static, so building an instance of the other type replaces it for everyone, though
        /// connections already created keep the string they were given at construction.
        /// </summary>
        public static string connStr;
        DbProviderFactory Factory;
        /// <summary>
        /// The one connection every method here uses; it is created closed and opened on demand by
        /// each method.
        /// </summary>
        DbConnection con;
        /// <summary>
        /// Null until Init_Transaction runs; Get_Command does not set a command's Transaction, so a
        /// caller who wants a command inside it assigns Get_Transaction() to the command.
        /// </summary>
        DbTransaction Transaction = null;
        private Dictionary<string, string> TableList = new Dictionary<string, string>();

        public DbConnection conn;
        public DbConnection newCon;

        bool Ref_Doc_Flag = false;
        bool Session_Lock_Flag = false;
        bool ref_Doc_Session_Update_Success = false;
        //Constructor
        public Queries(string Connection_Type)
        {
            strConType = Connection_Type;
            string Connection_Provider = Get_Connection_Provider(Connection_Type);
            // Only MDB and SQL build a connection string; any other value still gets the OleDb
            // provider but leaves connStr as an earlier instance set it, or null if none did.
            switch (Connection_Type)
            {
                case "MDB":
                    // The file path comes from readPath, so the ini file, when present, decides
                    // which .mdb is opened.
                    connStr = "Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + readPath()+";Jet OLEDB:Database Password='<DB_PASSWORD>';";
                    break;

                case "SQL":
                    // The password lives base64-encoded in the same ServerDetails section and is
                    // decoded by readpassword while the string is assembled.
                    datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
                    initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
                    UserID = iniPath.IniReadValue("ServerDetails", "Userid");
                    // MultipleActiveResultSets lets several of the open readers returned below
                    // coexist on the shared con.
                    connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
                    break;
            }
             // The connection is only created here, not opened, so a wrong string or server first
             // fails at the first con.Open in some query method.
             Factory = DbProviderFactories.GetFactory(Connection_Provider);
             con = Factory.CreateConnection();
            con.ConnectionString = connStr;
        }


        string DataBasePath = string.Empty;
        bool UpdateAccessDatabaseSuccessfully = false;
        bool UpdateSQLDatabaseSuccessfully = false;
        #region
        public DbDataReader getCurrLoggedInUser(int userID)
        {

            // An already open connection is reused as is, together with any readers still open on
            // it.
            if (con.State == ConnectionState.Closed)
                con.Open();

            try
            {
                DbCommand dbCmd = Get_Command("SELECT * FROM tblUsers WHERE Userid = " + userID, con);
                Set_Parameter(dbCmd, "@Userid", userID, DbType.String);

                // The reader is stored in readDtls and returned open; the caller closes it, and
                // con stays open afterwards.
                readDtls = dbCmd.ExecuteReader();
                return readDtls;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion
        #region Database Level Functions
        private string Get_Connection_Provider(string Connection_Type)
        {
            string Connection_Provider = "";
            // Only the exact string SQL selects SqlClient; MDB, any other value and null fall to
            // the default OleDb branch.
            switch (Connection_Type)
            {
                case "SQL":
                    Connection_Provider = "System.Data.SqlClient";
                    break;

                default:
                    Connection_Provider = "System.Data.OleDb";
                    break;
            }
            return Connection_Provider;
        }

        public void Init_Transaction()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // BeginTransaction needs an open connection, hence the open check above; the new
            // transaction replaces whatever the field held.
            Transaction = con.BeginTransaction();
        }

        public DbTransaction Get_Transaction()
        {
            return Transaction;
        }

        public void Commit_Transaction()
        {
            if (Transaction != null)
            {
                Transaction.Commit();
            }
        }

        public void Rollback_Transaction()
        {
            if (Transaction != null)
            {
                Transaction.Rollback();
            }
        }

        public DbCommand Get_Command(string Query)
        {
            // CreateCommand already binds the command to con. Nothing is opened here, so the
            // caller has to open con first, which each query method below does before calling
            // this.
            DbCommand Command = con.CreateCommand();
            Command.Connection = con;
            Command.CommandText = Query;
            return Command;
        }

        public DbCommand Get_Command(string Query,DbConnection conn)
        {
            // Same as the one-argument form, but on a caller-given connection; getCurrLoggedInUser
            // passes con, so both paths end on the shared connection.
            DbCommand Command = conn.CreateCommand();
            Command.Connection = conn;
            Command.CommandText = Query;
            return Command;
        }

        public DbParameter Set_Parameter(DbCommand Command, string Parameter_Name, object Value, DbType DB_Type)
        {
            // Parameters are appended in call order. The OleDb provider binds placeholders by
            // position, not by name, so for that backend the order of Set_Parameter calls must
            // match the order in which placeholders appear in the SQL.
            DbParameter Parameter = Command.CreateParameter();
            Parameter.ParameterName = Parameter_Name;
            Parameter.DbType = DB_Type;
            Parameter.Value = Value;
            Command.Parameters.Add(Parameter);
            return Parameter;
        }

        public DbParameter Set_Parameter(DbCommand Command, string Parameter_Name, object Value)
        {
            // No DbType is set, so the provider infers it from the runtime type of Value;
            // deleteCustomFields relies on this for an int and a string.
            DbParameter Parameter = Command.CreateParameter();
            Parameter.ParameterName = Parameter_Name;
            Parameter.Value = Value;
            Command.Parameters.Add(Parameter);
            return Parameter;
        }

        #endregion

        public static string readpassword()
        {

            string originalpassword = iniPath.IniReadValue("ServerDetails", "Password");
            string Password = "";
            // An empty ini value skips decoding and yields an empty password instead of sending an
            // empty string to FromBase64String.
            if (originalpassword != string.Empty)
                Password = base64Decode(originalpassword);
            return Password;
        }

        /// <summary>
        /// Shared by several methods; each new reader overwrites the reference, so a caller should
        /// keep the returned reader itself rather than read this field later.
        /// </summary>
        private DbDataReader readDtls;

        public static string base64Encode(string sData)
        {
            try
            {
                byte[] encData_byte = new byte[sData.Length];
                // The output length follows the UTF-8 byte count, not sData.Length: "é" is one
                // char but the two bytes C3 A9, which encode to "w6k=".
                encData_byte = System.Text.Encoding.UTF8.GetBytes(sData);
                string encodedData = Convert.ToBase64String(encData_byte);
                return encodedData;
            }
            catch (Exception ex)
            {
                // Any failure, including a null sData at the Length access, is rethrown as a plain
                // Exception whose message is the prefix joined directly to the inner message.
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }

        public static string base64Decode(string sData)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();

                // Malformed base64 throws FormatException here, surfacing as the wrapped Exception
                // below. Characters are counted first so the array is sized exactly; "w6k="
                // decodes to 2 bytes and then 1 char.
                byte[] todecode_byte = Convert.FromBase64String(sData);
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                string result = new string(decoded_char);
                return result;
            }
            catch (Exception e)
            {
                throw new Exception("Error in base64Decode" + e.Message);
            }
        }

        public static string readPath()
        {
            string MDBpath = "";
            // Without the ini file in the application base directory, the .mdb under AppData there
            // is used; with it, the Info section's FileUploadPath value is taken as the full file
            // path without further checks.
            if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Nautilus.ini"))
                MDBpath = AppDomain.CurrentDomain.BaseDirectory + "AppData\\Nautilus.mdb";
            else
                MDBpath = iniPath.IniReadValue("Info", "FileUploadPath");

            return MDBpath;
        }

        public DateTime getModifiedDate()
        {
            // A separate COM connection is opened on the same .mdb path, independent of con and
            // its transaction.
            ADODB.Connection connection =
                (ADODB.Connection)Activator.CreateInstance(
                    Marshal.GetTypeFromCLSID(new Guid("00000514-0000-0010-8000-00AA006D2EA4")));
            connection.Open("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + readPath() + ";Jet OLEDB:Database Password='<DB_PASSWORD>';", UserID, Password, 0);
            // cat is pointed at this connection, so the date comes from tblOptions' metadata in
            // the catalog, not from any row in the table.
            cat.ActiveConnection = connection;
            
            DateTime dt = Convert.ToDateTime(cat.Tables["tblOptions"].DateModified);
            connection.Close();
            return dt;
        }

        public DateTime getCreationDate()
        {
            ADODB.Connection connection =
                (ADODB.Connection)Activator.CreateInstance(
                    Marshal.GetTypeFromCLSID(new Guid("00000514-0000-0010-8000-00AA006D2EA4")));
            connection.Open("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + readPath() + ";Jet OLEDB:Database Password='<DB_PASSWORD>';", UserID, Password, 0);
            cat.ActiveConnection = connection;
            
            // Same steps as getModifiedDate, reading DateCreated instead of DateModified for
            // tblOptions.
            DateTime dt = Convert.ToDateTime(cat.Tables["tblOptions"].DateCreated);
            connection.Close();
            return dt;
        }

        public DbCommand createTable()
        {
            if(con.State==ConnectionState.Closed)
                con.Open();
            
            // Returned unexecuted; executing it when tblOptions already exists makes the provider
            // raise an error, which a prior checkTableExistance count of 0 rules out.
            DbCommand dbCmd1 = Get_Command("CREATE TABLE tblOptions(ID integer)");
            
            return dbCmd1;
                
        }

        public int checkTableExistance()
        {
            // GetSchema Tables restrictions are positional, and index 2 is the table name for both
            // providers; the null catalog and schema match any. The count is the number of
            // matching tables, e.g. tblOptions present in one schema gives 1 and absent gives 0.
            String[] restrictionValues = new String[3];
            restrictionValues[2] = "tblOptions";
            if(con.State==ConnectionState.Closed)
                con.Open();
            DataTable tb = con.GetSchema("Tables", restrictionValues);
            return tb.Rows.Count;
        }

        public DbCommand createTableColumn()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Adds the same ID column that deleteTableColumn drops; running it while ID exists
            // fails on execution.
            DbCommand dbCmd = Get_Command("ALTER TABLE tblOptions ADD ID integer");

            return dbCmd;

        }

        public DbCommand deleteTableColumn()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Returned unexecuted like the other tblOptions builders; it undoes createTableColumn.
            DbCommand DbCmd = Get_Command("ALTER TABLE tblOptions DROP COLUMN ID");

            return DbCmd;

        }

        //Check Database Connection
        public void Check_Connection()
        {
            // Toggles rather than tests: a closed connection is opened, which throws on bad
            // settings, and an open one is closed, so two calls leave con as it was.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            else
            {
                con.Close();
            }
        }

        public void DisposeOffCon()
        {
            // Both branches end with con disposed; no replacement connection is created, so the
            // instance has no usable connection after this.
            if (con.State == ConnectionState.Closed)
            {
                con.Dispose();
            }
            else
            {
                con.Close();
                con.Dispose();
            }
        }

        #region Logo Details
        public byte[] getCompanyLogo()
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            byte[] logo = null;

            // Retrieve the store the image.
            DbCommand dbCmd = Get_Command("Select AttributeValue from tblCompanyLogo");

            // ExecuteScalar returns the first column of the first row, so with several logo rows
            // only the first one counts.
            object obj = dbCmd.ExecuteScalar();
            // Only DBNull is filtered. An empty table makes ExecuteScalar return null, which
            // passes this check and casts to a null array, so logo ends up null in both cases.
            if (obj != DBNull.Value)
                logo = (byte[])obj;



            return logo;
        }
        public DbDataReader getname()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand dbCmd1 = Get_Command("Select AttributeName FROM tblCompanyLogo");

            // Returned open and not stored in readDtls; the caller must close it.
            return dbCmd1.ExecuteReader();
        }
        public DbCommand deleteLogo()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Removes every logo row, so running it before insertLogo makes the new row the one
            // getCompanyLogo finds.
            DbCommand dbCmd1 = Get_Command("DELETE FROM tblCompanyLogo");

            return dbCmd1;
        }
        /// <summary>
        /// Insert company logo
        /// </summary>
        /// <param name="AttributeName"></param>
        /// <param name="processarray"></param>
        /// <returns></returns>
        public DbCommand insertLogo(string AttributeName, byte[] processarray)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand dbCmd = Get_Command("Insert into tblCompanyLogo(AttributeName,AttributeValue) values(@AttributeName,@AttributeValue)");
            Set_Parameter(dbCmd, "@AttributeName", AttributeName, DbType.String);

            // An empty array is stored as NULL, which getCompanyLogo then returns as null. For a
            // non-empty array, Size is the byte count, e.g. a 2048-byte image gives Size 2048. A
            // null array throws here at Length.
            if (processarray.Length != 0)
            {
                DbParameter param = Set_Parameter(dbCmd, "@AttributeValue", processarray, DbType.Binary);
                param.Size = processarray.Length;
            }
            else
            {
                Set_Parameter(dbCmd, "@AttributeValue", DBNull.Value, DbType.Binary);
            }

            return dbCmd;
        }
        #endregion

        #region Custom Fields
        /// <summary>
        /// Gets the Custom Field Name
        /// </summary>
        /// <param name="Type"></param>
        /// <returns>DataReader</returns>
        public DbDataReader readCustomFields_Name(string Type)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // fldType scopes definitions to one entity kind, such as the Machine and Mold values
            // that updateConditionalFormatting checks; the reader is returned open.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblCustomFields WHERE fldType=@fldType");
            Set_Parameter(dbCmd, "@fldType", Type, DbType.String);
            return dbCmd.ExecuteReader();

        }

        /// <summary>
        /// Inset a new custom field name
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public DbCommand insertCustomFields_Name(string Name, string Type)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // fldCFID is not supplied, so its value comes from the table itself; after execution
            // GetLastCustomFieldID or GetCustomFieldID reads it back.
            DbCommand dbCmd = Get_Command("INSERT INTO tblCustomFields(fldName,fldType) VALUES(@fldName,@fldType) ");
            Set_Parameter(dbCmd, "@fldName", Name, DbType.String);
            Set_Parameter(dbCmd, "@fldType", Type, DbType.String);

            return dbCmd;
        }

        /// <summary>
        /// Get the Last Custom Field ID
        /// </summary>
        /// <returns></returns>
        public int GetLastCustomFieldID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // 00 is plain 0. MAX over an empty table yields DBNull, so 0 is returned; otherwise
            // the statement runs a second time to fetch the value, e.g. ids 3, 7 and 12 give 12.
            int CFID = 00;

            DbCommand dbCmd = Get_Command("SELECT MAX(fldCFID) FROM tblCustomFields");

            if (!dbCmd.ExecuteScalar().Equals(DBNull.Value))
                CFID = Convert.ToInt32(dbCmd.ExecuteScalar());
            return CFID;
        }

        public DbCommand deleteCustomFields(int fldCFID, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Removes only the definition; its values in the three per-entity tables are removed
            // separately by deleteCFID.
            DbCommand dbCmd = Get_Command("DELETE FROM tblCustomFields WHERE fldCFID = @fldCFID AND fldType = @fldType");
            Set_Parameter(dbCmd, "@fldCFID", fldCFID);
            Set_Parameter(dbCmd, "@fldType", type);
            return dbCmd;
        }

        public DbCommand updateCustomFields(int itemTag, string Name, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Parameters follow the placeholder order in the SQL (name, then id, then type) so
            // that positional OleDb binding lines up.
            DbCommand dbCmd = Get_Command("UPDATE tblCustomFields SET fldName = @Name WHERE fldCFID = @itemTag AND fldType=@fldType");
            Set_Parameter(dbCmd, "@Name", Name, DbType.String);
            Set_Parameter(dbCmd, "@itemTag", itemTag, DbType.Int32);
            Set_Parameter(dbCmd, "@fldType", type, DbType.String);

            return dbCmd;
        }

        public DbCommand updateConditionalFormatting(string Name, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand dbCmd = null;
            // Any type other than Machine or Mold leaves dbCmd null for the caller to check. With
            // no WHERE clause, the update sets the column on every row of tblConditionalFormating.
            if (type == "Machine")
            {
                dbCmd = Get_Command("UPDATE tblConditionalFormating SET fldMachineCFID = @Name");
                Set_Parameter(dbCmd, "@Name", Name, DbType.String);
            }
            else if (type == "Mold")
            {
                dbCmd = Get_Command("UPDATE tblConditionalFormating SET fldMoldCFID = @Name");
                Set_Parameter(dbCmd, "@Name", Name, DbType.String);
            }

            return dbCmd;
        }
        /// <summary>
        /// Get Count Custom Fields
        /// </summary>
        /// <returns></returns>
        public int GetCustomFieldCount(string type)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand dbCmd = Get_Command("SELECT COUNT(fldCFID) FROM tblCustomFields WHERE fldType=@fldType");
            Set_Parameter(dbCmd, "@fldType", type, DbType.String);
            object CFcount = dbCmd.ExecuteScalar();
            // COUNT yields 0, not DBNull, when nothing matches, so the DBNull branch is only a
            // guard; a type with 3 definitions returns 3.
            if (CFcount.Equals(DBNull.Value))
            {
                return 0;
            }
            else
                return Convert.ToInt32(CFcount);
        }
        public void deleteCFID(int CFID)
        {
            // Order is Material, Mold, Machine; each delete runs immediately, so an exception in a
            // later one leaves the earlier deletes applied.
            deleteCFID_Material(CFID);
            deleteCFID_Mold(CFID);
            deleteCFID_Machine(CFID);
        }
        /// <summary>
        /// delete Custom field Material details
        /// </summary>
        /// <param name="CFID"></param>
        /// <returns></returns>
        public void deleteCFID_Material(int CFID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Executes at once, unlike deleteCFMaterialDtls, which filters by material instead of
            // field and returns its command.
            DbCommand dbCmd = Get_Command("DELETE FROM tblMaterial_CustomFields WHERE fldCFID = " + CFID);
            dbCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// delete Custom field Mold details
        /// </summary>
        /// <param name="CFID"></param>
        /// <returns></returns>
        public void deleteCFID_Mold(int CFID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Mold counterpart of deleteCFID_Material, also executed immediately.
            DbCommand dbCmd = Get_Command("DELETE FROM tblMold_CustomFields WHERE fldCFID = " + CFID);
            dbCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// delete Custom field Machine details
        /// </summary>
        /// <param name="CFID"></param>
        /// <returns></returns>
        public void deleteCFID_Machine(int CFID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Machine counterpart, the last of the three deletes deleteCFID performs.
            DbCommand dbCmd = Get_Command("DELETE FROM tblMachine_CustomFields WHERE fldCFID = " + CFID);
            dbCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Gets the CustomField ID from the tblCustomField Table
        /// </summary>
        /// <returns>CustomField ID</returns>
        public int GetCustomFieldID(string Name, string Type)
        {


            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand dbCmd = Get_Command("SELECT fldCFID FROM tblCustomFields WHERE fldName=@Name AND fldType=@Type");
            Set_Parameter(dbCmd, "@Name", Name, DbType.String);
            Set_Parameter(dbCmd, "@Type", Type, DbType.String);
            // The reader is closed in finally on every return path. -1 means no definition with
            // that name and type; with duplicates, the first row read wins.
            readDtls = dbCmd.ExecuteReader();
            try
            {
                if (readDtls.Read())
                {
                    object obj = readDtls["fldCFID"];
                    return Convert.ToInt32(obj);
                }
                else
                    return -1;
            }
            finally
            {
                readDtls.Close();
            }
        }

        /// <summary>
        /// Method to check if Custom Field Exists or Not
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public bool Custom_Field_Exists(string Type, string Name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand dbCmd = Get_Command("SELECT fldName FROM tblCustomFields WHERE fldType=@fldType and fldName = @fldName;");
            Set_Parameter(dbCmd, "@fldType", Type, DbType.String);
            Set_Parameter(dbCmd, "@fldName", Name, DbType.String);

            DbDataReader Dr = dbCmd.ExecuteReader();
            // HasRows suffices and no row is read. Note the argument order is Type then Name, the
            // reverse of GetCustomFieldID.
            if (Dr.HasRows)
            {
                Dr.Close();
                return true;
            }
            else
            {
                Dr.Close();
                return false;
            }
        }


        /// <summary>
        /// search a Custom fields and get the materialID for material search results on Custom Fields
        /// </summary>
        /// <param name="CFText"></param>
        /// <returns>materialID(PK)</returns>
        public int searchCustomFieldsMaterialID_Material(string CFText)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // CFText is used exactly as given, so only wildcards the caller includes make this a
            // partial match. Only the first matching row's material id is returned, or -1 if there
            // is none.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMaterial_CustomFields WHERE fldCustomFieldVal LIKE @CFText");
            Set_Parameter(dbCmd, "@CFText", CFText, DbType.String);
            readDtls = dbCmd.ExecuteReader();

            try
            {
                if (readDtls.Read())
                {
                    return (Convert.ToInt32(readDtls["fldMaterialIDPK"]));
                }
                else
                {
                    return -1;
                }
            }
            finally
            {
                readDtls.Close();
            }
        }
        /// <summary>
        /// Gets the Custom Fields details for Material
        /// </summary>
        /// <param name="MaterialID"></param>
        /// <returns>table rows for custom fields</returns>
        public DbDataReader readCustomFields_Material(int MaterialID)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // The int id is concatenated into the SQL text; the reader is returned open for the
            // caller to iterate and close.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMaterial_CustomFields WHERE fldMaterialIDPK=" + MaterialID);
            return dbCmd.ExecuteReader();
        }
        public DbDataReader readCustomFields_MaterialCustName(int MaterialID, int CFID)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Filters on the same id pair that UpdateCustomFields_Material matches on, so at most
            // the rows for one field of one material come back.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMaterial_CustomFields WHERE fldMaterialIDPK=" + MaterialID + " AND fldCFID=" + CFID);
            return dbCmd.ExecuteReader();
        }
        /// <summary>
        /// Insert Custom fields details for material
        /// </summary>
        /// <param name="MaterialIDPK"></param>
        /// <param name="CustomFieldVal"></param>
        /// <returns></returns>
        public DbCommand insertCustomFields_Material(int CFID, int MaterialIDPK, string CustomFieldVal)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Nothing checks for an existing pair, so executing this twice gives two rows for the
            // same field and material unless the table forbids it.
            DbCommand dbCmd = Get_Command("INSERT INTO tblMaterial_CustomFields(fldCFID,fldMaterialIDPK,fldCustomFieldVal) " +
                                            "VALUES(@fldCFID,@fldMaterialIDPK,@fldCustomFieldVal) ");
            Set_Parameter(dbCmd, "@fldCFID", CFID, DbType.Int32);
            Set_Parameter(dbCmd, "@fldMaterialIDPK", MaterialIDPK, DbType.Int32);
            Set_Parameter(dbCmd, "@fldCustomFieldVal", CustomFieldVal, DbType.String);

            return dbCmd;
        }

        public DbCommand UpdateCustomFields_Material(int CFID, int MaterialIDPK, string CustomFieldVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // The value parameter is added first because it appears first in the SQL; with
            // positional OleDb binding, reordering these calls would put values into the wrong
            // columns.
            DbCommand dbCmd = Get_Command("UPDATE tblMaterial_CustomFields SET fldCustomFieldVal = @fldCustomFieldVal " +
                                          "WHERE fldMaterialIDPK=@fldMaterialIDPK AND fldCFID=@fldCFID");

            Set_Parameter(dbCmd, "@fldCustomFieldVal", CustomFieldVal, DbType.String);
            Set_Parameter(dbCmd, "@fldMaterialIDPK", MaterialIDPK, DbType.Int32);
            Set_Parameter(dbCmd, "@fldCFID", CFID, DbType.Int32);

            return dbCmd;
        }
        /// <summary>
        /// Delete the Custom fields row for material
        /// </summary>
        /// <param name="MaterialIDPK"></param>
        /// <returns></returns>
        public DbCommand deleteCFMaterialDtls(int MaterialIDPK)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Deletes all custom values of one material across every field; returned unexecuted,
            // unlike deleteCFID_Material.
            DbCommand dbCmd = Get_Command("DELETE FROM tblMaterial_CustomFields WHERE fldMaterialIDPK = " + MaterialIDPK);
            return dbCmd;
        }

        /// <summary>
        /// search a Custom fields and get the MoldID for Mold search results on Custom Fields
        /// </summary>
        /// <param name="CFText"></param>
        /// <returns>MoldID(PK)</returns>
        public int searchCustomFieldsMoldID_Mold(string CFText)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Same lookup as the material search, returning fldMoldIDPK of the first match or -1.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMold_CustomFields WHERE fldCustomFieldVal LIKE @CFText");
            Set_Parameter(dbCmd, "@CFText", CFText, DbType.String);
            readDtls = dbCmd.ExecuteReader();

            try
            {
                if (readDtls.Read())
                    return Convert.ToInt32(readDtls["fldMoldIDPK"]);
                else
                    return -1;
            }
            finally
            {
                readDtls.Close();
            }
        }
        /// <summary>
        /// Gets the Custom Fields details for Mold
        /// </summary>
        /// <param name="MoldID"></param>
        /// <returns>table rows for custom fields</returns>
        public DbDataReader readCustomFields_Mold(int MoldID)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Mold counterpart of readCustomFields_Material; returned open.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMold_CustomFields WHERE fldMoldIDPK=" + MoldID);
            return dbCmd.ExecuteReader();
        }
        /// <summary>
        /// Insert Custom fields details for Mold
        /// </summary>
        /// <param name="MoldIDPK"></param>
        /// <param name="CustomFieldVal"></param>
        /// <returns></returns>
        public DbCommand insertCustomFields_Mold(int CFID, int MoldIDPK, string CustomFieldVal)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Same shape and parameter order as the material insert, keyed by fldMoldIDPK.
            DbCommand dbCmd = Get_Command("INSERT INTO tblMold_CustomFields(fldCFID,fldMoldIDPK,fldCustomFieldVal) " +
                                            "VALUES(@fldCFID,@fldMoldIDPK,@fldCustomFieldVal) ");
            Set_Parameter(dbCmd, "@fldCFID", CFID, DbType.Int32);
            Set_Parameter(dbCmd, "@fldMoldIDPK", MoldIDPK, DbType.Int32);
            Set_Parameter(dbCmd, "@fldCustomFieldVal", CustomFieldVal, DbType.String);

            return dbCmd;
        }

        public DbCommand UpdateCustomFields_Mold(int CFID, int MoldIDPK, string CustomFieldVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Value first, then mold id, then field id, matching the placeholder order.
            DbCommand dbCmd = Get_Command("UPDATE tblMold_CustomFields SET fldCustomFieldVal = @fldCustomFieldVal " +
                                          "WHERE fldMoldIDPK=@fldMoldIDPK AND fldCFID=@fldCFID");

            Set_Parameter(dbCmd, "@fldCustomFieldVal", CustomFieldVal, DbType.String);
            Set_Parameter(dbCmd, "@fldMoldIDPK", MoldIDPK, DbType.Int32);
            Set_Parameter(dbCmd, "@fldCFID", CFID, DbType.Int32);

            return dbCmd;
        }
        /// <summary>
        /// Delete the Custom fields row for Mold
        /// </summary>
        /// <param name="MoldIDPK"></param>
        /// <returns></returns>
        public DbCommand deleteCFMoldDtls(int MoldIDPK)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Removes all of one mold's custom values; the caller executes it.
            DbCommand dbCmd = Get_Command("DELETE FROM tblMold_CustomFields WHERE fldMoldIDPK = " + MoldIDPK);
            return dbCmd;
        }
        public DbDataReader readCustomFields_MoldCustName(int MoldID, int CFID)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Filters on the mold and field pair that UpdateCustomFields_Mold targets.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMold_CustomFields WHERE fldMoldIDPK=" + MoldID + " AND fldCFID=" + CFID);
            return dbCmd.ExecuteReader();
        }

        /// <summary>
        /// search a Custom fields and get the MachineID for Machine search results on Custom Fields
        /// </summary>
        /// <param name="CFText"></param>
        /// <returns>MachineID(PK)</returns>
        public int searchCustomFieldsMachineID_Machine(string CFText)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Same lookup as the other searches against tblMachine_CustomFields, returning
            // fldMachineIDPK of the first match or -1.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMachine_CustomFields WHERE fldCustomFieldVal LIKE @CFText");
            Set_Parameter(dbCmd, "@CFText", CFText, DbType.String);
            readDtls = dbCmd.ExecuteReader();

            try
            {
                if (readDtls.Read())
                    return Convert.ToInt32(readDtls["fldMachineIDPK"]);
                else
                    return -1;
            }
            finally
            {
                readDtls.Close();
            }
        }
        /// <summary>
        /// Gets the Custom Fields details for Machine
        /// </summary>
        /// <param name="MachineID"></param>
        /// <returns>table rows for custom fields</returns>
        public DbDataReader readCustomFields_Machine(int MachineID)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Machine counterpart of readCustomFields_Material; returned open.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMachine_CustomFields WHERE fldMachineIDPK=" + MachineID);
            return dbCmd.ExecuteReader();
        }
        public DbDataReader readCustomFields_MachineCustName(int MachineID, int CFID)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Filters on the machine and field pair that UpdateCustomFields_Machine targets.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMachine_CustomFields WHERE fldMachineIDPK=" + MachineID + " AND fldCFID=" + CFID);
            return dbCmd.ExecuteReader();
        }
        /// <summary>
        /// Insert Custom fields details for Machine
        /// </summary>
        /// <param name="MachineIDPK"></param>
        /// <param name="CustomFieldVal"></param>
        /// <returns></returns>
        public DbCommand insertCustomFields_Machine(int CFID, int MachineIDPK, string CustomFieldVal)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Same shape and parameter order as the material and mold inserts.
            DbCommand dbCmd = Get_Command("INSERT INTO tblMachine_CustomFields(fldCFID,fldMachineIDPK,fldCustomFieldVal) " +
                                            "VALUES(@fldCFID,@fldMachineIDPK,@fldCustomFieldVal) ");
            Set_Parameter(dbCmd, "@fldCFID", CFID, DbType.Int32);
            Set_Parameter(dbCmd, "@fldMachineIDPK", MachineIDPK, DbType.Int32);
            Set_Parameter(dbCmd, "@fldCustomFieldVal", CustomFieldVal, DbType.String);

            return dbCmd;
        }

        public DbCommand UpdateCustomFields_Machine(int CFID, int MachineIDPK, string CustomFieldVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Value first, then machine id, then field id, matching the placeholder order.
            DbCommand dbCmd = Get_Command("UPDATE tblMachine_CustomFields SET fldCustomFieldVal = @fldCustomFieldVal " +
                                          "WHERE fldMachineIDPK=@fldMachineIDPK AND fldCFID=@fldCFID");

            Set_Parameter(dbCmd, "@fldCustomFieldVal", CustomFieldVal, DbType.String);
            Set_Parameter(dbCmd, "@fldMachineIDPK", MachineIDPK, DbType.Int32);
            Set_Parameter(dbCmd, "@fldCFID", CFID, DbType.Int32);

            return dbCmd;
        }
        /// <summary>
        /// Delete the Custom fields row for Machine
        /// </summary>
        /// <param name="MachineIDPK"></param>
        /// <returns></returns>
        public DbCommand deleteCFMachineDtls(int MachineIDPK)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Removes all of one machine's custom values; returned unexecuted.
            DbCommand dbCmd = Get_Command("DELETE FROM tblMachine_CustomFields WHERE fldMachineIDPK = " + MachineIDPK);
            return dbCmd;
        }

        #endregion
        #region Material Database
        /// <summary>
        /// Search Like without numeric
        /// </summary>
        /// <param name="searchfor"></param>
        /// <returns></returns>
        public DbDataReader searchString_Material(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // One parameter serves all three columns, so with searchfor "%ABS%" a row matches when
            // any of the three contains ABS.
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID LIKE @fldSearchString or fldBaseResin LIKE @fldSearchString or fldManufacturer LIKE @fldSearchString");
            Set_Parameter(dbCmd, "@fldSearchString", searchfor, DbType.String);

            readDtls = dbCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Searches with Numeric
        /// </summary>
        /// <param name="searchfor"></param>
        /// <returns>sqlDtReader</returns>
        public DbDataReader searchNumber_Material(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand dbCmd = Get_Command("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID LIKE @fldSearchString or fldBaseResin LIKE @fldSearchString or fldManufacturer LIKE @fldSearchString or fldSpecificGravity LIKE @searchfor or fldMinMeltTemp LIKE @searchfor or fldMaxMeltTemp LIKE @searchfor or fldAvgMeltTemp LIKE @searchfor or fldMinMoldTemp LIKE @searchfor or fldMaxMoldTemp LIKE @searchfor or fldAvgMoldTemp LIKE @searchfor or fldDryingTemp LIKE @searchfor or fldDryingTimeMin LIKE @searchfor or fldDryingTimeMax LIKE @searchfor or fldMaxResidenceTime LIKE @searchfor ");
            Set_Parameter(dbCmd, "@fldSearchString", searchfor, DbType.String);
            // The numeric parameter is the text with % removed, parsed as a double under the
            // current culture: "%1.2%" gives 1.2. Text that does not parse, such as "%abc%",
            // throws FormatException before the query runs.
            string tmpSearch = searchfor;
            tmpSearch = tmpSearch.Replace("%", "");
            Set_Parameter(dbCmd, "@searchfor", Convert.ToDouble(tmpSearch), DbType.Double);

            readDtls = dbCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Check if already Exist
        /// </summary>
        /// <param name="MaterialID"></param>
        /// <returns></returns>
        public bool FindDuplicate_Material(string MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            //Write the SQL Query
            DbCommand dbCmd = Get_Command("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID LIKE @fldMaterialID");
            // Without wildcards in MaterialID, LIKE acts as an equality test, though a % or _
            // inside the id widens the match. True is returned on the first match, and finally
            // closes the reader on both paths.
            Set_Parameter(dbCmd, "@fldMaterialID", MaterialID, DbType.String);

            readDtls = dbCmd.ExecuteReader();

            try
            {
                if (readDtls.Read())
                    return true; //data Exist               
                else
                    return false; //data doesnt exist
            }
            finally
            {
                readDtls.Close();
            }
        }
        #endregion
    }
}
