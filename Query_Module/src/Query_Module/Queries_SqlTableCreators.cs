/*
 * Creates and checks the SQL Server tables the query module relies on. Two private checks open the
 * shared con field, read the "Tables" schema collection, look for specific table names, always
 * close con on the way out, and return false on any exception after showing it in a message box.
 * Each public *_SQL method rereads the ServerDetails section of the ini file, rebuilds the shared
 * connStr field, opens its own SqlConnection and runs an IF NOT EXISTS … CREATE TABLE batch.
 * Because of that guard, the methods can be called in any order and any number of times.
 * tbl_6Step_List_SQL also seeds its lookup table, but only when the table is empty.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Ini;

using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.Common;

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// Returns true only when the database reachable through the shared con field contains a
        /// table named tbl_Mold_parts. The check uses the "Tables" schema collection without
        /// restrictions, so views are listed as well and a view of that name also counts.
        /// </summary>
        bool Check_DB_Is_N8()
        {
            try
            {
                // Open is called only from the Closed state, because opening a connection that is
                // already open throws.
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // GetSchema returns one row per table in the connected catalog. Select uses
                // DataColumn expression syntax; with the DataTable default of CaseSensitive =
                // false, a table spelled tbl_MOLD_PARTS would also match.
                DataTable userTable = con.GetSchema("Tables");
                DataRow[] result = userTable.Select("TABLE_NAME = 'tbl_Mold_parts'");

                if (result.Length > 0)
                {
                    return true;
                }
            }
            catch (Exception E)
            {
                // The full exception text, including the stack trace, goes to the user. The method
                // then returns false, so a caller cannot tell a failed query from a missing table.
                MessageBox.Show(E.ToString());
                return false;
            }
            finally
            {
                // finally also runs after the returns in try and catch, so con is closed on every
                // exit. That holds even if con was already open before the call, so a caller
                // cannot rely on con staying open afterwards.
                con.Close();
            }
            return false;
        }

        /// <summary>
        /// Looks for both tbl_Referred_Document and tbl_Session_Lock and returns true only if both
        /// exist. As a side effect it stores the individual results in the Ref_Doc_Flag and
        /// Session_Lock_Flag fields, so callers can tell which of the two is missing after a false
        /// result.
        /// </summary>
        bool Check_tbl_Referred_Document_tbl_Session_Lock_Exists()
        {
            try
            {
                // The Tables collection takes four restriction slots, in the order catalog,
                // schema, table name and table type. The first three are left null, meaning
                // unrestricted.
                string[] restrictions = new string[4];                
                // Filtering on table type keeps views out of the result, so a view with one of the
                // two names does not set a flag.
                restrictions[3] = "BASE TABLE";

                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                DataTable userTable = con.GetSchema("Tables",restrictions);
                DataRow[] result = userTable.Select("TABLE_NAME = 'tbl_Referred_Document'");
                // These flags are written only when the schema read succeeds. If an exception is
                // thrown before this point, both flags keep whatever values they had from an
                // earlier call.
                Ref_Doc_Flag = result.Length > 0;

                result = userTable.Select("TABLE_NAME = 'tbl_Session_Lock'");
                Session_Lock_Flag = result.Length > 0;

                // Example: if tbl_Referred_Document exists but tbl_Session_Lock does not,
                // Ref_Doc_Flag is true, Session_Lock_Flag is false, and execution falls through to
                // the final return false.
                if (Ref_Doc_Flag && Session_Lock_Flag)
                {
                    return true;
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
                return false;
            }
            finally
            {
                con.Close();
            }
            // This return is reached when at least one of the two tables is missing.
            return false;
        }

        /// <summary>
        /// Creates tbl_EquipmentQualification_Comments if it is absent. The table has no key, so
        /// several comments per qualification and type can be stored.
        /// </summary>
        public void tbl_EquipmentQualification_Comments_SQL()
        {
            try
            {
                // Server, catalog and user name are reread from the ini file on every call. A
                // change to the file therefore takes effect the next time any creator runs,
                // without a restart.
                datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
                initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
                UserID = iniPath.IniReadValue("ServerDetails", "Userid");
                // connStr is a shared field, so other members that read it see the connection
                // string from the most recent creator call. readpassword is called once for
                // connStr and again for the connection itself.
                connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
                SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // sys.objects with type 'U' matches user tables only. If a table with this name
                // already exists, its columns are left unchanged, even if they differ from the
                // definition below. fld_Comment is NVARCHAR(MAX), so comment length is not capped
                // at 255 as it is in the other tables.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_EquipmentQualification_Comments') AND type in (N'U')) " +
                    "BEGIN" +
                    " create table tbl_EquipmentQualification_Comments(fldEquipmentQual_FK int," +
                    "fld_EquipmentQual_Type int," +
                    "fld_Comment NVARCHAR(MAX))" +
                    " END", con);
                // The batch returns no rows. It either creates the table or does nothing.
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                // Errors are shown and swallowed. The caller gets no signal, so a failed creation
                // only shows up later, when the table is first used.
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }



        /// <summary>
        /// Creates tbl_Pack_Hold_Header, with one row of settings per study keyed by
        /// fld6StepProcessStudyId. No key or uniqueness constraint is declared, so duplicates for
        /// the same study are not prevented here.
        /// </summary>
        public void tbl_Pack_Hold_Header_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            // This connection is a local that the method owns, and the finally block below closes
            // it whether or not the command succeeds.
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // The unit columns are free text. Part weight is stored as float, SQL Server's
                // double-precision type.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_Pack_Hold_Header') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Pack_Hold_Header (fld6StepProcessStudyId int," +
                    "fld_PackPressure_Units nvarchar(255)," +
                    "fld_Final_Desired_Part_Weight float," +
                    "fld_Part_Weight_Units nvarchar(50)," +
                    "fld_Comments nvarchar(255))" +
                    " END", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                // As in the other creators, a failure is reported to the user and not rethrown.
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }


        /// <summary>
        /// Creates tbl_Pack_Hold_Data, which stores the measurement points for a study. These rows
        /// are tied to tbl_Pack_Hold_Header only by sharing the fld6StepProcessStudyId value, and
        /// no foreign key is declared.
        /// </summary>
        public void tbl_Pack_Hold_Data_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // Time, part weight and pack pressure are all float. Each row holds one sampled
                // point, and the table keeps no column for the order of the points.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_Pack_Hold_Data') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Pack_Hold_Data (fld6StepProcessStudyId int," +
                    "fld_Time float," +
                    "fld_Part_Weight float," +
                    "fld_Pack_Pressure float)" +
                    " END", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_Melt_Preperation_Session_Details, which links a melt preparation study ID to
        /// a mold, a machine and a session name, with creation and modification timestamps.
        /// </summary>
        public void tbl_Melt_Preperation_Session_Details_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // The datetime columns store values only from the year 1753 onward. Writing
                // DateTime.MinValue from .NET into them fails with an overflow error.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_Melt_Preperation_Session_Details') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Melt_Preperation_Session_Details (fld_Melt_Preparation_Study_ID int," +
                    "fld_Mold_ID int," +
                    "fld_Machine_ID int," +
                    "fld_Session_Date datetime," +
                    "fld_Modified_Date datetime," +
                    "fld_Session_Name nvarchar(255))" +
                    " END", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_Back_Pressure_Header_Details, with units and comments per melt preparation
        /// study. The other back pressure tables join to it by fld_Melt_Preparation_Study_ID.
        /// </summary>
        public void tbl_Back_Pressure_Header_Details_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // T-SQL accepts END directly after the closing parenthesis, so the missing space
                // before END in this batch still parses.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_Back_Pressure_Header_Details') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Back_Pressure_Header_Details (fld_Melt_Preparation_Study_ID int," +
                    "fld_Back_Pressure_Units nvarchar(255)," +
                    "fld_Comments nvarchar(255))" +
                    "END", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_Back_Pressure_Column_Header, which holds the display text for each data
        /// column of a study.
        /// </summary>
        public void tbl_Back_Pressure_Column_Header_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // fld_Header_Id is a plain int, not an identity column, so callers must supply it.
                // The pair of study ID and header ID is what tbl_Back_Pressure_Data rows use to
                // find their column.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_Back_Pressure_Column_Header') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Back_Pressure_Column_Header (fld_Header_Id int," +
                    "fld_Melt_Preparation_Study_ID int," +
                    "fld_Column_Header_Text nvarchar(255))" +
                    " END", con);
                cmd.ExecuteNonQuery();


            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_Back_Pressure_Data, holding one part weight value per shot under a given
        /// column header of a study.
        /// </summary>
        public void tbl_Back_Pressure_Data_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // fld_Shot_Number is declared float, not int, so fractional shot numbers are
                // stored as given.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_Back_Pressure_Data') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Back_Pressure_Data (fld_Melt_Preparation_Study_ID int," +
                    "fld_Header_Id int," +
                    "fld_Shot_Number float," +
                    "fld_Part_Weight_Value float)" +
                    " END", con);
                cmd.ExecuteNonQuery();

            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_Screw_Rotation_Header, with the target melt temperature, the acceptable
        /// difference and the speed units for each melt preparation study.
        /// </summary>
        public void tbl_Screw_Rotation_Header_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // Target and difference are floats. Any comparison of an actual temperature
                // against the target plus or minus the difference happens outside this table.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_Screw_Rotation_Header') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Screw_Rotation_Header (fld_Melt_Preparation_Study_ID int," +
                    "fld_Target_Melt_Temp float," +
                    "fld_Acceptable_Diff float," +
                    "fld_Screw_Rotation_Speed_Units nvarchar(255))" +
                    " END", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Creates tbl_ScrewRotation_Comments, with one free-text comment of up to 255 characters
        /// per study row.
        /// </summary>
        public void tbl_ScrewRotation_Comments_SQL()
        {
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            // The connection string is built from the current datasource, initialcatlog and UserID
            // field values, just after the catalog and user are read from the ini file.
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_ScrewRotation_Comments') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_ScrewRotation_Comments (fld_Melt_Preparation_Study_ID int," +
                    "fld_Comments nvarchar(255))" +
                    " END", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                // A failure, such as a login or server error, is shown and the method returns
                // normally.
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_Screw_Rotation_Barrel_Settings, which stores a two-row grid of barrel
        /// settings per study, one database row per grid column.
        /// </summary>
        public void tbl_Screw_Rotation_Barrel_Settings_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // fld_Col_No identifies the grid column. fld_Row_1 and fld_Row_2 are text, so any
                // numeric settings are kept as strings and must be parsed by the reader.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_Screw_Rotation_Barrel_Settings') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Screw_Rotation_Barrel_Settings (fld_Melt_Preparation_Study_ID int," +
                    "fld_Col_No int," +
                    "fld_Row_1 nvarchar(255)," +
                    "fld_Row_2 nvarchar(255))" +
                    " END", con);
                cmd.ExecuteNonQuery();

            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_Screw_Rotation_Data, pairing each screw rotation speed with the melt
        /// temperature actually measured at that speed for a study.
        /// </summary>
        public void tbl_Screw_Rotation_Data_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_Screw_Rotation_Data') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Screw_Rotation_Data (fld_Melt_Preparation_Study_ID int," +
                    "fld_Screw_Rotation_Speed float," +
                    "fld_Actual_Melt_Temp float)" +
                    " END", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_6Step_Custom_Chart_Axis, which stores user-chosen axis ranges and increments
        /// per 6-step type and session. The surrogate ID column gives each saved axis setting a
        /// unique row.
        /// </summary>
        public void tbl_6Step_Custom_Chart_Axis_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // DECIMAL(18,6) keeps 12 digits before the decimal point and 6 after. For example,
                // 2.5 is stored as 2.500000, and values of 10^12 or more fail with an overflow.
                // fld_6step_Type values correspond to the fld_Type numbers seeded into
                // tbl_6Step_List.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                    "WHERE object_id = OBJECT_ID(N'tbl_6Step_Custom_Chart_Axis') AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_6Step_Custom_Chart_Axis (ID " +
                    " int " +
                    " IDENTITY(1,1) primary key " +
                     ",fld_6step_Type int" +
                    " ,fld_6Step_Session_Id " +
                    " int " +
                    " ,fld_X_Min DECIMAL(18,6)" +
                    " ,fld_X_Max DECIMAL(18,6)" +
                    " ,fld_X_Inc DECIMAL(18,6)" +
                    " ,fld_Y_Min DECIMAL(18,6)" +
                    " ,fld_Y_Max DECIMAL(18,6)" +
                    " ,fld_Y_Inc DECIMAL(18,6))" +
                    "END", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates Tbl_6Step_CstomSaving_Cavity_GetSeal. It has the same axis columns as
        /// tbl_6Step_Custom_Chart_Axis plus Fld_ColumnId, so separate axis ranges can be saved per
        /// column within one session.
        /// </summary>
        public void Tbl_6Step_CstomSaving_Cavity_GetSeal_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // Column names are case-insensitive under SQL Server's default collations, so the
                // mixed Fld_/FLd_ prefixes resolve the same way in queries.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'Tbl_6Step_CstomSaving_Cavity_GetSeal') " +
                    "AND type in (N'U')) " +
                    "BEGIN " +
                    "CREATE TABLE Tbl_6Step_CstomSaving_Cavity_GetSeal (ID " +
                    " int " +
                    " IDENTITY(1,1) primary key " +
                    ",Fld_6StepType int" +
                    " ,Fld_6StepSessionId " +
                    " int " +
                    " ,Fld_ColumnId " +
                    " int " +
                    " ,Fld_X_Min DECIMAL(18,6)" +
                    " ,Fld_X_Max DECIMAL(18,6)" +
                    " ,FLd_X_Inc DECIMAL(18,6)" +
                    " ,Fld_Y_Min DECIMAL(18,6)" +
                    " ,Fld_Y_Max DECIMAL(18,6)" +
                    " ,Fld_Y_Inc DECIMAL(18,6))" +
                    "END", con);

                cmd.ExecuteNonQuery();

            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_6Step_List and fills it with the nine 6-step study types. The seed rows are
        /// written only when the table holds no rows at all.
        /// </summary>
        public void tbl_6Step_List_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // fld_ID is an IDENTITY(1,1) primary key, so the server numbers the rows.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects " +
                        "WHERE object_id = OBJECT_ID(N'tbl_6Step_List') AND type in (N'U')) " +
                        "BEGIN" +
                        " CREATE TABLE tbl_6Step_List (fld_ID int" +
                        " IDENTITY(1,1)  PRIMARY KEY " +
                        " ,fld_Type int " +
                        ",fld_Description nvarchar(255) )" +
                        "END", con);
                cmd.ExecuteNonQuery();


                // The in-memory table mirrors the destination columns by name, so the bulk copy
                // column mappings below can match them one to one.
                DataTable dt = new DataTable();
                dt.Columns.Add(new DataColumn("fld_ID", typeof(int)));
                dt.Columns.Add(new DataColumn("fld_Type", typeof(int)));
                dt.Columns.Add(new DataColumn("fld_Description", typeof(string)));

                // The values are given as strings. DataTable converts "1" to the int column type
                // when the row is added, so each row holds int, int, string.
                dt.Rows.Add(new object[] { "1", "1", "Viscosity" });
                dt.Rows.Add(new object[] { "2", "2", "CavityBalance" });
                dt.Rows.Add(new object[] { "3", "3", "Pressure" });
                dt.Rows.Add(new object[] { "4", "4", "Process" });
                dt.Rows.Add(new object[] { "5", "5", "GateCold" });
                dt.Rows.Add(new object[] { "6", "6", "GatePackAndHold" });
                dt.Rows.Add(new object[] { "7", "7", "GateHot" });
                dt.Rows.Add(new object[] { "8", "8", "CoolingTime" });
                dt.Rows.Add(new object[] { "9", "9", "SharedViscosity" });

                //use of open connection  
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(con))
                {

                    //set destination table  
                    bulkCopy.DestinationTableName = "tbl_6Step_List";

                    // The mappings are by column name. Without any mappings, SqlBulkCopy would
                    // match columns by position instead.
                    bulkCopy.ColumnMappings.Add("fld_ID", "fld_ID");
                    bulkCopy.ColumnMappings.Add("fld_Type", "fld_Type");
                    bulkCopy.ColumnMappings.Add("fld_Description", "fld_Description");



                    //insert all records from dataTable to Database  
                    //check database if it contain any record not insert datatable in database  
                    SqlCommand commandRowCount = new SqlCommand("SELECT COUNT(*) FROM [tbl_6Step_List]", con);

                    // ExecuteScalar returns the COUNT(*) value, and it is widened to long only for
                    // the comparison below.
                    long countStart = System.Convert.ToInt32(commandRowCount.ExecuteScalar());

                    // If any row exists, the seed is skipped entirely. A table holding only some
                    // of the nine types is not topped up, which is what lets repeated calls run
                    // without inserting duplicates.
                    if (countStart > 0)
                    {
                    }
                    else
                    {
                        // SqlBulkCopy is created without the KeepIdentity option, so the supplied
                        // fld_ID values are ignored and the server assigns identities. In a
                        // brand-new table those start at 1 and rise by 1.
                        bulkCopy.WriteToServer(dt);
                    }
                }
            }
            catch (Exception E)
            {
                // An error in either the create step or the seed step lands here. If creation
                // succeeded but the seed failed, the table is left empty and is seeded on the next
                // call.
                MessageBox.Show(E.ToString());
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Creates tbl_Melt_Preperation_Custom_Chart_Axis, the melt preparation counterpart of
        /// tbl_6Step_Custom_Chart_Axis. It keeps the same DECIMAL(18,6) ranges, keyed by melt
        /// preparation type and session.
        /// </summary>
        public void tbl_Melt_Preperation_Custom_Chart_Axis_SQL()
        {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection con = new SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // As with the other axis tables, the identity ID is the only key. Saving a second
                // axis setting for the same type and session adds a new row rather than replacing
                // the old one.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Melt_Preperation_Custom_Chart_Axis') " +
                    "AND type in (N'U')) " +
                    "BEGIN" +
                    " CREATE TABLE tbl_Melt_Preperation_Custom_Chart_Axis (ID " +
                    " int " +
                    " IDENTITY(1,1) primary key " +
                    ",fld_Melt_Preperation_Type int" +
                    " ,fld_Melt_Preperation_Session_Id " +
                    " int " +
                    " ,fld_X_Min DECIMAL(18,6)" +
                    " ,fld_X_Max DECIMAL(18,6)" +
                    " ,fld_X_Inc DECIMAL(18,6)" +
                    " ,fld_Y_Min DECIMAL(18,6)" +
                    " ,fld_Y_Max DECIMAL(18,6)" +
                    " ,fld_Y_Inc DECIMAL(18,6))" +
                    "END", con);
                cmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                // Closing this local connection returns it to the connection pool, so calling many
                // creators in a row reuses physical connections rather than opening a new one each
                // time.
                con.Close();
            }
        }
    }
}
