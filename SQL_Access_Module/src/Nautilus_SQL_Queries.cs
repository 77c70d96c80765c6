/*
 * Builds and runs SQL Server queries for user-defined custom fields and for the material table,
 * plus Base64 helpers used to read a stored password from Network.ini. Custom field definitions
 * live in tblCustomFields, keyed by fldCFID and split by fldType. Values for each material, mold
 * or machine live in three matching detail tables that refer back to a definition by fldCFID,
 * which GetCustomFieldID and GetLastCustomFieldID look up. Every query method first opens the
 * shared connection con if it is closed and never closes it. Each method then does one of three
 * things: runs the statement itself and returns a plain value, returns an open SqlDataReader, or
 * returns a prepared SqlCommand that the caller must execute.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using ADOX;
using System.Data.OleDb;

namespace SQL_Access_Module
{
    public partial class Nautilus_SQL_Queries
    {
        public static ADOX.Catalog cat = new ADOX.Catalog();
        public static Ini.IniFile iniPath = new Ini.IniFile(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "Network.ini"));//Path is read, when the DLL is loaded. Hence, the current directory will point to the folder that contains the Autoload.exe file.
        static string datasource;
        static string initialcatlog;
        static string UserID;
        public static string connStr = "Data Source=(local);Initial Catalog=Nautilus;Persist Security Info=True;User ID=sa;Password=YOUR_PASSWORD";
        /// <summary>
        /// Instance-wide reader slot shared by most query methods. Each call that assigns it
        /// replaces the reference but does not close the reader it held before. Readers returned to
        /// callers are the same object stored here.
        /// </summary>
        SqlDataReader readDtls;
        public static string constr;


        SqlConnection conn;

        /// <summary>
        /// Reads the Password key from the ServerDetails section of Network.ini and Base64-decodes
        /// it to UTF-8 text. An empty value skips decoding and returns "". A value that is not
        /// valid Base64 makes base64Decode throw.
        /// </summary>
        public static string readpassword()
        {
            string pwd = iniPath.IniReadValue("ServerDetails", "Password");
            string decrypt_pwd = "";
            if (pwd != string.Empty)
                decrypt_pwd = base64Decode(pwd);

            return decrypt_pwd;
        }


        //Encode
        public static string base64Encode(string sData) // Encode    
        {
            try
            {
                // This array is replaced at once by the one GetBytes returns, so its length does
                // not limit the output. A null sData throws here, and the catch below wraps that
                // error.
                byte[] encData_byte = new byte[sData.Length];
                encData_byte = System.Text.Encoding.UTF8.GetBytes(sData);
                // Example: "abc" becomes bytes 61 62 63 and encodes to "YWJj". Every 3 input bytes
                // produce 4 output characters.
                string encodedData = Convert.ToBase64String(encData_byte);
                return encodedData;
            }
            catch (Exception ex)
            {
                // The inner message is appended straight after the prefix with no separator, and
                // the original exception is not kept as InnerException.
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }
        //Decode

        public static string base64Decode(string sData) // Decode    
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();
                // Input that is not valid Base64 throws here, and the catch rethrows it with the
                // "Error in base64Decode" prefix. Example: "YWJj" gives bytes 61 62 63, which
                // decode to "abc".
                byte[] todecode_byte = Convert.FromBase64String(sData);
                // The chars are counted first so the array below has exactly the right size for
                // GetChars to fill.
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                string result = new String(decoded_char);
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Decode" + ex.Message);
            }
        }





        /// <summary>
        /// Forces a freshly opened connection. A closed connection is opened; in any other state it
        /// is closed and reopened. Closing it also ends any reader still open on it, so call this
        /// only when no reader is in use.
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

        /******************** Custom Field Factory ********************/
        public SqlDataReader readCustomFields_Name(string Type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand readComm = new SqlCommand("SELECT * FROM tblCustomFields WHERE fldType=@fldType", con);
            readComm.Parameters.Add("@fldType", SqlDbType.VarChar).Value = Type;
            return readComm.ExecuteReader();
        }

        /// <summary>
        /// Returns the INSERT unexecuted. The new fldCFID is produced by the database and is not
        /// returned here; use GetLastCustomFieldID or GetCustomFieldID after executing to get it.
        /// </summary>
        public SqlCommand insertCustomFields_Name(string Name, string Type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand insertComm = new SqlCommand("INSERT INTO tblCustomFields(fldName,fldType) VALUES(@fldName,@fldType) ", con);
            insertComm.Parameters.Add("@fldName", SqlDbType.VarChar).Value = Name;
            insertComm.Parameters.Add("@fldType", SqlDbType.VarChar).Value = Type;
            return insertComm;
        }

        /// <summary>
        /// Returns the highest fldCFID over all types, or 0 when the table is empty. Example: IDs 3
        /// and 7 give 7.
        /// </summary>
        public int GetLastCustomFieldID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            int count = 0;
            SqlCommand countComm = new SqlCommand("SELECT MAX(fldCFID) FROM tblCustomFields", con);
            // MAX returns NULL on an empty table. The first ExecuteScalar only tests for that, and
            // the query is then run a second time to get the value.
            if (!countComm.ExecuteScalar().Equals(System.DBNull.Value))
                count = Convert.ToInt32(countComm.ExecuteScalar());
            return count;
        }

        /// <summary>
        /// fldCFID is written into the SQL text as a number, and only the type goes through a
        /// parameter. The command is returned unexecuted.
        /// </summary>
        public SqlCommand deleteCustomFields(int fldCFID, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand delComm = new SqlCommand("DELETE FROM tblCustomFields WHERE fldCFID = " + fldCFID + " AND fldType= @fldType", con);
            // The type is sent with one space appended, e.g. "Mold" is sent as "Mold ". SQL
            // Server's = comparison ignores trailing spaces, so this still matches rows stored as
            // "Mold".
            delComm.Parameters.Add("@fldType", SqlDbType.VarChar).Value = type + " ";
            return delComm;
        }

        /// <summary>
        /// Renames the definition that has both the given fldCFID and the given type. A pair that
        /// does not exist affects zero rows. The command is returned unexecuted.
        /// </summary>
        public SqlCommand updateCustomFields(int itemTag, string Name, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand upComm = new SqlCommand("UPDATE tblCustomFields SET fldName = @Name WHERE fldCFID = @itemTag AND fldType=@fldType", con);
            upComm.Parameters.Add("@Name", SqlDbType.VarChar).Value = Name;
            upComm.Parameters.Add("@itemTag", SqlDbType.Int).Value = itemTag;
            upComm.Parameters.Add("@fldType", SqlDbType.VarChar).Value = type;
            return upComm;
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so executing it sets the column on every row of
        /// tblConditionalFormating. Only "Machine" and "Mold" are matched, and the match is
        /// case-sensitive.
        /// </summary>
        public SqlCommand updateConditionalFormatting(string Name, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // For any other type this empty command is returned as is, with no text and no
            // connection. It cannot be executed as a query.
            SqlCommand upComm = new SqlCommand();
            if (type == "Machine")
            {
                upComm = new SqlCommand("UPDATE tblConditionalFormating SET fldMachineCFID = @Name", con);
                upComm.Parameters.Add("@Name", SqlDbType.VarChar).Value = Name;
            }
            else if (type == "Mold")
            {
                upComm = new SqlCommand("UPDATE tblConditionalFormating SET fldMoldCFID = @Name", con);
                upComm.Parameters.Add("@Name", SqlDbType.VarChar).Value = Name;
            }
            return upComm;
        }

        /// <summary>
        /// Counts the definitions of one type. COUNT gives 0 rather than NULL when nothing matches,
        /// so the normal empty result is 0.
        /// </summary>
        public int GetCustomFieldCount(string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand countComm = new SqlCommand("SELECT COUNT(fldCFID) FROM tblCustomFields WHERE fldType=@fldType", con);
            countComm.Parameters.Add("@fldType", SqlDbType.VarChar).Value = type;
            object z = countComm.ExecuteScalar();
            if (z.Equals(System.DBNull.Value))
            {
                return 0;
            }
            else
                return Convert.ToInt32(z);
        }

        //delete any existing details of the machine/mold/material (if any)
        public void deleteCFID(int CFID)
        {
            deleteCFID_Material(CFID);
            deleteCFID_Mold(CFID);
            deleteCFID_Machine(CFID);
        }

        public void deleteCFID_Material(int CFID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Executed right away, unlike the delete methods that return a command. The integer
            // CFID is placed directly into the SQL text.
            SqlCommand delComm = new SqlCommand("DELETE FROM tblMaterial_CustomFields WHERE fldCFID = " + CFID, con);
            delComm.ExecuteNonQuery();
        }

        public void deleteCFID_Mold(int CFID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand delComm = new SqlCommand("DELETE FROM tblMold_CustomFields WHERE fldCFID = " + CFID, con);
            delComm.ExecuteNonQuery();
        }

        public void deleteCFID_Machine(int CFID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand delComm = new SqlCommand("DELETE FROM tblMachine_CustomFields WHERE fldCFID = " + CFID, con);
            delComm.ExecuteNonQuery();
        }

        //get Custom Field ID
        public int GetCustomFieldID(string Name, string Type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand countComm = new SqlCommand("SELECT fldCFID FROM tblCustomFields WHERE fldName=@Name AND fldType=@Type", con);
            countComm.Parameters.Add("@Name", SqlDbType.VarChar).Value = Name;
            countComm.Parameters.Add("@Type", SqlDbType.VarChar).Value = Type;
            this.readDtls = countComm.ExecuteReader();
            try
            {
                if (readDtls.Read())
                {
                    object z = readDtls["fldCFID"];
                    return Convert.ToInt32(z);
                }
                else
                    return -1;
            }
            finally
            {
                readDtls.Close();
            }
        }

        //Check if Custom Field exists to avoid duplication when creating a new custom field
        public bool Custom_Field_Exists(String Type, String Name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand checkComm = new SqlCommand("SELECT fldName FROM tblCustomFields WHERE fldType=@fldType and fldName =@fldName ;", con);
            checkComm.Parameters.Add("@fldType", SqlDbType.VarChar).Value = Type;
            checkComm.Parameters.Add("@fldName", SqlDbType.VarChar).Value = Name;
            // This local reader hides the readDtls field, so the field is left unchanged. Both
            // branches close it before returning.
            SqlDataReader readDtls = checkComm.ExecuteReader();
            if (readDtls.HasRows)//rows exist
            {
                readDtls.Close();
                return true;
            }
            else
            {
                readDtls.Close();
                return false;
            }
        }

        /******************** Custom field details for data transfer ********************/
        /******************** Material Data Xfer ********************/
        public int searchCustomFieldsMaterialID_Material(string CFText)
        {
            // CFText is a LIKE pattern, so the caller decides on wildcards. Without % or _, it
            // behaves as an equality test under the column's collation.
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterial_CustomFields WHERE fldCustomFieldVal LIKE @CFText", con);
            Selectcomm.Parameters.Add("@CFText", SqlDbType.VarChar).Value = CFText;
            // This reader is closed before the method returns, so the connection is free for
            // further commands. Only the first
            // matching row is used, and -1 means no match.
            readDtls = Selectcomm.ExecuteReader();
            try
            {
                if (readDtls.Read())
                {
                    return Convert.ToInt32(readDtls["fldMaterialIDPK"]);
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
        /// The material ID is placed directly into the SQL text. The reader is left open for the
        /// caller to read and close.
        /// </summary>
        public SqlDataReader readCustomFields_Material(int MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterial_CustomFields WHERE fldMaterialIDPK=" + MaterialID, con);
            return Selectcomm.ExecuteReader();
        }

        /// <summary>
        /// Narrows the material values to one custom field. A material normally has at most one row
        /// per field, but nothing here enforces that.
        /// </summary>
        public SqlDataReader readCustomFields_MaterialCustName(int MaterialID, int CFID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterial_CustomFields WHERE fldMaterialIDPK=" + MaterialID + " AND fldCFID=" + CFID, con);
            return Selectcomm.ExecuteReader();
        }

        /// <summary>
        /// Adds one value row linking a definition to a material. The command is returned
        /// unexecuted, and inserting the same pair twice is not prevented here.
        /// </summary>
        public SqlCommand insertCustomFields_Material(int CFID, int MaterialIDPK, string CustomFieldVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand insertComm = new SqlCommand("INSERT INTO tblMaterial_CustomFields(fldCFID,fldMaterialIDPK,fldCustomFieldVal) VALUES(@fldCFID,@fldMaterialIDPK,@fldCustomFieldVal) ", con);
            insertComm.Parameters.Add("@fldCFID", SqlDbType.Int).Value = CFID;
            insertComm.Parameters.Add("@fldMaterialIDPK", SqlDbType.Int).Value = MaterialIDPK;
            insertComm.Parameters.Add("@fldCustomFieldVal", SqlDbType.VarChar).Value = CustomFieldVal;
            return insertComm;
        }

        /// <summary>
        /// Changes the value for an existing (material, field) pair only. A missing pair affects
        /// zero rows instead of inserting one, and ExecuteNonQuery reports that as 0.
        /// </summary>
        public SqlCommand UpdateCustomFields_Material(int CFID, int MaterialIDPK, string CustomFieldVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand UpComm = new SqlCommand("UPDATE tblMaterial_CustomFields SET fldCustomFieldVal = @fldCustomFieldVal WHERE fldMaterialIDPK=@fldMaterialIDPK AND fldCFID=@fldCFID", con);
            UpComm.Parameters.Add("@fldCustomFieldVal", SqlDbType.VarChar).Value = CustomFieldVal;
            UpComm.Parameters.Add("@fldMaterialIDPK", SqlDbType.Int).Value = MaterialIDPK;
            UpComm.Parameters.Add("@fldCFID", SqlDbType.Int).Value = CFID;
            return UpComm;
        }

        /// <summary>
        /// Returns a command that removes every custom-field value of one material, across all
        /// fields.
        /// </summary>
        public SqlCommand deleteCFMaterialDtls(int MaterialIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand delComm = new SqlCommand("DELETE FROM tblMaterial_CustomFields WHERE fldMaterialIDPK = " + MaterialIDPK, con);
            return delComm;
        }

        /******************** Mold Data Xfer ********************/
        public int searchCustomFieldsMoldID_Mold(string CFText)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMold_CustomFields WHERE fldCustomFieldVal LIKE @CFText", con);
            Selectcomm.Parameters.Add("@CFText", SqlDbType.VarChar).Value = CFText;
            readDtls = Selectcomm.ExecuteReader();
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
        /// Returns an open reader over all custom-field values of one mold. The caller must close
        /// it.
        /// </summary>
        public SqlDataReader readCustomFields_Mold(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMold_CustomFields WHERE fldMoldIDPK=" + MoldID, con);
            return Selectcomm.ExecuteReader();
        }

        /// <summary>
        /// Returns an unexecuted INSERT of one mold value row. CFID should be an existing fldCFID
        /// of type "Mold" for the row to make sense.
        /// </summary>
        public SqlCommand insertCustomFields_Mold(int CFID, int MoldIDPK, string CustomFieldVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand insertComm = new SqlCommand("INSERT INTO tblMold_CustomFields(fldCFID,fldMoldIDPK,fldCustomFieldVal) VALUES(@fldCFID,@fldMoldIDPK,@fldCustomFieldVal) ", con);
            insertComm.Parameters.Add("@fldCFID", SqlDbType.Int).Value = CFID;
            insertComm.Parameters.Add("@fldMoldIDPK", SqlDbType.Int).Value = MoldIDPK;
            insertComm.Parameters.Add("@fldCustomFieldVal", SqlDbType.VarChar).Value = CustomFieldVal;
            return insertComm;
        }

        /// <summary>
        /// Updates the value of an existing (mold, field) pair only. If the pair is missing,
        /// nothing changes.
        /// </summary>
        public SqlCommand UpdateCustomFields_Mold(int CFID, int MoldIDPK, string CustomFieldVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand UpComm = new SqlCommand("UPDATE tblMold_CustomFields SET fldCustomFieldVal = @fldCustomFieldVal WHERE fldMoldIDPK=@fldMoldIDPK AND fldCFID=@fldCFID", con);
            UpComm.Parameters.Add("@fldCustomFieldVal", SqlDbType.VarChar).Value = CustomFieldVal;
            UpComm.Parameters.Add("@fldMoldIDPK", SqlDbType.Int).Value = MoldIDPK;
            UpComm.Parameters.Add("@fldCFID", SqlDbType.Int).Value = CFID;
            return UpComm;
        }

        /// <summary>
        /// Returns a command that removes every custom-field value of one mold.
        /// </summary>
        public SqlCommand deleteCFMoldDtls(int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand delComm = new SqlCommand("DELETE FROM tblMold_CustomFields WHERE fldMoldIDPK = " + MoldIDPK, con);
            return delComm;
        }

        /// <summary>
        /// Narrows the mold values to one custom field. Both IDs are placed directly into the SQL
        /// text.
        /// </summary>
        public SqlDataReader readCustomFields_MoldCustName(int MoldID, int CFID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMold_CustomFields WHERE fldMoldIDPK=" + MoldID + " AND fldCFID=" + CFID, con);
            return Selectcomm.ExecuteReader();
        }

        /******************** Machine Data Xfer ********************/
        public int searchCustomFieldsMachineID_Machine(string CFText)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMachine_CustomFields WHERE fldCustomFieldVal LIKE @CFText", con);
            Selectcomm.Parameters.Add("@CFText", SqlDbType.VarChar).Value = CFText;
            readDtls = Selectcomm.ExecuteReader();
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
        /// Returns an open reader over all custom-field values of one machine. The caller must
        /// close it.
        /// </summary>
        public SqlDataReader readCustomFields_Machine(int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMachine_CustomFields WHERE fldMachineIDPK=" + MachineID, con);
            return Selectcomm.ExecuteReader();
        }

        /// <summary>
        /// Narrows the machine values to one custom field. The reader is left open for the caller.
        /// </summary>
        public SqlDataReader readCustomFields_MachineCustName(int MachineID, int CFID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMachine_CustomFields WHERE fldMachineIDPK=" + MachineID + " AND fldCFID=" + CFID, con);
            return Selectcomm.ExecuteReader();
        }

        /// <summary>
        /// Returns an unexecuted INSERT of one machine value row. Duplicates of the same (machine,
        /// field) pair are not checked here.
        /// </summary>
        public SqlCommand insertCustomFields_Machine(int CFID, int MachineIDPK, string CustomFieldVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand insertComm = new SqlCommand("INSERT INTO tblMachine_CustomFields(fldCFID,fldMachineIDPK,fldCustomFieldVal) VALUES(@fldCFID,@fldMachineIDPK,@fldCustomFieldVal) ", con);
            insertComm.Parameters.Add("@fldCFID", SqlDbType.Int).Value = CFID;
            insertComm.Parameters.Add("@fldMachineIDPK", SqlDbType.Int).Value = MachineIDPK;
            insertComm.Parameters.Add("@fldCustomFieldVal", SqlDbType.VarChar).Value = CustomFieldVal;
            return insertComm;
        }

        /// <summary>
        /// Updates the value of an existing (machine, field) pair only. A missing pair affects zero
        /// rows.
        /// </summary>
        public SqlCommand UpdateCustomFields_Machine(int CFID, int MachineIDPK, string CustomFieldVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand UpComm = new SqlCommand("UPDATE tblMachine_CustomFields SET fldCustomFieldVal = @fldCustomFieldVal WHERE fldMachineIDPK=@fldMachineIDPK AND fldCFID=@fldCFID", con);
            UpComm.Parameters.Add("@fldCustomFieldVal", SqlDbType.VarChar).Value = CustomFieldVal;
            UpComm.Parameters.Add("@fldMachineIDPK", SqlDbType.Int).Value = MachineIDPK;
            UpComm.Parameters.Add("@fldCFID", SqlDbType.Int).Value = CFID;
            return UpComm;
        }

        /// <summary>
        /// Returns a command that removes every custom-field value of one machine.
        /// </summary>
        public SqlCommand deleteCFMachineDtls(int MachineIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand delComm = new SqlCommand("DELETE FROM tblMachine_CustomFields WHERE fldMachineIDPK = " + MachineIDPK, con);
            return delComm;
        }

        /******************** Read Material ********************/
        public SqlDataReader searchString_Material(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID LIKE @fldSearchString or fldBaseResin LIKE @fldSearchString or fldManufacturer LIKE @fldSearchString", con);
            Selectcomm.Parameters.Add("@fldSearchString", SqlDbType.VarChar).Value = searchfor;
            readDtls = Selectcomm.ExecuteReader();
            return readDtls;
        }

        public SqlDataReader searchNumber_Material(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Two parameters are used here. @searchText carries the caller's pattern to the three
            // text columns, and @searchfor carries a plain number to the eleven numeric columns.
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID LIKE @searchText or fldBaseResin LIKE @searchText or fldManufacturer LIKE @searchText or fldSpecificGravity LIKE @searchfor or fldMinMeltTemp LIKE @searchfor or fldMaxMeltTemp LIKE @searchfor or fldAvgMeltTemp LIKE @searchfor or fldMinMoldTemp LIKE @searchfor or fldMaxMoldTemp LIKE @searchfor or fldAvgMoldTemp LIKE @searchfor or fldDryingTemp LIKE @searchfor or fldDryingTimeMin LIKE @searchfor or fldDryingTimeMax LIKE @searchfor or fldMaxResidenceTime LIKE @searchfor ", con);
            Selectcomm.Parameters.Add("@searchText", SqlDbType.VarChar).Value = searchfor;
            String Temp = searchfor;
            // Example: "%2.5%" stays "%2.5%" for the text columns and becomes 2.5 for the numeric
            // ones. Parsing follows the current culture, so the decimal separator depends on it.
            Temp = Temp.Replace("%", "");

            Selectcomm.Parameters.Add("@searchfor", SqlDbType.Float).Value = Convert.ToDouble(Temp);
            readDtls = Selectcomm.ExecuteReader();
            return readDtls;
        }

        //to check for duplicate    
        public bool FindDuplicate_Material(string MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // LIKE is used, so wildcard characters in MaterialID broaden the check, and '_' in a
            // real ID matches any character. The reader is closed before the method
            // returns.
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID LIKE @fldMaterialID", con);
            Selectcomm.Parameters.Add("@fldMaterialID", SqlDbType.VarChar).Value = MaterialID;
            readDtls = Selectcomm.ExecuteReader();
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
        /// Matches only the base resin column, using the caller's LIKE pattern.
        /// </summary>
        public SqlDataReader searchMaterialBaseResin(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterialDatabase WHERE fldBaseResin LIKE @fldBaseResin", con);
            Selectcomm.Parameters.Add("@fldBaseResin", SqlDbType.VarChar).Value = searchfor;
            readDtls = Selectcomm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Matches only the manufacturer column, using the caller's LIKE pattern.
        /// </summary>
        public SqlDataReader searchMaterialManufacturer(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterialDatabase WHERE fldManufacturer LIKE @fldManufacturer", con);
            Selectcomm.Parameters.Add("@fldManufacturer", SqlDbType.VarChar).Value = searchfor;
            readDtls = Selectcomm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns every material row in table order as an open reader.
        /// </summary>
        public SqlDataReader readMaterialDtls()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterialDatabase", con);
            readDtls = Selectcomm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Looks up a material by its integer key, which is placed directly into the SQL text. At
        /// most the matching rows come back, and the reader stays open.
        /// </summary>
        public SqlDataReader readMaterialDtls(int MaterialIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialIDPK = " + MaterialIDPK, con);
            readDtls = Selectcomm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Uses = rather than LIKE, so wildcard characters in MaterialID are matched as ordinary
        /// text.
        /// </summary>
        public SqlDataReader readMaterialDtls(string MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID = @fldMaterialID", con);
            Selectcomm.Parameters.Add("@fldMaterialID", SqlDbType.VarChar).Value = MaterialID;
            readDtls = Selectcomm.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Reads only specific gravity and maximum residence time for an exact material ID. The
        /// reader is left open for the caller.
        /// </summary>
        public SqlDataReader readSpecificGravity(string MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand Selectcomm = new SqlCommand("SELECT fldSpecificGravity, fldMaxResidenceTime FROM tblMaterialDatabase WHERE fldMaterialID = @fldMaterialID", con);
            Selectcomm.Parameters.Add("@fldMaterialID", SqlDbType.VarChar).Value = MaterialID;
            readDtls = Selectcomm.ExecuteReader();
            return readDtls;
        }


        //insert database values

        public SqlCommand InsertMaterialDtls(string MaterialID, string BaseResin, string Manufacturer, double SpecificGravity, double MinMeltTemp, double MaxMeltTemp, double AvgMeltTemp, double MinMoldTemp, double MaxMoldTemp, double AvgMoldTemp, double DryingTemp, double DryingTimeMin, double DryingTimeMax, double MaxResidenceTime, String MinMeltTempUnit, String MaxMeltTempUnit, string AvgMeltTempUnit, string MinMoldTempUnit, string MaxMoldTempUnit, string AvgMoldTempUnit, string DryingTempUnit, string DryingTimeMinUnit, string DryingTimeMaxUnit, string MaxResidenceTimeUnit)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand insertComm = new SqlCommand("INSERT INTO tblMaterialDatabase(fldMaterialID,fldBaseResin,fldManufacturer,fldSpecificGravity,fldMinMeltTemp,fldMaxMeltTemp,fldAvgMeltTemp,fldMinMoldTemp,fldMaxMoldTemp,fldAvgMoldTemp,fldDryingTemp,fldDryingTimeMin,fldDryingTimeMax,fldMaxResidenceTime,fldMinMeltTempUnit,fldMaxMeltTempUnit,fldAvgMeltTempUnit,fldMinMoldTempUnit,fldMaxMoldTempUnit,fldAvgMoldTempUnit,fldDryingTempUnit,fldDryingTimeMinUnit,fldDryingTimeMaxUnit,fldMaxResidenceTimeUnit) VALUES(@fldMaterialID,@fldBaseResin,@fldManufacturer,@fldSpecificGravity,@fldMinMeltTemp,@fldMaxMeltTemp,@fldAvgMeltTemp,@fldMinMoldTemp,@fldMaxMoldTemp,@fldAvgMoldTemp,@fldDryingTemp,@fldDryingTimeMin,@fldDryingTimeMax,@fldMaxResidenceTime,@fldMinMeltTempUnit,@fldMaxMeltTempUnit,@fldAvgMeltTempUnit,@fldMinMoldTempUnit,@fldMaxMoldTempUnit,@fldAvgMoldTempUnit,@fldDryingTempUnit,@fldDryingTimeMinUnit,@fldDryingTimeMaxUnit,@fldMaxResidenceTimeUnit)", con);
            insertComm.Parameters.Add("@fldMaterialID", SqlDbType.VarChar).Value = MaterialID;
            insertComm.Parameters.Add("@fldBaseResin", SqlDbType.VarChar).Value = BaseResin;
            insertComm.Parameters.Add("@fldManufacturer", SqlDbType.VarChar).Value = Manufacturer;
            insertComm.Parameters.Add("@fldSpecificGravity", SqlDbType.Float).Value = SpecificGravity;
            insertComm.Parameters.Add("@fldMinMeltTemp", SqlDbType.Float).Value = MinMeltTemp;
            insertComm.Parameters.Add("@fldMaxMeltTemp", SqlDbType.Float).Value = MaxMeltTemp;
            insertComm.Parameters.Add("@fldAvgMeltTemp", SqlDbType.Float).Value = AvgMeltTemp;
            insertComm.Parameters.Add("@fldMinMoldTemp", SqlDbType.Float).Value = MinMoldTemp;
            insertComm.Parameters.Add("@fldMaxMoldTemp", SqlDbType.Float).Value = MaxMoldTemp;
            insertComm.Parameters.Add("@fldAvgMoldTemp", SqlDbType.Float).Value = AvgMoldTemp;
            insertComm.Parameters.Add("@fldDryingTemp", SqlDbType.Float).Value = DryingTemp;
            insertComm.Parameters.Add("@fldDryingTimeMin", SqlDbType.Float).Value = DryingTimeMin;
            insertComm.Parameters.Add("@fldDryingTimeMax", SqlDbType.Float).Value = DryingTimeMax;
            insertComm.Parameters.Add("@fldMaxResidenceTime", SqlDbType.Float).Value = MaxResidenceTime;

            // Each unit string belongs to the numeric value of the same name above, e.g.
            // fldMinMeltTempUnit goes with fldMinMeltTemp.
            insertComm.Parameters.Add("@fldMinMeltTempUnit", SqlDbType.VarChar).Value = MinMeltTempUnit;
            insertComm.Parameters.Add("@fldMaxMeltTempUnit", SqlDbType.VarChar).Value = MaxMeltTempUnit;
            insertComm.Parameters.Add("@fldAvgMeltTempUnit", SqlDbType.VarChar).Value = AvgMeltTempUnit;
            insertComm.Parameters.Add("@fldMinMoldTempUnit", SqlDbType.VarChar).Value = MinMoldTempUnit;
            insertComm.Parameters.Add("@fldMaxMoldTempUnit", SqlDbType.VarChar).Value = MaxMoldTempUnit;
            insertComm.Parameters.Add("@fldAvgMoldTempUnit", SqlDbType.VarChar).Value = AvgMoldTempUnit;
            insertComm.Parameters.Add("@fldDryingTempUnit", SqlDbType.VarChar).Value = DryingTempUnit;
            insertComm.Parameters.Add("@fldDryingTimeMinUnit", SqlDbType.VarChar).Value = DryingTimeMinUnit;
            insertComm.Parameters.Add("@fldDryingTimeMaxUnit", SqlDbType.VarChar).Value = DryingTimeMaxUnit;
            insertComm.Parameters.Add("@fldMaxResidenceTimeUnit", SqlDbType.VarChar).Value = MaxResidenceTimeUnit;
            // Nothing here checks for an existing material ID. Call FindDuplicate_Material first
            // if duplicates must be avoided.
            return insertComm;
        }


    }
}
