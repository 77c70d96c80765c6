/*
 * Builds and runs SQL through OLE DB for two areas: design-of-experiment records keyed by expid,
 * and a table of material properties. Every method works on the shared connection con, opening it
 * first if it is closed and never closing it. Readers are stored in the shared field readDtls
 * before being handed back, so each stays open until the caller closes it. Read and check methods
 * execute at once, while insert, update and delete methods only build an OleDbCommand and return
 * it for the caller to execute. Such commands can be grouped by taking an OleDbTransaction from
 * transaction() once the connection is open and assigning it to each command before running it.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        #region designOfExperiments
        //Read All tblQualdata Data Specific to an experiment 
        public OleDbDataReader readQualResp(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // expid is an int, so the concatenated text holds only digits and maybe a minus sign.
            // Rows come back sorted by run_number ascending, so the caller reads them in run
            // order, for example runs 1, 2, 3 for a three-run experiment.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblQualdata WHERE expid =  " + expid + " ORDER BY run_number asc", con);
            // The new reader replaces whatever readDtls held before; the earlier reader is not
            // closed here.
            readDtls = cmd.ExecuteReader();
            // The caller walks the rows and closes the reader; an unknown expid gives a reader
            // with no rows rather than null.
            return readDtls;
        }
        //Read QUantitative responses for a specific experiment
        public OleDbDataReader readQuantResp(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Same shape as readQualResp but over tblQuantdata, again sorted by run_number so
            // quantitative and qualitative rows of one experiment line up by run.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblQuantdata WHERE expid =  " + expid + " ORDER BY run_number asc", con);
            // Overwrites the shared readDtls field, so only the most recently returned reader is
            // held there.
            readDtls = cmd.ExecuteReader();
            // An experiment with no quantitative data yields an empty reader, not null.
            return readDtls;
        }
        //Get specific display info for a specific exp
        public OleDbDataReader readSpecificDisplayDtls(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // No ORDER BY, so if several tblDisplay rows share an expid their order is whatever
            // the database returns.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblDisplay WHERE expid =  " + expid + "", con);
            // The reader stays open on con after this returns.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }
        //Delete tblQuantdata for a specificexperiment 
        public OleDbCommand deleteQuantdata(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // DELETE * FROM is the Access form of DELETE. Nothing runs here; the caller executes
            // the command, for example with ExecuteNonQuery, which returns the number of rows
            // removed.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQuantdata WHERE expid = " + expid + "", con);
            // Returning the command unexecuted lets the caller attach a transaction from
            // transaction() and delete from several experiment tables as one unit.
            return cmd;
        }
        //Delete tblQualdata for a specificexperiment 
        public OleDbCommand deleteQualdata(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes every qualitative data row of the experiment when the caller executes it;
            // zero matching rows is not an error.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQualdata WHERE expid = " + expid + "", con);
            // The connection was opened above, so the caller can execute the command directly.
            return cmd;
        }
        //Delete tblExperimentHeader for a specificexperiment 
        public OleDbCommand deleteExperimentHeader(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Deletes the header row for the experiment; the other delete methods here clear the
            // related tables for the same expid.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblExperimentHeader WHERE expid = " + expid + "", con);
            // Run order among these deletes is left to the caller.
            return cmd;
        }
        //Delete tblFactors for a specificexperiment 
        public OleDbCommand deleteFactors(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes every tblFactors row of the experiment.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblFactors WHERE expid = " + expid + "", con);
            // Returned for the caller to execute, alone or inside a transaction.
            return cmd;
        }
        //Delete tblDisplay for a specificexperiment 
        public OleDbCommand deleteDisplay(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes the tblDisplay rows read by readSpecificDisplayDtls for the same expid.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblDisplay WHERE expid = " + expid + "", con);
            // Returned for the caller to execute.
            return cmd;
        }
        //Delete tblQual_Responses for a specific experiment 
        public OleDbCommand deleteQual_Responses(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes all qualitative response definitions of the experiment, not just one; the
            // two-argument overload narrows it to a single response.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQual_Responses WHERE expid = " + expid + "", con);
            // Returned for the caller to execute.
            return cmd;
        }
        //Delete tblQuant_Responses for a specific experiment 
        public OleDbCommand deleteQuant_Responses(int expid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes all quantitative response definitions of the experiment; the two-argument
            // overload removes a single response.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQuant_Responses WHERE expid = " + expid + "", con);
            // Returned for the caller to execute.
            return cmd;
        }
        //Delete tblQuantdata for a specific experiment AND quant_response and sample
        public OleDbCommand deleteQuantdata(int expid, int quant_responseid, int sample)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Narrows the delete to one sample of one quantitative response in one experiment, for
            // example expid 5, response 3, sample 2, leaving other samples of response 3 in place.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQuantdata WHERE expid = " + expid + "AND quant_responseid =" + quant_responseid + "AND sample =" + sample + "", con);
            // Returned unexecuted, like the other delete builders.
            return cmd;
        }
        //Delete tblQuantdata for a specific experiment AND quant_response
        public OleDbCommand deleteQuantdata(int expid, int quant_responseid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes every sample of one quantitative response in the experiment, the data
            // counterpart of deleteQuant_Responses(expid, quant_responseid).
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQuantdata WHERE expid = " + expid + "AND quant_responseid =" + quant_responseid + "", con);
            // Returned for the caller to execute.
            return cmd;
        }
        //Update tblQuantdata for a specific exp & quant_response
        public OleDbCommand updateQuantData(int expid, int old_quantRespId, int new_quantRespId)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Moves data rows from one response id to another within an experiment. If
            // new_quantRespId is already used in that experiment, the moved rows join the existing
            // ones under the same id, so when closing a gap (deleting 2 of 4, then moving 3 to 2
            // and 4 to 3) the moves go in ascending order.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQuantdata SET quant_responseid = @new_quantRespId WHERE expid=" + expid + "AND quant_responseid=" + old_quantRespId + "", con);
            // Only the new id is bound as a parameter; expid and the old id are already part of
            // the SQL text.
            cmd.Parameters.Add("@new_quantRespId", OleDbType.Integer).Value = new_quantRespId;
            // Paired with updateQuant_Response using the same ids, so the data rows and their
            // response definition keep matching ids.
            return cmd;
        }
        //Delete tblQuant_Responses for a specific experiment AND quant_response
        public OleDbCommand deleteQuant_Responses(int expid, int quant_responseid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes one response definition; its data rows in tblQuantdata are removed
            // separately by deleteQuantdata(expid, quant_responseid).
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQuant_Responses WHERE expid = " + expid + "AND quant_responseid =" + quant_responseid + "", con);
            // Returned for the caller to execute.
            return cmd;
        }
        //Update tblQuant_Responses for a specific exp and quant_response
        public OleDbCommand updateQuant_Response(int expid, int old_quantRespId, int new_quantRespId)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Both quant_responseid and quant_responseorder take the new value, so after the
            // update a response's order equals its id; moving response 4 to 3 leaves id 3 and
            // order 3.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQuant_Responses SET quant_responseid = @new_quantRespId, quant_responseorder=@new_quantRespId WHERE expid=" + expid + "AND quant_responseid=" + old_quantRespId + "", con);
            // A single parameter is added for the new id.
            cmd.Parameters.Add("@new_quantRespId", OleDbType.Integer).Value = new_quantRespId;
            // Returned for the caller to execute, together with updateQuantData for the same ids.
            return cmd;
        }
        //Delete tblQualdata for a specific experiment AND qual_response and sample
        public OleDbCommand deleteQualdata(int expid, int qual_responseid, int sample)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Qualitative twin of the three-argument deleteQuantdata: one sample of one response
            // in one experiment.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQualdata WHERE expid = " + expid + "AND qual_responseid =" + qual_responseid + "AND sample =" + sample + "", con);
            // Returned for the caller to execute.
            return cmd;
        }
        //Delete tblQualdata for a specific experiment AND qual_response
        public OleDbCommand deleteQualdata(int expid, int qual_responseid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes every sample of one qualitative response in the experiment.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQualdata WHERE expid = " + expid + "AND qual_responseid =" + qual_responseid + "", con);
            // Returned for the caller to execute.
            return cmd;
        }
        //Update tblQualdata for a specific exp & qual_response
        public OleDbCommand updateQualData(int expid, int old_qualRespId, int new_qualRespId)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Re-points qualitative data rows from the old response id to the new one within the
            // experiment; rows merge if the new id is already in use there.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQualdata SET qual_responseid = @new_qualRespId WHERE expid=" + expid + "AND qual_responseid=" + old_qualRespId + "", con);
            // Only the new id is a bound parameter.
            cmd.Parameters.Add("@new_qualRespId", OleDbType.Integer).Value = new_qualRespId;
            // Meant to run with updateQual_Response on the same ids so data and definitions stay
            // matched.
            return cmd;
        }
        //Delete tblQual_Responses for a specific experiment AND qual_response
        public OleDbCommand deleteQual_Responses(int expid, int qual_responseid)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes one qualitative response definition; its data rows are cleared separately by
            // deleteQualdata(expid, qual_responseid).
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblQual_Responses WHERE expid = " + expid + "AND qual_responseid =" + qual_responseid + "", con);
            // Returned for the caller to execute.
            return cmd;
        }
        //Update tblQual_Responses for a specific exp and qual_response
        public OleDbCommand updateQual_Response(int expid, int old_qualRespId, int new_qualRespId)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Sets both qual_responseid and qual_responseorder to the new value, so the display
            // order follows the renumbered id.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblQual_Responses SET qual_responseid = @new_qualRespId, qual_responseorder=@new_qualRespId WHERE expid=" + expid + "AND qual_responseid=" + old_qualRespId + "", con);
            // One parameter carries the new id.
            cmd.Parameters.Add("@new_qualRespId", OleDbType.Integer).Value = new_qualRespId;
            // Returned for the caller to execute.
            return cmd;
        }
        //Update experiment tblExperimentHeader
        public OleDbCommand UpdateExperiment(int expid, int moldno, String expname, String expdesc, DateTime dateInsert)
        {
            // The description is stored with each apostrophe encoded, so "Mold's test" is saved as
            // "Mold~~s test"; code reading expdesc back sees "~~" where the user typed an
            // apostrophe. A null expdesc throws NullReferenceException here, before the connection
            // is touched.
            expdesc = expdesc.Replace("'", "~~"); //Replace single quotes with double tilde 
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Rewrites every header field except expid, which selects the row; an expid with no
            // header row updates nothing.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblExperimentHeader SET moldno = @moldno, expname = @expname , expdesc = @expdesc, dateInsert = @dateInsert WHERE expid = @expid", con);
            // The OLE DB provider binds parameters by position, not by name, so these Add calls
            // follow the order of the placeholders in the SQL: moldno, expname, expdesc,
            // dateInsert, expid.
            cmd.Parameters.Add("@moldno", OleDbType.Integer).Value = moldno;
            // expname is stored as given, without the apostrophe encoding applied to expdesc.
            cmd.Parameters.Add("@expname", OleDbType.VarChar).Value = expname;
            cmd.Parameters.Add("@expdesc", OleDbType.VarChar).Value = expdesc;
            // OleDbType.Date passes the DateTime as a date value rather than text.
            cmd.Parameters.Add("@dateInsert", OleDbType.Date).Value = dateInsert;
            // AddWithValue first receives the enum as its value; the trailing .Value assignment
            // replaces it with expid, which fills the last placeholder.
            cmd.Parameters.AddWithValue("@expid", OleDbType.Integer).Value = expid;
            // Returned unexecuted so the caller can attach a transaction.
            return cmd;
        }
        //Check specific session name present in table tblExperimentHeader experiment
        public Boolean CheckSessionNamePresentDOE(String SessionName, int MoldIDPK)
        {
            // Unlike the builders, this check executes at once and returns a plain Boolean.
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The name only counts as taken within the same mold: a session named "Trial A" on
            // mold 7 does not block "Trial A" on mold 8.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblExperimentHeader WHERE expname = @expname AND moldno= @moldno", con);
            // Name, then mold, matching the placeholder order the provider binds by.
            cmd.Parameters.AddWithValue("@expname", SessionName);
            cmd.Parameters.AddWithValue("@moldno", MoldIDPK);
            // The using block disposes the reader on both return paths, so con is free for the
            // next command once the method returns.
            using (readDtls = cmd.ExecuteReader())
            {
                // The reader is kept in the shared readDtls field and is closed when the check
                // returns.
                if (readDtls.Read())
                {
                    // One matching row is enough; further matches are not read.
                    return true;
                }
                else
                    return false;
            }
        }
        //Get insert, update and select queries transaction
        public OleDbTransaction transaction()
        {
            // Stays null when the connection is not open.
            OleDbTransaction transaction = null;
            // This method does not open con itself, so another method here must have opened it
            // first; on a closed connection the caller receives null instead of a transaction.
            if (con.State == ConnectionState.Open)
                transaction = con.BeginTransaction();
            // The caller sets each command's Transaction property to this object before executing,
            // then commits or rolls back. OLE DB refuses to run a command on a connection with a
            // pending local transaction unless the command is enlisted in it.
            return transaction;
        }
        #endregion

        #region tblMaterialDatabase

        //Search tblMaterialDatabase by text fields
        public OleDbDataReader searchString_Material(String searchfor)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // One search string is matched against the material ID, base resin and manufacturer
            // columns. No wildcards are added here, so a caller wanting partial matches passes
            // them, for example "%PP%".
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID LIKE @fldSearchString or fldBaseResin LIKE @fldSearchString or fldManufacturer LIKE @fldSearchString", con);
            cmd.Parameters.Add("@searchNo", OleDbType.VarChar).Value = searchfor;
            // The reader stays open on con until the caller closes it.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }
        //Search tblMaterialDatabase by text and numeric fields
        public OleDbDataReader searchNumber_Material(String searchfor)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Extends the text search to the numeric property columns, so a single box can find a
            // material either by name or by a value such as its melt temperature.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID LIKE @searchText or fldBaseResin LIKE @searchText or fldManufacturer LIKE @searchText or fldSpecificGravity LIKE @searchfor or fldMinMeltTemp LIKE @searchfor or fldMaxMeltTemp LIKE @searchfor or fldAvgMeltTemp LIKE @searchfor or fldMinMoldTemp LIKE @searchfor or fldMaxMoldTemp LIKE @searchfor or fldAvgMoldTemp LIKE @searchfor or fldDryingTemp LIKE @searchfor or fldDryingTimeMin LIKE @searchfor or fldDryingTimeMax LIKE @searchfor or fldMaxResidenceTime LIKE @searchfor ", con);
            // A null search string is sent as a database null through DBNull.Value.
            cmd.Parameters.Add("@searchText", OleDbType.VarChar).Value = (object)searchfor ?? DBNull.Value;
            String searchNo = searchfor;
            // Percent signs are stripped before the number is parsed, so "%1.05%" becomes "1.05".
            searchNo = searchNo.Replace("%", "");
            cmd.Parameters.Add("@searchNo", OleDbType.Double).Value = Convert.ToDouble(searchNo);
            // The reader is left open for the caller.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }
        //Check and see if the record is already entered into the table
        public Boolean FindDuplicate_Material(String MaterialID)
        {
            // Executes at once and returns whether a matching material exists.
            if (con.State == ConnectionState.Closed)
                con.Open();
            // LIKE without wildcards behaves as equality, so "ABS-100" matches only itself; a
            // value containing % or _ matches by pattern and can report a different material as a
            // duplicate.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID LIKE @fldMaterialID", con);
            cmd.Parameters.Add("@fldMaterialID", OleDbType.VarChar).Value = MaterialID;
            // The reader is disposed on both return paths.
            using (readDtls = cmd.ExecuteReader())
            {
                if (readDtls.Read())
                {
                    // Any single match counts as a duplicate.
                    return true;
                }
                else
                    return false;
            }
        }
        //Search Material Base Resin
        public OleDbDataReader searchMaterialBaseResin(String searchfor)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Matches the base resin column only; the caller supplies any wildcards.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMaterialDatabase WHERE fldBaseResin LIKE @fldBaseResin", con);
            cmd.Parameters.Add("@fldBaseResin", OleDbType.VarChar).Value = searchfor;
            // Left open for the caller to read and close.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }
        //Search Material Manufacturer
        public OleDbDataReader searchMaterialManufacturer(String searchfor)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Matches the manufacturer column only, with caller-supplied wildcards.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMaterialDatabase WHERE fldManufacturer LIKE @fldManufacturer", con);
            cmd.Parameters.Add("@fldManufacturer", OleDbType.VarChar).Value = searchfor;
            // Left open for the caller to read and close.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Read All tblMaterialDatabase Data
        public OleDbDataReader readMaterialDtls()
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns every material row, unsorted.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMaterialDatabase", con);
            // Overwrites readDtls like every reader method here.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }
        //Option 1 Read specific tblMaterialDatabase Data
        public OleDbDataReader readMaterialDtls(int MaterialIDPK)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The key is an int, so the concatenated text holds only digits; at most one row is
            // expected per key.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialIDPK = " + MaterialIDPK, con);
            // An unknown key gives an empty reader.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Looks a material up by its text ID with exact equality, unlike FindDuplicate_Material,
        /// which uses LIKE.
        /// </summary>
        public OleDbDataReader readMaterialDtls(String MaterialID)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMaterialDatabase WHERE fldMaterialID = @fldMaterialID", con);
            // AddWithValue infers the parameter type from the string.
            cmd.Parameters.AddWithValue("@fldMaterialID", MaterialID);
            // Left open for the caller to read and close.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }
        //Option 2 Read Specific Gravity
        public OleDbDataReader readSpecificGravity(String MaterialID)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Only two columns come back, so the caller reads fldSpecificGravity and
            // fldMaxResidenceTime by name or by index 0 and 1.
            OleDbCommand cmd = new OleDbCommand("SELECT fldSpecificGravity, fldMaxResidenceTime FROM tblMaterialDatabase WHERE fldMaterialID = @fldMaterialID", con);
            // The material is matched by its text ID, not by the integer key.
            cmd.Parameters.AddWithValue("@fldMaterialID", MaterialID);
            // An unknown material yields a reader with no rows.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Insert into tblMaterialDatabase
        public OleDbCommand InsertMaterialDtls(String MaterialID, String BaseResin, String Manufacturer, Double SpecificGravity, Double MinMeltTemp, Double MaxMeltTemp, Double AvgMeltTemp, Double MinMoldTemp, Double MaxMoldTemp, Double AvgMoldTemp, Double DryingTemp, Double DryingTimeMin, Double DryingTimeMax, Double MaxResidenceTime, String MinMeltTempUnit, String MaxMeltTempUnit, String AvgMeltTempUnit, String MinMoldTempUnit, String MaxMoldTempUnit, String AvgMoldTempUnit, String DryingTempUnit, String DryingTimeMinUnit, String DryingTimeMaxUnit, String MaxResidenceTimeUnit)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The key column fldMaterialIDPK is not listed, so the database assigns it;
            // GetMaterialID() can read the highest key after the caller executes the insert.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblMaterialDatabase(fldMaterialID,fldBaseResin,fldManufacturer,fldSpecificGravity,fldMinMeltTemp,fldMaxMeltTemp,fldAvgMeltTemp,fldMinMoldTemp,fldMaxMoldTemp,fldAvgMoldTemp,fldDryingTemp,fldDryingTimeMin,fldDryingTimeMax,fldMaxResidenceTime,fldMinMeltTempUnit,fldMaxMeltTempUnit,fldAvgMeltTempUnit,fldMinMoldTempUnit,fldMaxMoldTempUnit,fldAvgMoldTempUnit,fldDryingTempUnit,fldDryingTimeMinUnit,fldDryingTimeMaxUnit,fldMaxResidenceTimeUnit) VALUES(@fldMaterialID,@fldBaseResin,@fldManufacturer,@fldSpecificGravity,@fldMinMeltTemp,@fldMaxMeltTemp,@fldAvgMeltTemp,@fldMinMoldTemp,@fldMaxMoldTemp,@fldAvgMoldTemp,@fldDryingTemp,@fldDryingTimeMin,@fldDryingTimeMax,@fldMaxResidenceTime,@fldMinMeltTempUnit,@fldMaxMeltTempUnit,@fldAvgMeltTempUnit,@fldMinMoldTempUnit,@fldMaxMoldTempUnit,@fldAvgMoldTempUnit,@fldDryingTempUnit,@fldDryingTimeMinUnit,@fldDryingTimeMaxUnit,@fldMaxResidenceTimeUnit)", con);
            // Binding is by position, so the Add calls below follow the column list one for one;
            // inserting a column in the SQL needs a matching Add at the same place.
            cmd.Parameters.Add("@fldMaterialID", OleDbType.VarChar).Value = MaterialID;
            cmd.Parameters.Add("@fldBaseResin", OleDbType.VarChar).Value = BaseResin;
            cmd.Parameters.Add("@fldManufacturer", OleDbType.VarChar).Value = Manufacturer;
            // The ten property values from here down are sent as doubles.
            cmd.Parameters.Add("@fldSpecificGravity", OleDbType.Double).Value = SpecificGravity;
            cmd.Parameters.Add("@fldMinMeltTemp", OleDbType.Double).Value = MinMeltTemp;
            cmd.Parameters.Add("@fldMaxMeltTemp", OleDbType.Double).Value = MaxMeltTemp;
            cmd.Parameters.Add("@fldAvgMeltTemp", OleDbType.Double).Value = AvgMeltTemp;
            cmd.Parameters.Add("@fldMinMoldTemp", OleDbType.Double).Value = MinMoldTemp;
            cmd.Parameters.Add("@fldMaxMoldTemp", OleDbType.Double).Value = MaxMoldTemp;
            cmd.Parameters.Add("@fldAvgMoldTemp", OleDbType.Double).Value = AvgMoldTemp;
            cmd.Parameters.Add("@fldDryingTemp", OleDbType.Double).Value = DryingTemp;
            cmd.Parameters.Add("@fldDryingTimeMin", OleDbType.Double).Value = DryingTimeMin;
            cmd.Parameters.Add("@fldDryingTimeMax", OleDbType.Double).Value = DryingTimeMax;
            cmd.Parameters.Add("@fldMaxResidenceTime", OleDbType.Double).Value = MaxResidenceTime;
            // Each value from here on is the unit text for one property above, in the same order
            // as those properties.
            cmd.Parameters.Add("@fldMinMeltTempUnit", OleDbType.VarChar).Value = MinMeltTempUnit;
            cmd.Parameters.Add("@fldMaxMeltTempUnit", OleDbType.VarChar).Value = MaxMeltTempUnit;
            cmd.Parameters.Add("@fldAvgMeltTempUnit", OleDbType.VarChar).Value = AvgMeltTempUnit;
            cmd.Parameters.Add("@fldMinMoldTempUnit", OleDbType.VarChar).Value = MinMoldTempUnit;
            cmd.Parameters.Add("@fldMaxMoldTempUnit", OleDbType.VarChar).Value = MaxMoldTempUnit;
            cmd.Parameters.Add("@fldAvgMoldTempUnit", OleDbType.VarChar).Value = AvgMoldTempUnit;
            cmd.Parameters.Add("@fldDryingTempUnit", OleDbType.VarChar).Value = DryingTempUnit;
            cmd.Parameters.Add("@fldDryingTimeMinUnit", OleDbType.VarChar).Value = DryingTimeMinUnit;
            cmd.Parameters.Add("@fldDryingTimeMaxUnit", OleDbType.VarChar).Value = DryingTimeMaxUnit;
            cmd.Parameters.Add("@fldMaxResidenceTimeUnit", OleDbType.VarChar).Value = MaxResidenceTimeUnit;
            // Returned unexecuted; no duplicate check is made here, and FindDuplicate_Material
            // serves that purpose.
            return cmd;
        }

        //Delete tblMaterialDatabase
        public OleDbCommand deleteMaterialDtls(int MaterialIDPK)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Deletes by integer key, so at most the one material with that key is removed.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblMaterialDatabase WHERE fldMaterialIDPK = " + MaterialIDPK, con);
            // Returned for the caller to execute.
            return cmd;
        }

        //Update tblMaterialDatabase

        public OleDbCommand UpdateMaterialDtls(int MaterialIDPK, String MaterialID, String BaseResin, String Manufacturer, Double SpecificGravity, Double MinMeltTemp, Double MaxMeltTemp, Double AvgMeltTemp, Double MinMoldTemp, Double MaxMoldTemp, Double AvgMoldTemp, Double DryingTemp, Double DryingTimeMin, Double DryingTimeMax, Double MaxResidenceTime, String MinMeltTempUnit, String MaxMeltTempUnit, String AvgMeltTempUnit, String MinMoldTempUnit, String MaxMoldTempUnit, String AvgMoldTempUnit, String DryingTempUnit, String DryingTimeMinUnit, String DryingTimeMaxUnit, String MaxResidenceTimeUnit)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Rewrites every column of one material, located by its key in the WHERE clause.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblMaterialDatabase SET fldMaterialID=@fldMaterialID, fldBaseResin=@fldBaseResin, fldManufacturer=@fldManufacturer, fldSpecificGravity=@fldSpecificGravity, fldMinMeltTemp=@fldMinMeltTemp, fldMaxMeltTemp=@fldMaxMeltTemp, fldAvgMeltTemp=@fldAvgMeltTemp, fldMinMoldTemp=@fldMinMoldTemp, fldMaxMoldTemp=@fldMaxMoldTemp, fldAvgMoldTemp=@fldAvgMoldTemp, fldDryingTemp=@fldDryingTemp, fldDryingTimeMin=@fldDryingTimeMin,fldDryingTimeMax=@fldDryingTimeMax, fldMaxResidenceTime=@fldMaxResidenceTime, fldMinMeltTempUnit=@fldMinMeltTempUnit, fldMaxMeltTempUnit=@fldMaxMeltTempUnit, fldAvgMeltTempUnit=@fldAvgMeltTempUnit, fldMinMoldTempUnit=@fldMinMoldTempUnit, fldMaxMoldTempUnit=@fldMaxMoldTempUnit, fldAvgMoldTempUnit=@fldAvgMoldTempUnit, fldDryingTempUnit=@fldDryingTempUnit, fldDryingTimeMinUnit=@fldDryingTimeMinUnit,fldDryingTimeMaxUnit=@fldDryingTimeMaxUnit, fldMaxResidenceTimeUnit=@fldMaxResidenceTimeUnit WHERE fldMaterialIDPK = @fldMaterialIDPK", con);
            // Added in the order the placeholders appear in SET, because the provider binds by
            // position.
            cmd.Parameters.Add("@fldMaterialID", OleDbType.VarChar).Value = MaterialID;
            cmd.Parameters.Add("@fldBaseResin", OleDbType.VarChar).Value = BaseResin;
            cmd.Parameters.Add("@fldManufacturer", OleDbType.VarChar).Value = Manufacturer;
            cmd.Parameters.Add("@fldSpecificGravity", OleDbType.Double).Value = SpecificGravity;
            cmd.Parameters.Add("@fldMinMeltTemp", OleDbType.Double).Value = MinMeltTemp;
            cmd.Parameters.Add("@fldMaxMeltTemp", OleDbType.Double).Value = MaxMeltTemp;
            cmd.Parameters.Add("@fldAvgMeltTemp", OleDbType.Double).Value = AvgMeltTemp;
            cmd.Parameters.Add("@fldMinMoldTemp", OleDbType.Double).Value = MinMoldTemp;
            cmd.Parameters.Add("@fldMaxMoldTemp", OleDbType.Double).Value = MaxMoldTemp;
            cmd.Parameters.Add("@fldAvgMoldTemp", OleDbType.Double).Value = AvgMoldTemp;
            cmd.Parameters.Add("@fldDryingTemp", OleDbType.Double).Value = DryingTemp;
            cmd.Parameters.Add("@fldDryingTimeMin", OleDbType.Double).Value = DryingTimeMin;
            cmd.Parameters.Add("@fldDryingTimeMax", OleDbType.Double).Value = DryingTimeMax;
            cmd.Parameters.Add("@fldMaxResidenceTime", OleDbType.Double).Value = MaxResidenceTime;
            // Unit strings follow the numeric fields, in the same sequence as in SET.
            cmd.Parameters.Add("@fldMinMeltTempUnit", OleDbType.VarChar).Value = MinMeltTempUnit;
            cmd.Parameters.Add("@fldMaxMeltTempUnit", OleDbType.VarChar).Value = MaxMeltTempUnit;
            cmd.Parameters.Add("@fldAvgMeltTempUnit", OleDbType.VarChar).Value = AvgMeltTempUnit;
            cmd.Parameters.Add("@fldMinMoldTempUnit", OleDbType.VarChar).Value = MinMoldTempUnit;
            cmd.Parameters.Add("@fldMaxMoldTempUnit", OleDbType.VarChar).Value = MaxMoldTempUnit;
            cmd.Parameters.Add("@fldAvgMoldTempUnit", OleDbType.VarChar).Value = AvgMoldTempUnit;
            cmd.Parameters.Add("@fldDryingTempUnit", OleDbType.VarChar).Value = DryingTempUnit;
            cmd.Parameters.Add("@fldDryingTimeMinUnit", OleDbType.VarChar).Value = DryingTimeMinUnit;
            cmd.Parameters.Add("@fldDryingTimeMaxUnit", OleDbType.VarChar).Value = DryingTimeMaxUnit;
            cmd.Parameters.Add("@fldMaxResidenceTimeUnit", OleDbType.VarChar).Value = MaxResidenceTimeUnit;
            // The key is added last because its placeholder is last in the SQL; this Add overload
            // takes the int as the value and infers its type.
            cmd.Parameters.Add("@fldMaterialIDPK", MaterialIDPK);
            // Returned for the caller to execute.
            return cmd;
        }

        //Get Maximum ID
        public int GetMaterialID()
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // MAX over the key column gives the highest key in use, for example 7 when the keys
            // are 3 and 7.
            OleDbCommand cmd = new OleDbCommand("SELECT MAX(fldMaterialIDPK) FROM tblMaterialDatabase", con);
            // On an empty table MAX returns one row holding a database null, which ExecuteScalar
            // hands back as DBNull.Value.
            if (cmd.ExecuteScalar().Equals(System.DBNull.Value))
            {
                // An empty table reports 0.
                return 0;
            }
            else
                return Convert.ToInt32(cmd.ExecuteScalar());
        }
        //Get Material ID for specific Material
        public int GetMaterialID(String MaterialName)
        {
            //if the connection is closed open
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Finds the integer key for a material's text ID by exact match.
            OleDbCommand cmd = new OleDbCommand("SELECT fldMaterialIDPK FROM tblMaterialDatabase WHERE fldMaterialID=@fldMaterialID", con);
            // One string parameter fills the single placeholder.
            cmd.Parameters.Add("@fldMaterialID", OleDbType.VarChar).Value = MaterialName;
            // The reader is disposed on both return paths.
            using (readDtls = cmd.ExecuteReader())
            {
                // Without ORDER BY, if several rows share the ID the first one returned is used.
                if (readDtls.Read())
                {
                    // A found material gives its key; a missing one falls through to -1, a value
                    // that cannot be confused with 0 from GetMaterialID() on an empty table.
                    return Convert.ToInt32(readDtls["fldMaterialIDPK"]);
                }
                else
                    return -1;
            }
        }
        #endregion
    }
}
