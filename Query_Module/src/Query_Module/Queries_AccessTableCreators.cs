/*
 * Creates and changes tables in the Access database at DataBasePath through the Jet 4.0 OLE DB
 * provider, and builds a SQL Server connection string from the ini file. Each table method opens
 * its own connection, runs one CREATE TABLE or ALTER TABLE statement, inserts fixed seed rows for
 * the lookup lists, and closes the connection in finally. The create methods show any failure,
 * such as a table that already exists, in a message box and then return normally. Only
 * tblLoadSensitivityTest passes its failure on to the caller.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using ADODB;
using System.Security.Cryptography;
using Ini;
using ADOX;
using System.Media;

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// The settings file is read from the application's base directory and shared by all
        /// instances. SqlConnectionobject reads its ServerDetails keys from it.
        /// </summary>
        public static IniFile iniPath = new IniFile(AppDomain.CurrentDomain.BaseDirectory + "Nautilus.ini");

        static string Password = "";

        /// <summary>
        /// A single ADOX catalog object, created when the class is first used and shared by all
        /// instances.
        /// </summary>
        public static ADOX.Catalog cat = new ADOX.Catalog();
        /// <summary>
        /// Static initializers in this file run in declaration order, so iniPath and cat are
        /// already set when readPath() runs to fill DataSource.
        /// </summary>
        static string DataSource = readPath();

        public static string strConType = string.Empty;
        public void Tbl_6Step_CstomSaving_Cavity_GetSeal()
        {
            // Each method builds a fresh connection to the password-protected Access file at
            // DataBasePath, so no connection object is shared between these methods.
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + this.DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
            try
            {

                // A connection that was just constructed is always Closed, so Open runs every
                // time.
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                // DECIMAL(18,6) keeps up to 12 digits before the point and 6 after, for the axis
                // min, max and increment values. ID is an auto-incrementing key that starts at 1
                // and steps by 1.
                OleDbCommand cmd = new OleDbCommand("CREATE TABLE Tbl_6Step_CstomSaving_Cavity_GetSeal " +
                    "(ID  int  IDENTITY(1,1) primary key " +
                    ",Fld_6StepType int " +
                    ",Fld_6StepSessionId  int  " +
                    ",Fld_ColumnId  int  " +
                    ",Fld_X_Min DECIMAL(18,6) " +
                    ",Fld_X_Max DECIMAL(18,6) " +
                    ",Fld_X_Inc DECIMAL(18,6) " +
                    ",Fld_Y_Min DECIMAL(18,6) " +
                    ",Fld_Y_Max DECIMAL(18,6) " +
                    ",Fld_Y_Inc DECIMAL(18,6))", conn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ert)
            {
                // Any failure, including the table already existing on a second run, is shown to
                // the user and swallowed, so the caller carries on as though the call succeeded.
                MessageBox.Show(ert.ToString());
            }
            finally
            {
                // Runs on success and failure alike, so the database file is released even when
                // CREATE TABLE throws.
                conn.Close();
            }

        }
        public void tbl_6Step_List()
        {
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + this.DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
            try
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDbCommand cmd = new OleDbCommand("CREATE TABLE tbl_6Step_List (fld_ID int IDENTITY(1,1)  PRIMARY KEY  ,fld_Type int ,fld_Description nvarchar(255) )", conn);
                cmd.ExecuteNonQuery();

                // The INSERTs give no column list, so each VALUES tuple must follow the column
                // order fld_ID, fld_Type, fld_Description. The quoted numbers are converted to
                // int, and the IDs are supplied explicitly rather than generated.
                OleDbCommand cmd1 = new OleDbCommand("insert into  tbl_6Step_List  values('1','1','Viscosity')", conn);
                OleDbCommand cmd2 = new OleDbCommand("insert into  tbl_6Step_List  values('2','2','CavityBalance')", conn);
                OleDbCommand cmd3 = new OleDbCommand("insert into  tbl_6Step_List  values('3','3','Pressure')", conn);
                OleDbCommand cmd4 = new OleDbCommand("insert into  tbl_6Step_List  values('4','4','Process')", conn);
                OleDbCommand cmd5 = new OleDbCommand("insert into  tbl_6Step_List  values('5','5','GateCold')", conn);
                OleDbCommand cmd6 = new OleDbCommand("insert into  tbl_6Step_List  values('6','6','GatePackAndHold')", conn);
                OleDbCommand cmd7 = new OleDbCommand("insert into  tbl_6Step_List  values('7','7','GateHot')", conn);
                OleDbCommand cmd8 = new OleDbCommand("insert into  tbl_6Step_List  values('8','8','CoolingTime')", conn);
                OleDbCommand cmd9 = new OleDbCommand("insert into  tbl_6Step_List  values( '9', '9', 'SharedViscosity')", conn);
                // The inserts run one by one with no transaction. If the fourth one fails, rows 1
                // to 3 stay, rows 5 to 9 are never added, and the catch shows the error. If the
                // table already existed, CREATE TABLE throws first and no insert runs, so a rerun
                // does not duplicate rows.
                cmd1.ExecuteNonQuery();
                cmd2.ExecuteNonQuery();
                cmd3.ExecuteNonQuery();
                cmd4.ExecuteNonQuery();
                cmd5.ExecuteNonQuery();
                cmd6.ExecuteNonQuery();
                cmd7.ExecuteNonQuery();
                cmd8.ExecuteNonQuery();
                cmd9.ExecuteNonQuery();
            }
            catch (Exception ert)
            {
                MessageBox.Show(ert.ToString());
            }
            finally
            {
                conn.Close();
            }

        }

        public void tbl_Melt_Preperation_Custom_Chart_Axis()
        {
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + this.DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
            try
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                // Uses the same axis layout as Tbl_6Step_CstomSaving_Cavity_GetSeal but has no
                // column id; rows are distinguished by melt preparation type and session.
                OleDbCommand cmd = new OleDbCommand("CREATE TABLE tbl_Melt_Preperation_Custom_Chart_Axis " +
                    "(ID  int  IDENTITY(1,1) primary key " +
                    ",fld_Melt_Preperation_Type int " +
                    ",fld_Melt_Preperation_Session_Id  int  " +
                    ",fld_X_Min DECIMAL(18,6) " +
                    ",fld_X_Max DECIMAL(18,6) " +
                    ",fld_X_Inc DECIMAL(18,6) " +
                    ",fld_Y_Min DECIMAL(18,6) " +
                    ",fld_Y_Max DECIMAL(18,6) " +
                    ",fld_Y_Inc DECIMAL(18,6))", conn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ert)
            {
                MessageBox.Show(ert.ToString());
            }
            finally
            {
                conn.Close();
            }

        }
        public void tbl_Melt_Preperation_List()
        {
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + this.DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
            try
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                OleDbCommand cmd = new OleDbCommand("CREATE TABLE tbl_Melt_Preperation_List (fld_ID int IDENTITY(1,1)  PRIMARY KEY  ,fld_Type int ,fld_Description nvarchar(255) )", conn);
                cmd.ExecuteNonQuery();

                // Two fixed lookup rows, with id and type both 1 and then both 2. As in
                // tbl_6Step_List, they are inserted only when CREATE TABLE has just succeeded.
                OleDbCommand cmd1 = new OleDbCommand("insert into  tbl_Melt_Preperation_List  values('1','1','ScrewRotationSpeed')", conn);
                OleDbCommand cmd2 = new OleDbCommand("insert into  tbl_Melt_Preperation_List  values('2','2','BackPressure')", conn);
                cmd1.ExecuteNonQuery();
                cmd2.ExecuteNonQuery();

            }
            catch (Exception ert)
            {
                MessageBox.Show(ert.ToString());
            }
            finally
            {
                conn.Close();
            }

        }

        public void tblAuxillaryTable()
        {
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + this.DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
            try
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                // fldTableIDPK is a plain int with no key or identity, so the table itself accepts
                // duplicate values. The unit columns hold text alongside the numeric readings.
                OleDbCommand cmd = new OleDbCommand("CREATE TABLE tblAuxillaryTable (fldTableIDPK  int  ,fldLineNumber int ,fldCoolant nvarchar(255)  ,fldTempIn int , fldTempOut int ,fldFlowRate int  ,fldDiffPressure int ,fldDisplayOrder int  ,fldFlowunit nvarchar(255),fldPressureunit nvarchar(255),fldTempretureunit nvarchar(255))", conn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ert)
            {
                MessageBox.Show(ert.ToString());
            }
            finally
            {
                conn.Close();
            }

        }


        public void tblVisualProcessSheet()
        {
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + this.DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
            try
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                // fldVPSData is Memo, so it can hold text longer than the 255-character nvarchar
                // columns. Both date fields are stored as int.
                OleDbCommand cmd = new OleDbCommand("CREATE TABLE tblVisualProcessSheet (fldID int  ,fldSessionName nvarchar(255) ,fldUser nvarchar(255) ,fldNotes nvarchar(255) ,fldVPSData Memo ,fldSessionDate int ,fldSessionModifiedDate int )", conn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ert)
            {
                MessageBox.Show(ert.ToString());
            }
            finally
            {
                conn.Close();
            }

        }


        public void tblVersion()
        {
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + this.DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
            try
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                // A single text column. This method only creates the table and writes no row.
                OleDbCommand cmd = new OleDbCommand("CREATE TABLE tblVersion (fldVersion nvarchar(255))", conn);
                cmd.ExecuteNonQuery();
            }

            catch (Exception ert)
            {
                MessageBox.Show(ert.ToString());
            }
            finally
            {
                conn.Close();
            }

        }


        public void tblLoadSensitivityTest()
        {
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + this.DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
            try
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                // Changes the existing fldRowNo column of tblLoadSensitivityTest to Jet's Number
                // type. The table and the column must already exist, or the command fails.
                OleDbCommand cmd = new OleDbCommand("ALTER TABLE tblLoadSensitivityTest ALTER COLUMN fldRowNo Number", conn);
                cmd.ExecuteNonQuery();
            }

            catch (Exception ert)
            {
                // Unlike the create methods, this passes the failure to the caller instead of
                // showing it. The finally block has already closed the connection by the time the
                // caller sees the exception.
                throw ert;
            }
            finally
            {
                conn.Close();
            }

        }

        #region Sql
        public void SqlConnectionobject()
        {
            // IniReadValue returns an empty string for a missing key, so a missing key leaves an
            // empty value in the connection string rather than raising an error.
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            // The result is kept in the connStr field, and readpassword() supplies the password.
            // MultipleActiveResultSets=True lets one SQL Server connection keep several commands
            // or readers open at once.
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";

            System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection("User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");


        }
        #endregion
    }


}
