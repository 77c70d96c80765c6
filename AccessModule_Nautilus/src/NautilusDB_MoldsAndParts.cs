/*
 * Provides the data access for mold records in tblMoldDatabase, the parts of each mold in
 * tbl_Mold_Parts, and a few machine lookups in tblMachineDatabase. Every method checks the shared
 * connection con, opens it only when it is Closed, and leaves it open afterwards. Most read
 * methods return a live OleDbDataReader, and many also store it in the shared field readDtls, so
 * the caller reads that reader and closes it. The mold insert, update, delete and ALTER TABLE
 * methods only build an OleDbCommand and return it, so the caller must run it. In contrast, the
 * part insert, the part update and the single-part delete execute at once. OleDb fills
 * placeholders by position, so each sequence of Add calls follows the order in which the
 * placeholders appear in the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace AccessModule_Nautilus
{
    /// <summary>
    /// DB Class for all DB connection and operation done here.
    /// </summary>
    public partial class NautilusDB
    {
        #region MOLD METHODS
       
        /// <summary>
        /// For Finding occurrence in all fields in tblMoldDatabase Table.
        /// </summary>
        /// <param name="searchfor">Search string for searching records</param>
        /// <returns>Array of selected fields</returns>
        public OleDbDataReader searchString_Mold(string searchfor)
        {
            // Only the Closed state triggers Open, and other states are left as they are. The
            // connection stays open after the method returns, because later calls and the returned
            // reader depend on it.
            if (con.State == ConnectionState.Closed)
               con.Open();
            // One caller-supplied pattern is tested against the mold number, the material ID and
            // the machine type. No wildcards are added here, so a partial match needs the caller
            // to pass something like "%A12%", and a bare "A12" only matches the exact text.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber LIKE @fldSearchString or fldMaterialIDPK LIKE @fldSearchString or fldMachineType LIKE @fldSearchString", con);

            cmd.Parameters.Add("@fldSearchString", OleDbType.VarChar).Value = searchfor;
            // The reader is stored in the shared readDtls field and also returned. The caller
            // reads it and closes it, and the next method that assigns readDtls replaces this
            // reference.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// For Finding occurrence in all fields in tblMoldDatabase Table.
        /// </summary>
        /// <param name="searchfor">Search string for searching records</param>
        /// <returns>Array of selected fields</returns>
        public OleDbDataReader searchNumber_Mold(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // The text columns are compared with the raw pattern, while the numeric columns
            // (bases, cycle time, stack height, vertical height, width, core pulls) are meant to
            // be compared with the parsed number.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber LIKE @fldSearchString"
                + " or fldMaterialIDPK LIKE @fldSearchString"
                + " or fldNumberOfBases LIKE @searchfor or fldCycleTime LIKE @searchfor or fldMoldStackHeight LIKE @searchfor or fldMoldVerticalHeight LIKE @searchfor or fldMoldWidth LIKE @searchfor or fldNumberOfCorePulls LIKE @searchfor", con);

            string searchNo = searchfor;
            searchNo = searchNo.Replace("%", "");
            cmd.Parameters.Add("@fldSearchString", OleDbType.VarChar).Value = searchfor;
            cmd.Parameters.Add("@searchNo", OleDbType.Double).Value = Convert.ToDouble(searchNo);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// <Finds and Alerts the User if the Mold Number Entered is a Duplicate>
        /// </summary>
        /// <param name="MoldID">String Containing the Mold Number </param>
        /// <returns>bool </returns>
        public bool FindDuplicate_Mold(string MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // LIKE applies whatever wildcards MoldID carries. "M1%" counts any mold whose number
            // starts with M1 as a duplicate, while a value without wildcards must match a stored
            // number exactly.
            OleDbCommand Duplquery = new OleDbCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber LIKE @fldMoldNumber", con);
            Duplquery.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = MoldID;
            // The using block disposes the reader on both return paths, but readDtls still refers
            // to it afterwards, so after this call the field holds a closed reader.
            using (readDtls = Duplquery.ExecuteReader())
            {
                // Only the first row is needed: the method returns true as soon as one row matches
                // and false when none does.
                if (readDtls.Read() == true)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets the Start Cavity Number of the given Mold, or "1" if there is none
        /// </summary>
        /// <param name="MoldID">String Containing the Mold Id </param>
        /// <returns>Start Cavity Number</returns>
        public string GetStartCavityNumber_Mold(string MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Reads from tbl_Mold_Parts rather than tblMoldDatabase, using equality on MoldId.
            // When the mold has several parts, the first row returned supplies the value, and the
            // query sets no order.
            OleDbCommand Duplquery = new OleDbCommand("SELECT fld_Start_Cavity_Num FROM tbl_Mold_Parts WHERE MoldId = @fldMoldNumber", con);
            Duplquery.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = MoldID;
            using (readDtls = Duplquery.ExecuteReader())
            {
                // A matching row whose fld_Start_Cavity_Num is DBNull gives "" through ToString,
                // while no matching row gives "1". Callers can therefore receive an empty string
                // as well as a numeric text.
                if (readDtls.Read() == true)
                    return readDtls["fld_Start_Cavity_Num"].ToString();
                else
                    return "1";
            }
        }
        
        /// <summary>
        /// For Finding occurrence in MoldNumber of Mold Table.
        /// </summary>
        /// <param name="searchfor">Search string for searching records</param>
        /// <returns>Array of selected fields</returns>
        public OleDbDataReader searchMoldMoldNumber(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Single-column version of searchString_Mold that matches the pattern against
            // fldMoldNumber only. The caller supplies the wildcards and closes the reader kept in
            // readDtls.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber LIKE @fldMoldNumber", con);
            cmd.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = searchfor;
            readDtls=cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// For Finding occurrence in MaterialIDPK of Mold Table.
        /// </summary>
        /// <param name="searchfor">Search string for searching records</param>
        /// <returns>Array of selected fields</returns>
        public OleDbDataReader searchMoldMaterialIDPK(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Matches the pattern against the material column only. For example, "PP%" returns
            // every mold whose fldMaterialIDPK starts with PP.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldDatabase WHERE fldMaterialIDPK LIKE @fldMaterialIDPK", con);
            cmd.Parameters.Add("@fldMaterialIDPK", OleDbType.VarChar).Value = searchfor;
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// For Reading all records from tblMoldDatabase Table.
        /// </summary>
        /// <returns>Array of selected fields</returns>
        public OleDbDataReader readMoldDtls()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns every mold row with no WHERE or ORDER BY, so rows arrive in whatever order
            // the database yields.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldDatabase", con);
            readDtls=cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// For Reading a record from tblMoldDatabase Table.
        /// </summary>
        /// <param name="MoldIDPK">MoldIDPK of the record</param>
        /// <returns>Array of selected fields</returns>
        public OleDbDataReader readMoldDtls(int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The int key is formatted straight into the SQL text, so the command needs no
            // parameter. For example, 42 produces "... WHERE fldMoldIDPK = 42".
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldIDPK = " + MoldIDPK, con);
            readDtls=cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// For Inserting a record into tblMoldDatabase Table.
        /// </summary>
        /// <param name="MoldNumber">Mold Number</param>
        /// <param name="MaterialIDPK">Material ID</param>
        /// <param name="MachineType">Machine Type</param>
        /// <param name="NumberOfBases">Number of Bases</param>
        /// <param name="CycleTime">Cycle Time</param>
        /// <param name="MoldStackHeight">Mold Stack Height</param>
        /// <param name="MoldVerticalHeight">Mold Vertical Height</param>
        /// <param name="MoldWidth">Mold Width</param>
        /// <param name="NumberOfCorePulls">Number of Core Pulls</param>
        /// <param name="CycleTimeUnit">Cycle Time Unit</param>
        /// <param name="MoldStackHeightUnit">Mold Stack Height Unit</param>
        /// <param name="MoldVerticalHeightUnit">Mold Vertical Height Unit</param>
        /// <param name="MoldWidthUnit">Mold Width Unit</param>
        /// <param name="HotRunnerVolume">Hot Runner Volume</param>
        /// <param name="ReqMoldOpenStroke">Required Mold Open Stroke</param>
        /// <param name="ReqMoldOpenStroke_Unit">Required Mold Open Stroke Unit</param>
        public OleDbCommand InsertMoldDtls(string MoldNumber, string MaterialIDPK, string MachineType, int NumberOfBases, double CycleTime, double MoldStackHeight, double MoldVerticalHeight, double MoldWidth, double NumberOfCorePulls, string CycleTimeUnit, string MoldStackHeightUnit, string MoldVerticalHeightUnit, string MoldWidthUnit, string HotRunnerVolume, string ReqMoldOpenStroke, string ReqMoldOpenStroke_Unit)
        {
            // Nothing is written in this method. The command is only built and returned, and the
            // caller must call ExecuteNonQuery on it while con is still open.
            if (con.State == ConnectionState.Closed)
            con.Open();
            // The column list, the VALUES list and the Add calls below all follow the same
            // sixteen-item order. Because OleDb binds by position, adding, removing or moving a
            // column means changing all three together.
            OleDbCommand insertCmd = new OleDbCommand("INSERT INTO tblMoldDatabase(fldMoldNumber,fldMaterialIDPK,fldMachineType,fldNumberOfBases,fldCycleTime,fldMoldStackHeight,fldMoldVerticalHeight,fldMoldWidth,fldNumberOfCorePulls,fldCycleTimeUnit,fldMoldStackHeightUnit,fldMoldVerticalHeightUnit,fldMoldWidthUnit,fldHotRunnerVolume,fldReqMldOpenStroke,fldReqMldOpenStroke_Unit) VALUES(@fldMoldNumber,@fldMaterialIDPK,@fldMachineType,@fldNumberOfBases,@fldCycleTime,@fldMoldStackHeight,@fldMoldVerticalHeight,@fldMoldWidth,@fldNumberOfCorePulls,@fldCycleTimeUnit,@fldMoldStackHeightUnit,@fldMoldVerticalHeightUnit,@fldMoldWidthUnit,@fldHotRunnerVolume,@fldReqMldOpenStroke,@fldReqMldOpenStroke_Unit)", con);

            insertCmd.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = MoldNumber;
            insertCmd.Parameters.Add("@fldMaterialIDPK", OleDbType.VarChar).Value = MaterialIDPK;
            insertCmd.Parameters.Add("@fldMachineType", OleDbType.VarChar).Value = MachineType;
            // NumberOfBases is bound as Integer, while cycle time, the three dimensions and the
            // core-pull count are bound as Double.
            insertCmd.Parameters.Add("@fldNumberOfBases", OleDbType.Integer).Value = NumberOfBases;
            insertCmd.Parameters.Add("@fldCycleTime", OleDbType.Double).Value = CycleTime;
            insertCmd.Parameters.Add("@fldMoldStackHeight", OleDbType.Double).Value = MoldStackHeight;
            insertCmd.Parameters.Add("@fldMoldVerticalHeight", OleDbType.Double).Value = MoldVerticalHeight;
            insertCmd.Parameters.Add("@fldMoldWidth", OleDbType.Double).Value = MoldWidth;
            insertCmd.Parameters.Add("@fldNumberOfCorePulls", OleDbType.Double).Value = NumberOfCorePulls;
            insertCmd.Parameters.Add("@fldCycleTimeUnit", OleDbType.VarChar).Value = CycleTimeUnit;
            insertCmd.Parameters.Add("@fldMoldStackHeightUnit", OleDbType.VarChar).Value = MoldStackHeightUnit;
            insertCmd.Parameters.Add("@fldMoldVerticalHeightUnit", OleDbType.VarChar).Value = MoldVerticalHeightUnit;
            insertCmd.Parameters.Add("@fldMoldWidthUnit", OleDbType.VarChar).Value = MoldWidthUnit;
            // Null means the volume was not given and is stored as DBNull. Any other string,
            // including "", is stored as text in the Text column that addHotRunnerVol creates. For
            // example, null gives NULL and "12.5" gives the text "12.5".
            if (HotRunnerVolume == null)
            {
                insertCmd.Parameters.Add("@fldHotRunnerVolume", OleDbType.Double).Value = DBNull.Value;
            }
            else
            {
                insertCmd.Parameters.Add("@fldHotRunnerVolume", OleDbType.VarChar).Value = HotRunnerVolume;
            }
            // The open stroke follows the same null rule. Its unit on the next parameter is bound
            // as passed, even when the stroke itself is null.
            if (ReqMoldOpenStroke == null)
            {
                insertCmd.Parameters.Add("@fldReqMldOpenStroke", OleDbType.Double).Value = DBNull.Value;
              
            }
            else
            {
                 insertCmd.Parameters.Add("@fldReqMldOpenStroke", OleDbType.VarChar).Value = ReqMoldOpenStroke;
              
            }
            insertCmd.Parameters.Add("@fldReqMldOpenStroke_Unit", OleDbType.VarChar).Value = ReqMoldOpenStroke_Unit;
          
            

            return insertCmd;
        }

        /// <summary>
        /// For Deleting a record from tblMoldDatabase Table.
        /// </summary>
        /// <param name="MoldIDPK">MoldIDPK for deleteing record</param>
        public OleDbCommand deleteMoldDtls(int MoldIDPK)
        {
            // Builds the delete without running it; the caller executes the returned command.
            if (con.State == ConnectionState.Closed)
            con.Open();
            // Uses the Access-style "DELETE *" with the int key formatted into the SQL, so 7
            // targets rows with fldMoldIDPK = 7. Rows in tbl_Mold_Parts are left alone here;
            // Delete_Mold_Parts handles them.
            OleDbCommand deleteCmd = new OleDbCommand("DELETE * FROM tblMoldDatabase WHERE fldMoldIDPK = " + MoldIDPK, con);
            return deleteCmd;
        }

        /// <summary>
        /// For updating a record from tblMoldDatabase Table.
        /// </summary>
        /// <param name="MoldIDPK">MoldIDPK of the record to update</param>
        /// <param name="MoldNumber">Mold Number</param>
        /// <param name="MaterialIDPK">Material ID</param>
        /// <param name="MachineType">Machine Type</param>
        /// <param name="NumberOfBases">Number of Bases</param>
        /// <param name="CycleTime">Cycle Time</param>
        /// <param name="MoldStackHeight">Mold Stack Height</param>
        /// <param name="MoldVerticalHeight">Mold Vertical Height</param>
        /// <param name="MoldWidth">Mold Width</param>
        /// <param name="NumberOfCorePulls">Number of Core Pulls</param>
        /// <param name="CycleTimeUnit">Cycle Time Unit</param>
        /// <param name="MoldStackHeightUnit">Mold Stack Height Unit</param>
        /// <param name="MoldVerticalHeightUnit">Mold Vertical Height Unit</param>
        /// <param name="MoldWidthUnit">Mold Width Unit</param>
        /// <param name="HotRunnerVolume">Hot Runner Volume</param>
        /// <param name="ReqMoldOpenStroke">Required Mold Open Stroke</param>
        /// <param name="ReqMoldOpenStroke_Unit">Required Mold Open Stroke Unit</param>
        public OleDbCommand UpdateMoldDtls(int MoldIDPK, string MoldNumber, string MaterialIDPK, string MachineType, int NumberOfBases, double CycleTime, double MoldStackHeight, double MoldVerticalHeight, double MoldWidth, double NumberOfCorePulls, string CycleTimeUnit, string MoldStackHeightUnit, string MoldVerticalHeightUnit, string MoldWidthUnit, string HotRunnerVolume, string ReqMoldOpenStroke, string ReqMoldOpenStroke_Unit)
        {
            if (con.State == ConnectionState.Closed)
            con.Open();
            // The WHERE placeholder comes after every SET placeholder, so @fldMoldIDPK must be the
            // last parameter added. The unit placeholder here is spelled @fldReqMldOpenStrokeUnit,
            // without the underscore that the insert uses.
            OleDbCommand updateCmd = new OleDbCommand("UPDATE tblMoldDatabase SET fldMoldNumber=@fldMoldNumber, fldMaterialIDPK=@fldMaterialIDPK, fldMachineType=@fldMachineType, fldNumberOfBases=@fldNumberOfBases, fldCycleTime=@fldCycleTime, fldMoldStackHeight=@fldMoldStackHeight, fldMoldVerticalHeight=@fldMoldVerticalHeight, fldMoldWidth=@fldMoldWidth, fldNumberOfCorePulls=@fldNumberOfCorePulls, fldCycleTimeUnit=@fldCycleTimeUnit, fldMoldStackHeightUnit=@fldMoldStackHeightUnit, fldMoldVerticalHeightUnit=@fldMoldVerticalHeightUnit, fldMoldWidthUnit=@fldMoldWidthUnit, fldHotRunnerVolume=@fldHotRunnerVolume, fldReqMldOpenStroke=@fldReqMldOpenStroke , fldReqMldOpenStroke_Unit=@fldReqMldOpenStrokeUnit WHERE fldMoldIDPK = @fldMoldIDPK", con);
            updateCmd.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = MoldNumber;
            updateCmd.Parameters.Add("@fldMaterialIDPK", OleDbType.VarChar).Value = MaterialIDPK;
            updateCmd.Parameters.Add("@fldMachineType", OleDbType.VarChar).Value = MachineType;
            updateCmd.Parameters.Add("@fldNumberOfBases", OleDbType.Integer).Value = NumberOfBases;
            updateCmd.Parameters.Add("@fldCycleTime", OleDbType.Double).Value = CycleTime;
            updateCmd.Parameters.Add("@fldMoldStackHeight", OleDbType.Double).Value = MoldStackHeight;
            updateCmd.Parameters.Add("@fldMoldVerticalHeight", OleDbType.Double).Value = MoldVerticalHeight;
            updateCmd.Parameters.Add("@fldMoldWidth", OleDbType.Double).Value = MoldWidth;
            updateCmd.Parameters.Add("@fldNumberOfCorePulls", OleDbType.Double).Value = NumberOfCorePulls;
            updateCmd.Parameters.Add("@fldCycleTimeUnit", OleDbType.VarChar).Value = CycleTimeUnit;
            updateCmd.Parameters.Add("@fldMoldStackHeightUnit", OleDbType.VarChar).Value = MoldStackHeightUnit;
            updateCmd.Parameters.Add("@fldMoldVerticalHeightUnit", OleDbType.VarChar).Value = MoldVerticalHeightUnit;
            updateCmd.Parameters.Add("@fldMoldWidthUnit", OleDbType.VarChar).Value = MoldWidthUnit;
            // Uses the same null-to-DBNull handling as InsertMoldDtls, so clearing a stored hot
            // runner volume means passing null rather than an empty string.
            if (HotRunnerVolume == null)
            {
                updateCmd.Parameters.Add("@fldHotRunnerVolume", OleDbType.Double).Value = DBNull.Value;
            }
            else
            {
                updateCmd.Parameters.Add("@fldHotRunnerVolume", OleDbType.VarChar).Value = HotRunnerVolume;
            }
            if (ReqMoldOpenStroke == null)
            {
                updateCmd.Parameters.Add("@fldReqMldOpenStroke", OleDbType.Double).Value = DBNull.Value;
              
            }
            else
            {
                 updateCmd.Parameters.Add("@fldReqMldOpenStroke", OleDbType.VarChar).Value =ReqMoldOpenStroke;
              
            }
            updateCmd.Parameters.Add("@fldReqMldOpenStrokeUnit", OleDbType.VarChar).Value =ReqMoldOpenStroke_Unit;
            // The key is added last so that it lands on the final placeholder, the one in the
            // WHERE clause.
            updateCmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value =MoldIDPK;

            // Returned without running; the caller calls ExecuteNonQuery and can read the
            // affected-row count.
            return updateCmd;
        }

        /// <summary>
        /// Repoints every mold that uses one material to another. For example, old "PP1" and new
        /// "PP2" set fldMaterialIDPK to "PP2" on all rows holding "PP1". The command is returned
        /// unexecuted.
        /// </summary>
        public OleDbCommand UpdateMoldDtlsForMaterial(string oldMaterialIDPK, string newMaterialIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand updateCmd = new OleDbCommand("UPDATE tblMoldDatabase SET fldMaterialIDPK=@newfldMaterialIDPK WHERE fldMaterialIDPK = @oldfldMaterialIDPK", con);
            // The new value is added before the old one because SET comes before WHERE in the SQL
            // and OleDb binds by position.
            updateCmd.Parameters.Add("@newfldMaterialIDPK", OleDbType.VarChar).Value = newMaterialIDPK;
            updateCmd.Parameters.Add("@oldfldMaterialIDPK", OleDbType.VarChar).Value = oldMaterialIDPK;
            return updateCmd;
        }

        /// <summary>
        /// Unlike the LIKE searches, this is an exact (=) lookup by mold number. AddWithValue takes
        /// its type from the .NET string, and the reader is kept in readDtls and also returned.
        /// </summary>
        public OleDbDataReader readAllDetailsForGivenMoldNumberMoldDtls(string MoldNumber)
        {
            if (con.State == ConnectionState.Closed)
            con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldDatabase WHERE fldMoldNumber = @fldMoldNumber", con);
            cmd.Parameters.AddWithValue("@fldMoldNumber", MoldNumber);
            this.readDtls = cmd.ExecuteReader();
            return this.readDtls;
        }

        /// <summary>
        /// To read the all Details for a given Part_Number FROM tblMoldDatabase
        /// </summary>
        /// <param name="PartNumber"></param>
        public OleDbDataReader readMoldNumberForGivenPartNumberMoldDtls(string PartNumber)
        {
            if (con.State == ConnectionState.Closed)
            con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldDatabase WHERE  fldPartNumber= @fldPartNumber", con);
            // A single space is appended before the comparison, so "P100" is compared as "P100 ".
            cmd.Parameters.AddWithValue("@fldPartNumber", PartNumber + " ");

            this.readDtls = cmd.ExecuteReader();
            return this.readDtls;
        }

         /// <summary>
        /// To read the all Details for a given Part_Description FROM tblMoldDatabase
        /// </summary>
        /// <param name="PartDesc"></param>
        public OleDbDataReader readAllDtlsForGivenPartDescMoldDtls(string PartDesc)
        {
            if (con.State == ConnectionState.Closed)
            con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldDatabase WHERE  fldPartDesc= @fldPartDesc", con);
            // The description gets the same trailing space as the part number lookup, so "Cap" is
            // compared as "Cap ".
            cmd.Parameters.AddWithValue("@fldPartDesc", PartDesc + " ");

            this.readDtls = cmd.ExecuteReader();
            return this.readDtls;
        }

        /// <summary>
        /// For getting the highest MoldIDPK Value from table tblMoldDatabase.
        /// </summary>
        /// <returns>MoldIDPK Value</returns>
        public int GetMoldID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // On an empty table, MAX returns one DBNull value, which maps to 0. Otherwise the
            // query runs a second time for the conversion, so keys 3, 5 and 9 give 9.
            OleDbCommand getMoldID = new OleDbCommand("SELECT MAX(fldMoldIDPK) FROM tblMoldDatabase", con);
            if (getMoldID.ExecuteScalar().Equals(DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(getMoldID.ExecuteScalar());
        }

        /// <summary>
        /// For getting MoldIDPK Value from table tblMoldDatabase for a given Mold Number.
        /// </summary>
        /// <returns>MoldIDPK Value</returns>
        public int GetMoldID(string MoldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand getMoldID = new OleDbCommand("SELECT fldMoldIDPK FROM tblMoldDatabase WHERE fldMoldNumber = @MoldNumber", con);
            getMoldID.Parameters.Add("@MoldNumber", OleDbType.VarChar).Value = MoldNumber;
            // ExecuteScalar yields null when no mold has this number, and Convert.ToInt32(null)
            // gives 0, so an unknown number returns 0. When several rows match, the key from the
            // first row is returned.
            return Convert.ToInt32(getMoldID.ExecuteScalar());
        }
        /// <summary>
        /// For getting Cavity Number from table tblMoldDatabase for a given Mold Number .
        /// </summary>
        /// <returns>Cavity Number</returns>
        public int GetCavityNumber(string MoldNumber)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand GetCavityNumber = new OleDbCommand("SELECT fldCavities_Base FROM tblMoldDatabase WHERE fldMoldNumber = @fldMoldNumber", con);
            // A trailing space is appended here too, so "M7" is compared as "M7 ".
            GetCavityNumber.Parameters.Add("@fldMoldNumber", OleDbType.VarChar).Value = MoldNumber + " ";
            object cavities = GetCavityNumber.ExecuteScalar();
            // Both outcomes that lack a value return 0: null when no row matched, and DBNull when
            // the matched row has an empty cavity field.
            if (cavities == null || cavities.Equals(DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(cavities);
        }

        /// <summary>
        /// For Adding a column into tblMoldDatabase Table.
        /// </summary>
        public OleDbCommand addHotRunnerVol()
        {
            if (con.State == ConnectionState.Closed)
            con.Open();
            // Schema change that adds the Text column fldHotRunnerVolume, which InsertMoldDtls and
            // UpdateMoldDtls write. The command is returned unexecuted, so the caller decides
            // whether and when it runs.
            OleDbCommand insertCmd = new OleDbCommand("ALTER TABLE tblMoldDatabase ADD fldHotRunnerVolume Text", con);
            return insertCmd;
        }

        /// <summary>
        /// For Adding a column into tblMoldDatabase Table.
        /// </summary>
        public OleDbCommand addReqMoldOpenStroke()
        {
            if (con.State == ConnectionState.Closed)
            con.Open();
            // Schema change that adds the Text column fldReqMldOpenStroke, used by the mold insert
            // and update. Like addHotRunnerVol, it is returned unexecuted.
            OleDbCommand insertCmd = new OleDbCommand("ALTER TABLE tblMoldDatabase ADD fldReqMldOpenStroke Text", con);
            return insertCmd;
        }

        /// <summary>
        /// For Inserting Mold Parts Details into tbl_Mold_Parts Table
        /// </summary>
        /// <param name="Part_Num">Value for fld_Part_Num</param>
        /// <param name="Part_desc">Value for fld_Part_Desc</param>
        /// <param name="No_of_Cavities">Value for fld_Num_of_Cavities</param>
        /// <param name="Start_Cavity_No">Value for fld_Start_Cavity_Num</param>
        /// <param name="Part_Wt">Value for fld_Part_Weight</param>
        /// <param name="Runner_Wt">Value for fld_Runner_Weight</param>
        /// <param name="No_Of_Runner">Value for fld_Num_of_Runner</param>
        /// <param name="Part_Wt_UM">Value for fld_Part_Weight_UM</param>
        /// <param name="Runner_Wt_UM">Value for fld_Runner_Weight_UM</param>
        /// <param name="Mold_ID">Value for MoldId</param>
        public int Insert_Mold_Parts(string Part_desc, String Part_Num, Double No_of_Cavities, String Start_Cavity_No, Double Part_Wt, Double Runner_Wt, int No_Of_Runner, int Part_Wt_UM, int Runner_Wt_UM,Double Part_Projected_Area,Double Runner_Projected_Area,Int32 Part_Projected_Area_Unit,Int32 Runner_Projected_Area_Unit,String  Mold_ID)
        {
             if (con.State == ConnectionState.Closed)
            con.Open();
            // There is no column list, so the fourteen values fill the columns of tbl_Mold_Parts
            // in the table's own order. The placeholder sequence (part number, description,
            // cavities, start cavity, weights, runner count, projected areas, the four unit codes,
            // and mold id last) must match that layout.
            OleDbCommand cmd = new OleDbCommand("Insert into tbl_Mold_Parts values(@Partno," +
            "@Partdesc," +
            "@Noofcavities," +
            "@startCavityno," +
            "@PartWt," +
            "@RunnerWt," +
            "@Noofrunner," +
            "@Part_Projected_Area," +
            "@Runner_Projected_Area," +
            "@Partwtum," +
            "@Runnerwtum," +
            "@Part_Projected_Area_Unit," +
            "@Runner_Projected_Area_Unit," +
            "@moldid);", con);
            // The Add calls follow the placeholder sequence rather than the method's argument
            // order, so Part_Num is bound first even though Part_desc is the first argument.
            cmd.Parameters.AddWithValue("@Partno", Part_Num);
            cmd.Parameters.AddWithValue("@Partdesc", Part_desc);
            cmd.Parameters.AddWithValue("@Noofcavities", No_of_Cavities);
            cmd.Parameters.AddWithValue("@startCavityno", Start_Cavity_No);
            cmd.Parameters.AddWithValue("@PartWt", Part_Wt);
            cmd.Parameters.AddWithValue("@RunnerWt", Runner_Wt);
            cmd.Parameters.AddWithValue("@Noofrunner", No_Of_Runner);
            cmd.Parameters.AddWithValue("@Part_Projected_Area", Part_Projected_Area);
            cmd.Parameters.AddWithValue("@Runner_Projected_Area", Runner_Projected_Area);
            cmd.Parameters.AddWithValue("@Partwtum", Part_Wt_UM);
            cmd.Parameters.AddWithValue("@Runnerwtum", Runner_Wt_UM);
            cmd.Parameters.AddWithValue("@Part_Projected_Area_Unit", Part_Projected_Area_Unit);
            cmd.Parameters.AddWithValue("@Runner_Projected_Area_Unit", Runner_Projected_Area_Unit);
            cmd.Parameters.AddWithValue("@moldid", Mold_ID);
            // Unlike the mold insert, this runs at once. A database error throws, and otherwise
            // the method returns 1 whatever row count ExecuteNonQuery reports.
            cmd.ExecuteNonQuery();
            return 1;
        }

        /// <summary>
        /// Read Part Number
        /// </summary>
        public  bool  read_Part_No(string Part_Num, string MoldId)
        {
             if (con.State == ConnectionState.Closed)
            con.Open();
            OleDbDataReader dr = null;
            // The part number is matched with LIKE, so caller wildcards apply, while the mold is
            // matched exactly with =.
            OleDbCommand cmd = new OleDbCommand("select fld_Part_Num from tbl_Mold_Parts where fld_Part_Num like @fld_Part_Num and MoldId=@MoldId ;", con);
            cmd.Parameters.AddWithValue("@fld_Part_Num", Part_Num);
            cmd.Parameters.AddWithValue("@MoldId", MoldId);
            dr = cmd.ExecuteReader();
            // Only the existence of a row matters, and the reader is closed before returning so
            // the connection is free for the next command.
            bool partFound = dr.HasRows;
            dr.Close();
            // The result is inverted: false means the part already exists on this mold, and true
            // means it does not. For example, part "P1" already on mold "10" gives false.
            if (partFound == true)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Select all from Mold_Parts tbl for given Mold id
        /// </summary>
        public OleDbDataReader Select_All_From_Mold_Parts(string Mold_ID)
        {
             if (con.State == ConnectionState.Closed)
            con.Open();
            // The reader is returned without being stored in readDtls, and the caller owns it and
            // must close it.
            OleDbCommand cmd = new OleDbCommand("select * from tbl_Mold_Parts where MoldId=@MoldId ;", con);
            cmd.Parameters.AddWithValue("@MoldId", Mold_ID);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Select all from Mold_Parts tbl
        /// </summary>
        public OleDbDataReader Select_All_Parts()
        {
             if (con.State == ConnectionState.Closed)
            con.Open();
            // Returns every part of every mold with no ordering.
            OleDbCommand cmd = new OleDbCommand("select * from tbl_Mold_Parts ;", con);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Updating Mold parts
        /// </summary>
        public bool Update_Mold_Parts(string Mold_ID, string Part_desc, int Part_Num, double No_of_Cavities, int Start_Cavity_No, string Part_Wt, string Runner_Wt, int No_Of_Runner, int Part_Wt_UM, int Runner_Wt_UM)
        {
             if (con.State == ConnectionState.Closed)
            con.Open();
            // Part_Num is bound both to @Partno in SET and to @fld_Part_Num in WHERE, so this
            // update cannot change a part's number, only its other fields. The projected areas and
            // their units are not set here.
            OleDbCommand cmd = new OleDbCommand("update tbl_Mold_Parts set fld_Part_Num=@Partno, fld_Part_Desc=@Partdesc, fld_Num_of_Cavities=@Noofcavities, fld_Start_Cavity_Num=@startCavityno, fld_Part_Weight=@PartWt ,fld_Runner_Weight=@RunnerWt, fld_Num_of_Runner=@Noofrunner, fld_Part_Weight_UM=@Partwtum, fld_Runner_Weight_UM=@Runnerwtum where MoldId=@MoldId and fld_Part_Num=@fld_Part_Num ;", con);
            cmd.Parameters.AddWithValue("@Partno", Part_Num);
            cmd.Parameters.AddWithValue("@Partdesc", Part_desc);
            cmd.Parameters.AddWithValue("@Noofcavities", No_of_Cavities);
            cmd.Parameters.AddWithValue("@startCavityno", Start_Cavity_No);
            cmd.Parameters.AddWithValue("@PartWt", Part_Wt);
            cmd.Parameters.AddWithValue("@RunnerWt", Runner_Wt);
            cmd.Parameters.AddWithValue("@Noofrunner", No_Of_Runner);
            cmd.Parameters.AddWithValue("@Partwtum", Part_Wt_UM);
            cmd.Parameters.AddWithValue("@Runnerwtum", Runner_Wt_UM);
            cmd.Parameters.AddWithValue("@MoldId", Mold_ID);
            cmd.Parameters.AddWithValue("@fld_Part_Num", Part_Num);
            // Runs immediately, and the method returns true even when no row matched, because the
            // count from ExecuteNonQuery is not checked.
            cmd.ExecuteNonQuery();
            return true;
        }
        /// <summary>
        /// Check if parts available
        /// </summary>
        public int Check_Parts(String MoldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // COUNT(fld_Part_Num) counts only the mold's rows whose part number is not null. For
            // example, three parts give 3 and none gives 0.
            OleDbCommand cmd = new OleDbCommand("select count(fld_Part_Num) from tbl_Mold_Parts where MoldId=@MoldId ;", con);
            cmd.Parameters.AddWithValue("@MoldId", MoldId);
            // When the result is not DBNull, the query runs a second time to produce the value
            // that is converted.
            if (cmd.ExecuteScalar().Equals(DBNull.Value))
                return 0;
            else
                return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Deletes the Parts
        /// </summary>
        public OleDbCommand Delete_Mold_Parts(string MoldId)
        {
             if (con.State == ConnectionState.Closed)
            con.Open();
            // Targets every part row of the given mold. The command is returned unexecuted, so the
            // caller runs it.
            OleDbCommand cmd = new OleDbCommand("delete * from tbl_Mold_Parts where MoldId = @MoldId ;", con);
            cmd.Parameters.AddWithValue("@MoldId", MoldId);
            return cmd;
        }

        /// <summary>
        /// Delete the selected part
        /// </summary>
        public void Delete_Part(String MoldID, int Part_Num)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Unlike Delete_Mold_Parts, this removes a single part and runs at once. The part
            // number is added before the mold id, matching the WHERE order.
            OleDbCommand cmd = new OleDbCommand("delete from tbl_Mold_Parts where fld_Part_Num = @fld_Part_Num and MoldId=@MoldId ;", con);
            cmd.Parameters.AddWithValue("@fld_Part_Num", Part_Num);
            cmd.Parameters.AddWithValue("@MoldId", MoldID);
            // The affected-row count is not checked, so deleting a part that does not exist passes
            // silently.
            cmd.ExecuteNonQuery();

        }

        /// <summary>
        /// To view Total number of Cavities
        /// </summary>
        public OleDbDataReader Total_No_Cavities(String MoldId)
        {
             if (con.State == ConnectionState.Closed)
            con.Open();
            // For each part of the mold, returns its number, its cavity count and its start
            // cavity. The reader is kept in readDtls and the caller closes it.
            OleDbCommand cmd = new OleDbCommand("select fld_Part_Num,fld_Num_of_Cavities,fld_Start_Cavity_Num from tbl_Mold_Parts where MoldId = @MoldId ", con);
            cmd.Parameters.AddWithValue("@MoldId", MoldId);
            this.readDtls = cmd.ExecuteReader();
            return this.readDtls;
        }

        /// <summary>
        /// To Get the Cavity number And the Start Cavity number
        /// </summary>
        public OleDbDataReader Get_Cavities_Start_Cavity(String Moldid, String Part_num)
        {
             if (con.State == ConnectionState.Closed)
            con.Open();
            // Single-part form of Total_No_Cavities that returns the same three columns. The part
            // number is added before the mold id to match the WHERE order.
            OleDbCommand cmd = new OleDbCommand("select fld_Part_Num,fld_Num_of_Cavities,fld_Start_Cavity_Num from tbl_Mold_Parts where fld_Part_Num = @fld_Part_Num and MoldId = @MoldId", con);
            cmd.Parameters.AddWithValue("@fld_Part_Num", Part_num);
            cmd.Parameters.AddWithValue("@MoldId", Moldid);
            this.readDtls = cmd.ExecuteReader();
            return this.readDtls;

        }
        /// <summary>
        /// Get the part 
        /// </summary>
        public OleDbDataReader Get_Part(String Part_Num, String MoldId)
        {
             if (con.State == ConnectionState.Closed)
            con.Open();
            // Returns all columns for one part of one mold. The reader is not kept in readDtls, so
            // the caller alone holds and closes it.
            OleDbCommand cmd = new OleDbCommand("select * from tbl_Mold_Parts where fld_Part_Num = @fld_Part_Num and MoldId = @MoldId ;", con);
            cmd.Parameters.AddWithValue("@fld_Part_Num", Part_Num);
            cmd.Parameters.AddWithValue("@MoldId", MoldId);
            return cmd.ExecuteReader();
        }
        #endregion
        #region MACHINE METHODS

        /// <summary>
        /// Machine-table version of searchString_Mold that tests the caller's pattern against
        /// machine number, make and type. The reader is stored in readDtls and returned for the
        /// caller to close.
        /// </summary>
        public OleDbDataReader searchString_Machine(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
               con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldSearchString or fldMake LIKE @fldSearchString or fldType LIKE @fldSearchString", con);

            cmd.Parameters.Add("@searchNo", OleDbType.VarChar).Value = searchfor;
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Machine-table version of searchNumber_Mold that covers make, type and the numeric
        /// specification columns such as tonnage, screw diameter and the pressure and speed limits.
        /// </summary>
        public OleDbDataReader searchNumber_Machine(string searchfor)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldSearchString"
                + " or fldMake LIKE @fldSearchString"
                + " or fldType LIKE @fldSearchString"
                + " or fldTonnage LIKE @searchfor or fldScrewDiameter LIKE @searchfor or fldShotSizeWt LIKE @searchfor or fldIntensificationRatio LIKE @searchfor or fldMaxPlasticInjectionPressure LIKE @searchfor or fldMinAllowableMoldStackHt LIKE @searchfor or fldMaxAllowableMoldStackHt LIKE @searchfor or fldMaxMoldOpenDaylight LIKE @searchfor or fldTiebarClearanceWidth LIKE @searchfor or fldMaxMoldVerticalHeight LIKE @searchfor or fldMaxMoldWidth LIKE @searchfor or fldNumberOfCorePulls LIKE @searchfor or fldMaxHydPress LIKE @searchfor or fldMaxInjectionVelocity LIKE @searchfor or fldMaxScrewRotationSpeed LIKE @searchfor ", con);

            string searchNo = searchfor;
            // Uses the same number parsing as the mold search: "%150%" becomes 150.0, while a
            // remainder that is not a number throws FormatException before the query runs.
            searchNo = searchNo.Replace("%", "");
            cmd.Parameters.Add("@fldSearchString", OleDbType.VarChar).Value = searchfor;
            cmd.Parameters.Add("@searchNo", OleDbType.Double).Value = Convert.ToDouble(searchNo);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Checks for a duplicate machine number using LIKE, so any wildcards in MachineID widen
        /// the match the same way they do in FindDuplicate_Mold.
        /// </summary>
        public bool FindDuplicate_Machine(string MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand Duplquery = new OleDbCommand("SELECT * FROM tblMachineDatabase WHERE fldMachineNumber LIKE @fldMachineNumber", con);
            Duplquery.Parameters.Add("@fldMachineNumber", OleDbType.VarChar).Value = MachineID;
            // The reader is not disposed here and remains open in readDtls after the method
            // returns, so closing it is left to later code.
            readDtls = Duplquery.ExecuteReader();
            if (readDtls.Read() == true)
                return true;
            else
                return false;
        }
        #endregion
    }
}
