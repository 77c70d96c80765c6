using System;
using System.Collections;
using System.Data.SqlClient;
using System.Threading;
using SQL_Access_Module;
using Xunit;

namespace Backend.Tests
{
    // Jobs of SQL_Access_Module (custom fields, materials, molds, machines, machine-material compatibility,
    // mold parts, users and permissions, units of measure, projects) against the SQL Server stand-in.
    // The caller sets the public static connStr before it creates the class. MultipleActiveResultSets=True is
    // set because the code keeps readers open on its one connection. Every test makes its own rows under names
    // of its own.
    // The caller's side shared by the SQL_Access_Module job tests: the stand-in fixture, the class as a caller creates
    // it, unique names, and plain SQL to set up or read back rows.
    public abstract class SqlAccessModuleCase
    {
        protected readonly SqlServerStandInFixture db;
        static int seq;

        protected SqlAccessModuleCase(SqlServerStandInFixture db) { this.db = db; }

        // The caller sets the public static connection string before it creates the class.
        protected Nautilus_SQL_Queries Q()
        {
            Nautilus_SQL_Queries.connStr = db.ConnectionString + "MultipleActiveResultSets=True;";
            return new Nautilus_SQL_Queries();
        }

        protected static string U(string s) { return s + Interlocked.Increment(ref seq) + "_" + Guid.NewGuid().ToString("N").Substring(0, 6); }

        protected object Scalar(string sql, params object[] values)
        {
            using (var c = new SqlConnection(db.ConnectionString + "MultipleActiveResultSets=True;"))
            {
                c.Open();
                var cmd = new SqlCommand(sql, c);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return sql.StartsWith("SELECT") ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery();
            }
        }

