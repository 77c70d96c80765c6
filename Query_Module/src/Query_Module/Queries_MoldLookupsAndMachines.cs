/*
 * Reads and writes mold and machine records for the partial Queries class through the shared
 * connection con and, for most readers, the shared field readDtls. Each method first opens con if
 * it is Closed, passes its SQL text to Get_Command and binds values with Set_Parameter. Readers
 * come back open for the caller to iterate. Scalar lookups return 0 or an empty string when no row
 * matches or the table is empty. The insert, update, delete and ALTER TABLE methods return their
 * command unexecuted so the caller chooses when to run it. Only insertMachine_Material and
 * Insert_Mold_Parts execute their writes themselves, and nothing here closes con.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// Returns an open reader over every column of the mold rows whose fldMoldNumber equals
        /// MoldNumber. The reader is also kept in readDtls, so the next call that assigns readDtls
        /// replaces it. Unlike the part-number and part-description lookups below, the value is
        /// bound exactly as given, with no space appended.
        /// </summary>
        public DbDataReader readAllDetailsForGivenMoldNumberMoldDtls(string MoldNumber)
        {
            // The connection is opened only when its state is Closed; any other state is left as
            // it is, and no method here closes it again, so it stays open across calls.
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber = @fldMoldNumber");
            Set_Parameter(cmdReadDtls, "@fldMoldNumber", MoldNumber);

            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Looks up mold rows by part number and hands back the open reader, which is also stored
        /// in readDtls.
        /// </summary>
        public DbDataReader readMoldNumberForGivenPartNumberMoldDtls(string PartNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMoldDatabase WHERE "
                                          + " fldPartNumber= @fldPartNumber");
            // One space is appended before binding, so "A12" is sent as "A12 ". Whether stored
            // values without that trailing space still match depends on how the database compares
            // trailing spaces.
            Set_Parameter(cmdReadDtls, "@fldPartNumber", PartNumber + " ");

            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }
        /// <summary>
        /// Same pattern as the part-number lookup, filtered on fldPartDesc instead.
        /// </summary>
        public DbDataReader readAllDtlsForGivenPartDescMoldDtls(string PartDesc)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMoldDatabase WHERE "
                                          + " fldPartDesc= @fldPartDesc");
            // As with the part number, the description is bound with one space appended, so
            // "Cover" is sent as "Cover ".
            Set_Parameter(cmdReadDtls, "@fldPartDesc", PartDesc + " ");

            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }


        /// <summary>
        /// Returns the highest fldMoldIDPK in tblMoldDatabase, or 0 when the table has no rows.
        /// </summary>
        public int GetMoldID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdgetID = Get_Command("SELECT MAX(fldMoldIDPK) FROM tblMoldDatabase");
            // MAX over an empty table still returns one row holding NULL, which arrives as
            // DBNull.Value, so this check catches the empty case. When rows exist, the query is
            // executed a second time to read the value; for example, IDs 3, 8 and 15 give 15.
            if (cmdgetID.ExecuteScalar().Equals(DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(cmdgetID.ExecuteScalar());
        }

        /// <summary>
        /// Finds the primary key of a mold by its number, binding the number explicitly as a
        /// string.
        /// </summary>
        public int GetMoldID(string MoldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdgetID = Get_Command("SELECT fldMoldIDPK FROM tblMoldDatabase WHERE fldMoldNumber = @MoldNumber");
            Set_Parameter(cmdgetID, "@MoldNumber", MoldNumber, DbType.String);
            // ExecuteScalar returns null when no mold has that number, and Convert.ToInt32(null)
            // yields 0, so an unknown MoldNumber gives 0. When several rows match, the first row's
            // value is used.
            return Convert.ToInt32(cmdgetID.ExecuteScalar());
        }

        /// <summary>
        /// Reads the fldNumberOfBases value for one mold number.
        /// </summary>
        public int Get_Number_Of_Bases(string MoldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdgetNumBases = Get_Command("SELECT fldNumberOfBases FROM tblMoldDatabase WHERE fldMoldNumber = @fldMoldNumber");
            Set_Parameter(cmdgetNumBases, "@fldMoldNumber", MoldNumber);
            // Two cases give 0. If no mold matches, ExecuteScalar returns null, IsDBNull is false,
            // and Convert.ToInt32(null) is 0. If the field is NULL, it arrives as DBNull and is
            // caught here. A stored 4 returns 4 after the query runs a second time.
            if (Convert.IsDBNull(cmdgetNumBases.ExecuteScalar()))
                return 0;
            else
                return Convert.ToInt32(cmdgetNumBases.ExecuteScalar());
        }

        /// <summary>
        /// Builds, but does not run, a schema change that adds a Text column fldHotRunnerVolume to
        /// tblMoldDatabase. The caller executes it, and running it against a table that already has
        /// that column makes the database reject the statement.
        /// </summary>
        public DbCommand addHotRunnerVol()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdaddHotRunnerVol = Get_Command("ALTER TABLE tblMoldDatabase ADD fldHotRunnerVolume Text");
            return cmdaddHotRunnerVol;
        }

        /// <summary>
        /// Same shape as addHotRunnerVol, for the column fldReqMldOpenStroke; it is likewise left
        /// to the caller to execute, and should run only on a table lacking that column.
        /// </summary>
        public DbCommand addReqMoldOpenStroke()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdaddRMOS = Get_Command("ALTER TABLE tblMoldDatabase ADD fldReqMldOpenStroke Text");
            return cmdaddRMOS;
        }

        /// <summary>
        /// Matches machines whose number, make or type is LIKE searchfor. No wildcards are added
        /// here, so the caller's string sets the pattern: "%50%" finds any of the three fields
        /// containing 50, while "50" alone matches only fields equal to 50.
        /// </summary>
        public DbDataReader searchString_Machine(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldSearchString or fldMake LIKE @fldSearchString or fldType LIKE @fldSearchString");
            // A single parameter serves all three LIKE placeholders, which share its name.
            Set_Parameter(cmdReadDtls, "@fldSearchString", searchfor, DbType.String);
            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Works like searchString_Machine, but also compares the numeric columns, from tonnage
        /// through screw rotation speed, against a number taken from the same search text.
        /// </summary>
        public DbDataReader searchNumber_Machine(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldSearchString or fldMake LIKE @fldSearchString or fldType LIKE @fldSearchString or fldTonnage LIKE @searchfor or fldScrewDiameter LIKE @searchfor or fldShotSizeWt LIKE @searchfor or fldIntensificationRatio LIKE @searchfor or fldMaxPlasticInjectionPressure LIKE @searchfor or fldMinAllowableMoldStackHt LIKE @searchfor or fldMaxAllowableMoldStackHt LIKE @searchfor or fldMaxMoldOpenDaylight LIKE @searchfor or fldTiebarClearanceWidth LIKE @searchfor or fldMaxMoldVerticalHeight LIKE @searchfor or fldMaxMoldWidth LIKE @searchfor or fldNumberOfCorePulls LIKE @searchfor or fldMaxHydPress LIKE @searchfor or fldMaxInjectionVelocity LIKE @searchfor or fldMaxScrewRotationSpeed LIKE @searchfor ");
            // The text columns use @fldSearchString and the numeric columns use @searchfor, so two
            // parameters are bound from the one input.
            var numericSearch = searchfor;
            // Percent signs are stripped only from the numeric copy. For "%12.5%", the text
            // columns still get the pattern "%12.5%", while 12.5 is bound as a double for the
            // numeric columns.
            numericSearch = numericSearch.Replace("%", "");
            Set_Parameter(cmdReadDtls, "@fldSearchString", searchfor, DbType.String);
            Set_Parameter(cmdReadDtls, "@searchfor", Convert.ToDouble(numericSearch), DbType.Double);
            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Reports whether any machine number matches MachineID under LIKE. A MachineID containing
        /// % or _ therefore acts as a pattern rather than a literal number.
        /// </summary>
        public bool FindDuplicate_Machine(string MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldMachineNumber");
            Set_Parameter(cmdReadDtls, "@fldMachineNumber", MachineID, DbType.String);
            readDtls = cmdReadDtls.ExecuteReader();
            // A single row is enough to return true. The reader is not read further and stays in
            // readDtls after the method returns.
            if (readDtls.Read())
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// LIKE search on the machine number alone; the caller supplies any wildcards, and the
        /// reader is stored in readDtls and returned.
        /// </summary>
        public DbDataReader searchMachineMachineNumber(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldMachineNumber");
            Set_Parameter(cmdReadDtls, "@fldMachineNumber", searchfor, DbType.String);
            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// LIKE search on fldMake alone, following the same wildcard and reader rules as
        /// searchMachineMachineNumber.
        /// </summary>
        public DbDataReader searchMachineMake(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachineDatabase WHERE fldMake LIKE @fldMake");
            Set_Parameter(cmdReadDtls, "@fldMake", searchfor, DbType.String);
            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// LIKE search on fldType alone, following the same wildcard and reader rules as
        /// searchMachineMachineNumber.
        /// </summary>
        public DbDataReader searchMachineType(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachineDatabase WHERE fldType LIKE @fldType");
            Set_Parameter(cmdReadDtls, "@fldType", searchfor, DbType.String);
            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Returns every machine row, unfiltered, as an open reader that is also held in readDtls.
        /// </summary>
        public DbDataReader readMachineDtls()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachineDatabase");

            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }

        public DbDataReader readMachineDtls(int MachineIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // The ID is an int concatenated into the SQL text rather than bound, so 7 produces
            // "SELECT * FROM tblMachineDatabase WHERE fldMachineIDPK = 7".
            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachineDatabase WHERE fldMachineIDPK = " + MachineIDPK);

            readDtls = cmdReadDtls.ExecuteReader();

            return readDtls;
        }
        /// <summary>
        /// Returns an unexecuted INSERT of one machine row, which the caller runs, for example with
        /// ExecuteNonQuery. The column list, the VALUES list and the Set_Parameter calls each hold
        /// 33 entries in the same order, and all three must change together when a field is added.
        /// </summary>
        public DbCommand InsertMachineDtls(string MachineNumber, string Make, string Type, double Tonnage, double ScrewDiameter, double ShotSizeWt, double IntensificationRatio, double MaxPlasticInjectionPressure, double MinAllowableMoldStackHt, double MaxAllowableMoldStackHt, double MaxMoldOpenDaylight, double TiebarClearanceWidth, double MaxMoldVerticalHeight, double MaxMoldWidth, double NumberOfCorePulls, double MaxHydPress, string TonnageUnit, string ScrewDiameterUnit, string ShotSizeWtUnit, string MaxPlasticInjectionPressureUnit, string MinAllowableMoldStackHtUnit, string MaxAllowableMoldStackHtUnit, string MaxMoldOpenDaylightUnit, string TiebarClearanceWidthUnit, string MaxMoldVerticalHeightUnit, string MaxMoldWidthUnit, string MaxHydPressUnit, double MaxInjectionVelocity, double MaxScrewRotationSpeed , string MaxScrewRotationSpeedUnit , string MaxInjectionSpeed_Unit , double Max_Melt_Temp , string Max_Melt_Temp_Unit)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdInsertDtls = Get_Command("INSERT INTO tblMachineDatabase("
            + "fldMachineNumber,fldMake,fldType,fldTonnage,fldScrewDiameter,fldShotSizeWt,fldIntensificationRatio,"
            + "fldMaxPlasticInjectionPressure,fldMinAllowableMoldStackHt,fldMaxAllowableMoldStackHt,"
            + "fldMaxMoldOpenDaylight,fldTiebarClearanceWidth,fldMaxMoldVerticalHeight,fldMaxMoldWidth"
            + ",fldNumberOfCorePulls,fldMaxHydPress,fldTonnageUnit,fldScrewDiameterUnit,fldShotSizeWtUnit,"
            + "fldMaxPlasticInjectionPressureUnit,fldMinAllowableMoldStackHtUnit,fldMaxAllowableMoldStackHtUnit,"
            + "fldMaxMoldOpenDaylightUnit,fldTiebarClearanceWidthUnit,fldMaxMoldVerticalHeightUnit,"
            + "fldMaxMoldWidthUnit,fldMaxHydPressUnit,fldMaxInjectionVelocity,fldMaxScrewRotationSpeed,fldMaxScrewRotationSpeedUnit,fldMaxInjectionVelocity_Unit , fldMax_Melt_Temp , fldMax_Melt_Temp_Unit) "
                                           + "VALUES(@fldMachineNumber,@fldMake,@fldType,@fldTonnage,@fldScrewDiameter,@fldShotSizeWt,@fldIntensificationRatio,"
                                           + "@fldMaxPlasticInjectionPressure,@fldMinAllowableMoldStackHt,@fldMaxAllowableMoldStackHt,"
                                           + "@fldMaxMoldOpenDaylight,@fldTiebarClearanceWidth,@fldMaxMoldVerticalHeight,@fldMaxMoldWidth,"
                                           + "@fldNumberOfCorePulls,@fldMaxHydPress,@fldTonnageUnit,@fldScrewDiameterUnit,@fldShotSizeWtUnit,"
                                           + "@fldMaxPlasticInjectionPressureUnit,@fldMinAllowableMoldStackHtUnit,@fldMaxAllowableMoldStackHtUnit,"
                                           + "@fldMaxMoldOpenDaylightUnit,@fldTiebarClearanceWidthUnit,@fldMaxMoldVerticalHeightUnit,"
                                           + "@fldMaxMoldWidthUnit,@fldMaxHydPressUnit,"
                                           + "@fldMaxInjectionVelocity,@fldMaxScrewRotationSpeed,@fldMaxScrewRotationSpeedUnit,@fldMaxInjectionVelocity_Unit , @fldMax_Melt_Temp , @fldMax_Melt_Temp_Unit)");

            // Parameters are added in the same order as their placeholders. Providers that bind by
            // position rather than by name depend on that order, so a new field needs its
            // placeholder and its Set_Parameter call at matching positions.
            Set_Parameter(cmdInsertDtls, "@fldMachineNumber", MachineNumber, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMake", Make, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldType", Type, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldTonnage", Tonnage, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldScrewDiameter", ScrewDiameter, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldShotSizeWt", ShotSizeWt, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldIntensificationRatio", IntensificationRatio, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMaxPlasticInjectionPressure", MaxPlasticInjectionPressure, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMinAllowableMoldStackHt", MinAllowableMoldStackHt, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMaxAllowableMoldStackHt", MaxAllowableMoldStackHt, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMaxMoldOpenDaylight", MaxMoldOpenDaylight, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldTiebarClearanceWidth", TiebarClearanceWidth, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMaxMoldVerticalHeight", MaxMoldVerticalHeight, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMaxMoldWidth", MaxMoldWidth, DbType.Double);
            // The core-pull count is bound as a double like the measurements, not as an integer.
            Set_Parameter(cmdInsertDtls, "@fldNumberOfCorePulls", NumberOfCorePulls, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMaxHydPress", MaxHydPress, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldTonnageUnit", TonnageUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldScrewDiameterUnit", ScrewDiameterUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldShotSizeWtUnit", ShotSizeWtUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMaxPlasticInjectionPressureUnit", MaxPlasticInjectionPressureUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMinAllowableMoldStackHtUnit", MinAllowableMoldStackHtUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMaxAllowableMoldStackHtUnit", MaxAllowableMoldStackHtUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMaxMoldOpenDaylightUnit", MaxMoldOpenDaylightUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldTiebarClearanceWidthUnit", TiebarClearanceWidthUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMaxMoldVerticalHeightUnit", MaxMoldVerticalHeightUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMaxMoldWidthUnit", MaxMoldWidthUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMaxHydPressUnit", MaxHydPressUnit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMaxInjectionVelocity", MaxInjectionVelocity, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMaxScrewRotationSpeed", MaxScrewRotationSpeed, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMaxScrewRotationSpeedUnit", MaxScrewRotationSpeedUnit, DbType.String);
            // The MaxInjectionSpeed_Unit argument fills fldMaxInjectionVelocity_Unit; the argument
            // name says speed while the column says velocity.
            Set_Parameter(cmdInsertDtls, "@fldMaxInjectionVelocity_Unit", MaxInjectionSpeed_Unit, DbType.String);
            Set_Parameter(cmdInsertDtls, "@fldMax_Melt_Temp", Max_Melt_Temp, DbType.Double);
            Set_Parameter(cmdInsertDtls, "@fldMax_Melt_Temp_Unit", Max_Melt_Temp_Unit, DbType.String);



            return cmdInsertDtls;

        }

       

        /// <summary>
        /// Returns an unexecuted UPDATE that overwrites every listed column of one machine row. No
        /// field is skipped, so values the caller does not mean to change must still be passed in
        /// with their current contents.
        /// </summary>
        public DbCommand UpdateMachineDtls(int MachineIDPK, string MachineNumber, string Make, string Type, double Tonnage, double ScrewDiameter, double ShotSizeWt, double IntensificationRatio, double MaxPlasticInjectionPressure, double MinAllowableMoldStackHt, double MaxAllowableMoldStackHt, double MaxMoldOpenDaylight, double TiebarClearanceWidth, double MaxMoldVerticalHeight, double MaxMoldWidth, double NumberOfCorePulls, double MaxHydPress, string TonnageUnit, string ScrewDiameterUnit, string ShotSizeWtUnit, string MaxPlasticInjectionPressureUnit, string MinAllowableMoldStackHtUnit, string MaxAllowableMoldStackHtUnit, string MaxMoldOpenDaylightUnit, string TiebarClearanceWidthUnit, string MaxMoldVerticalHeightUnit, string MaxMoldWidthUnit, string MaxHydPressUnit, double MaxInjectionVelocity, double MaxScrewRotationSpeed , string fldMaxScrewRotationSpeedUnit , string MaxInjectionSpeed_Unit , double Max_Melt_Temp , string Max_Melt_Temp_Unit)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // The row is chosen by MachineIDPK concatenated into the text, so 12 ends the
            // statement with "WHERE fldMachineIDPK = 12". An ID with no row leaves the update
            // affecting nothing.
            DbCommand cmdUpdateDtls = Get_Command("UPDATE tblMachineDatabase Set fldMachineNumber=@fldMachineNumber,fldMake=@fldMake,fldType=@fldType,fldTonnage=@fldTonnage"
           + ",fldScrewDiameter=@fldScrewDiameter,fldShotSizeWt=@fldShotSizeWt,fldIntensificationRatio=@fldIntensificationRatio"
           + ",fldMaxPlasticInjectionPressure=@fldMaxPlasticInjectionPressure,fldMinAllowableMoldStackHt=@fldMinAllowableMoldStackHt"
           + ",fldMaxAllowableMoldStackHt=@fldMaxAllowableMoldStackHt,fldMaxMoldOpenDaylight=@fldMaxMoldOpenDaylight,fldTiebarClearanceWidth=@fldTiebarClearanceWidth"
           + ",fldMaxMoldVerticalHeight=@fldMaxMoldVerticalHeight,fldMaxMoldWidth=@fldMaxMoldWidth,fldNumberOfCorePulls=@fldNumberOfCorePulls,fldMaxHydPress=@fldMaxHydPress"
           + ",fldTonnageUnit=@fldTonnageUnit,fldScrewDiameterUnit=@fldScrewDiameterUnit,fldShotSizeWtUnit=@fldShotSizeWtUnit"
           + ",fldMaxPlasticInjectionPressureUnit=@fldMaxPlasticInjectionPressureUnit,fldMinAllowableMoldStackHtUnit=@fldMinAllowableMoldStackHtUnit"
           + ",fldMaxAllowableMoldStackHtUnit=@fldMaxAllowableMoldStackHtUnit,fldMaxMoldOpenDaylightUnit=@fldMaxMoldOpenDaylightUnit"
           + ",fldTiebarClearanceWidthUnit=@fldTiebarClearanceWidthUnit,fldMaxMoldVerticalHeightUnit=@fldMaxMoldVerticalHeightUnit"
           + ",fldMaxMoldWidthUnit=@fldMaxMoldWidthUnit,fldMaxHydPressUnit=@fldMaxHydPressUnit "
           + ",fldMaxInjectionVelocity=@fldMaxInjectionVelocity, fldMaxScrewRotationSpeed = @fldMaxScrewRotationSpeed , fldMaxScrewRotationSpeedUnit = @fldMaxScrewRotationSpeedUnit "
           + ",fldMaxInjectionVelocity_Unit=@fldMaxInjectionVelocity_Unit , fldMax_Melt_Temp=@fldMax_Melt_Temp , fldMax_Melt_Temp_Unit=@fldMax_Melt_Temp_Unit "
           + "WHERE fldMachineIDPK = " + MachineIDPK);

            // As in InsertMachineDtls, the binding order follows the placeholder order in the SET
            // list, with the key itself already written into the text.
            Set_Parameter(cmdUpdateDtls, "@fldMachineNumber", MachineNumber, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMake", Make, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldType", Type, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldTonnage", Tonnage, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldScrewDiameter", ScrewDiameter, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldShotSizeWt", ShotSizeWt, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldIntensificationRatio", IntensificationRatio, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldMaxPlasticInjectionPressure", MaxPlasticInjectionPressure, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldMinAllowableMoldStackHt", MinAllowableMoldStackHt, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldMaxAllowableMoldStackHt", MaxAllowableMoldStackHt, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldMaxMoldOpenDaylight", MaxMoldOpenDaylight, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldTiebarClearanceWidth", TiebarClearanceWidth, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldMaxMoldVerticalHeight", MaxMoldVerticalHeight, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldMaxMoldWidth", MaxMoldWidth, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldNumberOfCorePulls", NumberOfCorePulls, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldMaxHydPress", MaxHydPress, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldTonnageUnit", TonnageUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldScrewDiameterUnit", ScrewDiameterUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldShotSizeWtUnit", ShotSizeWtUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMaxPlasticInjectionPressureUnit", MaxPlasticInjectionPressureUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMinAllowableMoldStackHtUnit", MinAllowableMoldStackHtUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMaxAllowableMoldStackHtUnit", MaxAllowableMoldStackHtUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMaxMoldOpenDaylightUnit", MaxMoldOpenDaylightUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldTiebarClearanceWidthUnit", TiebarClearanceWidthUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMaxMoldVerticalHeightUnit", MaxMoldVerticalHeightUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMaxMoldWidthUnit", MaxMoldWidthUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMaxHydPressUnit", MaxHydPressUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMaxInjectionVelocity", MaxInjectionVelocity, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldMaxScrewRotationSpeed", MaxScrewRotationSpeed, DbType.Double);
            // The argument named fldMaxScrewRotationSpeedUnit is an ordinary parameter of this
            // method, and it feeds the placeholder of the same name.
            Set_Parameter(cmdUpdateDtls, "@fldMaxScrewRotationSpeedUnit", fldMaxScrewRotationSpeedUnit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMaxInjectionVelocity_Unit", MaxInjectionSpeed_Unit, DbType.String);
            Set_Parameter(cmdUpdateDtls, "@fldMax_Melt_Temp", Max_Melt_Temp, DbType.Double);
            Set_Parameter(cmdUpdateDtls, "@fldMax_Melt_Temp_Unit", Max_Melt_Temp_Unit, DbType.String);

            return cmdUpdateDtls;
        }

        /// <summary>
        /// Returns an unexecuted DELETE for one machine ID, with the ID written into the text as in
        /// readMachineDtls(int). Links in tblMachine_Material_Index are not touched here;
        /// deleteMachine_Material builds that statement separately.
        /// </summary>
        public DbCommand deleteMachineDtls(int MachineIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdDeleteDtls = Get_Command("DELETE FROM tblMachineDatabase WHERE fldMachineIDPK = " + MachineIDPK);

            return cmdDeleteDtls;
        }
        /// <summary>
        /// Returns the highest machine ID, or 0 for an empty table.
        /// </summary>
        public int GetMachineID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdgetID = Get_Command("SELECT MAX(fldMachineIDPK) FROM tblMachineDatabase");
            object maxID = cmdgetID.ExecuteScalar();
            // maxID is DBNull when MAX runs over no rows, which gives 0. Otherwise the query is
            // run again for the value, so a highest ID of 41 returns 41.
            if (maxID.Equals(DBNull.Value))
            {
                return 0;
            }
            else
                return Convert.ToInt32(cmdgetID.ExecuteScalar());
        }

        /// <summary>
        /// Finds a machine's primary key by its exact machine number, using = rather than LIKE.
        /// </summary>
        public int GetMachineID(string MachineNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdgetID = Get_Command("SELECT fldMachineIDPK FROM tblMachineDatabase WHERE fldMachineNumber=@fldMachineNumber");
            Set_Parameter(cmdgetID, "@fldMachineNumber", MachineNumber, DbType.String);
            // This has the same two zero cases as Get_Number_Of_Bases: no matching number, where
            // null converts to 0, or a NULL key. When several machines share a number, the first
            // row wins.
            if (Convert.IsDBNull(cmdgetID.ExecuteScalar()))
                return 0;
            else
                return Convert.ToInt32(cmdgetID.ExecuteScalar());
        }

        /// <summary>
        /// Looks up the machine recorded for one mold within one process sheet in
        /// tbl_Process_Sheet_Mold_Index.
        /// </summary>
        public int GetMachineID(int moldID, int psID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdgetID = Get_Command("SELECT fld_Machine_ID FROM tbl_Process_Sheet_Mold_Index WHERE fld_Process_Sheet_Id = @fld_Process_Sheet_Id AND fld_Mold_Id=@fld_Mold_Id");
            // The psID parameter is added first, matching its order in the WHERE clause, even
            // though the method takes moldID first.
            Set_Parameter(cmdgetID, "@fld_Process_Sheet_Id", psID, DbType.Int32);
            Set_Parameter(cmdgetID, "@fld_Mold_Id", moldID, DbType.Int32);
            // Returns 0 when no index row exists for the pair or its fld_Machine_ID is NULL. If
            // more than one row matches, the first row's value is used.
            if (Convert.IsDBNull(cmdgetID.ExecuteScalar()))
                return 0;
            else
                return Convert.ToInt32(cmdgetID.ExecuteScalar());
        }

        /// <summary>
        /// Maps a machine primary key back to its machine number.
        /// </summary>
        public string GetMachineNumberByID(int machineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdgetID = Get_Command("SELECT fldMachineNumber FROM tblMachineDatabase WHERE fldMachineIDPK = @fldMachineIDPK");
            Set_Parameter(cmdgetID, "@fldMachineIDPK", machineID, DbType.Int32);
            // Returns an empty string for a NULL number. When no row exists, ExecuteScalar gives
            // null and Convert.ToString of a null object also returns an empty string, so both
            // paths agree.
            if (Convert.IsDBNull(cmdgetID.ExecuteScalar()))
                return string.Empty;
            else
                return Convert.ToString(cmdgetID.ExecuteScalar());
        }

        /// <summary>
        /// Tests whether a machine-material link exists. Both IDs are concatenated into the text,
        /// so 3 and 9 give "...WHERE fldMachineID=3 AND fldMaterialID=9".
        /// </summary>
        public bool CheckMaterialPresent(int MachineID, int MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachine_Material_Index WHERE fldMachineID=" + MachineID + " AND fldMaterialID=" + MaterialID);

            readDtls = cmdReadDtls.ExecuteReader();
            // One row is enough for true. The reader is left in readDtls without further reads.
            if (readDtls.Read())
                return true;
            else
                return false;
        }
        /// <summary>
        /// Builds, without running it, a DELETE that removes every material link of one machine.
        /// Unlike insertMachine_Material, which executes at once, this leaves the caller to decide
        /// when it runs.
        /// </summary>
        public DbCommand deleteMachine_Material(int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdDeleteDtls = Get_Command("DELETE FROM tblMachine_Material_Index WHERE fldMachineID=" + MachineID);

            return cmdDeleteDtls;
        }

        /// <summary>
        /// Adds one machine-material link and executes it immediately. No existence check happens
        /// here; CheckMaterialPresent is the separate test for an existing pair.
        /// </summary>
        public void insertMachine_Material(int MachineID, int MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmdInsert = Get_Command("INSERT INTO tblMachine_Material_Index(fldMachineID,fldMaterialID) VALUES(@fldMachineID,@fldMaterialID)");
            Set_Parameter(cmdInsert, "@fldMachineID", MachineID, DbType.Int32);
            Set_Parameter(cmdInsert, "@fldMaterialID", MaterialID, DbType.Int32);
            cmdInsert.ExecuteNonQuery();
        }

        /// <summary>
        /// Uses the same filter as CheckMaterialPresent, but returns the reader without storing it
        /// in readDtls, so only the caller holds it and must close it.
        /// </summary>
        public DbDataReader readMachine_MaterialData(int MachineID, int MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachine_Material_Index WHERE fldMachineID=" + MachineID + " AND fldMaterialID=" + MaterialID);

            return cmdReadDtls.ExecuteReader();
        }
        /// <summary>
        /// Returns all link rows for one machine, one row per linked material, directly like
        /// readMachine_MaterialData and without touching readDtls.
        /// </summary>
        public DbDataReader readMachine_Material_MaterialData(int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmdReadDtls = Get_Command("SELECT * FROM tblMachine_Material_Index WHERE fldMachineID=" + MachineID);

            return cmdReadDtls.ExecuteReader();
        }
        /// <summary>
        /// Inserts one part row for a mold and runs it at once. The return value is 1 whenever
        /// ExecuteNonQuery returns; any failure surfaces as an exception instead.
        /// </summary>
        public int Insert_Mold_Parts(string Part_desc, string Part_Num, double No_of_Cavities, string Start_Cavity_No, double Part_Wt, double Runner_Wt, int No_Of_Runner, int Part_Wt_UM, int Runner_Wt_UM, double Part_Projected_Area, double Runner_Projected_Area, int Part_Projected_Area_Unit, int Runner_Projected_Area_Unit, string Mold_ID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd;
            // With no column list, the VALUES map to tbl_Mold_Parts columns in table-definition
            // order. The placeholders therefore follow that order: part number, description,
            // cavities, start cavity, part and runner weights, runner count, the two projected
            // areas, the four unit codes, then the mold ID.
            cmd = Get_Command("Insert into tbl_Mold_Parts values(@Partno,@Partdesc,@Noofcavities,@startCavityno,@PartWt,@RunnerWt,@Noofrunner,@Part_Projected_Area,@Runner_Projected_Area,@Partwtum,@Runnerwtum,@Part_Projected_Area_Unit,@Runner_Projected_Area_Unit,@moldid);");
            // These calls pass no DbType, unlike the machine methods, so each parameter's type
            // depends on how Set_Parameter handles the value.
            Set_Parameter(cmd, "@Partno", Part_Num);
            Set_Parameter(cmd, "@Partdesc", Part_desc);
            Set_Parameter(cmd, "@Noofcavities", No_of_Cavities);
            Set_Parameter(cmd, "@startCavityno", Start_Cavity_No);
            Set_Parameter(cmd, "@PartWt", Part_Wt);
            Set_Parameter(cmd, "@RunnerWt", Runner_Wt);
            Set_Parameter(cmd, "@Noofrunner", No_Of_Runner);
            Set_Parameter(cmd, "@Part_Projected_Area", Part_Projected_Area);
            Set_Parameter(cmd, "@Runner_Projected_Area", Runner_Projected_Area);
            Set_Parameter(cmd, "@Partwtum", Part_Wt_UM);
            Set_Parameter(cmd, "@Runnerwtum", Runner_Wt_UM);
            Set_Parameter(cmd, "@Part_Projected_Area_Unit", Part_Projected_Area_Unit);
            Set_Parameter(cmd, "@Runner_Projected_Area_Unit", Runner_Projected_Area_Unit);
            // Mold_ID arrives as a string and is bound as given, while GetMoldID returns mold IDs
            // as ints.
            Set_Parameter(cmd, "@moldid", Mold_ID);

            cmd.ExecuteNonQuery();
            return 1;
        }
    }
}
