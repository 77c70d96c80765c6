/*
 * Tests the Queries class in "SQL" mode against one database that a class fixture upgrades once
 * before any test runs. Each test calls Queries the way a caller does: it executes the commands it
 * gets back, and it reads the readers it gets back through Only and Rows, which also dispose them.
 * Some methods run their own statement and return nothing, and the tests call those without
 * ExecuteNonQuery. Every test of the class shares the same database, so each one works on its own
 * ids, mold numbers or sessions, or takes the current maximum id plus one. The collection
 * attribute groups the class with the other tests that use the same ini file, and xUnit does not
 * run tests of one collection in parallel.
 */
using System;
using System.Data;
using System.Data.Common;
using Query_Module;
using Xunit;

namespace Backend.Tests
{
    /// <summary>The stand-in's database brought up to date by the SQL upgrade, as the program does at start;
    /// Nautilus.ini beside the program names it while the tests run.</summary>
    public class UpgradedSqlDatabase : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the server already exists
        /// when WriteIni is handed it.
        /// </summary>
        readonly SqlServerStandInFixture server = new SqlServerStandInFixture();

        /// <summary>
        /// xUnit builds this fixture once for QueryModuleSqlTestsB through IClassFixture, so the
        /// upgrade runs once for all of its tests rather than once per test.
        /// </summary>
        public UpgradedSqlDatabase()
        {
            // The ini file is written first, so it is in place before the upgrade below runs.
            QueryModuleSqlUpgradeTests.WriteIni(server);
            // The executable built here with the version string is deleted in the finally block
            // even when the upgrade assertion throws, so it never outlives the constructor.
            QueryModuleSqlUpgradeTests.BuildNautilus8Exe("8.2.0.0");
            // If the upgrade returns false, the assertion throws inside the fixture constructor
            // and every test of the class fails instead of running against a database that was not
            // upgraded.
            try { Assert.True(new Queries("SQL").UpdateNautilusDatabaseForSQL()); }
            finally { QueryModuleSqlUpgradeTests.DeleteNautilus8Exe(); }
        }

