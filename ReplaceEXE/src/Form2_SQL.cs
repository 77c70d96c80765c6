/*
 * Copies a set of update files from an "Update" folder beside the running program into a chosen
 * install folder, then prepares the SQL Server database the install uses. The constructor builds
 * one SqlConnection held in a field and shared by every database method. Each of those methods
 * opens the connection if it is closed and closes it in its finally block, so a caller cannot
 * count on it staying open across a call. Replace_Files walks Update, Update\en, Update\es and an
 * optional Update\Visual Help, logging each file to a status text file, and then writes the main
 * executable's product version into tblVersion. The database step checks for a marker table,
 * creates two tables when missing, then calls by reflection one public method per name in
 * TableList, each creating its table only if absent.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;


namespace ReplaceEXE
{
	/// <summary>
	/// The form holds the install folder path, the connection settings and the lists filled while
	/// copying, so one instance carries the state for both the file step and the database step.
	/// </summary>
	public class Form2_SQL : System.Windows.Forms.Form
	{
        #region Fields
        /// <summary>
        /// Closing this form ends the whole application. The flag is cleared on the first close,
        /// because Application.Exit raises FormClosing again under Mono.
        /// </summary>
        private bool exit = true;
        /// <summary>
        /// Set by Check_tbl_Referred_Document_tbl_Session_Lock_Exists: true when
        /// tbl_Referred_Document was found among base tables. The database update reads it to
        /// decide whether to run the create statement.
        /// </summary>
        private bool Ref_Doc_Flag = false;
        /// <summary>
        /// Same as Ref_Doc_Flag but for tbl_Session_Lock; both flags start false, so they stay
        /// false if the check throws.
        /// </summary>
        private bool Session_Lock_Flag = false;
        /// <summary>
        /// Becomes the return value of the database update; it is set to true when either table was
        /// missing at check time and is never reset for the life of this form.
        /// </summary>
        private bool ref_Doc_Session_Update_Success = false;
        private string DataBasePath = string.Empty;
        /// <summary>
        /// Names of the files taken up by the copy loops, added in the order the loops reach them.
        /// </summary>
        ArrayList fileName = new ArrayList();
        /// <summary>
        /// Outcome tags appended by the copy loops: "SUCCESS", "Same Version" or "NA".
        /// </summary>
        ArrayList result = new ArrayList();
        /// <summary>
        /// Detail strings for the copy steps: "1__old__new" for a versioned replacement, the
        /// update's version when the update's major part is lower, and "2" for other cases.
        /// </summary>
        ArrayList messages = new ArrayList();
        private System.Windows.Forms.TableLayoutPanel tbl_SQL;
        /// <summary>
        /// The one connection every database method uses; it is created in the constructor but
        /// first opened inside those methods.
        /// </summary>
        SqlConnection con = null;
        /// <summary>
        /// Each key is both a table name and the name of a public method on this form that creates
        /// that table. Dictionary.Add throws on a duplicate key, so a second database update on the
        /// same form fails at the first Add and ends up in its catch.
        /// </summary>
        Dictionary<string, string> TableList = new Dictionary<string, string>();
        private System.Windows.Forms.Label lblMess1;
        private System.Windows.Forms.Label lblMess2;
        private System.Windows.Forms.TableLayoutPanel tbl_Button;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btn_StartNautilus;
        /// <summary>
        /// The public connection fields are read once in the constructor to build the connection
        /// string; changing them later has no effect on con.
        /// </summary>
        public string softwareName = "";
        public string defaultPath = "";
        public string DataSource = "";
        public string Database = "";
        public string UserId = "";
        public string Password = ""; 
        private System.Windows.Forms.Label lbl_FileName;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Constructor
        /// <summary>
        /// InitializeComponent runs first so the labels and buttons exist before anything can touch
        /// them.
        /// </summary>
        public Form2_SQL(string _softwareName,string _defaultPath ,string _datasource,string _database,string _userid,string _password)
        {
            InitializeComponent();

            // Set the Variables
            softwareName = _softwareName;
            defaultPath = _defaultPath;
            DataSource = _datasource;
            Database = _database;
            UserId = _userid;
            Password = _password;
          
            // Each null argument becomes an empty string, so the builder never receives null; an
            // empty user or server only fails later, when Open is called.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.UserID = UserId ?? "";
            builder.Password = Password ?? "";
            builder.DataSource = DataSource ?? "";
            builder.InitialCatalog = Database ?? "";
            // Multiple Active Result Sets lets more than one command keep results open on the same
            // connection.
            builder.MultipleActiveResultSets = true;
            // Only the connection object is created here; no network call happens until one of the
            // database methods opens it.
            con = new SqlConnection(builder.ConnectionString);
        }

        #endregion
        #region Events
        /// <summary>
        /// Sets the window title, and when no install path was passed in, asks for one before the
        /// form is shown.
        /// </summary>
        private void Form2_SQL_Load(object sender, System.EventArgs e)
		{
            this.Text = "Update Utility for " +softwareName + "- Step 2 of 2";
            if (string.IsNullOrEmpty(defaultPath))
            {

                // If the user cancels, BrowseExe closes the form and exits the application, so
                // nothing after Load gets a path.
                BrowseExe();
            }
        }

        #endregion
        #region Application Exit Event
        /// <summary>
        /// Any close of this form, whether by button, window frame or Application.Exit, ends the
        /// whole application.
        /// </summary>
        private void Form2_SQL_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (exit)
            {
                exit = false;
                System.Windows.Forms.Application.Exit();
            }
            
        }

        #endregion
        #region StartNautilus
        /// <summary>
        /// Ends this utility and then starts the main executable from the install folder; the new
        /// process is separate and outlives this one.
        /// </summary>
        private void btn_StartNautilus_Click(object sender, System.EventArgs e)
        {
            // Application.Exit returns to this handler, so the process start below still runs
            // after the form has been closed.
            btnClose_Click(sender, e);
            // Path.Combine adds a separator only when needed, so this works whether or not
            // Replace_Files has already added a trailing backslash to defaultPath.
            var path = Path.Combine(defaultPath, "Nautilus 8.exe");
            Process p = new Process();
            p.StartInfo.FileName = path;
            p.Start(); 
            
        }

        #endregion
        #region ButtonClick Close
        /// <summary>
        /// Closing this form already triggers Exit through FormClosing; the extra Exit call here is
        /// then handled by the cleared flag.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
            System.Windows.Forms.Application.Exit();
        }

        #endregion
        #region Form Load - Load File names
        /// <summary>
        /// Shows the name of the file being processed. The copy loops run on the UI thread without
        /// pumping messages, so Update forces the label to repaint right away instead of only once
        /// the loop is done.
        /// </summary>
        private void Load_FileNames(string FileName)
        {
            lbl_FileName.Text  = FileName;
            lbl_FileName.Update();
            lbl_FileName.Invalidate();

            // Resets the header to the same text the designer sets, on every file.
            lblMess1.Text = "Nautilus 8 Update Utility";
            lblMess1.Update();
            lblMess1.Invalidate();
        }

        #endregion
        #region Valid File Version Check
        /// <summary>
        /// Compares only FileMajorPart and returns true when the new file's major part is equal to
        /// or greater than the old one's. Example: old 8.6, new 9.0 gives true; old 8.6, new 8.1
        /// also gives true, since minor parts are ignored; old 8.6, new 7.9 gives false.
        /// </summary>
        private bool validVersionFunction(System.Diagnostics.FileVersionInfo newFileVresionInfo, System.Diagnostics.FileVersionInfo oldFileVresionInfo )
        {
            if (oldFileVresionInfo.FileMajorPart < newFileVresionInfo.FileMajorPart)
            {
                return true;
            }
            else if (oldFileVresionInfo.FileMajorPart == newFileVresionInfo.FileMajorPart)
            {
                return true;
            }
            
            return false;
        }
        private bool validVersionFunction(System.Diagnostics.FileVersionInfo newFileVresionInfo, string oldFileVresionInfo)
        {
            string[] str = oldFileVresionInfo.Split('.');
            if (Convert.ToInt32(str[0]) < newFileVresionInfo.FileMajorPart)
            {
                return true;
            }
            else if (Convert.ToInt32(str[0]) == newFileVresionInfo.FileMajorPart)
            {
                return true;
            }

            return false;
        }
        #endregion
        #region Update db changes

        /// <summary>
        /// Opens the connection, lists tables through the schema API and reports whether
        /// tbl_Mold_parts is present; any error shows a message box and returns false. The
        /// connection is always closed on exit, including on the true return.
        /// </summary>
        private bool Check_DB_Is_N8()
        {
            try
            {
                string[] restrictions = new string[4];
                restrictions[3] = "Table";

                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // No restrictions are passed here, so the match below depends on the table name
                // alone.
                DataTable tables = con.GetSchema("Tables");
                // DataTable.Select uses the table's CaseSensitive setting, which is false by
                // default, so a name differing only in letter case also matches.
                DataRow[] result = tables.Select("TABLE_NAME = 'tbl_Mold_parts'");
                if (result.Length != 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
                return false;
            }
            finally
            {
                // Because this closes the connection, the caller must reopen it before running its
                // own commands.
                con.Close();
            }
            return false;
        }
        /// <summary>
        /// Sets Ref_Doc_Flag and Session_Lock_Flag as a side effect and returns true only when both
        /// tables exist. On an exception it returns false and leaves both flags as they were, which
        /// on the first call is false.
        /// </summary>
        private bool Check_tbl_Referred_Document_tbl_Session_Lock_Exists()
        {
            try
            {
                string[] restrictions = new string[4];
                // In the SqlClient "Tables" schema collection the fourth restriction is the table
                // type, so "BASE TABLE" keeps views out of the list.
                restrictions[3] = "BASE TABLE";

                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                DataTable tables = con.GetSchema("Tables",restrictions);
                DataRow[] result = tables.Select("TABLE_NAME = 'tbl_Referred_Document'");
                 // Example: only tbl_Referred_Document exists, so this sets Ref_Doc_Flag true,
                 // Session_Lock_Flag becomes false below, and the method returns false.
                 Ref_Doc_Flag = (result.Length == 0) ? false : true;
                result = tables.Select("TABLE_NAME = 'tbl_Session_Lock'");
                Session_Lock_Flag = (result.Length == 0) ? false : true;
                if (Ref_Doc_Flag && Session_Lock_Flag)
                {
                    return true;
                }
                return false;
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
                return false;
            }
            finally
            {
                // The connection is closed here even on success, which is why the database update
                // reopens it before creating tables.
                con.Close();
            }
        }

        /// <summary>
        /// Replaces the contents of tblVersion with a single row holding the given version string.
        /// Errors show a message box and are not passed back, so the caller cannot tell whether the
        /// write happened.
        /// </summary>
        private void UpdateNewExesVersionToDB(string strWriteVerToDB)
        {
            try
            {
                if (con.State == ConnectionState.Closed) con.Open(); //To open the connection  
                // The delete and the insert run as separate statements with no transaction, so if
                // the insert fails the table is left with no rows.
                SqlCommand cmdDelete = new SqlCommand("DELETE FROM tblVersion", con); // Delete exist version from tblVersion
                cmdDelete.ExecuteNonQuery();
                // The INSERT has no column list, so it depends on tblVersion having exactly one
                // column, as the tblVersion method creates it.
                SqlCommand cmd = new SqlCommand("INSERT INTO tblVersion VALUES(@version)", con); //To Insert  
                // AddWithValue infers the parameter type from the .NET string, so the value is
                // sent as nvarchar.
                cmd.Parameters.AddWithValue("@version", strWriteVerToDB);
                cmd.ExecuteNonQuery();//To execute command  
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }
        #endregion
        #region Browse Folder Path
        /// <summary>
        /// Asks for the install folder. OK stores the choice in defaultPath; any other result
        /// closes the form and ends the application.
        /// </summary>
        internal void BrowseExe()
		{
            System.Windows.Forms.FolderBrowserDialog objDialog = new FolderBrowserDialog();
            if (objDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The selected path is stored as given; Replace_Files adds the trailing backslash
                // it needs later.
                defaultPath = objDialog.SelectedPath;
            }
            else
            {
                this.Close();
                System.Windows.Forms.Application.Exit();
            }
		}
        #endregion
        #region Replace Files

        /// <summary>
        /// Requires defaultPath to point to a folder containing the main executable whose major
        /// version is at least 8. It copies the top-level update files, then the en, es and Visual
        /// Help subfolders, writes a numbered status log, and finally records the product version
        /// in the database. Each step runs synchronously on the UI thread.
        /// </summary>
        internal void Replace_Files()
        {
			// An empty path skips all work and only shows the prompt from the else branch.
			if(!defaultPath.Equals(string.Empty))
			{
                // finding .exe version....
                System.Diagnostics.FileVersionInfo newFileVresionInfo ;
                 string nversion;
                // The install folder must already contain the main executable, or the method
                // reports an invalid path and ends the application.
                if(System.IO.File.Exists(Path.Combine(defaultPath, "Nautilus 8.exe")))
                {
                  newFileVresionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(defaultPath, "Nautilus 8.exe"));
                  nversion = newFileVresionInfo.FileVersion;
                    if (!validVersionFunction(newFileVresionInfo, "8.6.0.0"))
                    {
                        System.Windows.Forms.MessageBox.Show("Cannot update this copy of software. Please contact SELTAVO Inc.", "Update Utility", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        // Return stops the method right after Exit, so no files are touched.
                        System.Windows.Forms.Application.Exit();
                        return;
                    }
                }               
                else
                {
                    System.Windows.Forms.MessageBox.Show("Invalid Path.", "Update Utility", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    this.Close();
                    System.Windows.Forms.Application.Exit();
                    return;
                }

				// The source is the Update folder next to the running program. GetFiles lists only
				// its top-level files, and because this call is outside any try block, a missing
				// Update folder throws out of the method.
				System.IO.DirectoryInfo objDI = new System.IO.DirectoryInfo( Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update"));
                System.IO.FileInfo[] fileInfoArray = objDI.GetFiles("*.*");
                // An old log in the install folder is deleted; the StreamWriter below opens the
                // same path.
                if (System.IO.File.Exists(Path.Combine(defaultPath, "_upadte_status.txt")))
                    System.IO.File.Delete(Path.Combine(defaultPath, "_upadte_status.txt"));
                // Makes sure defaultPath ends with a backslash so that plain string concatenation
                // below builds valid paths, for example "...\App" becomes "...\App\". The change
                // is kept in the field, so later users of defaultPath see the trailing backslash
                // too.
                string isslash = defaultPath.Substring(defaultPath.Length - 1);
                if (!isslash.Equals("\\"))
                { defaultPath += "\\"; }
                // Opens the status log in the install folder and overwrites it; entries go in as
                // each file is handled, and the writer is closed only after all folders are done.
                System.IO.TextWriter tw = new System.IO.StreamWriter(defaultPath + "_upadte_status.txt");

               
				// Numbers the log entries from 1; it advances for every copied, skipped-as-same or
				// failed file, but not for .ini and .lic files.
				int count=1;
				foreach(System.IO.FileInfo fileInfo in fileInfoArray)
				{
                    try
                    {
                        // .ini and .lic files are never copied and leave no trace in the log or
                        // lists. This comparison is case-sensitive, so a file ending in ".INI" is
                        // copied like any other.
                        if (fileInfo.Extension != ".ini" && fileInfo.Extension != ".lic") 
                        {
                  
			                   Load_FileNames(fileInfo.Name);
			               // FileVersion is null for files with no version resource, such as text
			               // or images; that is harmless here because only exe and dll files are
			               // compared by version.
			               System.Diagnostics.FileVersionInfo objVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\" + fileInfo.Name));
			                string strVersion = objVersion.FileVersion;
			                 fileName.Add(fileInfo.Name);

                                // There are three paths: a file missing from the install folder is
                                // copied directly, an exe or dll is compared by version, and any
                                // other file is compared by last write date.
                                if (System.IO.File.Exists(Path.Combine(defaultPath, fileInfo.Name)))
                                {
									// Unlike the skip test above, this extension check ignores
									// letter case.
									if(fileInfo.Extension.Equals(".exe", StringComparison.OrdinalIgnoreCase) || fileInfo.Extension.Equals(".dll", StringComparison.OrdinalIgnoreCase))
									{
				                        System.Diagnostics.FileVersionInfo file_VersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(defaultPath, fileInfo.Name));
				                        string file_strVersion = file_VersionInfo.FileVersion;
                                               
                                            // The update file is passed as the new version and the
                                            // installed file as the old, so the copy happens when
                                            // the update's major part is at least the installed
                                            // one. Example: installed 8.6, update 8.7 copies;
                                            // update 7.2 falls to the "Same Version" branch.
                                            if (validVersionFunction(objVersion, file_VersionInfo))
                                            {
                                                // Builds a suffix by dropping the last character of
                                                // the extension and adding an underscore: ".dll"
                                                // becomes ".dl_". Any existing file named like
                                                // "App-8.6.0.0.dl_", using the installed version, is
                                                // deleted before the copy.
                                                var fileExt = fileInfo.Extension;
                                                fileExt = fileExt.Substring(0, fileExt.Length - 1);
                                                fileExt += "_";
                                                if (System.IO.File.Exists(Path.Combine(defaultPath, Path.GetFileNameWithoutExtension(fileInfo.Name) + "-" + file_strVersion +fileExt)))
                                                    System.IO.File.Delete(Path.Combine(defaultPath, Path.GetFileNameWithoutExtension(fileInfo.Name) + "-" + file_strVersion + fileExt));
                                                // The overwrite flag replaces the installed file in
                                                // place; a file that is locked, for example because
                                                // it is in use, makes Copy throw, and the catch
                                                // below logs it as "NA".
                                                System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\" + fileInfo.Name), Path.Combine(defaultPath, fileInfo.Name), true);
                                                result.Add("SUCCESS");
                                                // Records the old and new version strings joined by
                                                // double underscores, with "1" marking a versioned
                                                // replacement.
                                                messages.Add("1" + "__" + file_strVersion + "__" + strVersion);
                                                tw.WriteLine(count.ToString() + "." + fileInfo.Name + "       SUCCESS");
                                                tw.WriteLine(fileInfo.Name + " Version " + file_strVersion + " replaced with Version " + strVersion);
                                            }
                                            else
                                            {
                                                // Reached only when the update's major part is lower
                                                // than the installed one.
                                                result.Add("Same Version");
                                                messages.Add(strVersion);
                                                tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      Same Version");
                                                tw.WriteLine("Updated " + fileInfo.Name + "Version " + strVersion + " already exists.");
                                            }

									}
									else
									{
	                                    // Both times are reduced to a short date string in the
	                                    // current culture, so only the calendar day counts. Two
	                                    // files written on the same day at different hours are
	                                    // treated as the same and not copied.
	                                    var studydate = System.IO.File.GetLastWriteTime(Path.Combine(defaultPath, fileInfo.Name)).ToShortDateString();
	                                    var file_studydate = System.IO.File.GetLastWriteTime(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\" + fileInfo.Name)).ToShortDateString();
	                                    if (studydate == file_studydate)
	                                    {
	                                        result.Add("Same Version");
	                                        tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      Same Version");
	                                        tw.WriteLine("Updated " + fileInfo.Name + " Version already exists.");
	                                        messages.Add("2");
	                                    }
	                                    else
	                                    {
	                                        // Each short date string is parsed back with
	                                        // Convert.ToDateTime in the current culture. The file
	                                        // is copied only when the installed file's day is
	                                        // earlier than the update's day; a later installed day
	                                        // logs "NA".
	                                        if (Convert.ToDateTime(System.IO.File.GetLastWriteTime(Path.Combine(defaultPath, fileInfo.Name)).ToShortDateString()) < Convert.ToDateTime(System.IO.File.GetLastWriteTime(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\" + fileInfo.Name)).ToShortDateString()))
	                                        {
	                                            // Turns the culture's date separator into "-", so
	                                            // "/" in the short date becomes "-". Any existing
	                                            // file named as the base name followed directly by
	                                            // that date and the extension is deleted before the
	                                            // copy.
	                                            studydate = studydate.Replace(System.Globalization.DateTimeFormatInfo.CurrentInfo.DateSeparator, "-");
	                                            if (System.IO.File.Exists(Path.Combine(defaultPath, Path.GetFileNameWithoutExtension(fileInfo.Name) + studydate + fileInfo.Extension)))
	                                            {
	                                                System.IO.File.Delete(Path.Combine(defaultPath, Path.GetFileNameWithoutExtension(fileInfo.Name) + studydate + fileInfo.Extension));
	                                            }
	                                            System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\" + fileInfo.Name), Path.Combine(defaultPath, fileInfo.Name), true);
	                                            result.Add("SUCCESS");
	                                            messages.Add("2");
	                                            tw.WriteLine(count.ToString() + "." + fileInfo.Name + "       SUCCESS");
	                                            tw.WriteLine(fileInfo.Name + " copied successfully.");
	                                        }
	                                        else
	                                        {
	                                            result.Add("NA");
	                                            messages.Add("2");
	                                            tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      NA");
	                                            tw.WriteLine("Updated " + fileInfo.Name + " Version already exists.");
	                                        }
	                                        
	                                    }	
									}
                                }
                                else
                                {
                                    // No file of that name in the install folder yet, so the
                                    // update file is copied with no comparison.
                                    System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\" + fileInfo.Name), Path.Combine(defaultPath, fileInfo.Name), true);
                                    result.Add("SUCCESS");
                                    messages.Add("2");
                                    tw.WriteLine(count.ToString() + "." + fileInfo.Name + "       SUCCESS");
                                    tw.WriteLine(fileInfo.Name + " copied successfully.");
                                }
                                count++;
                                // WriteLine of a newline string writes two line breaks, leaving a
                                // blank line between log entries.
                                tw.WriteLine(Environment.NewLine);
                          
                        }
                        else
                        {
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the entry for this file, including a failed version
                        // read or a failed copy, is logged as "NA" and the loop goes on to the
                        // next file.
                        result.Add("NA");
                        messages.Add("2");
                        tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      NA");
                        tw.WriteLine(fileInfo.Name + " not copied.");
                        count++;
                        tw.WriteLine(Environment.NewLine);
                    }
				}
                // The en subfolder must exist under Update, since GetFiles throws otherwise and
                // this loop has no try block. Only .dll files are copied; other files still show
                // on the label, are added to fileName and get a numbered blank entry, but add no
                // result.
                objDI = new System.IO.DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\en"));
                fileInfoArray = objDI.GetFiles("*.*");
                foreach (System.IO.FileInfo fileInfo in fileInfoArray)
                {
                    Load_FileNames(fileInfo.Name);
                    fileName.Add(fileInfo.Name);
                    System.Diagnostics.FileVersionInfo objVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\en\\" + fileInfo.Name));
                    string strVersion = objVersion.FileVersion;
                    if (fileInfo.Extension.Equals(".dll", StringComparison.OrdinalIgnoreCase))
                    {
                        // File.Copy does not create folders, so the install folder's en subfolder
                        // must already exist. Both branches end with the same overwriting copy;
                        // the existing file is deleted first only when present.
                        if (System.IO.File.Exists(Path.Combine(defaultPath + "\\en\\", fileInfo.Name)))
                        {
                            System.IO.File.Delete(Path.Combine(defaultPath + "\\en\\", fileInfo.Name));
                            System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\en\\" + fileInfo.Name), Path.Combine(defaultPath + "\\en\\", fileInfo.Name), true);
                            result.Add("SUCCESS");
                            messages.Add("2");
                            tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      SUCCESS");
                            tw.WriteLine(fileInfo.Name + " copied successfully.");
                        }
                        else
                        {
                            System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\en\\" + fileInfo.Name), Path.Combine(defaultPath + "\\en\\", fileInfo.Name), true);
                            result.Add("SUCCESS");
                            messages.Add("2");
                            tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      SUCCESS");
                            tw.WriteLine(fileInfo.Name + " copied successfully.");
                        }
                    }
                    tw.WriteLine(Environment.NewLine);
                    count++;
                }

                // Same as the en loop, except that files of every type are copied here, not only
                // .dll files.
                objDI = new System.IO.DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\es"));
                fileInfoArray = objDI.GetFiles("*.*");
                foreach (System.IO.FileInfo fileInfo in fileInfoArray)
                {
                    Load_FileNames(fileInfo.Name);
                    fileName.Add(fileInfo.Name);
                    System.Diagnostics.FileVersionInfo objVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\es\\" + fileInfo.Name));
                    string strVersion = objVersion.FileVersion;
                    if (fileInfo.Extension.Equals(".dll", StringComparison.OrdinalIgnoreCase))
                    {
                        if (System.IO.File.Exists(Path.Combine(defaultPath + "\\es\\", fileInfo.Name)))
                        {
                            System.IO.File.Delete(Path.Combine(defaultPath + "\\es\\", fileInfo.Name));
                            System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\es\\" + fileInfo.Name), Path.Combine(defaultPath + "\\es\\", fileInfo.Name), true);
                            result.Add("SUCCESS");
                            messages.Add("2");
                            tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      SUCCESS");
                            tw.WriteLine(fileInfo.Name + " copied successfully.");
                        }
                        else
                        {
                            System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\es\\" + fileInfo.Name), Path.Combine(defaultPath + "\\es\\", fileInfo.Name), true);
                            result.Add("SUCCESS");
                            messages.Add("2");
                            tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      SUCCESS");
                            tw.WriteLine(fileInfo.Name + " copied successfully.");
                        }

                    }
                    else
                    {
                        System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\es\\" + fileInfo.Name), Path.Combine(defaultPath + "\\es\\", fileInfo.Name), true);
                        result.Add("SUCCESS");
                        messages.Add("2");
                        tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      SUCCESS");
                        tw.WriteLine(fileInfo.Name + " copied successfully.");
                    }
                    tw.WriteLine(Environment.NewLine);
                    count++;
                }

                // Unlike en and es, this folder is optional: its existence is checked first, and
                // an empty folder is skipped.
                bool exists = System.IO.Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\Visual Help"));
                if(exists)
                {
                    objDI = new System.IO.DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\Visual Help"));
                    fileInfoArray = objDI.GetFiles("*.*");
                    if (fileInfoArray.Length!=0)
                    {
                        foreach (System.IO.FileInfo fileInfo in fileInfoArray)
                        {
                            Load_FileNames(fileInfo.Name);
                            fileName.Add(fileInfo.Name);
                            // This is the only place where a target subfolder is created when
                            // missing.
                            if (System.IO.Directory.Exists(defaultPath + "Visual Help").Equals(false))
                            {
                                System.IO.Directory.CreateDirectory(defaultPath + "Visual Help");
                            }
                            if (System.IO.File.Exists(Path.Combine(defaultPath + "\\Visual Help\\", fileInfo.Name)))
                            {
                                System.IO.File.Delete(Path.Combine(defaultPath + "\\Visual Help\\", fileInfo.Name));
                                System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\Visual Help\\" + fileInfo.Name), Path.Combine(defaultPath + "\\Visual Help\\", fileInfo.Name), true);
                                result.Add("SUCCESS");
                                messages.Add("2");
                                tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      SUCCESS");
                                tw.WriteLine(fileInfo.Name + " copied successfully.");
                            }
                            else
                            {
                                System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\Visual Help\\" + fileInfo.Name), Path.Combine(defaultPath + "\\Visual Help\\", fileInfo.Name), true);
                                result.Add("SUCCESS");
                                messages.Add("2");
                                tw.WriteLine(count.ToString() + "." + fileInfo.Name + "      SUCCESS");
                                tw.WriteLine(fileInfo.Name + " copied successfully.");
                            }

                            tw.WriteLine(Environment.NewLine);
                            count++;
                        }
                    }
                    
                }
                // The log is closed before the database is touched, so it is complete on disk even
                // if the version write fails.
                tw.Close();
               
                    lbl_FileName.Text = "Nautilus has been updated successfully to it's latest version.";
                    lbl_FileName.Update();
                System.Diagnostics.FileVersionInfo objNVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(defaultPath, "Nautilus 8.exe"));
                string str1 = objNVersion.ProductMajorPart.ToString() + "." + objNVersion.ProductMinorPart.ToString();
                // Database errors here show a message box only; the label above has already
                // reported success.
                UpdateNewExesVersionToDB(str1);
            }
			else if(defaultPath.Equals(string.Empty))
			{
                // Reached only when defaultPath is empty, since this condition is the exact
                // opposite of the one above.
                System.Windows.Forms.MessageBox.Show("Please select the file to be replaced", "Update Utility", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
		}

        ////
        //// This method is used to Update Nautilus DataBase 
        ////

        internal bool Update_Nautilus_DataBase()
        {
            try
            {
                // Works only on a database that already has tbl_Mold_parts; otherwise the method
                // returns false and changes nothing. The check closes the connection, so it is
                // reopened right after.
                if (Check_DB_Is_N8())
                {
                    if (con.State == ConnectionState.Closed)
                    {
                        con.Open();
                    }
                        // None of these tables refer to each other in the SQL their methods run,
                        // so the order in which they are created does not matter.
                        TableList.Add("tbl_EquipmentQualification_Comments", "tbl_EquipmentQualification_Comments");
                        TableList.Add("tbl_Pack_Hold_Header", "tbl_Pack_Hold_Header");
                        TableList.Add("tbl_Pack_Hold_Data", "tbl_Pack_Hold_Data");

                        TableList.Add("tbl_Melt_Preperation_Session_Details", "tbl_Melt_Preperation_Session_Details");
                        TableList.Add("tbl_Back_Pressure_Header_Details","tbl_Back_Pressure_Header_Details");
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
                        TableList.Add("tblVersion", "tblVersion");
                        // This call sets both flags and closes the connection again, which is why
                        // it is reopened inside the branch.
                        if (!Check_tbl_Referred_Document_tbl_Session_Lock_Exists())
                        {
                            if (con.State == ConnectionState.Closed)
                            {
                                con.Open();
                            }
                            if (!Ref_Doc_Flag)
                            {
                                // The SQL also checks for the table itself, so running it when the
                                // table already exists does nothing.
                                SqlCommand cmd2 = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Referred_Document') AND type in (N'U')) BEGIN create table tbl_Referred_Document(fld_Referred_Doc_PK int IDENTITY(1,1) primary key ,fld_Project_PK int,fld_Mold_PK int,fld_File_Path NVARCHAR(MAX),fld_Description NVARCHAR(MAX),fld_Type NVARCHAR(MAX),fld_Date Date) END", con);
                                cmd2.ExecuteNonQuery();

                            }
                            if (!Session_Lock_Flag)
                            {
                                SqlCommand cmd3 = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Session_Lock') AND type in (N'U')) BEGIN Create table tbl_Session_Lock(fld_PK int IDENTITY(1,1) primary key,fld_IPAddress NVARCHAR(MAX),fld_Mold_PK int,fld_Module_Name NVARCHAR(MAX),fld_Session_Name NVARCHAR(MAX),fld_Session_PK int,fld_Date_Time date,fld_Nautilus_User_Name NVARCHAR(MAX),fld_Machine_Name NVARCHAR(MAX)) END", con);
                                cmd3.ExecuteNonQuery();
                            }
                        }
                        // Example: both tables already existed, so both flags are true and the
                        // method returns false at the end, even though the table loop ran.
                        if (!Ref_Doc_Flag || !Session_Lock_Flag)
                        {
                            ref_Doc_Session_Update_Success = true;
                        }

                        foreach (KeyValuePair<string, string> table in TableList)
                        {
                            // GetMethod with only a name finds public members, which is why every
                            // table method is public. A name with no matching method gives null
                            // and a NullReferenceException that stops the loop. Each invoked
                            // method catches its own errors, so one failed table does not stop the
                            // others.
                            this.GetType().GetMethod(table.Value).Invoke(this, null);
                           
                        }
                        if (ref_Doc_Session_Update_Success)
                        {
                            return true;
                        }
                        return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Shows the full exception text, then reports failure to the caller.
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Like the other table methods, this creates its table only if sys.objects has no user
        /// table (type U) of that name. An existing table is left exactly as it is, even if its
        /// columns differ.
        /// </summary>
        public void tbl_EquipmentQualification_Comments()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Three columns with no key; the comment text uses NVARCHAR(MAX).
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_EquipmentQualification_Comments') AND type in (N'U')) BEGIN create table tbl_EquipmentQualification_Comments(fldEquipmentQual_FK int,fld_EquipmentQual_Type int,fld_Comment NVARCHAR(MAX)) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void tbl_Pack_Hold_Header()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Header row per study with unit text, a target weight and comments; there is no
                // key, so duplicate rows are possible.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Pack_Hold_Header') AND type in (N'U')) BEGIN CREATE TABLE tbl_Pack_Hold_Header (fld6StepProcessStudyId int,fld_PackPressure_Units nvarchar(255),fld_Final_Desired_Part_Weight float,fld_Part_Weight_Units nvarchar(50),fld_Comments nvarchar(255)) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void tbl_Pack_Hold_Data()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Time, weight and pressure samples stored as float rows keyed only by the study
                // id column.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Pack_Hold_Data') AND type in (N'U')) BEGIN CREATE TABLE tbl_Pack_Hold_Data (fld6StepProcessStudyId int,fld_Time float,fld_Part_Weight float,fld_Pack_Pressure float) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void tbl_Melt_Preperation_Session_Details()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Session row with two datetime columns and a session name, tied to study, mold
                // and machine ids.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Melt_Preperation_Session_Details') AND type in (N'U')) BEGIN CREATE TABLE tbl_Melt_Preperation_Session_Details (fld_Melt_Preparation_Study_ID int,fld_Mold_ID int,fld_Machine_ID int,fld_Session_Date datetime,fld_Modified_Date datetime,fld_Session_Name nvarchar(255)) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }
         public void tbl_Back_Pressure_Header_Details()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Units and comments per melt preparation study, with no key.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Back_Pressure_Header_Details') AND type in (N'U')) BEGIN CREATE TABLE tbl_Back_Pressure_Header_Details (fld_Melt_Preparation_Study_ID int,fld_Back_Pressure_Units nvarchar(255),fld_Comments nvarchar(255))END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }
        public void tbl_Back_Pressure_Column_Header()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Column header text per header id and study, with no key.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Back_Pressure_Column_Header') AND type in (N'U')) BEGIN CREATE TABLE tbl_Back_Pressure_Column_Header (fld_Header_Id int,fld_Melt_Preparation_Study_ID int,fld_Column_Header_Text nvarchar(255)) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void tbl_Back_Pressure_Data()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Shot number and weight values per study and header id, stored as float.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Back_Pressure_Data') AND type in (N'U')) BEGIN CREATE TABLE tbl_Back_Pressure_Data (fld_Melt_Preparation_Study_ID int,fld_Header_Id int,fld_Shot_Number float,fld_Part_Weight_Value float) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }
         public void tbl_Screw_Rotation_Header()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Target temperature, accepted difference and speed units per study.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Screw_Rotation_Header') AND type in (N'U')) BEGIN CREATE TABLE tbl_Screw_Rotation_Header (fld_Melt_Preparation_Study_ID int,fld_Target_Melt_Temp float,fld_Acceptable_Diff float,fld_Screw_Rotation_Speed_Units nvarchar(255)) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void tbl_ScrewRotation_Comments()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Only a study id and a 255-character comment.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_ScrewRotation_Comments') AND type in (N'U')) BEGIN CREATE TABLE tbl_ScrewRotation_Comments (fld_Melt_Preparation_Study_ID int,fld_Comments nvarchar(255)) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }
        
        public void tbl_Screw_Rotation_Barrel_Settings()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Barrel settings held as two text rows per column number.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Screw_Rotation_Barrel_Settings') AND type in (N'U')) BEGIN CREATE TABLE tbl_Screw_Rotation_Barrel_Settings (fld_Melt_Preparation_Study_ID int,fld_Col_No int,fld_Row_1 nvarchar(255),fld_Row_2 nvarchar(255)) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void tbl_Screw_Rotation_Data()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Speed and measured temperature pairs per study.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Screw_Rotation_Data') AND type in (N'U')) BEGIN CREATE TABLE tbl_Screw_Rotation_Data (fld_Melt_Preparation_Study_ID int,fld_Screw_Rotation_Speed float,fld_Actual_Melt_Temp float) END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }
        public void tbl_6Step_Custom_Chart_Axis()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Identity key plus min, max and increment for both axes, stored as DECIMAL(18,6).
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_6Step_Custom_Chart_Axis') AND type in (N'U')) BEGIN CREATE TABLE tbl_6Step_Custom_Chart_Axis (ID  int  IDENTITY(1,1) primary key ,fld_6step_Type int ,fld_6Step_Session_Id  int  ,fld_X_Min DECIMAL(18,6) ,fld_X_Max DECIMAL(18,6) ,fld_X_Inc DECIMAL(18,6) ,fld_Y_Min DECIMAL(18,6) ,fld_Y_Max DECIMAL(18,6) ,fld_Y_Inc DECIMAL(18,6))END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void Tbl_6Step_CstomSaving_Cavity_GetSeal()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Same axis layout as the custom chart axis table, plus a column id; names here
                // use the "Fld_" prefix.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'Tbl_6Step_CstomSaving_Cavity_GetSeal') AND type in (N'U')) BEGIN CREATE TABLE Tbl_6Step_CstomSaving_Cavity_GetSeal (ID  int  IDENTITY(1,1) primary key ,Fld_6StepType int ,Fld_6StepSessionId  int  ,Fld_ColumnId  int  ,Fld_X_Min DECIMAL(18,6) ,Fld_X_Max DECIMAL(18,6) ,FLd_X_Inc DECIMAL(18,6) ,Fld_Y_Min DECIMAL(18,6) ,Fld_Y_Max DECIMAL(18,6) ,Fld_Y_Inc DECIMAL(18,6))END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void tbl_6Step_List()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Lookup table whose fld_ID is an identity primary key.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_6Step_List') AND type in (N'U')) BEGIN CREATE TABLE tbl_6Step_List (fld_ID int IDENTITY(1,1)  PRIMARY KEY  ,fld_Type int ,fld_Description nvarchar(255) )END", con);
                cmd.ExecuteNonQuery();//To execute command  
                #region TableData
                DataTable tblData = new DataTable();

                // Column names must match the bulk copy mappings below, which match them to the
                // destination by name.
                tblData.Columns.Add(new System.Data.DataColumn("fld_ID", typeof(int)));
                tblData.Columns.Add(new System.Data.DataColumn("fld_Type", typeof(int)));
                tblData.Columns.Add("fld_Description", typeof(string));
                // The string values are converted to the int column type when each row is added;
                // the nine rows are written only if the table is empty.
                tblData.Rows.Add("1", "1", "Viscosity");
                tblData.Rows.Add("2", "2", "CavityBalance");
                tblData.Rows.Add("3", "3", "Pressure");
                tblData.Rows.Add("4", "4", "Process");
                tblData.Rows.Add("5", "5", "GateCold");
                tblData.Rows.Add("6", "6", "GatePackAndHold");
                tblData.Rows.Add("7", "7", "GateHot");
                tblData.Rows.Add("8", "8", "CoolingTime");
                tblData.Rows.Add("9", "9", "SharedViscosity");


                // Bulk copy uses the connection already opened above. Without the KeepIdentity
                // option the server assigns fld_ID itself, so the IDs given in these rows do not
                // decide the stored keys.
                using (SqlBulkCopy s = new SqlBulkCopy(con))
                {
                    s.DestinationTableName = "tbl_6Step_List";

                    s.ColumnMappings.Add("fld_ID", "fld_ID");
                    s.ColumnMappings.Add("fld_Type", "fld_Type");
                    s.ColumnMappings.Add("fld_Description", "fld_Description");

                    SqlCommand Count = new SqlCommand("SELECT COUNT(*) FROM [tbl_6Step_List]", con);


                    // Any existing row, even just one, skips seeding, so running this again never
                    // adds duplicate rows but also never fills in missing ones.
                    int data = (int)Count.ExecuteScalar();
                    if (data > 0)
                    {
                    }
                    else
                        s.WriteToServer(tblData);

                }
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }
        public void tbl_Melt_Preperation_Custom_Chart_Axis()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Same axis layout as the 6-step table, keyed by melt preparation type and
                // session.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Melt_Preperation_Custom_Chart_Axis') AND type in (N'U')) BEGIN CREATE TABLE tbl_Melt_Preperation_Custom_Chart_Axis (ID  int  IDENTITY(1,1) primary key ,fld_Melt_Preperation_Type int ,fld_Melt_Preperation_Session_Id  int  ,fld_X_Min DECIMAL(18,6) ,fld_X_Max DECIMAL(18,6) ,fld_X_Inc DECIMAL(18,6) ,fld_Y_Min DECIMAL(18,6) ,fld_Y_Max DECIMAL(18,6) ,fld_Y_Inc DECIMAL(18,6))END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void tbl_Melt_Preperation_List()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Lookup table seeded with two rows only when it is empty, following the same rule
                // as tbl_6Step_List.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tbl_Melt_Preperation_List') AND type in (N'U')) BEGIN CREATE TABLE tbl_Melt_Preperation_List (fld_ID int IDENTITY(1,1)  PRIMARY KEY  ,fld_Type int ,fld_Description nvarchar(255))END", con);
                cmd.ExecuteNonQuery();//To execute command  
                #region TableData
                DataTable tblData = new DataTable();

                tblData.Columns.Add(new System.Data.DataColumn("fld_ID", typeof(int)));
                tblData.Columns.Add(new System.Data.DataColumn("fld_Type", typeof(int)));
                tblData.Columns.Add("fld_Description", typeof(string));
                tblData.Rows.Add("1", "1", "ScrewRotationSpeed");
                tblData.Rows.Add("2", "2", "BackPressure");


                using (SqlBulkCopy s = new SqlBulkCopy(con))
                {
                    s.DestinationTableName = "tbl_Melt_Preperation_List";

                    s.ColumnMappings.Add("fld_ID", "fld_ID");
                    s.ColumnMappings.Add("fld_Type", "fld_Type");
                    s.ColumnMappings.Add("fld_Description", "fld_Description");

                    SqlCommand Count = new SqlCommand("SELECT COUNT(*) FROM [tbl_Melt_Preperation_List]", con);


                    int data = (int)Count.ExecuteScalar();
                    if (data > 0)
                    {
                    }
                    else
                        s.WriteToServer(tblData);

                }
                #endregion

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }

        public void tblVisualProcessSheet()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Session data is kept in an NVARCHAR(MAX) column, and both date columns are
                // declared int.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tblVisualProcessSheet') AND type in (N'U')) BEGIN CREATE TABLE tblVisualProcessSheet (fldID int ,fldSessionName nvarchar(255) ,fldUser nvarchar(255)  ,fldNotes nvarchar(255) ,fldVPSData nvarchar(MAX) ,fldSessionDate int ,fldSessionModifiedDate int )END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }
        }
        public void tblVersion()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // A single nvarchar column; UpdateNewExesVersionToDB inserts without a column
                // list, so adding columns here would break that insert.
                SqlCommand cmd = new SqlCommand("IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'tblVersion') AND type in (N'U')) BEGIN CREATE TABLE tblVersion (fldVersion nvarchar(255))END", con);
                cmd.ExecuteNonQuery();//To execute command  

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex + "");
            }
            finally
            {
                con.Close();
            }

        }

        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null and only the base
			// class dispose runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbl_SQL = new System.Windows.Forms.TableLayoutPanel();
            this.tbl_Button = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btn_StartNautilus = new System.Windows.Forms.Button();
            this.lblMess1 = new System.Windows.Forms.Label();
            this.lblMess2 = new System.Windows.Forms.Label();
            this.lbl_FileName = new System.Windows.Forms.Label();
            this.tbl_SQL.SuspendLayout();
            this.tbl_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_SQL
            // 
            this.tbl_SQL.BackColor = System.Drawing.SystemColors.Window;
            this.tbl_SQL.ColumnCount = 1;
            this.tbl_SQL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_SQL.Controls.Add(this.tbl_Button, 0, 3);
            this.tbl_SQL.Controls.Add(this.lblMess1, 0, 0);
            this.tbl_SQL.Controls.Add(this.lblMess2, 0, 2);
            this.tbl_SQL.Controls.Add(this.lbl_FileName, 0, 1);
            this.tbl_SQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_SQL.Location = new System.Drawing.Point(0, 0);
            this.tbl_SQL.Name = "tbl_SQL";
            this.tbl_SQL.RowCount = 4;
            this.tbl_SQL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.05747F));
            this.tbl_SQL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 63.7931F));
            this.tbl_SQL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbl_SQL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.34483F));
            this.tbl_SQL.Size = new System.Drawing.Size(539, 348);
            this.tbl_SQL.TabIndex = 0;
            // 
            // tbl_Button
            // 
            this.tbl_Button.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(129)))), ((int)(((byte)(218)))));
            this.tbl_Button.ColumnCount = 5;
            this.tbl_Button.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tbl_Button.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tbl_Button.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tbl_Button.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tbl_Button.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tbl_Button.Controls.Add(this.btnClose, 3, 0);
            this.tbl_Button.Controls.Add(this.btn_StartNautilus, 1, 0);
            this.tbl_Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_Button.Location = new System.Drawing.Point(3, 314);
            this.tbl_Button.Name = "tbl_Button";
            this.tbl_Button.RowCount = 1;
            this.tbl_Button.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_Button.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tbl_Button.Size = new System.Drawing.Size(533, 31);
            this.tbl_Button.TabIndex = 9;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(418, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btn_StartNautilus
            // 
            this.btn_StartNautilus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_StartNautilus.Location = new System.Drawing.Point(19, 4);
            this.btn_StartNautilus.Name = "btn_StartNautilus";
            this.btn_StartNautilus.Size = new System.Drawing.Size(94, 23);
            this.btn_StartNautilus.TabIndex = 5;
            this.btn_StartNautilus.Text = "&Start Nautilus";
            this.btn_StartNautilus.UseVisualStyleBackColor = true;
            this.btn_StartNautilus.Click += new System.EventHandler(this.btn_StartNautilus_Click);
            // 
            // lblMess1
            // 
            this.lblMess1.AutoSize = true;
            this.lblMess1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.lblMess1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMess1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMess1.ForeColor = System.Drawing.Color.White;
            this.lblMess1.Location = new System.Drawing.Point(3, 0);
            this.lblMess1.Name = "lblMess1";
            this.lblMess1.Size = new System.Drawing.Size(533, 34);
            this.lblMess1.TabIndex = 1;
            this.lblMess1.Text = "Nautilus 8 Update Utility";
            this.lblMess1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMess2
            // 
            this.lblMess2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMess2.AutoSize = true;
            this.lblMess2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMess2.Location = new System.Drawing.Point(3, 266);
            this.lblMess2.Name = "lblMess2";
            this.lblMess2.Size = new System.Drawing.Size(533, 32);
            this.lblMess2.TabIndex = 7;
            this.lblMess2.Text = "Once the software has been updated to it\'s latest version. You may start Nautilus " +
    "or close this utility.";
            // 
            // lbl_FileName
            // 
            this.lbl_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_FileName.AutoSize = true;
            this.lbl_FileName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl_FileName.Location = new System.Drawing.Point(3, 137);
            this.lbl_FileName.Name = "lbl_FileName";
            this.lbl_FileName.Size = new System.Drawing.Size(533, 14);
            this.lbl_FileName.TabIndex = 10;
            // 
            // Form2_SQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 348);
            this.Controls.Add(this.tbl_SQL);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2_SQL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form2_SQL";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_SQL_FormClosing);
            this.Load += new System.EventHandler(this.Form2_SQL_Load);
            this.tbl_SQL.ResumeLayout(false);
            this.tbl_SQL.PerformLayout();
            this.tbl_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		
	}
}
