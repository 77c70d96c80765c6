/*
 * Provides the data-access calls for mold parts, user accounts and module permissions,
 * unit-of-measure settings, and projects linked to molds. Each query method first opens its
 * connection when it is closed: con, or conn for the two FromTxInDB readers. It then builds a
 * command with Get_Command and binds values with Set_Parameter. Finally it executes the command,
 * or hands back an open reader or an unexecuted command for the caller to run. Many readers are
 * also stored in the readDtls field so that Close() can shut that reader, conn and con together.
 * The project methods tie tbl_Project_Details rows to molds through tbl_Project_Mold_Index by
 * pairing the project's primary key with the mold's primary key.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;


namespace Query_Module
{
    public partial class Queries
    {
        #region INSERT NEW PARTS TO PARTS TABLE

        /// <summary>
        /// Adds one part row for a mold and returns 1 whenever ExecuteNonQuery does not throw; a
        /// database error surfaces as an exception, not as another return value. The INSERT names
        /// no columns, so its fourteen placeholders fill tbl_Mold_Parts in the table's own column
        /// order, and this placeholder order must stay aligned with that table.
        /// </summary>
        public int Insert_New_Mold_Parts(string Part_desc, string Part_Num, Double No_of_Cavities, string Start_Cavity_No, Double Part_Wt, Double Runner_Wt, int No_Of_Runner, int Part_Wt_UM, int Runner_Wt_UM, Double Part_Projected_Area, Double Runner_Projected_Area, int Part_Projected_Area_Unit, int Runner_Projected_Area_Unit, string Mold_ID)
        {
            // Opening only when closed lets these methods run one after another on the same
            // connection without reopening it each time.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("Insert into tbl_Mold_Parts values(@Partno,@Partdesc,@Noofcavities,@startCavityno,@PartWt,@RunnerWt,@Noofrunner,@Part_Projected_Area,@Runner_Projected_Area,@Partwtum,@Runnerwtum,@Part_Projected_Area_Unit,@Runner_Projected_Area_Unit,@moldid);");

            // Values are bound in the same sequence as their placeholders appear in the SQL, so
            // the binding stays correct even for a provider that matches parameters by position
            // rather than by name.
            Set_Parameter(cmd, "@Partno", Part_Num);
            Set_Parameter(cmd, "@Partdesc", Part_desc);
            Set_Parameter(cmd, "@Noofcavities", No_of_Cavities);
            Set_Parameter(cmd, "@startCavityno", Start_Cavity_No);
            // Part weight, runner weight, runner count and both projected areas are written as
            // database null at insert time, while the unit codes for those quantities are still
            // stored from the arguments below.
            Set_Parameter(cmd, "@PartWt", DBNull.Value);
            Set_Parameter(cmd, "@RunnerWt", DBNull.Value);
            Set_Parameter(cmd, "@Noofrunner", DBNull.Value);
            Set_Parameter(cmd, "@Part_Projected_Area", DBNull.Value);
            Set_Parameter(cmd, "@Runner_Projected_Area", DBNull.Value);
            Set_Parameter(cmd, "@Partwtum", Part_Wt_UM);
            Set_Parameter(cmd, "@Runnerwtum", Runner_Wt_UM);
            Set_Parameter(cmd, "@Part_Projected_Area_Unit", Part_Projected_Area_Unit);
            Set_Parameter(cmd, "@Runner_Projected_Area_Unit", Runner_Projected_Area_Unit);
            Set_Parameter(cmd, "@moldid", Mold_ID);
            cmd.ExecuteNonQuery(); 

            return 1;
        }

        #endregion
   
        #region READ ALL COLUMN FROM PARTS TABLE

        /// <summary>
        /// Returns true when no part with this number exists under the mold, meaning the number is
        /// free, and false when any row matches. LIKE gets the caller's text unchanged, so it acts
        /// as an equality test unless Part_Num itself contains wildcard characters. Example: with
        /// part 3 stored for mold M1, ("3","M1") gives false and ("4","M1") gives true.
        /// </summary>
        public Boolean read_Part_No(string Part_Num,string MoldId)
        {
           if (con.State == ConnectionState.Closed)
                con.Open();

           DbDataReader readDtls = null;

           DbCommand cmd = Get_Command("select fld_Part_Num from tbl_Mold_Parts where fld_Part_Num like @fld_Part_Num and MoldId=@MoldId;");
           Set_Parameter(cmd, "@fld_Part_Num", Part_Num);
           Set_Parameter(cmd, "@MoldId", MoldId);
          
           readDtls = cmd.ExecuteReader();

           try
           {
               if (readDtls.HasRows)
                   return false;
               else
                   return true;
           }
           finally
           {
               // The finally closes the reader on both return paths, so no reader stays open on
               // con after the answer is known.
               readDtls.Close();
           }

        }

        #endregion

        #region SELECT ALL FROM TABLE

        /// <summary>
        /// Returns an open reader over every column of every part of one mold. The reader is not
        /// stored in readDtls, so Close() will not reach it and the caller has to close it.
        /// </summary>
        public DbDataReader Select_All_From_Mold_Parts(String Mold_ID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select * from tbl_Mold_Parts where MoldId=@MoldId;");

            Set_Parameter(cmd, "@MoldId", Mold_ID);
            
            DbDataReader reader = cmd.ExecuteReader();
           
            return reader;
            
        }

        /// <summary>
        /// Same as Select_All_From_Mold_Parts but without the mold filter, so rows from all molds
        /// come back together.
        /// </summary>
        public DbDataReader Select_All_Parts()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select * from tbl_Mold_Parts ;");
  
            DbDataReader reader = cmd.ExecuteReader();

            return reader;

        }
        #endregion

        #region UPDATE MOLD PARTS

        /// <summary>
        /// Rewrites one part of a mold and returns true whenever no exception is thrown, including
        /// when no row matches. Part_Num fills both the new fld_Part_Num and the WHERE match, so
        /// the row is found by its current number and keeps it; this method cannot renumber a part.
        /// Weights arrive as strings and are passed through as given.
        /// </summary>
        public Boolean Update_Mold_Parts(string Mold_ID, string Part_desc, int Part_Num, Double No_of_Cavities, int Start_Cavity_No, string Part_Wt, string Runner_Wt, int No_Of_Runner, int Part_Wt_UM, int Runner_Wt_UM)
        {
           
            if (con.State == ConnectionState.Closed)
                  con.Open();

            DbCommand cmd1 = Get_Command("update tbl_Mold_Parts set fld_Part_Num=@Partno, fld_Part_Desc=@Partdesc, fld_Num_of_Cavities=@Noofcavities, fld_Start_Cavity_Num=@startCavityno, fld_Part_Weight=@PartWt ,fld_Runner_Weight=@RunnerWt, fld_Num_of_Runner=@Noofrunner, fld_Part_Weight_UM=@Partwtum, fld_Runner_Weight_UM=@Runnerwtum where MoldId=@MoldId and fld_Part_Num=@fld_Part_Num;");

            Set_Parameter(cmd1, "@Partno", Part_Num);
            Set_Parameter(cmd1, "@Partdesc", Part_desc);
            Set_Parameter(cmd1, "@Noofcavities", No_of_Cavities);
            Set_Parameter(cmd1, "@startCavityno", Start_Cavity_No);
            Set_Parameter(cmd1, "@PartWt", Part_Wt);
            Set_Parameter(cmd1, "@RunnerWt", Runner_Wt);
            Set_Parameter(cmd1, "@Noofrunner", No_Of_Runner);
            Set_Parameter(cmd1, "@Partwtum", Part_Wt_UM);
            Set_Parameter(cmd1, "@Runnerwtum", Runner_Wt_UM);
            Set_Parameter(cmd1, "@MoldId", Mold_ID);
            Set_Parameter(cmd1, "@fld_Part_Num", Part_Num);

            cmd1.ExecuteNonQuery();
            
            return true;
        }

        #endregion

        #region CHECK PARTS AVAILABLE

        /// <summary>
        /// Returns how many part rows the mold has. COUNT yields 0 rather than null for a mold with
        /// no parts; for example, a mold holding parts 1, 2 and 5 gives 3.
        /// </summary>
        public int Check_Parts(string MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd1 = Get_Command("select count(fld_Part_Num) from tbl_Mold_Parts where MoldId=@MoldId;");
            Set_Parameter(cmd1, "@MoldId", MoldId);
            if (cmd1.ExecuteScalar().Equals(DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(cmd1.ExecuteScalar());
        }

        #endregion

        #region DELETE MOLD PARTS IN PARTS TABLE

        /// <summary>
        /// Builds the delete of every part of a mold but does not run it; nothing is removed until
        /// the caller executes the returned command.
        /// </summary>
        public DbCommand Delete_Mold_Parts(String MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("DELETE from tbl_Mold_Parts where MoldId = @MoldId;");
            Set_Parameter(cmd, "@MoldId", MoldId);
            return cmd;
        }

        /// <summary>
        /// Removes the single part identified by mold and number at once; a number that matches no
        /// row deletes nothing and raises no error.
        /// </summary>
        public void Delete_Part(string MoldID, int Part_Num)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("delete from tbl_Mold_Parts where fld_Part_Num = @fld_Part_Num and MoldId = @MoldId;");
            Set_Parameter(cmd, "@fld_Part_Num", Part_Num);
            Set_Parameter(cmd, "@MoldId", MoldID);
            cmd.ExecuteNonQuery();
               
        }

        /// <summary>
        /// Returns a reader of number, cavity count and starting cavity for each part of the mold,
        /// one row per part; no total is computed here. The reader is kept in readDtls so Close()
        /// can shut it.
        /// </summary>
        public DbDataReader Total_No_Cavities(string MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_Part_Num,fld_Num_of_Cavities,fld_Start_Cavity_Num from tbl_Mold_Parts where MoldId = @MoldId");

            Set_Parameter(cmd, "@MoldId", MoldId);
            
            readDtls = cmd.ExecuteReader();
            
            return readDtls;
        }


        /// <summary>
        /// Same three columns as Total_No_Cavities, narrowed to one part number, so only rows
        /// sharing both that mold and that number are returned.
        /// </summary>
        public DbDataReader Get_Cavities_Start_Cavity(string Moldid, string Part_num)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_Part_Num,fld_Num_of_Cavities,fld_Start_Cavity_Num from tbl_Mold_Parts where fld_Part_Num = @fld_Part_Num and MoldId = @MoldId");
            Set_Parameter(cmd, "@fld_Part_Num", Part_num);
            Set_Parameter(cmd, "@MoldId", Moldid);

            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        #endregion

        #region GETTING THE SPECIFIED PART DETAILS

        /// <summary>
        /// Returns an open reader with every column of the matching part rows. Unlike the cavity
        /// readers it is not stored in readDtls, so only the caller can close it.
        /// </summary>
        public DbDataReader Get_Part(string Part_Num, string MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd1 = Get_Command("select * from tbl_Mold_Parts where fld_Part_Num = @fld_Part_Num and MoldId = @MoldId;");
            Set_Parameter(cmd1, "@fld_Part_Num", Part_Num);
            Set_Parameter(cmd1, "@MoldId", MoldId);

            DbDataReader reader = cmd1.ExecuteReader();
                     

            return reader;
        }

        #endregion
       //For Login USer

        #region USERACCESS LOGIN

        public DbDataReader readUserLogin(string Login, string Password)
        {
            // Finds the account whose login and password both equal the arguments. An empty reader
            // means no account has that pair; otherwise the row carries userid, usertype and the
            // name. The reader is also kept in readDtls.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select userid,usertype,userlogin,Userpassword,Username from tblusers where userlogin=@userlogin and Userpassword = @Userpassword");

            Set_Parameter(cmd, "@userlogin", Login);
            Set_Parameter(cmd, "@Userpassword", Password);

            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        #endregion

        #region USERACCESS USERS

        /// <summary>
        /// Shuts what this class may hold open: the reader last stored in readDtls, the second
        /// connection conn when it exists, and then con. It returns con in its closed state.
        /// Readers returned without being stored in readDtls are not touched here.
        /// </summary>
        public DbConnection Close()
        {
            if (readDtls != null)
            {
                readDtls.Close();
            }

            if (conn != null)
                conn.Close();

            con.Close();

            return con;
        }

        /// <summary>
        /// Matches on the display name (Username), not on the login, so several users sharing a
        /// name produce several rows of id and type.
        /// </summary>
        public DbDataReader readUsersName(string getname) // New method to read users from MSAccess Database  
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select Userid,Usertype from tblusers where Username = @Username");
            Set_Parameter(cmd, "@Username", getname);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        //get module id 
        public int Get_Module_ID(string Moldule_Name)
        {
            //read module id
            if (con.State == ConnectionState.Closed)
                con.Open();


            // When no module has the name, ExecuteScalar returns null and Convert.ToInt32 turns
            // that into 0, so an unknown name yields module id 0 instead of an exception.
            DbCommand cmd = Get_Command("select fld_Module_ID from tbl_User_Modules where fld_Module_Name = @fld_Module_Name;");
            Set_Parameter(cmd, "@fld_Module_Name", Moldule_Name);
            int moduleID = Convert.ToInt32(cmd.ExecuteScalar());
            return moduleID;
        }

        // reads the permissions for the selected person with selected module
        public DbDataReader Read_User_Permissions(int user_id, string Module_Name)
        {
            // The module name is first resolved to its id through Get_Module_ID, which reuses this
            // open connection, and the rights rows for that user and module id are then read. An
            // unknown module name becomes id 0, so the reader holds only rights stored under
            // module 0.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            //read module id
            int module_id = Get_Module_ID(Module_Name);

            //read permissions
            DbCommand cmd = Get_Command("select fld_Rights from tbl_User_Module_Rights where fld_Usr_ID=@fld_Usr_ID and fld_Module_ID=@fld_Module_ID");

            Set_Parameter(cmd, "@fld_Usr_ID", user_id);
            Set_Parameter(cmd, "@fld_Module_ID", module_id);

            readDtls = cmd.ExecuteReader(); 
            return readDtls;
        }

        // return all the users
        public DbDataReader readUsers()
        {
            // Returns every column of every user; the reader is kept in readDtls so Close() can
            // shut it.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT * FROM tblusers");
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Builds the insert of a new account with every value typed as string, with Privilege
        /// going into Usertype; it runs only when the caller executes it. Get_new_added_userid
        /// returns the highest Userid afterwards, which is this new row only if ids grow with each
        /// insert.
        /// </summary>
        public DbCommand insertUsers(String UserName, String Login, String Password, String Privilege)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("INSERT INTO tblusers(Username,Userlogin,Userpassword,Usertype) VALUES (@username,@userlogin,@userpasswrd,@privilege)");

            Set_Parameter(cmd, "@username", UserName, DbType.String);
            Set_Parameter(cmd, "@userlogin", Login, DbType.String);
            Set_Parameter(cmd, "@userpasswrd", Password, DbType.String);
            Set_Parameter(cmd, "@privilege", Privilege, DbType.String);

            return cmd;
        }

        /// <summary>
        /// Returns MAX(Userid), or 0 for an empty table because MAX over no rows yields DBNull.
        /// Example: ids 1, 2 and 7 give 7.
        /// </summary>
        public int Get_new_added_userid()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select MAX(Userid) from tblUsers");
            int value = 0;
            if (!cmd.ExecuteScalar().Equals(DBNull.Value))
                value = Convert.ToInt32(cmd.ExecuteScalar());
            return value;
        }

        /// <summary>
        /// Stores one rights row. The VALUES list names no columns, so the three numbers fill the
        /// table in its column order: user id, module id, rights value. Calling it twice with the
        /// same user and module adds a second row unless the table itself forbids that.
        /// </summary>
        public void Insert_Permissions(int Usr_id, int Module_id, int RW)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("Insert into tbl_User_Module_Rights values(" + Usr_id + "," + Module_id.ToString() + "," + RW + ")");
            cmd.ExecuteNonQuery();

        }

        //Delete the user access permissions for the selected user
        public void Delete_Usr_Permissions(int user_id)
        {
            // Removes every rights row of the user across all modules; running it before
            // Insert_Permissions for the same user replaces the stored rights instead of adding to
            // them.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("DELETE FROM tbl_User_Module_Rights WHERE fld_Usr_ID=" + user_id);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds an update keyed on Userid that overwrites all four columns at once, so a caller
        /// keeping a field unchanged must pass its current value. It runs only when the caller
        /// executes it.
        /// </summary>
        public DbCommand updateUsers(String UserName, String Login, String Password, int userid, string type)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("UPDATE tblusers SET Username = @Username, Userlogin = @Userlogin, Userpassword = @Userpassword, Usertype = @Usertype WHERE Userid = @Userid");
            Set_Parameter(cmd, "@Username", UserName);
            Set_Parameter(cmd, "@Userlogin", Login);
            Set_Parameter(cmd, "@Userpassword", Password);
            Set_Parameter(cmd, "@Usertype", type);
            Set_Parameter(cmd, "@Userid", userid);

            return cmd;
        }

        //to fetch the details such as sheet number,sheet name and user name in a process sheet
        public DbDataReader getProSheetDetails(int processSheetID)
        {
            // Returns number, user, notes, creation date and modified date for the single process
            // sheet with this id; the reader is not stored in readDtls.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand cmd = Get_Command("SELECT fld_Number,fld_User,fld_Notes,fld_Date,fld_Modified_Date FROM tbl_Process_Sheet WHERE fld_Id=@fld_Id");

            Set_Parameter(cmd, "@fld_Id", processSheetID);

            DbDataReader reader = cmd.ExecuteReader();
           
            return reader;
        }

        /// <summary>
        /// Builds a delete that needs both the display name and the id to match, so a correct id
        /// paired with a different name removes nothing. The id is bound as a string.
        /// </summary>
        public DbCommand deleteUsers(String UserName, String userid)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("DELETE FROM tblusers WHERE Username=@username and Userid=@Userid");

            Set_Parameter(cmd, "@username", UserName, DbType.String);
            Set_Parameter(cmd, "@Userid", userid, DbType.String);

            return cmd;

        }

        //For a Single ADmin assign
        public int Get_Count_Admin()
        {
            // Counts accounts whose Usertype is exactly "Admin"; 0 means no administrator is
            // stored. Example: two Admin rows and three others give 2.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT count(Userid) FROM tblusers WHERE Usertype = @user_type");
            Set_Parameter(cmd, "@user_type", "Admin", DbType.String);

            if (cmd.ExecuteScalar().Equals(DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(cmd.ExecuteScalar());

        }

        /// <summary>
        /// Overload of readUsers that returns every column of the one user with this id; the id is
        /// bound as text, and the reader is kept in readDtls.
        /// </summary>
        public DbDataReader readUsers(string userid) // New method to read users from MSAccess Database  
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT * FROM tblusers WHERE Userid = @userid");
            Set_Parameter(cmd, "@userid", userid, DbType.String);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Returns id and name of every module row; without ORDER BY, the row order is whatever the
        /// database returns.
        /// </summary>
        public DbDataReader Read_Modules_name()//To load dynamic number of modules
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_Module_ID,fld_Module_Name from tbl_User_Modules");

            DbDataReader reader = cmd.ExecuteReader();

            return reader;
        }

        /// <summary>
        /// Returns every user whose id differs from the argument; an id that belongs to no user
        /// therefore returns all users.
        /// </summary>
        public DbDataReader readUsersNotPresent(int userid) // method to read all users except the given one
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT * FROM tblusers WHERE Userid <> " + userid);
            readDtls = cmd.ExecuteReader();

            return readDtls;

        }

        #endregion

        #region UNIT OF MEASUREMENT

        /// <summary>
        /// Replaces the whole content of tblUOM_Settings with one row holding the default unit code
        /// and the user setting code. It counts the existing rows, deletes them all when any exist,
        /// inserts the new row, closes con, and returns the insert's affected row count, which is 1
        /// on success.
        /// </summary>
        public int conversion_settings(int unit, int user_settings)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            int result = 0;

            int settingsCount = 0;

            DbCommand dlcmddel = null;

            if (con.State == ConnectionState.Closed)
                con.Open();

            dlcmddel = Get_Command("select COUNT(fld_default_um) from tblUOM_Settings");
            readDtls = dlcmddel.ExecuteReader();
            // COUNT always returns exactly one row, so Read() succeeds and settingsCount receives
            // the number of stored settings rows.
            if (readDtls.Read())
            {
                settingsCount = readDtls.GetInt32(0);
            }
            // The command and reader are released before the DELETE, so no reader is still open on
            // the connection while the following statements run.
            dlcmddel.Dispose();
            readDtls.Close();
            readDtls.Dispose();

            //if already a values present in the master,delete old values and insert new 

            if (settingsCount > 0)
            {
                dlcmddel = Get_Command("DELETE FROM tblUOM_Settings");
                dlcmddel.ExecuteNonQuery();
            }
            string s2 = "insert into tblUOM_Settings(fld_default_um,fld_User_settings) values(@units,@values)";

            dlcmddel = Get_Command(s2);
            Set_Parameter(dlcmddel, "@units", unit, DbType.Int32);
            Set_Parameter(dlcmddel, "@values", user_settings, DbType.Int32);

            result = dlcmddel.ExecuteNonQuery();

            con.Close();

            return result;
        }

        /// <summary>
        /// Returns all settings rows; after a successful conversion_settings the table holds
        /// exactly one, carrying the default unit and the user setting columns.
        /// </summary>
        public DbDataReader readUnit_values() // load a values from database along with user_setting column
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select * from tblUOM_Settings");
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Replaces the whole of tblUOM_Defaults with one row for each index of Default_value,
        /// taking name, unit text and decimals from the three lists at the same index.
        /// parameterName and Decimal_Value must hold at least as many items, or the indexer throws
        /// ArgumentOutOfRangeException. It then stores the unit settings through
        /// conversion_settings and returns that result, or 0 when that step is skipped.
        /// </summary>
        public int save_default_Units(ArrayList parameterName, ArrayList Default_value, ArrayList Decimal_Value, int unit, int user_settings)
        {
            
            if (con.State == ConnectionState.Closed)
                con.Open();

            int result = 0;
            
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand dlcmddel = Get_Command("select COUNT(fld_Name) from tblUOM_Defaults");
            readDtls = dlcmddel.ExecuteReader();
            if (readDtls.Read())
            {
                // result first holds the number of rows already stored; the loop below overwrites
                // it with each insert's affected count.
                result = readDtls.GetInt32(0);
            }
            dlcmddel.Dispose();
            readDtls.Close();
            readDtls.Dispose();

            //if already a values present in the master,delete old values and insert new 

            if (result > 0)
            {
                dlcmddel = Get_Command("DELETE FROM tblUOM_Defaults");
                dlcmddel.ExecuteNonQuery();
            }

            for (int i = 0; i < Default_value.Count; i++)
            {
                
                dlcmddel = Get_Command("insert into tblUOM_Defaults(fld_Name,fld_Default_Units,fld_Decimals) values(@Name,@Default_Units,@fld_Decimals) ");
               
                Set_Parameter(dlcmddel, "@Name", Convert.ToString(parameterName[i]), DbType.String);
                Set_Parameter(dlcmddel, "@Default_Units", Convert.ToString(Default_value[i]), DbType.String);
                Set_Parameter(dlcmddel, "@fld_Decimals", Convert.ToDouble(Decimal_Value[i]), DbType.Double);
                
                result = dlcmddel.ExecuteNonQuery();
               
            }
            
            // con is closed here; conversion_settings reopens it through its own open-if-closed
            // check.
            con.Close();

            int res = 0;
            // result is the last insert's count or, when Default_value is empty, the earlier row
            // count. Example: an empty list over 4 stored defaults clears the table, leaves result
            // at 4 and still saves the settings; an empty list over an empty table returns 0 and
            // saves nothing.
            if (result > 0)
            { 
                res = conversion_settings(unit, user_settings);
            }
            
            return res;
        }

  
        /// <summary>
        /// Returns every stored default row: name, unit text and decimal places as written by
        /// save_default_Units.
        /// </summary>
        public DbDataReader read_default_Units()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select * from tblUOM_Defaults");
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        //get value for corresponding tables format

        public double get_Decimal_Value(string cmbValue)
        {
            // Returns the decimal places of the first defaults row whose unit text equals
            // cmbValue, or 0 when none match. GetDouble expects fld_Decimals to hold doubles,
            // which is how save_default_Units writes it.
            double decValue = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT fld_Decimals FROM tblUOM_Defaults WHERE fld_Default_Units = @fld_Default_Units");
            Set_Parameter(cmd, "@fld_Default_Units", cmbValue);

            readDtls = cmd.ExecuteReader();

            if (readDtls.Read())
            { 
                decValue = readDtls.GetDouble(0);
            }
            readDtls.Close();

            return decValue;
        }

        #endregion

        #region PROJECT DETAILS

        //Get Project id
        public List<string> GetProjectIds()
        {
            // Collects every project id as text and returns the list, or null rather than an empty
            // list when the table has no rows, so callers must test for null. GetString needs each
            // stored id to be non-null text. con is closed once the rows are read.
            List<string> projectIds = new List<string>();
            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                DbCommand cmd = Get_Command("select fld_Project_id from tbl_Project_Details;");

                DbDataReader reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        projectIds.Add(((IDataRecord)reader).GetString(0));
                    }
                }
                con.Close();

                if (projectIds.Count > 0)
                    return projectIds;
                else
                    return null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        //Gget Project Id From Text Database.
        public List<string> GetProjectIdsFromTxInDB()
        {
            // Same as GetProjectIds but run on the second connection conn, which is passed to
            // Get_Command so the command executes there instead of on con. conn is closed after
            // the loop, and an empty table again gives null.
            List<string> projectIds = new List<string>();
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            try
            {
                DbCommand cmd = Get_Command("select fld_Project_id from tbl_Project_Details;", conn);

                DbDataReader reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {

                        projectIds.Add(((IDataRecord)reader).GetString(0));
                    }
                }
                conn.Close();

                reader.Close();

                if (projectIds.Count > 0)
                    return projectIds;
                else
                    return null;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        //Get Project Name
        public List<string> GetProjectNames()
        {
            // Collects every project name in the same way as GetProjectIds, closing con afterwards
            // and returning null when there are no projects.
            List<string> projectNames = new List<string>();
            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                DbCommand cmd = Get_Command("select fld_Project_Name from tbl_Project_Details;");

                DbDataReader reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        projectNames.Add(((IDataRecord)reader).GetString(0));
                    }
                }
                con.Close();
                if (projectNames.Count > 0)
                    return projectNames;
                else
                    return null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        //Get Project Name From Text Database.
        public List<string> GetProjectNamesFromTxInDB()
        {
            // Name list read over conn instead of con, with the same null result for an empty
            // table.
            List<string> projectNames = new List<string>();
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            try
            {
                DbCommand cmd = Get_Command("select fld_Project_Name from tbl_Project_Details;", conn);

                DbDataReader reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        projectNames.Add(((IDataRecord)reader).GetString(0));
                    }
                }
                conn.Close();

                reader.Close();

                if (projectNames.Count > 0)
                    return projectNames;
                else
                    return null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        //insert projectdetails method
        public int InsertProjectDtls(string ProjectId, string ProjectName, string MoldId, string Customer, string Program_manager, string Start_date, string Additional_notes)
        {

            // Result codes: 1 when the project row was added, 2 when is_project_unique found the
            // id or the name already in use, and 0 when the insert threw, for example when
            // Start_date is text Convert.ToDateTime cannot parse. Insert_Project_Mold_index
            // catches its own errors, so a mold number missing from tblMoldDatabase still yields 1
            // with no link row.
            int result = is_project_unique(ProjectId, ProjectName);

            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {

                if (result == 1)
                {
                    //SQL COMMAND USING Named parameters and command parameters     

                    DbCommand cmd1 = Get_Command("Insert into tbl_Project_Details (fld_Project_id,fld_Project_Name,fld_customer,fld_PM,fld_start_date,fld_additional_notes) values(@fldprojectid,@fldprojectname,@fldcustomer,@fldprojmanager,@fldstart_date,@fldAdditionalnotes);");

                    Set_Parameter(cmd1, "@fldprojectid", ProjectId);
                    Set_Parameter(cmd1, "@fldprojectname", ProjectName);
                    Set_Parameter(cmd1, "@fldcustomer", Customer);
                    Set_Parameter(cmd1, "@fldprojmanager", Program_manager);
                    Set_Parameter(cmd1, "@fldstart_date", Convert.ToDateTime(Start_date));
                    Set_Parameter(cmd1, "@fldAdditionalnotes", Additional_notes);
                    cmd1.ExecuteNonQuery();

                    // con is closed before linking; Insert_Project_Mold_index reopens it and looks
                    // up the primary key of the row just inserted.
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
        //to check if project id or project name is already there
        public int is_project_unique(string ProjectId, string ProjectName)
        {
            // Scans every project and returns 0 at the first row with the same id or the same
            // name, and 1 when none matches. string.Equals compares case-sensitively, so with
            // P1/"Alpha" stored, (P1,"Beta") gives 0 while ("P2","alpha") gives 1. con is closed
            // only on the no-match path.
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("select fld_Project_id,fld_Project_Name from tbl_Project_Details; ");

            DbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                if ((reader.GetString(0).Equals(ProjectId)) || (reader.GetString(1).Equals(ProjectName)))
                {
                    reader.Close();
                    return 0;
                }
            }
            con.Close();
            return 1;
        }

        //to check if project id is unique
        public Boolean is_Project_ID_Unique(string Project_id)
        {
            // Returns true when a project with this id is already present in tbl_Project_Details
            // and false when it is absent; the reader is closed in the finally either way.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_Project_id from tbl_Project_Details where fld_Project_id = @fld_Project_id;");

            Set_Parameter(cmd, "@fld_Project_id", Project_id);

            DbDataReader reader = cmd.ExecuteReader();

            try
            {
                if (reader.HasRows)
                    return true;
                else
                    return false;
            }
            finally
            {
                reader.Close();
            }
        }
        //to check if project name is unique
        public Boolean is_Project_Name_Unique(string Project_name)
        {
            // Returns true when a project with this exact name is already present and false when
            // it is absent, mirroring is_Project_ID_Unique.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_Project_Name from tbl_Project_Details where fld_Project_Name = @fld_Project_Name;");

            Set_Parameter(cmd, "@fld_Project_Name", Project_name);

            DbDataReader reader = cmd.ExecuteReader();

            try
            {
                if(reader.HasRows)
                    return true;
                else
                    return false;
            }
            finally
            {
                reader.Close();
            }
        }
        /// <summary>
        /// Links a project to a mold by their primary keys. It reads the project's key by its id
        /// and the mold's key by its mold number, then inserts the pair into tbl_Project_Mold_Index
        /// in table column order. When either lookup finds no row, GetInt32 throws, the catch
        /// writes the exception to the console, and no link row is added.
        /// </summary>
        public void Insert_Project_Mold_index(string ProjectId, string MoldId)
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();

                DbCommand cmd = Get_Command("select fld_project_primary_key from tbl_Project_Details where fld_Project_id = @fld_Project_id;");

                Set_Parameter(cmd, "@fld_Project_id", ProjectId);

                DbDataReader reader = cmd.ExecuteReader();
                reader.Read();
                int fldprojectpk = reader.GetInt32(0);
                reader.Close();

                DbCommand cmd2 = Get_Command("select fldMoldIDPK from tblMoldDatabase where fldMoldNumber = @fldMoldNumber;");

                Set_Parameter(cmd2, "@fldMoldNumber", MoldId);

                DbDataReader reader1 = cmd2.ExecuteReader();
                reader1.Read();
                int fldmoldid = reader1.GetInt32(0);
                reader1.Close();

                DbCommand cmd3 = Get_Command("Insert into tbl_Project_Mold_Index values(@fldproject_primary_key,@fld_mold_id);");

                Set_Parameter(cmd3, "@fldproject_primary_key", fldprojectpk);
                Set_Parameter(cmd3, "@fld_mold_id", fldmoldid);

                cmd3.ExecuteNonQuery();


                con.Close();
            }
            catch (Exception ex)
            {
                Console.Write(ex);
                // Closing the connection also ends a reader left open by the failed lookup.
                con.Close();
            }
        }
        /// <summary>
        /// Returns the project key of the first link row for this mold key, or 0 when the mold is
        /// not linked to any project.
        /// </summary>
        public int Get_Project_PKID(int Mold_ID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_Project_primary_key from tbl_Project_Mold_Index where fld_Mold_id = @fld_Mold_ID ;");
            Set_Parameter(cmd, "@fld_Mold_ID", Mold_ID);

            DbDataReader reader = cmd.ExecuteReader();

            if (reader.HasRows)
            {
                reader.Read();
                return reader.GetInt32(0);
            }
            else
                return 0;     
        }

        //get command for existing project details
        public DbCommand Existing_Project_Details()
        {
            // Builds a select of all project details without running it; the caller executes the
            // returned command.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select * from tbl_Project_Details;");

            return cmd;
                    
        }

        /// <summary>
        /// The values returned are the fld_Mold_id keys stored in the index, one row per mold
        /// linked to the project key; an unlinked project gives an empty reader.
        /// </summary>
        public DbDataReader Get_Mold_Num_Using_Project_Id(int Project_PKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_Mold_id from tbl_Project_Mold_Index where fld_Project_primary_key=" + Project_PKID + " ; ");

            DbDataReader reader = cmd.ExecuteReader();

            return reader;
        }
       

        /// <summary>
        /// Returns true when the mold key appears in no link row and false when any project already
        /// uses it. Example: mold key 12 linked to one project gives false.
        /// </summary>
        public Boolean Check_Mold_Is_Unique_For_Project(int MoldPKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_Mold_id from tbl_Project_Mold_Index where fld_Mold_id=" + MoldPKID + " ; ");
            
            DbDataReader reader = cmd.ExecuteReader();

            try
            {
                if (reader.HasRows)
                {
                    return false;
                }

                return true;
            }
            finally
            {
                reader.Close();
            }
        }

        public DbDataReader Search_Project(string search_key)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

                DbCommand cmd = Get_Command("select * from tbl_Project_Details where fld_Project_id like @search or fld_Project_Name like @search or fld_customer like @search or fld_PM like @search or fld_start_date like @search or fld_additional_notes like @search");

                Set_Parameter(cmd, "@search", search_key);

                DbDataReader reader = cmd.ExecuteReader();
            
               return reader;

        }

        /// <summary>
        /// Returns the key of the first project with this exact name, or 0 when there is none; the
        /// reader is closed in the finally.
        /// </summary>
        public int Get_Project_Primary_Key(string Project_name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_project_primary_key from tbl_Project_Details where fld_Project_Name = @fld_Project_Name");

            Set_Parameter(cmd, "@fld_Project_Name", Project_name);

            DbDataReader reader = cmd.ExecuteReader();

            try
            {
                if (reader.Read())
                {
                    return Convert.ToInt32(reader["fld_project_primary_key"]);
                }

                return 0;
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Returns the project key of the first link row for the mold key, or 0 when unlinked;
        /// unlike Get_Project_PKID it closes its reader before returning.
        /// </summary>
        public int Get_Project_PKid_From_Mold(int MoldPKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("select fld_Project_primary_key from tbl_Project_Mold_Index where fld_Mold_id=" + MoldPKID + " ; ");

            DbDataReader reader = cmd.ExecuteReader();

            try
            {
                if (reader.Read())
                    return Convert.ToInt32(reader["fld_Project_primary_key"]);
                else
                    return 0;
            }
            finally
            {
                reader.Close();
            }
        }

        
        /// <summary>
        /// Removes the project row, then all its mold links, as two separate statements using the
        /// same key; a key with no rows removes nothing and raises no error.
        /// </summary>
        public void Delete_Project(int Project_PKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("DELETE from tbl_Project_Details where fld_project_primary_key=" + Project_PKID + " ; ");

            cmd.ExecuteNonQuery();

            cmd = Get_Command("DELETE from tbl_Project_Mold_Index where fld_Project_primary_key=" + Project_PKID + " ; ");

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes only the mold links of the project, leaving its tbl_Project_Details row in
        /// place.
        /// </summary>
        public void Delete_Project_Index(int Project_PKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("DELETE from tbl_Project_Mold_Index where fld_Project_primary_key=" + Project_PKID + " ; ");

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns a reader over the single project with this primary key, listing the key first
        /// and then the details columns in the order shown.
        /// </summary>
        public DbDataReader Get_Project_Details(int Pkid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd1 = Get_Command("SELECT fld_project_primary_key, fld_Project_id, fld_Project_Name, fld_customer, fld_PM, fld_start_date, fld_additional_notes FROM tbl_Project_Details WHERE fld_project_primary_key = "+Pkid+";");
                                                                                                        
            DbDataReader reader = cmd1.ExecuteReader();

            return reader;
        }

        /// <summary>
        /// Returns the key of the first project whose id matches, or 0 when none does.
        /// </summary>
        public int Get_Project_PK_using_pro_id(String Project_id)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd1 = Get_Command("select fld_project_primary_key from tbl_Project_Details where fld_Project_id = @fld_Project_id");

            Set_Parameter(cmd1, "@fld_Project_id", Project_id);

            DbDataReader reader = cmd1.ExecuteReader();

            if (reader.Read())
            {
                return Convert.ToInt32(reader["fld_project_primary_key"]);
            }

            return 0;
        }

        #endregion
    }
}
