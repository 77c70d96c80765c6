/*
 * Builds and runs the database access for the material table tblMaterialDatabase and the mold
 * table tblMoldDatabase, plus one lookup in tbl_Mold_Parts, as part of the shared Queries class.
 * Each method first opens the shared connection con if its state is Closed, then builds a command
 * through Get_Command and binds values with Set_Parameter. Read methods execute at once and hand
 * back a live DbDataReader that is also stored in the shared readDtls field, so the caller reads
 * and closes it. The scalar helpers close their own reader before returning. Insert, update and
 * delete methods only prepare a DbCommand and leave executing it to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.Common;


namespace Query_Module
{
    public partial class Queries
    {

        /// <summary>
        /// Returns an open reader over the material rows whose base resin matches the pattern. No
        /// wildcards are added here, so a caller wanting a partial match passes something like
        /// "%PP%". Passing "PP" alone matches only that exact value, apart from LIKE's own _
        /// wildcard.
        /// </summary>
        public DbDataReader searchMaterialBaseResin(string searchfor)
        {

            // Only the Closed state triggers Open. Nothing here closes the connection afterwards,
            // because the returned reader still needs it.
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblMaterialDatabase WHERE fldBaseResin LIKE @fldBaseResin");
            Set_Parameter(cmd, "@fldBaseResin", searchfor, DbType.String);
            // The reader is also kept in readDtls, replacing whatever reader that field held. The
            // caller must finish and close it before another reader is started on the same
            // connection, as the methods below that close their own readers do.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Same pattern search as the base-resin query, but against the manufacturer column. The
        /// caller supplies any % wildcards.
        /// </summary>
        public DbDataReader searchMaterialManufacturer(string searchfor)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblMaterialDatabase WHERE fldManufacturer LIKE @fldManufacturer");
            Set_Parameter(cmd, "@fldManufacturer", searchfor, DbType.String);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Overload with no filter: returns a reader over the whole material table in whatever
        /// order the database yields, since no ORDER BY is given.
        /// </summary>
        public DbDataReader readMaterialDtls()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblMaterialDatabase");
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        public DbDataReader readMaterialDtls(int MaterialIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The integer key is written into the SQL text instead of being bound. int.ToString
            // yields only digits and an optional minus sign, so a key of 42 ends the statement
            // with "= 42".
            DbCommand cmd = Get_Command("SELECT * FROM tblMaterialDatabase WHERE fldMaterialIDPK = " + MaterialIDPK.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// This string overload looks up by the material code column rather than the numeric key.
        /// Overload resolution picks it for a string argument and the previous overload for an int,
        /// so a numeric code held in a string still comes here.
        /// </summary>
        public DbDataReader readMaterialDtls(string MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID = @fldMaterialID");
            // This binding is made without an explicit DbType argument, unlike most calls in this
            // file.
            Set_Parameter(cmd, "@fldMaterialID", MaterialID);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        public DbDataReader readSpecificGravity(string MaterialID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Despite the method name, the reader carries two columns, specific gravity and
            // maximum residence time, for each row with the given material code. Callers read them
            // by name or by ordinals 0 and 1.
            DbCommand cmd = Get_Command("SELECT fldSpecificGravity, fldMaxResidenceTime FROM tblMaterialDatabase WHERE fldMaterialID = @fldMaterialID");
            Set_Parameter(cmd, "@fldMaterialID", MaterialID);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Prepares, but does not execute, the insert of one material row, so the caller must run
        /// the returned command. The 24 arguments map one-to-one, in order, onto the 24 columns and
        /// placeholders below. They are three text identifiers, then eleven numeric values, then
        /// ten unit strings: one for each numeric value except specific gravity.
        /// </summary>
        public DbCommand InsertMaterialDtls(string MaterialID, string BaseResin, string Manufacturer, double SpecificGravity,
           double MinMeltTemp, double MaxMeltTemp, double AvgMeltTemp, double MinMoldTemp, double MaxMoldTemp, double AvgMoldTemp,
            double DryingTemp, double DryingTimeMin, double DryingTimeMax, double MaxResidenceTime, string MinMeltTempUnit, string MaxMeltTempUnit, string AvgMeltTempUnit,
            string MinMoldTempUnit, string MaxMoldTempUnit, string AvgMoldTempUnit, string DryingTempUnit, string DryingTimeMinUnit, string DryingTimeMaxUnit, string MaxResidenceTimeUnit)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The key column fldMaterialIDPK is not listed, so this insert supplies no value for
            // it. After the command has run, GetMaterialID() or GetMaterialID(string) can read the
            // key back.
            DbCommand cmd = Get_Command("INSERT INTO tblMaterialDatabase" +
 "(fldMaterialID,fldBaseResin,fldManufacturer,fldSpecificGravity,fldMinMeltTemp,fldMaxMeltTemp,fldAvgMeltTemp,fldMinMoldTemp,fldMaxMoldTemp" +
 ",fldAvgMoldTemp,fldDryingTemp,fldDryingTimeMin,fldDryingTimeMax,fldMaxResidenceTime,fldMinMeltTempUnit,fldMaxMeltTempUnit,fldAvgMeltTempUnit,fldMinMoldTempUnit" +
 ",fldMaxMoldTempUnit,fldAvgMoldTempUnit,fldDryingTempUnit,fldDryingTimeMinUnit,fldDryingTimeMaxUnit,fldMaxResidenceTimeUnit) VALUES" +
 "(@fldMaterialID,@fldBaseResin,@fldManufacturer,@fldSpecificGravity,@fldMinMeltTemp,@fldMaxMeltTemp,@fldAvgMeltTemp,@fldMinMoldTemp,@fldMaxMoldTemp" +
 ",@fldAvgMoldTemp,@fldDryingTemp,@fldDryingTimeMin,@fldDryingTimeMax,@fldMaxResidenceTime,@fldMinMeltTempUnit,@fldMaxMeltTempUnit,@fldAvgMeltTempUnit" +
 ",@fldMinMoldTempUnit,@fldMaxMoldTempUnit,@fldAvgMoldTempUnit,@fldDryingTempUnit,@fldDryingTimeMinUnit,@fldDryingTimeMaxUnit,@fldMaxResidenceTimeUnit)");

            // Each placeholder in the SQL above gets exactly one binding here. Adding a column
            // means changing the column list, the VALUES list and this block together, with
            // matching names.
            Set_Parameter(cmd, "@fldMaterialID", MaterialID, DbType.String);
            Set_Parameter(cmd, "@fldBaseResin", BaseResin, DbType.String);
            Set_Parameter(cmd, "@fldManufacturer", Manufacturer, DbType.String);
            // Numeric values are bound as Double and are passed through with no rounding or unit
            // conversion here. The matching unit strings are stored as separate text columns.
            Set_Parameter(cmd, "@fldSpecificGravity", SpecificGravity, DbType.Double);
            Set_Parameter(cmd, "@fldMinMeltTemp", MinMeltTemp, DbType.Double);
            Set_Parameter(cmd, "@fldMaxMeltTemp", MaxMeltTemp, DbType.Double);
            Set_Parameter(cmd, "@fldAvgMeltTemp", AvgMeltTemp, DbType.Double);
            Set_Parameter(cmd, "@fldMinMoldTemp", MinMoldTemp, DbType.Double);
            Set_Parameter(cmd, "@fldMaxMoldTemp", MaxMoldTemp, DbType.Double);
            Set_Parameter(cmd, "@fldAvgMoldTemp", AvgMoldTemp, DbType.Double);
            Set_Parameter(cmd, "@fldDryingTemp", DryingTemp, DbType.Double);
            Set_Parameter(cmd, "@fldDryingTimeMin", DryingTimeMin, DbType.Double);
            Set_Parameter(cmd, "@fldDryingTimeMax", DryingTimeMax, DbType.Double);
            Set_Parameter(cmd, "@fldMaxResidenceTime", MaxResidenceTime, DbType.Double);
            Set_Parameter(cmd, "@fldMinMeltTempUnit", MinMeltTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldMaxMeltTempUnit", MaxMeltTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldAvgMeltTempUnit", AvgMeltTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldMinMoldTempUnit", MinMoldTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldMaxMoldTempUnit", MaxMoldTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldAvgMoldTempUnit", AvgMoldTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldDryingTempUnit", DryingTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldDryingTimeMinUnit", DryingTimeMinUnit, DbType.String);
            Set_Parameter(cmd, "@fldDryingTimeMaxUnit", DryingTimeMaxUnit, DbType.String);
            Set_Parameter(cmd, "@fldMaxResidenceTimeUnit", MaxResidenceTimeUnit, DbType.String);
            return cmd;

        }


        /// <summary>
        /// Builds, without executing, a delete of the material row with the given key. If the key
        /// has no row, the executed command affects zero rows rather than failing. Molds that
        /// reference the material are not changed by this command.
        /// </summary>
        public DbCommand deleteMaterialDtls(int MaterialIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("DELETE FROM tblMaterialDatabase WHERE fldMaterialIDPK = " + MaterialIDPK.ToString());
            return cmd;
        }

        /// <summary>
        /// Prepares an update that overwrites every non-key column of one material row, with the
        /// row chosen by the first argument. All 24 value arguments are required, so a caller
        /// changing one field must pass the current values of the rest.
        /// </summary>
        public DbCommand UpdateMaterialDtls(int MaterialIDPK, string MaterialID, string BaseResin, string Manufacturer,
            double SpecificGravity, double MinMeltTemp, double MaxMeltTemp, double AvgMeltTemp, double MinMoldTemp, double MaxMoldTemp, double AvgMoldTemp,
             double DryingTemp, double DryingTimeMin, double DryingTimeMax, double MaxResidenceTime, string MinMeltTempUnit, string MaxMeltTempUnit, string AvgMeltTempUnit,
            string MinMoldTempUnit, string MaxMoldTempUnit, string AvgMoldTempUnit, string DryingTempUnit, string DryingTimeMinUnit, string DryingTimeMaxUnit, string MaxResidenceTimeUnit)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The row is chosen by the integer key appended at the end of the text, while all new
            // values go through named placeholders bound below. For example, a MaterialIDPK of 7
            // ends the statement with "WHERE fldMaterialIDPK = 7".
            DbCommand cmd = Get_Command("UPDATE tblMaterialDatabase SET fldMaterialID=@fldMaterialID, " +
                "fldBaseResin=@fldBaseResin, fldManufacturer=@fldManufacturer, fldSpecificGravity=@fldSpecificGravity, fldMinMeltTemp=@fldMinMeltTemp, " +
                "fldMaxMeltTemp=@fldMaxMeltTemp, fldAvgMeltTemp=@fldAvgMeltTemp, fldMinMoldTemp=@fldMinMoldTemp, fldMaxMoldTemp=@fldMaxMoldTemp, " +
                "fldAvgMoldTemp=@fldAvgMoldTemp, fldDryingTemp=@fldDryingTemp, fldDryingTimeMin=@fldDryingTimeMin,fldDryingTimeMax=@fldDryingTimeMax" +
                ", fldMaxResidenceTime=@fldMaxResidenceTime, " +
                "fldMinMeltTempUnit=@fldMinMeltTempUnit, fldMaxMeltTempUnit=@fldMaxMeltTempUnit, fldAvgMeltTempUnit=@fldAvgMeltTempUnit, fldMinMoldTempUnit=@fldMinMoldTempUnit, " +
                "fldMaxMoldTempUnit=@fldMaxMoldTempUnit, fldAvgMoldTempUnit=@fldAvgMoldTempUnit, fldDryingTempUnit=@fldDryingTempUnit, fldDryingTimeMinUnit=@fldDryingTimeMinUnit,fldDryingTimeMaxUnit=@fldDryingTimeMaxUnit, fldMaxResidenceTimeUnit=@fldMaxResidenceTimeUnit" +
                " WHERE fldMaterialIDPK = " + MaterialIDPK.ToString());
            // These bindings match InsertMaterialDtls name for name, so a column added to one
            // statement needs the same addition in the other.
            Set_Parameter(cmd, "@fldMaterialID", MaterialID, DbType.String);
            Set_Parameter(cmd, "@fldBaseResin", BaseResin, DbType.String);
            Set_Parameter(cmd, "@fldManufacturer", Manufacturer, DbType.String);
            Set_Parameter(cmd, "@fldSpecificGravity", SpecificGravity, DbType.Double);
            Set_Parameter(cmd, "@fldMinMeltTemp", MinMeltTemp, DbType.Double);
            Set_Parameter(cmd, "@fldMaxMeltTemp", MaxMeltTemp, DbType.Double);
            Set_Parameter(cmd, "@fldAvgMeltTemp", AvgMeltTemp, DbType.Double);
            Set_Parameter(cmd, "@fldMinMoldTemp", MinMoldTemp, DbType.Double);
            Set_Parameter(cmd, "@fldMaxMoldTemp", MaxMoldTemp, DbType.Double);
            Set_Parameter(cmd, "@fldAvgMoldTemp", AvgMoldTemp, DbType.Double);
            Set_Parameter(cmd, "@fldDryingTemp", DryingTemp, DbType.Double);
            Set_Parameter(cmd, "@fldDryingTimeMin", DryingTimeMin, DbType.Double);
            Set_Parameter(cmd, "@fldDryingTimeMax", DryingTimeMax, DbType.Double);
            Set_Parameter(cmd, "@fldMaxResidenceTime", MaxResidenceTime, DbType.Double);
            Set_Parameter(cmd, "@fldMinMeltTempUnit", MinMeltTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldMaxMeltTempUnit", MaxMeltTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldAvgMeltTempUnit", AvgMeltTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldMinMoldTempUnit", MinMoldTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldMaxMoldTempUnit", MaxMoldTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldAvgMoldTempUnit", AvgMoldTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldDryingTempUnit", DryingTempUnit, DbType.String);
            Set_Parameter(cmd, "@fldDryingTimeMinUnit", DryingTimeMinUnit, DbType.String);
            Set_Parameter(cmd, "@fldDryingTimeMaxUnit", DryingTimeMaxUnit, DbType.String);
            Set_Parameter(cmd, "@fldMaxResidenceTimeUnit", MaxResidenceTimeUnit, DbType.String);
            return cmd;
        }

        /// <summary>
        /// Returns the largest material key in the table, or 0 when the table is empty. MAX over no
        /// rows yields a single NULL, which arrives as DBNull.Value and is caught by the check.
        /// Otherwise the maximum is returned: keys 3, 5 and 9 give 9.
        /// </summary>
        public int GetMaterialID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT MAX(fldMaterialIDPK) FROM tblMaterialDatabase");
            if (cmd.ExecuteScalar().Equals(DBNull.Value))
                return 0;
            else return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Maps a material code to its numeric key, returning the key of the first row the database
        /// returns for that code. It returns -1 when no row matches, so callers can tell "not
        /// found" apart from the 0 that GetMaterialID() returns for an empty table.
        /// </summary>
        public int GetMaterialID(string MaterialName)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT fldMaterialIDPK FROM tblMaterialDatabase WHERE fldMaterialID=@fldMaterialID");
            Set_Parameter(cmd, "@fldMaterialID", MaterialName, DbType.String);
            // The reader is closed before return, so the connection can run another reader.
            readDtls = cmd.ExecuteReader();

            // The finally block closes the reader on both return paths. It also closes it when the
            // conversion throws, which Convert.ToInt32 does if the key column holds NULL.
            try
            {
                if (readDtls.Read())
                    return Convert.ToInt32(readDtls["fldMaterialIDPK"]);
                else return -1;
            }
            finally
            {
                readDtls.Close();
            }
        }


        /// <summary>
        /// Free-text mold search that tests one pattern against mold number, material key and
        /// machine type. A row matches when any of the three does. The caller supplies wildcards,
        /// for example "%A12%".
        /// </summary>
        public DbDataReader searchString_Mold(string searchfor)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblMoldDatabase WHERE " +
                "fldMoldNumber LIKE @fldSearchString " +
                "or fldMaterialIDPK LIKE @fldSearchString or fldMachineType LIKE @fldSearchString");
            Set_Parameter(cmd, "@fldSearchString", searchfor, DbType.String);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Numeric mold search. The raw text, wildcards included, is matched against mold number
        /// and material key. The same text with every % removed is converted to a double and
        /// compared with LIKE against the six numeric columns. A row matches when any condition
        /// holds.
        /// </summary>
        public DbDataReader searchNumber_Mold(string searchfor)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblMoldDatabase WHERE " +
                "fldMoldNumber LIKE @fldSearchString " +
                "or fldMaterialIDPK LIKE @fldSearchString " +
                "or fldNumberOfBases LIKE @searchfor " +
                "or fldCycleTime LIKE @searchfor " +
                "or fldMoldStackHeight LIKE @searchfor " +
                "or fldMoldVerticalHeight LIKE @searchfor " +
                "or fldMoldWidth LIKE @searchfor " +
                "or fldNumberOfCorePulls LIKE @searchfor"
                );

            Set_Parameter(cmd, "@fldSearchString", searchfor, DbType.String);
            string temp;
            temp = searchfor;
            temp = temp.Replace("%", "");
            Set_Parameter(cmd, "@searchfor", Convert.ToDouble(temp), DbType.Double);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns true when at least one mold row matches the given number, and false otherwise.
        /// The value is used as a LIKE pattern, so a % or _ in it widens the match beyond an exact
        /// duplicate.
        /// </summary>
        public bool FindDuplicate_Mold(string MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber LIKE @fldMoldNumber");
            Set_Parameter(cmd, "@fldMoldNumber", MoldID, DbType.String);
            readDtls = cmd.ExecuteReader();

            // Only the first row is read. The finally block closes the reader on both paths, so
            // the shared connection is free for the next reader.
            try
            {
                if (readDtls.Read())
                    return true;
                else
                    return false;
            }
            finally
            {
                readDtls.Close();
            }
        }

        /// <summary>
        /// Reads the starting cavity number for a mold from tbl_Mold_Parts as text, matching MoldId
        /// exactly. When no row exists the default "1" is returned. When the row exists but the
        /// column is NULL, DBNull's ToString gives an empty string instead, so callers parsing the
        /// result should expect both.
        /// </summary>
        public string GetStartCavityNumber_Mold(string MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT fld_Start_Cavity_Num FROM tbl_Mold_Parts WHERE MoldId = @fldMoldNumber");
            Set_Parameter(cmd, "@fldMoldNumber", MoldID, DbType.String);
            readDtls = cmd.ExecuteReader();
            try
            {
                if (readDtls.Read())
                    return readDtls["fld_Start_Cavity_Num"].ToString();
                else
                    return "1";
            }
            finally
            {
                readDtls.Close();
            }
        }

        /// <summary>
        /// Pattern search on the mold number alone. The caller supplies any wildcards.
        /// </summary>
        public DbDataReader searchMoldMoldNumber(string searchfor)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber LIKE @fldMoldNumber");
            Set_Parameter(cmd, "@fldMoldNumber", searchfor, DbType.String);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Pattern search on the material key of molds. The key is bound as text, matching how the
        /// mold insert and update methods bind it.
        /// </summary>
        public DbDataReader searchMoldMaterialIDPK(string searchfor)
        {

            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblMoldDatabase WHERE fldMaterialIDPK LIKE @fldMaterialIDPK");
            Set_Parameter(cmd, "@fldMaterialIDPK", searchfor, DbType.String);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Unfiltered reader over the whole mold table, with no ORDER BY, so the row order is up to
        /// the database.
        /// </summary>
        public DbDataReader readMoldDtls()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT * FROM tblMoldDatabase");
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Same rows as readMoldDtls(), but sorted by fldMoldIDPK descending, so the highest key
        /// comes first.
        /// </summary>
        public DbDataReader Desc_readMoldDtls()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("SELECT *  from tblMoldDatabase order by fldMoldIDPK desc ");
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        public DbDataReader readMoldDtls(int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Reads a single mold by key, with the integer written into the SQL text. A key with
            // no row gives a reader whose first Read returns false.
            DbCommand cmd = Get_Command("SELECT * FROM tblMoldDatabase WHERE fldMoldIDPK = " + MoldIDPK.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;

        }

        /// <summary>
        /// Prepares, without executing, the insert of one mold row; the 16 arguments fill the 16
        /// listed columns in order. The mold key column fldMoldIDPK is not listed, so this command
        /// supplies no value for it.
        /// </summary>
        public DbCommand InsertMoldDtls(string MoldNumber, string MaterialIDPK, string MachineType, int NumberOfBases, double CycleTime,
            double MoldStackHeight, double MoldVerticalHeight, double MoldWidth, double NumberOfCorePulls
            , String CycleTimeUnit, String MoldStackHeightUnit, String MoldVerticalHeightUnit, String MoldWidthUnit,
             string HotRunnerVolume, string ReqMoldOpenStroke, string ReqMoldOpenStroke_Unit)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("INSERT INTO tblMoldDatabase(fldMoldNumber,fldMaterialIDPK,fldMachineType,fldNumberOfBases,fldCycleTime,fldMoldStackHeight,fldMoldVerticalHeight" +
                ",fldMoldWidth,fldNumberOfCorePulls,fldCycleTimeUnit,fldMoldStackHeightUnit,fldMoldVerticalHeightUnit" +
                ",fldMoldWidthUnit,fldHotRunnerVolume,fldReqMldOpenStroke,fldReqMldOpenStroke_Unit) VALUES(@fldMoldNumber,@fldMaterialIDPK,@fldMachineType,@fldNumberOfBases,@fldCycleTime" +
                ",@fldMoldStackHeight,@fldMoldVerticalHeight,@fldMoldWidth,@fldNumberOfCorePulls,@fldCycleTimeUnit,@fldMoldStackHeightUnit,@fldMoldVerticalHeightUnit" +
                ",@fldMoldWidthUnit,@fldHotRunnerVolume,@fldReqMldOpenStroke,@fldReqMldOpenStroke_Unit)");

            Set_Parameter(cmd, "@fldMoldNumber", MoldNumber, DbType.String);
            Set_Parameter(cmd, "@fldMaterialIDPK", MaterialIDPK, DbType.String);
            Set_Parameter(cmd, "@fldMachineType", MachineType, DbType.String);
            // NumberOfBases is the only Int32 binding. NumberOfCorePulls arrives as a double and
            // is bound as Double.
            Set_Parameter(cmd, "@fldNumberOfBases", NumberOfBases, DbType.Int32);
            Set_Parameter(cmd, "@fldCycleTime", CycleTime, DbType.Double);
            Set_Parameter(cmd, "@fldMoldStackHeight", MoldStackHeight, DbType.Double);
            Set_Parameter(cmd, "@fldMoldVerticalHeight", MoldVerticalHeight, DbType.Double);
            Set_Parameter(cmd, "@fldMoldWidth", MoldWidth, DbType.Double);
            Set_Parameter(cmd, "@fldNumberOfCorePulls", NumberOfCorePulls, DbType.Double);
            Set_Parameter(cmd, "@fldCycleTimeUnit", CycleTimeUnit, DbType.String);
            Set_Parameter(cmd, "@fldMoldStackHeightUnit", MoldStackHeightUnit, DbType.String);
            Set_Parameter(cmd, "@fldMoldVerticalHeightUnit", MoldVerticalHeightUnit, DbType.String);
            Set_Parameter(cmd, "@fldMoldWidthUnit", MoldWidthUnit, DbType.String);
            // The two optional values arrive as text. A null is stored as a database NULL typed
            // Double. Any other string, including an empty one, is bound as String and left to the
            // database to convert to the column type.
            if (HotRunnerVolume == null)
            {
                Set_Parameter(cmd, "@fldHotRunnerVolume", DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fldHotRunnerVolume", HotRunnerVolume, DbType.String);
            }

            if (ReqMoldOpenStroke == null)
            {
                Set_Parameter(cmd, "@fldReqMldOpenStroke", DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fldReqMldOpenStroke", ReqMoldOpenStroke, DbType.String);
            }

            // The stroke unit is bound even when the stroke value itself is stored as NULL.
            Set_Parameter(cmd, "@fldReqMldOpenStroke_Unit", ReqMoldOpenStroke_Unit, DbType.String);


            return cmd;
        }

        /// <summary>
        /// Runs the same insert statement as InsertMoldDtls, with the same identifiers, base count,
        /// unit strings and optional text values. The difference is that cycle time, stack height,
        /// vertical height, width and core-pull count are always stored as NULL.
        /// </summary>
        public DbCommand InsertNewMoldDtls(string MoldNumber, string MaterialIDPK, string MachineType, int NumberOfBases, double CycleTime,
           double MoldStackHeight, double MoldVerticalHeight, double MoldWidth, double NumberOfCorePulls
           , String CycleTimeUnit, String MoldStackHeightUnit, String MoldVerticalHeightUnit, String MoldWidthUnit,
            string HotRunnerVolume, string ReqMoldOpenStroke, string ReqMoldOpenStroke_Unit)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("INSERT INTO tblMoldDatabase(fldMoldNumber,fldMaterialIDPK,fldMachineType,fldNumberOfBases,fldCycleTime,fldMoldStackHeight,fldMoldVerticalHeight" +
                ",fldMoldWidth,fldNumberOfCorePulls,fldCycleTimeUnit,fldMoldStackHeightUnit,fldMoldVerticalHeightUnit" +
                ",fldMoldWidthUnit,fldHotRunnerVolume,fldReqMldOpenStroke,fldReqMldOpenStroke_Unit) VALUES(@fldMoldNumber,@fldMaterialIDPK,@fldMachineType,@fldNumberOfBases,@fldCycleTime" +
                ",@fldMoldStackHeight,@fldMoldVerticalHeight,@fldMoldWidth,@fldNumberOfCorePulls,@fldCycleTimeUnit,@fldMoldStackHeightUnit,@fldMoldVerticalHeightUnit" +
                ",@fldMoldWidthUnit,@fldHotRunnerVolume,@fldReqMldOpenStroke,@fldReqMldOpenStroke_Unit)");

            Set_Parameter(cmd, "@fldMoldNumber", MoldNumber, DbType.String);
            Set_Parameter(cmd, "@fldMaterialIDPK", MaterialIDPK, DbType.String);
            Set_Parameter(cmd, "@fldMachineType", MachineType, DbType.String);
            Set_Parameter(cmd, "@fldNumberOfBases", NumberOfBases, DbType.Int32);
            // DBNull.Value is bound with DbType.Double, so each of these parameters still carries
            // a numeric type even though it holds no value.
            Set_Parameter(cmd, "@fldCycleTime", DBNull.Value, DbType.Double);
            Set_Parameter(cmd, "@fldMoldStackHeight", DBNull.Value, DbType.Double);
            Set_Parameter(cmd, "@fldMoldVerticalHeight", DBNull.Value, DbType.Double);
            Set_Parameter(cmd, "@fldMoldWidth", DBNull.Value, DbType.Double);
            Set_Parameter(cmd, "@fldNumberOfCorePulls", DBNull.Value, DbType.Double);
            Set_Parameter(cmd, "@fldCycleTimeUnit", CycleTimeUnit, DbType.String);
            Set_Parameter(cmd, "@fldMoldStackHeightUnit", MoldStackHeightUnit, DbType.String);
            Set_Parameter(cmd, "@fldMoldVerticalHeightUnit", MoldVerticalHeightUnit, DbType.String);
            Set_Parameter(cmd, "@fldMoldWidthUnit", MoldWidthUnit, DbType.String);
            if (HotRunnerVolume == null)
            {
                Set_Parameter(cmd, "@fldHotRunnerVolume", DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fldHotRunnerVolume", HotRunnerVolume, DbType.String);
            }

            if (ReqMoldOpenStroke == null)
            {
                Set_Parameter(cmd, "@fldReqMldOpenStroke", DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fldReqMldOpenStroke", ReqMoldOpenStroke, DbType.String);
            }

            Set_Parameter(cmd, "@fldReqMldOpenStroke_Unit", ReqMoldOpenStroke_Unit, DbType.String);


            return cmd;
        }

        /// <summary>
        /// Prepares, without executing, the delete of one mold by key. Rows in tbl_Mold_Parts are
        /// not changed by this command.
        /// </summary>
        public DbCommand deleteMoldDtls(int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("DELETE FROM tblMoldDatabase WHERE fldMoldIDPK = " + MoldIDPK.ToString());
            return cmd;
        }

        /// <summary>
        /// Prepares a full overwrite of one mold row, chosen by the key appended to the SQL text.
        /// Every listed column, including the two optional values and their unit, is set from the
        /// arguments, so the caller passes current values for fields it is not changing.
        /// </summary>
        public DbCommand UpdateMoldDtls(int MoldIDPK, string MoldNumber, string MaterialIDPK, string MachineType, int NumberOfBases, double CycleTime,
            double MoldStackHeight, double MoldVerticalHeight, double MoldWidth, double NumberOfCorePulls
            , String CycleTimeUnit, String MoldStackHeightUnit, String MoldVerticalHeightUnit, String MoldWidthUnit,
            string HotRunnerVolume, string ReqMoldOpenStroke, string ReqMoldOpenStroke_Unit)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The stroke unit placeholder here is @fldReqMldOpenStrokeUnit, without the underscore
            // used by the insert statements. The binding at the end uses this same spelling, and
            // the two must stay identical for the parameter to be filled.
            DbCommand cmd = Get_Command("UPDATE tblMoldDatabase SET fldMoldNumber=@fldMoldNumber, fldMaterialIDPK=@fldMaterialIDPK, fldMachineType=@fldMachineType, fldNumberOfBases=@fldNumberOfBases, fldCycleTime=@fldCycleTime, fldMoldStackHeight=@fldMoldStackHeight, fldMoldVerticalHeight=@fldMoldVerticalHeight, fldMoldWidth=@fldMoldWidth, fldNumberOfCorePulls=@fldNumberOfCorePulls," +
                " fldCycleTimeUnit=@fldCycleTimeUnit, fldMoldStackHeightUnit=@fldMoldStackHeightUnit, fldMoldVerticalHeightUnit=@fldMoldVerticalHeightUnit, fldMoldWidthUnit=@fldMoldWidthUnit, " +
                "fldHotRunnerVolume=@fldHotRunnerVolume, fldReqMldOpenStroke=@fldReqMldOpenStroke " +
                ", fldReqMldOpenStroke_Unit=@fldReqMldOpenStrokeUnit" +
                " WHERE fldMoldIDPK = " + MoldIDPK.ToString());
            Set_Parameter(cmd, "@fldMoldNumber", MoldNumber, DbType.String);
            Set_Parameter(cmd, "@fldMaterialIDPK", MaterialIDPK, DbType.String);
            Set_Parameter(cmd, "@fldMachineType", MachineType, DbType.String);
            Set_Parameter(cmd, "@fldNumberOfBases", NumberOfBases, DbType.Int32);
            Set_Parameter(cmd, "@fldCycleTime", CycleTime, DbType.Double);
            Set_Parameter(cmd, "@fldMoldStackHeight", MoldStackHeight, DbType.Double);
            Set_Parameter(cmd, "@fldMoldVerticalHeight", MoldVerticalHeight, DbType.Double);
            Set_Parameter(cmd, "@fldMoldWidth", MoldWidth, DbType.Double);
            Set_Parameter(cmd, "@fldNumberOfCorePulls", NumberOfCorePulls, DbType.Double);
            Set_Parameter(cmd, "@fldCycleTimeUnit", CycleTimeUnit, DbType.String);
            Set_Parameter(cmd, "@fldMoldStackHeightUnit", MoldStackHeightUnit, DbType.String);
            Set_Parameter(cmd, "@fldMoldVerticalHeightUnit", MoldVerticalHeightUnit, DbType.String);
            Set_Parameter(cmd, "@fldMoldWidthUnit", MoldWidthUnit, DbType.String);
            // As in the inserts, a null optional value becomes a NULL column, so this update can
            // clear a previously stored hot runner volume or stroke.
            if (HotRunnerVolume == null)
            {
                Set_Parameter(cmd, "@fldHotRunnerVolume", DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fldHotRunnerVolume", HotRunnerVolume, DbType.String);
            }

            if (ReqMoldOpenStroke == null)
            {
                Set_Parameter(cmd, "@fldReqMldOpenStroke", DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(cmd, "@fldReqMldOpenStroke", ReqMoldOpenStroke, DbType.String);
            }

            Set_Parameter(cmd, "@fldReqMldOpenStrokeUnit", ReqMoldOpenStroke_Unit, DbType.String);
            return cmd;
        }

        /// <summary>
        /// Re-points every mold that references one material key to another in a single statement:
        /// old "12" and new "15" move all molds on material 12 to material 15. The comparison is
        /// exact equality on the stored text, not LIKE. When no mold matches, the executed command
        /// changes zero rows.
        /// </summary>
        public DbCommand UpdateMoldDtlsForMaterial(string oldMaterialIDPK, string newMaterialIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("UPDATE tblMoldDatabase SET fldMaterialIDPK=@newfldMaterialIDPK WHERE fldMaterialIDPK = @oldfldMaterialIDPK");
            Set_Parameter(cmd, "@newfldMaterialIDPK", newMaterialIDPK, DbType.String);
            Set_Parameter(cmd, "@oldfldMaterialIDPK", oldMaterialIDPK, DbType.String);
            return cmd;
        }
    }
}
