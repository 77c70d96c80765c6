/*
 * Runs Queries.UpdateNautilusDatabaseForSQL against a new SqlServerStandInFixture database in each
 * test, steering it through two files beside the test assemblies: Nautilus.ini, which names the
 * server, and a compiled "Nautilus 8.exe", whose file version becomes the stored version. Each
 * test writes both files, answers dialogs with a DialogAnswerer whose Texts it then checks, and
 * deletes both files in finally so later tests in the shared "Nautilus.ini" collection find
 * neither. Scalar and Tables read results back through Queries, and the tests cover a first and a
 * repeated upgrade, a database lacking tbl_Mold_Parts, a missing program file and a server that
 * drops every connection.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.CSharp;
using Query_Module;
using Xunit;

namespace Backend.Tests
{
    // Query_Module's SQL schema upgrade (UpdateNautilusDatabaseForSQL) against the SQL Server stand-in, each test on a new
    // database. The upgrade reads the version of "Nautilus 8.exe" beside the program: the tests build a small one
    // with a file version there.
    [Collection("Nautilus.ini")]
    public class QueryModuleSqlUpgradeTests
    {
        /// <summary>
        /// Path of the program file whose version the upgrade reads; BuildNautilus8Exe writes it
        /// and DeleteNautilus8Exe removes it.
        /// </summary>
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Nautilus 8.exe");
        /// <summary>
        /// Plain concatenation relies on BaseDirectory ending in a separator; QueryModuleTests
        /// builds the same path the same way, so both refer to one file.
        /// </summary>
        static readonly string IniBeside = AppDomain.CurrentDomain.BaseDirectory + "Nautilus.ini";

        // The tables the upgrade creates when they are missing.
        static readonly string[] Created = { "tbl_Referred_Document", "tbl_Session_Lock", "tbl_EquipmentQualification_Comments",
            "tbl_Pack_Hold_Header", "tbl_Pack_Hold_Data", "tbl_Melt_Preperation_Session_Details", "tbl_Back_Pressure_Header_Details",
            "tbl_Back_Pressure_Column_Header", "tbl_Back_Pressure_Data", "tbl_Screw_Rotation_Header", "tbl_ScrewRotation_Comments",
            "tbl_Screw_Rotation_Barrel_Settings", "tbl_Screw_Rotation_Data", "tbl_6Step_Custom_Chart_Axis", "tbl_6Step_List",
            "tbl_Melt_Preperation_Custom_Chart_Axis", "tbl_Melt_Preperation_List", "Tbl_6Step_CstomSaving_Cavity_GetSeal",
            "tblVisualProcessSheet", "tblVersion" };

        /// <summary>Builds "Nautilus 8.exe" beside the assemblies with the given file version.</summary>
        internal static void BuildNautilus8Exe(string version)
        {
            // GenerateExecutable needs the Main in the source below; the second build in the first
            // test writes over the file the first build made, giving the same path a new file
            // version.
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Exe };
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                "[assembly: System.Reflection.AssemblyFileVersion(\"" + version + "\")] class Program { static void Main() { } }");
            // CompilerResults.Errors holds warnings as well as errors, so an entry of either kind
            // fails the test before the upgrade runs.
            Assert.Empty(built.Errors);
        }

        internal static void DeleteNautilus8Exe()
        {
            // File.Delete does not throw when the file is absent, so finally blocks can call this
            // whether or not the build ran.
            File.Delete(Exe);
        }

        /// <summary>Nautilus.ini beside the program names the server ("127.0.0.1,PORT").</summary>
        internal static void WriteIni(string datasource)
        {
            // Writes a [ServerDetails] section with catalog Nautilus and user sa; the password
            // goes through Queries.base64Encode, the encoded form that new Queries("SQL") decodes,
            // as QueryModuleTests shows.
            File.WriteAllText(IniBeside, "[ServerDetails]\r\nDatasource=" + datasource + "\r\nCatalog=Nautilus\r\nUserid=sa\r\nPassword="
                + Queries.base64Encode("secret") + "\r\n");
        }

        internal static void WriteIni(SqlServerStandInFixture server)
        {
            WriteIni(new SqlConnectionStringBuilder(server.ConnectionString).DataSource);
        }

        internal static void DeleteIni()
        {
            File.Delete(IniBeside);
        }

        internal static object Scalar(Queries q, string sql)
        {
            DbCommand cmd = q.Get_Command(sql);
            // Opens only a closed connection, since DbConnection.Open throws
            // InvalidOperationException on one already open; the connection is left open for later
            // calls on the same Queries.
            if (cmd.Connection.State == ConnectionState.Closed) cmd.Connection.Open();
            // For the DROP TABLE statements the tests send, ExecuteScalar returns null and the
            // caller ignores it.
            return cmd.ExecuteScalar();
        }

        static int Tables(Queries q)
        {
            // Counts how many of the Created names exist as tables: 20 after a full upgrade, 0
            // when nothing was made, joined into one IN list of string literals.
            return Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME IN ('" + string.Join("','", Created) + "')"));
        }

        [Fact]
        public void upgrade_creates_the_tables_seeds_the_lists_and_writes_the_version()
        {
            // The fixture gives this test its own database; the answerer records the text of each
            // dialog shown while it lives.
            using (var server = new SqlServerStandInFixture())
            using (var user = new DialogAnswerer())
            {
                try
                {
                    WriteIni(server);
                    BuildNautilus8Exe("8.2.0.0");
                    // True on this first run, when the shared tables did not exist yet and had to
                    // be created.
                    Assert.True(new Queries("SQL").UpdateNautilusDatabaseForSQL());
                    Assert.Empty(user.Texts);

                    // A second Queries reads back what the upgrade wrote, apart from the instance
                    // that ran it.
                    var q = new Queries("SQL");
                    Assert.Equal(Created.Length, Tables(q));
                    // tbl_6Step_List is seeded with nine rows; the ninth has fld_ID and fld_Type
                    // both 9.
                    Assert.Equal(9, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_6Step_List")));
                    Assert.Equal("SharedViscosity", Scalar(q, "SELECT fld_Description FROM tbl_6Step_List WHERE fld_ID = 9 AND fld_Type = 9"));
                    Assert.Equal("BackPressure", Scalar(q, "SELECT fld_Description FROM tbl_Melt_Preperation_List WHERE fld_ID = 2 AND fld_Type = 2"));
                    Assert.Equal("8.2", Scalar(q, "SELECT fldVersion FROM tblVersion"));

                    // Again with a newer program: tables, rows and lists stay, the one version row is replaced.
                    // Both shared tables exist now, so the upgrade reports false.
                    q.Save_Referred_Documents(1, 2, "/docs/a.pdf", "A", new DateTime(2026, 12, 1), "pdf");
                    BuildNautilus8Exe("8.3.1.0");
                    Assert.False(new Queries("SQL").UpdateNautilusDatabaseForSQL());
                    Assert.Empty(user.Texts);
                    Assert.Equal(9, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_6Step_List")));
                    Assert.Equal(2, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Melt_Preperation_List")));
                    Assert.Equal(1, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Referred_Document")));
                    Assert.Equal(1, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tblVersion")));
                    Assert.Equal("8.3", Scalar(q, "SELECT fldVersion FROM tblVersion"));
                }
                finally
                {
                    // Removing both files matters beyond this test:
                    // readPath_without_ini_gives_default_mdb_under_base_directory asserts that no
                    // Nautilus.ini exists.
                    DeleteNautilus8Exe();
                    DeleteIni();
                }
            }
        }

        [Fact]
        public void database_without_tbl_Mold_parts_is_left_alone_and_missing_tables_show_their_errors()
        {
            // Not an N8 database: the upgrade returns false before creating anything. tblVersion is missing too,
            // so the version write shows its error, which the user closes.
            using (var server = new SqlServerStandInFixture())
            using (var user = new DialogAnswerer())
            {
                try
                {
                    WriteIni(server);
                    BuildNautilus8Exe("8.2.0.0");
                    var q = new Queries("SQL");
                    // Scalar sends the DROP through the same command path; once tbl_Mold_Parts is
                    // gone the upgrade stops before creating any table.
                    Scalar(q, "DROP TABLE tbl_Mold_Parts");
                    Assert.False(q.UpdateNautilusDatabaseForSQL());
                    // Exactly one dialog, the version write's error, and Tables then finds none of
                    // the 20 names.
                    Assert.Single(user.Texts);
                    Assert.Contains("Invalid object name 'tblVersion'.", user.Texts[0]);
                    Assert.Equal(0, Tables(q));
                    // Without the melt preparation tables the duplicate check shows its error and reports no duplicate.
                    Assert.False(q.CheckForDuplicateSessionName("MP 1"));
                    // Texts keeps dialogs in the order shown, so the duplicate check's message is
                    // the second entry.
                    Assert.StartsWith("Error while checking for duplicates: Invalid object name 'tbl_Melt_Preperation_Session_Details'.", user.Texts[1]);
                    // tblLoadSensitivityTestSQL alone lets its error through to the caller.
                    Scalar(q, "DROP TABLE tblLoadSensitivityTest");
                    // Unlike the two calls above, no dialog is expected here; the SqlException
                    // reaches the test itself.
                    Assert.Throws<SqlException>(() => q.tblLoadSensitivityTestSQL());
                }
                finally
                {
                    DeleteNautilus8Exe();
                    DeleteIni();
                }
            }
        }

        [Fact]
        public void missing_program_file_fails_the_call_after_the_upgrade()
        {
            using (var server = new SqlServerStandInFixture())
            using (var user = new DialogAnswerer())
            {
                try
                {
                    WriteIni(server);
                    var q = new Queries("SQL");
                    // No exe is built here and the earlier tests delete theirs, so reading the
                    // program file's version throws, after the tables are made.
                    Assert.Throws<FileNotFoundException>(() => q.UpdateNautilusDatabaseForSQL());
                    Assert.Empty(user.Texts);
                    // All 20 tables exist but tblVersion is empty, so the version write never ran.
                    Assert.Equal(Created.Length, Tables(q));
                    Assert.Equal(0, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tblVersion")));
                }
                finally
                {
                    // Only the ini needs removing, since no exe was built.
                    DeleteIni();
                }
            }
        }

        [Fact]
        public void server_that_drops_the_connection_shows_both_errors_and_reports_false()
        {
            // The N8 check and the version write each show their SqlException; the upgrade reports false.
            var closer = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system choose a free port, read back from LocalEndpoint below.
            closer.Start();
            // Accepts and closes each connection at once so every SQL login fails; after Stop,
            // AcceptTcpClient throws and the catch ends the background thread.
            new Thread(() => { try { while (true) closer.AcceptTcpClient().Close(); } catch (Exception) { } }) { IsBackground = true }.Start();
            using (var user = new DialogAnswerer())
            {
                try
                {
                    WriteIni("127.0.0.1," + ((IPEndPoint)closer.LocalEndpoint).Port);
                    BuildNautilus8Exe("8.2.0.0");
                    Assert.False(new Queries("SQL").UpdateNautilusDatabaseForSQL());
                    // One dialog from the N8 check and one from the version write; each text
                    // begins with SqlException's full type name.
                    Assert.Equal(2, user.Texts.Count);
                    Assert.All(user.Texts, t => Assert.StartsWith("System.Data.SqlClient.SqlException", t));
                }
                finally
                {
                    // Stopping the listener ends the accept thread before the files are removed.
                    closer.Stop();
                    DeleteNautilus8Exe();
                    DeleteIni();
                }
            }
        }
    }
}