        /// <summary>
        /// Runs after the last test of the class. It deletes the ini file before it disposes the
        /// server.
        /// </summary>
        public void Dispose()
        {
            QueryModuleSqlUpgradeTests.DeleteIni();
            server.Dispose();
        }
    }

    // The jobs of Query_Module in "SQL" mode, each through Queries as a caller uses it: run the command it returns
    // or read the reader it returns, then read the data back. Ids are distinct per test.
    [Collection("Nautilus.ini")]
    public class QueryModuleSqlTestsB : IClassFixture<UpgradedSqlDatabase>
    {
        /// <summary>
        /// xUnit makes a new test class instance for each test, so each test gets its own Queries
        /// object but shares the fixture's database.
        /// </summary>
        readonly Queries q = new Queries("SQL");

        /// <summary>
        /// Returns the named column of a reader that must hold exactly one row. A reader with no
        /// rows or with a second row fails the test, and the using block disposes the reader either
        /// way.
        /// </summary>
        static object Only(DbDataReader r, string column)
        {
            using (r)
            {
                Assert.True(r.Read());
                // The value is taken before the second Read, while the reader still stands on the
                // one row.
                object value = r[column];
                Assert.False(r.Read());
                return value;
            }
        }

        /// <summary>
        /// Counts the rows of a reader and disposes it. A caller gets 0 for an empty result, so
        /// deletions can be checked with it.
        /// </summary>
        static int Rows(DbDataReader r)
        {
            int n = 0;
            using (r) while (r.Read()) n++;
            return n;
        }

        [Fact]
        public void six_step_study_index_and_viscosity_curve()
        {
            // The highest study id plus one gives this test a fresh id, whatever rows earlier
            // tests left behind.
            int id = q.GetMax6StepProcessStudyId() + 1;
            // The save method only builds the command. Executing it here must insert exactly one
            // row.
            Assert.Equal(1, q.save6StepProcessIndex(id, 7001, new DateTime(2026, 12, 1, 14, 30, 0), "Run A", new DateTime(2026, 12, 2, 9, 0, 0)).ExecuteNonQuery());
            // The maximum now equals the new id, which shows the index row is stored under the id
            // that was passed in.
            Assert.Equal(id, q.GetMax6StepProcessStudyId());
            Assert.True(q.CheckSessionNamePresent("Run A", 7001));
            // The session name is only found together with its own mold number, so the same name
            // under another number reads as absent.
            Assert.False(q.CheckSessionNamePresent("Run A", 7002));
            Assert.Equal(id, q.Get6StepProcessStudyId(7001, "Run A"));
            // An unknown session name yields 0 rather than an exception, so callers can test for
            // 0.
            Assert.Equal(0, q.Get6StepProcessStudyId(7001, "Run B"));
            // SqlClient sends a DbType.Date parameter as datetime (kept for backward compatibility): the time stays.
            Assert.Equal(new DateTime(2026, 12, 1, 14, 30, 0), Only(q.Get6StepProcessStudy_Date(7001, "Run A"), "fldSessionDate"));

            // NaN is written as NULL.
            q.save6Step_ViscocityCurve(id, "first", 50, 1.25, double.NaN, 2.5, 4.0, "mm/s", 10.5, "psi").ExecuteNonQuery();
            // The reader returns the curve row that was just saved. The fill time comes back as
            // written, while the NaN argument comes back as DBNull in fldHydraulicPressure.
            using (DbDataReader r = q.read6Step_ViscosityCurveData(id))
            {
                Assert.True(r.Read());
                Assert.Equal(1.25, Convert.ToDouble(r["fldFillTime"]));
                Assert.Equal(DBNull.Value, r["fldHydraulicPressure"]);
                Assert.Equal("psi", r["fld_Pressure_Unit"]);
            }
            // The curve rows are deleted before the index row. Afterwards the curve reader is
            // empty and the session name is no longer found.
            q.delete6Step_ViscosityCurve(id).ExecuteNonQuery();
            q.delete6StepProcessIndex(id).ExecuteNonQuery();
            Assert.Equal(0, Rows(q.read6Step_ViscosityCurveData(id)));
            Assert.False(q.CheckSessionNamePresent("Run A", 7001));
        }

        [Fact]
        public void six_step_grids_headers_update_and_cells()
        {
            // A fixed id is enough here because no other test uses this id for the grid tables.
            const int id = 7101;
            q.insertCoolingTimeStudyHeader(id, 0, "Time").ExecuteNonQuery();
            q.insertCoolingTimeStudyHeader(id, 1, "Temp").ExecuteNonQuery();
            // Updating the header of column 1 must affect exactly one row, the one inserted just
            // above.
            Assert.Equal(1, q.updateCoolingTimeStudyHeader(id, 1, "Mold temp").ExecuteNonQuery());
            // The column count is the number of header rows stored for the id, two here.
            Assert.Equal(2, q.GetColCntCoolingTimeStudy(id));
            // The test expects header rows in column-index order, so the second row read is column
            // 1 with its updated text.
            using (DbDataReader r = q.openCoolingTimeStudyHeader(id))
            {
                Assert.True(r.Read());
                Assert.True(r.Read());
                Assert.Equal("Mold temp", r["fldColHeader"]);
            }
            // A cell holding the text of NaN is stored as NULL; other text as its number.
            q.insertCoolingTimeStudyData(id, "c", 1, 1, "12.5");
            // insertCoolingTimeStudyData runs its own statement, unlike the header inserts above,
            // so nothing is executed here.
            q.insertCoolingTimeStudyData(id, "c", 1, 2, double.NaN.ToString());
            Assert.Equal(12.5, Convert.ToDouble(Only(q.openCoolingTimeStudyData(id, 1, 1), "fldColValue")));
            Assert.Equal(DBNull.Value, Only(q.openCoolingTimeStudyData(id, 1, 2), "fldColValue"));
            // Before a row count is stored, the count reads as 0. After
            // insertRowCntCoolingTimeStudyData with 3, it reads 3.
            Assert.Equal(0, q.GetRowCntCoolingTimeStudy(id));
            q.insertRowCntCoolingTimeStudyData(id, 3).ExecuteNonQuery();
            Assert.Equal(3, q.GetRowCntCoolingTimeStudy(id));

            q.insertCavityBalanceHeader(id, 0, "Cav 1").ExecuteNonQuery();
            Assert.Equal(1, q.updateCavityBalanceHeader(id, 0, "Cavity 1").ExecuteNonQuery());
            // The cavity balance data goes to row 2, column 0, and openCavityBalanceData finds it
            // by that row and column.
            q.insertCavityBalanceData(id, "", 2, 0, 4.75).ExecuteNonQuery();
            Assert.Equal(4.75, Convert.ToDouble(Only(q.openCavityBalanceData(id, 2, 0), "fldColValue")));
            Assert.Equal("Cavity 1", Only(q.openCavityBalanceHeader(id), "fldColHeader"));
            Assert.Equal(1, q.GetColCntCavityBalance(id));
            // An id with no cavity balance headers has a column count of 0.
            Assert.Equal(0, q.GetColCntCavityBalance(id + 1));
        }

        [Fact]
        public void six_step_chart_axes_insert_update_count_read_delete()
        {
            const int session = 7201;
            // The count comes from a command the caller runs. Convert.ToInt32 accepts whatever
            // numeric type ExecuteScalar returns.
            Assert.Equal(0, Convert.ToInt32(q.Get_Conut_tbl_6Step_Custom_Chart_Axis(1, session).ExecuteScalar()));
            // The X axis row for chart type 1 is inserted with minimum 0, maximum 100 and
            // increment 12.5, in that order.
            q.Inset_DataFor_xAxis_tbl_6Step_Custom_Chart_Axis(1, session, 0m, 100m, 12.5m).ExecuteNonQuery();
            Assert.Equal(1, Convert.ToInt32(q.Get_Conut_tbl_6Step_Custom_Chart_Axis(1, session).ExecuteScalar()));
            // The Y axis update takes its three limits first and the chart type and session last,
            // the reverse of the insert. It must change the one row inserted above.
            Assert.Equal(1, q.Update_DataFor_YAxis_tbl_6Step_Custom_Chart_Axis(-1.5m, 2m, 0.25m, 1, session).ExecuteNonQuery());
            using (DbDataReader r = q.Get_tbl_6Step_Custom_Chart_Axis(1, session))
            {
                Assert.True(r.Read());
                // The axis columns come back as decimal, so the test compares them with decimal
                // literals.
                Assert.Equal(12.5m, r["fld_X_Inc"]);
                Assert.Equal(-1.5m, r["fld_Y_Min"]);
            }
            // The delete removes that single row, after which the count is 0 again.
            Assert.Equal(1, q.Delete_tbl_6Step_Custom_Chart_Axis(1, session).ExecuteNonQuery());
            Assert.Equal(0, Convert.ToInt32(q.Get_Conut_tbl_6Step_Custom_Chart_Axis(1, session).ExecuteScalar()));
            // The six-step list the upgrade seeded: type 8 is the cooling time study.
            Assert.Equal(8, Convert.ToInt32(q.Get_tbl_6Step_List(8).ExecuteScalar()));
        }

        [Fact]
        public void save6StepCUstomeChartAxis_stores_the_session_and_the_six_limits()
        {
            // The session id comes first, then the X minimum, maximum and increment, then the same
            // three for Y. The raw SELECT below reads them back in that order.
            Assert.Equal(1, q.save6StepCUstomeChartAxis(7202, 1m, 2m, 0.5m, 3m, 4m, 0.25m).ExecuteNonQuery());
            // Get_Command builds a plain command on the module's connection, so the test can read
            // the table directly.
            using (DbDataReader r = q.Get_Command("SELECT * FROM tbl_6Step_Custom_Chart_Axis WHERE fld_6Step_Session_Id = 7202").ExecuteReader())
            {
                Assert.True(r.Read());
                Assert.Equal(new object[] { 1m, 2m, 0.5m, 3m, 4m, 0.25m }, new[] { r["fld_X_Min"], r["fld_X_Max"], r["fld_X_Inc"], r["fld_Y_Min"], r["fld_Y_Max"], r["fld_Y_Inc"] });
            }
        }

        [Fact]
        public void pack_and_hold_delete_removes_data_at_once_and_hot_runner_image_round_trips()
        {
            const int id = 7301;
            // The header is saved with NaN as the desired part weight, and the assertion below
            // reads that column back as DBNull.
            q.save6Step_GateSealPackAndHold_Header(id, "psi", double.NaN, "g", "ok").ExecuteNonQuery();
            q.save6Step_GateSealPackAndHold_Data(id, 1.0, 10.5, 800).ExecuteNonQuery();
            // delete6Step_GateSealPackAndHold removes the data rows at once and returns the
            // command for the header. The header is still readable until the test executes that
            // command.
            DbCommand header = q.delete6Step_GateSealPackAndHold(id);
            Assert.Equal(0, Rows(q.read6Step_GateSealPackAndHold_Data(id)));
            Assert.Equal(DBNull.Value, Only(q.read6Step_GateSealPackAndHold_Header(id), "fld_Final_Desired_Part_Weight"));
            Assert.Equal(1, header.ExecuteNonQuery());
            Assert.Equal(0, Rows(q.read6Step_GateSealPackAndHold_Header(id)));

            // The bytes include 0 and 255, so the round trip shows the image column keeps binary
            // data unchanged.
            byte[] image = { 0x89, 0x50, 0x4E, 0x47, 0, 255 };
            // saveHotGatesealStudy runs its own statement. Its NaN argument is read back below as
            // DBNull in fldMiny.
            q.saveHotGatesealStudy(id, image, "hot", 0, 10, double.NaN, 5);
            Assert.Equal(image, q.readHotGatesealStudy(id));
            // For an id with no saved study, readHotGatesealStudy returns null instead of an empty
            // array.
            Assert.Null(q.readHotGatesealStudy(id + 1));
            Assert.Equal(DBNull.Value, Only(q.read6Step_HotGateSealStudyComment(id), "fldMiny"));
            Assert.Equal(1, q.delete6Step_HotGateSealStudy(id).ExecuteNonQuery());
        }

        [Fact]
        public void doe_experiment_factors_design_responses_and_data()
        {
            const int mold = 7401;
            q.insertExperimentHeaders(mold, "Exp 1", "Operator's run", new DateTime(2026, 12, 3, 10, 0, 0), new DateTime(2026, 12, 4)).ExecuteNonQuery();
            // The experiment id is looked up by name and mold number after the insert. The newest
            // experiment is also the maximum id.
            int exp = q.getExperimentId("Exp 1", mold);
            Assert.Equal(exp, q.FindMaximumExperimentId());
            // An apostrophe in the description is stored as "~~".
            Assert.Equal("Operator~~s run", Only(q.ReadExpdescDOE(exp), "expdesc"));
            q.insertFactors(exp, 1, "Melt temp", "C", 240, 220, "Easy", 0.1).ExecuteNonQuery();
            q.insertFactors(exp, 2, "Hold time", "s", 5, 3, "Hard", 0.5).ExecuteNonQuery();
            Assert.Equal(2, q.readCountSpecificFactor(exp));
            q.insertFullFractFractional(exp, "Full", 4, "Yes", "1,2,3,4").ExecuteNonQuery();
            Assert.Equal(4, Convert.ToInt32(Only(q.readSpecificDisplayDtls(exp), "runs")));
            // CheckExpIDDOE stays false until a quantitative response exists for the experiment,
            // and it turns true once one is inserted.
            Assert.False(q.CheckExpIDDOE(exp));
            q.insertQuant_Response(exp, 1, 1, "Weight", 10, 0.5, 0.5, 3).ExecuteNonQuery();
            Assert.True(q.CheckExpIDDOE(exp));
            q.insertData_Response(exp, 1, 1, 10.25, 2).ExecuteNonQuery();
            // readQuantResp finds the value inserted with 2 as the last argument of
            // insertData_Response.
            Assert.Equal(10.25, Convert.ToDouble(Only(q.readQuantResp(exp, 1, 2), "quantvalue")));
            // The third column of the full-runs result for two factors is named F1F2.
            using (DbDataReader r = q.Select_All_FullRuns2Factor().ExecuteReader())
                Assert.Equal("F1F2", r.GetName(2));

            // Child rows go first and the experiment header last. Afterwards, both the factor
            // count and the lookup by name return 0.
            foreach (DbCommand delete in new[] { q.deleteQuantdata(exp), q.deleteQuant_Responses(exp), q.deleteDisplay(exp), q.deleteFactors(exp), q.deleteExperimentHeader(exp) })
                delete.ExecuteNonQuery();
            Assert.Equal(0, q.readCountSpecificFactor(exp));
            Assert.Equal(0, q.getExperimentId("Exp 1", mold));
        }

        [Fact]
        public void quality_study_index_dimensions_grids_and_deletes()
        {
            // A fresh quality id, the current maximum plus one.
            int id = q.getMaxQualityId() + 1;
            // insertQualityIndex and the inserts after it run their own statements, so none of
            // them is executed here.
            q.insertQualityIndex(id, 7501, "QS 1", new DateTime(2026, 12, 5, 16, 0, 0));
            Assert.True(q.checkQualitySessionExist("QS 1", 7501));
            Assert.Equal(id, q.GetQualityId(7501, "QS 1"));
            q.insertDimInfoData("D1", id, 10.0, 0.1, -0.1, true, "Yes");
            q.insertFullDimVerification(id, 1, 1, 10.02);
            // A NaN measurement still adds a row, so the verification reader below counts two
            // rows.
            q.insertFullDimVerification(id, 1, 2, double.NaN);
            q.insertSampleSize(id, 5, 30, 10);
            q.insertPostMoldShrinkageStudy(id, 4, 1, "0.5");
            Assert.Equal(10.0, Convert.ToDouble(Only(q.readData(id), "fldNominal")));
            Assert.Equal(2, Rows(q.readFullDimVeri(id)));
            Assert.Equal(30, Convert.ToInt32(Only(q.readSampleSizes(id), "fldSampleSizeStatAnalysis")));
            // getMaxRownumber gives 4 for this id and 0 for an id with no rows, rather than
            // failing on an empty table.
            Assert.Equal(4, q.getMaxRownumber(id));
            Assert.Equal(0, q.getMaxRownumber(id + 1));

            // Each delete runs on its own. Afterwards, the verification rows are gone and the
            // session name is no longer found.
            q.deleteFullDimVeri(id);
            q.deleteData(id);
            q.deleteSampleSize(id);
            q.deletePostMoldShrinkage(id);
            q.deleteQualityIndex(id);
            Assert.Equal(0, Rows(q.readFullDimVeri(id)));
            Assert.False(q.checkQualitySessionExist("QS 1", 7501));
        }

        [Fact]
        public void equipment_qualification_session_linearity_load_sensitivity_and_comments()
        {
            // A fresh qualification id, the current maximum plus one.
            int eq = q.GetMaxEquipmentQualificationId() + 1;
            q.saveEquipmentQualification(eq, "M-77", 7601, new DateTime(2026, 12, 6), "EQ 1").ExecuteNonQuery();
            Assert.Equal(eq, q.GetEquipmentQualification(7601, "EQ 1"));
            // The overload that also takes a mold number narrows the lookup, so a different mold
            // number returns 0.
            Assert.Equal(eq, q.GetEquipmentQualification(7601, "EQ 1", "M-77"));
            Assert.Equal(0, q.GetEquipmentQualification(7601, "EQ 1", "M-78"));
            Assert.Equal("M-77", q.readMoldNumberEquipmentQualification(eq));

            // The NaN argument is stored as NULL in fldAcceptableVariation, as the reader shows.
            q.saveInjSpeedLinearity(eq, 50, 5, 10, 25, 1.2, double.NaN).ExecuteNonQuery();
            using (DbDataReader r = q.readInjSpeedLinearity(eq))
            {
                Assert.True(r.Read());
                Assert.Equal(1.2, Convert.ToDouble(r["fldActualFillTime"]), 5);
                Assert.Equal(DBNull.Value, r["fldAcceptableVariation"]);
            }
            q.insertLoadSensitivityTest(eq, 25, 1.1, 900, 1.0, 700, 1, 6).ExecuteNonQuery();
            // The row count of the load sensitivity grid comes back as 6, the last argument of the
            // insert.
            Assert.Equal(6, q.GetRowCntLoadSensitivityTest(eq));
            Assert.Equal(900.0, Convert.ToDouble(Only(q.openLoadSensitivityTest(eq, 1), "fldPeakPressureMold")));

            // Dynamic check ring: 15 rows until a header says otherwise.
            Assert.Equal(15, q.GetRowCntDynamicCheckRing(eq));
            // The header is inserted with 4 as the row count, so the dynamic check ring grid
            // reports 4 rows from then on.
            q.insertDynamicCheckRingHeader(eq, 4, 0, "Shot").ExecuteNonQuery();
            Assert.Equal(1, q.updateDynamicCheckRingHeader(eq, 0, "Shot no").ExecuteNonQuery());
            q.insertDynamicCheckRingData(eq, "Ring", double.NaN, 1, 0, 20.5).ExecuteNonQuery();
            Assert.Equal(4, q.GetRowCntDynamicCheckRing(eq));
            Assert.Equal("Shot no", Only(q.openDynamicCheckRingHeader(eq), "fldColHeader"));
            Assert.Equal(DBNull.Value, Only(q.openDynamicCheckRingData(eq, 1, 0), "fldAcceptableMinVariation"));

            // Saving a comment replaces the one of the same record and tab.
            q.Save_EquipmentQualificationTabs_Comments(eq, 2, "first").ExecuteNonQuery();
            // The second save for the same record and tab leaves one comment, and Only fails
            // unless exactly one row is left.
            q.Save_EquipmentQualificationTabs_Comments(eq, 2, "second").ExecuteNonQuery();
            Assert.Equal("second", Only(q.Get_EquipmentQualificationTabs_Comments(eq, 2), "fld_Comment"));

            // Grid rows and headers are deleted before the qualification row itself.
            q.deleteInjSpeedLinearity(eq).ExecuteNonQuery();
            q.deleteLoadSensitivityTest(eq).ExecuteNonQuery();
            q.deleteDynamicCheckRingData(eq).ExecuteNonQuery();
            q.deleteDynamicCheckRingHeader(eq).ExecuteNonQuery();
            q.deleteEquipmentQual(eq).ExecuteNonQuery();
            // With no row left the grid falls back to its default 10 rows.
            Assert.Equal(10, q.GetRowCntLoadSensitivityTest(eq));
            Assert.False(q.CheckSessionNamePresent_EquQual("EQ 1", 7601));
        }

        [Fact]
        public void reports_and_referred_documents_of_a_project()
        {
            // A project id with no row yields 0 as its primary key.
            Assert.Equal(0, q.get_Project_primaryKey("P-78"));
            // The project and its mold link are inserted with raw SQL through Get_Command and
            // Set_Parameter, which gives the report methods a primary key to use.
            DbCommand project = q.Get_Command("INSERT INTO tbl_Project_Details(fld_Project_id, fld_Project_Name) VALUES(@id, @name)");
            q.Set_Parameter(project, "@id", "P-78", DbType.String);
            q.Set_Parameter(project, "@name", "Project 78", DbType.String);
            project.ExecuteNonQuery();
            int pk = q.get_Project_primaryKey("P-78");
            DbCommand link = q.Get_Command("INSERT INTO tbl_Project_Mold_Index(fld_Project_primary_key, fld_Mold_id) VALUES(@pk, @mold)");
            q.Set_Parameter(link, "@pk", pk, DbType.Int32);
            q.Set_Parameter(link, "@mold", 7801, DbType.Int32);
            link.ExecuteNonQuery();

            // Save_Report_Data runs its own statement.
            q.Save_Report_Data(pk, 7801, "Report.PDF", "first", new DateTime(2026, 12, 7), "pdf");
            // The file is found under a name that differs only in case.
            Assert.True(q.Is_Doc_Exists(pk, 7801, "report.pdf"));
            // The record count is looked up by the project id, not by the primary key.
            Assert.Equal(1, q.get_count_records("P-78"));
            int report = Convert.ToInt32(Only(q.Get_All_Reports_Values("P-78"), "fld_Report_id"));
            q.Update_Report_Values(report, "second", new DateTime(2026, 12, 8));
            Assert.Equal("second", Only(q.Get_Specific_Report_Values("P-78", "Report.PDF"), "fld_Description"));
            // After the delete, the same file name is no longer found.
            q.Delete_Report_Data(pk, 7801, "Report.PDF");
            Assert.False(q.Is_Doc_Exists(pk, 7801, "Report.PDF"));

            q.Save_Referred_Documents(pk, 7801, "/docs/Spec.doc", "spec", new DateTime(2026, 12, 9), "doc");
            // The existence check on referred documents also matches a path that differs only in
            // case.
            Assert.True(q.Is_Referred_Doc_Exists(pk, 7801, "/DOCS/spec.doc"));
            int doc = Convert.ToInt32(Only(q.Get_All_Referred_Doc_Values(pk, 7801), "fld_Referred_Doc_PK"));
            // The update is first called with a different project key and then with the matching
            // one. The final read must show the second description.
            q.Update_Referred_Doc_Values(doc, pk + 1, 7801, "other project", new DateTime(2026, 12, 10));
            q.Update_Referred_Doc_Values(doc, pk, 7801, "spec v2", new DateTime(2026, 12, 10));
            Assert.Equal("spec v2", Only(q.Get_Specific_Referred_Doc_Value(pk, 7801, doc), "fld_Description"));
            // All referred documents are deleted by project key, so the reader for this project
            // and mold returns no rows.
            q.Delete_Referred_Document_Project_PK(pk);
            Assert.Equal(0, Rows(q.Get_All_Referred_Doc_Values(pk, 7801)));
        }

        [Fact]
        public void documents_and_attachments_insert_select_and_delete()
        {
            var date = new DateTime(2026, 12, 11, 15, 45, 0);
            // The date carries a time of day, and the reader below must return the full value,
            // time included.
            q.insertDocQuality(7901, date, "qual.pdf", "Quality", "pdf").ExecuteNonQuery();
            using (DbDataReader r = q.SelectDocQuality(7901))
            {
                Assert.True(r.Read());
                Assert.Equal(date, r["fldDate"]);
                Assert.Equal("Quality", r["fldDescription"]);
            }
            // The quality document is deleted by file name and mold, after which the select finds
            // no rows.
            q.deleteDocAllQuality("qual.pdf", 7901).ExecuteNonQuery();
            Assert.Equal(0, Rows(q.SelectDocQuality(7901)));
        }

        [Fact]
        public void each_kind_of_document_is_kept_apart_and_deleted_by_file_name()
        {
            var date = new DateTime(2026, 12, 12);
            // Each tuple holds the insert, select and delete-by-file-name calls of one document
            // kind, so the loop tests every kind the same way.
            var kinds = new Tuple<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>[]
            {
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocOtherRelatedAttachmentsChecklist(m, date, "f", "d", "t"), q.SelectDocOtherRelatedAttachmentsChecklist, m => q.deleteDocAllDocOtherRelatedAttachmentsChecklist("f", m)),
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocMoldInspectionChecklist(m, date, "f", "d", "t"), q.SelectDocMoldInspectionChecklist, m => q.deleteDocAllMoldInspectionChecklist("f", m)),
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocMoldQualificationChecklist(m, date, "f", "d", "t"), q.SelectDocMoldQualificationChecklist, m => q.deleteDocAllMoldQualificationChecklist("f", m)),
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocOtherRelatedAttachments(m, date, "f", "d", "t"), q.SelectDocOtherRelatedAttachments, m => q.deleteDocAllOtherRelatedAttachments("f", m)),
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocMoldSetupOperator(m, date, "f", "d", "t"), q.SelectDocMoldSetupOperator, m => q.deleteDocAllMoldSetupOperator("f", m)),
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocQualDocORA(m, date, "f", "d", "t"), q.SelectDocQualDocORA, m => q.deleteDocAllQualDocORA("f", m)),
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocQualDocPPAP(m, date, "f", "d", "t"), q.SelectDocQualDocPPAP, m => q.deleteDocAllQualDocPPAP("f", m)),
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocQualDocIQOQPQ(m, date, "f", "d", "t"), q.SelectDocQualDocIQOQPQ, m => q.deleteDocAllQualDocIQOQPQ("f", m)),
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocQualDocPS(m, date, "f", "d", "t"), q.SelectDocQualDocPS, m => q.deleteDocAllQualDocPS("f", m)),
                Tuple.Create<Func<int, DbCommand>, Func<int, DbDataReader>, Func<int, DbCommand>>(m => q.insertDocEquipmentQualification(m, date, "f", "d", "t"), q.SelectDocEquipmentQualification, m => q.deleteDocAllEquipmentQualification("f", m)),
            };
            // Each kind gets its own mold number, and a second copy goes under that number plus
            // 100. Deleting the first copy must affect one row and leave the other copy in place.
            for (int i = 0; i < kinds.Length; i++)
            {
                int mold = 7950 + i;
                kinds[i].Item1(mold).ExecuteNonQuery();
                kinds[i].Item1(mold + 100).ExecuteNonQuery();
                Assert.Equal(1, Rows(kinds[i].Item2(mold)));
                Assert.Equal(1, kinds[i].Item3(mold).ExecuteNonQuery());
                Assert.Equal(0, Rows(kinds[i].Item2(mold)));
                Assert.Equal(1, Rows(kinds[i].Item2(mold + 100)));
            }
            // Descriptions change by mold or machine, file name and type; equipment documents also go by type.
            q.insertDocOtherRelatedAttachments(7990, date, "f", "d", "t").ExecuteNonQuery();
            Assert.Equal(0, q.updateDocOtherRelatedAttachments(7990, "f", "new", "u").ExecuteNonQuery());
            Assert.Equal(1, q.updateDocOtherRelatedAttachments(7990, "f", "new", "t").ExecuteNonQuery());
            Assert.Equal("new", Only(q.SelectDocOtherRelatedAttachments(7990), "fldDescription"));
            q.insertDocEquipmentQualification(7991, date, "g", "d", "manual").ExecuteNonQuery();
            Assert.Equal(1, q.updateDocEquipmentQualification(7991, "g", "new", "manual").ExecuteNonQuery());
            // Equipment qualification documents can also be deleted by type and machine, without a
            // file name.
            Assert.Equal(1, q.deleteDocAllEquipmentQualificationType("manual", 7991).ExecuteNonQuery());
            q.insertDocKnowledgebase(date, "kb.txt", "note", "txt").ExecuteNonQuery();
            // Knowledge base documents have no mold and are deleted by file name alone.
            Assert.Equal(1, q.deleteDocAllKnowledgebase("kb.txt").ExecuteNonQuery());
        }

        [Fact]
        public void water_line_mold_temperature_map_and_auxiliary_table()
        {
            // A fresh table id, the current maximum plus one, ties the water line row to its
            // auxiliary table rows.
            int table = q.GetMaxTableID() + 1;
            q.insertWaterLineData(8001, 1, "<chart/>", table).ExecuteNonQuery();
            // The check matches both mold and plate, so plate 2 of the same mold reads as absent.
            Assert.True(q.CkeckMoldIDANDPlateID(8001, 1));
            Assert.False(q.CkeckMoldIDANDPlateID(8001, 2));
            Assert.Equal(table, q.GetTableIDWaterLine(8001, 1));
            q.updateWaterLineData(8001, 1, "<chart v='2'/>").ExecuteNonQuery();
            Assert.Equal("<chart v='2'/>", Only(q.readWaterLineData(8001, 1, table), "fldFlowChartData"));
            // Row 2 is inserted before row 1, and the reader below must still return row 1 first,
            // so the test relies on rows coming back by row number.
            q.insertTableData(table, 2, "Water", 20, 25, 4.5, 1.2, 2, "gpm", "psi", "F").ExecuteNonQuery();
            q.insertTableData(table, 1, "Oil", 60, 65, 3.0, 0.8, 1, "gpm", "psi", "F").ExecuteNonQuery();
            // The update of row 2 affects exactly one row and replaces every field of that row.
            Assert.Equal(1, q.Updatetabledata(table, 2, "Glycol", 21, 26, 4.0, 1.1, 2, "lpm", "bar", "C").ExecuteNonQuery());
            using (DbDataReader r = q.readTableDetails(table))
            {
                Assert.True(r.Read());
                Assert.Equal("Oil", r["fldCoolant"]);
                Assert.True(r.Read());
                Assert.Equal("Glycol", r["fldCoolant"]);
            }
            Assert.True(q.CkeckTableID(table, 2));
            // Deleting the table's data removes both rows, and deleting the water line row removes
            // its one row.
            Assert.Equal(2, q.deleteTableDataSql(table).ExecuteNonQuery());
            Assert.Equal(1, q.deleteStringfromtableSql(8001, 1).ExecuteNonQuery());

            q.insertWaterLineDataMoldTempMap(8002, 1, "map1").ExecuteNonQuery();
            q.insertWaterLineDataMoldTempMap(8002, 2, "map2").ExecuteNonQuery();
            Assert.Equal("map2", Only(q.readWaterLineDataMoldTempMap(8002, 2), "fldFlowChartData"));
            // Deleting plate 1 of the mold temperature map leaves plate 2, which the delete by
            // mold then removes as the single remaining row.
            Assert.Equal(1, q.deleteMoldTempMapDatasql(8002, 1).ExecuteNonQuery());
            Assert.Equal(1, q.deleteMoldTempMapData(8002).ExecuteNonQuery());

            q.insertWaterLineDataCavityLayout(8003, 1, "layout1").ExecuteNonQuery();
            q.insertWaterLineDataCavityLayout(8003, 2, "layout2").ExecuteNonQuery();
            Assert.Equal("layout1", Only(q.readWaterLineDataCavityLayout(8003, 1), "fldFlowChartData"));
            // The cavity layout works the same way: delete plate 2 first, then the delete by mold
            // removes the one row left.
            Assert.Equal(1, q.deleteMoldTempCavityLayoutSql(8003, 2).ExecuteNonQuery());
            Assert.Equal(1, q.deleteMoldTempCavityLayout(8003).ExecuteNonQuery());
        }

        [Fact]
        public void melt_preparation_session_screw_rotation_and_back_pressure()
        {
            // A fresh melt preparation id, the current maximum plus one.
            int id = q.GetMaxMeltPreparationId() + 1;
            q.saveMeltPreparationIndex(id, 8101, 12, new DateTime(2026, 12, 13), "MP 1", new DateTime(2026, 12, 13)).ExecuteNonQuery();
            Assert.True(q.CheckSessionNamePresentMeltPreparation("MP 1", 8101));
            Assert.False(q.CheckSessionNamePresentMeltPreparation("MP 1", 8102));
            // The duplicate check takes only the session name, with no mold number.
            Assert.True(q.CheckForDuplicateSessionName("MP 1"));
            Assert.Equal(id, q.GetMeltPreparationId(8101, "MP 1"));
            // The table is made by the upgrade; its dates order as dates, newest first.
            q.saveMeltPreparationIndex(id + 1, 8101, 12, new DateTime(2026, 12, 13), "MP 2", new DateTime(2026, 12, 20)).ExecuteNonQuery();
            // The first session gets a later modified date than the second. The reader ordered
            // newest first must then return it first.
            q.Set_Modified_Date("tbl_Melt_Preperation_Session_Details", "fld_Melt_Preparation_Study_ID", id, new DateTime(2027, 1, 2));
            using (DbDataReader r = q.readMeltPreparation_by_DESC(8101))
                Assert.True(r.Read() && "MP 1".Equals(r["fld_Session_Name"]));
            // The second session is only needed for the ordering check, so it is deleted right
            // away.
            q.deleteMeltPreparationIndex(id + 1).ExecuteNonQuery();

            // The NaN argument is read back below as DBNull in fld_Acceptable_Diff.
            q.Save_tbl_Screw_Rotation_Header(id, 230, double.NaN, "rpm").ExecuteNonQuery();
            q.Save_tbl_Screw_Rotation_Header_Comments(id, "steady").ExecuteNonQuery();
            q.Save_tbl_Screw_Rotation_Barrel_Settings(id, 1, "Zone 1", "220").ExecuteNonQuery();
            q.Save_tbl_Screw_Rotation_Data(id, 100, 231.5).ExecuteNonQuery();
            using (DbDataReader r = q.read_tbl_Screw_Rotation_Header(id))
            {
                Assert.True(r.Read());
                Assert.Equal(230.0, Convert.ToDouble(r["fld_Target_Melt_Temp"]));
                Assert.Equal(DBNull.Value, r["fld_Acceptable_Diff"]);
            }
            Assert.Equal("steady", Only(q.read_tbl_Screw_Rotation_Header_Comments(id), "fld_Comments"));
            Assert.Equal("Zone 1", Only(q.read_tbl_Screw_Rotation_Barrel_Settings(id), "fld_Row_1"));
            Assert.Equal(231.5, Convert.ToDouble(Only(q.read_tbl_Screw_Rotation_Data(id), "fld_Actual_Melt_Temp")));

            // A fresh header text id, the current maximum plus one. It is passed explicitly to the
            // column header and to the data row.
            int header = q.GetMaxHeaderTextId() + 1;
            q.Save_tbl_Back_Pressure_Header_Details(id, "bar", "bp").ExecuteNonQuery();
            q.Save_tbl_Back_Pressure_Column_Header(header, id, "50 bar").ExecuteNonQuery();
            q.Save_tbl_Back_Pressure_Data(id, header, 1, 20.5).ExecuteNonQuery();
            // The header text id is found again by session and column text.
            Assert.Equal(header, q.GetHeaderTextId(id, "50 bar"));
            Assert.Equal(20.5, Convert.ToDouble(Only(q.read_tbl_Back_Pressure_Data(id, header), "fld_Part_Weight_Value")));
            // Data and column headers go at once; the header details when the caller runs the command.
            DbCommand details = q.delete_BackPressure_Details(id);
            Assert.Equal(0, Rows(q.read_tbl_Back_Pressure_Column_Header(id)));
            Assert.Equal(1, details.ExecuteNonQuery());

            // The screw rotation rows go before the index row. Afterwards, no session of that name
            // remains anywhere.
            q.delete_Screw_Rotation(id).ExecuteNonQuery();
            q.deleteMeltPreparationIndex(id).ExecuteNonQuery();
            Assert.Equal(0, Rows(q.read_tbl_Screw_Rotation_Data(id)));
            Assert.False(q.CheckForDuplicateSessionName("MP 1"));
        }

        [Fact]
        public void session_locks_and_the_shared_path()
        {
            var at = new DateTime(2026, 12, 13, 8, 15, 0);
            // Two different addresses lock different sessions of the same mold, and each Lock call
            // reports one affected row.
            Assert.Equal(1, q.Lock("10.0.0.5", 8201, "SixStep", "Run A", 1, at, "ann", "PC-5"));
            Assert.Equal(1, q.Lock("10.0.0.6", 8201, "SixStep", "Run B", 2, at, "bob", "PC-6"));
            // Is_Lock reads the lock by mold and type, so the first locker's user name comes back.
            Assert.Equal("ann", Only(q.Is_Lock(8201, 1), "fld_Nautilus_User_Name"));
            // Unlocking from another address leaves the lock in place, and only the owning address
            // removes it.
            q.Unlock("10.0.0.6", 8201, 1);
            Assert.Equal(1, Rows(q.Is_Lock(8201, 1)));
            q.Unlock("10.0.0.5", 8201, 1);
            Assert.Equal(0, Rows(q.Is_Lock(8201, 1)));
            // Locks of an address or of a machine name go together.
            q.Lock("10.0.0.7", 8202, "DOE", "Exp", 3, at, "bob", "PC-6");
            // The address given matches no lock, but the machine name matches, and the lock goes.
            // Get_Session_Info then returns no rows at all.
            q.Delete_Locked_Sessions("10.0.0.9", "PC-6");
            Assert.Equal(0, Rows(q.Get_Session_Info()));

            // The shared path table is cleared first, so the insert leaves exactly one row, and
            // the final delete reports that one row.
            q.Delete_Shared_Path();
            q.Insert_Shared_Path(@"\\server\nautilus");
            Assert.Equal(@"\\server\nautilus", Only(q.Get_Shared_Path(), "fld_Path"));
            Assert.Equal(1, q.Delete_Shared_Path());
        }
    }
}
