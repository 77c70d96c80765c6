/*
 * Builds and runs parameterised OLE DB queries against an Access database for two tables: a
 * machine table holding measurements with their unit strings, and an index of six-step process
 * study sessions keyed by mold. Each method first opens the shared connection con if it is closed.
 * It then either runs a query and hands back a reader or scalar result, or returns an unexecuted
 * command that the caller must run. Readers are also stored in the shared readDtls field, so each
 * read call replaces the reference left by the previous one, and closing them is up to the caller.
 * OLE DB binds parameters by the order they are added, so every Add sequence mirrors the
 * placeholder order in its SQL text.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace AccessModule_Nautilus
{
    //*******************************************//
    // Class which manages all the Nautilus
    // Access database handling routines
    // and passes required commands to the main program
    //*******************************************//

    public partial class NautilusDB
    {
        #region Search Routines

        /// <summary>
        /// Filters machines by machine number using LIKE. searchfor is bound unchanged, so any
        /// wildcard characters must already be in it; without them the match behaves as an exact
        /// comparison. The reader is left open for the caller to read and close.
        /// </summary>
        public OleDbDataReader searchMachineMachineNumber(string searchfor)
        {
            // Only a Closed connection is opened here. Any other state, including Open, is left as
            // it is, so repeated calls share one open connection.
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldMachineNumber", con);
            // OLE DB binds parameters by position, not by name, so the name only documents which
            // placeholder this value fills.
            readCommand.Parameters.Add("@fldMachineNumber", OleDbType.VarChar).Value = searchfor;
            // The reader is both stored in readDtls and returned. A later read call replaces the
            // stored reference, so callers should keep the returned one.
            readDtls = readCommand.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Same LIKE pattern as the machine number search, filtering on the make column. Pass the
        /// pattern with wildcards for partial matches.
        /// </summary>
        public OleDbDataReader searchMachineMake(string searchfor)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT * FROM tblMachineDatabase WHERE fldMake LIKE @fldMake", con);
            readCommand.Parameters.Add("@fldMake", OleDbType.VarChar).Value = searchfor;
            readDtls = readCommand.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Same LIKE search applied to the type column, with the same rule that wildcards come from
        /// the caller.
        /// </summary>
        public OleDbDataReader searchMachineType(string searchfor)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT * FROM tblMachineDatabase WHERE fldType LIKE @fldType", con);
            readCommand.Parameters.Add("@fldType", OleDbType.VarChar).Value = searchfor;
            readDtls = readCommand.ExecuteReader();
            return readDtls;
        }

        #endregion


        #region Methods Associated with tblMachineDatabase

        /// <summary>
        /// Returns every machine row with all columns. No ORDER BY is given, so rows come in
        /// whatever order the database yields.
        /// </summary>
        public OleDbDataReader readMachineDtls()
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT * FROM tblMachineDatabase", con);
            readDtls = readCommand.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Overload that reads one machine by primary key. A key with no row gives a reader whose
        /// first Read returns false.
        /// </summary>
        public OleDbDataReader readMachineDtls(int MachineIDPK)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT * FROM tblMachineDatabase WHERE fldMachineIDPK = @fldMachineIDPK", con);
            readCommand.Parameters.Add("@fldMachineIDPK", OleDbType.Integer).Value = MachineIDPK;
            readDtls = readCommand.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Builds, but does not execute, an INSERT for one machine row. The caller runs it, for
        /// example with ExecuteNonQuery, on the connection already opened here. The key column
        /// fldMachineIDPK is not in the column list, so its value comes from the table itself.
        /// GetMachineID() can read the highest key once the insert has run.
        /// </summary>
        public OleDbCommand InsertMachineDtls(string MachineNumber, string Make, string Type, double Tonnage, double ScrewDiameter, double ShotSizeWt, double IntensificationRatio, double MaxPlasticInjectionPressure, double MinAllowableMoldStackHt, double MaxAllowableMoldStackHt, double MaxMoldOpenDaylight, double TiebarClearanceWidth, double MaxMoldVerticalHeight, double MaxMoldWidth, double NumberOfCorePulls, double MaxHydPress, string TonnageUnit, string ScrewDiameterUnit, string ShotSizeWtUnit, string MaxPlasticInjectionPressureUnit, string MinAllowableMoldStackHtUnit, string MaxAllowableMoldStackHtUnit, string MaxMoldOpenDaylightUnit, string TiebarClearanceWidthUnit, string MaxMoldVerticalHeightUnit, string MaxMoldWidthUnit, string MaxHydPressUnit, double MaxInjectionVelocity, double MaxScrewRotationSpeed, string MaxScrewRotationSpeedUnit, string MaxInjectionSpeed_Unit, double Max_Melt_Temp, string Max_Melt_Temp_Unit)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // The 33 columns and 33 placeholders line up one to one, and the Add calls below
            // follow the same order. Adding or moving a column means placing its Add call at the
            // matching position.
            OleDbCommand insertCommand = new OleDbCommand("INSERT INTO tblMachineDatabase(fldMachineNumber,fldMake,fldType,fldTonnage,fldScrewDiameter,fldShotSizeWt,fldIntensificationRatio,fldMaxPlasticInjectionPressure,fldMinAllowableMoldStackHt,fldMaxAllowableMoldStackHt,fldMaxMoldOpenDaylight,fldTiebarClearanceWidth,fldMaxMoldVerticalHeight,fldMaxMoldWidth,fldNumberOfCorePulls,fldMaxHydPress,fldTonnageUnit,fldScrewDiameterUnit,fldShotSizeWtUnit,fldMaxPlasticInjectionPressureUnit,fldMinAllowableMoldStackHtUnit,fldMaxAllowableMoldStackHtUnit,fldMaxMoldOpenDaylightUnit,fldTiebarClearanceWidthUnit,fldMaxMoldVerticalHeightUnit,fldMaxMoldWidthUnit,fldMaxHydPressUnit,fldMaxInjectionVelocity,fldMaxScrewRotationSpeed,fldMaxScrewRotationSpeedUnit,fldMaxInjectionVelocity_Unit , fldMax_Melt_Temp , fldMax_Melt_Temp_Unit) VALUES(@fldMachineNumber,@fldMake,@fldType,@fldTonnage,@fldScrewDiameter,@fldShotSizeWt,@fldIntensificationRatio,@fldMaxPlasticInjectionPressure,@fldMinAllowableMoldStackHt,@fldMaxAllowableMoldStackHt,@fldMaxMoldOpenDaylight,@fldTiebarClearanceWidth,@fldMaxMoldVerticalHeight,@fldMaxMoldWidth,@fldNumberOfCorePulls,@fldMaxHydPress,@fldTonnageUnit,@fldScrewDiameterUnit,@fldShotSizeWtUnit,@fldMaxPlasticInjectionPressureUnit,@fldMinAllowableMoldStackHtUnit,@fldMaxAllowableMoldStackHtUnit,@fldMaxMoldOpenDaylightUnit,@fldTiebarClearanceWidthUnit,@fldMaxMoldVerticalHeightUnit,@fldMaxMoldWidthUnit,@fldMaxHydPressUnit,@fldMaxInjectionVelocity,@fldMaxScrewRotationSpeed,@fldMaxScrewRotationSpeedUnit,@fldMaxInjectionVelocity_Unit , @fldMax_Melt_Temp , @fldMax_Melt_Temp_Unit)", con);

            insertCommand.Parameters.Add("@fldMachineNumber", OleDbType.VarChar).Value = MachineNumber;
            insertCommand.Parameters.Add("@fldMake", OleDbType.VarChar).Value = Make;
            insertCommand.Parameters.Add("@fldType", OleDbType.VarChar).Value = Type;
            insertCommand.Parameters.Add("@fldTonnage", OleDbType.Double).Value = Tonnage;
            insertCommand.Parameters.Add("@fldScrewDiameter", OleDbType.Double).Value = ScrewDiameter;
            insertCommand.Parameters.Add("@fldShotSizeWt", OleDbType.Double).Value = ShotSizeWt;
            insertCommand.Parameters.Add("@fldIntensificationRatio", OleDbType.Double).Value = IntensificationRatio;
            insertCommand.Parameters.Add("@fldMaxPlasticInjectionPressure", OleDbType.Double).Value = MaxPlasticInjectionPressure;
            insertCommand.Parameters.Add("@fldMinAllowableMoldStackHt", OleDbType.Double).Value = MinAllowableMoldStackHt;
            insertCommand.Parameters.Add("@fldMaxAllowableMoldStackHt", OleDbType.Double).Value = MaxAllowableMoldStackHt;
            insertCommand.Parameters.Add("@fldMaxMoldOpenDaylight", OleDbType.Double).Value = MaxMoldOpenDaylight;
            insertCommand.Parameters.Add("@fldTiebarClearanceWidth", OleDbType.Double).Value = TiebarClearanceWidth;
            insertCommand.Parameters.Add("@fldMaxMoldVerticalHeight", OleDbType.Double).Value = MaxMoldVerticalHeight;
            insertCommand.Parameters.Add("@fldMaxMoldWidth", OleDbType.Double).Value = MaxMoldWidth;
            insertCommand.Parameters.Add("@fldNumberOfCorePulls", OleDbType.Double).Value = NumberOfCorePulls;
            insertCommand.Parameters.Add("@fldMaxHydPress", OleDbType.Double).Value = MaxHydPress;
            // Unit strings follow in the same order as the numeric values above. A unit is tied to
            // its measurement only by its column, not by any check here.
            insertCommand.Parameters.Add("@fldTonnageUnit", OleDbType.VarChar).Value = TonnageUnit;
            insertCommand.Parameters.Add("@fldScrewDiameterUnit", OleDbType.VarChar).Value = ScrewDiameterUnit;
            insertCommand.Parameters.Add("@fldShotSizeWtUnit", OleDbType.VarChar).Value = ShotSizeWtUnit;
            insertCommand.Parameters.Add("@fldMaxPlasticInjectionPressureUnit", OleDbType.VarChar).Value = MaxPlasticInjectionPressureUnit;
            insertCommand.Parameters.Add("@fldMinAllowableMoldStackHtUnit", OleDbType.VarChar).Value = MinAllowableMoldStackHtUnit;
            insertCommand.Parameters.Add("@fldMaxAllowableMoldStackHtUnit", OleDbType.VarChar).Value = MaxAllowableMoldStackHtUnit;
            insertCommand.Parameters.Add("@fldMaxMoldOpenDaylightUnit", OleDbType.VarChar).Value = MaxMoldOpenDaylightUnit;
            insertCommand.Parameters.Add("@fldTiebarClearanceWidthUnit", OleDbType.VarChar).Value = TiebarClearanceWidthUnit;
            insertCommand.Parameters.Add("@fldMaxMoldVerticalHeightUnit", OleDbType.VarChar).Value = MaxMoldVerticalHeightUnit;
            insertCommand.Parameters.Add("@fldMaxMoldWidthUnit", OleDbType.VarChar).Value = MaxMoldWidthUnit;
            insertCommand.Parameters.Add("@fldMaxHydPressUnit", OleDbType.VarChar).Value = MaxHydPressUnit;
            insertCommand.Parameters.Add("@fldMaxInjectionVelocity", OleDbType.Double).Value = MaxInjectionVelocity;
            insertCommand.Parameters.Add("@fldMaxScrewRotationSpeed", OleDbType.Double).Value = MaxScrewRotationSpeed;
            insertCommand.Parameters.Add("@fldMaxScrewRotationSpeedUnit", OleDbType.WChar).Value = MaxScrewRotationSpeedUnit;
            // The argument MaxInjectionSpeed_Unit fills the column fldMaxInjectionVelocity_Unit;
            // position, not the differing names, ties them together.
            insertCommand.Parameters.Add("@fldMaxInjectionVelocity_Unit", OleDbType.WChar).Value = MaxInjectionSpeed_Unit;
            insertCommand.Parameters.Add("@fldMax_Melt_Temp", OleDbType.Double).Value = Max_Melt_Temp;
            insertCommand.Parameters.Add("@fldMax_Melt_Temp_Unit", OleDbType.WChar).Value = Max_Melt_Temp_Unit;
            // Returned with the connection open. Executing and disposing the command are left to
            // the caller.
            return insertCommand;
        }
        /// <summary>
        /// Builds an UPDATE that overwrites every machine column of the row whose key is
        /// MachineIDPK. The command is returned unexecuted. Running it against a key with no row
        /// changes nothing and reports zero affected rows.
        /// </summary>
        public OleDbCommand UpdateMachineDtls(int MachineIDPK, string MachineNumber, string Make, string Type, double Tonnage, double ScrewDiameter, double ShotSizeWt, double IntensificationRatio, double MaxPlasticInjectionPressure, double MinAllowableMoldStackHt, double MaxAllowableMoldStackHt, double MaxMoldOpenDaylight, double TiebarClearanceWidth, double MaxMoldVerticalHeight, double MaxMoldWidth, double NumberOfCorePulls, double MaxHydPress, string TonnageUnit, string ScrewDiameterUnit, string ShotSizeWtUnit, string MaxPlasticInjectionPressureUnit, string MinAllowableMoldStackHtUnit, string MaxAllowableMoldStackHtUnit, string MaxMoldOpenDaylightUnit, string TiebarClearanceWidthUnit, string MaxMoldVerticalHeightUnit, string MaxMoldWidthUnit, string MaxHydPressUnit, double MaxInjectionVelocity, double MaxScrewRotationSpeed, string fldMaxScrewRotationSpeedUnit, string MaxInjectionSpeed_Unit, double Max_Melt_Temp, string Max_Melt_Temp_Unit)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // The WHERE placeholder comes last in the SQL text, so its parameter must also be
            // added last. Adding it first would bind the key value to fldMachineNumber instead.
            OleDbCommand UpdateCommand = new OleDbCommand("UPDATE tblMachineDatabase Set fldMachineNumber=@fldMachineNumber,fldMake=@fldMake,fldType=@fldType,fldTonnage=@fldTonnage,fldScrewDiameter=@fldScrewDiameter,fldShotSizeWt=@fldShotSizeWt,fldIntensificationRatio=@fldIntensificationRatio,fldMaxPlasticInjectionPressure=@fldMaxPlasticInjectionPressure,fldMinAllowableMoldStackHt=@fldMinAllowableMoldStackHt,fldMaxAllowableMoldStackHt=@fldMaxAllowableMoldStackHt,fldMaxMoldOpenDaylight=@fldMaxMoldOpenDaylight,fldTiebarClearanceWidth=@fldTiebarClearanceWidth,fldMaxMoldVerticalHeight=@fldMaxMoldVerticalHeight,fldMaxMoldWidth=@fldMaxMoldWidth,fldNumberOfCorePulls=@fldNumberOfCorePulls,fldMaxHydPress=@fldMaxHydPress,fldTonnageUnit=@fldTonnageUnit,fldScrewDiameterUnit=@fldScrewDiameterUnit,fldShotSizeWtUnit=@fldShotSizeWtUnit,fldMaxPlasticInjectionPressureUnit=@fldMaxPlasticInjectionPressureUnit,fldMinAllowableMoldStackHtUnit=@fldMinAllowableMoldStackHtUnit,fldMaxAllowableMoldStackHtUnit=@fldMaxAllowableMoldStackHtUnit,fldMaxMoldOpenDaylightUnit=@fldMaxMoldOpenDaylightUnit,fldTiebarClearanceWidthUnit=@fldTiebarClearanceWidthUnit,fldMaxMoldVerticalHeightUnit=@fldMaxMoldVerticalHeightUnit,fldMaxMoldWidthUnit=@fldMaxMoldWidthUnit,fldMaxHydPressUnit=@fldMaxHydPressUnit ,fldMaxInjectionVelocity=@fldMaxInjectionVelocity, fldMaxScrewRotationSpeed = @fldMaxScrewRotationSpeed , fldMaxScrewRotationSpeedUnit = @fldMaxScrewRotationSpeedUnit , fldMaxInjectionVelocity_Unit=@fldMaxInjectionVelocity_Unit , fldMax_Melt_Temp=@fldMax_Melt_Temp , fldMax_Melt_Temp_Unit=@fldMax_Melt_Temp_Unit WHERE fldMachineIDPK = @fldMachineIDPK", con);
            UpdateCommand.Parameters.Add("@fldMachineNumber", OleDbType.VarChar).Value = MachineNumber;
            UpdateCommand.Parameters.Add("@fldMake", OleDbType.VarChar).Value = Make;
            UpdateCommand.Parameters.Add("@fldType", OleDbType.VarChar).Value = Type;
            UpdateCommand.Parameters.Add("@fldTonnage", OleDbType.Double).Value = Tonnage;
            UpdateCommand.Parameters.Add("@fldScrewDiameter", OleDbType.Double).Value = ScrewDiameter;
            UpdateCommand.Parameters.Add("@fldShotSizeWt", OleDbType.Double).Value = ShotSizeWt;
            UpdateCommand.Parameters.Add("@fldIntensificationRatio", OleDbType.Double).Value = IntensificationRatio;
            UpdateCommand.Parameters.Add("@fldMaxPlasticInjectionPressure", OleDbType.Double).Value = MaxPlasticInjectionPressure;
            UpdateCommand.Parameters.Add("@fldMinAllowableMoldStackHt", OleDbType.Double).Value = MinAllowableMoldStackHt;
            UpdateCommand.Parameters.Add("@fldMaxAllowableMoldStackHt", OleDbType.Double).Value = MaxAllowableMoldStackHt;
            UpdateCommand.Parameters.Add("@fldMaxMoldOpenDaylight", OleDbType.Double).Value = MaxMoldOpenDaylight;
            UpdateCommand.Parameters.Add("@fldTiebarClearanceWidth", OleDbType.Double).Value = TiebarClearanceWidth;
            UpdateCommand.Parameters.Add("@fldMaxMoldVerticalHeight", OleDbType.Double).Value = MaxMoldVerticalHeight;
            UpdateCommand.Parameters.Add("@fldMaxMoldWidth", OleDbType.Double).Value = MaxMoldWidth;
            UpdateCommand.Parameters.Add("@fldNumberOfCorePulls", OleDbType.Double).Value = NumberOfCorePulls;
            UpdateCommand.Parameters.Add("@fldMaxHydPress", OleDbType.Double).Value = MaxHydPress;
            UpdateCommand.Parameters.Add("@fldTonnageUnit", OleDbType.VarChar).Value = TonnageUnit;
            UpdateCommand.Parameters.Add("@fldScrewDiameterUnit", OleDbType.VarChar).Value = ScrewDiameterUnit;
            UpdateCommand.Parameters.Add("@fldShotSizeWtUnit", OleDbType.VarChar).Value = ShotSizeWtUnit;
            UpdateCommand.Parameters.Add("@fldMaxPlasticInjectionPressureUnit", OleDbType.VarChar).Value = MaxPlasticInjectionPressureUnit;
            UpdateCommand.Parameters.Add("@fldMinAllowableMoldStackHtUnit", OleDbType.VarChar).Value = MinAllowableMoldStackHtUnit;
            UpdateCommand.Parameters.Add("@fldMaxAllowableMoldStackHtUnit", OleDbType.VarChar).Value = MaxAllowableMoldStackHtUnit;
            UpdateCommand.Parameters.Add("@fldMaxMoldOpenDaylightUnit", OleDbType.VarChar).Value = MaxMoldOpenDaylightUnit;
            UpdateCommand.Parameters.Add("@fldTiebarClearanceWidthUnit", OleDbType.VarChar).Value = TiebarClearanceWidthUnit;
            UpdateCommand.Parameters.Add("@fldMaxMoldVerticalHeightUnit", OleDbType.VarChar).Value = MaxMoldVerticalHeightUnit;
            UpdateCommand.Parameters.Add("@fldMaxMoldWidthUnit", OleDbType.VarChar).Value = MaxMoldWidthUnit;
            UpdateCommand.Parameters.Add("@fldMaxHydPressUnit", OleDbType.VarChar).Value = MaxHydPressUnit;
            UpdateCommand.Parameters.Add("@fldMaxInjectionVelocity", OleDbType.Double).Value = MaxInjectionVelocity;
            UpdateCommand.Parameters.Add("@fldMaxScrewRotationSpeed", OleDbType.Double).Value = MaxScrewRotationSpeed;
            // The argument named fldMaxScrewRotationSpeedUnit carries the screw rotation speed
            // unit, the same value the insert takes as MaxScrewRotationSpeedUnit.
            UpdateCommand.Parameters.Add("@fldMaxScrewRotationSpeedUnit", OleDbType.WChar).Value = fldMaxScrewRotationSpeedUnit;
            UpdateCommand.Parameters.Add("@fldMaxInjectionVelocity_Unit", OleDbType.WChar).Value = MaxInjectionSpeed_Unit;
            UpdateCommand.Parameters.Add("@fldMax_Melt_Temp", OleDbType.Double).Value = Max_Melt_Temp;
            UpdateCommand.Parameters.Add("@fldMax_Melt_Temp_Unit", OleDbType.WChar).Value = Max_Melt_Temp_Unit;
            // Added after all SET values because OLE DB matches it to the final placeholder, the
            // one in the WHERE clause.
            UpdateCommand.Parameters.Add("@fldMachineIDPK", OleDbType.Integer).Value = MachineIDPK;
            return UpdateCommand;
        }

        /// <summary>
        /// Builds a DELETE for one machine by key, using the Access DELETE * form. It is returned
        /// unexecuted, and a key with no row deletes nothing.
        /// </summary>
        public OleDbCommand deleteMachineDtls(int MachineIDPK)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand deleteCommand = new OleDbCommand("DELETE * FROM tblMachineDatabase WHERE fldMachineIDPK = @fldMachineIDPK", con);
            deleteCommand.Parameters.Add("@fldMachineIDPK", OleDbType.Integer).Value = MachineIDPK;
            return deleteCommand;
        }
        /// <summary>
        /// Returns the highest machine key, or 0 when the table is empty, because MAX over no rows
        /// yields DBNull. For keys 3, 7 and 12 the result is 12.
        /// </summary>
        public int GetMachineID()
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand get_ID = new OleDbCommand("SELECT MAX(fldMachineIDPK) FROM tblMachineDatabase", con);
            if (get_ID.ExecuteScalar().Equals(DBNull.Value)) { return 0; }
            else return Convert.ToInt32(get_ID.ExecuteScalar());
        }
        /// <summary>
        /// Looks up a machine's key by its number, using an exact match rather than LIKE.
        /// ExecuteScalar returns the first column of the first row. Duplicate numbers therefore
        /// yield whichever matching row comes first, and no match yields null, which is mapped to
        /// 0.
        /// </summary>
        public int GetMachineID(string MachineNumber)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand get_ID = new OleDbCommand("SELECT fldMachineIDPK FROM tblMachineDatabase WHERE fldMachineNumber=@fldMachineNumber", con);
            get_ID.Parameters.Add("@fldMachineNumber", OleDbType.VarChar).Value = MachineNumber;

            object machineID = get_ID.ExecuteScalar();
            // null means no row matched, while DBNull means a row exists but its key column is
            // empty. Both give 0.
            if (machineID == null || machineID.Equals(DBNull.Value)) return 0;
            else
                return Convert.ToInt32(get_ID.ExecuteScalar());
        }

        #endregion


        #region Methods associated with tbl6StepProcessStudyIndex table

        /// <summary>
        /// Reads every six-step study index row recorded for one mold, in no set order.
        /// </summary>
        public OleDbDataReader read6StepProcess(int MoldID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK ;", con);
            readCommand.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldID;
            readDtls = readCommand.ExecuteReader();
            return readDtls;

        }
        /// <summary>
        /// Same filter as read6StepProcess but sorted by fld_Modified_Date descending. The most
        /// recently modified session comes first, so the first Read gives the latest.
        /// </summary>
        public OleDbDataReader read6StepProcess_by_DESC(int MoldID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK ORDER BY fld_Modified_Date DESC", con);
            readCommand.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldID;
            readDtls = readCommand.ExecuteReader();
            return readDtls;

        }
        /// <summary>
        /// Reports whether a session name is already used for the given mold, so the same name may
        /// exist under different molds. Only the first Read decides the result, and the reader
        /// stays open in readDtls after the method returns.
        /// </summary>
        public bool CheckSessionNamePresent(string SessionName, int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldSessionName = @fldSessionName AND fldMoldIDPK = @fldMoldIDPK", con);
            readCommand.Parameters.Add("@fldSessionName", OleDbType.VarChar).Value = SessionName;
            readCommand.Parameters.Add("@fldMoldIDPK", OleDbType.VarChar).Value = MoldIDPK;
            readDtls = readCommand.ExecuteReader();
            if (readDtls.Read()) return true;
            return false;

        }
        /// <summary>
        /// Returns an unexecuted SELECT for all of one mold's index rows, with whole rows selected.
        /// The caller decides how to run it, for example with ExecuteReader.
        /// </summary>
        public OleDbCommand Get6StepProcessStudyId(int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK", con);
            readCommand.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            return readCommand;
        }

        /// <summary>
        /// Builds a DELETE for one study index row by its id, returned unexecuted for the caller to
        /// run.
        /// </summary>
        public OleDbCommand delete6StepProcessIndex(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand deleteCommand = new OleDbCommand("DELETE * FROM tbl6StepProcessStudyIndex WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId", con);
            deleteCommand.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            return deleteCommand;
        }

        /// <summary>
        /// Returns the highest study id in the index, or 0 when the table is empty because MAX then
        /// yields DBNull. With ids 1, 2 and 5 it returns 5. save6StepProcessIndex takes its id from
        /// the caller, so this value is one a caller can base a new id on.
        /// </summary>
        public int GetMax6StepProcessStudyId()
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand get_ID = new OleDbCommand("SELECT MAX(fld6StepProcessStudyId) As MaxID FROM tbl6StepProcessStudyIndex", con);
            Object obj = get_ID.ExecuteScalar();

            if (obj == DBNull.Value) return 0;
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Builds an INSERT for one session index row in which every column, including the study
        /// id, comes from the caller. The caller must choose an id and a session name not yet in
        /// use; CheckSessionNamePresent tests the name for a mold. The command is returned
        /// unexecuted.
        /// </summary>
        public OleDbCommand save6StepProcessIndex(int SixStepProcessStudyId, int MoldIDPK, DateTime SessionDate, string SessionName, DateTime Modified_Date)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            // The SQL column is fld_Modified_Date while the placeholder is @fldModifiedDate. Only
            // position links them, and the Add order below matches it.
            OleDbCommand saveToTable = new OleDbCommand("INSERT INTO tbl6StepProcessStudyIndex(fld6StepProcessStudyId,fldMoldIDPK,fldSessionDate,fldSessionName,fld_Modified_Date) VALUES(@fld6StepProcessStudyId,@fldMoldIDPK,@fldSessionDate,@fldSessionName,@fldModifiedDate)", con);
            saveToTable.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            saveToTable.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            // OleDbType.Date keeps the time of day as well as the date, which matters for the
            // exact date comparison in GetCountSessionNo6StepProcessStudy.
            saveToTable.Parameters.Add("@fldSessionDate", OleDbType.Date).Value = SessionDate;
            saveToTable.Parameters.Add("@fldSessionName", OleDbType.VarChar).Value = SessionName;
            saveToTable.Parameters.Add("@fldModifiedDate", OleDbType.Date).Value = Modified_Date;
            return saveToTable;
        }

        /// <summary>
        /// Returns a reader holding one row with column sessionName: the highest session name for
        /// the mold on exactly that date. MAX on text compares in string order, so 'Run 9' ranks
        /// above 'Run 10'. When no row matches, the single row holds DBNull rather than the reader
        /// being empty.
        /// </summary>
        public OleDbDataReader GetCountSessionNo6StepProcessStudy(DateTime date, int MoldID)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand readCommand = new OleDbCommand("SELECT MAX(fldSessionName) AS sessionName FROM tbl6StepProcessStudyIndex WHERE fldSessionDate = @fldSessionDate AND fldMoldIDPK = @fldMoldIDPK", con);
            // Equality on a date value means a stored session date with a different time part will
            // not match.
            readCommand.Parameters.Add("@fldSessionDate", OleDbType.Date).Value = date;
            readCommand.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldID;
            return readCommand.ExecuteReader();
        }

        /// <summary>
        /// Overload that returns the study id for a mold and session name. ExecuteScalar gives the
        /// first column of the first matching row in table column order, so the id column must come
        /// first for the result to be the study id. No match returns null, which fails the DBNull
        /// test, but Convert.ToInt32 turns null into 0, so the result is 0 either way.
        /// </summary>
        public Int32 Get6StepProcessStudyId(int MoldIDPK, string SessionName)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand get_ID = new OleDbCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK AND fldSessionName = @fldSessionName", con);
            get_ID.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            get_ID.Parameters.Add("@fldSessionName", OleDbType.VarChar).Value = SessionName;
            Object obj = get_ID.ExecuteScalar();
            if (obj == DBNull.Value) return 0;
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Returns a reader over the full rows for a mold and session name, from which the caller
        /// reads the session date. Duplicate names for one mold give more than one row.
        /// </summary>
        public OleDbDataReader Get6StepProcessStudy_Date(int MoldIDPK, string SessionName)
        {
            if (con.State == ConnectionState.Closed) con.Open();
            OleDbCommand get_Date = new OleDbCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK AND fldSessionName = @fldSessionName", con);
            get_Date.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            get_Date.Parameters.Add("@fldSessionName", OleDbType.VarChar).Value = SessionName;
            return get_Date.ExecuteReader();
        }
        #endregion




    }
}
