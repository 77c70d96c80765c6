using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Query_Module;
using SqlServerStandIn;
using Xunit;

namespace Backend.Tests
{
    // 007 in "SQL" mode against the SQL Server stand-in (stubs/SqlServerStandIn), started here on a free
    // port with a new data file; Nautilus.ini [ServerDetails] points Queries at it.
    [Collection("Nautilus.ini")]
    public class SqlServerStandInTests : IDisposable
    {
        const string Schema =
            "CREATE TABLE [dbo].[tblCustomFields] (\n [fldCFID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,\n [fldType] nvarchar(255) NULL,\n [fldName] nvarchar(255) NULL\n)\nGO\n"
            + "CREATE TABLE [dbo].[tblusers] (\n [userid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,\n [usertype] nvarchar(255) NULL,\n [userlogin] nvarchar(255) NULL,\n"
            + " [Userpassword] nvarchar(255) NULL,\n [Username] nvarchar(255) NULL\n)\nGO\n";

        static readonly string IniBeside = AppDomain.CurrentDomain.BaseDirectory + "Nautilus.ini";
        readonly string dataFile = Path.Combine(Path.GetTempPath(), "SqlServerStandInTests-" + Guid.NewGuid().ToString("N") + ".db");
        readonly string schemaFile;
        readonly TdsServer server = new TdsServer();
        readonly Queries q;

        public SqlServerStandInTests()
        {
            schemaFile = dataFile + ".sql";
            File.WriteAllText(schemaFile, Schema);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server.Start(port, dataFile, schemaFile);
            File.WriteAllText(IniBeside, "[ServerDetails]\r\nDatasource=127.0.0.1," + port + "\r\nCatalog=Nautilus\r\nUserid=sa\r\nPassword="
                + Convert.ToBase64String(Encoding.UTF8.GetBytes("secret")) + "\r\n");
            q = new Queries("SQL");
        }

        public void Dispose()
        {
            q.Close();
            SqlConnection.ClearAllPools();
            server.Stop();
            File.Delete(IniBeside);
            File.Delete(schemaFile);
            File.Delete(dataFile);
        }

        [Fact]
        public void custom_fields_written_with_parameters_read_back()
        {
            Assert.Equal(1, q.insertCustomFields_Name("Cavities", "Mold").ExecuteNonQuery());
            Assert.Equal(1, q.insertCustomFields_Name("Tonnage", "Machine").ExecuteNonQuery());
            Assert.Equal(1, q.insertCustomFields_Name("Gate type", "Mold").ExecuteNonQuery());

            using (DbDataReader r = q.readCustomFields_Name("Mold"))
            {
                Assert.True(r.Read());
                Assert.Equal(1, r.GetInt32(r.GetOrdinal("fldCFID")));
                Assert.Equal("Cavities", r.GetString(r.GetOrdinal("fldName")));
                Assert.True(r.Read());
                Assert.Equal(3, r.GetInt32(r.GetOrdinal("fldCFID")));
                Assert.Equal("Gate type", r.GetString(r.GetOrdinal("fldName")));
                Assert.False(r.Read());
            }
            Assert.Equal(3, q.GetLastCustomFieldID());
            Assert.Equal(2, q.GetCustomFieldCount("Mold"));
            Assert.Equal(0, q.GetCustomFieldCount("Material"));
        }

        [Fact]
        public void GetLastCustomFieldID_of_empty_table_is_0()
        {
            // MAX over no rows is NULL: ExecuteScalar gives DBNull and the method keeps 0.
            Assert.Equal(0, q.GetLastCustomFieldID());
        }

        [Fact]
        public void two_readers_stay_open_on_one_connection()
        {
            q.insertCustomFields_Name("Cavities", "Mold").ExecuteNonQuery();
            q.insertUsers("Ann Lee", "ann", "pw", "Admin").ExecuteNonQuery();

            DbDataReader fields = q.readCustomFields_Name("Mold");
            DbDataReader users = q.readUsers();
            Assert.True(users.Read());
            Assert.True(fields.Read());
            Assert.Equal("ann", users["userlogin"]);
            Assert.Equal("Cavities", fields["fldName"]);
            Assert.Equal(1, q.Get_Count_Admin());
            fields.Close();
            users.Close();
        }

        [Fact]
        public void transaction_rollback_drops_and_commit_keeps_the_insert()
        {
            q.Init_Transaction();
            DbCommand cmd = q.insertCustomFields_Name("Cavities", "Mold");
            cmd.Transaction = q.Get_Transaction();
            cmd.ExecuteNonQuery();
            q.Rollback_Transaction();
            Assert.Equal(0, q.GetCustomFieldCount("Mold"));

            q.Init_Transaction();
            cmd = q.insertCustomFields_Name("Cavities", "Mold");
            cmd.Transaction = q.Get_Transaction();
            cmd.ExecuteNonQuery();
            q.Commit_Transaction();
            Assert.Equal(1, q.GetCustomFieldCount("Mold"));
        }

        [Fact]
        public void bad_statement_raises_SqlException_with_the_message()
        {
            q.Check_Connection();
            var e = Assert.Throws<SqlException>(() => q.Get_Command("SELECT * FROM tblNoSuchTable").ExecuteReader());
            Assert.Equal("Invalid object name 'tblNoSuchTable'.", e.Errors[0].Message);
            // The connection stays usable after the error.
            Assert.Equal(0, q.GetCustomFieldCount("Mold"));
        }

        [Fact]
        public void tbl_6Step_List_SQL_creates_the_table_and_seeds_it_once_by_bulk_copy()
        {
            // The shared connection is open while the creator opens its own, as in the SQL upgrade.
            q.Check_Connection();
            q.tbl_6Step_List_SQL();
            q.tbl_6Step_List_SQL();

            string[] expected = { "Viscosity", "CavityBalance", "Pressure", "Process", "GateCold", "GatePackAndHold", "GateHot", "CoolingTime", "SharedViscosity" };
            using (DbDataReader r = q.Get_Command("SELECT fld_ID, fld_Type, fld_Description FROM tbl_6Step_List ORDER BY fld_ID").ExecuteReader())
            {
                for (int i = 0; i < expected.Length; i++)
                {
                    Assert.True(r.Read());
                    Assert.Equal(i + 1, r.GetInt32(0));
                    Assert.Equal(i + 1, r.GetInt32(1));
                    Assert.Equal(expected[i], r.GetString(2));
                }
                Assert.False(r.Read());
            }
        }
    }
}