        protected int Count(string table, string where, params object[] values)
        {
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + where, values));
        }
    }

    [Collection("SqlServer")]
    public class SqlAccessModuleJobsA : SqlAccessModuleCase
    {
        public SqlAccessModuleJobsA(SqlServerStandInFixture db) : base(db) { }

        // A material, mold and machine as the caller adds them: the class's insert command, then its id.
        static int AddMaterial(Nautilus_SQL_Queries q, string id, double gravity)
        {
            q.InsertMaterialDtls(id, "PA6", "Maker", gravity, 230, 290, 260, 60, 90, 75, 80, 2, 4, 10,
                "C", "C", "C", "C", "C", "C", "C", "hr", "hr", "min").ExecuteNonQuery();
            return q.GetMaterialID(id);
        }

        static int AddMold(Nautilus_SQL_Queries q, string number, string materialIdpk)
        {
            q.InsertMoldDtls(number, materialIdpk, "Horizontal", 2, 32.5, 400, 350, 300, 1, "sec", "mm", "mm", "mm",
                null, "120", "mm").ExecuteNonQuery();
            return q.GetMoldID(number);
        }

        static int AddMachine(Nautilus_SQL_Queries q, string number, double tonnage)
        {
            q.InsertMachineDtls(number, "Engel", "Hydraulic", tonnage, 35, 150, 10.5, 2000, 200, 600, 800, 500, 550, 550, 2, 180,
                "ton", "mm", "g", "bar", "mm", "mm", "mm", "mm", "mm", "mm", "bar", 120, 300, "rpm", "mm/s", 320, "C").ExecuteNonQuery();
            return q.GetMachineID(number);
        }

        // ---------------------------------------------------------------- custom fields

        [Fact]
        public void custom_field_for_molds_is_defined_given_a_value_renamed_and_removed()
        {
            var q = Q();
            string name = U("Colour");
            Assert.False(q.Custom_Field_Exists("Mold", name));
            q.insertCustomFields_Name(name, "Mold").ExecuteNonQuery();
            int cf = q.GetCustomFieldID(name, "Mold");
            Assert.True(cf > 0);
            Assert.Equal(cf, q.GetLastCustomFieldID());
            Assert.True(q.Custom_Field_Exists("Mold", name));

            string blue = U("Blue");
            q.insertCustomFields_Mold(cf, 9101, blue).ExecuteNonQuery();
            Assert.Equal(9101, q.searchCustomFieldsMoldID_Mold(blue));
            string red = U("Red");
            q.UpdateCustomFields_Mold(cf, 9101, red).ExecuteNonQuery();
            using (var r = q.readCustomFields_MoldCustName(9101, cf))
            {
                Assert.True(r.Read());
                Assert.Equal(red, r["fldCustomFieldVal"]);
            }

            string renamed = U("Shade");
            q.updateCustomFields(cf, renamed, "Mold").ExecuteNonQuery();
            Assert.Equal(cf, q.GetCustomFieldID(renamed, "Mold"));
            q.deleteCFID(cf);
            Assert.Equal(-1, q.searchCustomFieldsMoldID_Mold(red));
            // The type is sent with a trailing space ("Mold "), which SQL Server's "=" ignores.
            q.deleteCustomFields(cf, "Mold").ExecuteNonQuery();
            Assert.Equal(-1, q.GetCustomFieldID(renamed, "Mold"));
            q.CloseConnection();
        }

        [Fact]
        public void custom_field_values_are_kept_per_material_and_machine_and_counted_per_type()
        {
            var q = Q();
            string type = U("T");
            q.insertCustomFields_Name("A", type).ExecuteNonQuery();
            q.insertCustomFields_Name("B", type).ExecuteNonQuery();
            Assert.Equal(2, q.GetCustomFieldCount(type));
            Assert.Equal(0, q.GetCustomFieldCount(U("none")));
            int a = q.GetCustomFieldID("A", type);
            Assert.Equal(-1, q.GetCustomFieldID("A", U("other")));

            string v = U("grade");
            q.insertCustomFields_Material(a, 9201, v).ExecuteNonQuery();
            q.insertCustomFields_Machine(a, 9301, v).ExecuteNonQuery();
            q.UpdateCustomFields_Machine(a, 9301, v + "x").ExecuteNonQuery();
            Assert.Equal(9201, q.searchCustomFieldsMaterialID_Material(v));
            Assert.Equal(9301, q.searchCustomFieldsMachineID_Machine(v + "%"));
            using (var r = q.readCustomFields_Machine(9301))
            {
                Assert.True(r.Read());
                Assert.Equal(v + "x", r["fldCustomFieldVal"]);
            }
            q.deleteCFMaterialDtls(9201).ExecuteNonQuery();
            q.deleteCFMachineDtls(9301).ExecuteNonQuery();
            Assert.Equal(-1, q.searchCustomFieldsMaterialID_Material(v));
            Assert.Equal(-1, q.searchCustomFieldsMachineID_Machine(v + "%"));
            q.CloseConnection();
        }

        [Fact]
        public void conditional_formatting_is_set_for_mold_and_machine_only()
        {
            var q = Q();
            Scalar("INSERT INTO tblConditionalFormating(fldConditionID) VALUES(@p0)", 1);
            string cf = U("CF");
            q.updateConditionalFormatting(cf, "Mold").ExecuteNonQuery();
            q.updateConditionalFormatting(cf + "m", "Machine").ExecuteNonQuery();
            Assert.Equal(cf, Scalar("SELECT fldMoldCFID FROM tblConditionalFormating"));
            Assert.Equal(cf + "m", Scalar("SELECT fldMachineCFID FROM tblConditionalFormating"));
            // Another type gets a command with no text and no connection.
            Assert.Throws<InvalidOperationException>(() => q.updateConditionalFormatting(cf, "Material").ExecuteNonQuery());
            q.CloseConnection();
        }

        // ---------------------------------------------------------------- materials

        [Fact]
        public void material_is_added_found_updated_and_deleted()
        {
            var q = Q();
            string id = U("PA6-");
            int pk = AddMaterial(q, id, 1.14);
            Assert.Equal(pk, q.GetMaterialID());
            Assert.True(q.FindDuplicate_Material(id));
            using (var r = q.readMaterialDtls(pk))
            {
                Assert.True(r.Read());
                Assert.Equal(id, r["fldMaterialID"]);
                Assert.Equal(260.0, r["fldAvgMeltTemp"]);
                Assert.Equal("min", r["fldMaxResidenceTimeUnit"]);
            }

            q.UpdateMaterialDtls(pk, id, "PA66", "Röhm", 1.2, 240, 300, 270, 60, 90, 75, 80, 2, 4, 12,
                "C", "C", "C", "C", "C", "C", "C", "hr", "hr", "min").ExecuteNonQuery();
            using (var r = q.readSpecificGravity(id))
            {
                Assert.True(r.Read());
                Assert.Equal(1.2, r.GetDouble(0));
                Assert.Equal(12.0, r.GetDouble(1));
            }
            // LIKE ignores the case of every letter, as under SQL Server's default collation.
            foreach (Func<SqlDataReader> search in new Func<SqlDataReader>[] { () => q.searchMaterialBaseResin("PA66"), () => q.searchMaterialManufacturer("RÖHM%") })
                using (var r = search())
                {
                    bool found = false;
                    while (r.Read()) found |= (string)r["fldMaterialID"] == id;
                    Assert.True(found);
                }

            q.deleteMaterialDtls(pk).ExecuteNonQuery();
            Assert.Equal(-1, q.GetMaterialID(id));
            Assert.False(q.FindDuplicate_Material(id));
            q.CloseConnection();
        }

        [Fact]
        public void material_search_matches_text_columns_by_pattern_and_numbers_by_value()
        {
            var q = Q();
            string id = U("ABS-");
            AddMaterial(q, id, 1.0537);
            using (var r = q.searchString_Material(id.Substring(0, id.Length - 2) + "%"))
            {
                Assert.True(r.Read());
                Assert.Equal(id, r["fldMaterialID"]);
            }
            using (var r = q.searchNumber_Material("1.0537"))
            {
                Assert.True(r.Read());
                Assert.Equal(id, r["fldMaterialID"]);
                Assert.False(r.Read());
            }
            // The numeric search parses the text: a word is no number.
            Assert.Throws<FormatException>(() => q.searchNumber_Material("abc"));
            q.CloseConnection();
        }

        // ---------------------------------------------------------------- molds

        [Fact]
        public void mold_is_added_found_updated_and_deleted()
        {
            var q = Q();
            string number = U("M-");
            int pk = AddMold(q, number, "17");
            Assert.Equal(pk, q.GetMoldID());
            Assert.True(q.FindDuplicate_Mold(number));
            using (var r = q.readMoldDtls(pk))
            {
                Assert.True(r.Read());
                Assert.Equal(number, r["fldMoldNumber"]);
                Assert.Equal(32.5, r["fldCycleTime"]);
                Assert.Equal(DBNull.Value, r["fldHotRunnerVolume"]);
                Assert.Equal("120", r["fldReqMldOpenStroke"]);
            }

            q.UpdateMoldDtls(pk, number, "17", "Vertical", 4, 30, 410, 360, 310, 0, "sec", "mm", "mm", "mm",
                "55", null, "mm").ExecuteNonQuery();
            string material = U("");
            q.UpdateMoldDtlsForMaterial("17", material).ExecuteNonQuery();
            using (var r = q.searchMoldMaterialIDPK(material))
            {
                Assert.True(r.Read());
                Assert.Equal("Vertical", r["fldMachineType"]);
                Assert.Equal(4, r["fldNumberOfBases"]);
                Assert.Equal("55", r["fldHotRunnerVolume"]);
                Assert.Equal(DBNull.Value, r["fldReqMldOpenStroke"]);
            }

            q.deleteMoldDtls(pk).ExecuteNonQuery();
            Assert.Equal(0, q.GetMoldID(number));
            Assert.False(q.FindDuplicate_Mold(number));
            q.CloseConnection();
        }

        [Fact]
        public void mold_lookups_by_number_part_and_description()
        {
            var q = Q();
            string number = U("MP-");
            int pk = AddMold(q, number, "3");
            string part = U("P"), desc = U("Cap");
            Scalar("UPDATE tblMoldDatabase SET fldPartNumber=@p0, fldPartDesc=@p1, fldCavities_Base=@p2 WHERE fldMoldIDPK=@p3", part, desc, 8, pk);

            // These look-ups send the value with a trailing space, which SQL Server's "=" ignores.
            Assert.Equal(8, q.GetCavityNumber(number));
            Assert.Equal(0, q.GetCavityNumber(U("none")));
            using (var r = q.readAllDetailsForGivenMoldNumberMoldDtls(number))
                Assert.True(r.Read() && (int)r["fldMoldIDPK"] == pk);
            using (var r = q.readMoldNumberForGivenPartNumberMoldDtls(part))
                Assert.True(r.Read() && (string)r["fldMoldNumber"] == number);
            using (var r = q.readAllDtlsForGivenPartDescMoldDtls(desc))
                Assert.True(r.Read() && (string)r["fldMoldNumber"] == number);
            // Numbers match LIKE as the text they convert to: the float cycle time 32.5 and the int 2 bases.
            foreach (string text in new[] { "32.5", "2" })
                using (var r = q.searchNumber_Mold(text))
                {
                    bool found = false;
                    while (r.Read()) found |= (string)r["fldMoldNumber"] == number;
                    Assert.True(found);
                }
            using (var r = q.searchString_Mold(number))
                Assert.True(r.Read() && (int)r["fldMoldIDPK"] == pk);
            using (var r = q.searchMoldMoldNumber(number.Substring(0, 4) + "%"))
                Assert.True(r.Read());
            q.CloseConnection();
        }

        // ---------------------------------------------------------------- machines

        [Fact]
        public void machine_is_added_found_updated_and_deleted()
        {
            var q = Q();
            string number = U("E-");
            int pk = AddMachine(q, number, 150);
            Assert.Equal(pk, q.GetMachineID());
            Assert.True(q.FindDuplicate_Machine(number));
            using (var r = q.readMachineDtls(pk))
            {
                Assert.True(r.Read());
                Assert.Equal(10.5, r["fldIntensificationRatio"]);
                Assert.Equal("C", r["fldMax_Melt_Temp_Unit"]);
            }

            q.UpdateMachineDtls(pk, number, "Arburg", "Electric", 220, 40, 180, 11, 2100, 210, 610, 810, 510, 560, 560, 1, 190,
                "ton", "mm", "g", "bar", "mm", "mm", "mm", "mm", "mm", "mm", "bar", 130, 310, "rpm", "mm/s", 330, "F").ExecuteNonQuery();
            using (var r = q.searchMachineMachineNumber(number))
            {
                Assert.True(r.Read());
                Assert.Equal("Arburg", r["fldMake"]);
                Assert.Equal(220.0, r["fldTonnage"]);
                Assert.Equal(330.0, r["fldMax_Melt_Temp"]);
                Assert.Equal("F", r["fldMax_Melt_Temp_Unit"]);
            }

            q.deleteMachineDtls(pk).ExecuteNonQuery();
            Assert.Equal(0, q.GetMachineID(number));
            Assert.False(q.FindDuplicate_Machine(number));
            q.CloseConnection();
        }

        [Fact]
        public void machine_search_by_make_type_text_and_number()
        {
            var q = Q();
            string number = U("S-");
            int pk = AddMachine(q, number, 987.25);
            Func<SqlDataReader, bool> has = r => { bool f = false; while (r.Read()) f |= (int)r["fldMachineIDPK"] == pk; r.Close(); return f; };
            Assert.True(has(q.searchMachineMake("Engel")));
            Assert.True(has(q.searchMachineType("Hydr%")));
            Assert.True(has(q.searchString_Machine(number)));
            Assert.True(has(q.searchNumber_Machine("987.25")));
            Assert.False(has(q.searchNumber_Machine("987.5")));
            Assert.True(has(q.readMachineDtls()));
            q.CloseConnection();
        }

        // ---------------------------------------------------------------- machine-material compatibility

        [Fact]
        public void machine_is_made_compatible_with_materials_and_cleared()
        {
            var q = Q();
            int machine = AddMachine(q, U("C-"), 100);
            q.insertMachine_Material(machine, 11);
            q.insertMachine_Material(machine, 12);
            Assert.True(q.CheckMaterialPresent(machine, 12));
            Assert.False(q.CheckMaterialPresent(machine, 13));
            using (var r = q.readMachine_MaterialData(machine, 11))
                Assert.True(r.Read());
            int n = 0;
            using (var r = q.readMachine_Material_MaterialData(machine))
                while (r.Read()) n++;
            Assert.Equal(2, n);

            q.deleteMachine_Material(machine).ExecuteNonQuery();
            Assert.False(q.CheckMaterialPresent(machine, 11));
            q.CloseConnection();
        }

        // ---------------------------------------------------------------- mold parts

        [Fact]
        public void mold_parts_are_added_read_updated_and_removed()
        {
            var q = Q();
            string mold = U("MP-");
            Assert.Equal("1", q.GetStartCavityNumber_Mold(mold));
            Assert.Equal(1, q.Insert_Mold_Parts("Cap", "1", 4, "1", 2.5, 1.5, 1, 0, 0, 10, 2, 0, 0, mold));
            q.Insert_Mold_Parts("Body", "2", 4, "5", 3.5, 1.5, 1, 0, 0, 12, 2, 0, 0, mold);
            Assert.Equal(2, q.Check_Parts(mold));
            Assert.Equal(2, q.is_uniqueParts(mold));
            Assert.False(q.read_Part_No("2", mold));
            Assert.True(q.read_Part_No("3", mold));
            Assert.Equal("1", q.GetStartCavityNumber_Mold(mold));
            using (var r = q.Get_Cavities_Start_Cavity(mold, "2"))
            {
                Assert.True(r.Read());
                Assert.Equal(4.0, r["fld_Num_of_Cavities"]);
                Assert.Equal(5, r["fld_Start_Cavity_Num"]);
            }

            Assert.True(q.Update_Mold_Parts(mold, "Body B", 2, 8, 5, "3.75", "1.25", 2, 1, 1));
            using (var r = q.Get_Part("2", mold))
            {
                Assert.True(r.Read());
                Assert.Equal("Body B", r["fld_Part_Desc"]);
                Assert.Equal(8.0, r["fld_Num_of_Cavities"]);
                Assert.Equal(3.75, r["fld_Part_Weight"]);
                Assert.Equal(12.0, r["fld_Part_Projected_Area"]);
            }
            int rows = 0;
            using (var r = q.Total_No_Cavities(mold)) while (r.Read()) rows++;
            using (var r = q.readMold_Part_Details(mold)) while (r.Read()) rows++;
            using (var r = q.Select_All_From_Mold_Parts(mold)) while (r.Read()) rows++;
            Assert.Equal(6, rows);

            q.Delete_Part(mold, 1);
            Assert.Equal(1, q.Check_Parts(mold));
            q.Delete_Mold_Parts(mold).ExecuteNonQuery();
            Assert.Equal(0, q.Check_Parts(mold));
            q.CloseConnection();
        }

        // ---------------------------------------------------------------- users, login and permissions

        [Fact]
        public void user_logs_in_and_reads_module_rights()
        {
            string login = U("u"), name = U("User ");
            Scalar("INSERT INTO tblusers(usertype,userlogin,Userpassword,Username) VALUES(@p0,@p1,@p2,@p3)", "Admin", login, "pw1", name);
            int user = Convert.ToInt32(Scalar("SELECT userid FROM tblusers WHERE userlogin=@p0", login));
            string module = U("Mod");
            Scalar("INSERT INTO tbl_User_Modules VALUES(@p0,@p1)", 4711, module);
            Scalar("INSERT INTO tbl_User_Module_Rights VALUES(@p0,@p1,@p2)", user, 4711, 3);

            var q = Q();
            using (var r = q.readUserLogin(login, "pw1"))
            {
                Assert.True(r.Read());
                Assert.Equal(user, r["userid"]);
                Assert.Equal("Admin", r["usertype"]);
            }
            using (var r = q.readUserLogin(login, "PW2"))
                Assert.False(r.Read());
            using (var r = q.readUsersName(name))
                Assert.True(r.Read() && (int)r["Userid"] == user);

            int mod = q.Get_Module_ID(module);
            Assert.Equal(4711, mod);
            Assert.Equal(0, q.Get_Module_ID(U("unknown")));
            using (var r = q.Read_User_Permissions(user, mod))
            {
                Assert.True(r.Read());
                Assert.Equal(3, r["fld_Rights"]);
            }
            q.CloseConnection();
        }

        // ---------------------------------------------------------------- units of measure

        [Fact]
        public void default_units_and_settings_are_saved_replacing_the_old_ones()
        {
            var q = Q();
            Assert.Equal(1, q.save_default_Units(new ArrayList { "Length", "Pressure" }, new ArrayList { "mm", "bar" },
                new ArrayList { 2, 1 }, 1, 0));
            Assert.Equal(1, q.save_default_Units(new ArrayList { "Length", "Temp" }, new ArrayList { "in", "F" },
                new ArrayList { 3, 0 }, 2, 1));
            Assert.Equal(3.0, q.get_Decimal_Value("in"));
            Assert.Equal(0.0, q.get_Decimal_Value("bar"));
            int n = 0;
            using (var r = q.read_default_Units()) while (r.Read()) n++;
            Assert.Equal(2, n);
            using (var r = q.readUnit_values())
            {
                Assert.True(r.Read());
                Assert.Equal(2, r["fld_default_um"]);
                Assert.Equal(1, r["fld_User_settings"]);
                Assert.False(r.Read());
            }
            Assert.Equal(1, q.conversion_settings(3, 0));
            Assert.Equal(1, Count("tblUOM_Settings", "1=1"));
            Assert.Equal(3, Convert.ToInt32(Scalar("SELECT fld_default_um FROM tblUOM_Settings")));

            // No new defaults: the old ones are cleared, and the old count still lets the settings be written.
            Assert.Equal(1, q.save_default_Units(new ArrayList(), new ArrayList(), new ArrayList(), 4, 0));
            Assert.Equal(0, Count("tblUOM_Defaults", "1=1"));
            Assert.Equal(4, Convert.ToInt32(Scalar("SELECT fld_default_um FROM tblUOM_Settings")));
            q.CloseConnection();
        }

        // ---------------------------------------------------------------- projects

        [Fact]
        public void project_is_added_with_its_mold_found_updated_and_deleted()
        {
            var q = Q();
            string mold = U("PM-");
            int moldPk = AddMold(q, mold, "1");
            string id = U("P-"), name = U("Alpha ");
            Assert.True(q.Check_Mold_Is_Unique_For_Project(moldPk));
            Assert.Equal(1, q.InsertProjectDtls(id, name, mold, "ACME", "Kim", "2026-03-01", "first"));

            int pk = q.Get_Project_PK_using_pro_id(id);
            Assert.True(pk > 0);
            Assert.Equal(pk, q.Get_Project_Primary_Key(name));
            Assert.True(q.is_Project_ID_Unique(id));
            Assert.True(q.is_Project_Name_Unique(name));
            Assert.Equal(pk, q.Get_Project_PKID(moldPk));
            Assert.Equal(pk, q.Get_Project_PKid_From_Mold(moldPk));
            Assert.False(q.Check_Mold_Is_Unique_For_Project(moldPk));
            using (var r = q.Get_Mold_Num_Using_Project_Id(pk))
                Assert.True(r.Read() && (int)r[0] == moldPk);
            using (var r = q.Search_Project("%" + name.Substring(1) + "%"))
                Assert.True(r.Read() && (string)r["fld_Project_id"] == id);

            q.Update_Project_Details(pk, id, name, "ACME Ltd", "Lee", "2026-04-02", "second");
            using (var r = q.Get_Project_Details(pk))
            {
                Assert.True(r.Read());
                Assert.Equal("ACME Ltd", r["fld_customer"]);
                Assert.Equal(new DateTime(2026, 4, 2), r["fld_start_date"]);
            }
            // A cleared date box stores 1900-01-01, as SQL Server does with blank text.
            q.Update_Project_Details(pk, id, name, "ACME Ltd", "Lee", "", "second");
            using (var r = q.Get_Project_Details(pk))
                Assert.True(r.Read() && new DateTime(1900, 1, 1).Equals(r["fld_start_date"]));
            bool listed = false;
            using (var r = q.Existing_Project_Details().ExecuteReader())
                while (r.Read()) listed |= (int)r["fld_project_primary_key"] == pk;
            Assert.True(listed);

            q.Delete_Project(pk);
            Assert.Equal(0, q.Get_Project_PK_using_pro_id(id));
            Assert.Equal(0, q.Get_Project_PKID(moldPk));
            q.CloseConnection();
        }

        [Fact]
        public void project_is_linked_to_its_mold_on_a_connection_without_multiple_active_result_sets()
        {
            // SQL_Access_Module's own connection string sets no MultipleActiveResultSets: one reader at a time.
            Nautilus_SQL_Queries.connStr = db.ConnectionString;
            var q = new Nautilus_SQL_Queries();
            string mold = U("PS-");
            int moldPk = AddMold(q, mold, "1");
            Assert.Equal(1, q.InsertProjectDtls(U("P-"), U("Solo "), mold, "c", "pm", "2026-01-15", ""));
            Assert.Equal(1, Count("tbl_Project_Mold_Index", "fld_Mold_id = @p0", moldPk));
            // A mold number that is not in the mold database leaves the project without a link,
            // and the connection free for the next call.
            string unlinked = U("P-");
            Assert.Equal(1, q.InsertProjectDtls(unlinked, U("Lone "), U("PX-"), "c", "pm", "2026-01-15", ""));
            Assert.True(q.Get_Project_PK_using_pro_id(unlinked) > 0);
            Assert.True(q.is_Project_ID_Unique(unlinked));
            q.CloseConnection();
        }

        [Fact]
        public void project_with_taken_id_or_name_or_bad_date_is_not_added()
        {
            var q = Q();
            string mold = U("PN-");
            AddMold(q, mold, "1");
            string id = U("P-"), name = U("Beta ");
            Assert.Equal(1, q.is_project_unique(id, name));
            Assert.Equal(1, q.InsertProjectDtls(id, name, mold, "c", "pm", "2026-01-15", ""));
            Assert.Equal(0, q.is_project_unique(id, U("x")));
            Assert.Equal(2, q.InsertProjectDtls(id, U("Other "), mold, "c", "pm", "2026-01-15", ""));
            Assert.Equal(2, q.InsertProjectDtls(U("P-"), name, mold, "c", "pm", "2026-01-15", ""));
            string other = U("P-");
            Assert.Equal(0, q.InsertProjectDtls(other, U("Gamma "), mold, "c", "pm", "not a date", ""));
            Assert.False(q.is_Project_ID_Unique(other));

            int pk = q.Get_Project_PK_using_pro_id(id);
            q.Delete_Project_Index(pk);
            Assert.Equal(0, q.Get_Project_PKid_From_Mold(q.GetMoldID(mold)));
            Assert.True(q.is_Project_Name_Unique(name));
            q.CloseConnection();
        }
    }
}
