/*
 * Upgrades an existing Access database file to the current schema and records the running
 * executable's version in it, with a few helpers that create or alter tables on a SQL Server named
 * by an ini file. UpdateNautilusDatabaseForAccess drives the flow: Update_Nautilus_DataBase checks
 * the file, stores its path in DataBasePath, fills TableList with table names mapped to method
 * names, and invokes by reflection the method for each table that is missing. The per-table
 * creators, CheckTableExistance and UpdateNewExesVersionToDB read DataBasePath, so that field must
 * be set first. Each database method opens its own connection rather than sharing one, and most
 * report errors in a message box instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ini;
using System.Data.SqlClient;

namespace Query_Module
 {
     public partial class Queries
     {
        /// <summary>
        /// Creates tbl_Melt_Preperation_List on SQL Server when it does not exist, then seeds two
        /// default rows only if the table is empty, so a second call leaves an existing table and
        /// its rows unchanged.
        /// </summary>
        public void tbl_Melt_Preperation_List_SQL()
          {
           // Server settings are read from the ini file on every call and overwrite the shared
           // datasource, initialcatlog and UserID fields, so an edited ini file takes effect on
           // the next call.
           datasource = iniPath.IniReadValue("ServerDetails", "Datasource");       //ServerDetails
           initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
           UserID = iniPath.IniReadValue("ServerDetails", "Userid");
           // connStr receives the same text that is built again for the connection below; both
           // embed the result of readpassword().
           connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
           SqlConnection AccessConn = new SqlConnection(@"User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
           try
              {
               if (AccessConn.State == ConnectionState.Closed)
                  {
                   AccessConn.Open();
                  }
               // The IF NOT EXISTS test on sys.objects with type U (user table) makes the create
               // run only once; fld_ID is an identity column starting at 1 and stepping by 1.
               SqlCommand objSQLIcmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Melt_Preperation_List') AND type in (N'U')) " +
                                                          "BEGIN " +
                                                          "CREATE TABLE tbl_Melt_Preperation_List " +
                                                          "(fld_ID int IDENTITY(1,1)  PRIMARY KEY  ,fld_Type int ,fld_Description nvarchar(255))" +
                                                          "END", AccessConn);
               objSQLIcmd.ExecuteNonQuery();

               //Insert Default Value
               DataTable dt = new DataTable();
               // These column names must match the source names in the ColumnMappings below, or
               // WriteToServer cannot map them.
               dt.Columns.Add(new DataColumn("fld_ID", typeof(System.Int32)));
               dt.Columns.Add(new DataColumn("fld_Type", typeof(System.Int32)));
               dt.Columns.Add(new DataColumn("fld_Description", typeof(System.String)));
               // The string values are converted to Int32 by the typed columns; a value that is
               // not a whole number would throw here and be reported by the catch.
               dt.Rows.Add("1", "1", "ScrewRotationSpeed");
               dt.Rows.Add("2", "2", "BackPressure");   

               // SqlBulkCopy is created without the KeepIdentity option, so the server assigns
               // fld_ID itself and the 1 and 2 given above are not written; on a freshly created
               // table the identity sequence still yields 1 and 2.
               using (SqlBulkCopy bulkCopy = new SqlBulkCopy(AccessConn))
               { 
               bulkCopy.DestinationTableName = "tbl_Melt_Preperation_List";
               bulkCopy.ColumnMappings.Add("fld_ID", "fld_ID");
               bulkCopy.ColumnMappings.Add("fld_Type", "fld_Type");
               bulkCopy.ColumnMappings.Add("fld_Description", "fld_Description");

               // Seeding depends on a row count of zero: a table already holding, say, one row
               // gets no defaults added, which keeps repeated calls from inserting duplicates.
               objSQLIcmd = new SqlCommand("SELECT COUNT(*) FROM [tbl_Melt_Preperation_List]", AccessConn);
               int count = (int)objSQLIcmd.ExecuteScalar();
               if (count == 0)
                    {
                      bulkCopy.WriteToServer(dt);
                    }
               }
              }
           catch (Exception exception_info)
              {
               // The full exception text is shown and the method then returns normally, so the
               // caller cannot tell that creation or seeding failed.
               MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
               // Runs whether or not the create succeeded, so the connection is always released.
               AccessConn.Close();
              }
          }

        /// <summary>
        /// Creates tblVisualProcessSheet on SQL Server when absent, with no seed rows; fldID is a
        /// plain int with no key or identity, so inserts must supply it, and the two date fields
        /// are stored as int columns.
        /// </summary>
        public void tblVisualProcessSheet_SQL()
          {
           datasource = iniPath.IniReadValue("ServerDetails", "Datasource");       //ServerDetails
           initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
           UserID = iniPath.IniReadValue("ServerDetails", "Userid");
           connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
           SqlConnection AccessConn = new SqlConnection(@"User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
           try
              {
               if (AccessConn.State == ConnectionState.Closed)
                  {
                   AccessConn.Open();
                  }
               // Same existence guard as above: an existing table is left as it is, even if its
               // columns differ from this definition.
               SqlCommand objSQLIcmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tblVisualProcessSheet') AND type in (N'U')) " +
                                                          "BEGIN " +
                                                          "CREATE TABLE tblVisualProcessSheet " +
                                                          "(fldID int ,fldSessionName nvarchar(255) ,fldUser nvarchar(255)  " +
                                                          ",fldNotes nvarchar(255) ,fldVPSData nvarchar(MAX) ,fldSessionDate int " +
                                                          ",fldSessionModifiedDate int )" +
                                                          "END", AccessConn);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
               MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
               AccessConn.Close();
              }
          }

        /// <summary>
        /// Creates a one-column tblVersion on SQL Server when it is absent, using the same
        /// read-settings, guard and report-on-error pattern as the methods above.
        /// </summary>
        public void tblVersion_SQL()
          {
           datasource = iniPath.IniReadValue("ServerDetails", "Datasource");       //ServerDetails
           initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
           UserID = iniPath.IniReadValue("ServerDetails", "Userid");
           connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
           SqlConnection AccessConn = new SqlConnection(@"User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
           try
              {
               if (AccessConn.State == ConnectionState.Closed)
                  {
                   AccessConn.Open();
                  }
               SqlCommand objSQLIcmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tblVersion') AND type in (N'U')) "+
                                                           "BEGIN " +
                                                           "CREATE TABLE tblVersion " +
                                                           "(fldVersion nvarchar(255))" +
                                                           "END", AccessConn);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
               MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
               AccessConn.Close();
              }
          }

        /// <summary>
        /// Changes fldRowNo of tblLoadSensitivityTest on SQL Server to float. There is no existence
        /// guard, so a missing table or column makes the ALTER fail, and unlike the other SQL
        /// methods the exception goes back to the caller instead of a message box.
        /// </summary>
        public void tblLoadSensitivityTestSQL()
          {
            datasource = iniPath.IniReadValue("ServerDetails", "Datasource");       //ServerDetails
            initialcatlog = iniPath.IniReadValue("ServerDetails", "Catalog");
            UserID = iniPath.IniReadValue("ServerDetails", "Userid");
            connStr = "User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;";
            SqlConnection AccessConn = new SqlConnection(@"User Id=" + UserID + ";Password=" + readpassword() + ";Data Source=" + datasource + ";Initial Catalog=" + initialcatlog + ";MultipleActiveResultSets=True;");
            try
              {
               if (AccessConn.State == ConnectionState.Closed)
                  {
                   AccessConn.Open();
                  }
               // SQL Server converts existing values during ALTER COLUMN, so stored integers such
               // as 3 become 3.0; values that cannot convert make the whole statement fail.
               SqlCommand objSQLIcmd = new SqlCommand("BEGIN " +
                                                          "ALTER TABLE tblLoadSensitivityTest " +
                                                          "ALTER COLUMN fldRowNo float " +
                                                          "END", AccessConn);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
               throw exception_info;
              }
           finally
              {
               AccessConn.Close();
              }
          }

        /// <summary>
        /// Runs the schema upgrade first and then writes the executable's version, so the version
        /// is written even when the upgrade returns false; in that case DataBasePath still holds
        /// whatever an earlier call left there.
        /// </summary>
        public bool UpdateNautilusDatabaseForAccess(string DataBasePath)
          {
            UpdateAccessDatabaseSuccessfully = Update_Nautilus_DataBase(DataBasePath);

            // Reads version information from the executable in the application's base directory;
            // GetVersionInfo throws FileNotFoundException if that file is absent, and nothing here
            // catches it.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Nautilus 8.exe"));

            string strWriteVerToDB = fvi.ProductMajorPart.ToString() + "." + fvi.ProductMinorPart.ToString();

            UpdateNewExesVersionToDB(strWriteVerToDB);

            // The result is also kept in the UpdateAccessDatabaseSuccessfully field, so it can be
            // read after this call returns.
            return UpdateAccessDatabaseSuccessfully;
          }

        /// <summary>
        /// Replaces the contents of the Access tblVersion table with one row holding the given
        /// version text, using the file at DataBasePath.
        /// </summary>
        void UpdateNewExesVersionToDB(string strWriteVerToDB)
          {
               OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
               try
               {
                    if(oleDbCon.State == ConnectionState.Closed)oleDbCon.Open();
                    OleDbCommand objSQLIcmd;
                    // Deleting every row before inserting keeps exactly one version row; there is
                    // no transaction, so if the insert fails after the delete the table is left
                    // empty.
                    objSQLIcmd = new OleDbCommand("DELETE FROM tblVersion", oleDbCon);
                    objSQLIcmd.ExecuteNonQuery();
                    // OLE DB binds ? placeholders by position, so the name @Version is not used
                    // for matching; only the order in which parameters are added counts.
                    objSQLIcmd = new OleDbCommand("INSERT INTO tblVersion VALUES(?)",oleDbCon);
                    objSQLIcmd.Parameters.AddWithValue("@Version", strWriteVerToDB);
                    objSQLIcmd.ExecuteNonQuery();
               }
               catch (Exception exception_info)
               {
                    MessageBox.Show(exception_info.ToString() ?? "");
               }
               finally
               {
                    oleDbCon.Close();
               }
        }

        /// <summary>
        /// Returns false for an empty path, a file that does not exist, a file without
        /// tbl_Mold_parts, or any exception, and true once the upgrade steps have run. Creator
        /// failures inside those steps are reported by the creators themselves and do not change
        /// the result.
        /// </summary>
        internal bool Update_Nautilus_DataBase(string Path)
          {
           OleDbConnection oleDbCon = null;
           try
              {
               if (!string.IsNullOrEmpty(Path))
                  {
                      if (File.Exists(Path))
                       {
                           // The file is accepted only if it already contains tbl_Mold_parts; this
                           // check opens and closes its own connection before any change is made.
                           if (Check_DB_Is_N8(Path))
                           {
                                    // DataBasePath must be assigned here, before
                                    // CheckTableExistance and the reflection-invoked creators run,
                                    // because they all build their connections from it.
                                    DataBasePath = Path;
                                    // This connection is used only for the drop and for creating
                                    // tbl_Referred_Document and tbl_Session_Lock; the creators
                                    // invoked later open their own connections to the same file.
                                    oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");

                                    if (oleDbCon.State == ConnectionState.Closed)
                                    {
                                        oleDbCon.Open();
                                    }

                                // Each key is a table name looked up in the file and each value is
                                // the name of the method invoked to create it; here both are the
                                // same text, so a creator method must carry exactly its table's
                                // name.
                                TableList.Add("tbl_EquipmentQualification_Comments", "tbl_EquipmentQualification_Comments");
                                TableList.Add("tbl_Pack_Hold_Header", "tbl_Pack_Hold_Header");
                                TableList.Add("tbl_Pack_Hold_Data", "tbl_Pack_Hold_Data");
                                TableList.Add("tbl_Melt_Preperation_Session_Details", "tbl_Melt_Preperation_Session_Details");
                                TableList.Add("tbl_Back_Pressure_Header_Details", "tbl_Back_Pressure_Header_Details");
                                TableList.Add("tbl_Back_Pressure_Column_Header", "tbl_Back_Pressure_Column_Header");
                                TableList.Add("tbl_Back_Pressure_Data", "tbl_Back_Pressure_Data");
                                TableList.Add("tbl_Screw_Rotation_Header", "tbl_Screw_Rotation_Header");
                                TableList.Add("tbl_ScrewRotation_Comments", "tbl_ScrewRotation_Comments");
                                TableList.Add("tbl_Screw_Rotation_Barrel_Settings", "tbl_Screw_Rotation_Barrel_Settings");
                                TableList.Add("tbl_Screw_Rotation_Data", "tbl_Screw_Rotation_Data");
                                TableList.Add("tbl_6Step_Custom_Chart_Axis", "tbl_6Step_Custom_Chart_Axis");
                                TableList.Add("tbl_6Step_List", "tbl_6Step_List");
                                TableList.Add("tbl_Melt_Preperation_Custom_Chart_Axis", "tbl_Melt_Preperation_Custom_Chart_Axis");
                                TableList.Add("tbl_Melt_Preperation_List", "tbl_Melt_Preperation_List");
                                TableList.Add("Tbl_6Step_CstomSaving_Cavity_GetSeal", "Tbl_6Step_CstomSaving_Cavity_GetSeal");
                                TableList.Add("tblVisualProcessSheet", "tblVisualProcessSheet");
                                TableList.Add("tblVersion","tblVersion");
                                TableList.Add("tblLoadSensitivityTest","tblLoadSensitivityTest");
                                
                                // When tblAuxillaryTable exists it is dropped and then queued, so
                                // the loop below finds it missing and calls its method, rebuilding
                                // it on each upgrade; when it is absent it is not queued and is
                                // not created. CheckTableExistance matches any schema entry, not
                                // only user tables.
                                bool flg_TableStatus = CheckTableExistance("tblAuxillaryTable");
                                if (flg_TableStatus)
                                     {
                                      OleDbCommand objSQLIcmd = new OleDbCommand("DROP TABLE tblAuxillaryTable", oleDbCon);
                                      objSQLIcmd.ExecuteNonQuery();
                                      TableList.Add("tblAuxillaryTable", "tblAuxillaryTable");
                                     }

                                            // The check sets Ref_Doc_Flag and Session_Lock_Flag as
                                            // a side effect, and those flags decide which of the
                                            // two tables is created below. For example, if only
                                            // tbl_Session_Lock is missing, the check returns false
                                            // and only the second block runs.
                                            if (!Check_tbl_Referred_Document_tbl_Session_Lock_Exists(Path))
                                           {
                                                if (!Ref_Doc_Flag)
                                                {
                                                    // The key is created as a plain int primary key and
                                                    // then altered to a counter with seed 1 and step 1,
                                                    // so new rows get keys 1, 2, 3 and so on.
                                                    OleDbCommand objSQLIcmd = new OleDbCommand("create table tbl_Referred_Document(fld_Referred_Doc_PK int primary key ,fld_Project_PK int,fld_Mold_PK int,fld_File_Path Memo,fld_Description Memo,fld_Type Memo,fld_Date Date)", oleDbCon);
                                                    objSQLIcmd.ExecuteNonQuery();
                                                    objSQLIcmd = new OleDbCommand("Alter table tbl_Referred_Document Alter Column fld_Referred_Doc_PK AUTOINCREMENT(1,1)", oleDbCon);
                                                    objSQLIcmd.ExecuteNonQuery();
                                                }
                                                if (!Session_Lock_Flag)
                                                {
                                                    // tbl_Session_Lock gets no primary key; only fld_PK
                                                    // is turned into a counter by the next statement.
                                                    OleDbCommand objSQLIcmd = new OleDbCommand("Create table tbl_Session_Lock(fld_PK int,fld_IPAddress Memo,fld_Mold_PK int,fld_Module_Name Memo,fld_Session_Name Memo,fld_Session_PK int,fld_Date_Time date,fld_Nautilus_User_Name Memo,fld_Machine_Name Memo);", oleDbCon);
                                                    objSQLIcmd.ExecuteNonQuery();
                                                    objSQLIcmd = new OleDbCommand("Alter table tbl_Session_Lock Alter Column fld_PK AUTOINCREMENT(1,1)", oleDbCon);
                                                    objSQLIcmd.ExecuteNonQuery();
                                                }
                                           }
                                            // The success message below appears only if at least
                                            // one of these two tables was missing when checked;
                                            // this method sets the field but never resets it.
                                            if (!Ref_Doc_Flag || !Session_Lock_Flag)
                                            {
                                                ref_Doc_Session_Update_Success = true;
                                            }
                                            // GetMethod(name) finds public methods only, and
                                            // Invoke passes no arguments, so each value must name
                                            // a public parameterless method of this class. An
                                            // exception thrown inside an invoked method arrives
                                            // wrapped in TargetInvocationException, ends the loop
                                            // and is reported by the catch below, while the
                                            // creators that show their own errors let the loop
                                            // continue.
                                            foreach (KeyValuePair<string, string> item in TableList)
                                            {
                                                if (!Check_Table_Existance(item.Key, Path))
                                                {
                                                        this.GetType().GetMethod(item.Value).Invoke(this, null);
                                                }
                                                else
                                                {
                                                        // tblLoadSensitivityTest is the one entry whose
                                                        // method also runs when the table already exists, so
                                                        // an existing table is still passed to it.
                                                        if (item.Key == "tblLoadSensitivityTest")
                                                        {
                                                            this.GetType().GetMethod(item.Value).Invoke(this, null);
                                                        }
                                                    }
                                            }
                                            if (ref_Doc_Session_Update_Success)
                                            {
                                                 MessageBox.Show("Upgraded successfully.\n\nYou may now start the Nautilus software.", "Nautilus 8", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                            // true is returned even if some creators showed
                                            // errors, because they catch and report their own
                                            // failures.
                                            return true;
                                    }
                           else
                               return false;
                       }
                   else
                       return false;
                  }
              else
                  return false;
              }
           catch (Exception ex)
              {
                  // Shows the exception, including one wrapped by Invoke, and reports failure; the
                  // finally block closes the connection only if it was created.
                  MessageBox.Show(ex.ToString());
                  return false;
              }
           finally
              {
                  if (oleDbCon != null)
                      oleDbCon.Close();
              }
          }

        /// <summary>
        /// Treats the file as the expected kind of database when its schema lists tbl_Mold_parts.
        /// Any entry in the Tables schema counts, and a file that cannot be opened shows the error
        /// and returns false.
        /// </summary>
        bool Check_DB_Is_N8(string Path)
          {
              OleDbConnection objOledbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {

                  if (objOledbCon.State == ConnectionState.Closed)
                  {
                      objOledbCon.Open();
                  }

                  DataTable schema = objOledbCon.GetSchema("Tables");

                  // DataTable.Select compares strings without regard to case by default, so a
                  // table named TBL_MOLD_PARTS would also match.
                  DataRow[] result = schema.Select("TABLE_NAME = 'tbl_Mold_parts'");

                  if (result.Length != 0)
                  {
                      return true;
                  }
                  else
                  {
                      return false;
                  }
              }
           catch (Exception ex)
              {
                  MessageBox.Show(ex.ToString());
                  return false;
              }
           finally
              {
                  objOledbCon.Close();
              }
          }

        /// <summary>
        /// Reports whether a user table with the given name exists in the file at Path. If an error
        /// occurs it shows the error and returns false, which makes the upgrade loop treat the
        /// table as missing and invoke its creator.
        /// </summary>
        bool Check_Table_Existance(string TableName, string Path)
        {
              OleDbConnection objOledbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
              try
              {
                  bool isExists = false;
                  if (objOledbCon.State == ConnectionState.Closed)
                  {
                      objOledbCon.Open();
                  }

                  // Restrictions follow the Tables schema order of catalog, schema, table name and
                  // table type; the fourth value "Table" limits results to user tables, leaving
                  // out views and system tables.
                  string[] restrictions = { null, null, null, "Table" };

                  DataTable schema = objOledbCon.GetSchema("Tables", restrictions);

                  // The name is placed inside single quotes in the filter expression, and the
                  // match ignores case by the DataTable default.
                  DataRow[] result = schema.Select("TABLE_NAME = '" + TableName + "'");

                  isExists = result.Length == 0 ? false : true;
                  
                  return isExists;
              }
              catch (Exception ex)
              {
                  MessageBox.Show(ex.ToString());
                  return false;
              }
              finally
              {
                  objOledbCon.Close();
              }
        }

        /// <summary>
        /// Checks for a table in the file at DataBasePath, so it depends on that field already
        /// being set. It scans every schema row, views and system tables included, and compares
        /// column index 2 (TABLE_NAME) exactly, so the comparison is case-sensitive, unlike the
        /// Select-based checks. Any exception yields false with no message.
        /// </summary>
        public bool CheckTableExistance(string TableName)
          {
            bool flg_Exists = false;
            OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
            try
               {
                oleDbCon.Open();
                DataTable schema = oleDbCon.GetSchema("Tables");
                foreach (DataRow dr in schema.Rows)
                   {
                    if (dr.ItemArray[2].ToString() == TableName)
                       {
                        flg_Exists = true;
                        break;
                       }
                   }
                oleDbCon.Close();
                return flg_Exists;
               }
            catch (Exception)
               {
                return false;
               }
          }

        /// <summary>
        /// Records in Ref_Doc_Flag and Session_Lock_Flag whether tbl_Referred_Document and
        /// tbl_Session_Lock exist as user tables, and returns true only when both do. For example,
        /// document table present and lock table absent gives flags true and false and a result of
        /// false.
        /// </summary>
        private bool Check_tbl_Referred_Document_tbl_Session_Lock_Exists(string Path)
          {
          OleDbConnection objOledbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               string[] restrictions = { null, null, null, "Table" };
               if (objOledbCon.State == ConnectionState.Closed)
                  {
                   objOledbCon.Open();
                  }
               DataTable schema = objOledbCon.GetSchema("Tables", restrictions);
               DataRow[] result = schema.Select("TABLE_NAME = 'tbl_Referred_Document'");
               Ref_Doc_Flag = result.Length != 0 ? true : false;

               result = schema.Select("TABLE_NAME = 'tbl_Session_Lock'");
               Session_Lock_Flag = result.Length != 0 ? true : false;
               if (Ref_Doc_Flag && Session_Lock_Flag)
                  {
                   return true;
                  }
               else
                  {
                   return false;
                  }
              }
           catch (Exception ex)
              {
                  MessageBox.Show(ex.ToString());
                  return false;
              }
           finally
              {
                  objOledbCon.Close();
              }
          }

        /// <summary>
        /// Creates the equipment qualification comments table in the file at DataBasePath. Like
        /// every Access creator below, it opens its own connection, runs one CREATE TABLE and shows
        /// any error, including the error Jet raises when the table already exists, then returns
        /// normally. It is found by name through TableList, so renaming it breaks that lookup.
        /// </summary>
        public void tbl_EquipmentQualification_Comments()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               // fld_Comment uses the Jet Memo type, which holds text longer than the
               // 255-character limit of the text columns used elsewhere.
               OleDbCommand objSQLIcmd = new OleDbCommand("create table tbl_EquipmentQualification_Comments(fldEquipmentQual_FK int,fld_EquipmentQual_Type int,fld_Comment Memo)", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the pack and hold header table, one row per study keyed by
        /// fld6StepProcessStudyId, holding the units, the final desired part weight and comments.
        /// </summary>
        public void tbl_Pack_Hold_Header()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_Pack_Hold_Header (fld6StepProcessStudyId int,fld_PackPressure_Units nvarchar(255),fld_Final_Desired_Part_Weight double,fld_Part_Weight_Units nvarchar(50),fld_Comments nvarchar(255))", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the pack and hold data table; rows share fld6StepProcessStudyId with the header
        /// table, and each row holds a time, a part weight and a pack pressure as doubles.
        /// </summary>
        public void tbl_Pack_Hold_Data()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_Pack_Hold_Data (fld6StepProcessStudyId int,fld_Time double,fld_Part_Weight double,fld_Pack_Pressure double)", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the melt preparation session table; fld_Melt_Preparation_Study_ID is the value
        /// that the back pressure and screw rotation tables below also carry to tie their rows to
        /// one session.
        /// </summary>
        public void tbl_Melt_Preperation_Session_Details()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_Melt_Preperation_Session_Details (fld_Melt_Preparation_Study_ID int,fld_Mold_ID int,fld_Machine_ID int,fld_Session_Date Date,fld_Modified_Date date,fld_Session_Name nvarchar(255))", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the back pressure header table with one units field and one comments field per
        /// melt preparation study.
        /// </summary>
        public void tbl_Back_Pressure_Header_Details()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_Back_Pressure_Header_Details (fld_Melt_Preparation_Study_ID int,fld_Back_Pressure_Units nvarchar(255),fld_Comments nvarchar(255))", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the back pressure column header table; fld_Header_Id here pairs with
        /// fld_Header_Id in tbl_Back_Pressure_Data, so each data value can be matched to its column
        /// heading text.
        /// </summary>
        public void tbl_Back_Pressure_Column_Header()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_Back_Pressure_Column_Header (fld_Header_Id int,fld_Melt_Preparation_Study_ID int,fld_Column_Header_Text nvarchar(255))", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the back pressure data table; each row carries a study id, a header id, a shot
        /// number stored as double, and a part weight value.
        /// </summary>
        public void tbl_Back_Pressure_Data()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_Back_Pressure_Data (fld_Melt_Preparation_Study_ID int,fld_Header_Id int,fld_Shot_Number double,fld_Part_Weight_Value double)", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the screw rotation header table holding, per study, the target melt temperature,
        /// the acceptable difference and the speed units.
        /// </summary>
        public void tbl_Screw_Rotation_Header()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_Screw_Rotation_Header (fld_Melt_Preparation_Study_ID int,fld_Target_Melt_Temp double,fld_Acceptable_Diff double,fld_Screw_Rotation_Speed_Units nvarchar(255))", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the screw rotation comments table, keyed only by the study id with no primary
        /// key, so more than one comment row per study can be stored.
        /// </summary>
        public void tbl_ScrewRotation_Comments()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_ScrewRotation_Comments (fld_Melt_Preparation_Study_ID int,fld_Comments nvarchar(255))", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the barrel settings table: fld_Col_No gives the column position, and fld_Row_1
        /// and fld_Row_2 hold that column's two text cells.
        /// </summary>
        public void tbl_Screw_Rotation_Barrel_Settings()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_Screw_Rotation_Barrel_Settings (fld_Melt_Preparation_Study_ID int,fld_Col_No int,fld_Row_1 nvarchar(255),fld_Row_2 nvarchar(255))", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the screw rotation data table pairing each screw rotation speed with the melt
        /// temperature measured for it.
        /// </summary>
        public void tbl_Screw_Rotation_Data()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_Screw_Rotation_Data (fld_Melt_Preparation_Study_ID int,fld_Screw_Rotation_Speed double,fld_Actual_Melt_Temp double)", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }

        /// <summary>
        /// Creates the six-step custom chart axis table, one row per chart type and session. Each
        /// axis stores minimum, maximum and increment as DECIMAL(18,6), meaning 18 digits in total
        /// with 6 after the point, for example 123.456789.
        /// </summary>
        public void tbl_6Step_Custom_Chart_Axis()
          {
           OleDbConnection oleDbCon = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";" + "Jet OLEDB:Database Password='YOUR_DB_PASSWORD';");
           try
              {
               if (oleDbCon.State == ConnectionState.Closed)
                  {
                   oleDbCon.Open();
                  }
               OleDbCommand objSQLIcmd = new OleDbCommand("CREATE TABLE tbl_6Step_Custom_Chart_Axis (" +
                                                               "ID  int  IDENTITY(1,1) primary key " +
                                                               ",fld_6step_Type int " +
                                                               ",fld_6Step_Session_Id  int  " +
                                                               ",fld_X_Min DECIMAL(18,6) " +
                                                               ",fld_X_Max DECIMAL(18,6) " +
                                                               ",fld_X_Inc DECIMAL(18,6) " +
                                                               ",fld_Y_Min DECIMAL(18,6) " +
                                                               ",fld_Y_Max DECIMAL(18,6) " +
                                                               ",fld_Y_Inc DECIMAL(18,6))", oleDbCon);
               objSQLIcmd.ExecuteNonQuery();
              }
           catch (Exception exception_info)
              {
                  MessageBox.Show(exception_info.ToString() ?? "");
              }
           finally
              {
                  oleDbCon.Close();
              }
          }
     }
 }
