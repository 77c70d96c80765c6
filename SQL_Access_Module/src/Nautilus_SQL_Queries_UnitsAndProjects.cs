/*
 * Runs the SQL behind units-of-measure settings, user module rights, projects and their mold
 * links, and process-sheet machine and mold lookups, all on the shared connection con. Each method
 * opens con only if it is closed and sends parameterized SQL. Some methods close con when done,
 * while those that return a reader or command leave it open for the caller. Saving default units
 * rewrites tblUOM_Defaults and then calls conversion_settings, which rewrites tblUOM_Settings.
 * Inserting a project checks for duplicates, writes the row, then links a mold through
 * Insert_Project_Mold_index. Several methods keep their reader in the shared readDtls field, so
 * each such call replaces the previous reference.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections;

namespace SQL_Access_Module
{
    public partial class Nautilus_SQL_Queries
    {
        /*For reading User permissions for the respective module*/
        public Int32 Get_Module_ID(string Moldule_Name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand command1 = new SqlCommand("select fld_Module_ID from tbl_User_Modules where fld_Module_Name=@module_name;", con);
            command1.Parameters.AddWithValue("@module_name", (object)Moldule_Name ?? DBNull.Value);
            // A module name that matches no row makes ExecuteScalar return null, which
            // Convert.ToInt32 turns into 0, so callers get 0 for an unknown module.
            return Convert.ToInt32(command1.ExecuteScalar());
        }

        public SqlDataReader Read_User_Permissions(Int32 user_id, Int32 Module_id)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand command = new SqlCommand("select fld_Rights from tbl_User_Module_Rights where fld_Usr_ID=@user_id and fld_Module_ID=@module_id", con);
            command.Parameters.AddWithValue("@user_id", user_id);
            command.Parameters.AddWithValue("@module_id", Module_id);
            // The reader is kept in readDtls and returned with con still open; the caller reads
            // the fld_Rights rows and must close the reader before another command runs on this
            // connection.
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        public Int32 conversion_settings(Int32 unit, Int32 user_settings)
        {
            Int32 rows = 0;
            SqlCommand command;

            if (con.State == ConnectionState.Closed)
                con.Open();

            // Replaces whatever tblUOM_Settings holds with a single row made of unit and
            // user_settings, and returns the insert's affected-row count, which is 1 on success.
            rows = 0;
            Int32 rows1 = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();
            // COUNT over a column counts only its non-null values, and the DELETE below runs only
            // when that count is above zero.
            command = new SqlCommand("select COUNT(fld_default_um) from tblUOM_Settings", con);
            readDtls = command.ExecuteReader();
            if (readDtls.Read())
            {
                rows1 = readDtls.GetInt32(0);
            }

            // The count reader must be closed before the DELETE or INSERT runs, because a
            // connection cannot run another command while a reader on it is still open.
            command.Dispose();
            readDtls.Close();
            readDtls.Dispose();
            if (rows1 > 0)
            {
                command = new SqlCommand("DELETE FROM tblUOM_Settings", con);
                command.ExecuteNonQuery();
            }
            String DB_String = "insert into tblUOM_Settings(fld_default_um,fld_User_settings) values(@units,@values)";
            command = new SqlCommand(DB_String, con);
            command.Parameters.Add("@units", SqlDbType.Int).Value = unit;
            command.Parameters.Add("@values", SqlDbType.Int).Value = user_settings;

            rows = command.ExecuteNonQuery();

            // Closing here leaves con closed for the caller. save_default_Units closes con itself
            // before calling this method, and the open check at the top reopens it.
            con.Close();
            return rows;
        }

        public SqlDataReader readUnit_values()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns every column of tblUOM_Settings through readDtls. The caller owns the reader
            // and must close it.
            SqlCommand command = new SqlCommand("select * from tblUOM_Settings", con);
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        public Int32 save_default_Units(ArrayList parameterName, ArrayList Default_value, ArrayList Decimal_Value, Int32 unit, Int32 user_settings)
        {

            // parameterName, Default_value and Decimal_Value are parallel lists read at the same
            // index. The loop bound is Default_value.Count, so the other two need at least that
            // many items, or indexing throws ArgumentOutOfRangeException.
            Int32 rows1 = 0;
            SqlCommand command;

            if (con.State == ConnectionState.Closed)
                con.Open();

            rows1 = 0;
            Int32 rows2 = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();
            command = new SqlCommand("select COUNT(fld_Name) from tblUOM_Defaults", con);
            readDtls = command.ExecuteReader();
            if (readDtls.Read())
            {
                rows1 = readDtls.GetInt32(0);
            }

            command.Dispose();
            readDtls.Close();
            readDtls.Dispose();
            // Every existing default row is removed before the new set goes in, so the table ends
            // up holding exactly the rows in the lists.
            if (rows1 > 0)
            {
                command = new SqlCommand("DELETE FROM tblUOM_Defaults", con);
                command.ExecuteNonQuery();
            }
            // for inserting one by one 
            for (Int32 i = 0; i < Default_value.Count; i++)
            {
                String DB_String = "insert into tblUOM_Defaults(fld_Name,fld_Default_Units,fld_Decimals) values(@Name,@Default_Units,@fld_Decimals) ";

                command = new SqlCommand(DB_String, con);
                command.Parameters.Add("@Name", SqlDbType.VarChar).Value = (Convert.ToString(parameterName[i]));
                command.Parameters.Add("@Default_Units", SqlDbType.VarChar).Value = Convert.ToString(Default_value[i]);
                command.Parameters.Add("@fld_Decimals", SqlDbType.Float).Value = Convert.ToDouble(Decimal_Value[i]);

                // rows1 ends up holding the count from the last insert. With empty lists it keeps
                // the COUNT read earlier. Example: five old rows and no new items give rows1 = 5,
                // so all defaults are deleted and conversion_settings still runs.
                rows1 = command.ExecuteNonQuery();

            }
            con.Close();
            rows2 = 0;
            // Returns 0 when nothing was inserted. Otherwise it returns the row count reported by
            // conversion_settings.
            if (rows1 > 0)
            {
                rows2 = conversion_settings(unit, user_settings);
            }

            return rows2;
        }

        public SqlDataReader read_default_Units()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns every column of tblUOM_Defaults through readDtls, leaving con open for the
            // caller to read.
            SqlCommand command = new SqlCommand("select * from tblUOM_Defaults", con);
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        public double get_Decimal_Value(string cmbValue)
        {
            double v = 0;
            SqlCommand command;
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Looks up by unit text and returns the fld_Decimals of the first matching row, or 0
            // when none matches. GetDouble expects the SQL float type that save_default_Units
            // writes.
            command = new SqlCommand("SELECT fld_Decimals FROM tblUOM_Defaults WHERE fld_Default_Units = @cmbValue", con);
            command.Parameters.AddWithValue("@cmbValue", (object)cmbValue ?? DBNull.Value);
            readDtls = command.ExecuteReader();
            if (readDtls.Read())
            {
                v = readDtls.GetDouble(0);
            }
            readDtls.Close();

            return v;
        }

        public Int32 InsertProjectDtls(string ProjectId, string ProjectName, string MoldId, string Customer, string Program_manager, string Start_date, string Additional_notes)
        {
            // Return codes are 1 for inserted, 2 when is_project_unique finds a matching id or
            // name, and 0 when the insert throws. The uniqueness check runs before the try, so its
            // own exceptions reach the caller.
            Int32 flag = is_project_unique(ProjectId, ProjectName);
            if (con.State == ConnectionState.Closed)
                con.Open();

            try
            {

                if (flag == 1)
                {
                    // MoldId is not stored in the project row. It is used only afterwards, to
                    // write the link in tbl_Project_Mold_Index.
                    SqlCommand command = new SqlCommand("Insert into tbl_Project_Details (fld_Project_id,fld_Project_Name,fld_customer,fld_PM,fld_start_date,fld_additional_notes) values(@fldprojectid,@fldprojectname,@fldcustomer,@fldprojmanager,@fldstart_date,@fldAdditionalnotes);", con);
                    command.Parameters.AddWithValue("@fldprojectid", ProjectId);
                    command.Parameters.AddWithValue("@fldprojectname", ProjectName);
                    command.Parameters.AddWithValue("@fldcustomer", Customer);
                    command.Parameters.AddWithValue("@fldprojmanager", Program_manager);
                    // Convert.ToDateTime parses the text with the current culture. A string it
                    // cannot parse throws FormatException, which is caught below and gives the
                    // result 0.
                    command.Parameters.AddWithValue("@fldstart_date", Convert.ToDateTime(Start_date));
                    command.Parameters.AddWithValue("@fldAdditionalnotes", Additional_notes);
                    command.ExecuteNonQuery();
                    // con is closed before the mold link is written, and Insert_Project_Mold_index
                    // reopens it. That method catches its own exceptions, so this method still
                    // returns 1 when the link row is not written.
                    con.Close();
                    Insert_Project_Mold_index(ProjectId, MoldId);

                }
                else
                    return 2;
            }
            catch (Exception)
            {
                return 0;
            }

            return 1;
        }
        //Validating Project ID 
        public Int32 is_project_unique(string ProjectId, string ProjectName)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Reads every project and compares in C# with String.Equals, which is ordinal and
            // case-sensitive. The result is 0 as soon as a row matches the id or the name, and 1
            // otherwise. Example: with an existing row "P1"/"Alpha", the arguments ("P2", "Alpha")
            // give 0.
            SqlCommand command = new SqlCommand("select fld_Project_id,fld_Project_Name from tbl_Project_Details; ", con);
            SqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {

                if (reader.GetString(0).Equals(ProjectId) || reader.GetString(1).Equals(ProjectName))
                {
                    // On a match only the reader is closed and con stays open. The connection is
                    // closed only on the path that returns 1.
                    reader.Close();
                    return 0;
                }
            }
            con.Close();
            return 1;
        }

        // Validating Project ID Unique
        public bool is_Project_ID_Unique(string Project_id)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand command = new SqlCommand("select fld_Project_id from tbl_Project_Details where fld_Project_id = @project_id; ", con);
            command.Parameters.AddWithValue("@project_id", (object)Project_id ?? DBNull.Value);
            SqlDataReader reader = command.ExecuteReader();
            // HasRows is true when some project already has this id, so the method returns true
            // when the id is taken and false when it is free.
            bool has_rows = reader.HasRows;
            reader.Close();
            if (has_rows)
                return true;
            else
                return false;
        }

        // Validating Project Name Unique
        public bool is_Project_Name_Unique(string Project_name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand command = new SqlCommand("select fld_Project_Name from tbl_Project_Details where fld_Project_Name = @project_name; ", con);
            command.Parameters.AddWithValue("@project_name", (object)Project_name ?? DBNull.Value);
            SqlDataReader reader = command.ExecuteReader();
            // Returns true when some project already uses this exact name and false when none
            // does, with the comparison following the database collation.
            bool has_rows = reader.HasRows;
            reader.Close();
            if (has_rows)
                return true;
            else
                return false;
        }

       //reading recent pk_id ,Mold_ID & Updating Project_Mold_Index
        public void Insert_Project_Mold_index(string ProjectId, string MoldId)
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();

                // The project key is found by project id, so the project row must already exist,
                // as it does when InsertProjectDtls calls this. The result of Read is not checked:
                // if no row matches, GetInt32 throws and the catch below handles it.
                SqlCommand command2 = new SqlCommand("select fld_project_primary_key from tbl_Project_Details where fld_Project_id =@project_id;", con);
                command2.Parameters.AddWithValue("@project_id", (object)ProjectId ?? DBNull.Value);
                SqlDataReader reader2 = command2.ExecuteReader();
                reader2.Read();
                int Projct_key = reader2.GetInt32(0);
                reader2.Close();

                // The mold is looked up by its number in tblMoldDatabase to get its primary key.
                // When the number matches several rows, the first one returned is used.
                SqlCommand command3 = new SqlCommand("select fldMoldIDPK from tblMoldDatabase where fldMoldNumber = @mold_number;", con);
                command3.Parameters.AddWithValue("@mold_number", (object)MoldId ?? DBNull.Value);
                SqlDataReader reader3 = command3.ExecuteReader();
                reader3.Read();
                int Mold_key = reader3.GetInt32(0);
                reader3.Close();

                // The INSERT has no column list, so the values go in by position: the project key
                // first, then the mold key, in the table's column order.
                SqlCommand command4 = new SqlCommand("Insert into tbl_Project_Mold_Index values(@fldproject_primary_key,@fld_mold_id);", con);
                command4.Parameters.AddWithValue("@fldproject_primary_key", Projct_key);
                command4.Parameters.AddWithValue("@fld_mold_id", Mold_key);
                command4.ExecuteNonQuery();

                con.Close();

            }

            catch (Exception e)
            {
                // The exception is written to the console and not rethrown, so callers cannot tell
                // that the link was not saved.
                Console.Write(e);
                // Closing the connection also ends a reader left open by the failed lookup.
                con.Close();
            }

        }

        // Reading for Project index table
        public int Get_Project_PKID(int Mold_ID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns the project key linked to this mold key, or 0 when the mold has no link.
            // When there are several links, the first row read is used.
            SqlCommand command = new SqlCommand("select fld_Project_primary_key from tbl_Project_Mold_Index where fld_Mold_id = @fld_Mold_ID ;", con);
            command.Parameters.AddWithValue("@fld_Mold_ID", Mold_ID);
            SqlDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                int pkid = reader.GetInt32(0);
                reader.Close();
                return pkid;
            }
            else
            {
                reader.Close();
                return 0;
            }
        }

        // Get All Existing Projects Details from Project Details table
        public SqlCommand Existing_Project_Details()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The command is returned without being run and con is already open. The caller runs
            // it, for example with ExecuteReader or a data adapter, and closes what it opens.
            SqlCommand command = new SqlCommand("select * from tbl_Project_Details;", con);
            return command;
        }

        // Get Mold's Numbers using particular Project ID
        public SqlDataReader Get_Mold_Num_Using_Project_Id(int Project_PKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns a reader over the mold keys linked to one project. The caller must close it.
            SqlCommand command = new SqlCommand("select fld_Mold_id from tbl_Project_Mold_Index where fld_Project_primary_key=@project_pkid ; ", con);
            command.Parameters.AddWithValue("@project_pkid", Project_PKID);
            return command.ExecuteReader();
        }

        // Check Mold Is Unique For each Project
        public bool Check_Mold_Is_Unique_For_Project(int MoldPKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns false when the mold key is linked to any project and true when it is linked
            // to none, so a mold can belong to only one project at a time.
            SqlCommand command = new SqlCommand("select fld_Mold_id from tbl_Project_Mold_Index where fld_Mold_id=@mold_pkid ; ", con);
            command.Parameters.AddWithValue("@mold_pkid", MoldPKID);
            SqlDataReader reader = command.ExecuteReader();
            bool has_rows = reader.HasRows;
            reader.Close();
            if (has_rows)
            {
                return false;
            }
            else
                return true;
        }

        //Search Project
        public SqlDataReader Search_Project(string search_key)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // search_key is used as the LIKE pattern as it stands, against every project column.
            // No wildcards are added, so "Alp%" matches "Alpha" while "Alp" matches only values
            // equal to "Alp" under the collation.
            SqlCommand command = new SqlCommand("select * from tbl_Project_Details where fld_Project_id like @search or fld_Project_Name like @search or fld_customer like @search or fld_PM like @search or fld_start_date like @search or fld_additional_notes like @search", con);
            command.Parameters.AddWithValue("@search", search_key);
            return command.ExecuteReader();
        }

        // Get Particular Project Id from Project Details
        public int Get_Project_Primary_Key(string Project_name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Finds the project key by exact name and returns 0 when no project has that name.
            // When names repeat, the first row read is used.
            SqlCommand command = new SqlCommand("select fld_project_primary_key from tbl_Project_Details where fld_Project_Name = @project_name ", con);
            command.Parameters.AddWithValue("@project_name", (object)Project_name ?? DBNull.Value);
            SqlDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                int key = Convert.ToInt32(reader["fld_project_primary_key"]);
                reader.Close();
                return key;
            }
            reader.Close();
            return 0;
        }

        // Get Project PKID using Mold ID
        public int Get_Project_PKid_From_Mold(int MoldPKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Gives the same result as Get_Project_PKID: the first linked project key for the
            // mold, or 0.
            SqlCommand command = new SqlCommand("select fld_Project_primary_key from tbl_Project_Mold_Index where fld_Mold_id=@mold_pkid ; ", con);
            command.Parameters.AddWithValue("@mold_pkid", MoldPKID);
            SqlDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                int key = Convert.ToInt32(reader["fld_Project_primary_key"]);
                reader.Close();
                return key;
            }
            reader.Close();
            return 0;
        }

        //  Delete Project
        public void Delete_Project(int Project_PKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The project row and its mold links are removed by two separate commands with no
            // transaction, so an error in the second leaves the project deleted but its links in
            // place. The mold rows themselves are not touched.
            SqlCommand command = new SqlCommand("delete from tbl_Project_Details where fld_project_primary_key=@project_pkid ; ", con);
            command.Parameters.AddWithValue("@project_pkid", Project_PKID);
            command.ExecuteNonQuery();
            command = new SqlCommand("delete from tbl_Project_Mold_Index where fld_Project_primary_key=@project_pkid ; ", con);
            command.Parameters.AddWithValue("@project_pkid", Project_PKID);
            command.ExecuteNonQuery();
        }

        // Delete Mold from Project
        public void Delete_Project_Index(int Project_PKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Removes every mold link of the project but keeps the project row, so the project is
            // left with no molds.
            SqlCommand command = new SqlCommand("delete from tbl_Project_Mold_Index where fld_Project_primary_key=@project_pkid ; ", con);
            command.Parameters.AddWithValue("@project_pkid", Project_PKID);
            command.ExecuteNonQuery();

        }

        // Getting Project Details To Update using Project PKID
        public SqlDataReader Get_Project_Details(int Pkid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The columns are named in a fixed order, so the caller can read them by position 0 to
            // 6. At most one row comes back per key.
            SqlCommand command = new SqlCommand("SELECT fld_project_primary_key, fld_Project_id, fld_Project_Name, fld_customer, fld_PM, fld_start_date, fld_additional_notes FROM tbl_Project_Details WHERE fld_project_primary_key = @pkid;", con);
            command.Parameters.AddWithValue("@pkid", Pkid);
            return command.ExecuteReader();
        }

        // Get Particular PKid from Project Details
        public int Get_Project_PK_using_pro_id(string Project_id)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Finds the project key by project id and returns 0 when no project matches.
            SqlCommand command = new SqlCommand("select fld_project_primary_key from tbl_Project_Details where fld_Project_id = @project_id ", con);
            command.Parameters.AddWithValue("@project_id", (object)Project_id ?? DBNull.Value);
            SqlDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                int pkid = Convert.ToInt32(reader["fld_project_primary_key"]);
                reader.Close();
                return pkid;
            }
            reader.Close();
            return 0;
        }

        // Updating Project Details
        public void Update_Project_Details(int PK_ID, string ProjectId, string ProjectName, string Customer, string Program_manager, string Start_date, string Additional_notes)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand command = new SqlCommand("Update tbl_Project_Details set fld_Project_id = @fldprojectid, fld_Project_Name = @fldprojectname, fld_customer=@fldcustomer, fld_PM = @fldprojmanager, fld_start_date = @fldstart_date, fld_additional_notes = @fldAdditionalnotes where fld_project_primary_key = @pk_id;", con);
            command.Parameters.AddWithValue("@fldprojectid", ProjectId);
            command.Parameters.AddWithValue("@fldprojectname", ProjectName);
            command.Parameters.AddWithValue("@fldcustomer", Customer);
            command.Parameters.AddWithValue("@fldprojmanager", Program_manager);
            // Start_date goes to the server as string text, so any conversion to the column's type
            // happens on the server, whereas InsertProjectDtls parses the date in .NET first.
            // Calling ToString on a null Start_date throws NullReferenceException.
            command.Parameters.AddWithValue("@fldstart_date", Start_date.ToString());
            command.Parameters.AddWithValue("@fldAdditionalnotes", Additional_notes);
            command.Parameters.AddWithValue("@pk_id", PK_ID);
            command.ExecuteNonQuery();
        }

        //Process Sheet Module

        public string readMachineno_forProcessSheet(string processSheetno)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Joins the sheet, its mold-index row and the machine table through WHERE conditions.
            // It returns the first machine number for the given sheet number, or null when nothing
            // matches.
            SqlCommand command = new SqlCommand("select fldMachineNumber from tblMachineDatabase,tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index where fld_Number=@sheet_number and tbl_Process_Sheet.fld_Id=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and tblMachineDatabase.fldMachineIDPK=tbl_Process_Sheet_Mold_Index.fld_Machine_Id ", con);
            command.Parameters.AddWithValue("@sheet_number", (object)processSheetno ?? DBNull.Value);
            SqlDataReader reader = command.ExecuteReader();
            string machineNumber = null;
            if (reader.Read())
            {
                machineNumber = reader.GetString(0);
            }
            reader.Close();

            return machineNumber;
        }

        public SqlDataReader readMachineId()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns every column of tblMachineDatabase through readDtls, leaving con open.
            SqlCommand command = new SqlCommand("SELECT * FROM tblMachineDatabase", con);
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        public SqlDataReader readScrewDiameter_IntensificationRatio(string machineId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Matches on fldMachineNumber, so the machineId argument is a machine number. The
            // reader returns screw diameter, intensification ratio and screw diameter unit at
            // positions 0, 1 and 2.
            SqlCommand command = new SqlCommand("SELECT fldScrewDiameter,fldIntensificationRatio,fldScrewDiameterUnit FROM tblMachineDatabase WHERE fldMachineNumber= @machine_number", con);
            command.Parameters.AddWithValue("@machine_number", (object)machineId ?? DBNull.Value);
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        public string get_MoldNumber(string pno)
        {
            string moldNo = null;
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Uses the same three-table join as readMachineno_forProcessSheet but goes from the
            // index row to tblMoldDatabase. It returns the first mold number, or null when nothing
            // matches.
            string Q = "select fldMoldNumber from tblMoldDatabase,tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index WHERE fld_Number= @sheet_number and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id";

            SqlCommand command = new SqlCommand(Q, con);
            command.Parameters.AddWithValue("@sheet_number", (object)pno ?? DBNull.Value);
            SqlDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                moldNo = reader.GetString(0);
            }
            reader.Close();
            return moldNo;
        }

        public Int32 get_ProcessSheetId(string number)
        {
            Int32 p_id = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Maps a process-sheet number to its fld_Id and returns 0 when no sheet has that
            // number.
            string s = " select fld_Id from tbl_Process_Sheet where fld_Number=@sheet_number";
            SqlCommand command = new SqlCommand(s, con);
            command.Parameters.AddWithValue("@sheet_number", (object)number ?? DBNull.Value);
            SqlDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                p_id = reader.GetInt32(0);
            }
            reader.Close();
            return p_id;
        }

        public Int32 get_MachineId(string machineNumber)
        {
            Int32 id = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Maps a machine number to its primary key and returns 0 when no machine matches. The
            // reader is closed, but con stays open for later calls.
            string str = "select fldMachineIDPK from tblMachineDatabase where fldMachineNumber=@machine_number";
            SqlCommand command = new SqlCommand(str, con);
            command.Parameters.AddWithValue("@machine_number", (object)machineNumber ?? DBNull.Value);
            SqlDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                id = reader.GetInt32(0);
            }
            reader.Close();
            return id;
        }
    }
}
