/*
 * Runs the second step of an update wizard: it copies files from the Update folder beside this
 * program into a chosen install folder, logs each outcome, and brings a Jet database up to date
 * through OLE DB. The Finish handler walks up to four source folders in turn: Update, Update\en,
 * Update\es and, if present, Update\Visual Help. Per file it decides by major version, by
 * last-write day or not at all, and writes numbered entries to _upadte_status.txt in the install
 * folder. It then stores the main executable's major.minor product version in tblVersion, which
 * needs DataBasePath, a field set only by Update_Nautilus_DataBase. That method checks the
 * database, creates two tables if they are missing, then creates each table listed in TableList by
 * calling a public method of the same name through reflection.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Linq;

namespace ReplaceEXE
{
	/// <summary>
	/// All working state lives in instance fields, so the lists, TableList and DataBasePath carry
	/// over between calls on the same form instance.
	/// </summary>
	public class frm2Of2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMess1;
		private System.Windows.Forms.TextBox txtExePath;
		private System.Windows.Forms.Button btnBrowseOldExe;
		private System.Windows.Forms.Button btnReplace;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblMess2;
		private System.ComponentModel.IContainer components = null;

		# region  Declaring Local variables
		/// <summary>
		/// Closing the form exits the application. The flag is cleared on the first close, because
		/// Application.Exit raises FormClosing again under Mono.
		/// </summary>
		private bool exit = true;
		/// <summary>
		/// Set by Check_tbl_Referred_Document_tbl_Session_Lock_Exists to whether
		/// tbl_Referred_Document exists; Update_Nautilus_DataBase reads it right after that call to
		/// decide which CREATE TABLE to run.
		/// </summary>
		private bool Ref_Doc_Flag = false;
		/// <summary>
		/// Set by the same call to whether tbl_Session_Lock exists, and read the same way.
		/// </summary>
		private bool Session_Lock_Flag = false;
		/// <summary>
		/// Becomes true when either of those two tables was missing, and only then does
		/// Update_Nautilus_DataBase show its completion message; nothing here resets it.
		/// </summary>
		private bool ref_Doc_Session_Update_Success = false;
		/// <summary>
		/// Database file opened by UpdateNewExesVersionToDB, CheckTableExistance and every
		/// table-creating method; it stays empty until Update_Nautilus_DataBase has checked a file
		/// and assigned it.
		/// </summary>
		private string DataBasePath = string.Empty;
		/// <summary>
		/// Names of files handled by the copy loops, appended in processing order.
		/// </summary>
		private ArrayList fileName = new ArrayList();
		/// <summary>
		/// Outcome text per processed file: SUCCESS, Same Version or NA.
		/// </summary>
		private ArrayList result = new ArrayList();
		/// <summary>
		/// Code per processed file: "1__" plus two version strings for a versioned copy, the bare
		/// version for an unchanged versioned file, and "2" for every other case.
		/// </summary>
		private ArrayList messages = new ArrayList();
		/// <summary>
		/// Maps a table name to the name of the public method that creates it; the key drives the
		/// existence check and the value the reflection lookup, and both are equal for every entry
		/// added here. Adding a key that is already present throws, so the list can be filled only
		/// once per form instance.
		/// </summary>
		private Dictionary<string, string> TableList = new Dictionary<string, string>();		
		private System.Windows.Forms.TableLayoutPanel tbl_Form2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lbl_FileName;
		private System.Windows.Forms.TableLayoutPanel tbl_Button;
		private System.Windows.Forms.Button btn_StartNautilus;
		#endregion

		/// <summary>
		/// Used only to build the window title.
		/// </summary>
		public string softwareName = "";
		/// <summary>
		/// Install folder passed in or picked in the dialog; the Start button launches the
		/// executable from here.
		/// </summary>
		public string defaultPath = "";
		/// <summary>
		/// Both values are stored before Load fires, so Form2_Load can read them.
		/// </summary>
		public frm2Of2(string _softwareName,string _defaultPath)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			softwareName = _softwareName;
			defaultPath = _defaultPath;
		}

		private void Form2_Load(object sender, System.EventArgs e)
		{ 
			// The path box and the Browse and Finish buttons are hidden, so the form only shows
			// progress; btnReplace_Click is internal and runs only when it is invoked.
			txtExePath.Hide();
			btnBrowseOldExe.Hide();
			btnReplace.Hide();

			// With softwareName "Demo" the title reads "Update Utility for Demo- Step 2 of 2".
			this.Text = "Update Utility for " + softwareName+ "- Step 2 of 2";
			if(!string.IsNullOrEmpty(defaultPath))
			{
				txtExePath.Text = defaultPath;
			}
			else 
			{
				// With no path supplied, the folder picker opens at once; cancelling it closes the
				// form and exits.
				txtExePath.Focus();
				btnBrowseOldExe_Click(null,null);
			}
		}

		private void frm2Of2_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(exit)
			{
				exit = false;
				Application.Exit();
			}
		}

		/// <summary>
		/// Only a confirmed folder updates both txtExePath and defaultPath; any other dialog result
		/// ends the application rather than leaving the form without a path.
		/// </summary>
		internal void btnBrowseOldExe_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderDialog = new FolderBrowserDialog();
			if(folderDialog.ShowDialog(this) == DialogResult.OK)	
			{
				txtExePath.Text = folderDialog.SelectedPath; ;
				defaultPath = txtExePath.Text;
			}
			else 
			{
				// exit Application
				Close();
				Application.Exit();
			}
		}

		/// <summary>
		/// Also called by btn_StartNautilus_Click before it launches the program.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
			Application.Exit();
		}

		#region  This function used to update the exe's
		/// <summary>
		/// Needs a non-empty install folder that holds the main executable at major version 8 or
		/// higher; otherwise it reports the problem and exits. It then processes the source folders
		/// in order, with one counter i numbering log entries across all of them. Finally it closes
		/// the log and records the installed version in the database.
		/// </summary>
		internal void btnReplace_Click(object sender, System.EventArgs e)
		{			
			if(!txtExePath.Text.Equals(string.Empty))
			{
				FileVersionInfo myFileVersionInfoOld;
				string oldExeVersion;
				// The main executable must already exist in the chosen folder; if it is absent,
				// the folder is treated as wrong.
				if(System.IO.File.Exists(System.IO.Path.Combine(txtExePath.Text,"Nautilus 8.exe")))
				{
					myFileVersionInfoOld = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(txtExePath.Text,"Nautilus 8.exe"));
					oldExeVersion = myFileVersionInfoOld.FileVersion;
					
					// Only the leading 8 of the literal is compared: an installed major of 8 or 9
					// passes and 7 fails, while minor parts such as 8.5 are not checked.
					if(!validVersionFunction(myFileVersionInfoOld,"8.6.0.0"))
					{
						MessageBox.Show("Cannot update this copy of software. Please contact SELTAVO Inc.", "Update Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
						Application.Exit();
						return;
						
					}
				}
				else
				{
					MessageBox.Show("Invalid Path.", "Update Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Close();
					Application.Exit();
					return;
				}
				//Update Files from Update Folder
				DirectoryInfo dInfo = new DirectoryInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update"));
				// GetFiles throws if the Update folder is missing, and nothing in this method
				// catches that.
				FileInfo[] files = dInfo.GetFiles("*.*");

				// An old log in the install folder is deleted; the StreamWriter below opens the same path.
				if(System.IO.File.Exists(System.IO.Path.Combine(txtExePath.Text, "_upadte_status.txt"))) System.IO.File.Delete(System.IO.Path.Combine(txtExePath.Text, "_upadte_status.txt"));

				// The empty case was excluded above, so Length - 1 is at least 0. A trailing
				// backslash is added to the text box itself because later paths are built by plain
				// concatenation, such as folder + "_upadte_status.txt" or folder + "Visual Help".
				string myLastString = txtExePath.Text.Substring(txtExePath.Text.Length - 1);
				
				if(!myLastString.Equals("\\"))
				{
					txtExePath.Text = txtExePath.Text + "\\";					
				}
				// Opened once and shared by all the loops below; it is closed only after the last
				// one.
				TextWriter verUpgradeMaintainer  = new StreamWriter(txtExePath.Text + "_upadte_status.txt");
				
				// Running entry number in the log; every loop advances it per processed file, so
				// numbering continues across folders.
				int i = 1;

				foreach (FileInfo fi in files)
				{
					try
					{
						// .ini and .lic files are skipped silently: no log entry, no list entry,
						// and i is not advanced.
						if (fi.Extension != ".ini" && fi.Extension != ".lic")
						{
							Load_FileNames(fi.Name);
							// myFileVersionInfoOld and oldExeVersion here hold the version of the
							// file in the Update folder.
							myFileVersionInfoOld = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\"+ fi.Name));
							oldExeVersion = myFileVersionInfoOld.FileVersion;
							fileName.Add(fi.Name);
							//File already exists in nautilus folder
							if(System.IO.File.Exists(System.IO.Path.Combine(txtExePath.Text,fi.Name)))
							{	
								//File May be an EXE or DLL
								if(fi.Extension.Equals(".exe",StringComparison.OrdinalIgnoreCase) || fi.Extension.Equals(".dll",StringComparison.OrdinalIgnoreCase))
								{
									// myFileVersionInfoNew and newExeVersion describe the copy
									// already in the install folder.
									FileVersionInfo myFileVersionInfoNew = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(txtExePath.Text,fi.Name));
									string newExeVersion = myFileVersionInfoNew.FileVersion;
									
									// copy file only if its major version is not lower than the version already existing in nautilus folder
									if(validVersionFunction(myFileVersionInfoOld,myFileVersionInfoNew))
									{
										string strFileEXT = fi.Extension;
										strFileEXT = strFileEXT.Substring(0,strFileEXT.Length-1);
										strFileEXT += "_";
										
										// A file of that name left from an earlier run is removed
										// before the overwrite.
										if(System.IO.File.Exists(System.IO.Path.Combine(txtExePath.Text,System.IO.Path.GetFileNameWithoutExtension(fi.Name) + "-" + newExeVersion + strFileEXT)))
											System.IO.File.Delete(System.IO.Path.Combine(txtExePath.Text,System.IO.Path.GetFileNameWithoutExtension(fi.Name) + "-" + newExeVersion + strFileEXT));
										
										// Overwrite is true, so the installed file is replaced in
										// place.
										System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\"+ fi.Name), System.IO.Path.Combine(txtExePath.Text,fi.Name), true);
										
										result.Add("SUCCESS");
										// Stored as "1__" + installed version + "__" + update
										// version, the same order the log line below prints them
										// in.
										messages.Add("1__" + newExeVersion + "__" + oldExeVersion);
										verUpgradeMaintainer.WriteLine(i.ToString() + "." + fi.Name + "       SUCCESS");					
										verUpgradeMaintainer.WriteLine(fi.Name +" Version " + newExeVersion +" replaced with Version " + oldExeVersion);						
									}
									else
									{
										result.Add("Same Version");
										messages.Add(oldExeVersion);
										verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "      Same Version");
										verUpgradeMaintainer.WriteLine("Updated "+ fi.Name + "Version " + oldExeVersion + " already exists.");
									}
								}
								else
								{
									// Dates are turned into short-date strings in the current
									// culture, so files written on the same calendar day count as
									// the same version whatever their times.
									string strOldExeLastWriteDate = System.IO.File.GetLastWriteTime(System.IO.Path.Combine(txtExePath.Text,fi.Name)).ToShortDateString();					
									string strNewExeLastWriteDate = System.IO.File.GetLastWriteTime(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\"+ fi.Name)).ToShortDateString();					
									
									if(strOldExeLastWriteDate == strNewExeLastWriteDate)
									{
										result.Add("Same Version");
										verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "      Same Version");
										verUpgradeMaintainer.WriteLine("Updated "+ fi.Name + " Version already exists.");
										messages.Add("2");
									}
									else
									{
										// The strings are parsed back with Convert.ToDateTime
										// under the same culture. The update is copied only when
										// the installed file's day is earlier; a later installed
										// day logs NA.
										if(Convert.ToDateTime(System.IO.File.GetLastWriteTime(System.IO.Path.Combine(txtExePath.Text,fi.Name)).ToShortDateString()) < Convert.ToDateTime(System.IO.File.GetLastWriteTime(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\"+ fi.Name)).ToShortDateString()))
										{
											// The culture's date separator becomes "-" so the date
											// can sit in a file name; the name checked is base
											// name + date + extension, with nothing between the
											// base name and the date.
											strOldExeLastWriteDate =  strOldExeLastWriteDate.Replace(System.Globalization.DateTimeFormatInfo.CurrentInfo.DateSeparator,"-");

											if(System.IO.File.Exists(System.IO.Path.Combine(txtExePath.Text,System.IO.Path.GetFileNameWithoutExtension(fi.Name) + strOldExeLastWriteDate + fi.Extension)))
											{
												System.IO.File.Delete(System.IO.Path.Combine(txtExePath.Text,System.IO.Path.GetFileNameWithoutExtension(fi.Name) + strOldExeLastWriteDate + fi.Extension));												
											}
											System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\"+ fi.Name), System.IO.Path.Combine(txtExePath.Text,fi.Name), true);

											result.Add("SUCCESS");
											messages.Add("2");
											verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "       SUCCESS");
											verUpgradeMaintainer.WriteLine(fi.Name + " copied successfully.");			
										}
										else
										{
											result.Add("NA");
											messages.Add("2");
											verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "      NA");
											verUpgradeMaintainer.WriteLine("Updated "+ fi.Name + " Version already exists.");
										}
									}
								}//end else
							}
								// new file in placed in Update Folder which does not exist in current nautilus installation path   
							else
							{
								// Files not yet installed are always copied.
								System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\"+ fi.Name), System.IO.Path.Combine(txtExePath.Text,fi.Name), true);
								
								result.Add("SUCCESS");
								messages.Add("2");
								verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "       SUCCESS");
								verUpgradeMaintainer.WriteLine(fi.Name + " copied successfully.");							
							}
							
							// Only files that finished without an exception reach this increment;
							// the catch below advances i itself.
							i++;
							verUpgradeMaintainer.WriteLine(System.Environment.NewLine);
						}
					}
					catch(Exception )
					{

						// Any failure for one file is logged as NA and the loop goes on with the
						// next file, which takes the next number.
						result.Add("NA");
						messages.Add("2");
						verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "      NA");
						verUpgradeMaintainer.WriteLine(fi.Name + " not copied.");
						i++;
						verUpgradeMaintainer.WriteLine(System.Environment.NewLine);
						continue;
					}
				}//end of foreach loop
				
				//Update files from Update Folder / en
				dInfo = new DirectoryInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\en"));
				// Update\en must exist or GetFiles throws. No per-file try/catch surrounds this
				// loop, so any failure ends the handler and skips every step after it.
				files = dInfo.GetFiles("*.*");
				foreach (FileInfo fi in files)
				{
					Load_FileNames(fi.Name);
					fileName.Add(fi.Name);
					myFileVersionInfoOld = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\en\\"+ fi.Name));
					oldExeVersion = myFileVersionInfoOld.FileVersion;
					// Only .dll files are copied from this folder; other files are still shown,
					// added to fileName and numbered, but get no result or messages entry.
					if(fi.Extension.Equals(".dll",StringComparison.OrdinalIgnoreCase))
					{
						// The target en subfolder is not created here, so the copy needs it to
						// exist in the install folder already.
						if(System.IO.File.Exists(System.IO.Path.Combine(txtExePath.Text + "\\en\\",fi.Name)))
						{	System.IO.File.Delete(System.IO.Path.Combine(txtExePath.Text + "\\en\\",fi.Name));
							System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\en\\"+ fi.Name), System.IO.Path.Combine(txtExePath.Text + "\\en\\",fi.Name), true);
							
							result.Add("SUCCESS");
							messages.Add("2");
							verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "      SUCCESS");
							verUpgradeMaintainer.WriteLine(fi.Name + " copied successfully.");	
						}
						else
						{
							System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\en\\"+ fi.Name), System.IO.Path.Combine(txtExePath.Text + "\\en\\",fi.Name), true);
							result.Add("SUCCESS");
							messages.Add("2");
							verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "      SUCCESS");
							verUpgradeMaintainer.WriteLine(fi.Name + " copied successfully.");							
						}
						
					}
					verUpgradeMaintainer.WriteLine(System.Environment.NewLine);
					i++;
				}

				//Update files from Update Folder / es
				dInfo = new DirectoryInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\es"));
				// Works like the en loop, except that files of every extension are copied;
				// non-library files go through the else branch below.
				files = dInfo.GetFiles("*.*");
				foreach (FileInfo fi in files)
				{
					Load_FileNames(fi.Name);
					fileName.Add(fi.Name);
					myFileVersionInfoOld = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\es\\"+ fi.Name));
					oldExeVersion = myFileVersionInfoOld.FileVersion;
					if(fi.Extension.Equals(".dll",StringComparison.OrdinalIgnoreCase))
					{
						if(System.IO.File.Exists(System.IO.Path.Combine(txtExePath.Text + "\\es\\",fi.Name)))
						{	
							System.IO.File.Delete(System.IO.Path.Combine(txtExePath.Text + "\\es\\",fi.Name));
							System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\es\\"+ fi.Name), System.IO.Path.Combine(txtExePath.Text + "\\es\\",fi.Name), true);
							
							result.Add("SUCCESS");
							messages.Add("2");
							verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "      SUCCESS");
							verUpgradeMaintainer.WriteLine(fi.Name + " copied successfully.");	
						}
						else
						{
							System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\es\\"+ fi.Name), System.IO.Path.Combine(txtExePath.Text + "\\es\\",fi.Name), true);
							result.Add("SUCCESS");
							messages.Add("2");
							verUpgradeMaintainer.WriteLine(i.ToString() +"." + fi.Name + "      SUCCESS");
							verUpgradeMaintainer.WriteLine(fi.Name + " copied successfully.");						
						}
					}
                    else
                    {
                        // Non-library files are copied with overwrite and no check of version or
                        // date.
                        System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\es\\" + fi.Name), System.IO.Path.Combine(txtExePath.Text + "\\es\\", fi.Name), true);
                        result.Add("SUCCESS");
                        messages.Add("2");
                        verUpgradeMaintainer.WriteLine(i.ToString() + "." + fi.Name + "      SUCCESS");
                        verUpgradeMaintainer.WriteLine(fi.Name + " copied successfully.");

                    }
					verUpgradeMaintainer.WriteLine(System.Environment.NewLine);
					i++;
				}

				//Update Visual Help
			
				var exists = System.IO.Directory.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\Visual Help"));

				// This folder is optional: its existence is checked first, and an empty folder is
				// skipped.
				if (exists)
				{
					dInfo = new DirectoryInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\Visual Help"));
					files = dInfo.GetFiles("*.*");

					if (files.Length != 0)
					{
						foreach (FileInfo fi in files)
						{
							Load_FileNames(fi.Name);
							fileName.Add(fi.Name);
							// The target Visual Help folder is created on the first file if it is
							// missing, unlike the en and es targets.
							if (System.IO.Directory.Exists(txtExePath.Text + "Visual Help").Equals(false))
							{
								System.IO.Directory.CreateDirectory(txtExePath.Text + "Visual Help");

							}

							if (System.IO.File.Exists(System.IO.Path.Combine(txtExePath.Text + "\\Visual Help\\", fi.Name)))

							{
								System.IO.File.Delete(System.IO.Path.Combine(txtExePath.Text + "\\Visual Help\\", fi.Name));
								System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\Visual Help\\" + fi.Name), System.IO.Path.Combine(txtExePath.Text + "\\Visual Help\\", fi.Name), true);

								result.Add("SUCCESS");
								messages.Add("2");
								verUpgradeMaintainer.WriteLine(i.ToString() + "." + fi.Name + "      SUCCESS");
								verUpgradeMaintainer.WriteLine(fi.Name + " copied successfully.");
							}
							else
							{
								System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update\\Visual Help\\" + fi.Name), System.IO.Path.Combine(txtExePath.Text + "\\Visual Help\\", fi.Name), true);
								result.Add("SUCCESS");
								messages.Add("2");
								verUpgradeMaintainer.WriteLine(i.ToString() + "." + fi.Name + "      SUCCESS");
								verUpgradeMaintainer.WriteLine(fi.Name + " copied successfully.");
							}

							verUpgradeMaintainer.WriteLine(System.Environment.NewLine);
							i++;
						}
					}
				}

				// close file to write
				verUpgradeMaintainer.Close();
				
				// Set once all loops finish, even if some files were logged NA.
				lbl_FileName.Text = "Nautilus has been updated successfully to it's latest version.";
				lbl_FileName.Update();
				
				FileVersionInfo myNautilusVersionInfo = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(txtExePath.Text,"Nautilus 8.exe"));
				string strWriteVerToDB = myNautilusVersionInfo.ProductMajorPart.ToString() + "." + myNautilusVersionInfo.ProductMinorPart.ToString();
				
				//update exe version to DB
				UpdateNewExesVersionToDB(strWriteVerToDB);
			}
			else if (txtExePath.Text.Equals(string.Empty))
			{
				// Reached only when the path box is empty; this branch keeps the form open.
				MessageBox.Show("Please select the file to be replaced","Update Utility",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtExePath.Focus();
			}
			
		}
		#endregion

		/// <summary>
		/// btnClose_Click closes the form and asks the application to exit, but Application.Exit
		/// returns to its caller, so the program is still started afterwards.
		/// </summary>
		private void btn_StartNautilus_Click(object sender, System.EventArgs e)
		{
			btnClose_Click(sender,e);
			// Uses defaultPath, which never got the trailing backslash added to txtExePath;
			// Path.Combine supplies the separator.
			string myFilePath = System.IO.Path.Combine(defaultPath, "Nautilus 8.exe");
			System.Diagnostics.Process.Start(myFilePath );
		}
		/// <summary>
		/// Update forces an immediate repaint because the copy loops run on the UI thread, and the
		/// form would not redraw until they finish; Invalidate then queues a normal repaint.
		/// </summary>
		private void Load_FileNames(string FileName)
		{
			lbl_FileName.Text = FileName;
			lbl_FileName.Update();
			lbl_FileName.Invalidate();

			lblMess1.Text = "Nautilus 8 Update Utility";
			lblMess1.Update();
			lblMess1.Invalidate();
		}

		/// <summary>
		/// Keeps the displaced executable beside the new one: the old file is renamed with a space
		/// and the version inserted before .exe, then the Update copy takes the original name.
		/// File.Move throws if a file with the new name already exists, which stops the method
		/// before the copy.
		/// </summary>
		private void NautilusReplaceFunction(string oldExeVersionNautilus)
		{
			System.IO.File.Move(System.IO.Path.Combine(txtExePath.Text,"Nautilus 4.0.exe"), System.IO.Path.Combine(txtExePath.Text,"Nautilus 4.0 " + oldExeVersionNautilus + ".exe"));
				
			System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\Nautilus 4.0.exe"), System.IO.Path.Combine(txtExePath.Text,"Nautilus 4.0.exe"), true);
				
		}

		#region This Function Validates whether exe or dll in the update folder has higher version no than that of existing installation
		/// <summary>
		/// This Function Validates whether exe or dll in the update folder has a major version no not lower than that of existing installation
		/// </summary>
		/// <param name="newFileVresionInfo">FileVersionInfo</param>
		/// <param name="oldFileVresionInfo">FileVersionInfo</param>
		/// <returns></returns>
		private bool validVersionFunction(FileVersionInfo newFileVresionInfo,FileVersionInfo oldFileVresionInfo)
		{
			// Returns true when the second argument's major part is not above the first's; the two
			// branches together amount to a <= test, and minor, build and private parts are
			// ignored.
			if(oldFileVresionInfo.FileMajorPart < newFileVresionInfo.FileMajorPart)
			{
				return true;				
			}
			else
			{
				if(oldFileVresionInfo.FileMajorPart == newFileVresionInfo.FileMajorPart)
				{	
					return true;		
				}
				else
					return false;
			}
		}
		private bool validVersionFunction(FileVersionInfo newFileVresionInfo, string oldFileVresionInfo)
		{
			string[] oldverarr = oldFileVresionInfo.Split('.');
			if (Convert.ToInt32(oldverarr[0]) < newFileVresionInfo.FileMajorPart)
			{
				return true;
			}
			else
			{
				if (Convert.ToInt32(oldverarr[0]) == newFileVresionInfo.FileMajorPart)
				{
					return true;
				}
				else
					return false;
			}
		}
		#endregion

		/// <summary>
		/// Same rename-then-copy pattern for another executable: with version 2.1 the old file
		/// becomes its base name, a space, 2.1 and .exe. If the Update folder lacks the file, the
		/// rename has already happened when Copy throws.
		/// </summary>
		private void DOEReplaceFunction(string oldExeVersion)
		{
			System.IO.File.Move(System.IO.Path.Combine(txtExePath.Text,"DOE.exe"), System.IO.Path.Combine(txtExePath.Text,"DOE " + oldExeVersion + ".exe"));
			
			System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Update\\DOE.exe"), System.IO.Path.Combine(txtExePath.Text,"DOE.exe"), true);
		}

		#region  Check, Load tables, insert and alter functions

		#region Check_DB_Is_N8
		/// <summary>
		/// Accepts the file as the expected database only if it has a table named tbl_Mold_parts.
		/// Any failure to open it or read the schema shows the exception text and returns false,
		/// and finally closes the connection in every case.
		/// </summary>
		private bool Check_DB_Is_N8(string Path)
		{
			OleDbConnection con = new OleDbConnection();
			con.ConnectionString = "Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';";
			try
			{	
				String[] restrictions = new String[4];				
				restrictions[3] = "Table";

				if(con.State == ConnectionState.Closed)
				{
					con.Open();
				}

				//To Get the Schema of the table
				DataTable table = con.GetSchema("Tables");
				
				//To Check whether the specified table exists
				DataRow[] arrRow = table.Select("TABLE_NAME = 'tbl_Mold_parts'");
				if(arrRow.Length !=0 )
				{
					return true;
				}
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
				return false;
			}
			finally
			{
				con.Close();
			}
			return false;
		}
		#endregion

		#region Check whether tbl_Referred_Document and tbl_Session_Lock tables Exist and Check_tbl_Referred_Document_tbl_Session_Lock_Exists
		/// <summary>
		/// Returns true only when both tbl_Referred_Document and tbl_Session_Lock exist, and stores
		/// each result in Ref_Doc_Flag and Session_Lock_Flag for the caller to read next. On an
		/// exception both flags keep their previous values.
		/// </summary>
		private bool Check_tbl_Referred_Document_tbl_Session_Lock_Exists(string Path)
		{
			OleDbConnection con = new OleDbConnection();
			con.ConnectionString = "Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';";
			try
			{

				// Index 3 of the OleDb Tables restriction array is TABLE_TYPE, so only user tables
				// come back, not views or system tables.
				String[] restrictions = new String[4];
				restrictions[3] = "Table";

			
				if(con.State == ConnectionState.Closed)
				{
					con.Open();
				}
				//To Get the Schema of the table
                DataTable table = con.GetSchema("Tables",restrictions);

				//To Check whether the specified table exists
				DataRow[] arrRow = table.Select("TABLE_NAME = 'tbl_Referred_Document'");
				Ref_Doc_Flag = (arrRow.Length !=0 )? true : false;
				arrRow = null;

				arrRow = table.Select("TABLE_NAME = 'tbl_Session_Lock'");
				Session_Lock_Flag = (arrRow.Length != 0) ? true : false;

				if(Ref_Doc_Flag && Session_Lock_Flag)
				{	
					return true;
				}
				else
				 return false;

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
				return false;
			}
			finally
			{
				con.Close();
			}
		}
		#endregion

		#region  to check table existance for new odbc drivers
		/// <summary>
		/// Single-table check used for every TableList entry. TableName is placed inside the quoted
		/// Select filter, so a name with a single quote makes the filter throw, which ends in the
		/// catch and returns false.
		/// </summary>
		private bool Check_Table_Existance(string TableName,string Path)
		{
			OleDbConnection con = new OleDbConnection();
			con.ConnectionString = "Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';";
			try
			{
				if(con.State == ConnectionState.Closed)
				{
					con.Open();
				}
				String[] restrictions = new String[4];				
				restrictions[3] = "Table";

				//To Get the Schema of the table
				DataTable table = con.GetSchema("Tables",restrictions);
				
				//To Check whether the specified table exists
				DataRow[] arrRow = table.Select("TABLE_NAME = '" + TableName + "'");
				return (arrRow.Length!=0 )? true : false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
				return false;
			}
			finally
			{
				con.Close();
			}
		}
		#endregion

		#region  Update exes version to Database
		/// <summary>
		/// Replaces the whole content of tblVersion with one row holding the given text; after a
		/// successful run the table holds just that row. Errors, including an empty DataBasePath
		/// when Update_Nautilus_DataBase has not run, are shown and swallowed.
		/// </summary>
		private void UpdateNewExesVersionToDB(string strWriteVerToDB)
		{
			OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{
				if(con.State == ConnectionState.Closed) con.Open();

				OleDbCommand cmd = new OleDbCommand("DELETE FROM tblVersion",con);
				cmd.ExecuteNonQuery();

				// OleDb fills the ? placeholder by position and ignores the parameter name; with
				// no column list, tblVersion must have exactly one column, as tblVersion() creates
				// it.
				OleDbCommand cmd1 = new OleDbCommand("INSERT INTO tblVersion VALUES(?)",con);
				cmd1.Parameters.AddWithValue("@fldVersion", strWriteVerToDB);
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				con.Close();
			}

		}
		#endregion

		#region Update Nautilus DataBase According to Latest Version
		/// <summary>
		/// Update_Nautilus_DataBase
		/// </summary>
		/// <param name="Path"></param>
		/// <returns></returns>
		internal bool Update_Nautilus_DataBase(string Path)
		{	
			OleDbConnection con = null;
			try
			{
				// An empty path, a missing file or a database without tbl_Mold_parts each returns
				// false without changing the file.
				if(!string.IsNullOrEmpty(Path))
				{
					if(System.IO.File.Exists(Path))
					{
						if(Check_DB_Is_N8(Path))
						{
							// Assigned before anything else needs it: CheckTableExistance below
							// and every creator method open DataBasePath, not Path.
							DataBasePath = Path;
							// Open Database & check the databasescheama  if the tables tbl_Referred_Document and tbl_Session_Lock exists in the database or not
							con = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + Path + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
							if(con.State == System.Data.ConnectionState.Closed)
							{
								con.Open();
							}
							
							#region  Lode Sessioon and Automated Report Tables				
							// Each entry names a table to create if it is missing; adding a table
							// means adding an entry whose value names a public parameterless
							// method of this class.
							TableList.Add("tbl_EquipmentQualification_Comments","tbl_EquipmentQualification_Comments");
							TableList.Add("tbl_Pack_Hold_Header","tbl_Pack_Hold_Header");
							TableList.Add("tbl_Pack_Hold_Data","tbl_Pack_Hold_Data");

							TableList.Add("tbl_Melt_Preperation_Session_Details","tbl_Melt_Preperation_Session_Details");
							TableList.Add("tbl_Back_Pressure_Header_Details","tbl_Back_Pressure_Header_Details");
							TableList.Add("tbl_Back_Pressure_Column_Header","tbl_Back_Pressure_Column_Header");
							TableList.Add("tbl_Back_Pressure_Data","tbl_Back_Pressure_Data");
							TableList.Add("tbl_Screw_Rotation_Header","tbl_Screw_Rotation_Header");
							TableList.Add("tbl_ScrewRotation_Comments","tbl_ScrewRotation_Comments");
							TableList.Add("tbl_Screw_Rotation_Barrel_Settings","tbl_Screw_Rotation_Barrel_Settings");
							TableList.Add("tbl_Screw_Rotation_Data","tbl_Screw_Rotation_Data");

							TableList.Add("tbl_6Step_Custom_Chart_Axis","tbl_6Step_Custom_Chart_Axis");
							TableList.Add("tbl_6Step_List","tbl_6Step_List");

							TableList.Add("tbl_Melt_Preperation_Custom_Chart_Axis","tbl_Melt_Preperation_Custom_Chart_Axis");
							TableList.Add("tbl_Melt_Preperation_List","tbl_Melt_Preperation_List");

							TableList.Add("Tbl_6Step_CstomSaving_Cavity_GetSeal","Tbl_6Step_CstomSaving_Cavity_GetSeal");
							
							TableList.Add("tblVisualProcessSheet","tblVisualProcessSheet");						

							TableList.Add("tblVersion","tblVersion");						

							// If tblAuxillaryTable exists, it is dropped and then listed, so the
							// loop below recreates it empty with the current columns; if it does
							// not exist, it is neither listed nor created.
							bool blnAuxillaryTablExists = CheckTableExistance("tblAuxillaryTable");
							if(blnAuxillaryTablExists)
							{
								OleDbCommand objCmd = new OleDbCommand("DROP TABLE tblAuxillaryTable",con);
								objCmd.ExecuteNonQuery();
								TableList.Add("tblAuxillaryTable","tblAuxillaryTable");
							}						
							#endregion

							#region Crate and alter four tables only by checking tbl_Referred_Document and tbl_Session_Lock tables				
							// This call sets the flags read in the next two blocks, so it must run
							// before them.
							if(! Check_tbl_Referred_Document_tbl_Session_Lock_Exists(Path))
							{
								//create Referred_Document
								if(!Ref_Doc_Flag)
								{
									// Created with a plain int key and then altered to
									// AUTOINCREMENT(1,1), so new rows are numbered from 1.
									OleDbCommand cmd = new OleDbCommand("create table tbl_Referred_Document(fld_Referred_Doc_PK int primary key ,fld_Project_PK int,fld_Mold_PK int,fld_File_Path Memo,fld_Description Memo,fld_Type Memo,fld_Date Date)",con);
									cmd.ExecuteNonQuery();

									OleDbCommand cmd0 = new OleDbCommand("Alter table tbl_Referred_Document Alter Column fld_Referred_Doc_PK AUTOINCREMENT(1,1)",con);
									cmd0.ExecuteNonQuery();
								}

								//create tbl_Session_Lock
								if(!Session_Lock_Flag)
								{								
									OleDbCommand cmd1 = new OleDbCommand("Create table tbl_Session_Lock(fld_PK int,fld_IPAddress Memo,fld_Mold_PK int,fld_Module_Name Memo,fld_Session_Name Memo,fld_Session_PK int,fld_Date_Time date,fld_Nautilus_User_Name Memo,fld_Machine_Name Memo);",con);
									cmd1.ExecuteNonQuery();

									OleDbCommand cmd2 = new OleDbCommand("Alter table tbl_Session_Lock Alter Column fld_PK AUTOINCREMENT(1,1)",con);
									cmd2.ExecuteNonQuery();
								}
							}
							// Either flag being false means a table was just created here; only
							// that case shows the completion message below.
							if(! Ref_Doc_Flag || !Session_Lock_Flag)
							{// print message only if database is updated
								ref_Doc_Session_Update_Success = true;
							}
							#endregion

							#region  Create and alter rest of the tables by using tables list dictionary
							foreach (KeyValuePair<string, string> obj in TableList)
							{
								// Each entry is checked against the file at Path, and tables
								// already present are left untouched.
								if(!Check_Table_Existance(obj.Key,Path))
								{
									// GetMethod without binding flags finds only public methods; a
									// missing name yields null, and Invoke then throws, which the
									// outer catch turns into a message and a false result. Errors
									// inside a creator method are shown and swallowed there, so
									// they do not stop the loop.
									this.GetType().GetMethod(obj.Value).Invoke(this,null);
								}
							}
							#endregion
							
							if(ref_Doc_Session_Update_Success)
							{
								MessageBox.Show("Upgradade successfully.\n\nYou may now start the Nautilus software.", "Nautilus 8",MessageBoxButtons.OK,MessageBoxIcon.Information);
							}
							// True here means every step ran, not that every table was created,
							// since creator methods report their own failures.
							return true;
						}
						return false;
					}
					else
					{
						return false;
					}

				}
				return false;				
			}
			catch(Exception ex)
			{	
				MessageBox.Show(ex.ToString());
				return false;
			}
			finally
			{
				// con is still null when an early check returned, so it is closed only if it was
				// created above.
				if(con != null)
					con.Close();
			}
		}
		#endregion

		#region Create Sessioon and Automated Report Tables and associated tables			

		/// <summary>
		/// Unlike Check_Table_Existance, this reads the unrestricted schema and compares column 2
		/// of each row, TABLE_NAME, with an exact case-sensitive match. It opens DataBasePath, so
		/// it must follow the assignment in Update_Nautilus_DataBase; any exception returns false
		/// without a message, which looks the same as a missing table.
		/// </summary>
		public bool CheckTableExistance(string TableName)
		{
			bool blnResult = false;
			OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
					
			try
			{
                
				con.Open();
				DataTable table = con.GetSchema("Tables");

				foreach(DataRow dataRow in table.Rows)
				{
					if(dataRow.ItemArray[2].ToString() ==TableName)
					{
						blnResult= true;
						break;
					}
				}
				con.Close();

				return blnResult;
			}
			catch (Exception)
			{				
				return false;
			}
		}

		/// <summary>
		/// Each creator method below follows one pattern: open a fresh connection to DataBasePath,
		/// run one CREATE TABLE, show and swallow any error, and close in finally. They are public
		/// so that Update_Nautilus_DataBase can find them by name through reflection.
		/// </summary>
		public void tbl_EquipmentQualification_Comments()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand("create table tbl_EquipmentQualification_Comments(fldEquipmentQual_FK int,fld_EquipmentQual_Type int,fld_Comment Memo)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_Pack_Hold_Header()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Pack_Hold_Header
					(
					fld6StepProcessStudyId int,fld_PackPressure_Units nvarchar(255),fld_Final_Desired_Part_Weight double,
					fld_Part_Weight_Units nvarchar(50),fld_Comments nvarchar(255)
					)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_Pack_Hold_Data()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Pack_Hold_Data
					(
					fld6StepProcessStudyId int,fld_Time double,fld_Part_Weight double,fld_Pack_Pressure double
					)
					",conn1);				            
				cmd1.ExecuteNonQuery();				
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}
		public void tbl_Melt_Preperation_Session_Details()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Melt_Preperation_Session_Details
					(
					fld_Melt_Preparation_Study_ID int,fld_Mold_ID int,fld_Machine_ID int,
					fld_Session_Date Date,fld_Modified_Date date,fld_Session_Name nvarchar(255)
					)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_Back_Pressure_Header_Details()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Back_Pressure_Header_Details
					(
					fld_Melt_Preparation_Study_ID int,fld_Back_Pressure_Units nvarchar(255),fld_Comments nvarchar(255)
					)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}
		
		public void tbl_Back_Pressure_Column_Header()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Back_Pressure_Column_Header
					(
					fld_Header_Id int,fld_Melt_Preparation_Study_ID int,fld_Column_Header_Text nvarchar(255)
					)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_Back_Pressure_Data()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Back_Pressure_Data
					(
					fld_Melt_Preparation_Study_ID int,fld_Header_Id int,fld_Shot_Number double,fld_Part_Weight_Value double
					)
					",conn1);				            
				cmd1.ExecuteNonQuery();					
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_Screw_Rotation_Header()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Screw_Rotation_Header
					(
					fld_Melt_Preparation_Study_ID int,fld_Target_Melt_Temp double,fld_Acceptable_Diff double,
					fld_Screw_Rotation_Speed_Units nvarchar(255)
					)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_ScrewRotation_Comments()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_ScrewRotation_Comments
					(
					fld_Melt_Preparation_Study_ID int,fld_Comments nvarchar(255)
					)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_Screw_Rotation_Barrel_Settings()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Screw_Rotation_Barrel_Settings
					(
					fld_Melt_Preparation_Study_ID int,fld_Col_No int,fld_Row_1 nvarchar(255),fld_Row_2 nvarchar(255)
					)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_Screw_Rotation_Data()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Screw_Rotation_Data
					(
					fld_Melt_Preparation_Study_ID int,fld_Screw_Rotation_Speed double,fld_Actual_Melt_Temp double
					)",conn1);				            
				cmd1.ExecuteNonQuery();
				
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}
		public void tbl_6Step_Custom_Chart_Axis()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				// DECIMAL(18,6) holds up to 18 digits with 6 after the point, for example
				// 123456789012.123456.
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_6Step_Custom_Chart_Axis 
					(
						 ID  int  IDENTITY(1,1)
								     primary key ,		
						fld_6step_Type int ,
						fld_6Step_Session_Id  int  ,			
						fld_X_Min DECIMAL(18,6) ,
						fld_X_Max DECIMAL(18,6) ,
						fld_X_Inc DECIMAL(18,6) ,
						fld_Y_Min DECIMAL(18,6) ,
						fld_Y_Max DECIMAL(18,6) ,
						fld_Y_Inc DECIMAL(18,6) 
						)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void Tbl_6Step_CstomSaving_Cavity_GetSeal()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE Tbl_6Step_CstomSaving_Cavity_GetSeal 
					(
						 ID  int  IDENTITY(1,1)
								     primary key ,		
						Fld_6StepType int ,
						Fld_6StepSessionId  int  ,			
						Fld_ColumnId  int  ,
						Fld_X_Min DECIMAL(18,6) ,
						Fld_X_Max DECIMAL(18,6) ,
						Fld_X_Inc DECIMAL(18,6) ,
						Fld_Y_Min DECIMAL(18,6) ,
						Fld_Y_Max DECIMAL(18,6) ,
						Fld_Y_Inc DECIMAL(18,6) 
						)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_6Step_List()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				// If the table is created but a seed insert fails, the remaining inserts are
				// skipped and the table stays; a later run then finds it and does not seed it
				// again.
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_6Step_List 
					(	
						fld_ID int IDENTITY(1,1) 
									 PRIMARY KEY  ,
						fld_Type int ,
						fld_Description nvarchar(255) 
					)",conn1);				            
				cmd1.ExecuteNonQuery();

				// All nine commands are built first and then run in order; the first two values of
				// row n are both n, from 1 to 9.
				OleDbCommand cmd2 = new OleDbCommand(@"insert into  tbl_6Step_List  values('1','1','Viscosity')",conn1);	
				OleDbCommand cmd3= new OleDbCommand(@"insert into  tbl_6Step_List  values('2','2','CavityBalance')",conn1);	
				OleDbCommand cmd4 = new OleDbCommand(@"insert into  tbl_6Step_List  values('3','3','Pressure')",conn1);	
				OleDbCommand cmd5 = new OleDbCommand(@"insert into  tbl_6Step_List  values('4','4','Process')",conn1);	
				OleDbCommand cmd6 = new OleDbCommand(@"insert into  tbl_6Step_List  values('5','5','GateCold')",conn1);	
				OleDbCommand cmd7 = new OleDbCommand(@"insert into  tbl_6Step_List  values('6','6','GatePackAndHold')",conn1);	
				OleDbCommand cmd8 = new OleDbCommand(@"insert into  tbl_6Step_List  values('7','7','GateHot')",conn1);
				OleDbCommand cmd9 = new OleDbCommand(@"insert into  tbl_6Step_List  values('8','8','CoolingTime')",conn1);
				OleDbCommand cmd10 = new OleDbCommand(@"insert into  tbl_6Step_List  values( '9', '9', 'SharedViscosity')", conn1);
				
				cmd2.ExecuteNonQuery();
				cmd3.ExecuteNonQuery();
				cmd4.ExecuteNonQuery();
				cmd5.ExecuteNonQuery();
				cmd6.ExecuteNonQuery();
				cmd7.ExecuteNonQuery();
				cmd8.ExecuteNonQuery();
				cmd9.ExecuteNonQuery();
				cmd10.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_Melt_Preperation_Custom_Chart_Axis()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Melt_Preperation_Custom_Chart_Axis 
					(
						 ID  int  IDENTITY(1,1)
								     primary key ,		
						fld_Melt_Preperation_Type int ,
						fld_Melt_Preperation_Session_Id  int  ,			
						fld_X_Min DECIMAL(18,6) ,
						fld_X_Max DECIMAL(18,6) ,
						fld_X_Inc DECIMAL(18,6) ,
						fld_Y_Min DECIMAL(18,6) ,
						fld_Y_Max DECIMAL(18,6) ,
						fld_Y_Inc DECIMAL(18,6) 
						)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tbl_Melt_Preperation_List()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tbl_Melt_Preperation_List 
					(
						fld_ID int IDENTITY(1,1) 
									 PRIMARY KEY  ,
						fld_Type int ,
						fld_Description nvarchar(255) 
					)",conn1);				            
				cmd1.ExecuteNonQuery();

				// Seeds two rows, 1 and 2, in the same way as tbl_6Step_List.
				OleDbCommand cmd2 = new OleDbCommand(@"insert into  tbl_Melt_Preperation_List  values('1','1','ScrewRotationSpeed')",conn1);	
				OleDbCommand cmd3= new OleDbCommand(@"insert into  tbl_Melt_Preperation_List  values('2','2','BackPressure')",conn1);	
				cmd2.ExecuteNonQuery();
				cmd3.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tblAuxillaryTable()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				// Has no primary key; this is the table Update_Nautilus_DataBase drops and
				// recreates whenever it exists.
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tblAuxillaryTable 
					(
						fldTableIDPK  int 
									 
								   ,fldLineNumber int 
								   ,fldCoolant nvarchar(255) 
								   ,fldTempIn int 
						   		   , fldTempOut int
						   		   ,fldFlowRate int 
						   		   ,fldDiffPressure int
						   		   ,fldDisplayOrder int  
								   ,fldFlowunit nvarchar(255)
								   ,fldPressureunit nvarchar(255)
								   ,fldTempretureunit nvarchar(255)
					)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}

		public void tblVisualProcessSheet()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				// fldSessionDate and fldSessionModifiedDate are int columns, not Date.
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tblVisualProcessSheet 
					(
						fldID int 
									 ,fldSessionName nvarchar(255) 
								   ,fldUser nvarchar(255) 
								   ,fldNotes nvarchar(255) 
						   		   ,fldVPSData Memo
						   		   ,fldSessionDate int 
						   		   ,fldSessionModifiedDate int 
					)",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}
		public void tblVersion()
		{
			OleDbConnection conn1 = new OleDbConnection("Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + DataBasePath + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';");
			try
			{				
				if(conn1.State == ConnectionState.Closed)
				{
					conn1.Open();
				}
				// One text column, matching the INSERT without a column list in
				// UpdateNewExesVersionToDB.
				OleDbCommand cmd1 = new OleDbCommand(@"CREATE TABLE tblVersion (fldVersion nvarchar(255))",conn1);				            
				cmd1.ExecuteNonQuery();
			}
			catch(Exception ex)
			{	
                MessageBox.Show(ex.ToString());
			}
			finally
			{
				conn1.Close();
			}
		}
		#endregion
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only the base cleanup runs and components is left alone.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
		
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm2Of2));
            this.lblMess1 = new System.Windows.Forms.Label();
            this.txtExePath = new System.Windows.Forms.TextBox();
            this.btnBrowseOldExe = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblMess2 = new System.Windows.Forms.Label();
            this.tbl_Form2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_FileName = new System.Windows.Forms.Label();
            this.tbl_Button = new System.Windows.Forms.TableLayoutPanel();
            this.btn_StartNautilus = new System.Windows.Forms.Button();
            this.tbl_Form2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tbl_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMess1
            // 
            this.lblMess1.AutoSize = true;
            this.lblMess1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.lblMess1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMess1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMess1.ForeColor = System.Drawing.Color.White;
            this.lblMess1.Location = new System.Drawing.Point(3, 0);
            this.lblMess1.Name = "lblMess1";
            this.lblMess1.Size = new System.Drawing.Size(533, 32);
            this.lblMess1.TabIndex = 0;
            this.lblMess1.Text = "Nautilus 8 Update Utility";
            this.lblMess1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtExePath
            // 
            this.txtExePath.Location = new System.Drawing.Point(3, 3);
            this.txtExePath.Name = "txtExePath";
            this.txtExePath.Size = new System.Drawing.Size(307, 20);
            this.txtExePath.TabIndex = 2;
            // 
            // btnBrowseOldExe
            // 
            this.btnBrowseOldExe.Location = new System.Drawing.Point(316, 3);
            this.btnBrowseOldExe.Name = "btnBrowseOldExe";
            this.btnBrowseOldExe.Size = new System.Drawing.Size(75, 8);
            this.btnBrowseOldExe.TabIndex = 3;
            this.btnBrowseOldExe.Text = "Browse";
            this.btnBrowseOldExe.UseVisualStyleBackColor = true;
            this.btnBrowseOldExe.Click += new System.EventHandler(this.btnBrowseOldExe_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(416, 3);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(75, 8);
            this.btnReplace.TabIndex = 1;
            this.btnReplace.Text = "&Finish";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(418, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 21);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblMess2
            // 
            this.lblMess2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMess2.AutoSize = true;
            this.lblMess2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMess2.Location = new System.Drawing.Point(3, 276);
            this.lblMess2.Name = "lblMess2";
            this.lblMess2.Size = new System.Drawing.Size(533, 32);
            this.lblMess2.TabIndex = 6;
            this.lblMess2.Text = "Once the software has been updated to it\'s latest version. You may start Nautilus" +
                " or close this utility.";
            // 
            // tbl_Form2
            // 
            this.tbl_Form2.BackColor = System.Drawing.Color.White;
            this.tbl_Form2.ColumnCount = 1;
            this.tbl_Form2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_Form2.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tbl_Form2.Controls.Add(this.lblMess2, 0, 3);
            this.tbl_Form2.Controls.Add(this.lblMess1, 0, 0);
            this.tbl_Form2.Controls.Add(this.lbl_FileName, 0, 2);
            this.tbl_Form2.Controls.Add(this.tbl_Button, 0, 4);
            this.tbl_Form2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_Form2.Location = new System.Drawing.Point(0, 0);
            this.tbl_Form2.Name = "tbl_Form2";
            this.tbl_Form2.RowCount = 5;
            this.tbl_Form2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.811531F));
            this.tbl_Form2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_Form2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.51885F));
            this.tbl_Form2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13.85809F));
            this.tbl_Form2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.811531F));
            this.tbl_Form2.Size = new System.Drawing.Size(539, 348);
            this.tbl_Form2.TabIndex = 7;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.txtExePath, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseOldExe, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnReplace, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 35);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(533, 14);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lbl_FileName
            // 
            this.lbl_FileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_FileName.AutoSize = true;
            this.lbl_FileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FileName.Location = new System.Drawing.Point(3, 153);
            this.lbl_FileName.Name = "lbl_FileName";
            this.lbl_FileName.Size = new System.Drawing.Size(533, 16);
            this.lbl_FileName.TabIndex = 7;
            this.lbl_FileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.tbl_Button.Location = new System.Drawing.Point(3, 318);
            this.tbl_Button.Name = "tbl_Button";
            this.tbl_Button.RowCount = 1;
            this.tbl_Button.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_Button.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_Button.Size = new System.Drawing.Size(533, 27);
            this.tbl_Button.TabIndex = 8;
            // 
            // btn_StartNautilus
            // 
            this.btn_StartNautilus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_StartNautilus.Location = new System.Drawing.Point(19, 3);
            this.btn_StartNautilus.Name = "btn_StartNautilus";
            this.btn_StartNautilus.Size = new System.Drawing.Size(94, 21);
            this.btn_StartNautilus.TabIndex = 5;
            this.btn_StartNautilus.Text = "&Start Nautilus";
            this.btn_StartNautilus.UseVisualStyleBackColor = true;
            this.btn_StartNautilus.Click += new System.EventHandler(this.btn_StartNautilus_Click);
            // 
            // frm2Of2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(539, 348);
            this.Controls.Add(this.tbl_Form2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm2Of2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Utility for Nautilus";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm2Of2_FormClosing);
            this.Load += new System.EventHandler(this.Form2_Load);
            this.tbl_Form2.ResumeLayout(false);
            this.tbl_Form2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tbl_Button.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
