/*
 * Runs the job methods of Nautilus_SQL_Queries against a live database through xUnit. Each test
 * makes its own molds and machines with the Mold and Machine helpers, then drives one job's save,
 * read, update and delete calls on an instance from Q(). It checks the results through the
 * returned readers, commands and counts, or through raw Scalar and Count queries. Many query
 * methods return a command that the test must run itself with ExecuteNonQuery or ExecuteReader;
 * others run at once. Readers are disposed by using blocks before the next call on the same
 * instance.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Threading;
using SQL_Access_Module;
using Xunit;

namespace Backend.Tests
{
    // Jobs of SQL_Access_Module (process sheets, mold troubleshooting, six-step study, DOE, quality control,
    // equipment qualification, water lines / mold temp map / cavity layout) against the SQL Server stand-in.
    // The caller sets the public static connStr before it creates the class, with MultipleActiveResultSets=True:
    // the code keeps readers open on its one connection, and insert/update_ProcessSheet, select_All_Machines and
    // delete_DataFrom_Process_sheet need two of their own at once. Every test makes its own molds and machines.
    [Collection("SqlServer")]
    public class SqlAccessModuleJobsB : SqlAccessModuleCase
    {
        /// <summary>
        /// Hands the collection fixture to the base case. The db field used by the connection test
        /// comes from that base.
        /// </summary>
        public SqlAccessModuleJobsB(SqlServerStandInFixture db) : base(db) { }

        /// <summary>
        /// Inserts a mold with material id "7" and cycle time unit "sec", then looks its identity
        /// up by number. Later asserts on get_MaterialID and get_cycle_time_unit rely on those two
        /// values. The lookup returns the first match, so each number passed in comes from U to
        /// keep it apart from other tests' rows.
        /// </summary>
        int Mold(string number)
        {
            Scalar("INSERT INTO tblMoldDatabase(fldMoldNumber,fldMaterialIDPK,fldCycleTimeUnit) VALUES(@p0,@p1,@p2)", number, "7", "sec");
            return Convert.ToInt32(Scalar("SELECT fldMoldIDPK FROM tblMoldDatabase WHERE fldMoldNumber=@p0", number));
        }

        /// <summary>
        /// Inserts a machine with screw diameter 35 mm, intensification ratio 10.5, max hydraulic
        /// pressure 180 and velocity unit "mm/s", then returns its identity by number. The machine
        /// lookups in the process sheet tests assert exactly these values.
        /// </summary>
        int Machine(string number)
        {
            Scalar("INSERT INTO tblMachineDatabase(fldMachineNumber,fldScrewDiameter,fldScrewDiameterUnit,fldIntensificationRatio,"
                + "fldMaxInjectionVelocity,fldMaxHydPress,fldMaxScrewRotationSpeed,fldMaxPlasticInjectionPressureUnit,"
                + "fldMaxInjectionVelocity_Unit,fldMax_Melt_Temp_Unit) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                number, 35.0, "mm", 10.5, 120.0, 180.0, 300.0, "bar", "mm/s", "C");
            return Convert.ToInt32(Scalar("SELECT fldMachineIDPK FROM tblMachineDatabase WHERE fldMachineNumber=@p0", number));
        }


        // Process sheet list as the update/insert read it: 0 number, 1-18 readings, 19-36 units, 37/38 cycle
        // time and unit, 39 machine, 40 mold, 41 user, 42 notes, 43 date, 44-46 readings, 47-49 units,
        // 50 modified date, 51 old number. Reading i is i + 0.5 (so cushion, item 3, is 3.5).
        static ArrayList Sheet(string number, string machine, string mold, double shot, string oldNumber)
        {
            var d = new ArrayList { number };
            // Index 1 is the shot size, taken from the argument. Every other reading is i + 0.5:
            // index 2 (transfer position) is 2.5 and index 3 (cushion) is 3.5.
            for (int i = 1; i <= 18; i++) d.Add(i == 1 ? shot : i + 0.5);
            // Units are the text "u" plus their index, so the shot size unit reads back as "u19"
            // and the cooling time unit as "u36".
            for (int i = 19; i <= 36; i++) d.Add("u" + i);
            // These fifteen values fill indexes 37 to 51, giving 52 items. When oldNumber is null
            // the sheet's own number is used, so a plain insert names itself as its old number.
            d.AddRange(new object[] { 30.0, "sec", machine, mold, "ann", "first shots", new DateTime(2026, 3, 4),
                12.25, 40.0, 45.0, "g", "C", "C", new DateTime(2026, 3, 5), oldNumber ?? number });
            return d;
        }

        // ---- process sheets ----

        [Fact]
        public void Process_sheet_saved_for_mold_and_machine_is_read_back()
        {
            // The mold and machine are inserted by number before the sheet, which refers to them
            // by these numbers at indexes 39 and 40.
            string mold = U("M"), machine = U("X"), no = U("PS");
            Mold(mold); Machine(machine);
            var q = Q();
            // The insert returns 1 when the sheet is stored.
            Assert.Equal(1, q.insert_IntoProcessSheet(Sheet(no, machine, mold, 45.5, null)));
            // The reader joins in the machine number. The final Read proves that a number and mold
            // pair yields exactly one row.
            using (var r = q.read_DataFromProcessSheet(no, mold))
            {
                Assert.True(r.Read());
                Assert.Equal(45.5, Convert.ToDouble(r["fld_Shot_Size"]));
                Assert.Equal("u19", r["fld_Shot_Size_Unit"]);
                Assert.Equal(machine, r["fldMachineNumber"]);
                Assert.False(r.Read());
            }
            Assert.Equal(machine, q.readMachineno_forProcessSheet(no));
            Assert.Equal(mold, q.get_MoldNumber(no));
            // Cushion is index 3 of the list, so 3 + 0.5 = 3.5.
            Assert.Equal(3.5, q.disp_obt_cush(no));
            // A blank cushion ("NaN") is stored as NULL and shows as 0.
            string blank = U("PS");
            var sheet = Sheet(blank, machine, mold, 45.5, null);
            // Here the string "NaN" takes the place of the cushion, rather than double.NaN.
            sheet[3] = "NaN";
            Assert.Equal(1, q.insert_IntoProcessSheet(sheet));
            Assert.Equal(0, q.disp_obt_cush(blank));
            // Column 0 is the sheet number and column 1 the machine number. The first row is
            // expected to be the first sheet, not the blank-cushion one.
            using (var r = q.select_PlasticProcessSheet(mold))
            {
                Assert.True(r.Read());
                Assert.Equal(no, r.GetString(0));
                Assert.Equal(machine, r.GetString(1));
            }
        }

        [Fact]
        public void Process_sheets_of_a_mold_are_listed_last_modified_first_and_read_by_number()
        {
            // Both sheets share one mold and machine. Their order in the list comes only from the
            // modified date at index 50.
            string mold = U("M"), machine = U("X"), older = U("PS"), newer = U("PS");
            Mold(mold); Machine(machine);
            var q = Q();
            // The newer sheet is inserted first, so the descending list cannot match insert order
            // by chance.
            var sheet = Sheet(newer, machine, mold, 46.5, null);
            sheet[50] = new DateTime(2026, 3, 5);
            q.insert_IntoProcessSheet(sheet);
            sheet = Sheet(older, machine, mold, 45.5, null);
            sheet[50] = new DateTime(2025, 12, 1);
            q.insert_IntoProcessSheet(sheet);
            // The newer modified date is listed first, although that sheet was inserted before the
            // other one.
            using (var r = q.readProcessSheet_by_DESC(mold))
            {
                r.Read(); Assert.Equal(newer, r["fld_Number"]);
                r.Read(); Assert.Equal(older, r["fld_Number"]);
            }
            // The screw diameter of 35 comes from the machine row linked to the sheet.
            using (var r = q.readData_forProcessSheet(older)) { r.Read(); Assert.Equal(35.0, Convert.ToDouble(r["fldScrewDiameter"])); }
            using (var r = q.readData_forAllMachines(older)) { r.Read(); Assert.Equal(45.5, Convert.ToDouble(r["fld_Shot_Size"])); }
            // Index 36 of the list is the cooling time unit, hence "u36".
            using (var r = q.readUnits_forProcessSheet(newer)) { r.Read(); Assert.Equal("u36", r["fld_Cooling_Time_Unit"]); }
            // The list covers every machine in the shared table, so the loop only checks that this
            // test's machine is among them.
            using (var r = q.readMachineId())
            {
                bool listed = false;
                while (r.Read()) listed |= machine.Equals(r["fldMachineNumber"]);
                Assert.True(listed);
            }
        }

        [Fact]
        public void Process_sheet_number_is_unique_per_mold_only_and_NaN_reading_is_stored_as_NULL()
        {
            string moldA = U("M"), moldB = U("M"), machine = U("X"), no = U("PS");
            Mold(moldA); Mold(moldB); Machine(machine);
            var q = Q();
            var sheet = Sheet(no, machine, moldA, 45.5, null);
            // Index 2 is the transfer position. A double NaN there is expected to come back as
            // NULL, checked below.
            sheet[2] = double.NaN;
            Assert.Equal(1, q.insert_IntoProcessSheet(sheet));
            // The check returns 0 once the number exists on that mold.
            Assert.Equal(0, q.is_Number_unique(no, moldA));
            // The same number on the same mold is refused and the insert returns 0.
            Assert.Equal(0, q.insert_IntoProcessSheet(Sheet(no, machine, moldA, 50.5, null)));
            // The same number on a different mold is accepted.
            Assert.Equal(1, q.insert_IntoProcessSheet(Sheet(no, machine, moldB, 50.5, null)));
            Assert.Equal(2, Count("tbl_Process_Sheet", "fld_Number=@p0", no));
            // Each index row takes the next row order of the whole index.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT MAX(fld_Row_Order) - MIN(fld_Row_Order) FROM tbl_Process_Sheet_Mold_Index i, tbl_Process_Sheet s "
                + "WHERE s.fld_Id = i.fld_Process_Sheet_Id AND s.fld_Number = @p0", no)));
            // Reading by number and mold picks mold A's sheet, the one with shot 45.5, not mold
            // B's.
            using (var r = q.read_DataFromProcessSheet(no, moldA))
            {
                Assert.True(r.Read());
                Assert.Equal(45.5, Convert.ToDouble(r["fld_Shot_Size"]));
                Assert.True(r.IsDBNull(r.GetOrdinal("fld_Transfer_Position")));
            }
            using (var r = q.read_DataFromProcessSheet(no, moldB)) { r.Read(); Assert.Equal(50.5, Convert.ToDouble(r["fld_Shot_Size"])); }
        }

        [Fact]
        public void Process_sheet_update_renames_it_and_relinks_its_machine()
        {
            string mold = U("M"), m1 = U("X"), m2 = U("X"), no = U("PS"), renamed = U("PS");
            Mold(mold); Machine(m1); Machine(m2);
            var q = Q();
            q.insert_IntoProcessSheet(Sheet(no, m1, mold, 45.5, null));
            // Index 51 carries the old number, which selects the sheet to change. The new number,
            // machine m2 and shot 47.5 replace the stored ones.
            Assert.Equal(1, q.update_ProcessSheet(Sheet(renamed, m2, mold, 47.5, no), true));
            using (var r = q.read_DataFromProcessSheet(renamed, mold))
            {
                Assert.True(r.Read());
                Assert.Equal(47.5, Convert.ToDouble(r["fld_Shot_Size"]));
                Assert.Equal(m2, r["fldMachineNumber"]);
            }
            // A number no longer held by any sheet yields id 0.
            Assert.Equal(0, q.get_ProcessSheetId(no));
        }

        [Fact]
        public void Process_sheet_update_to_a_number_taken_on_that_mold_returns_0_and_changes_nothing()
        {
            string mold = U("M"), machine = U("X"), a = U("PS"), b = U("PS");
            Mold(mold); Machine(machine);
            var q = Q();
            q.insert_IntoProcessSheet(Sheet(a, machine, mold, 45.5, null));
            q.insert_IntoProcessSheet(Sheet(b, machine, mold, 46.5, null));
            // Renaming b to a, which mold already holds, returns 0.
            Assert.Equal(0, q.update_ProcessSheet(Sheet(a, machine, mold, 99.5, b), true));
            // Sheet b keeps its original shot of 46.5, so the failed update wrote nothing.
            Assert.Equal(46.5, Convert.ToDouble(Scalar("SELECT fld_Shot_Size FROM tbl_Process_Sheet WHERE fld_Number=@p0", b)));
        }

        [Fact]
        public void Process_sheet_update_relinks_the_machine_of_that_molds_sheet_only()
        {
            // The same sheet number on two molds: changing the machine of mold B's sheet leaves mold A's alone.
            string moldA = U("M"), moldB = U("M"), m1 = U("X"), m2 = U("X"), no = U("PS");
            Mold(moldA); Mold(moldB); Machine(m1); Machine(m2);
            var q = Q();
            q.insert_IntoProcessSheet(Sheet(no, m1, moldA, 45.5, null));
            q.insert_IntoProcessSheet(Sheet(no, m1, moldB, 45.5, null));
            // Old and new numbers are equal here, and the flag is false. Only the machine changes.
            Assert.Equal(1, q.update_ProcessSheet(Sheet(no, m2, moldB, 45.5, no), false));
            using (var r = q.read_DataFromProcessSheet(no, moldA)) { r.Read(); Assert.Equal(m1, r["fldMachineNumber"]); }
            using (var r = q.read_DataFromProcessSheet(no, moldB)) { r.Read(); Assert.Equal(m2, r["fldMachineNumber"]); }
        }

        [Fact]
        public void Process_sheet_delete_removes_sheet_and_index_row_and_unknown_number_deletes_nothing()
        {
            string mold = U("M"), machine = U("X"), no = U("PS");
            Mold(mold); int machineId = Machine(machine);
            var q = Q();
            q.insert_IntoProcessSheet(Sheet(no, machine, mold, 45.5, null));
            // The sheet id is read before the delete so the machine lookup can be tried on it
            // again afterwards.
            int id = q.get_ProcessSheetId(no);
            Assert.Equal(machineId, q.Get_Machine_id_from_Process_Sheet(id));
            // The count of 2 covers the sheet row and its mold index row.
            Assert.Equal(2, q.delete_DataFrom_Process_sheet(no));
            // A second delete of the same number finds nothing and returns 0.
            Assert.Equal(0, q.delete_DataFrom_Process_sheet(no));
            // After the delete, the machine lookup by the old sheet id returns 0.
            Assert.Equal(0, q.Get_Machine_id_from_Process_Sheet(id));
            using (var r = q.readProcessSheet(mold)) Assert.False(r.Read());
        }

        [Fact]
        public void Process_sheet_machine_lookups_give_screw_limits_units_and_other_machines()
        {
            string mold = U("M"), machine = U("X"), other = U("X"), no = U("PS");
            Mold(mold); int machineId = Machine(machine); Machine(other);
            var q = Q();
            q.insert_IntoProcessSheet(Sheet(no, machine, mold, 45.5, null));
            // The value returned here is compared with the machine's identity, not its number
            // text.
            Assert.Equal(machineId, q.Get_MachineNumber(no));
            // The list holds the other machines by number and leaves out the one linked to the
            // sheet.
            using (var r = q.select_All_Machines(no))
            {
                var names = new System.Collections.Generic.List<string>();
                while (r.Read()) names.Add(r.GetString(0));
                Assert.Contains(other, names);
                Assert.DoesNotContain(machine, names);
            }
            using (var r = q.readScrewDiameter_IntensificationRatio(machine))
            {
                r.Read();
                // Column order here is screw diameter, intensification ratio, then diameter unit.
                Assert.Equal(new object[] { 35.0, 10.5, "mm" }, new[] { Convert.ToDouble(r[0]), Convert.ToDouble(r[1]), r[2] });
            }
            using (var r = q.read_ScrewDia_IntRatio_ObtCushion(machine))
            {
                r.Read();
                // This reader has a different column order: diameter, unit, then ratio.
                Assert.Equal(new object[] { 35.0, "mm", 10.5 }, new[] { Convert.ToDouble(r[0]), r[1], Convert.ToDouble(r[2]) });
            }
            // 180 is the max hydraulic pressure given by the Machine helper.
            using (var r = q.chk_Compatibility(machine)) { r.Read(); Assert.Equal(180.0, Convert.ToDouble(r["fldMaxHydPress"])); }
            // Column 1 holds the "mm/s" velocity unit from the Machine helper.
            using (var r = q.get_units(machine)) { r.Read(); Assert.Equal("mm/s", r.GetString(1)); }
            using (var r = q.Check_Machine_Exists_For_Process_Sheet(machineId)) Assert.True(r.Read());
            Assert.Equal("sec", q.get_cycle_time_unit(mold));
            Assert.Equal("7", q.get_MaterialID(mold));
            // The count is compared with a raw COUNT over the whole table, because other tests add
            // machines too.
            Assert.Equal(Convert.ToInt32(Scalar("SELECT COUNT(fldMachineNumber) FROM tblMachineDatabase")), q.Count_Machine_numbers());
            // Unknown numbers give 0 from the id lookup and null from the cycle time unit lookup.
            Assert.Equal(0, q.get_MachineId(U("none")));
            Assert.Null(q.get_cycle_time_unit(U("none")));
        }

        // ---- mold-specific troubleshooting ----

        [Fact]
        public void Mold_troubleshooting_is_saved_read_and_deleted_per_mold()
        {
            int mold = Mold(U("M"));
            var q = Q();
            // The read returns null before anything is saved for the mold.
            Assert.Null(q.readMoldSpecific_TroubleShoot(mold));
            // The first blob is read back by readMoldSpecific_TroubleShoot and the second by
            // readMoldSpecific_TroubleShootProcess.
            q.saveMoldSpecific_TroubleShoot(new byte[] { 1, 2, 3 }, new byte[0], mold);
            Assert.Equal(new byte[] { 1, 2, 3 }, q.readMoldSpecific_TroubleShoot(mold));
            // An empty array comes back as an empty array, not null.
            Assert.Equal(new byte[0], q.readMoldSpecific_TroubleShootProcess(mold));
            q.deleteMoldSpecific_TroubleShoot(mold);
            // After the delete the second read also returns null.
            Assert.Null(q.readMoldSpecific_TroubleShootProcess(mold));
        }

        // ---- six-step process study ----

        int NewStudy(Nautilus_SQL_Queries q, int mold, string name, DateTime day, DateTime modified)
        {
            // The next study id is one above the current maximum, so the index row must be saved
            // before the next call to this helper.
            int id = q.GetMax6StepProcessStudyId() + 1;
            // The save returns a command, which is run here. The arguments are id, mold, session
            // date, name and modified date.
            q.save6StepProcessIndex(id, mold, day, name, modified).ExecuteNonQuery();
            return id;
        }

        [Fact]
        public void Six_step_sessions_of_a_mold_are_saved_found_and_deleted()
        {
            int mold = Mold(U("M")), other = Mold(U("M"));
            var q = Q();
            int first = NewStudy(q, mold, "D1_SHOT_DAY_001", new DateTime(2026, 3, 4), new DateTime(2026, 3, 4));
            int second = NewStudy(q, mold, "D1_SHOT_DAY_002", new DateTime(2026, 3, 4), new DateTime(2026, 3, 6));
            // Each study takes the maximum plus one, so two back-to-back studies get consecutive
            // ids.
            Assert.Equal(second, first + 1);
            Assert.True(q.CheckSessionNamePresent("D1_SHOT_DAY_001", mold));
            // Session names are checked per mold, so the same name on another mold is not found.
            Assert.False(q.CheckSessionNamePresent("D1_SHOT_DAY_001", other));
            Assert.Equal(second, q.Get6StepProcessStudyId(mold, "D1_SHOT_DAY_002"));
            // Looking up a name under the wrong mold gives 0.
            Assert.Equal(0, q.Get6StepProcessStudyId(other, "D1_SHOT_DAY_002"));
            // The time of day on the query date does not stop the match. The first row is expected
            // to be the second session.
            using (var r = q.GetCountSessionNo6StepProcessStudy(new DateTime(2026, 3, 4, 17, 30, 0), mold))
            {
                r.Read();
                Assert.Equal("D1_SHOT_DAY_002", r["sessionName"]);
            }
            using (var r = q.Get6StepProcessStudy_Date(mold, "D1_SHOT_DAY_001"))
            {
                r.Read();
                // The session date comes back as the date passed in, with no time.
                Assert.Equal(new DateTime(2026, 3, 4), Convert.ToDateTime(r["fldSessionDate"]));
            }
            // The study with the later modified date is listed first.
            using (var r = q.read6StepProcess_by_DESC(mold)) { r.Read(); Assert.Equal(second, r["fld6StepProcessStudyId"]); }
            // The overload that returns a command lists both sessions of the mold and nothing
            // else.
            using (var r = q.Get6StepProcessStudyId(mold).ExecuteReader()) { Assert.True(r.Read()); Assert.True(r.Read()); Assert.False(r.Read()); }
            q.delete6StepProcessIndex(first).ExecuteNonQuery();
            // After the first study's index row is deleted, only the second remains for the mold.
            using (var r = q.read6StepProcess(mold)) { r.Read(); Assert.Equal(second, r["fld6StepProcessStudyId"]); Assert.False(r.Read()); }
        }

        [Fact]
        public void Six_step_viscosity_curve_points_are_saved_with_NaN_as_NULL_and_deleted()
        {
            var q = Q();
            int id = NewStudy(q, Mold(U("M")), "V", DateTime.Today, DateTime.Today);
            // Both points are saved under the same study. Each save returns a command that the
            // test runs.
            q.save6Step_ViscocityCurve(id, "c", 50, 1.5, 100, 2.25, 0.5, "mm/s", 10, "bar").ExecuteNonQuery();
            // In the second point three readings are double NaN.
            q.save6Step_ViscocityCurve(id, "c", 60, double.NaN, 110, double.NaN, double.NaN, "mm/s", 10, "bar").ExecuteNonQuery();
            using (var r = q.read6Step_ViscosityCurveData(id))
            {
                r.Read(); Assert.Equal(2.25, Convert.ToDouble(r["fldViscocity"]));
                // The second point's NaN readings come back as NULL, checked here on the fill
                // time.
                r.Read(); Assert.True(r.IsDBNull(r.GetOrdinal("fldFillTime")));
                Assert.False(r.Read());
            }
            q.delete6Step_ViscosityCurve(id).ExecuteNonQuery();
            // Deleting by study id removes both points.
            Assert.Equal(0, Count("tblViscocityCurve", "fld6StepProcessStudyId=@p0", id));
        }

        [Fact]
        public void Six_step_pressure_drop_and_gate_seal_studies_are_saved_read_and_deleted()
        {
            var q = Q();
            int id = NewStudy(q, Mold(U("M")), "P", DateTime.Today, DateTime.Today);
            // The last argument is double NaN and is expected to be stored as NULL peak pressure.
            q.save6Step_PressureDropStudy(id, "c", "Nozzle", "Orifice", 2000, "bar", "Area", double.NaN).ExecuteNonQuery();
            // The gate seal value is passed as text. "12.5" is kept as the string and compared as
            // such.
            q.save6Step_GateSealStudy(id, "c", 1.5, 1, "Weight", "12.5").ExecuteNonQuery();
            // A null value is stored as NULL.
            q.save6Step_GateSealStudy(id, "c", 2.5, 1, "Weight", null).ExecuteNonQuery();
            using (var r = q.read6Step_PressureDropStudy(id))
            {
                r.Read();
                Assert.Equal(2000.0, Convert.ToDouble(r["fldMaxPressureAvailable"]));
                Assert.True(r.IsDBNull(r.GetOrdinal("fldPeakPressure")));
            }
            using (var r = q.read6Step_GateSealStudy(id))
            {
                r.Read(); Assert.Equal("12.5", r["fldColVal"]);
                r.Read(); Assert.True(r.IsDBNull(r.GetOrdinal("fldColVal")));
            }
            q.delete6Step_PressureDropStudy(id).ExecuteNonQuery();
            q.delete6Step_GateSealStudy(id).ExecuteNonQuery();
            Assert.Equal(0, Count("tblPressureDropStudy", "fld6StepProcessStudyId=@p0", id) + Count("tblGateSealStudy", "fld6StepProcessStudyId=@p0", id));
        }

        [Fact]
        public void Six_step_process_window_and_cavity_balance_grids_are_saved_read_and_deleted()
        {
            var q = Q();
            int id = NewStudy(q, Mold(U("M")), "W", DateTime.Today, DateTime.Today);
            q.insertProcessWindowHeader(id, 1, "Melt").ExecuteNonQuery();
            // The update replaces the header text of column 1 in place.
            q.updateProcessWindowHeader(id, 1, "Melt C").ExecuteNonQuery();
            // The NaN in the second value position is read back as NULL in fldCol2Value.
            q.insertProcessWindowData(id, "c", 1, 230, double.NaN, 1.5).ExecuteNonQuery();
            q.insertCavityBalanceHeader(id, 1, "Cav 1").ExecuteNonQuery();
            // The second cavity header has a null title.
            q.insertCavityBalanceHeader(id, 2, null).ExecuteNonQuery();
            q.updateCavityBalanceHeader(id, 1, "Cavity 1").ExecuteNonQuery();
            q.insertCavityBalanceData(id, "c", 2, 1, 10.25).ExecuteNonQuery();
            using (var r = q.openProcessWindowHeader(id)) { r.Read(); Assert.Equal("Melt C", r["fldColHeader"]); }
            // The first column holds 230 and the second is NULL from the NaN.
            using (var r = q.openProcessWindowData(id)) { r.Read(); Assert.Equal(230.0, Convert.ToDouble(r["fldCol1Value"])); Assert.True(r.IsDBNull(r.GetOrdinal("fldCol2Value"))); }
            using (var r = q.openCavityBalanceHeader(id)) { r.Read(); Assert.Equal("Cavity 1", r["fldColHeader"]); }
            using (var r = q.openCavityBalanceData(id, 2, 1)) { r.Read(); Assert.Equal(10.25, Convert.ToDouble(r["fldColValue"])); }
            // A cell lookup must match both position arguments. Swapping them to 1, 1 finds
            // nothing.
            using (var r = q.openCavityBalanceData(id, 1, 1)) Assert.False(r.Read());
            // Expected to be 1, although two cavity headers were inserted and one of them has a
            // null title.
            Assert.Equal(1, q.GetColCntCavityBalance(id));
            q.deleteProcessWindowHeader(id).ExecuteNonQuery();
            q.deleteProcessWindowData(id).ExecuteNonQuery();
            q.deleteCavityBalanceHeader(id).ExecuteNonQuery();
            q.deleteCavityBalanceData(id).ExecuteNonQuery();
            // With the headers gone the column count falls back to 0.
            Assert.Equal(0, q.GetColCntCavityBalance(id));
            Assert.Equal(0, Count("tblProcessWindowData", "fld6StepProcessStudyId=@p0", id) + Count("tblCavityBalanceData", "fld6StepProcessStudyId=@p0", id));
        }

        [Fact]
        public void Six_step_hot_runner_gate_seal_keeps_chart_blob_and_axis_limits()
        {
            var q = Q();
            int id = NewStudy(q, Mold(U("M")), "H", DateTime.Today, DateTime.Today);
            // The chart read returns null before the study is saved.
            Assert.Null(q.readHotGatesealStudy(id));
            // This call runs at once, with no returned command. It stores the chart bytes, a
            // comment and four axis limits, the third of which is NaN.
            q.saveHotGatesealStudy(id, new byte[] { 7, 0, 7 }, "hot", 0, 10, double.NaN, 250);
            Assert.Equal(new byte[] { 7, 0, 7 }, q.readHotGatesealStudy(id));
            using (var r = q.read6Step_HotGateSealStudyComment(id))
            {
                r.Read();
                Assert.Equal("hot", r["fldComment"]);
                Assert.Equal(10.0, Convert.ToDouble(r["fldMaxx"]));
                // The NaN axis limit comes back as NULL in fldMiny.
                Assert.True(r.IsDBNull(r.GetOrdinal("fldMiny")));
            }
            // The delete also runs at once, and afterwards the chart read is null again.
            q.delete6Step_HotGateSealStudy(id);
            Assert.Null(q.readHotGatesealStudy(id));
        }

        [Fact]
        public void Six_step_cooling_time_grid_keeps_headers_cells_and_row_count()
        {
            var q = Q();
            int id = NewStudy(q, Mold(U("M")), "C", DateTime.Today, DateTime.Today);
            // Before any row count is stored, the count reads as 0.
            Assert.Equal(0, q.GetRowCntCoolingTimeStudy(id));
            q.insertCoolingTimeStudyHeader(id, 1, "Time").ExecuteNonQuery();
            q.insertCoolingTimeStudyHeader(id, 2, "Weight").ExecuteNonQuery();
            // The rename touches only header 2.
            q.updateCoolingTimeStudyHeader(id, 2, "Dim").ExecuteNonQuery();
            // The cell insert runs at once and takes its value as text.
            q.insertCoolingTimeStudyData(id, "c", 1, 1, "12.5");
            // The text of double.NaN is expected to be stored as NULL, as the read below shows.
            q.insertCoolingTimeStudyData(id, "c", 1, 2, double.NaN.ToString());
            // The row count is kept apart from the cells, and 8 is stored whatever number of cells
            // exist.
            q.insertRowCntCoolingTimeStudyData(id, 8).ExecuteNonQuery();
            // The column count follows the two headers.
            Assert.Equal(2, q.GetColCntCoolingTimeStudy(id));
            Assert.Equal(8, q.GetRowCntCoolingTimeStudy(id));
            // The second header row carries the renamed title.
            using (var r = q.openCoolingTimeStudyHeader(id)) { r.Read(); r.Read(); Assert.Equal("Dim", r["fldColHeader"]); }
            // The text "12.5" reads back as a number.
            using (var r = q.openCoolingTimeStudyData(id, 1, 1)) { r.Read(); Assert.Equal(12.5, Convert.ToDouble(r["fldColValue"])); }
            using (var r = q.openCoolingTimeStudyData(id, 1, 2)) { r.Read(); Assert.True(r.IsDBNull(r.GetOrdinal("fldColValue"))); }
            q.deleteCoolingTimeStudyHeader(id).ExecuteNonQuery();
            q.deleteCoolingTimeStudyData(id).ExecuteNonQuery();
            q.deleteRowCntCoolingTimeStudyData(id).ExecuteNonQuery();
            // Headers, cells and the stored row count are all deleted, so both counts return to 0.
            Assert.Equal(0, q.GetColCntCoolingTimeStudy(id) + q.GetRowCntCoolingTimeStudy(id));
        }

        // ---- DOE ----

        int NewExperiment(Nautilus_SQL_Queries q, int mold, string name)
        {
            // The description contains an apostrophe, which comes back with ~~ in its place when
            // read.
            q.insertExperimentHeaders(mold, name, "It's a test", new DateTime(2026, 3, 4, 15, 0, 0)).ExecuteNonQuery();
            // The id is found by name and mold after the header insert has run.
            return q.getExperimentId(name, mold);
        }

        [Fact]
        public void DOE_experiment_saved_with_factors_runs_responses_and_data_is_read_back()
        {
            int mold = Mold(U("M"));
            var q = Q();
            string name = U("Exp");
            int exp = NewExperiment(q, mold, name);
            Assert.True(exp > 0);
            // The maximum over all experiments is at least this one's id, since other tests may
            // add more.
            Assert.True(q.FindMaximumExperimentId() >= exp);
            q.insertFactors(exp, 1, "Melt temp", "C", 240, 220, "Easy", 1).ExecuteNonQuery();
            q.insertFactors(exp, 2, "Hold pressure", "bar", 600, 400, "Hard", 10).ExecuteNonQuery();
            // The run count 4 is read back from the "runs" column below.
            q.insertFullFractFractional(exp, "Full", 4, "Yes", "1,2,3,4").ExecuteNonQuery();
            q.insertQuant_Response(exp, 1, 1, "Weight", 10, 0.5, 0.25, 2).ExecuteNonQuery();
            q.insertQual_Response(exp, 1, 1, "Flash", 0, 5, 1).ExecuteNonQuery();
            q.insertData_Response(exp, 1, 1, 10.25, 1).ExecuteNonQuery();
            q.insertData_Response(exp, 1, 2, 10.5, 1).ExecuteNonQuery();
            q.insertData_Attribute(exp, 1, 1, 3, 1).ExecuteNonQuery();

            // The two factor rows give a count of 2.
            Assert.Equal(2, q.readCountSpecificFactor(exp));
            // True here, with responses and data saved. The later tests see false when none are
            // left.
            Assert.True(q.CheckExpIDDOE(exp));
            Assert.True(q.CheckSessionNamePresentDOE(name, mold));
            // The header was saved with a time of day and is still counted when queried with a
            // midnight time on the same day.
            Assert.Equal(1, q.GetCountDateExperimentHeader(new DateTime(2026, 3, 4), mold));
            // The apostrophe in the description is read back as ~~.
            using (var r = q.ReadExpdescDOE(exp)) { r.Read(); Assert.Equal("It~~s a test", r.GetString(0)); }
            using (var r = q.readSpecificFactorDtls(exp)) { r.Read(); Assert.Equal(240.0, Convert.ToDouble(r["factorhi"])); }
            using (var r = q.readSpecificRuns(exp)) { r.Read(); Assert.Equal(4, r["runs"]); }
            using (var r = q.readSpecificresponseDtls(exp)) { r.Read(); Assert.Equal("Weight", r["quant_responsename"]); }
            using (var r = q.readSpecificAttributeDtls(exp)) { r.Read(); Assert.Equal("Flash", r["qual_responsename"]); }
            // The chart read picks sample 2 of response 1, which is 10.5, and only that row.
            using (var r = q.readQuantResponseChart(exp, 1, 2, 1)) { r.Read(); Assert.Equal(10.5, Convert.ToDouble(r["quantvalue"])); Assert.False(r.Read()); }
            // Without a sample argument both samples of the response are returned.
            using (var r = q.readQuantResp(exp, 1, 1)) { Assert.True(r.Read()); Assert.True(r.Read()); Assert.False(r.Read()); }
            using (var r = q.readQualResponseChart(exp, 1, 1, 1)) { r.Read(); Assert.Equal(3.0, Convert.ToDouble(r["qualvalue"])); }
            using (var r = q.readExperimentName(mold)) { r.Read(); Assert.Equal(name, r["expname"]); }
            // Only this experiment exists for the mold, so the descending list has one row.
            using (var r = q.readExperimentName_by_DESC(mold)) { r.Read(); Assert.Equal(exp, r["expid"]); Assert.False(r.Read()); }
        }

        [Fact]
        public void DOE_response_check_leaves_the_connection_free_without_multiple_active_result_sets()
        {
            int mold = Mold(U("M"));
            // The static connection string is set from the fixture as given, not through Q(). This
            // instance then opens its connection on that string, and the field stays set for any
            // instance created after it.
            Nautilus_SQL_Queries.connStr = db.ConnectionString;
            var q = new Nautilus_SQL_Queries();
            string name = U("Exp");
            int exp = NewExperiment(q, mold, name);
            // No responses were saved, so the check returns false.
            Assert.False(q.CheckExpIDDOE(exp));
            // A further query on the same connection still succeeds after the check.
            Assert.True(q.CheckSessionNamePresentDOE(name, mold));
            // This instance came from its own constructor call, so the test closes its connection
            // itself.
            q.CloseConnection();
        }

        [Fact]
        public void DOE_experiment_renamed_with_a_quote_is_still_found_by_its_name()
        {
            int mold = Mold(U("M"));
            var q = Q();
            int exp = NewExperiment(q, mold, U("Exp"));
            // The new name contains a single quote and is passed as a plain argument.
            q.UpdateExperiment(exp, mold, "O'Ring trial", "new", new DateTime(2026, 3, 5)).ExecuteNonQuery();
            // A lookup by the quoted name finds the renamed experiment.
            Assert.Equal(exp, q.getExperimentId("O'Ring trial", mold));
            // A different mold id gives 0 for the same name.
            Assert.Equal(0, q.getExperimentId("O'Ring trial", mold + 1));
            // A new experiment typed with the same name is a duplicate.
            Assert.True(q.CheckSessionNamePresentDOE("O'Ring trial", mold));
        }

        [Fact]
        public void DOE_responses_renumbered_and_single_samples_deleted()
        {
            int mold = Mold(U("M"));
            var q = Q();
            int exp = NewExperiment(q, mold, U("Exp"));
            q.insertQuant_Response(exp, 1, 1, "Weight", 10, 0.5, 0.25, 2).ExecuteNonQuery();
            // The qualitative response takes the same ids as the quantitative one.
            q.insertQual_Response(exp, 1, 1, "Flash", 0, 5, 2).ExecuteNonQuery();
            // Two samples are saved for each response type, with quantitative values 11 and 12.
            for (int s = 1; s <= 2; s++)
            {
                q.insertData_Response(exp, 1, s, 10 + s, 1).ExecuteNonQuery();
                q.insertData_Attribute(exp, 1, s, s, 1).ExecuteNonQuery();
            }
            // These four updates move response 1 to 3, both in the response rows and in their data
            // rows.
            q.updateQuant_Response(exp, 1, 3).ExecuteNonQuery();
            q.updateQuantData(exp, 1, 3).ExecuteNonQuery();
            q.updateQual_Response(exp, 1, 3).ExecuteNonQuery();
            q.updateQualData(exp, 1, 3).ExecuteNonQuery();
            // Sample 1 of the quantitative data and sample 2 of the qualitative data are deleted.
            q.deleteQuantdata(exp, 3, 1).ExecuteNonQuery();
            q.deleteQualdata(exp, 3, 2).ExecuteNonQuery();
            // After renumbering, the response reads back with 3 as its order.
            using (var r = q.readSpecificresponseDtls(exp)) { r.Read(); Assert.Equal(3, r["quant_responseorder"]); }
            // Only quantitative sample 2 is left, now under response id 3.
            using (var r = q.readQuantResp(exp)) { r.Read(); Assert.Equal(2, r["sample"]); Assert.Equal(3, r["quant_responseid"]); Assert.False(r.Read()); }
            // Only qualitative sample 1 is left.
            using (var r = q.readQualResp(exp, 3, 1)) { r.Read(); Assert.Equal(1, r["sample"]); Assert.False(r.Read()); }
            // The overloads without a sample delete every row of response 3.
            q.deleteQuantdata(exp, 3).ExecuteNonQuery();
            q.deleteQualdata(exp, 3).ExecuteNonQuery();
            q.deleteQuant_Responses(exp, 3).ExecuteNonQuery();
            q.deleteQual_Responses(exp, 3).ExecuteNonQuery();
            // With no responses or data left, the check turns false.
            Assert.False(q.CheckExpIDDOE(exp));
            using (var r = q.readQualResp(exp)) Assert.False(r.Read());
        }

        [Fact]
        public void DOE_experiment_deleted_table_by_table_leaves_nothing()
        {
            int mold = Mold(U("M"));
            var q = Q();
            string name = U("Exp");
            int exp = NewExperiment(q, mold, name);
            q.insertFactors(exp, 1, "Melt temp", "C", 240, 220, "Easy", 1).ExecuteNonQuery();
            q.insertFullFractFractional(exp, "Full", 2, "No", "1,2").ExecuteNonQuery();
            q.insertQuant_Response(exp, 1, 1, "Weight", 10, 0.5, 0.25, 1).ExecuteNonQuery();
            q.insertQual_Response(exp, 1, 1, "Flash", 0, 5, 1).ExecuteNonQuery();
            q.insertData_Response(exp, 1, 1, 10.25, 1).ExecuteNonQuery();
            q.insertData_Attribute(exp, 1, 1, 3, 1).ExecuteNonQuery();
            // The delete commands are built first and then run in this order, from data and
            // factors up to the header row.
            foreach (var cmd in new[] { q.deleteQuantdata(exp), q.deleteQualdata(exp), q.deleteFactors(exp), q.deleteDisplay(exp),
                q.deleteQual_Responses(exp), q.deleteQuant_Responses(exp), q.deleteExperimentHeader(exp) })
                cmd.ExecuteNonQuery();
            // With the header gone, the name is no longer present on the mold.
            Assert.False(q.CheckSessionNamePresentDOE(name, mold));
            Assert.Equal(0, q.readCountSpecificFactor(exp));
            using (var r = q.readSpecificDisplayDtls(exp)) Assert.False(r.Read());
            using (var r = q.readSpecificExperimentName(exp)) Assert.False(r.Read());
            Assert.Equal(0, Count("tblQuantdata", "expid=@p0", exp) + Count("tblQualdata", "expid=@p0", exp) + Count("tblQual_Responses", "expid=@p0", exp));
            // The count is compared with a raw COUNT over all experiments, as other tests add
            // their own.
            Assert.Equal(Convert.ToInt32(Scalar("SELECT COUNT(expid) FROM tblExperimentHeader")), q.CountExperimentNumber());
        }

        // ---- quality control ----

        [Fact]
        public void Quality_session_saved_with_its_tables_is_read_back_and_deleted()
        {
            int mold = Mold(U("M"));
            var q = Q();
            // The next quality id is one above the current maximum. The insert calls below run at
            // once, with no returned command.
            int id = q.getMaxQualityId() + 1;
            q.insertQualityIndex(id, mold, "QC_001", new DateTime(2026, 3, 4));
            q.insertDimInfoData("D1", id, 10, 0.5, 0.25, true, "Yes");
            q.insertFullDimVerification(id, 1, 1, 10.25);
            q.insertStatAnalysis(id, 1, 1, 10.5);
            q.insertAttributeInfo(id, "Flash");
            q.insertAttributeData(id, 1, 1, "OK");
            q.insertSampleSize(id, 5, 30, 10);
            q.insertPostMoldShrinkageStudy(id, 1, 1, "10.1");
            // A shrinkage row with a null value is still stored, in position 3.
            q.insertPostMoldShrinkageStudy(id, 3, 1, null);
            Assert.True(q.checkQualitySessionExist("QC_001", mold));
            Assert.False(q.checkQualitySessionExist("QC_001", mold + 1));
            // Expected to be 3, the largest position given to insertPostMoldShrinkageStudy for
            // this id.
            Assert.Equal(3, q.getMaxRownumber(id));
            using (var r = q.readQuality_Mold(mold)) { r.Read(); Assert.Equal(id, r["fldQualityID"]); }
            using (var r = q.readQuality_Mold_by_DESC(mold)) { r.Read(); Assert.Equal("QC_001", r["fldSessionName"]); }
            using (var r = q.readAttributeData(id)) { r.Read(); Assert.Equal("OK", r["fldAttributeData"]); }
            using (var r = q.readSampleSizes(id)) { r.Read(); Assert.Equal(30, r["fldSampleSizeStatAnalysis"]); }
            // The bool passed to insertDimInfoData is stored in fldStatisticalAnalysis of tblData.
            Assert.Equal(true, Scalar("SELECT fldStatisticalAnalysis FROM tblData WHERE fldQualityID=@p0", id));
            // The eight deletes run at once, each on its own table.
            q.deleteQualityIndex(id); q.deleteData(id); q.deleteFullDimVeri(id); q.deleteStatAnalysis(id);
            q.deleteAttributeInfo(id); q.deleteAttributeData(id); q.deleteSampleSize(id); q.deletePostMoldShrinkage(id);
            Assert.False(q.checkQualitySessionExist("QC_001", mold));
            // With no rows left for the id, the maximum row number reads as 0.
            Assert.Equal(0, q.getMaxRownumber(id));
            foreach (var t in new[] { "tblData", "tblFullDimensionalVerification", "tblStatisticalAnalysis", "tblAttributeInfo", "tblAttributeData", "tblSampleSizes" })
                Assert.Equal(0, Count(t, "fldQualityID=@p0", id));
        }

        [Fact]
        public void Quality_shrinkage_column_missing_from_an_older_tblData_is_found_and_added()
        {
            var q = Q();
            // Returns 1 while the column exists.
            Assert.Equal(1, q.checkColPostMoldShrinkage());
            // The column is dropped straight from the shared schema.
            Scalar("ALTER TABLE tblData DROP COLUMN fldPostMoldShrinkage");
            // The result is held until the column has been added back, so a failed assert cannot
            // leave tblData without it for the tests that follow.
            int without = q.checkColPostMoldShrinkage();
            // The add returns a command, which the test runs to restore the column.
            q.addPostMoldShrinkage().ExecuteNonQuery();
            Assert.Equal(0, without);
            Assert.Equal(1, q.checkColPostMoldShrinkage());
        }

        // ---- equipment qualification ----

        [Fact]
        public void Equipment_qualification_session_is_saved_found_and_deleted()
        {
            string machineNo = U("X"), session = U("EQ_");
            int machine = Machine(machineNo);
            var q = Q();
            // The next id is one above the current maximum, and the save below must run before
            // another test takes it.
            int id = q.GetMaxEquipmentQualificationId() + 1;
            // The mold number is free text and is not linked to a mold row. The session time
            // includes 9:00.
            q.saveEquipmentQualification(id, "M-7", machine, new DateTime(2026, 3, 4, 9, 0, 0), session).ExecuteNonQuery();
            Assert.True(q.CheckSessionNamePresent_EquQual(session, machine));
            Assert.False(q.CheckSessionNamePresent_EquQual(session, machine + 1));
            // The lookup matches machine, session and mold number. A wrong mold number gives 0.
            Assert.Equal(id, q.GetEquipmentQualification(machine, session, "M-7"));
            Assert.Equal(0, q.GetEquipmentQualification(machine, session, "M-8"));
            // Without the mold number, machine and session alone find the same id.
            Assert.Equal(id, q.GetEquipmentQualification(machine, session));
            Assert.Equal("M-7", q.readMoldNumberEquipmentQualification(id));
            // The stored date comes back without its time of day.
            using (var r = q.GetEquipmentQualification(machine).ExecuteReader()) { r.Read(); Assert.Equal(new DateTime(2026, 3, 4), r["fldDate"]); }
            using (var r = q.readEquipmentQualification(machine)) { r.Read(); Assert.Equal(session, r["fldSessionName"]); }
            // Column 0 is the machine id and column 1 the mold number.
            using (var r = q.Get_MachineID_From_session_name(session)) { r.Read(); Assert.Equal(machine, r.GetInt32(0)); Assert.Equal("M-7", r.GetString(1)); }
            q.deleteEquipmentQual(id).ExecuteNonQuery();
            // A deleted id gives an empty string, not null.
            Assert.Equal("", q.readMoldNumberEquipmentQualification(id));
            Assert.Equal(0, q.GetEquipmentQualification(machine, session));
        }

        [Fact]
        public void Equipment_qualification_injection_speed_linearity_is_saved_read_and_deleted()
        {
            var q = Q();
            int id = q.GetMaxEquipmentQualificationId() + 1;
            q.saveEquipmentQualification(id, "M-7", Machine(U("X")), DateTime.Today, U("EQ_")).ExecuteNonQuery();
            // Two linearity rows are saved under one qualification. They differ only in the fourth
            // and fifth arguments.
            q.saveInjSpeedLinearity(id, 50, 5, 10, 25, 1.25, 5).ExecuteNonQuery();
            q.saveInjSpeedLinearity(id, 50, 5, 10, 50, 0.75, 5).ExecuteNonQuery();
            using (var r = q.readInjSpeedLinearity(id))
            {
                // The rows come back in the order they were saved.
                r.Read(); Assert.Equal(1.25, Convert.ToDouble(r["fldActualFillTime"]));
                r.Read(); Assert.Equal(50.0, Convert.ToDouble(r["fldInjectionSpeed"]));
            }
            q.deleteInjSpeedLinearity(id).ExecuteNonQuery();
            // The delete removes every row of the id.
            using (var r = q.readInjSpeedLinearity(id)) Assert.False(r.Read());
        }

        [Fact]
        public void Equipment_qualification_dynamic_check_ring_grid_keeps_header_row_count_and_cells()
        {
            var q = Q();
            int id = q.GetMaxEquipmentQualificationId() + 1;
            q.saveEquipmentQualification(id, "M-7", Machine(U("X")), DateTime.Today, U("EQ_")).ExecuteNonQuery();
            // With no header stored, the row count defaults to 15.
            Assert.Equal(15, q.GetRowCntDynamicCheckRing(id));
            // The header insert also carries a row count of 20, which the count read returns
            // later.
            q.insertDynamicCheckRingHeader(id, 20, 1, "Shot 1").ExecuteNonQuery();
            // The second header has a null title.
            q.insertDynamicCheckRingHeader(id, 20, 2, null).ExecuteNonQuery();
            q.updateDynamicCheckRingHeader(id, 1, "Shot A").ExecuteNonQuery();
            // The cell sits at position 3, 1. A lookup at 1, 1 below finds nothing.
            q.insertDynamicCheckRingData(id, "ring", 0.5, 3, 1, 12.75).ExecuteNonQuery();
            Assert.Equal(20, q.GetRowCntDynamicCheckRing(id));
            // Expected to be 1, although two headers were inserted and one of them has a null
            // title.
            Assert.Equal(1, q.GetColCntDynamicCheckRing(id));
            using (var r = q.openDynamicCheckRingHeader(id)) { r.Read(); Assert.Equal("Shot A", r["fldColHeader"]); }
            using (var r = q.openDynamicCheckRingData(id, 3, 1)) { r.Read(); Assert.Equal(12.75, Convert.ToDouble(r["fldColValue"])); }
            using (var r = q.openDynamicCheckRingData(id, 1, 1)) Assert.False(r.Read());
            q.deleteDynamicCheckRingData(id).ExecuteNonQuery();
            q.deleteDynamicCheckRingHeader(id).ExecuteNonQuery();
            // After the deletes the row count returns to its default of 15 and the column count to
            // 0.
            Assert.Equal(15, q.GetRowCntDynamicCheckRing(id));
            Assert.Equal(0, q.GetColCntDynamicCheckRing(id));
        }

        [Fact]
        public void Equipment_qualification_load_sensitivity_rows_are_saved_read_and_deleted()
        {
            var q = Q();
            int id = q.GetMaxEquipmentQualificationId() + 1;
            q.saveEquipmentQualification(id, "M-7", Machine(U("X")), DateTime.Today, U("EQ_")).ExecuteNonQuery();
            // The last argument stores the row count 12. The one before it numbers the row for
            // openLoadSensitivityTest.
            q.insertLoadSensitivityTest(id, 50, 1.25, 900, 1.0, 700, 1, 12).ExecuteNonQuery();
            q.insertLoadSensitivityTest(id, 80, 0.75, 1100, 0.5, 800, 2, 12).ExecuteNonQuery();
            Assert.Equal(12, q.GetRowCntLoadSensitivityTest(id));
            // Row number 2 selects the second saved row, the one with 1100 and 0.5.
            using (var r = q.openLoadSensitivityTest(id, 2))
            {
                r.Read();
                Assert.Equal(1100.0, Convert.ToDouble(r["fldPeakPressureMold"]));
                Assert.Equal(0.5, Convert.ToDouble(r["fldFillTimeAir"]));
            }
            q.deleteLoadSensitivityTest(id).ExecuteNonQuery();
            using (var r = q.openLoadSensitivityTest(id, 2)) Assert.False(r.Read());
        }

        [Fact]
        public void Equipment_qualification_load_sensitivity_row_count_defaults_to_10_without_rows()
        {
            // An id one above the maximum has no rows, so the default of 10 is returned.
            Assert.Equal(10, Q().GetRowCntLoadSensitivityTest(Q().GetMaxEquipmentQualificationId() + 1));
        }

        [Fact]
        public void Equipment_qualification_documents_are_listed_described_and_deleted_by_name_or_type()
        {
            int machine = Machine(U("X"));
            var q = Q();
            // Three documents go to one machine, two of them of type "Img".
            q.insertDocEquipmentQualification(machine, new DateTime(2026, 3, 4), "a.pdf", "manual", "Doc").ExecuteNonQuery();
            q.insertDocEquipmentQualification(machine, new DateTime(2026, 3, 4), "b.png", "photo", "Img").ExecuteNonQuery();
            q.insertDocEquipmentQualification(machine, new DateTime(2026, 3, 4), "c.png", "photo", "Img").ExecuteNonQuery();
            // The description is changed by machine and file name.
            q.updateDocEquipmentQualification(machine, "a.pdf", "service manual", "Doc").ExecuteNonQuery();
            // The first listed row is a.pdf, now with the new description.
            using (var r = q.SelectDocEquipmentQualification(machine)) { r.Read(); Assert.Equal("service manual", r["fldDescription"]); }
            // Deleting by file name removes one row, while deleting by type removes both "Img"
            // rows.
            Assert.Equal(1, q.deleteDocAllEquipmentQualification("a.pdf", machine).ExecuteNonQuery());
            Assert.Equal(2, q.deleteDocAllEquipmentQualificationType("Img", machine).ExecuteNonQuery());
            using (var r = q.SelectDocEquipmentQualification(machine)) Assert.False(r.Read());
        }

        // ---- water lines, mold temp map, cavity layout ----

        [Fact]
        public void Water_line_diagram_and_its_line_table_are_saved_read_updated_and_deleted()
        {
            int mold = Mold(U("M"));
            var q = Q();
            // The line table id is one above the current maximum and is stored with the diagram.
            int table = q.GetMaxTableID() + 1;
            // Before anything is saved, no diagram exists for plate 1 of the mold.
            Assert.False(q.CkeckMoldIDANDPlateID(mold, 1));
            q.insertWaterLineData(mold, 1, "<chart a/>", table).ExecuteNonQuery();
            // The update replaces the diagram of plate 1, keeping its table id.
            q.updateWaterLineData(mold, 1, "<chart b/>").ExecuteNonQuery();
            // The Oil line is inserted first with line number 2, and Water second with line number
            // 1.
            q.insertTableData(table, 2, "Oil", 60, 65, 4.5, 1.5, 2).ExecuteNonQuery();
            q.insertTableData(table, 1, "Water", 20, 25.5, 8.5, 0.5, 1).ExecuteNonQuery();
            Assert.True(q.CkeckMoldIDANDPlateID(mold, 1));
            Assert.False(q.CkeckMoldIDANDPlateID(mold, 2));
            // Plate 1 maps to the saved table id. A plate without a diagram gives 0.
            Assert.Equal(table, q.GetTableIDWaterLine(mold, 1));
            Assert.Equal(0, q.GetTableIDWaterLine(mold, 2));
            Assert.True(q.CkeckTableID(table));
            using (var r = q.GetTableIDWaterLine(mold)) { r.Read(); Assert.Equal(table, r.GetInt32(0)); }
            using (var r = q.readWaterLineData(mold, 1, table)) { r.Read(); Assert.Equal("<chart b/>", r.GetString(0)); }
            // Water is expected first, although it was inserted after Oil.
            using (var r = q.readTableDetails(table))
            {
                r.Read(); Assert.Equal("Water", r["fldCoolant"]); Assert.Equal(25.5, Convert.ToDouble(r["fldTempOut"]));
                r.Read(); Assert.Equal("Oil", r["fldCoolant"]);
            }
            // The line rows are deleted by table id and the diagram by mold. After that neither
            // check finds anything.
            q.deleteTableData(table).ExecuteNonQuery();
            q.deleteMoldDataWaterLine(mold).ExecuteNonQuery();
            Assert.False(q.CkeckTableID(table));
            Assert.False(q.CkeckMoldIDANDPlateID(mold, 1));
        }

        [Fact]
        public void Mold_temp_map_plates_are_saved_updated_and_deleted_one_or_all()
        {
            int mold = Mold(U("M"));
            var q = Q();
            q.insertWaterLineDataMoldTempMap(mold, 1, "<a/>").ExecuteNonQuery();
            q.insertWaterLineDataMoldTempMap(mold, 2, "<b/>").ExecuteNonQuery();
            q.insertWaterLineDataMoldTempMap(mold, 3, "<c/>").ExecuteNonQuery();
            q.updateWaterLineDataMoldTempMap(mold, 2, "<b2/>").ExecuteNonQuery();
            using (var r = q.readWaterLineDataMoldTempMap(mold, 2)) { r.Read(); Assert.Equal("<b2/>", r.GetString(0)); }
            // Deleting one plate removes one row and leaves the other plates.
            Assert.Equal(1, q.deleteMoldTempMapData(mold, 1).ExecuteNonQuery());
            Assert.False(q.CkeckMoldIDANDPlateIDMoldTempMap(mold, 1));
            Assert.True(q.CkeckMoldIDANDPlateIDMoldTempMap(mold, 3));
            // The overload without a plate removes the remaining two plates.
            Assert.Equal(2, q.deleteMoldTempMapData(mold).ExecuteNonQuery());
            Assert.False(q.CkeckMoldIDANDPlateIDMoldTempMap(mold, 3));
        }

        [Fact]
        public void Cavity_layout_plates_are_saved_updated_and_deleted_one_or_all()
        {
            int mold = Mold(U("M"));
            var q = Q();
            q.insertWaterLineDataCavityLayout(mold, 1, "<a/>").ExecuteNonQuery();
            q.insertWaterLineDataCavityLayout(mold, 2, "<b/>").ExecuteNonQuery();
            q.insertWaterLineDataCavityLayout(mold, 3, "<c/>").ExecuteNonQuery();
            q.updateWaterLineDataCavityLayout(mold, 1, "<a2/>").ExecuteNonQuery();
            using (var r = q.readWaterLineDataCavityLayout(mold, 1)) { r.Read(); Assert.Equal("<a2/>", r.GetString(0)); }
            // Deleting plate 2 removes one row, and plates 1 and 3 stay.
            Assert.Equal(1, q.deleteMoldTempCavityLayout(mold, 2).ExecuteNonQuery());
            Assert.False(q.CkeckMoldIDANDPlateIDCavityLayout(mold, 2));
            Assert.True(q.CkeckMoldIDANDPlateIDCavityLayout(mold, 1));
            // The mold-wide delete removes the two remaining plates.
            Assert.Equal(2, q.deleteMoldTempCavityLayout(mold).ExecuteNonQuery());
            Assert.False(q.CkeckMoldIDANDPlateIDCavityLayout(mold, 1));
        }
    }
}
