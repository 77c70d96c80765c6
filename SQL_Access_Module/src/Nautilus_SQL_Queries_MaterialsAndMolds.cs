using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;

namespace SQL_Access_Module
{
    public partial class Nautilus_SQL_Queries
    {
        /// <summary>
        /// The following method returns the command to delete a record
        /// </summary>
        /// <param name="MaterialIDPK">
        /// Holds the id of the particular record that needs to be deleted.
        /// </param>
        /// <returns>
        /// sqlcommand : This is the command to be executed to delete the record.
        /// </returns>
        public SqlCommand deleteMaterialDtls(int MaterialIDPK)
        {
            // Every method opens the shared connection on demand and never closes it, so the
            // connection's lifetime is managed by whoever owns con.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Only the command is built here; nothing is removed until the caller executes it. The
            // id is an int, so the concatenated text holds digits only.
            SqlCommand deleteSql = new SqlCommand("DELETE FROM tblMaterialDatabase WHERE fldMaterialIDPK = " + MaterialIDPK, con);
            return deleteSql;
        }

        /// <summary>
        /// The following method houses the update command, which is used for updating a record.
        /// </summary>
        /// <param name="MaterialIDPK">
        /// Holds the id for the particular record, this is used to update the specified record only.
        /// </param>
        /// <returns>
        /// sqlCommand : This is the command that is to be executed to update the record.
        /// </returns>
        public SqlCommand UpdateMaterialDtls(int MaterialIDPK, string MaterialID, string BaseResin, string Manufacturer,
                    double SpecificGravity, double MinMeltTemp, double MaxMeltTemp, double AvgMeltTemp, double MinMoldTemp,
                    double MaxMoldTemp, double AvgMoldTemp, double DryingTemp, double DryingTimeMin, double DryingTimeMax, double MaxResidenceTime,
                    string MinMeltTempUnit, string MaxMeltTempUnit, string AvgMeltTempUnit, string MinMoldTempUnit, string MaxMoldTempUnit,
                    string AvgMoldTempUnit, string DryingTempUnit, string DryingTimeMinUnit, string DryingTimeMaxUnit, string MaxResidenceTimeUnit)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Every field and its unit are replaced. The caller must pass the current values for
            // anything meant to stay unchanged.
            SqlCommand updateSql = new SqlCommand("UPDATE tblMaterialDatabase SET fldMaterialID=@fldMaterialID, fldBaseResin=@fldBaseResin, fldManufacturer=@fldManufacturer, fldSpecificGravity=@fldSpecificGravity, fldMinMeltTemp=@fldMinMeltTemp, fldMaxMeltTemp=@fldMaxMeltTemp, fldAvgMeltTemp=@fldAvgMeltTemp, fldMinMoldTemp=@fldMinMoldTemp, fldMaxMoldTemp=@fldMaxMoldTemp, fldAvgMoldTemp=@fldAvgMoldTemp, fldDryingTemp=@fldDryingTemp, fldDryingTimeMin=@fldDryingTimeMin,fldDryingTimeMax=@fldDryingTimeMax, fldMaxResidenceTime=@fldMaxResidenceTime, fldMinMeltTempUnit=@fldMinMeltTempUnit, fldMaxMeltTempUnit=@fldMaxMeltTempUnit, fldAvgMeltTempUnit=@fldAvgMeltTempUnit, fldMinMoldTempUnit=@fldMinMoldTempUnit, fldMaxMoldTempUnit=@fldMaxMoldTempUnit, fldAvgMoldTempUnit=@fldAvgMoldTempUnit, fldDryingTempUnit=@fldDryingTempUnit, fldDryingTimeMinUnit=@fldDryingTimeMinUnit,fldDryingTimeMaxUnit=@fldDryingTimeMaxUnit, fldMaxResidenceTimeUnit=@fldMaxResidenceTimeUnit WHERE fldMaterialIDPK = " + MaterialIDPK, con);

