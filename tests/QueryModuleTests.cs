/*
 * Tests Queries.readPath and the SQL connection string built by new Queries("SQL"), each driven by
 * a Nautilus.ini written beside the assemblies and deleted afterwards, plus IniFile reading empty
 * for a missing file, section or key. The "Nautilus.ini" collection keeps these and the schema
 * upgrade tests from running in parallel over the same ini file.
 */
using System;
using System.IO;
using Ini;
using Query_Module;
using Xunit;

namespace Backend.Tests
{
    // Tests that read or write Nautilus.ini beside the assemblies run one after another.
    [CollectionDefinition("Nautilus.ini")]
    public class NautilusIniCollection
    {
    }

    [Collection("Nautilus.ini")]
    public class QueryModuleTests
    {
        static readonly string IniBeside = AppDomain.CurrentDomain.BaseDirectory + "Nautilus.ini";

        // Writes Nautilus.ini beside the assemblies for the duration of one test.
        static void WithNautilusIni(string text, Action test)
        {
            File.WriteAllText(IniBeside, text);
            // The finally deletes the file even when the test fails, so
            // readPath_without_ini_gives_default_mdb_under_base_directory never finds one left
            // over.
            try { test(); }
            finally { File.Delete(IniBeside); }
        }

        [Fact]
        public void readPath_without_ini_gives_default_mdb_under_base_directory()
        {
            // No Nautilus.ini beside the assemblies: the static initialiser (ini, catalog, DataSource) runs
            // and readPath falls back to <BaseDirectory>AppData\Nautilus.mdb.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Assert.False(File.Exists(dir + "Nautilus.ini"));
            Assert.Equal(dir + "AppData\\Nautilus.mdb", Queries.readPath());
        }

        [Fact]
        public void readPath_gives_FileUploadPath_of_Nautilus_ini()
        {
            WithNautilusIni("[Info]\r\nFileUploadPath=/data/Nautilus.mdb\r\n", () =>
                Assert.Equal("/data/Nautilus.mdb", Queries.readPath()));
        }

        [Fact]
        public void Queries_SQL_builds_connection_string_from_ServerDetails()
        {
            // "c2VjcmV0" is Base64 of "secret".
            WithNautilusIni("[Info]\r\nFileUploadPath=/data/Nautilus.mdb\r\n\r\n[ServerDetails]\r\nDatasource=127.0.0.1,14330\r\n"
                + "Catalog=Nautilus\r\nUserid=sa\r\nPassword=c2VjcmV0\r\n", () =>
            {
                new Queries("SQL");
                // The whole string is compared, so the order user, password, data source, catalog,
                // then MultipleActiveResultSets must match exactly.
                Assert.Equal("User Id=sa;Password=secret;Data Source=127.0.0.1,14330;Initial Catalog=Nautilus;MultipleActiveResultSets=True;",
                    Queries.connStr);
            });
        }
    }

    public class IniFileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own GUID-named file, which
        /// Dispose deletes.
        /// </summary>
        readonly string path = Path.Combine(Path.GetTempPath(), "IniFileTests-" + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void missing_file_section_or_key_reads_empty()
        {
            // Built before the file exists, so the first read covers a missing file; the next two
            // cover a missing section and a missing key in a file that exists.
            var ini = new IniFile(path);
            Assert.Equal("", ini.IniReadValue("Info", "FileUploadPath"));
            File.WriteAllText(path, "[Info]\nFileUploadPath=/data/a.mdb\n");
            Assert.Equal("", ini.IniReadValue("ServerDetails", "FileUploadPath"));
            Assert.Equal("", ini.IniReadValue("Info", "Datasource"));
        }
    }
}
