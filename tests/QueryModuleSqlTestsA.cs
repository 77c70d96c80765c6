/*
 * Each test runs Queries in "SQL" mode against its own TdsServer, which listens on a free loopback
 * port and keeps its data in a fresh file under the temp folder. QueryModuleSqlCase starts that
 * server in its constructor and, in Dispose, clears the SqlClient pools, stops the server and
 * deletes the data file and its -wal and -shm companions. Connect writes Nautilus.ini beside the
 * program so that it names this server, builds a Queries, then deletes the ini again. The Sql,
 * Col, Rows and Scalar helpers run raw SQL on Queries' own connection so the tests can check its
 * results. AddMaterial, AddMold and AddMachine insert one record with fixed figures and return its
 * key. Every test class is in the "Nautilus.ini" xUnit collection, so they never run in parallel
 * while they write that one shared file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Query_Module;
using SqlServerStandIn;
using Xunit;

namespace Backend.Tests
{
    // Query_Module in "SQL" mode against the SQL Server stand-in (part A: connection, users, logo,
    // custom fields, material/mold/machine databases, mold parts, projects, units, process sheets,
    // troubleshooting guides). Each test gets a fresh database.
    public abstract class QueryModuleSqlCase : IDisposable
    {
        // The stand-in on a free port with a new data file holding schema/NautilusSchema.sql.
        readonly string dataFile = Path.Combine(Path.GetTempPath(), "QueryModuleSqlTestsA-" + Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// Owned by this test object: started in the constructor and stopped in Dispose, so each
        /// test sees only the rows it writes itself.
        /// </summary>
        readonly TdsServer server = new TdsServer();
        /// <summary>
        /// Field initializers run before the constructor body, so Port and dataFile are both set by
        /// the time server.Start uses them.
        /// </summary>
        protected readonly int Port = FreePort();

        protected QueryModuleSqlCase()
        {
            // The server creates the schema in the new data file, so every test begins with empty
            // tables.
            server.Start(Port, dataFile, SqlServerStandInFixture.FindSchema());
        }

        /// <summary>
        /// xUnit calls this after each test. The order matters: pools are cleared, then the server
        /// is stopped, then the files it used are deleted.
        /// </summary>
        public void Dispose()
        {
            // SqlClient keeps pooled physical connections open after Close. Clearing the pools
            // closes the ones that point at this server before it stops.
            SqlConnection.ClearAllPools();
            server.Stop();
            // File.Delete does not throw for a missing path, so the -wal and -shm names are safe
            // to delete even when the server never created them.
            foreach (string suffix in new[] { "", "-wal", "-shm" })
                File.Delete(dataFile + suffix);
        }

        /// <summary>
        /// Binding to port 0 makes the OS pick an unused port. The listener is stopped at once so
        /// the server can bind that port. The port is free only at that moment, so another process
        /// could still take it before server.Start.
        /// </summary>
        protected static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Queries looks for Nautilus.ini in this folder, the one the test host loads from. All
        /// test classes share this single path, which is why they sit in one collection.
        /// </summary>
        protected static readonly string IniBeside = AppDomain.CurrentDomain.BaseDirectory + "Nautilus.ini";

        protected void WriteIni(string datasource)
        {
            // Queries decodes the password with Base64 when it is built (the non-Base64 case in
            // the connection tests throws), so the value is written through base64Encode.
            File.WriteAllText(IniBeside, "[ServerDetails]\r\nDatasource=" + datasource + "\r\nCatalog=Nautilus\r\nUserid=sa\r\nPassword="
                + Queries.base64Encode("pw") + "\r\n");
        }

        /// <summary>
        /// Deleting the file right after each use keeps one test's server address out of the next
        /// Queries that reads the file.
        /// </summary>
        protected static void DeleteIni() { File.Delete(IniBeside); }

        // A caller's instance: Nautilus.ini beside the program names the stand-in.
        protected Queries Connect()
        {
            // "host,port" is SQL Server's Datasource form for a fixed TCP port, here the loopback
            // port this test's server listens on.
            WriteIni("127.0.0.1," + Port);
            // The constructor reads the ini, so the file only has to exist while it runs. The
            // finally deletes it even when the constructor throws, and the return value is already
            // computed before the finally runs.
            try { return new Queries("SQL"); }
            finally { DeleteIni(); }
        }

        /// <summary>
        /// Get_Command returns a command bound to Queries' own connection. That connection may be
        /// closed after an earlier call, so it is opened here only when closed, because opening an
        /// already open connection throws.
        /// </summary>
        protected static DbCommand Sql(Queries q, string text)
        {
            DbCommand cmd = q.Get_Command(text);
            if (cmd.Connection.State == ConnectionState.Closed) cmd.Connection.Open();
            return cmd;
        }

        // The values of one column of every row the reader gives.
        protected static List<object> Col(DbDataReader reader, string column)
        {
            // Col reads every row until Read returns false, and returns an empty list when there
            // are none.
            var values = new List<object>();
            // Disposing the reader frees the connection for the next command, even if reading a
            // column throws.
            using (reader)
                while (reader.Read())
                    values.Add(reader[column]);
            return values;
        }

        /// <summary>
        /// ExecuteScalar gives the first column of the first row. The tests pass it through
        /// Convert.ToInt32 because COUNT's type is not fixed here.
        /// </summary>
        protected static object Scalar(Queries q, string text) { return Sql(q, text).ExecuteScalar(); }

        /// <summary>
        /// Returns each row as an array in select order. GetValues puts DBNull.Value where a column
        /// is NULL, which is what the NULL checks compare against.
        /// </summary>
        protected static List<object[]> Rows(DbDataReader reader)
        {
            var rows = new List<object[]>();
            using (reader)
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            return rows;
        }

        /// <summary>
        /// Only the material id, the base resin and the specific gravity vary. The temperatures,
        /// times and units are fixed, and the read-back checks rely on them (average melt
        /// temperature 230 after the update, residence unit "min"). The key is looked up again by
        /// id, since the insert command does not return it.
        /// </summary>
        protected static int AddMaterial(Queries q, string id, string resin, double sg)
        {
            q.InsertMaterialDtls(id, resin, "Maker", sg, 200, 240, 220, 40, 80, 60, 80, 2, 4, 10,
                "C", "C", "C", "C", "C", "C", "C", "h", "h", "min").ExecuteNonQuery();
            return q.GetMaterialID(id);
        }

        /// <summary>
        /// The material key is passed as text, because the mold table stores it as text. The hot
        /// runner volume is null and the required opening stroke is "250" "mm", as the mold test
        /// reads back.
        /// </summary>
        protected static int AddMold(Queries q, string number, int materialPk)
        {
            // The 2 after "Horizontal" is the number of bases that Get_Number_Of_Bases returns,
            // and 30 is the figure that the "%30%" number search matches.
            q.InsertMoldDtls(number, materialPk.ToString(), "Horizontal", 2, 30, 400, 350, 300, 1, "s", "mm", "mm", "mm", null, "250", "mm")
                .ExecuteNonQuery();
            return q.GetMoldID(number);
        }

        /// <summary>
        /// The fixed figures include tonnage 150, screw diameter 40 and the units "bar", "mm/s" and
        /// "C". The search, unit and compatibility checks read these back.
        /// </summary>
        protected static int AddMachine(Queries q, string number)
        {
            q.InsertMachineDtls(number, "Make", "Hydraulic", 150, 40, 300, 10, 2000, 200, 600, 800, 500, 600, 600, 2, 140,
                "t", "mm", "g", "bar", "mm", "mm", "mm", "mm", "mm", "mm", "bar", 200, 300, "rpm", "mm/s", 320, "C").ExecuteNonQuery();
            return q.GetMachineID(number);
        }
    }

    /// <summary>
    /// Same collection as every class here, so no two of them write Nautilus.ini at the same time.
    /// </summary>
    [Collection("Nautilus.ini")]
    public class QueryModuleSqlConnectionTests : QueryModuleSqlCase
    {
        /// <summary>
        /// SqlClient refuses to run a command on a connection with a pending local transaction
        /// unless the command carries that transaction, so each command's Transaction is set from
        /// Get_Transaction.
        /// </summary>
        [Fact]
        public void transaction_keeps_committed_rows_and_drops_rolled_back_ones()
        {
            var q = Connect();
            q.Init_Transaction();
            DbCommand cmd = q.insertCustomFields_Name("Colour", "Mold");
            cmd.Transaction = q.Get_Transaction();
            cmd.ExecuteNonQuery();
            // The rollback should drop "Colour" even though its insert ran. A second transaction
            // is then started for "Finish".
            q.Rollback_Transaction();
            q.Init_Transaction();
            cmd = q.insertCustomFields_Name("Finish", "Mold");
            cmd.Transaction = q.Get_Transaction();
            cmd.ExecuteNonQuery();
            q.Commit_Transaction();

            // Only the committed "Finish" remains, so the count of Mold fields is 1, not 2.
            Assert.Equal(1, q.GetCustomFieldCount("Mold"));
            Assert.True(q.Custom_Field_Exists("Mold", "Finish"));
            Assert.False(q.Custom_Field_Exists("Mold", "Colour"));
        }

        /// <summary>
        /// With no Init_Transaction, commit and rollback must return without throwing and leave
        /// Get_Transaction null.
        /// </summary>
        [Fact]
        public void commit_and_rollback_without_a_transaction_do_nothing()
        {
            var q = Connect();
            q.Commit_Transaction();
            q.Rollback_Transaction();
            Assert.Null(q.Get_Transaction());
        }

        /// <summary>
        /// Each Check_Connection call flips the state: it opens a closed connection and closes an
        /// open one. The same connection object is followed through Close and DisposeOffCon.
        /// </summary>
        [Fact]
        public void Check_Connection_opens_a_closed_connection_and_closes_an_open_one()
        {
            var q = Connect();
            DbConnection con = q.Get_Command("SELECT 1").Connection;
            q.Check_Connection();
            Assert.Equal(ConnectionState.Open, con.State);
            q.Check_Connection();
            Assert.Equal(ConnectionState.Closed, con.State);
            // This opens the connection again, so Close is checked on an open connection and must
            // return that same object.
            q.Check_Connection();
            Assert.Same(con, q.Close());
            Assert.Equal(ConnectionState.Closed, con.State);
            // This opens it again, so DisposeOffCon is checked on an open connection. A disposed
            // SqlConnection reports an empty connection string.
            q.Check_Connection();
            q.DisposeOffCon();
            Assert.Equal(ConnectionState.Closed, con.State);
            Assert.Equal("", con.ConnectionString);
        }

        /// <summary>
        /// Writes the ini by hand rather than with WriteIni, so the Password value can be empty or
        /// not Base64.
        /// </summary>
        [Fact]
        public void empty_ini_password_is_sent_empty_and_one_not_in_Base64_stops_the_constructor()
        {
            try
            {
                File.WriteAllText(IniBeside, "[ServerDetails]\r\nDatasource=127.0.0.1," + Port + "\r\nCatalog=Nautilus\r\nUserid=sa\r\nPassword=\r\n");
                // Check_Connection opens the connection, which shows that the server accepts the
                // login with an empty password.
                new Queries("SQL").Check_Connection();
                // connStr is static and holds the string built by the last constructor, so it can
                // be checked after the instance is gone.
                Assert.Contains(";Password=;", Queries.connStr);
                // The second ini has only Datasource and a Password that is not Base64.
                File.WriteAllText(IniBeside, "[ServerDetails]\r\nDatasource=127.0.0.1," + Port + "\r\nPassword=not base64!\r\n");
                // Assert.Throws<Exception> needs the exact Exception type, not a subclass, so the
                // constructor must throw a plain Exception whose message starts as shown.
                Assert.StartsWith("Error in base64Decode", Assert.Throws<Exception>(() => new Queries("SQL")).Message);
            }
            finally { DeleteIni(); }
        }

        /// <summary>
        /// Update_Session_Name takes the table and column names as arguments and changes only the
        /// row where the mold key is 5 and the name is "Trial". Set_Modified_Date sets the date
        /// only on the row whose id is 2.
        /// </summary>
        [Fact]
        public void Update_Session_Name_and_Set_Modified_Date_change_the_named_table_row()
        {
            var q = Connect();
            // Both rows share the name "Trial" but differ in mold key, so a rename matching on the
            // name alone would change both.
            Sql(q, "INSERT INTO tbl6StepProcessStudyIndex(fld6StepProcessStudyId,fldSessionName,fldMoldIDPK) VALUES(1,'Trial',5)").ExecuteNonQuery();
            Sql(q, "INSERT INTO tbl6StepProcessStudyIndex(fld6StepProcessStudyId,fldSessionName,fldMoldIDPK) VALUES(2,'Trial',6)").ExecuteNonQuery();

            q.Update_Session_Name("tbl6StepProcessStudyIndex", "fldMoldIDPK", "fldSessionName", 5, "Trial", "Final");
            q.Set_Modified_Date("tbl6StepProcessStudyIndex", "fld6StepProcessStudyId", 2, new DateTime(2026, 3, 4, 15, 30, 0));

            var rows = Rows(Sql(q, "SELECT fldSessionName, fld_Modified_Date FROM tbl6StepProcessStudyIndex ORDER BY fld6StepProcessStudyId").ExecuteReader());
            Assert.Equal("Final", rows[0][0]);
            // The modified date of row 1 was never set, so it reads as NULL.
            Assert.Equal(DBNull.Value, rows[0][1]);
            Assert.Equal("Trial", rows[1][0]);
            // The date comes back with no time of day, so the time passed to Set_Modified_Date is
            // not kept.
            Assert.Equal(new DateTime(2026, 3, 4), rows[1][1]);
        }
    }

    [Collection("Nautilus.ini")]
    public class QueryModuleSqlUserTests : QueryModuleSqlCase
    {
        /// <summary>
        /// Module names are inserted as raw rows (id, name). Permissions are saved as user id,
        /// module id and a right value.
        /// </summary>
        [Fact]
        public void new_user_logs_in_and_reads_module_rights()
        {
            var q = Connect();
            // The two-value INSERT relies on tbl_User_Modules having exactly the id and name
            // columns, in that order.
            Sql(q, "INSERT INTO tbl_User_Modules VALUES(1,'DOE')").ExecuteNonQuery();
            Sql(q, "INSERT INTO tbl_User_Modules VALUES(2,'Six Step')").ExecuteNonQuery();
            q.insertUsers("Ann Lee", "ann", "s3cret", "Admin").ExecuteNonQuery();
            int id = q.Get_new_added_userid();
            q.Insert_Permissions(id, q.Get_Module_ID("Six Step"), 1);

            var login = Rows(q.readUserLogin("ann", "s3cret"));
            // A login row holds id, role, login, password and name, in that order.
            Assert.Equal(new object[] { id, "Admin", "ann", "s3cret", "Ann Lee" }, login[0]);
            // A wrong password gives no row, not an error.
            Assert.Empty(Rows(q.readUserLogin("ann", "wrong")));
            Assert.Equal(1, Rows(q.Read_User_Permissions(id, "Six Step"))[0][0]);
            // The user has no rights row for "DOE", so no row comes back rather than a 0.
            Assert.Empty(Rows(q.Read_User_Permissions(id, "DOE")));
        }

        /// <summary>
        /// Users get sequential ids, and the role string decides what Get_Count_Admin counts.
        /// </summary>
        [Fact]
        public void update_delete_and_counting_of_users()
        {
            var q = Connect();
            q.insertUsers("Ann Lee", "ann", "a", "Admin").ExecuteNonQuery();
            int ann = q.Get_new_added_userid();
            q.insertUsers("Bob Roe", "bob", "b", "User").ExecuteNonQuery();
            int bob = q.Get_new_added_userid();
            Assert.Equal(ann + 1, bob);
            Assert.Equal(1, q.Get_Count_Admin());

            q.updateUsers("Bob Roe", "bobr", "b2", bob, "Admin").ExecuteNonQuery();
            // Making Bob "Admin" raises the admin count from 1 to 2.
            Assert.Equal(2, q.Get_Count_Admin());
            // readUsers takes the id as a string and reads back the new login.
            Assert.Equal("bobr", Col(q.readUsers(bob.ToString()), "userlogin")[0]);
            Assert.Equal("Admin", Rows(q.readUsersName("Bob Roe"))[0][1]);

            // The name and the id must both match.
            Assert.Equal(0, q.deleteUsers("Ann Lee", bob.ToString()).ExecuteNonQuery());
            Assert.Equal(1, q.deleteUsers("Ann Lee", ann.ToString()).ExecuteNonQuery());
            // Once Ann is deleted only Bob remains, and the test expects readUsersNotPresent(bob)
            // to give no row.
            Assert.Empty(Rows(q.readUsersNotPresent(bob)));
            Assert.Single(Rows(q.readUsers()));
        }

        /// <summary>
        /// Rights are saved without checking that the module exists: module 2 is never inserted,
        /// yet user 4 gets a row for it.
        /// </summary>
        [Fact]
        public void permissions_of_a_user_are_deleted_together_and_unknown_module_reads_id_0()
        {
            var q = Connect();
            Sql(q, "INSERT INTO tbl_User_Modules VALUES(1,'DOE')").ExecuteNonQuery();
            q.Insert_Permissions(4, 1, 1);
            q.Insert_Permissions(4, 2, 0);
            q.Insert_Permissions(5, 1, 0);
            // An unknown module name gives 0, not -1.
            Assert.Equal(0, q.Get_Module_ID("Quality"));
            // Each module-name row has two columns.
            Assert.Equal(2, Rows(q.Read_Modules_name())[0].Length);

            // All rights rows of user 4 go (two rows), and user 5's single row stays. The count of
            // 1 below checks this.
            q.Delete_Usr_Permissions(4);

            Assert.Equal(1, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_User_Module_Rights")));
            // A saved right of 0 is read back as a row holding 0, unlike a missing rights row,
            // which gives no row.
            Assert.Equal(0, Rows(q.Read_User_Permissions(5, "DOE"))[0][0]);
        }

        [Fact]
        public void getCurrLoggedInUser_reads_the_user_of_the_id()
        {
            var q = Connect();
            q.insertUsers("Ann Lee", "ann", "a", "Admin").ExecuteNonQuery();
            q.insertUsers("Bob Roe", "bob", "b", "User").ExecuteNonQuery();
            // Get_new_added_userid returns the last inserted user, here Bob, not the first.
            Assert.Equal("Bob Roe", Col(q.getCurrLoggedInUser(q.Get_new_added_userid()), "Username")[0]);
        }
    }

    [Collection("Nautilus.ini")]
    public class QueryModuleSqlLogoAndCustomFieldTests : QueryModuleSqlCase
    {
        /// <summary>
        /// getCompanyLogo returns null when no logo row exists, and the bytes otherwise.
        /// </summary>
        [Fact]
        public void company_logo_is_stored_read_and_deleted()
        {
            var q = Connect();
            Assert.Null(q.getCompanyLogo());
            q.insertLogo("logo.png", new byte[] { 137, 80, 78, 71 }).ExecuteNonQuery();

            Assert.Equal(new byte[] { 137, 80, 78, 71 }, q.getCompanyLogo());
            Assert.Equal("logo.png", Rows(q.getname())[0][0]);
            // One logo row is deleted, after which the read is null again.
            Assert.Equal(1, q.deleteLogo().ExecuteNonQuery());
            Assert.Null(q.getCompanyLogo());
        }

        /// <summary>
        /// A zero-length array is not stored as empty bytes: the column holds NULL.
        /// </summary>
        [Fact]
        public void empty_logo_is_stored_as_NULL()
        {
            var q = Connect();
            q.insertLogo("none", new byte[0]).ExecuteNonQuery();
            Assert.Equal(DBNull.Value, Scalar(q, "SELECT AttributeValue FROM tblCompanyLogo"));
        }

        /// <summary>
        /// checkColPostMoldShrinkage returns 1 when tblData has the column and 0 when it does not.
        /// The schema has it, so the test drops it to get the 0 case.
        /// </summary>
        [Fact]
        public void quality_shrinkage_column_missing_from_an_older_tblData_is_found_and_added()
        {
            var q = Connect();
            Assert.Equal(1, q.checkColPostMoldShrinkage());
            Sql(q, "ALTER TABLE tblData DROP COLUMN fldPostMoldShrinkage").ExecuteNonQuery();
            Assert.Equal(0, q.checkColPostMoldShrinkage());
            q.addPostMoldShrinkage().ExecuteNonQuery();
            Assert.Equal(1, q.checkColPostMoldShrinkage());
        }

        /// <summary>
        /// Custom field ids are sequential across all types, so the Mold "Colour" is one after the
        /// Material "Colour".
        /// </summary>
        [Fact]
        public void custom_field_values_of_material_mold_and_machine()
        {
            var q = Connect();
            q.insertCustomFields_Name("Colour", "Material").ExecuteNonQuery();
            int colour = q.GetLastCustomFieldID();
            q.insertCustomFields_Name("Colour", "Mold").ExecuteNonQuery();
            int moldColour = q.GetCustomFieldID("Colour", "Mold");
            Assert.Equal(colour + 1, moldColour);
            Assert.Equal(colour, q.GetCustomFieldID("Colour", "Material"));

            q.insertCustomFields_Material(colour, 11, "red").ExecuteNonQuery();
            q.insertCustomFields_Mold(moldColour, 21, "blue").ExecuteNonQuery();
            // Values are not checked against the field's type: the machine value is stored under
            // the Mold field id.
            q.insertCustomFields_Machine(moldColour, 31, "green").ExecuteNonQuery();
            q.UpdateCustomFields_Material(colour, 11, "dark red").ExecuteNonQuery();

            // The search takes a LIKE pattern and returns the record id. "%red%" matches "dark
            // red", which shows that the update replaced "red".
            Assert.Equal(11, q.searchCustomFieldsMaterialID_Material("%red%"));
            Assert.Equal(21, q.searchCustomFieldsMoldID_Mold("blue"));
            Assert.Equal(31, q.searchCustomFieldsMachineID_Machine("gr%"));
            // "red" without wildcards matches no mold value ("blue"), and a miss gives -1.
            Assert.Equal(-1, q.searchCustomFieldsMoldID_Mold("red"));
            Assert.Equal("dark red", Col(q.readCustomFields_MaterialCustName(11, colour), "fldCustomFieldVal")[0]);
            Assert.Single(Rows(q.readCustomFields_Mold(21)));

            // deleteCFID removes the values of that field id from the mold and machine tables. The
            // material value stays, because it is under a different id.
            q.deleteCFID(moldColour);
            Assert.Empty(Rows(q.readCustomFields_Mold(21)));
            Assert.Empty(Rows(q.readCustomFields_Machine(31)));
            Assert.Single(Rows(q.readCustomFields_Material(11)));
        }

        /// <summary>
        /// On an empty table the last id is 0, while an unknown name and type pair gives -1.
        /// </summary>
        [Fact]
        public void custom_field_names_are_kept_per_type()
        {
            var q = Connect();
            Assert.Equal(0, q.GetLastCustomFieldID());
            Assert.Equal(-1, q.GetCustomFieldID("Colour", "Mold"));
            q.insertCustomFields_Name("Colour", "Mold").ExecuteNonQuery();
            q.insertCustomFields_Name("Weight", "Mold").ExecuteNonQuery();
            q.insertCustomFields_Name("Colour", "Machine").ExecuteNonQuery();
            int colour = q.GetCustomFieldID("Colour", "Mold");

            // Renaming and deleting need the id and the type to match.
            Assert.Equal(0, q.updateCustomFields(colour, "Hue", "Machine").ExecuteNonQuery());
            Assert.Equal(1, q.updateCustomFields(colour, "Hue", "Mold").ExecuteNonQuery());
            Assert.Equal(0, q.deleteCustomFields(colour, "Machine").ExecuteNonQuery());
            Assert.True(q.Custom_Field_Exists("Mold", "Hue"));
            Assert.Equal(1, q.deleteCustomFields(colour, "Mold").ExecuteNonQuery());

            // After "Colour", by then renamed "Hue", is deleted, only "Weight" is left for Mold.
            // The Machine "Colour" is not counted for Mold.
            Assert.Equal(1, q.GetCustomFieldCount("Mold"));
            Assert.Equal(0, q.GetCustomFieldCount("Material"));
            Assert.Equal(new object[] { "Weight" }, Col(q.readCustomFields_Name("Mold"), "fldName"));
        }

        /// <summary>
        /// Values are inserted without any field names. The delete calls remove by record id (11)
        /// in each table separately.
        /// </summary>
        [Fact]
        public void deleting_a_record_removes_its_custom_field_values()
        {
            var q = Connect();
            q.insertCustomFields_Material(1, 11, "a").ExecuteNonQuery();
            q.insertCustomFields_Material(1, 12, "b").ExecuteNonQuery();
            q.insertCustomFields_Mold(1, 11, "c").ExecuteNonQuery();
            q.insertCustomFields_Machine(1, 11, "d").ExecuteNonQuery();
            q.UpdateCustomFields_Mold(1, 11, "cc").ExecuteNonQuery();
            q.UpdateCustomFields_Machine(1, 11, "dd").ExecuteNonQuery();
            Assert.Equal("cc", Col(q.readCustomFields_MoldCustName(11, 1), "fldCustomFieldVal")[0]);
            Assert.Equal("dd", Col(q.readCustomFields_MachineCustName(11, 1), "fldCustomFieldVal")[0]);

            Assert.Equal(1, q.deleteCFMaterialDtls(11).ExecuteNonQuery());
            Assert.Equal(1, q.deleteCFMoldDtls(11).ExecuteNonQuery());
            Assert.Equal(1, q.deleteCFMachineDtls(11).ExecuteNonQuery());
            // Material record 12 is untouched by deleting record 11, so a "%" search still finds
            // it.
            Assert.Equal(12, q.searchCustomFieldsMaterialID_Material("%"));
        }

        /// <summary>
        /// A saved row holds id, mold column, machine column, material column and operator.
        /// getMaxConditionalFormating gives the highest id, and 0 on an empty table.
        /// </summary>
        [Fact]
        public void conditional_formatting_is_saved_and_its_mold_or_machine_field_replaced()
        {
            var q = Connect();
            Assert.Equal(0, q.getMaxConditionalFormating());
            q.saveConditionalFormat(1, "Colour", "Tonnage", "Resin", "=").ExecuteNonQuery();
            q.saveConditionalFormat(2, "Cavities", "Make", "Resin", "<").ExecuteNonQuery();
            Assert.Equal(2, q.getMaxConditionalFormating());

            // For "Mold" the mold column of every row is replaced, and for "Machine" the machine
            // column.
            q.updateConditionalFormatting("Finish", "Mold").ExecuteNonQuery();
            q.updateConditionalFormatting("Screw", "Machine").ExecuteNonQuery();
            // Any other type, such as "Material", gives null instead of a command.
            Assert.Null(q.updateConditionalFormatting("Grade", "Material"));
            q.deleteConditionalFormating(1).ExecuteNonQuery();

            var rows = Rows(q.selectConditionalFormating());
            // Row 2 keeps its id, material column and operator, but its mold and machine columns
            // now hold "Finish" and "Screw".
            Assert.Equal(new object[] { 2, "Finish", "Screw", "Resin", "<" }, rows[0]);
            Assert.Single(rows);
            q.deleteConditionalFormatingAll().ExecuteNonQuery();
            Assert.Empty(Rows(q.selectConditionalFormating()));
        }
    }

    [Collection("Nautilus.ini")]
    public class QueryModuleSqlMaterialMoldMachineTests : QueryModuleSqlCase
    {
        /// <summary>
        /// GetMaterialID() gives 0 on an empty table and the last key after inserts.
        /// GetMaterialID(id) gives the key of that material id, or -1 when there is none.
        /// </summary>
        [Fact]
        public void material_is_inserted_found_updated_and_deleted()
        {
            var q = Connect();
            Assert.Equal(0, q.GetMaterialID());
            int abs = AddMaterial(q, "ABS-100", "ABS", 1.05);
            int pp = AddMaterial(q, "PP-7", "Polypropylene", 0.9);
            Assert.Equal(pp, q.GetMaterialID());
            Assert.Equal(-1, q.GetMaterialID("PC-1"));

            // searchString_Material matches text columns, and searchNumber_Material matches
            // numbers as text, so "%0.9%" finds the specific gravity of PP-7.
            Assert.Equal(new object[] { "ABS-100" }, Col(q.searchString_Material("%AB%"), "fldMaterialID"));
            Assert.Equal(new object[] { "PP-7" }, Col(q.searchNumber_Material("%0.9%"), "fldMaterialID"));
            Assert.Equal(new object[] { 1.05 }, Col(q.readSpecificGravity("ABS-100"), "fldSpecificGravity"));
            Assert.True(q.FindDuplicate_Material("PP-7"));
            Assert.False(q.FindDuplicate_Material("PP-8"));

            // The update changes the material id itself, from "ABS-100" to "ABS-101", so the later
            // reads use the new one.
            q.UpdateMaterialDtls(abs, "ABS-101", "ABS", "Maker 2", 1.04, 210, 250, 230, 45, 85, 65, 85, 3, 5, 12,
                "F", "F", "F", "F", "F", "F", "F", "h", "h", "min").ExecuteNonQuery();
            var row = Rows(q.readMaterialDtls(abs));
            Assert.Single(row);
            Assert.Equal("Maker 2", Col(q.readMaterialDtls("ABS-101"), "fldManufacturer")[0]);
            // The average melt temperature comes back as 230.0, a double, though it was passed as
            // an int.
            Assert.Equal(new object[] { 230.0 }, Col(q.searchMaterialManufacturer("Maker 2"), "fldAvgMeltTemp"));
            Assert.Equal(new object[] { "min" }, Col(q.searchMaterialBaseResin("ABS"), "fldMaxResidenceTimeUnit"));

            Assert.Equal(1, q.deleteMaterialDtls(abs).ExecuteNonQuery());
            Assert.Equal(new object[] { "PP-7" }, Col(q.readMaterialDtls(), "fldMaterialID"));
        }

        /// <summary>
        /// GetMoldID() is 0 on an empty table and then the last key. Get_Number_Of_Bases gives 0
        /// for an unknown mold.
        /// </summary>
        [Fact]
        public void mold_is_inserted_found_updated_and_deleted()
        {
            var q = Connect();
            Assert.Equal(0, q.GetMoldID());
            int m1 = AddMold(q, "M-100", 4);
            int m2 = AddMold(q, "M-200", 5);
            Assert.Equal(m2, q.GetMoldID());
            Assert.Equal(2, q.Get_Number_Of_Bases("M-100"));
            Assert.Equal(0, q.Get_Number_Of_Bases("M-999"));
            Assert.Equal(new object[] { DBNull.Value, "250", "mm" },
                Rows(Sql(q, "SELECT fldHotRunnerVolume, fldReqMldOpenStroke, fldReqMldOpenStroke_Unit FROM tblMoldDatabase WHERE fldMoldIDPK = " + m1).ExecuteReader())[0]);
            // FindDuplicate_Mold accepts a LIKE pattern, so "M-2%" finds M-200.
            Assert.True(q.FindDuplicate_Mold("M-2%"));
            // The text search "5" finds M-200 through its material key, which is stored as text.
            Assert.Equal(new object[] { "M-200" }, Col(q.searchString_Mold("5"), "fldMoldNumber"));
            Assert.Equal(new object[] { "M-100", "M-200" }, Col(q.searchNumber_Mold("%30%"), "fldMoldNumber"));
            // Desc_readMoldDtls lists the newest key first.
            Assert.Equal(new object[] { m2, m1 }, Col(q.Desc_readMoldDtls(), "fldMoldIDPK"));

            // M-101 now has material "5" like M-200, hot runner "12.5" and no opening stroke.
            q.UpdateMoldDtls(m1, "M-101", "5", "Vertical", 4, 25, 410, 360, 310, 0, "s", "mm", "mm", "mm", "12.5", null, "in").ExecuteNonQuery();
            // Both molds now carry material "5", so only the first of the matches is checked.
            Assert.Equal(new object[] { "M-101" }, Col(q.searchMoldMaterialIDPK("5"), "fldMoldNumber").GetRange(0, 1));
            Assert.Equal(new object[] { "12.5" }, Col(q.readMoldDtls(m1), "fldHotRunnerVolume"));
            Assert.Equal(new object[] { "Vertical" }, Col(q.readAllDetailsForGivenMoldNumberMoldDtls("M-101"), "fldMachineType"));
            // The change of material "5" to "6" touches every mold that has it, here 2.
            Assert.Equal(2, q.UpdateMoldDtlsForMaterial("5", "6").ExecuteNonQuery());

            Assert.Equal(1, q.deleteMoldDtls(m2).ExecuteNonQuery());
            Assert.Equal(new object[] { "M-101" }, Col(q.readMoldDtls(), "fldMoldNumber"));
            Assert.Equal(new object[] { "M-101" }, Col(q.searchMoldMoldNumber("M%"), "fldMoldNumber"));
        }

        /// <summary>
        /// InsertNewMoldDtls stores NULL for the cycle time and the sizes but keeps their units.
        /// The number of bases comes back as 1.
        /// </summary>
        [Fact]
        public void new_mold_keeps_units_but_not_sizes()
        {
            var q = Connect();
            q.InsertNewMoldDtls("M-9", "3", "Horizontal", 1, 30, 400, 350, 300, 2, "s", "mm", "mm", "mm", null, null, "mm").ExecuteNonQuery();
            Assert.Equal(new object[] { DBNull.Value, DBNull.Value, "s", 1 },
                Rows(Sql(q, "SELECT fldCycleTime, fldMoldWidth, fldCycleTimeUnit, fldNumberOfBases FROM tblMoldDatabase").ExecuteReader())[0]);
        }

        /// <summary>
        /// GetMachineID() is 0 on an empty table and then the last key. GetMachineID(number) gives
        /// 0 for an unknown machine number, unlike the -1 for materials.
        /// </summary>
        [Fact]
        public void machine_is_inserted_found_updated_deleted_and_linked_to_materials()
        {
            var q = Connect();
            Assert.Equal(0, q.GetMachineID());
            int p1 = AddMachine(q, "P-1");
            int p2 = AddMachine(q, "P-2");
            Assert.Equal(p2, q.GetMachineID());
            Assert.Equal("P-2", q.GetMachineNumberByID(p2));
            Assert.Equal(0, q.GetMachineID("P-9"));
            // An unknown key gives "" from GetMachineNumberByID, not null.
            Assert.Equal("", q.GetMachineNumberByID(p2 + 100));
            Assert.True(q.FindDuplicate_Machine("P-1"));
            Assert.Equal(2, Col(q.searchString_Machine("Hyd%"), "fldMachineNumber").Count);
            // "%150%" matches the tonnage of 150 that AddMachine gives both machines.
            Assert.Equal(2, Col(q.searchNumber_Machine("%150%"), "fldMachineNumber").Count);
            Assert.Equal(new object[] { "P-1", "P-2" }, Col(q.searchMachineMake("Make"), "fldMachineNumber"));

            // P-1 becomes an "Electric" machine of tonnage 220 with "F" as its melt temperature
            // unit.
            q.UpdateMachineDtls(p1, "P-1", "Other", "Electric", 220, 45, 350, 11, 2100, 210, 610, 810, 510, 610, 610, 3, 150,
                "t", "mm", "g", "bar", "mm", "mm", "mm", "mm", "mm", "mm", "bar", 250, 350, "rpm", "mm/s", 330, "F").ExecuteNonQuery();
            Assert.Equal(new object[] { 220.0 }, Col(q.searchMachineType("Electric"), "fldTonnage"));
            Assert.Equal(new object[] { "F" }, Col(q.readMachineDtls(p1), "fldMax_Melt_Temp_Unit"));
            Assert.Equal(new object[] { "P-1" }, Col(q.searchMachineMachineNumber("%1"), "fldMachineNumber"));

            // Links are saved as machine key and material key. P-1 gets materials 7 and 8, P-2
            // only 7.
            q.insertMachine_Material(p1, 7);
            q.insertMachine_Material(p1, 8);
            q.insertMachine_Material(p2, 7);
            Assert.True(q.CheckMaterialPresent(p1, 8));
            Assert.False(q.CheckMaterialPresent(p2, 8));
            Assert.Single(Rows(q.readMachine_MaterialData(p2, 7)));
            Assert.Equal(new object[] { 7, 8 }, Col(q.readMachine_Material_MaterialData(p1), "fldMaterialID"));
            // Both links of P-1 go, leaving P-2's single link.
            Assert.Equal(2, q.deleteMachine_Material(p1).ExecuteNonQuery());
            Assert.False(q.CheckMaterialPresent(p1, 7));

            Assert.Equal(1, q.deleteMachineDtls(p2).ExecuteNonQuery());
            Assert.Equal(new object[] { "P-1" }, Col(q.readMachineDtls(), "fldMachineNumber"));
            Assert.Equal(1, q.Count_Machine_numbers());
        }
    }

    [Collection("Nautilus.ini")]
    public class QueryModuleSqlPartProjectUnitTests : QueryModuleSqlCase
    {
        /// <summary>
        /// Insert_Mold_Parts returns 1 on success. Insert_New_Mold_Parts leaves the part weight
        /// NULL, as the weight read below shows.
        /// </summary>
        [Fact]
        public void mold_parts_are_inserted_updated_and_deleted()
        {
            var q = Connect();
            Assert.Equal(1, q.Insert_Mold_Parts("Lid", "1", 4, "1", 12.5, 3.2, 1, 1, 1, 20, 5, 2, 2, "M-100"));
            Assert.Equal(1, q.Insert_New_Mold_Parts("Base", "2", 2, "5", 9, 9, 9, 1, 1, 9, 9, 2, 2, "M-100"));
            q.Insert_Mold_Parts("Cap", "1", 8, "1", 1, 1, 1, 1, 1, 1, 1, 2, 2, "M-200");

            Assert.Equal(2, q.Check_Parts("M-100"));
            // read_Part_No is false for part number "2", which M-100 already has, and true for
            // "3", which it does not.
            Assert.False(q.read_Part_No("2", "M-100"));
            Assert.True(q.read_Part_No("3", "M-100"));
            Assert.Equal(new object[] { "Lid", "Base" }, Col(q.Select_All_From_Mold_Parts("M-100"), "fld_Part_Desc"));
            Assert.Equal(new object[] { 12.5, DBNull.Value }, Col(q.Select_All_From_Mold_Parts("M-100"), "fld_Part_Weight"));
            // The cavity counts come back as doubles: 4.0 and 2.0.
            Assert.Equal(new object[] { 4.0, 2.0 }, Col(q.Total_No_Cavities("M-100"), "fld_Num_of_Cavities"));
            Assert.Equal(new object[] { 5 }, Col(q.Get_Cavities_Start_Cavity("M-100", "2"), "fld_Start_Cavity_Num"));
            Assert.Equal("1", q.GetStartCavityNumber_Mold("M-200"));
            Assert.Equal(3, Rows(q.Select_All_Parts()).Count);

            // The arguments name mold, new description, part number 2, 6 cavities, start cavity 5
            // and weight "8.5". The read-back shows the text weight stored as 8.5.
            Assert.True(q.Update_Mold_Parts("M-100", "Base 2", 2, 6, 5, "8.5", "1.5", 2, 1, 1));
            Assert.Equal(new object[] { "Base 2", 6.0, 8.5 },
                Rows(Sql(q, "SELECT fld_Part_Desc, fld_Num_of_Cavities, fld_Part_Weight FROM tbl_Mold_Parts WHERE fld_Part_Num = '2'").ExecuteReader())[0]);
            Assert.Equal(new object[] { "Lid" }, Col(q.Get_Part("1", "M-100"), "fld_Part_Desc"));

            // Deletes part 2 of M-100 only, so Check_Parts drops from 2 to 1.
            q.Delete_Part("M-100", 2);
            Assert.Equal(1, q.Check_Parts("M-100"));
            // Removes the one remaining part of M-100. M-200's part stays, as the last check
            // shows.
            Assert.Equal(1, q.Delete_Mold_Parts("M-100").ExecuteNonQuery());
            Assert.Equal(0, q.Check_Parts("M-100"));
            Assert.Equal(1, q.Check_Parts("M-200"));
        }

        /// <summary>
        /// InsertProjectDtls returns 1 and links the project to the mold by its number. Every later
        /// lookup reaches the same project key.
        /// </summary>
        [Fact]
        public void project_is_inserted_with_its_mold_found_updated_and_deleted()
        {
            var q = Connect();
            int mold = AddMold(q, "M-100", 1);
            q.Insert_Mold_Parts("Lid", "1", 4, "1", 1, 1, 1, 1, 1, 1, 1, 2, 2, "M-100");
            Assert.Equal(1, q.InsertProjectDtls("PR-1", "Cooler", "M-100", "ACME", "Kim", "2026-02-01", "first"));
            int pk = q.Get_Project_PKID(mold);

            Assert.Equal(pk, q.Get_Project_Primary_Key("Cooler"));
            Assert.Equal(pk, q.Get_Project_PK_using_pro_id("PR-1"));
            Assert.Equal(pk, q.Get_Project_PKid_From_Mold(mold));
            // False while the mold belongs to a project, and true again once the project is
            // deleted.
            Assert.False(q.Check_Mold_Is_Unique_For_Project(mold));
            Assert.Equal(new object[] { mold }, Col(q.Get_Mold_Num_Using_Project_Id(pk), "fld_Mold_id"));
            Assert.Equal(new List<string> { "PR-1" }, q.GetProjectIds());
            Assert.Equal(new List<string> { "Cooler" }, q.GetProjectNames());
            // The test expects true for an id already in use and false for a name not in use.
            Assert.True(q.is_Project_ID_Unique("PR-1"));
            Assert.False(q.is_Project_Name_Unique("Heater"));
            Assert.Equal(new object[] { "ACME" }, Col(q.Search_Project("%Kim%"), "fld_customer"));
            Assert.Equal(new object[] { "Cooler" }, Col(q.Search_Mold_No_Project_Name("oole"), "fld_Project_Name"));
            // The first argument chooses the search: "Project Name", "Part(s) Name" or "Mold
            // Number". Each search takes a part of the value.
            Assert.Equal(new object[] { "Lid" }, Col(q.SelectData_Mold_Part_ProjectWise("Project Name", "Cool"), "fld_Part_Desc"));
            Assert.Equal(new object[] { "PR-1" }, Col(q.SelectData_Mold_Part_ProjectWise("Part(s) Name", "Li"), "fld_Project_id"));
            Assert.Equal(new object[] { mold }, Col(q.SelectData_Mold_Part_ProjectWise("Mold Number", "M-1"), "fldMoldIDPK"));

            q.Update_Project_Details(pk, "PR-1", "Cooler II", "ACME", "Lee", "2026-03-01", "second");
            // Skip(2) drops the first two columns. The start date text is read back as a DateTime.
            Assert.Equal(new object[] { "Cooler II", "ACME", "Lee", new DateTime(2026, 3, 1), "second" },
                Rows(q.Get_Project_Details(pk))[0].Skip(2));

            q.Delete_Project(pk);
            // With no projects left, GetProjectIds returns null, not an empty list.
            Assert.Null(q.GetProjectIds());
            Assert.True(q.Check_Mold_Is_Unique_For_Project(mold));
            Assert.Equal(0, q.Get_Project_PKID(mold));
        }

        /// <summary>
        /// InsertProjectDtls returns 2 when the id or the name is already used, and writes no
        /// second project.
        /// </summary>
        [Fact]
        public void project_with_a_used_id_or_name_is_not_inserted()
        {
            var q = Connect();
            AddMold(q, "M-100", 1);
            Assert.Equal(1, q.InsertProjectDtls("PR-1", "Cooler", "M-100", "ACME", "Kim", "2026-02-01", ""));
            Assert.Equal(2, q.InsertProjectDtls("PR-1", "Heater", "M-100", "ACME", "Kim", "2026-02-01", ""));
            Assert.Equal(2, q.InsertProjectDtls("PR-2", "Cooler", "M-100", "ACME", "Kim", "2026-02-01", ""));
            // An unreadable start date is caught: 0 and nothing written.
            Assert.Equal(0, q.InsertProjectDtls("PR-3", "Mixer", "M-100", "ACME", "Kim", "soon", ""));
            // is_project_unique returns 1 for an id and name pair that is not in use.
            Assert.Equal(1, q.is_project_unique("PR-4", "Mixer"));
            Assert.Equal(new List<string> { "PR-1" }, q.GetProjectIds());

            // Deletes only the project-to-mold link: the project row stays, as the two counts
            // show.
            q.Delete_Project_Index(q.Get_Project_PK_using_pro_id("PR-1"));
            Assert.Equal(1, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Project_Details")));
            Assert.Equal(0, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Project_Mold_Index")));
        }

        /// <summary>
        /// Each save replaces all the saved units and the two settings. The decimal places are
        /// taken as ints or as strings.
        /// </summary>
        [Fact]
        public void default_units_and_settings_replace_the_saved_ones()
        {
            var q = Connect();
            var names = new ArrayList { "Pressure", "Temperature" };
            Assert.Equal(1, q.save_default_Units(names, new ArrayList { "psi", "F" }, new ArrayList { 0, 1 }, 2, 0));
            // After this save, "Temperature" has unit "C" with 2 decimals, and the settings are
            // (1, 1).
            Assert.Equal(1, q.save_default_Units(names, new ArrayList { "bar", "C" }, new ArrayList { "1", "2" }, 1, 1));

            Assert.Equal(new object[] { "bar", "C" }, Col(q.read_default_Units(), "fld_Default_Units"));
            Assert.Equal(2.0, q.get_Decimal_Value("C"));
            // A unit that was never saved gives 0.0.
            Assert.Equal(0.0, q.get_Decimal_Value("K"));
            Assert.Equal(new object[] { 1, 1 }, Rows(q.readUnit_values())[0]);
            // conversion_settings replaces the settings row: (1, 1) becomes (2, 0), and there is
            // still one row.
            Assert.Equal(1, q.conversion_settings(2, 0));
            Assert.Equal(new object[] { 2, 0 }, Rows(q.readUnit_values())[0]);
            Assert.Single(Rows(q.readUnit_values()));
        }

        /// <summary>
        /// The figures come from the fixed values that AddMold and AddMachine write.
        /// </summary>
        [Fact]
        public void units_and_limits_of_the_mold_and_machine_for_a_process_sheet()
        {
            var q = Connect();
            AddMold(q, "M-100", 4);
            int press = AddMachine(q, "P-1");
            q.Insert_Mold_Parts("Lid", "1", 4, "1", 1, 1, 1, 1, 1, 1, 1, 2, 2, "M-100");
            Assert.Equal("s", q.get_cycle_time_unit("M-100"));
            // An unknown mold gives null for the cycle time unit.
            Assert.Null(q.get_cycle_time_unit("M-999"));
            Assert.Equal(new object[] { "bar", "mm/s", "C" }, Rows(q.get_units("P-1"))[0]);
            Assert.Equal(new object[] { 200.0, 140.0, 300.0 }, Rows(q.chk_Compatibility("P-1"))[0]);
            Assert.Equal(new object[] { 40.0, "mm", 10.0 }, Rows(q.read_ScrewDia_IntRatio_ObtCushion("P-1"))[0]);
            Assert.Equal(new object[] { 40.0, 10.0, "mm" }, Rows(q.readScrewDiameter_IntensificationRatio("P-1"))[0]);
            // The material key comes back as the text it is stored as, "4".
            Assert.Equal("4", q.get_MaterialID("M-100"));
            Assert.Equal(1, q.is_uniqueParts("M-100"));
            Assert.Equal(new object[] { "Lid" }, Col(q.readMold_Part_Details("M-100"), "fld_Part_Desc"));
            Assert.Equal("M-100", q.get_MoldNumberByID(q.GetMoldID("M-100")));
            // No process sheet uses the machine yet, so there are no rows.
            Assert.Empty(Rows(q.Check_Machine_Exists_For_Process_Sheet(press)));
        }

        /// <summary>
        /// With no unit names nothing is saved, the return is 0 and no settings row is written.
        /// </summary>
        [Fact]
        public void empty_unit_list_saves_no_settings()
        {
            var q = Connect();
            Assert.Equal(0, q.save_default_Units(new ArrayList(), new ArrayList(), new ArrayList(), 1, 1));
            Assert.Empty(Rows(q.readUnit_values()));
        }

        /// <summary>
        /// A mold's guide holds two byte arrays. readMoldSpecific_TroubleShoot reads the first and
        /// readMoldSpecific_TroubleShootProcess the second. Both reads give null when nothing is
        /// saved.
        /// </summary>
        [Fact]
        public void troubleshooting_guides_per_mold_and_general()
        {
            var q = Connect();
            Assert.Null(q.readGeneral_TroubleShoot());
            Assert.Null(q.readMoldSpecific_TroubleShoot(3));
            q.saveMoldSpecific_TroubleShoot(new byte[] { 1, 2 }, new byte[] { 3 }, 3);
            q.saveMoldSpecific_TroubleShoot(new byte[] { 9 }, new byte[] { 8, 7 }, 4);
            q.saveGeneral_TroubleShoot(new byte[] { 5, 6, 7 });

            Assert.Equal(new byte[] { 1, 2 }, q.readMoldSpecific_TroubleShoot(3));
            Assert.Equal(new byte[] { 8, 7 }, q.readMoldSpecific_TroubleShootProcess(4));
            Assert.Equal(new byte[] { 5, 6, 7 }, q.readGeneral_TroubleShoot());

            // Deletes only mold 3's guide. Mold 4's guide stays readable.
            q.deleteMoldSpecific_TroubleShoot(3);
            q.deleteGeneral_TroubleShoot();
            Assert.Null(q.readMoldSpecific_TroubleShoot(3));
            Assert.Equal(new byte[] { 9 }, q.readMoldSpecific_TroubleShoot(4));
            Assert.Null(q.readGeneral_TroubleShoot());
        }
    }

    [Collection("Nautilus.ini")]
    public class QueryModuleSqlProcessSheetTests : QueryModuleSqlCase
    {
        // A plastic process sheet as the caller lists it (51 slots, see insert_IntoProcessSheet): values
        // 1..18 are 10, 11, ..., 27 and their units "u1".."u18".
        static ArrayList Sheet(string number, string machine, string mold)
        {
            // Slot 0 holds the sheet number.
            var data = new ArrayList { number };
            // Slots 1..18 hold 10.0..27.0. Slot 1 is the shot size (10.0) and slot 3 the obtained
            // cushion (12.0).
            for (int i = 1; i <= 18; i++) data.Add(9.0 + i);
            // Slots 19..36 hold "u1".."u18". Slot 21's "u3" is the cushion unit and slot 36's
            // "u18" the cooling time unit.
            for (int i = 1; i <= 18; i++) data.Add("u" + i);
            // Slots 37..50: cycle time, its unit, machine number, mold number, user, notes, date,
            // three values, their units and the modified date. Slot 45 is the A-side mold
            // temperature, and its "NaN" is stored as NULL.
            data.AddRange(new object[] { 32.5, "s", machine, mold, "ann", "first run", "2026-03-04", 55.0, "NaN", 45.0, "g", "C", "C", "2026-03-05" });
            return data;
        }

        /// <summary>
        /// Runs on the table that ConnectWithVps creates, because a sheet delete also clears visual
        /// sheet rows.
        /// </summary>
        [Fact]
        public void process_sheet_is_saved_read_and_deleted()
        {
            var q = ConnectWithVps();
            int mold = AddMold(q, "M-100", 1);
            int press = AddMachine(q, "P-1");
            Assert.Equal(1, q.insert_IntoProcessSheet(Sheet("PS-1", "P-1", "M-100")));
            // The sheet id is looked up by sheet number and mold number.
            int id = q.get_processSheetIdFrom_Mold("PS-1", "M-100");

            Assert.Equal(id, q.GetLastRecordNumOfPPS());
            Assert.Equal(id, q.get_ProcessSheetId("PS-1"));
            Assert.Equal("P-1", q.readMachineno_forProcessSheet("PS-1", "M-100"));
            Assert.Equal("M-100", q.get_MoldNumber("PS-1"));
            Assert.Equal(press, q.Get_MachineNumber("PS-1", "M-100"));
            Assert.Equal(press, q.GetMachineID(mold, id));
            Assert.Equal(press, q.Get_Machine_id_from_Process_Sheet(id));
            // GetMaxRowOrder gives the next row order: 2 after the one sheet saved, and 1 when no
            // sheet remains.
            Assert.Equal(2, q.GetMaxRowOrder());
            var sheet = Rows(Sql(q, "SELECT fld_Shot_Size, fld_Cooling_Time_Unit, fld_Cycle_Time, fld_User, fld_Notes, fld_moldTemp_Aside, fld_moldTemp_Bside FROM tbl_Process_Sheet").ExecuteReader());
            Assert.Equal(new object[] { 10.0, "u18", 32.5, "ann", "first run", DBNull.Value, 45.0 }, sheet[0]);
            Assert.Equal(new object[] { 12.0 }, Col(q.readProcessSheet("M-100"), "fld_Obtained_Cushion"));
            // readData_forProcessSheet gives the machine's data, here the screw diameter of 40
            // that AddMachine wrote.
            Assert.Equal(new object[] { 40.0 }, Col(q.readData_forProcessSheet("PS-1", id), "fldScrewDiameter"));
            Assert.Equal(new object[] { "u3" }, Col(q.readUnits_forProcessSheet("PS-1"), "fld_Obtained_Cushion_Unit"));
            Assert.Equal(new object[] { "P-1" }, Col(q.select_PlasticProcessSheet("M-100"), "fldMachineNumber"));
            Assert.Equal(new object[] { 45.0 }, Col(q.read_DataFromProcessSheet("PS-1", "M-100"), "fld_moldTemp_Bside"));
            Assert.Equal(12.0, q.disp_obt_cush("PS-1"));

            // A delete that succeeds returns 2, and both the sheet row and its mold index row are
            // gone afterwards.
            Assert.Equal(2, q.delete_DataFrom_Process_sheet("PS-1", id));
            // The delete closed the connection; the next sheet's row order opens it again.
            Assert.Equal(1, q.GetMaxRowOrder());
            Assert.Equal(0, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Process_Sheet")));
            Assert.Equal(0, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Process_Sheet_Mold_Index")));
        }

        /// <summary>
        /// The same sheet number on the same mold returns 0 and writes nothing, while the same
        /// number on another mold is saved.
        /// </summary>
        [Fact]
        public void sheet_number_is_saved_once_per_mold()
        {
            var q = ConnectWithVps();
            AddMold(q, "M-100", 1);
            AddMold(q, "M-200", 1);
            AddMachine(q, "P-1");
            Assert.Equal(1, q.insert_IntoProcessSheet(Sheet("PS-1", "P-1", "M-100")));
            Assert.Equal(0, q.insert_IntoProcessSheet(Sheet("PS-1", "P-1", "M-100")));
            Assert.Equal(1, q.insert_IntoProcessSheet(Sheet("PS-1", "P-1", "M-200")));
            Assert.Equal(2, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Process_Sheet")));
            // Each saved sheet gets the next row order, so the index holds 1 and 2.
            Assert.Equal(new object[] { 1, 2 }, Col(Sql(q, "SELECT fld_Row_Order FROM tbl_Process_Sheet_Mold_Index").ExecuteReader(), "fld_Row_Order"));
        }

        [Fact]
        public void process_sheet_update_renumbers_and_moves_to_another_machine()
        {
            var q = ConnectWithVps();
            AddMold(q, "M-100", 1);
            AddMachine(q, "P-1");
            int p2 = AddMachine(q, "P-2");
            q.insert_IntoProcessSheet(Sheet("PS-1", "P-1", "M-100"));
            q.insert_IntoProcessSheet(Sheet("PS-2", "P-1", "M-100"));
            var data = Sheet("PS-3", "P-2", "M-100");
            // Slot 1 is the shot size, so this sets it to 99.0.
            data[1] = 99.0;
            // Slot 51 names the sheet to update, PS-1. Slot 0's "PS-3" becomes its new number and
            // slot 39's "P-2" its new machine.
            data.Add("PS-1");

            Assert.Equal(1, q.update_ProcessSheet(data, true));
            // Renaming PS-2 to PS-3, which PS-1 now holds, returns 0 and changes nothing.
            data[51] = "PS-2";
            Assert.Equal(0, q.update_ProcessSheet(data, true));

            Assert.Equal(new object[] { 99.0 }, Col(q.readData_forAllMachines("PS-3"), "fld_Shot_Size"));
            Assert.Equal("P-2", q.readMachineno_forProcessSheet("PS-3", "M-100"));
            // The test expects only P-1, the machine the sheet no longer uses.
            Assert.Equal(new object[] { "P-1" }, Col(q.select_All_Machines("PS-3", "M-100"), "fldMachineNumber"));
            Assert.Empty(Rows(q.readData_forAllMachines("PS-1")));
        }

        /// <summary>
        /// delete_DataFrom_Process_sheet_Table returns 2 but leaves its deletes inside a
        /// transaction. The rows go only when Commit_Transaction runs.
        /// </summary>
        [Fact]
        public void delete_of_a_sheet_table_row_waits_for_the_commit()
        {
            var q = ConnectWithVps();
            AddMold(q, "M-100", 1);
            AddMachine(q, "P-1");
            q.insert_IntoProcessSheet(Sheet("PS-1", "P-1", "M-100"));
            Assert.Equal(2, q.delete_DataFrom_Process_sheet_Table("PS-1", "M-100"));
            q.Commit_Transaction();
            Assert.Equal(0, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Process_Sheet_Mold_Index")));
            // An unknown sheet number and id delete nothing and give 0.
            Assert.Equal(0, q.delete_DataFrom_Process_sheet("PS-9", 7));
        }

        [Fact]
        public void failed_sheet_delete_is_rolled_back_and_reports_nothing_deleted()
        {
            var q = ConnectWithVps();
            AddMold(q, "M-100", 1);
            AddMachine(q, "P-1");
            q.insert_IntoProcessSheet(Sheet("PS-1", "P-1", "M-100"));
            int id = q.get_processSheetIdFrom_Mold("PS-1", "M-100");
            // The visual sheet delete fails once its table is gone, after the sheet row was deleted.
            Sql(q, "DROP TABLE tblVisualProcessSheet").ExecuteNonQuery();
            // The rollback restores the deleted sheet row, so the count stays 1 and the return is
            // 0.
            Assert.Equal(0, q.delete_DataFrom_Process_sheet("PS-1", id));
            Assert.Equal(1, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Process_Sheet")));
        }

        [Fact]
        public void extended_process_sheet_is_saved_and_updated()
        {
            var q = ConnectWithVps();
            AddMold(q, "M-100", 1);
            AddMachine(q, "P-1");
            int p2 = AddMachine(q, "P-2");
            // 93 slots: as Sheet up to the units, then machine, mold, date, three values, their units,
            // modified date and 44 further values (49..92 hold 149..192).
            var data = Sheet("PS-1", "P-1", "M-100").GetRange(0, 39);
            data.AddRange(new object[] { "P-1", "M-100", "2026-03-04", 55.0, 65.0, 45.0, "g", "C", "C", "2026-03-05" });
            // Slot k holds 100 + k, so slot 73 is the nozzle (173), slot 74 is H1 (174) and slot
            // 92 is the third mold temperature note (192).
            for (int i = 49; i <= 92; i++) data.Add(100.0 + i);
            Assert.Equal(1, q.insert_IntoVisualProcessSheet(data));
            // The same number on the same mold again returns 0.
            Assert.Equal(0, q.insert_IntoVisualProcessSheet(data));

            var saved = Rows(Sql(q, "SELECT fld_User, fld_Notes, fld_moldTemp_Aside, fld_Nozzle, fld_H1, fld_MoldTemp_Notes_3 FROM tbl_Process_Sheet").ExecuteReader());
            Assert.Equal(new object[] { "P-1", "M-100", 65.0, 173.0, 174.0, 192.0 }, saved[0]);
            Assert.Equal("P-1", q.readMachineno_forProcessSheet("PS-1", "M-100"));

            // 96 slots for the update: the plastic sheet's 51, the current number, then the 44 values.
            var update = Sheet("PS-2", "P-2", "M-100");
            update.Add("PS-1");
            // Slot k holds 200 + k, so the nozzle at slot 76 is 276 and the third note at 95 is
            // 295. Slot 77 is "NaN", which leaves H1 NULL.
            for (int i = 52; i <= 95; i++) update.Add(i == 77 ? (object)"NaN" : 200.0 + i);
            Assert.Equal(1, q.update_VisualProcessSheet(update, true));
            var updated = Rows(Sql(q, "SELECT fld_Number, fld_User, fld_Nozzle, fld_H1, fld_MoldTemp_Notes_3 FROM tbl_Process_Sheet").ExecuteReader());
            // The sheet keeps user "ann" from slot 41 and takes the new number from slot 0.
            Assert.Equal(new object[] { "PS-2", "ann", 276.0, DBNull.Value, 295.0 }, updated[0]);
            Assert.Equal(p2, q.Get_MachineNumber("PS-2", "M-100"));
        }

        // Creates tblVisualProcessSheet as the start-up does (the creator reads Nautilus.ini itself).
        Queries ConnectWithVps()
        {
            // Connect has already deleted the ini, so it is written again before the table creator
            // runs.
            var q = Connect();
            WriteIni("127.0.0.1," + Port);
            try { q.tblVisualProcessSheet_SQL(); }
            finally { DeleteIni(); }
            return q;
        }

        /// <summary>
        /// Process sheets and visual sheets share one run of ids and one row order in the mold
        /// index.
        /// </summary>
        [Fact]
        public void visual_process_sheet_is_saved_read_moved_and_deleted()
        {
            var q = ConnectWithVps();
            int mold = AddMold(q, "M-100", 1);
            int p1 = AddMachine(q, "P-1");
            int p2 = AddMachine(q, "P-2");
            q.insert_IntoProcessSheet(Sheet("PS-1", "P-1", "M-100"));

            // The caller takes the next id after both kinds of sheet and saves sheet and link together.
            int vps = Math.Max(q.GetLastRecordNumOfVPS(), q.GetLastRecordNumOfPPS()) + 1;
            int row = q.GetMaxRowOrder();
            q.Init_Transaction();
            var add = q.AddVPSDataDetails(vps, "VPS-1", "ann", "notes", "<vps/>", 20260304, 20260305);
            add.Transaction = q.Get_Transaction();
            add.ExecuteNonQuery();
            var link = q.AddRelationOfVPSIDAndMoldID(vps, mold, p1, row);
            // The link command's Transaction property takes a SqlTransaction, so the DbTransaction
            // from Get_Transaction is cast.
            link.Transaction = (SqlTransaction)q.Get_Transaction();
            link.ExecuteNonQuery();
            q.Commit_Transaction();

            Assert.Equal(vps, q.GetLastRecordNumOfVPS());
            Assert.Equal(vps, q.getVPSId("VPS-1", "M-100"));
            Assert.Equal(vps, q.get_ProcessSheetId("VPS-1"));
            Assert.Equal("P-1", q.readMachineno_forVPS("VPS-1", "M-100"));
            // is_Number_unique gives 0 for a number already used on the mold, and XOR with 1 turns
            // that into the 1 checked.
            Assert.Equal(1, q.is_Number_unique("VPS-1", "M-100") ^ 1);
            Assert.Equal(new object[] { "<vps/>" }, Col(q.GetVPSDataDetails("VPS-1"), "fldVPSData"));
            Assert.Equal(new object[] { "ann" }, Col(q.GetVPSDataDetails(vps), "fldUser"));
            Assert.Equal(new object[] { 20260304 }, Col(q.GetVPSDataDetails("VPS-1", "M-100"), "fldSessionDate"));
            Assert.Equal(new object[] { "VPS-1" }, Col(q.readVisualProcessSheets("M-100"), "fldSessionName"));
            Assert.Equal(new object[] { "VPS-1" }, Col(q.readVisualProcessSheet(vps, "M-100"), "fldSessionName"));
            Assert.Equal(new object[] { "P-1" }, Col(q.selectConvertedPPS("M-100"), "fldMachineNumber"));
            // The link saved the row order taken before the transaction, 2.
            Assert.Equal(new object[] { 2 }, Col(q.readVPSDtails(mold), "fld_Row_Order"));
            Assert.Equal(new object[] { 40.0 }, Col(q.readDataVPS("VPS-1", vps), "fldScrewDiameter"));

            // Moves only the visual sheet to P-2. The process sheet on the same mold keeps P-1.
            Assert.Equal(1, q.UpdateMachinNumForVPS(vps, p2).ExecuteNonQuery());
            Assert.Equal("P-2", q.readMachineno_forVPS("VPS-1", "M-100"));
            Assert.Equal("P-1", q.readMachineno_forProcessSheet("PS-1", "M-100"));
            Assert.Equal(1, q.UpdateVPSDataDetails(vps, "VPS-2", "bob", "n", "<v2/>", 20260304, 20260306).ExecuteNonQuery());

            // The test expects 0 from the delete, with the visual sheet's data gone and the
            // process sheet's index row left.
            Assert.Equal(0, q.delete_DataFrom_Process_sheet("VPS-2", vps));
            Assert.Empty(Rows(q.GetVPSDataDetails(vps)));
            Assert.Equal(1, Convert.ToInt32(Scalar(q, "SELECT COUNT(*) FROM tbl_Process_Sheet_Mold_Index")));
        }

        /// <summary>
        /// The delete calls each take an id: 1 for the process sheet and its index row, 5 for the
        /// visual sheet.
        /// </summary>
        [Fact]
        public void converted_sheet_and_visual_sheet_rows_are_deleted_by_id()
        {
            var q = ConnectWithVps();
            AddMold(q, "M-100", 1);
            AddMachine(q, "P-1");
            q.insert_IntoProcessSheet(Sheet("PS-1", "P-1", "M-100"));
            // The connection is closed after the insert, and this opens it, because
            // AddVPSDataDetails' command runs here without the Sql helper.
            q.Check_Connection();
            q.AddVPSDataDetails(5, "VPS-1", "ann", "", "", 1, 1).ExecuteNonQuery();
            // The first process sheet gets id 1, which is what the id-based reads and deletes use.
            Assert.Equal(new object[] { "PS-1" }, Col(q.GetAllDataFromExistingPPSOfPPSID(1), "fld_Number"));

            q.DeleteConvertedPPS(1);
            q.DeleteVPS(5);
            q.deleteProcessSheetMoldIndex(1);

            // With every row gone, both last numbers are 0 and the next row order is 1.
            Assert.Equal(0, q.GetLastRecordNumOfPPS());
            Assert.Equal(0, q.GetLastRecordNumOfVPS());
            Assert.Equal(1, q.GetMaxRowOrder());
        }
    }
}
