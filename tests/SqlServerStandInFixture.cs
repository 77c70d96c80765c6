using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn;
using Xunit;

namespace Backend.Tests
{
    // The SQL Server stand-in on a free port of 127.0.0.1, with a new database made from schema/NautilusSchema.sql.
    // Tests that use it share one server and run one after another (SQL_Access_Module's connStr is a static that they set).
    public class SqlServerStandInFixture : IDisposable
    {
        readonly TdsServer server = new TdsServer();
        readonly string dataFile = Path.Combine(Path.GetTempPath(), "SqlServerStandIn-" + Guid.NewGuid().ToString("N") + ".db");

        /// <summary>"Data Source=127.0.0.1,PORT;Initial Catalog=Nautilus;User ID=sa;Password=...;"</summary>
        public readonly string ConnectionString;

        public SqlServerStandInFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server.Start(port, dataFile, FindSchema());
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=Nautilus;User ID=sa;Password=secret;";
        }

        internal static string FindSchema()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "schema", "NautilusSchema.sql")))
                    return Path.Combine(d.FullName, "schema", "NautilusSchema.sql");
            throw new FileNotFoundException("schema/NautilusSchema.sql");
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Stop();
            foreach (string f in new[] { dataFile, dataFile + "-wal", dataFile + "-shm" })
                File.Delete(f);
        }
    }

    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerStandInFixture>
    {
    }
}
