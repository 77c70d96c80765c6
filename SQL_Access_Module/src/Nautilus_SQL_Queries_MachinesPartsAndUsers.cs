/*
 * Builds and runs parameterized SQL Server commands for machines and their machine-to-material
 * links, for mold parts, and for user lookups. Every method works through the shared connection
 * con: it opens con when it is closed and never closes it. CloseConnection is the only method here
 * that closes connections. Machine insert, update and delete, the machine-material link delete and
 * the whole-mold part delete return a prepared SqlCommand that the caller must execute; the other
 * methods execute before returning. Reader methods return an open SqlDataReader, and several also
 * store it in the shared readDtls field so that CloseConnection can close it first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace SQL_Access_Module
{
    public partial class Nautilus_SQL_Queries
    {
        #region Machine Table SQL
        /// <summary>
        /// Prepares, but does not run, an insert of one machine row from 33 values: 16
        /// measurements, 11 unit strings for those measurements, then injection velocity, screw
        /// speed, the two matching unit strings, and melt temperature with its unit.
        /// </summary>
        public SqlCommand InsertMachineDtls(string MachineNumber, string Make, string Type, Double Tonnage, Double ScrewDiameter, Double ShotSizeWt, Double IntensificationRatio, Double MaxPlasticInjectionPressure, Double MinAllowableMoldStackHt, Double MaxAllowableMoldStackHt, Double MaxMoldOpenDaylight, Double TiebarClearanceWidth, Double MaxMoldVerticalHeight, Double MaxMoldWidth, Double NumberOfCorePulls, Double MaxHydPress ,
            string TonnageUnit, string ScrewDiameterUnit, string ShotSizeWtUnit,string MaxPlasticInjectionPressureUnit,string MinAllowableMoldStackHtUnit, string MaxAllowableMoldStackHtUnit, string MaxMoldOpenDaylightUnit, string TiebarClearanceWidthUnit, string MaxMoldVerticalHeightUnit, string MaxMoldWidthUnit, string MaxHydPressUnit, double MaxInjectionVelocity, double MaxScrewRotationSpeed,string MaxScrewRotationSpeedUnit,string MaxInjectionSpeed_Unit, double Max_Melt_Temp, string Max_Melt_Temp_Unit)
        {
            // The command is bound to con, so con is opened here so the caller can execute the
            // command straight away. Checking the state first matters because SqlConnection.Open
            // throws on a connection that is already open.
            if (con.State == ConnectionState.Closed)     
				con.Open();

            // The column list and the VALUES list pair by position, so both must keep the same
            // order and length (33 each). fldMachineIDPK is not supplied, so the database has to
            // fill it; GetMachineID reads it back afterwards.
            SqlCommand insertDtls = new SqlCommand("INSERT INTO tblMachineDatabase(fldMachineNumber,fldMake,fldType,fldTonnage,fldScrewDiameter,fldShotSizeWt,fldIntensificationRatio,fldMaxPlasticInjectionPressure,fldMinAllowableMoldStackHt,fldMaxAllowableMoldStackHt,fldMaxMoldOpenDaylight,fldTiebarClearanceWidth,fldMaxMoldVerticalHeight,fldMaxMoldWidth,fldNumberOfCorePulls,fldMaxHydPress,fldTonnageUnit,fldScrewDiameterUnit,fldShotSizeWtUnit,fldMaxPlasticInjectionPressureUnit,fldMinAllowableMoldStackHtUnit,fldMaxAllowableMoldStackHtUnit,fldMaxMoldOpenDaylightUnit,fldTiebarClearanceWidthUnit,fldMaxMoldVerticalHeightUnit,fldMaxMoldWidthUnit,fldMaxHydPressUnit,fldMaxInjectionVelocity,fldMaxScrewRotationSpeed,fldMaxScrewRotationSpeedUnit,fldMaxInjectionVelocity_Unit , fldMax_Melt_Temp , fldMax_Melt_Temp_Unit) VALUES(@fldMachineNumber,@fldMake,@fldType,@fldTonnage,@fldScrewDiameter,@fldShotSizeWt,@fldIntensificationRatio,@fldMaxPlasticInjectionPressure,@fldMinAllowableMoldStackHt,@fldMaxAllowableMoldStackHt,@fldMaxMoldOpenDaylight,@fldTiebarClearanceWidth,@fldMaxMoldVerticalHeight,@fldMaxMoldWidth,@fldNumberOfCorePulls,@fldMaxHydPress,@fldTonnageUnit,@fldScrewDiameterUnit,@fldShotSizeWtUnit,@fldMaxPlasticInjectionPressureUnit,@fldMinAllowableMoldStackHtUnit,@fldMaxAllowableMoldStackHtUnit,@fldMaxMoldOpenDaylightUnit,@fldTiebarClearanceWidthUnit,@fldMaxMoldVerticalHeightUnit,@fldMaxMoldWidthUnit,@fldMaxHydPressUnit,@fldMaxInjectionVelocity,@fldMaxScrewRotationSpeed,@fldMaxScrewRotationSpeedUnit,@fldMaxInjectionVelocity_Unit , @fldMax_Melt_Temp , @fldMax_Melt_Temp_Unit)", con);

            // SqlClient binds parameters by name, not by the order of these Add calls. Every @
            // placeholder in the statement still needs exactly one parameter with that name, or
            // execution fails.
            insertDtls.Parameters.Add("@fldMachineNumber", SqlDbType.VarChar).Value = MachineNumber;
            insertDtls.Parameters.Add("@fldMake", SqlDbType.VarChar).Value = Make;
            insertDtls.Parameters.Add("@fldType", SqlDbType.VarChar).Value = Type;
            insertDtls.Parameters.Add("@fldTonnage", SqlDbType.Float).Value = Tonnage;
            insertDtls.Parameters.Add("@fldScrewDiameter", SqlDbType.Float).Value = ScrewDiameter;
            insertDtls.Parameters.Add("@fldShotSizeWt", SqlDbType.Float).Value = ShotSizeWt;
            insertDtls.Parameters.Add("@fldIntensificationRatio", SqlDbType.Float).Value = IntensificationRatio;
            insertDtls.Parameters.Add("@fldMaxPlasticInjectionPressure", SqlDbType.Float).Value = MaxPlasticInjectionPressure;
            insertDtls.Parameters.Add("@fldMinAllowableMoldStackHt", SqlDbType.Float).Value = MinAllowableMoldStackHt;
            insertDtls.Parameters.Add("@fldMaxAllowableMoldStackHt", SqlDbType.Float).Value = MaxAllowableMoldStackHt;
            insertDtls.Parameters.Add("@fldMaxMoldOpenDaylight", SqlDbType.Float).Value = MaxMoldOpenDaylight;
            insertDtls.Parameters.Add("@fldTiebarClearanceWidth", SqlDbType.Float).Value = TiebarClearanceWidth;
            insertDtls.Parameters.Add("@fldMaxMoldVerticalHeight", SqlDbType.Float).Value = MaxMoldVerticalHeight;
            insertDtls.Parameters.Add("@fldMaxMoldWidth", SqlDbType.Float).Value = MaxMoldWidth;
            // A count is sent as Float here, so a value of 2 is stored as 2.0.
            insertDtls.Parameters.Add("@fldNumberOfCorePulls", SqlDbType.Float).Value = NumberOfCorePulls;
            insertDtls.Parameters.Add("@fldMaxHydPress", SqlDbType.Float).Value = MaxHydPress;

            insertDtls.Parameters.Add("@fldTonnageUnit", SqlDbType.VarChar).Value = TonnageUnit;
            insertDtls.Parameters.Add("@fldScrewDiameterUnit", SqlDbType.VarChar).Value = ScrewDiameterUnit;
            insertDtls.Parameters.Add("@fldShotSizeWtUnit", SqlDbType.VarChar).Value = ShotSizeWtUnit;
            insertDtls.Parameters.Add("@fldMaxPlasticInjectionPressureUnit", SqlDbType.VarChar).Value = MaxPlasticInjectionPressureUnit;
            insertDtls.Parameters.Add("@fldMinAllowableMoldStackHtUnit", SqlDbType.VarChar).Value = MinAllowableMoldStackHtUnit;
            insertDtls.Parameters.Add("@fldMaxAllowableMoldStackHtUnit", SqlDbType.VarChar).Value = MaxAllowableMoldStackHtUnit;
            insertDtls.Parameters.Add("@fldMaxMoldOpenDaylightUnit", SqlDbType.VarChar).Value = MaxMoldOpenDaylightUnit;
            insertDtls.Parameters.Add("@fldTiebarClearanceWidthUnit", SqlDbType.VarChar).Value = TiebarClearanceWidthUnit;
            insertDtls.Parameters.Add("@fldMaxMoldVerticalHeightUnit", SqlDbType.VarChar).Value = MaxMoldVerticalHeightUnit;
            insertDtls.Parameters.Add("@fldMaxMoldWidthUnit", SqlDbType.VarChar).Value = MaxMoldWidthUnit;
            insertDtls.Parameters.Add("@fldMaxHydPressUnit", SqlDbType.VarChar).Value = MaxHydPressUnit;

            insertDtls.Parameters.Add("@fldMaxInjectionVelocity", SqlDbType.Float).Value = MaxInjectionVelocity;
            insertDtls.Parameters.Add("@fldMaxScrewRotationSpeed", SqlDbType.Float).Value = MaxScrewRotationSpeed;
            insertDtls.Parameters.Add("@fldMaxScrewRotationSpeedUnit", SqlDbType.VarChar).Value = MaxScrewRotationSpeedUnit;
            // The column named for injection velocity units takes its value from the
            // MaxInjectionSpeed_Unit argument.
            insertDtls.Parameters.Add("@fldMaxInjectionVelocity_Unit", SqlDbType.VarChar).Value = MaxInjectionSpeed_Unit;

            insertDtls.Parameters.Add("@fldMax_Melt_Temp", SqlDbType.Float).Value = Max_Melt_Temp;
            // This unit is sent as NVarChar here, while UpdateMachineDtls sends the same column as
            // VarChar.
            insertDtls.Parameters.Add("@fldMax_Melt_Temp_Unit", SqlDbType.NVarChar).Value = Max_Melt_Temp_Unit;
                
                // Returned unexecuted. The caller runs ExecuteNonQuery on it, which reports 1
                // affected row when the insert succeeds.
                return  insertDtls;
        }

        /// <summary>
        /// Prepares an update that overwrites all 33 columns of the single machine row whose
        /// fldMachineIDPK equals MachineIDPK. If no row has that key, executing it affects 0 rows
        /// and raises no error.
        /// </summary>
        public SqlCommand UpdateMachineDtls(int MachineIDPK, string MachineNumber, string Make, string Type, Double Tonnage, Double ScrewDiameter, Double ShotSizeWt, Double IntensificationRatio, Double MaxPlasticInjectionPressure, Double MinAllowableMoldStackHt, Double MaxAllowableMoldStackHt, Double MaxMoldOpenDaylight, Double TiebarClearanceWidth, Double MaxMoldVerticalHeight, Double MaxMoldWidth, Double NumberOfCorePulls, Double MaxHydPress,
        string TonnageUnit, string ScrewDiameterUnit, string ShotSizeWtUnit, string MaxPlasticInjectionPressureUnit, string MinAllowableMoldStackHtUnit, string MaxAllowableMoldStackHtUnit, string MaxMoldOpenDaylightUnit, string TiebarClearanceWidthUnit, string MaxMoldVerticalHeightUnit, string MaxMoldWidthUnit, string MaxHydPressUnit, double MaxInjectionVelocity, double MaxScrewRotationSpeed, string fldMaxScrewRotationSpeedUnit,string MaxInjectionSpeed_Unit, double Max_Melt_Temp, string Max_Melt_Temp_Unit)
        {
            if (con.State == ConnectionState.Closed)     
				con.Open();

            // The fragments are joined by plain concatenation, so the commas and spaces at their
            // edges are part of the syntax. For example, "fldMaxHydPressUnit=@fldMaxHydPressUnit "
            // + ",fldMaxInjectionVelocity=..." gives a valid SET list. Dropping that comma, or the
            // space before WHERE, would fuse tokens into a syntax error.
            SqlCommand updateDtls = new SqlCommand("UPDATE tblMachineDatabase Set " + 
                "fldMachineNumber=@fldMachineNumber," +
                "fldMake=@fldMake," +
                "fldType=@fldType," +
                "fldTonnage=@fldTonnage," +
                "fldScrewDiameter=@fldScrewDiameter," +
                "fldShotSizeWt=@fldShotSizeWt," +
                "fldIntensificationRatio=@fldIntensificationRatio," +
                "fldMaxPlasticInjectionPressure=@fldMaxPlasticInjectionPressure," +
                "fldMinAllowableMoldStackHt=@fldMinAllowableMoldStackHt," +
                "fldMaxAllowableMoldStackHt=@fldMaxAllowableMoldStackHt," +
                "fldMaxMoldOpenDaylight=@fldMaxMoldOpenDaylight," +
                "fldTiebarClearanceWidth=@fldTiebarClearanceWidth," +
                "fldMaxMoldVerticalHeight=@fldMaxMoldVerticalHeight," +
                "fldMaxMoldWidth=@fldMaxMoldWidth," +
                "fldNumberOfCorePulls=@fldNumberOfCorePulls," +
                "fldMaxHydPress=@fldMaxHydPress," +

                "fldTonnageUnit=@fldTonnageUnit," +
                "fldScrewDiameterUnit=@fldScrewDiameterUnit," +
                "fldShotSizeWtUnit=@fldShotSizeWtUnit," +
                "fldMaxPlasticInjectionPressureUnit=@fldMaxPlasticInjectionPressureUnit," +
                "fldMinAllowableMoldStackHtUnit=@fldMinAllowableMoldStackHtUnit," +
                "fldMaxAllowableMoldStackHtUnit=@fldMaxAllowableMoldStackHtUnit," +
                "fldMaxMoldOpenDaylightUnit=@fldMaxMoldOpenDaylightUnit," +
                "fldTiebarClearanceWidthUnit=@fldTiebarClearanceWidthUnit," +
                "fldMaxMoldVerticalHeightUnit=@fldMaxMoldVerticalHeightUnit," +
                "fldMaxMoldWidthUnit=@fldMaxMoldWidthUnit," +
                "fldMaxHydPressUnit=@fldMaxHydPressUnit " +

                ",fldMaxInjectionVelocity=@fldMaxInjectionVelocity" +
                ", fldMaxScrewRotationSpeed = @fldMaxScrewRotationSpeed " +
                ", fldMaxScrewRotationSpeedUnit = @fldMaxScrewRotationSpeedUnit " +
                ", fldMaxInjectionVelocity_Unit=@fldMaxInjectionVelocity_Unit " +
                ", fldMax_Melt_Temp=@fldMax_Melt_Temp " +
                ", fldMax_Melt_Temp_Unit=@fldMax_Melt_Temp_Unit " +

                " WHERE fldMachineIDPK = @fldMachineIDPK", con);

            updateDtls.Parameters.Add("@fldMachineNumber", SqlDbType.VarChar).Value = MachineNumber;
            updateDtls.Parameters.Add("@fldMake", SqlDbType.VarChar).Value = Make;
            updateDtls.Parameters.Add("@fldType", SqlDbType.VarChar).Value = Type;
            updateDtls.Parameters.Add("@fldTonnage", SqlDbType.Float).Value = Tonnage;
            updateDtls.Parameters.Add("@fldScrewDiameter", SqlDbType.Float).Value = ScrewDiameter;
            updateDtls.Parameters.Add("@fldShotSizeWt", SqlDbType.Float).Value = ShotSizeWt;
            updateDtls.Parameters.Add("@fldIntensificationRatio", SqlDbType.Float).Value = IntensificationRatio;
            updateDtls.Parameters.Add("@fldMaxPlasticInjectionPressure", SqlDbType.Float).Value = MaxPlasticInjectionPressure;
            updateDtls.Parameters.Add("@fldMinAllowableMoldStackHt", SqlDbType.Float).Value = MinAllowableMoldStackHt;
            updateDtls.Parameters.Add("@fldMaxAllowableMoldStackHt", SqlDbType.Float).Value = MaxAllowableMoldStackHt;
            updateDtls.Parameters.Add("@fldMaxMoldOpenDaylight", SqlDbType.Float).Value = MaxMoldOpenDaylight;
            updateDtls.Parameters.Add("@fldTiebarClearanceWidth", SqlDbType.Float).Value = TiebarClearanceWidth;
            updateDtls.Parameters.Add("@fldMaxMoldVerticalHeight", SqlDbType.Float).Value = MaxMoldVerticalHeight;
            updateDtls.Parameters.Add("@fldMaxMoldWidth", SqlDbType.Float).Value = MaxMoldWidth;
            updateDtls.Parameters.Add("@fldNumberOfCorePulls", SqlDbType.Float).Value = NumberOfCorePulls;
            updateDtls.Parameters.Add("@fldMaxHydPress", SqlDbType.Float).Value = MaxHydPress;

            updateDtls.Parameters.Add("@fldTonnageUnit", SqlDbType.VarChar).Value = TonnageUnit;
            updateDtls.Parameters.Add("@fldScrewDiameterUnit", SqlDbType.VarChar).Value = ScrewDiameterUnit;
            updateDtls.Parameters.Add("@fldShotSizeWtUnit", SqlDbType.VarChar).Value = ShotSizeWtUnit;
            updateDtls.Parameters.Add("@fldMaxPlasticInjectionPressureUnit", SqlDbType.VarChar).Value = MaxPlasticInjectionPressureUnit;
            updateDtls.Parameters.Add("@fldMinAllowableMoldStackHtUnit", SqlDbType.VarChar).Value = MinAllowableMoldStackHtUnit;
            updateDtls.Parameters.Add("@fldMaxAllowableMoldStackHtUnit", SqlDbType.VarChar).Value = MaxAllowableMoldStackHtUnit;
            updateDtls.Parameters.Add("@fldMaxMoldOpenDaylightUnit", SqlDbType.VarChar).Value = MaxMoldOpenDaylightUnit;
            updateDtls.Parameters.Add("@fldTiebarClearanceWidthUnit", SqlDbType.VarChar).Value = TiebarClearanceWidthUnit;
            updateDtls.Parameters.Add("@fldMaxMoldVerticalHeightUnit", SqlDbType.VarChar).Value = MaxMoldVerticalHeightUnit;
            updateDtls.Parameters.Add("@fldMaxMoldWidthUnit", SqlDbType.VarChar).Value = MaxMoldWidthUnit;
            updateDtls.Parameters.Add("@fldMaxHydPressUnit", SqlDbType.VarChar).Value = MaxHydPressUnit;

            updateDtls.Parameters.Add("@fldMaxInjectionVelocity", SqlDbType.Float).Value = MaxInjectionVelocity;
            updateDtls.Parameters.Add("@fldMaxScrewRotationSpeed", SqlDbType.Float).Value = MaxScrewRotationSpeed;
            // Unlike the insert, the screw speed unit argument here is named
            // fldMaxScrewRotationSpeedUnit. It is the value bound to the matching placeholder.
            updateDtls.Parameters.Add("@fldMaxScrewRotationSpeedUnit", SqlDbType.VarChar).Value = fldMaxScrewRotationSpeedUnit;
            updateDtls.Parameters.Add("@fldMaxInjectionVelocity_Unit", SqlDbType.VarChar).Value = MaxInjectionSpeed_Unit;

            updateDtls.Parameters.Add("@fldMax_Melt_Temp", SqlDbType.Float).Value = Max_Melt_Temp;
            updateDtls.Parameters.Add("@fldMax_Melt_Temp_Unit", SqlDbType.VarChar).Value = Max_Melt_Temp_Unit;

            // The key is added last, which is fine because binding is by name. It is the only
            // value that limits the update to one row.
            updateDtls.Parameters.Add("@fldMachineIDPK", SqlDbType.Int).Value = MachineIDPK;
            return updateDtls;
        }

        /// <summary>
        /// Prepares the delete of one machine row by key, without executing it. Material links in
        /// tblMachine_Material_Index are not touched here; deleteMachine_Material removes those.
        /// </summary>
        public SqlCommand deleteMachineDtls(int MachineIDPK)
        {
            if (con.State == ConnectionState.Closed)     
				con.Open();

            SqlCommand deleteDtls = new SqlCommand("DELETE FROM tblMachineDatabase WHERE fldMachineIDPK = @fldMachineIDPK", con);
            deleteDtls.Parameters.Add("@fldMachineIDPK", SqlDbType.Int).Value = MachineIDPK;

            return deleteDtls;
        }


        /// <summary>
        /// Returns the highest machine key. For keys 3, 7 and 12 it returns 12. On an empty table
        /// MAX yields SQL NULL, which arrives as DBNull, and the method returns 0. When a value
        /// exists, the query is run a second time to read and convert it.
        /// </summary>
        public int GetMachineID()
        {
            if (con.State == ConnectionState.Closed)
                   con.Open();
            SqlCommand readDtls = new SqlCommand("SELECT MAX(fldMachineIDPK) FROM tblMachineDatabase", con);
            if(readDtls.ExecuteScalar().Equals(System.DBNull.Value))
            {
                return 0;
            }
            return Convert.ToInt32(readDtls.ExecuteScalar());   
        }
        /// <summary>
        /// Looks up a machine key by machine number. ExecuteScalar gives null when no row matches
        /// and DBNull when the key column is NULL; both map to 0, so 0 means "not found". If
        /// several rows share the number, the first row the server returns is used.
        /// </summary>
        public int GetMachineID(string MachineNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand readDtls = new SqlCommand("SELECT fldMachineIDPK FROM tblMachineDatabase WHERE fldMachineNumber=@fldMachineNumber", con);
            readDtls.Parameters.Add("@fldMachineNumber", SqlDbType.VarChar).Value = MachineNumber;
            object machineID = readDtls.ExecuteScalar();
            if (machineID == null || machineID.Equals(System.DBNull.Value))
                return 0;
            return Convert.ToInt32(machineID);
        }

        /// <summary>
        /// Returns true when at least one link row pairs this machine with this material.
        /// readMachine_MaterialData runs the same filter but returns the reader.
        /// </summary>
        public bool CheckMaterialPresent(int MachineID, int MaterialID) 
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            
            SqlCommand readCmd;
           
                readCmd = new SqlCommand("SELECT * FROM tblMachine_Material_Index WHERE fldMachineID=@fldMachineID AND fldMaterialID=@fldMaterialID", con);
                readCmd.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
                readCmd.Parameters.Add("@fldMaterialID", SqlDbType.Int).Value = MaterialID;
           
            // The reader is kept in the shared readDtls field and stays open after this returns. A
            // SqlConnection allows one open reader at a time unless multiple active result sets
            // are enabled, so CloseConnection, which closes readDtls, has to run before the next
            // reader on con.
            readDtls = readCmd.ExecuteReader();
            
            // Read moves to the first row and returns false when the result is empty, which is
            // exactly the "not present" case.
            if(readDtls.Read())
                return true;
            else
                return false;


        }

        /// <summary>
        /// Prepares a delete of every material link for one machine, without executing it. For a
        /// machine with no links, executing it affects 0 rows.
        /// </summary>
        public SqlCommand deleteMachine_Material(int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand deleteDtls = new SqlCommand("DELETE FROM tblMachine_Material_Index WHERE fldMachineID=@fldMachineID", con);
            deleteDtls.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;

            return deleteDtls;
        }

        /// <summary>
        /// Runs the insert at once, unlike the machine insert. It does not look for an existing
        /// pair first; CheckMaterialPresent answers that question.
        /// </summary>
        public void insertMachine_Material(int MachineID, int MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand insertDtls = new SqlCommand("INSERT INTO tblMachine_Material_Index(fldMachineID,fldMaterialID) VALUES(@fldMachineID,@fldMaterialID)", con);

            insertDtls.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            insertDtls.Parameters.Add("@fldMaterialID", SqlDbType.Int).Value = MaterialID;

            insertDtls.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the link rows for one machine-material pair as an open reader. The caller owns
        /// it and must close it before con runs another reader.
        /// </summary>
        public SqlDataReader readMachine_MaterialData(int MachineID, int MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand readDtls;
            readDtls = new SqlCommand("SELECT * FROM tblMachine_Material_Index WHERE fldMachineID=@fldMachineID AND fldMaterialID=@fldMaterialID", con);
            readDtls.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            readDtls.Parameters.Add("@fldMaterialID", SqlDbType.Int).Value = MaterialID;

            return readDtls.ExecuteReader();
        }
        /// <summary>
        /// Returns all link rows for one machine, one row per material. The same ownership rule
        /// applies as for the other readers.
        /// </summary>
        public SqlDataReader readMachine_Material_MaterialData(int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand readDtls;
            readDtls = new SqlCommand("SELECT * FROM tblMachine_Material_Index WHERE fldMachineID=@fldMachineID", con);
            readDtls.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;

            return readDtls.ExecuteReader();
        }
        #endregion Machine Table

        #region Mold Parts table

        // mould parts funtions begins
        public int Insert_Mold_Parts(string Part_desc, string Part_Num, double No_of_Cavities, string Start_Cavity_No, double Part_Wt, double Runner_Wt, int No_Of_Runner, int Part_Wt_UM, int Runner_Wt_UM, double Part_Projected_Area, double Runner_Projected_Area, int Part_Projected_Area_Unit, int Runner_Projected_Area_Unit, string Mold_ID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // No column list is given, so the 14 values fill the table's columns by position, in
            // this order: part number, description, cavity count, start cavity, part weight,
            // runner weight, runner count, the two projected areas, the four unit codes, and mold
            // id. The table's column order must match this order exactly.
            SqlCommand insertDtls = new SqlCommand("Insert into tbl_Mold_Parts values(@Partno,@Partdesc,@Noofcavities,@startCavityno,@PartWt,@RunnerWt,@Noofrunner,@Part_Projected_Area,@Runner_Projected_Area,@Partwtum,@Runnerwtum,@Part_Projected_Area_Unit,@Runner_Projected_Area_Unit,@moldid);", con);
            // AddWithValue infers the SQL type from the .NET type: strings become NVarChar,
            // doubles become Float and ints become Int.
            insertDtls.Parameters.AddWithValue("@Partno", Part_Num);
            insertDtls.Parameters.AddWithValue("@Partdesc", Part_desc);
            insertDtls.Parameters.AddWithValue("@Noofcavities", No_of_Cavities);
            // Start cavity is passed as a string here, while Update_Mold_Parts passes it as an
            // int.
            insertDtls.Parameters.AddWithValue("@startCavityno", Start_Cavity_No);
            insertDtls.Parameters.AddWithValue("@PartWt", Part_Wt);
            insertDtls.Parameters.AddWithValue("@RunnerWt", Runner_Wt);
            insertDtls.Parameters.AddWithValue("@Noofrunner", No_Of_Runner);
            insertDtls.Parameters.AddWithValue("@Part_Projected_Area", Part_Projected_Area);
            insertDtls.Parameters.AddWithValue("@Runner_Projected_Area", Runner_Projected_Area);
            insertDtls.Parameters.AddWithValue("@Partwtum", Part_Wt_UM);
            insertDtls.Parameters.AddWithValue("@Runnerwtum", Runner_Wt_UM);
            insertDtls.Parameters.AddWithValue("@Part_Projected_Area_Unit", Part_Projected_Area_Unit);
            insertDtls.Parameters.AddWithValue("@Runner_Projected_Area_Unit", Runner_Projected_Area_Unit);
            insertDtls.Parameters.AddWithValue("@moldid", Mold_ID);
            // Executes immediately. Any database error surfaces as a SqlException from this call.
            insertDtls.ExecuteNonQuery();
            // Always returns 1 once the insert has run.
            return 1;

        }

        /// <summary>
        /// Returns true when the part number is not yet used under this mold, and false when a
        /// matching row exists. The result therefore means "available", not "found".
        /// </summary>
        public bool read_Part_No(string Part_Num, string MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlDataReader readPartNo = null;
            SqlCommand readDtls;
            // LIKE treats Part_Num as a pattern. Without wildcards it matches like equality, but %
            // or _ inside a part number widen the match: "A_1" also matches "AB1".
            readDtls = new SqlCommand("select fld_Part_Num from tbl_Mold_Parts where fld_Part_Num like @Partno and MoldId=@moldid;", con);
            // A null argument becomes an empty string so the parameter always carries a value. An
            // empty pattern matches only empty part numbers.
            readDtls.Parameters.AddWithValue("@Partno", Part_Num ?? "");
            readDtls.Parameters.AddWithValue("@moldid", MoldId ?? "");
            readPartNo = readDtls.ExecuteReader();
            // HasRows is read before the reader is closed. Closing it here frees con for the
            // caller's next command, unlike the readers that are returned or stored in readDtls.
            bool has_rows = readPartNo.HasRows;
            readPartNo.Close();
            if (has_rows)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns every column of every part for one mold as an open reader that the caller must
        /// close. A null mold id is sent as an empty string.
        /// </summary>
        public SqlDataReader Select_All_From_Mold_Parts(string Mold_ID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand selectps = new SqlCommand("select * from tbl_Mold_Parts where MoldId=@moldid;", con);
            selectps.Parameters.AddWithValue("@moldid", Mold_ID ?? "");
            return selectps.ExecuteReader();
        }

        /// <summary>
        /// Returns every part row across all molds. The reader is not stored in readDtls, so
        /// CloseConnection does not close it.
        /// </summary>
        public SqlDataReader Select_All_Parts()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand selectps = new SqlCommand("select * from tbl_Mold_Parts ;", con);
            return selectps.ExecuteReader();
        }

        public bool Update_Mold_Parts(string Mold_ID, string Part_desc, int Part_Num, double No_of_Cavities, int Start_Cavity_No, string Part_Wt, string Runner_Wt, int No_Of_Runner, int Part_Wt_UM, int Runner_Wt_UM)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand updateDtls = new SqlCommand("update tbl_Mold_Parts set fld_Part_Num=@Partno, fld_Part_Desc=@Partdesc, fld_Num_of_Cavities=@Noofcavities, fld_Start_Cavity_Num=@startCavityno, fld_Part_Weight=@PartWt ,fld_Runner_Weight=@RunnerWt, fld_Num_of_Runner=@Noofrunner, fld_Part_Weight_UM=@Partwtum, fld_Runner_Weight_UM=@Runnerwtum where MoldId=@moldid and fld_Part_Num=@Partno;", con);
            // The part number is an int here, while Insert_Mold_Parts stores it from a string.
            updateDtls.Parameters.AddWithValue("@Partno", Part_Num);
            updateDtls.Parameters.AddWithValue("@Partdesc", Part_desc);
            updateDtls.Parameters.AddWithValue("@Noofcavities", No_of_Cavities);
            updateDtls.Parameters.AddWithValue("@startCavityno", Start_Cavity_No);
            // Both weights arrive as strings and are sent as NVarChar, leaving their conversion to
            // the column's type to the server.
            updateDtls.Parameters.AddWithValue("@PartWt", Part_Wt);
            updateDtls.Parameters.AddWithValue("@RunnerWt", Runner_Wt);
            updateDtls.Parameters.AddWithValue("@Noofrunner", No_Of_Runner);
            updateDtls.Parameters.AddWithValue("@Partwtum", Part_Wt_UM);
            updateDtls.Parameters.AddWithValue("@Runnerwtum", Runner_Wt_UM);
            updateDtls.Parameters.AddWithValue("@moldid", Mold_ID ?? "");
            updateDtls.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Counts the non-null part numbers for a mold; COUNT skips NULLs and yields 0 when no rows
        /// match. When the result is not DBNull, the query runs a second time to read and convert
        /// the count.
        /// </summary>
        public int Check_Parts(string MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand countDtls = new SqlCommand("select count(fld_Part_Num) from tbl_Mold_Parts where MoldId=@moldid ;", con);
            countDtls.Parameters.AddWithValue("@moldid", MoldId ?? "");
            if (countDtls.ExecuteScalar().Equals(System.DBNull.Value))
                return 0;
            return Convert.ToInt32(countDtls.ExecuteScalar());
        }

        /// <summary>
        /// Prepares a delete of all parts of one mold, without executing it. The caller runs
        /// ExecuteNonQuery, whose return value is the number of parts removed.
        /// </summary>
        public SqlCommand Delete_Mold_Parts(string MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand deleteDtls = new SqlCommand("delete from tbl_Mold_Parts where MoldId = @moldid;", con);
            deleteDtls.Parameters.AddWithValue("@moldid", MoldId ?? "");
            return deleteDtls;
        }

        /// <summary>
        /// Deletes a single part of a mold at once. The part number is sent as an int.
        /// </summary>
        public void Delete_Part(string MoldID, int Part_Num)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand deleteDtls = new SqlCommand("delete from tbl_Mold_Parts where fld_Part_Num = @Partno and MoldId=@moldid ;", con);
            deleteDtls.Parameters.AddWithValue("@Partno", Part_Num);
            deleteDtls.Parameters.AddWithValue("@moldid", MoldID ?? "");
            deleteDtls.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns part number, cavity count and start cavity for each part of a mold, one row per
        /// part. The reader is also stored in readDtls so that CloseConnection can close it.
        /// </summary>
        public SqlDataReader Total_No_Cavities(string MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand selectCmd = new SqlCommand("select fld_Part_Num,fld_Num_of_Cavities,fld_Start_Cavity_Num from tbl_Mold_Parts where MoldId = @moldid", con);
            selectCmd.Parameters.AddWithValue("@moldid", MoldId ?? "");
            readDtls = selectCmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Same three columns as Total_No_Cavities, but limited to one part of one mold, with the
        /// part number sent as a string. This reader also replaces readDtls.
        /// </summary>
        public SqlDataReader Get_Cavities_Start_Cavity(string Moldid,string Part_num)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand selectCmd = new SqlCommand("select fld_Part_Num,fld_Num_of_Cavities,fld_Start_Cavity_Num from tbl_Mold_Parts where fld_Part_Num = @Partno and MoldId = @moldid", con);
            selectCmd.Parameters.AddWithValue("@Partno", Part_num ?? "");
            selectCmd.Parameters.AddWithValue("@moldid", Moldid ?? "");
            readDtls = selectCmd.ExecuteReader();

            return readDtls;
        }
        /// <summary>
        /// Returns all columns of one part of one mold. The caller must close this reader; it is
        /// not kept in readDtls.
        /// </summary>
        public SqlDataReader Get_Part(string Part_Num, string MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            SqlCommand selectCmd = new SqlCommand("select * from tbl_Mold_Parts where fld_Part_Num = @Partno and MoldId = @moldid;", con);
            selectCmd.Parameters.AddWithValue("@Partno", Part_Num ?? "");
            selectCmd.Parameters.AddWithValue("@moldid", MoldId ?? "");
            return selectCmd.ExecuteReader();
        }
        #endregion Mold Parts table

        #region User Login Table
        /// <summary>
        /// Returns the user row only when both the login and the stored password column equal the
        /// given strings exactly. A reader with no rows means no match, so callers check Read or
        /// HasRows. Null arguments become empty strings.
        /// </summary>
        public SqlDataReader readUserLogin(string Login, string Password)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand readCmd;
            readCmd = new SqlCommand("select userid,usertype,userlogin,Userpassword,Username from tblusers where userlogin=@userlogin and Userpassword=@Userpassword", con);
            readCmd.Parameters.Add("@userlogin", SqlDbType.VarChar).Value = Login ?? "";
            readCmd.Parameters.Add("@Userpassword", SqlDbType.VarChar).Value = Password ?? "";
            // Stored in readDtls so that CloseConnection can close it before the connection.
            readDtls = readCmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Closes things in this order: the last reader kept in readDtls, then conn if it exists,
        /// then con. con is closed unconditionally; SqlConnection.Close on a connection that is
        /// already closed does nothing. Returning con lets the caller keep the same object, and the
        /// next method here reopens it through its state check.
        /// </summary>
        public SqlConnection CloseConnection()
        {
            if (readDtls != null)
            {
                readDtls.Close();
            }
            if (conn != null)
                conn.Close();
            con.Close();

            return con;
        }

        /// <summary>
        /// Returns the id and type of each user whose display name equals getname, so two users
        /// with the same name give two rows. The reader replaces readDtls.
        /// </summary>
        public SqlDataReader readUsersName(string getname)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand readCmd;

            readCmd = new SqlCommand("select Userid,Usertype from tblusers where Username= @Username", con);
            readCmd.Parameters.Add("@Username", SqlDbType.VarChar).Value = getname ?? "";
            readDtls = readCmd.ExecuteReader();
            return readDtls;
        }
        #endregion User Login Table
    }
}