            updateSql.Parameters.Add("@fldMaterialID", SqlDbType.VarChar).Value = MaterialID;
            updateSql.Parameters.Add("@fldBaseResin", SqlDbType.VarChar).Value = BaseResin;
            updateSql.Parameters.Add("@fldManufacturer", SqlDbType.VarChar).Value = Manufacturer;
            updateSql.Parameters.Add("@fldSpecificGravity", SqlDbType.Float).Value = SpecificGravity;
            updateSql.Parameters.Add("@fldMinMeltTemp", SqlDbType.Float).Value = MinMeltTemp;
            updateSql.Parameters.Add("@fldMaxMeltTemp", SqlDbType.Float).Value = MaxMeltTemp;
            updateSql.Parameters.Add("@fldAvgMeltTemp", SqlDbType.Float).Value = AvgMeltTemp;
            updateSql.Parameters.Add("@fldMinMoldTemp", SqlDbType.Float).Value = MinMoldTemp;
            updateSql.Parameters.Add("@fldMaxMoldTemp", SqlDbType.Float).Value = MaxMoldTemp;
            updateSql.Parameters.Add("@fldAvgMoldTemp", SqlDbType.Float).Value = AvgMoldTemp;
            updateSql.Parameters.Add("@fldDryingTemp", SqlDbType.Float).Value = DryingTemp;
            updateSql.Parameters.Add("@fldDryingTimeMin", SqlDbType.Float).Value = DryingTimeMin;
            updateSql.Parameters.Add("@fldDryingTimeMax", SqlDbType.Float).Value = DryingTimeMax;
            updateSql.Parameters.Add("@fldMaxResidenceTime", SqlDbType.Float).Value = MaxResidenceTime;
            updateSql.Parameters.Add("@fldMinMeltTempUnit", SqlDbType.VarChar).Value = MinMeltTempUnit;
            updateSql.Parameters.Add("@fldMaxMeltTempUnit", SqlDbType.VarChar).Value = MaxMeltTempUnit;
            updateSql.Parameters.Add("@fldAvgMeltTempUnit", SqlDbType.VarChar).Value = AvgMeltTempUnit;
            updateSql.Parameters.Add("@fldMinMoldTempUnit", SqlDbType.VarChar).Value = MinMoldTempUnit;
            updateSql.Parameters.Add("@fldMaxMoldTempUnit", SqlDbType.VarChar).Value = MaxMoldTempUnit;
            updateSql.Parameters.Add("@fldAvgMoldTempUnit", SqlDbType.VarChar).Value = AvgMoldTempUnit;
            updateSql.Parameters.Add("@fldDryingTempUnit", SqlDbType.VarChar).Value = DryingTempUnit;
            updateSql.Parameters.Add("@fldDryingTimeMinUnit", SqlDbType.VarChar).Value = DryingTimeMinUnit;
            updateSql.Parameters.Add("@fldDryingTimeMaxUnit", SqlDbType.VarChar).Value = DryingTimeMaxUnit;
            updateSql.Parameters.Add("@fldMaxResidenceTimeUnit", SqlDbType.VarChar).Value = MaxResidenceTimeUnit;

