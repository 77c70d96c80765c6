using System;
using System.IO;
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
        [Fact]
        public void readPath_without_ini_gives_default_mdb_under_base_directory()
        {
            // No Nautilus.ini beside the assemblies: the static initialiser (ini, catalog, DataSource) runs
            // and readPath falls back to <BaseDirectory>AppData\Nautilus.mdb.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Assert.False(File.Exists(dir + "Nautilus.ini"));
            Assert.Equal(dir + "AppData\\Nautilus.mdb", Queries.readPath());
        }
    }
}
