/*
 * Checks that readPath, with no Nautilus.ini in the base directory, returns the default
 * AppData\Nautilus.mdb path under that directory.
 */
using System;
using System.IO;
using SQL_Access_Module;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// xUnit runs tests that share this collection name one at a time, never in parallel.
    /// </summary>
    [Collection("Nautilus.ini")]
    public class SqlAccessModuleTests
    {
        [Fact]
        public void readPath_without_ini_gives_default_mdb_under_base_directory()
        {
            // First touch runs the static initialiser (catalog, Network.ini path, connStr).
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Guards the precondition that the default path depends on.
            Assert.False(File.Exists(dir + "Nautilus.ini"));
            Assert.Equal(dir + "AppData\\Nautilus.mdb", Nautilus_SQL_Queries.readPath());
        }
    }
}
