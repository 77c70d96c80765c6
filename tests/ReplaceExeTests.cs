/*
 * Runs the ReplaceEXE update utility end to end: Program.Main gets an install folder and SQL
 * Server details, copies from an Update folder beside the test assemblies, upgrades the schema and
 * shows a form that a DialogAnswerer closes. Each copy test builds versioned assemblies with
 * CSharpCodeProvider and text files with set write times, then checks which files replaced which,
 * the _upadte_status.txt log, the dialogs and the database. The Update folder path is fixed, so
 * both copy tests use it and delete it in finally, and the collection runs them one at a time. A
 * third test runs frm2Of2 alone and checks its title.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.CSharp;
using ReplaceEXE;
using Xunit;

namespace Backend.Tests
{
    // Its tests answer dialogs found among the process's open forms, so they run alone.
    [CollectionDefinition("Update utility dialogs", DisableParallelization = true)]
    public class UpdateUtilityDialogs { }

    /// <summary>
    /// ReplaceEXE: the update utility started as a user starts it, with its message boxes
    /// answered and its Close button pressed by a timer on the UI thread.
    /// </summary>
    [Collection("Update utility dialogs")]
    public class ReplaceExeTests : IClassFixture<SqlServerStandInFixture>
    {
        // The SQL Server stand-in with a new database holding the schema, for this class alone.
        readonly SqlServerStandInFixture sql;
        /// <summary>
        /// The text the answerer waits for before pressing Close; it must match the utility's label
        /// exactly or the form stays open.
        /// </summary>
        const string Updated = "Nautilus has been updated successfully to it's latest version.";

        /// <summary>
        /// xUnit passes the same fixture to every test in this class, so its database is shared
        /// between them.
        /// </summary>
        public ReplaceExeTests(SqlServerStandInFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void SqlInstallIsUpdatedFromTheUpdateFolderAndTheFormClosesCleanly()
        {
            // A GUID-named temp folder holds the install folder, so a file can sit beside it, as
            // Nautilus_upadte_status.txt does in the second test.
            string temp = Path.Combine(Path.GetTempPath(), "replaceexe-" + Guid.NewGuid().ToString("N"));
            string install = Path.Combine(temp, "Nautilus");
            // Fixed path beside the test assemblies, which the utility reads as its source; both
            // copy tests use it, so finally removes it.
            string update = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update");
            try
            {
                Directory.CreateDirectory(Path.Combine(install, "en"));
                Directory.CreateDirectory(Path.Combine(install, "es"));
                Directory.CreateDirectory(Path.Combine(update, "en"));
                Directory.CreateDirectory(Path.Combine(update, "es"));
                Directory.CreateDirectory(Path.Combine(update, "Visual Help"));
                Versioned(Path.Combine(install, "Nautilus 8.exe"), "8.6.0.0");
                Versioned(Path.Combine(update, "Nautilus 8.exe"), "8.7.0.0");
                Versioned(Path.Combine(install, "Foo.dll"), "8.5.0.0");
                Versioned(Path.Combine(update, "Foo.dll"), "8.7.0.0");
                Versioned(Path.Combine(install, "Bar.dll"), "9.0.0.0");
                Versioned(Path.Combine(update, "Bar.dll"), "7.9.0.0");
                Versioned(Path.Combine(update, "en", "Foo.resources.dll"), "8.7.0.0");
                Versioned(Path.Combine(update, "es", "Foo.resources.dll"), "8.7.0.0");
                // Plain files go by write time: readme.txt is older when installed, so the
                // update's copy wins (SUCCESS); old.txt is newer when installed, so it is kept
                // (NA).
                Write(Path.Combine(install, "readme.txt"), "installed", new DateTime(2020, 1, 1));
                Write(Path.Combine(update, "readme.txt"), "update", DateTime.Now);
                Write(Path.Combine(install, "old.txt"), "installed", DateTime.Now);
                Write(Path.Combine(update, "old.txt"), "update", new DateTime(2020, 1, 1));
                // A file present only in the update is added and logged as copied successfully.
                Write(Path.Combine(update, "new.txt"), "added", DateTime.Now);
                // Nautilus.ini exists on both sides and keeps the installed text; Nautilus.lic is
                // not copied, and neither name appears in the log.
                Write(Path.Combine(install, "Nautilus.ini"), "[Info]", DateTime.Now);
                Write(Path.Combine(update, "Nautilus.ini"), "[Update]", DateTime.Now);
                Write(Path.Combine(update, "Nautilus.lic"), "key", DateTime.Now);
                // Under en only the resource assembly is expected to arrive, so note.txt stays
                // behind, while es also receives ayuda.txt.
                Write(Path.Combine(update, "en", "note.txt"), "en", DateTime.Now);
                Write(Path.Combine(update, "es", "ayuda.txt"), "es", DateTime.Now);
                Write(Path.Combine(update, "Visual Help", "help.pdf"), "help", DateTime.Now);

                // Splits the fixture connection string into the arguments Main takes in order:
                // install folder, data source, catalog, user id and password.
                var db = new SqlConnectionStringBuilder(sql.ConnectionString);
                var user = new DialogAnswerer { CloseWhenShown = Updated };
                using (user)
                    Program.Main(new[] { install, db.DataSource, db.InitialCatalog, db.UserID, db.Password });

                // Empty means no error box appeared during copy or upgrade; the success text is
                // matched by CloseWhenShown, not recorded.
                Assert.Empty(user.Texts);
                // The form showed the success label, and the user's Close closed it.
                Assert.True(user.Closed);
                // The upgrade created the missing tables and seeded the two lists; the version
                // stamp holds major.minor of the installed Nautilus 8.exe, now 8.7.0.0.
                using (var con = new SqlConnection(sql.ConnectionString))
                {
                    con.Open();
                    // COUNT(*) on each table proves it exists, since a missing table raises
                    // SqlException, and 0 shows nothing was filled.
                    foreach (string table in new[] { "tbl_Referred_Document", "tbl_Session_Lock", "tbl_Pack_Hold_Data", "tbl_Screw_Rotation_Data",
                        "Tbl_6Step_CstomSaving_Cavity_GetSeal", "tblVisualProcessSheet" })
                        Assert.Equal(0, Scalar(con, "SELECT COUNT(*) FROM " + table));
                    // Rows joins fld_Type and fld_Description with a space per row, ordered by
                    // fld_ID, so all nine entries must match in number and order.
                    Assert.Equal("1 Viscosity,2 CavityBalance,3 Pressure,4 Process,5 GateCold,6 GatePackAndHold,7 GateHot,8 CoolingTime,9 SharedViscosity",
                        Rows(con, "SELECT fld_Type, fld_Description FROM tbl_6Step_List ORDER BY fld_ID"));
                    Assert.Equal("1 ScrewRotationSpeed,2 BackPressure", Rows(con, "SELECT fld_Type, fld_Description FROM tbl_Melt_Preperation_List ORDER BY fld_ID"));
                    Assert.Equal("8.7", Rows(con, "SELECT fldVersion FROM tblVersion"));
                }
                // FileVersionInfo reads the AssemblyFileVersion that Versioned compiled into each
                // file.
                Assert.Equal("8.7.0.0", Version(Path.Combine(install, "Nautilus 8.exe")).FileVersion);
                Assert.Equal("8.7.0.0", Version(Path.Combine(install, "Foo.dll")).FileVersion);
                Assert.Equal("9.0.0.0", Version(Path.Combine(install, "Bar.dll")).FileVersion);
                Assert.Equal("update", File.ReadAllText(Path.Combine(install, "readme.txt")));
                Assert.Equal("installed", File.ReadAllText(Path.Combine(install, "old.txt")));
                Assert.Equal("added", File.ReadAllText(Path.Combine(install, "new.txt")));
                Assert.Equal("[Info]", File.ReadAllText(Path.Combine(install, "Nautilus.ini")));
                Assert.False(File.Exists(Path.Combine(install, "Nautilus.lic")));
                Assert.True(File.Exists(Path.Combine(install, "en", "Foo.resources.dll")));
                Assert.False(File.Exists(Path.Combine(install, "en", "note.txt")));
                Assert.True(File.Exists(Path.Combine(install, "es", "Foo.resources.dll")));
                Assert.Equal("es", File.ReadAllText(Path.Combine(install, "es", "ayuda.txt")));
                Assert.Equal("help", File.ReadAllText(Path.Combine(install, "Visual Help", "help.pdf")));

                // The log is written inside the install folder, and its name is matched exactly as
                // the utility writes it.
                string log = File.ReadAllText(Path.Combine(install, "_upadte_status.txt"));
                Assert.Contains("Nautilus 8.exe Version 8.6.0.0 replaced with Version 8.7.0.0", log);
                Assert.Contains("Foo.dll Version 8.5.0.0 replaced with Version 8.7.0.0", log);
                // The spacing inside these entries is part of the expected text; one space more or
                // fewer fails the match.
                Assert.Contains("Bar.dll      Same Version", log);
                Assert.Contains("readme.txt       SUCCESS", log);
                Assert.Contains("old.txt      NA", log);
                Assert.Contains("new.txt copied successfully.", log);
                Assert.Contains("help.pdf copied successfully.", log);
                Assert.DoesNotContain("Nautilus.ini", log);
                Assert.DoesNotContain("Nautilus.lic", log);
                // Eleven numbered entries: 6 top-level files (.ini and .lic are not counted), en (2,
                // note.txt numbered with no result line), es (2), Visual Help (1).
                Assert.Contains("11.help.pdf      SUCCESS", log);
            }
            finally
            {
                // Removed because its path is shared with the other copy test; the temp folder
                // holds everything else.
                if (Directory.Exists(update)) Directory.Delete(update, true);
                if (Directory.Exists(temp)) Directory.Delete(temp, true);
            }
        }

        [Fact]
        public void FailedCopyIsLoggedAsNotCopiedAndAnOldLogBesideTheInstallFolderIsKept()
        {
            string temp = Path.Combine(Path.GetTempPath(), "replaceexe-" + Guid.NewGuid().ToString("N"));
            string install = Path.Combine(temp, "Nautilus");
            string update = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update");
            try
            {
                Directory.CreateDirectory(Path.Combine(install, "en"));
                Directory.CreateDirectory(Path.Combine(install, "es"));
                Directory.CreateDirectory(Path.Combine(update, "en"));
                Directory.CreateDirectory(Path.Combine(update, "es"));
                Versioned(Path.Combine(install, "Nautilus 8.exe"), "8.6.0.0");
                // Only help.txt at the top and one resource assembly under en are offered, giving
                // two numbered entries.
                Versioned(Path.Combine(update, "en", "Foo.resources.dll"), "8.7.0.0");
                // The installed help.txt is older than the update's but in use, so its copy fails.
                Write(Path.Combine(install, "help.txt"), "installed", new DateTime(2020, 1, 1));
                Write(Path.Combine(update, "help.txt"), "help", DateTime.Now);
                // Another program's file next to the install folder, not the utility's log.
                Write(Path.Combine(temp, "Nautilus_upadte_status.txt"), "other", DateTime.Now);

                // No SQL Server listens on port 1: the schema upgrade and the version stamp each
                // show their error in a message box, which the user answers; the copy goes on.
                var user = new DialogAnswerer { CloseWhenShown = Updated };
                // FileShare.None on the open stream locks help.txt for the whole of Main, so the
                // copy over it fails and is logged as NA.
                using (user)
                using (new FileStream(Path.Combine(install, "help.txt"), FileMode.Open, FileAccess.Read, FileShare.None))
                    Program.Main(new[] { install, "127.0.0.1,1", "Nautilus", "sa", "secret" });

                // Two boxes only, so the failed help.txt copy added no dialog of its own.
                Assert.Equal(2, user.Texts.Count);
                Assert.True(user.Closed);
                // The file beside the install folder keeps its text, because the utility writes
                // its log inside install, read on the next line.
                Assert.Equal("other", File.ReadAllText(Path.Combine(temp, "Nautilus_upadte_status.txt")));
                string log = File.ReadAllText(Path.Combine(install, "_upadte_status.txt"));
                // help.txt is numbered first, ahead of the en folder's Foo.resources.dll, which is
                // second.
                Assert.Contains("1.help.txt      NA", log);
                Assert.DoesNotContain("help.txt copied successfully.", log);
                Assert.Contains("2.Foo.resources.dll      SUCCESS", log);
            }
            finally
            {
                if (Directory.Exists(update)) Directory.Delete(update, true);
                if (Directory.Exists(temp)) Directory.Delete(temp, true);
            }
        }

        [Fact]
        public void AccessFormOpensWithItsIconAndClosesWithoutOverflow()
        {
            var form = new frm2Of2("Nautilus", Path.GetTempPath());
            var user = new DialogAnswerer { CloseWhenShown = "Nautilus 8 Update Utility" };
            using (user)
                Application.Run(form);

            Assert.True(user.Closed);
            Assert.Equal("Update Utility for Nautilus- Step 2 of 2", user.Title);
        }

        static void Versioned(string path, string version)
        {
            // Only .exe outputs become executables; .dll paths compile as libraries, where the
            // Main in the source is still allowed.
            var parameters = new CompilerParameters { OutputAssembly = path, GenerateExecutable = path.EndsWith(".exe") };
            // AssemblyVersion and AssemblyFileVersion are given the same value, so either one
            // reads as the requested version.
            string source = "[assembly: System.Reflection.AssemblyVersion(\"" + version + "\")]\n"
                + "[assembly: System.Reflection.AssemblyFileVersion(\"" + version + "\")]\n"
                + "class P { static void Main() { } }\n";
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
            Assert.Empty(results.Errors);
        }

        static void Write(string path, string text, DateTime written)
        {
            File.WriteAllText(path, text);
            // Setting the write time after writing lets each test choose which side is newer,
            // since writing alone stamps the current time.
            File.SetLastWriteTime(path, written);
        }

        static int Scalar(SqlConnection con, string sql)
        {
            // The int cast fits COUNT(*), which SQL Server returns as int.
            return (int)new SqlCommand(sql, con).ExecuteScalar();
        }

        // The rows of a query, columns joined by a space and rows by a comma.
        static string Rows(SqlConnection con, string sql)
        {
            var rows = new List<string>();
            using (SqlDataReader r = new SqlCommand(sql, con).ExecuteReader())
                while (r.Read())
                    rows.Add(string.Join(" ", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r[i]))));
            return string.Join(",", rows);
        }

        static System.Diagnostics.FileVersionInfo Version(string path)
        {
            return System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
        }
    }
}