            return updateSql;
        }
        /// <summary>
        /// Returns the highest material id, or 0 for an empty table, because MAX over no rows
        /// yields DBNull.
        /// </summary>
        public int GetMaterialID()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand getMatIDCmd = new SqlCommand("SELECT MAX(fldMaterialIDPK) FROM tblMaterialDatabase", con);
            // The same query runs a second time to read the value, so a row added between the two
            // calls would be reflected in the returned number.
            if (getMatIDCmd.ExecuteScalar().Equals(DBNull.Value))
            {
                return 0;
            }
            else
            {
                return (Convert.ToInt32(getMatIDCmd.ExecuteScalar()));
            }

        }
        /// <summary>
        /// Looks up a material's id by its name. Returns -1 when no material has that name; with
        /// duplicate names the first row returned wins.
        /// </summary>
        public int GetMaterialID(string MaterialName)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand getMatIDCmd = new SqlCommand("SELECT fldMaterialIDPK FROM tblMaterialDatabase WHERE fldMaterialID=@fldMaterialID", con);
            getMatIDCmd.Parameters.Add("@fldMaterialID", SqlDbType.VarChar).Value = MaterialName;
            // The reader in readDtls is closed before this method returns, so this connection
            // can run another command even without multiple active result sets.
            readDtls = getMatIDCmd.ExecuteReader();
            try
            {
                if (readDtls.Read())
                {
                    return (Convert.ToInt32(readDtls["fldMaterialIDPK"]));
                }
                else
                {
                    return -1;
                }
            }
            finally
            {
                readDtls.Close();
            }

        }
        /// <summary>
        /// The following method houses the command to search any text field of the mold database.
        /// </summary>
        /// <param name="searchfor">
        /// Search string.
        /// </param>
        /// <returns>
        /// An sql data reader with the result of the search.
        /// </returns>
        public SqlDataReader searchString_Mold(string searchfor)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The caller supplies the wildcards; a value without "%" matches only exact text in
            // these columns.
            SqlCommand selStringSql = new SqlCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber LIKE @fldSearchString or fldMaterialIDPK LIKE @fldSearchString or fldMachineType LIKE @fldSearchString", con);
            selStringSql.Parameters.Add("@fldSearchString", SqlDbType.VarChar).Value = searchfor;
            readDtls = selStringSql.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// The following method houses the command to search any numeric field of the mold database.
        /// </summary>
        /// <param name="searchfor">
        /// Search string.
        /// </param>
        /// <returns>
        /// An sql data reader with the result of the search.
        /// </returns>
        public SqlDataReader searchNumber_Mold(string searchfor)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Text columns are compared with the raw search text, so any "%" wildcards the caller
            // supplied still apply. The numeric columns are compared with the number parsed from
            // that same text.
            SqlCommand selStringSql = new SqlCommand("SELECT * FROM tblMoldDatabase WHERE " +
                                       "fldMoldNumber LIKE @searchText" +
                                       " or fldMaterialIDPK LIKE @searchText" +
                                       " or fldNumberOfBases LIKE @searchfor or fldCycleTime LIKE @searchfor or fldMoldStackHeight LIKE @searchfor or fldMoldVerticalHeight LIKE @searchfor or fldMoldWidth LIKE @searchfor or fldNumberOfCorePulls LIKE @searchfor", con);
            selStringSql.Parameters.Add("@searchText", SqlDbType.VarChar).Value = searchfor;
            string searchfor1 = searchfor;
            searchfor1 = searchfor1.Replace("%", "");
            // The float parameter is compared with LIKE against numeric columns, so the server
            // converts the values before matching.
            selStringSql.Parameters.Add("@searchfor", SqlDbType.Float).Value = Convert.ToDouble(searchfor1);
            readDtls = selStringSql.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// The following method is used to find out if a record already exists in the mold database
        /// </summary>
        /// <param name="MoldID">
        /// Holds the mold number for which the record is to be searched.
        /// </param>
        /// <returns>
        /// A boolean value indicating whether a record already exists with the mold number.
        /// </returns>
        public bool FindDuplicate_Mold(string MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // LIKE is used rather than "=", so "%" or "_" in the mold number matches other numbers
            // too, and any such match counts as a duplicate.
            SqlCommand selIDSql = new SqlCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber LIKE @fldMoldNumber", con);
            selIDSql.Parameters.Add("@fldMoldNumber", SqlDbType.VarChar).Value = MoldID;
            readDtls = selIDSql.ExecuteReader();
            // The reader in readDtls is closed before returning; only the presence of a first row
            // decides the result.
            try
            {
                if (readDtls.Read())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                readDtls.Close();
            }
        }
        /// <summary>
        /// Returns the starting cavity number stored for the mold in tbl_Mold_Parts, as text. When
        /// the mold has no row there, the numbering is taken to start at cavity "1".
        /// </summary>
        public string GetStartCavityNumber_Mold(string MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand selIDSql = new SqlCommand("SELECT fld_Start_Cavity_Num FROM tbl_Mold_Parts WHERE MoldId = @fldMoldNumber", con);
            selIDSql.Parameters.Add("@fldMoldNumber", SqlDbType.VarChar).Value = MoldID;
            readDtls = selIDSql.ExecuteReader();
            try
            {
                if (readDtls.Read())
                {
                    // Only the first matching row is read, so if several parts rows share the mold id,
                    // the value comes from whichever row the server returns first.
                    return (readDtls["fld_Start_Cavity_Num"].ToString());
                }
                else
                {
                    // This default keeps callers numbering from one for molds that were never given a
                    // parts entry.
                    return ("1");
                }
            }
            finally
            {
                readDtls.Close();
            }
        }


        /// <summary>
        /// The following method is used to search the mold database by mold number
        /// </summary>
        /// <param name="searchfor">
        /// Holds the mold number pattern
        /// </param>
        /// <returns>
        /// An sql data reader with the result containing the details.
        /// </returns>
        public SqlDataReader searchMoldMoldNumber(string searchfor)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The caller supplies the pattern. Without wildcards, this behaves as an exact match.
            SqlCommand selStringSql = new SqlCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber LIKE @fldMoldNumber", con);
            selStringSql.Parameters.Add("@fldMoldNumber", SqlDbType.VarChar).Value = searchfor;
            readDtls = selStringSql.ExecuteReader();
            return readDtls;
        }

        public SqlDataReader searchMoldMaterialIDPK(string searchfor)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The material id is matched as text with LIKE, so "1%" also matches ids 10 through
            // 19.
            SqlCommand selStringSql = new SqlCommand("SELECT * FROM tblMoldDatabase WHERE fldMaterialIDPK LIKE @fldMaterialIDPK", con);
            selStringSql.Parameters.Add("@fldMaterialIDPK", SqlDbType.VarChar).Value = searchfor;
            readDtls = selStringSql.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// The following method is used to view all the details of the tblMoldDatabase
        /// </summary>
        /// <returns>
        /// An sql data reader with the result containing all details of the table.
        /// </returns>
        public SqlDataReader readMoldDtls()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand selAllSql = new SqlCommand("SELECT * FROM tblMoldDatabase", con);
            readDtls = selAllSql.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// The following method returns the record with the given id into an SQL datareader.
        /// </summary>
        /// <param name="MoldIDPK">
        /// Holds the id of the mold record.
        /// </param>
        /// <returns>
        /// SQLDataReader with records of detail of mold.
        /// </returns>
        public SqlDataReader readMoldDtls(int MoldIDPK)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The id is an int and is concatenated into the query. At most the rows with that id
            // are returned.
            SqlCommand selSql = new SqlCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldIDPK = " + MoldIDPK, con);
            readDtls = selSql.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// The following method returns the command to insert a record into the mold database.
        /// </summary>
        /// <param name="MoldNumber">
        /// Holds the number of the mold to be added.
        /// </param>
        /// <param name="MaterialIDPK">
        /// Holds the id of the material to be added.
        /// </param>
        /// <param name="MachineType">
        /// Holds the machine type to be added.
        /// </param>
        /// <param name="NumberOfBases">
        /// Holds the number of bases to be added.
        /// </param>
        /// <param name="CycleTime">
        /// Holds the cycle time of the mold.
        /// </param>
        /// <param name="MoldStackHeight">
        /// Holds the stack height of the mold.
        /// </param>
        /// <param name="MoldVerticalHeight">
        /// Holds the vertical height of the mold.
        /// </param>
        /// <param name="MoldWidth">
        /// Holds the width of the mold.
        /// </param>
        /// <param name="NumberOfCorePulls">
        /// Holds the number of core pulls.
        /// </param>
        /// <param name="CycleTimeUnit">
        /// Holds the units of cycle time.
        /// </param>
        /// <param name="MoldStackHeightUnit">
        /// Holds the units of mold stack height
        /// </param>
        /// <param name="MoldVerticalHeightUnit">
        /// Holds the mold vertical height units
        /// </param>
        /// <param name="MoldWidthUnit">
        /// Holds the mold width units
        /// </param>
        /// <returns>
        /// sqlCommand : This is the command that needs to be executed to add a mold.
        /// </returns>
        public SqlCommand InsertMoldDtls(string MoldNumber, string MaterialIDPK, string MachineType, int NumberOfBases,
            double CycleTime, double MoldStackHeight, double MoldVerticalHeight, double MoldWidth, double NumberOfCorePulls,
            string CycleTimeUnit, string MoldStackHeightUnit, string MoldVerticalHeightUnit, string MoldWidthUnit,
            string HotRunnerVolume, string ReqMoldOpenStroke, string ReqMoldOpenStroke_Unit)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The command is returned without being executed, so the caller decides when it runs
            // and whether it is part of a transaction.
            SqlCommand insertSql = new SqlCommand("INSERT INTO tblMoldDatabase(fldMoldNumber,fldMaterialIDPK,fldMachineType,fldNumberOfBases,fldCycleTime,fldMoldStackHeight,fldMoldVerticalHeight,fldMoldWidth,fldNumberOfCorePulls,fldCycleTimeUnit,fldMoldStackHeightUnit,fldMoldVerticalHeightUnit,fldMoldWidthUnit,fldHotRunnerVolume,fldReqMldOpenStroke,fldReqMldOpenStroke_Unit) VALUES(@fldMoldNumber,@fldMaterialIDPK,@fldMachineType,@fldNumberOfBases,@fldCycleTime,@fldMoldStackHeight,@fldMoldVerticalHeight,@fldMoldWidth,@fldNumberOfCorePulls,@fldCycleTimeUnit,@fldMoldStackHeightUnit,@fldMoldVerticalHeightUnit,@fldMoldWidthUnit,@fldHotRunnerVolume,@fldReqMldOpenStroke,@fldReqMldOpenStroke_Unit)", con);
            insertSql.Parameters.Add("@fldMoldNumber", SqlDbType.VarChar).Value = MoldNumber;
            insertSql.Parameters.Add("@fldMaterialIDPK", SqlDbType.VarChar).Value = MaterialIDPK;
            insertSql.Parameters.Add("@fldMachineType", SqlDbType.VarChar).Value = MachineType;
            insertSql.Parameters.Add("@fldNumberOfBases", SqlDbType.Int).Value = NumberOfBases;
            insertSql.Parameters.Add("@fldCycleTime", SqlDbType.Float).Value = CycleTime;
            insertSql.Parameters.Add("@fldMoldStackHeight", SqlDbType.Float).Value = MoldStackHeight;
            insertSql.Parameters.Add("@fldMoldVerticalHeight", SqlDbType.Float).Value = MoldVerticalHeight;
            insertSql.Parameters.Add("@fldMoldWidth", SqlDbType.Float).Value = MoldWidth;
            insertSql.Parameters.Add("@fldNumberOfCorePulls", SqlDbType.Float).Value = NumberOfCorePulls;
            insertSql.Parameters.Add("@fldCycleTimeUnit", SqlDbType.VarChar).Value = CycleTimeUnit;
            insertSql.Parameters.Add("@fldMoldStackHeightUnit", SqlDbType.VarChar).Value = MoldStackHeightUnit;
            insertSql.Parameters.Add("@fldMoldVerticalHeightUnit", SqlDbType.VarChar).Value = MoldVerticalHeightUnit;
            insertSql.Parameters.Add("@fldMoldWidthUnit", SqlDbType.VarChar).Value = MoldWidthUnit;
            // A missing hot runner volume is stored as a database NULL. A supplied value is sent
            // as text, which fits the Text column created by addHotRunnerVol.
            if (HotRunnerVolume == null)
            {
                insertSql.Parameters.Add("@fldHotRunnerVolume", SqlDbType.Float).Value = DBNull.Value;
            }
            else
            {
                insertSql.Parameters.Add("@fldHotRunnerVolume", SqlDbType.VarChar).Value = HotRunnerVolume;
            }
            // A missing open stroke is stored as NULL, and a supplied value is sent as text to
            // match the Text column created by addReqMoldOpenStroke.
            if (ReqMoldOpenStroke == null)
            {
                insertSql.Parameters.Add("@fldReqMldOpenStroke", SqlDbType.Float).Value = DBNull.Value;
            }
            else
            {
                insertSql.Parameters.Add("@fldReqMldOpenStroke", SqlDbType.VarChar).Value = ReqMoldOpenStroke;
            }
            insertSql.Parameters.Add("@fldReqMldOpenStroke_Unit", SqlDbType.VarChar).Value = ReqMoldOpenStroke_Unit;
            return insertSql;
        }
        /// <summary>
        /// The following method returns the command to delete a record
        /// </summary>
        /// <param name="MoldIDPK">
        /// Holds the id of the particular record that needs to be deleted.
        /// </param>
        /// <returns>
        /// sqlcommand : This is the command to be executed to delete the record.
        /// </returns>
        public SqlCommand deleteMoldDtls(int MoldIDPK)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This builds the delete command for a single mold id, and the caller executes it.
            SqlCommand deleteSql = new SqlCommand("DELETE FROM tblMoldDatabase WHERE fldMoldIDPK = " + MoldIDPK, con);
            return deleteSql;
        }

        /// <summary>
        /// The following method houses the update command, which is used for updating a record.
        /// </summary>
        /// <param name="MoldIDPK">
        /// Holds the id for the particular record, this is used to update the specified record only.
        /// </param>
        /// <returns>
        /// sqlCommand : This is the command that is to be executed to update the record.
        /// </returns>
        public SqlCommand UpdateMoldDtls(int MoldIDPK, string MoldNumber, string MaterialIDPK, string MachineType, int NumberOfBases,
            double CycleTime, double MoldStackHeight, double MoldVerticalHeight, double MoldWidth, double NumberOfCorePulls,
            string CycleTimeUnit, string MoldStackHeightUnit, string MoldVerticalHeightUnit, string MoldWidthUnit,
            string HotRunnerVolume, string ReqMoldOpenStroke, string ReqMoldOpenStroke_Unit)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The id is built into the statement as an int, so only that one record is updated;
            // every listed column is overwritten, including the nullable ones.
            SqlCommand updateSql = new SqlCommand("UPDATE tblMoldDatabase SET fldMoldNumber=@fldMoldNumber, fldMaterialIDPK=@fldMaterialIDPK, fldMachineType=@fldMachineType, fldNumberOfBases=@fldNumberOfBases, fldCycleTime=@fldCycleTime, fldMoldStackHeight=@fldMoldStackHeight, fldMoldVerticalHeight=@fldMoldVerticalHeight, fldMoldWidth=@fldMoldWidth, fldNumberOfCorePulls=@fldNumberOfCorePulls, fldCycleTimeUnit=@fldCycleTimeUnit, fldMoldStackHeightUnit=@fldMoldStackHeightUnit, fldMoldVerticalHeightUnit=@fldMoldVerticalHeightUnit, fldMoldWidthUnit=@fldMoldWidthUnit, fldHotRunnerVolume=@fldHotRunnerVolume, fldReqMldOpenStroke=@fldReqMldOpenStroke , fldReqMldOpenStroke_Unit=@fldReqMldOpenStrokeUnit WHERE fldMoldIDPK = " + MoldIDPK, con);
            updateSql.Parameters.Add("@fldMoldNumber", SqlDbType.VarChar).Value = MoldNumber;
            updateSql.Parameters.Add("@fldMaterialIDPK", SqlDbType.VarChar).Value = MaterialIDPK;
            updateSql.Parameters.Add("@fldMachineType", SqlDbType.VarChar).Value = MachineType;
            updateSql.Parameters.Add("@fldNumberOfBases", SqlDbType.Int).Value = NumberOfBases;
            updateSql.Parameters.Add("@fldCycleTime", SqlDbType.Float).Value = CycleTime;
            updateSql.Parameters.Add("@fldMoldStackHeight", SqlDbType.Float).Value = MoldStackHeight;
            updateSql.Parameters.Add("@fldMoldVerticalHeight", SqlDbType.Float).Value = MoldVerticalHeight;
            updateSql.Parameters.Add("@fldMoldWidth", SqlDbType.Float).Value = MoldWidth;
            updateSql.Parameters.Add("@fldNumberOfCorePulls", SqlDbType.Float).Value = NumberOfCorePulls;
            updateSql.Parameters.Add("@fldCycleTimeUnit", SqlDbType.VarChar).Value = CycleTimeUnit;
            updateSql.Parameters.Add("@fldMoldStackHeightUnit", SqlDbType.VarChar).Value = MoldStackHeightUnit;
            updateSql.Parameters.Add("@fldMoldVerticalHeightUnit", SqlDbType.VarChar).Value = MoldVerticalHeightUnit;
            updateSql.Parameters.Add("@fldMoldWidthUnit", SqlDbType.VarChar).Value = MoldWidthUnit;
            // This uses the same null handling as the insert. Null becomes a database NULL, and
            // otherwise the value is written as text.
            if (HotRunnerVolume == null)
            {
                updateSql.Parameters.Add("@fldHotRunnerVolume", SqlDbType.Float).Value = DBNull.Value;
            }
            else
            {
                updateSql.Parameters.Add("@fldHotRunnerVolume", SqlDbType.VarChar).Value = HotRunnerVolume;
            }
            if (ReqMoldOpenStroke == null)
            {
                updateSql.Parameters.Add("@fldReqMldOpenStroke", SqlDbType.Float).Value = DBNull.Value;
            }
            else
            {
                updateSql.Parameters.Add("@fldReqMldOpenStroke", SqlDbType.VarChar).Value = ReqMoldOpenStroke;
            }
            // The parameter name here has no underscore, unlike in the insert, and it must match
            // the placeholder in the SET clause above.
            updateSql.Parameters.Add("@fldReqMldOpenStrokeUnit", SqlDbType.VarChar).Value = ReqMoldOpenStroke_Unit;

            return updateSql;
        }

        /// <summary>
        /// Updates the material id of all molds in tblMoldDatabase that use the old material id.
        /// </summary>
        public SqlCommand UpdateMoldDtlsForMaterial(string oldMaterialIDPK, string newMaterialIDPK)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Every mold that refers to the old material id is moved to the new one in a single
            // statement. Ids are compared as text, so the exact same string form must be used.
            SqlCommand updateSql = new SqlCommand("UPDATE tblMoldDatabase SET fldMaterialIDPK=@newfldMaterialIDPK WHERE fldMaterialIDPK = @oldfldMaterialIDPK", con);
            updateSql.Parameters.Add("@newfldMaterialIDPK", SqlDbType.VarChar).Value = newMaterialIDPK;
            updateSql.Parameters.Add("@oldfldMaterialIDPK", SqlDbType.VarChar).Value = oldMaterialIDPK;

            return updateSql;
        }

        /// <summary>
        /// The following method is used to view all the details for the given Mold Number in tblMoldDatabase
        /// </summary>
        /// <returns>
        /// An sql data reader with the result containing all details for the given mold number.
        /// </returns>
        public SqlDataReader readAllDetailsForGivenMoldNumberMoldDtls(string MoldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand readMoldNumberSql = new SqlCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber = @MoldNumber", con);
            // A single space is appended to the mold number. SQL Server ignores trailing spaces
            // when it compares strings with "=", so a stored value with or without one trailing
            // space still matches.
            readMoldNumberSql.Parameters.Add("@MoldNumber", SqlDbType.VarChar).Value = MoldNumber + " ";
            readDtls = readMoldNumberSql.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// The following method is used to view the Mold Number for the given part number in tblMoldDatabase
        /// </summary>
        /// <returns>
        /// An sql data reader with the result containing Mold Number for the given part number.
        /// </returns>
        public SqlDataReader readMoldNumberForGivenPartNumberMoldDtls(string PartNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand readPartNumberSql = new SqlCommand("SELECT * FROM tblMoldDatabase WHERE  fldPartNumber= @PartNumber", con);
            // The trailing space follows the same rule as the mold number lookup. Under "="
            // comparison, trailing blanks on either side do not change the match.
            readPartNumberSql.Parameters.Add("@PartNumber", SqlDbType.VarChar).Value = PartNumber + " ";
            readDtls = readPartNumberSql.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// The following method is used to view the Mold Number for the given part Description in tblMoldDatabase
        /// </summary>
        /// <returns>
        /// An sql data reader with the result containing Mold Number for the given part Description.
        /// </returns>
        public SqlDataReader readAllDtlsForGivenPartDescMoldDtls(string PartDesc)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand readPartDescSql = new SqlCommand("SELECT * FROM tblMoldDatabase WHERE  fldPartDesc= @PartDesc", con);
            // The trailing space is appended the same way as for the mold and part number lookups.
            readPartDescSql.Parameters.Add("@PartDesc", SqlDbType.VarChar).Value = PartDesc + " ";
            readDtls = readPartDescSql.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns the highest mold id in the mold database, or 0 if there is none.
        /// </summary>
        public int GetMoldID()
        {
            // Returns the highest mold id in the table; an empty table gives DBNull from MAX,
            // reported here as 0.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand getMoldIDCmd = new SqlCommand("SELECT MAX(fldMoldIDPK) FROM tblMoldDatabase", con);
            if (getMoldIDCmd.ExecuteScalar().Equals(DBNull.Value))
            {
                return 0;
            }
            else
            {
                return (Convert.ToInt32(getMoldIDCmd.ExecuteScalar()));
            }

        }

        public int GetMoldID(string MoldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand getMoldIDCmd = new SqlCommand("SELECT fldMoldIDPK FROM tblMoldDatabase WHERE fldMoldNumber = @MoldNumber", con);
            getMoldIDCmd.Parameters.Add("@MoldNumber", SqlDbType.VarChar).Value = MoldNumber;
            // Convert.ToInt32 turns a null scalar into 0, so an unknown mold number returns 0
            // rather than -1.
            return (Convert.ToInt32(getMoldIDCmd.ExecuteScalar()));

        }
        public int GetCavityNumber(string MoldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand readCavitySql = new SqlCommand("SELECT fldCavities_Base FROM tblMoldDatabase WHERE fldMoldNumber = @MoldNumber", con);
            // The mold number gets the same trailing space as the other exact-match lookups. The
            // returned count is only the first row's fldCavities_Base value.
            readCavitySql.Parameters.Add("@MoldNumber", SqlDbType.VarChar).Value = MoldNumber + " ";
            // ExecuteScalar gives null when no row matches and DBNull when the column is empty.
            // Both cases are mapped to 0 below, so a caller cannot tell "no such mold" from "no
            // cavities recorded".
            object cavities = readCavitySql.ExecuteScalar();
            if (cavities == null || cavities.Equals(DBNull.Value))
            {
                return 0;
            }
            else
            {
                return (Convert.ToInt32(cavities));
            }
        }
        public SqlCommand addHotRunnerVol()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Adds the hot runner volume column for databases made before it existed. Running the
            // command on a table that already has the column fails, so the caller must only run it
            // when the column is missing.
            SqlCommand alterSql = new SqlCommand("ALTER TABLE tblMoldDatabase ADD fldHotRunnerVolume Text", con);
            return alterSql;
        }

        public SqlCommand addReqMoldOpenStroke()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Adds the open stroke column to older databases. As with the hot runner column, it
            // fails if the column already exists.
            SqlCommand alterSql = new SqlCommand("ALTER TABLE tblMoldDatabase ADD fldReqMldOpenStroke Text", con);
            return alterSql;
        }
        public SqlDataReader searchString_Machine(string searchfor)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand selStringSql = new SqlCommand("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldSearchString or fldMake LIKE @fldSearchString or fldType LIKE @fldSearchString", con);
            selStringSql.Parameters.Add("@fldSearchString", SqlDbType.VarChar).Value = searchfor;
            readDtls = selStringSql.ExecuteReader();
            return readDtls;
        }

        public SqlDataReader searchNumber_Machine(string searchfor)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This follows the same pattern as the mold number search. Text columns use the
            // caller's pattern, and numeric columns use the value with "%" removed.
            SqlCommand selStringSql = new SqlCommand("SELECT * FROM tblMachineDatabase WHERE " +
                                       "fldMachineNumber LIKE @searchText" +
                                       " or fldMake LIKE @searchText" +
                                       " or fldType LIKE @searchText" +
                                       " or fldTonnage LIKE @searchfor or fldScrewDiameter LIKE @searchfor or fldShotSizeWt LIKE @searchfor or fldIntensificationRatio LIKE @searchfor or fldMaxPlasticInjectionPressure LIKE @searchfor or fldMinAllowableMoldStackHt LIKE @searchfor or fldMaxAllowableMoldStackHt LIKE @searchfor or fldMaxMoldOpenDaylight LIKE @searchfor or fldTiebarClearanceWidth LIKE @searchfor or fldMaxMoldVerticalHeight LIKE @searchfor or fldMaxMoldWidth LIKE @searchfor or fldNumberOfCorePulls LIKE @searchfor or fldMaxHydPress LIKE @searchfor or fldMaxInjectionVelocity LIKE @searchfor or fldMaxScrewRotationSpeed LIKE @searchfor ", con);
            selStringSql.Parameters.Add("@searchText", SqlDbType.VarChar).Value = searchfor;
            string searchfor1 = searchfor;
            searchfor1 = searchfor1.Replace("%", "");
            selStringSql.Parameters.Add("@searchfor", SqlDbType.Float).Value = Convert.ToDouble(searchfor1);
            readDtls = selStringSql.ExecuteReader();
            return readDtls;
        }

        public bool FindDuplicate_Machine(string MachineID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // This is the same rule as the mold duplicate check. A wildcard in the machine number
            // can match other machines and report a duplicate.
            SqlCommand selIDSql = new SqlCommand("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldMachineNumber", con);
            selIDSql.Parameters.Add("@fldMachineNumber", SqlDbType.VarChar).Value = MachineID;
            readDtls = selIDSql.ExecuteReader();
            if (readDtls.Read())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public SqlDataReader searchMachineMachineNumber(string searchfor)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The caller supplies the pattern for the machine number; "%" and "_" act as
            // wildcards.
            SqlCommand selStringSql = new SqlCommand("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldMachineNumber", con);
            selStringSql.Parameters.Add("@fldMachineNumber", SqlDbType.VarChar).Value = searchfor;
            readDtls = selStringSql.ExecuteReader();
            return readDtls;
        }
        public SqlDataReader searchMachineMake(string searchfor)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand selStringSql = new SqlCommand("SELECT * FROM tblMachineDatabase WHERE fldMake LIKE @fldMake", con);
            selStringSql.Parameters.Add("@fldMake", SqlDbType.VarChar).Value = searchfor;
            readDtls = selStringSql.ExecuteReader();
            return readDtls;
        }

        public SqlDataReader searchMachineType(string searchfor)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand selStringSql = new SqlCommand("SELECT * FROM tblMachineDatabase WHERE fldType LIKE @fldType", con);
            selStringSql.Parameters.Add("@fldType", SqlDbType.VarChar).Value = searchfor;
            readDtls = selStringSql.ExecuteReader();
            return readDtls;
        }
        public SqlDataReader readMachineDtls()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand selAllSql = new SqlCommand("SELECT * FROM tblMachineDatabase", con);
            readDtls = selAllSql.ExecuteReader();
            return readDtls;
        }
        public SqlDataReader readMachineDtls(int MachineIDPK)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This returns the machine rows whose id equals the given int. The caller reads the
            // returned reader and must close it.
            SqlCommand selSql = new SqlCommand("SELECT * FROM tblMachineDatabase WHERE fldMachineIDPK = " + MachineIDPK, con);
            readDtls = selSql.ExecuteReader();
            return readDtls;
        }
    }
}
