/*
 * Copies and renumbers records for a mold transfer-out across many tables, using OleDb commands on
 * the shared connections conn and con. Machine and project rows are copied into template tables: a
 * machine is inserted only when its number is not already there. Material ids get suffixes until
 * they are unique. The Check_Max_* methods move every study or quality id at or above a starting
 * value up by 10, updating the dependent tables before the index row. The remaining methods read
 * maximum or first ids, or rewrite one id column per table. Every method opens its connection if
 * it is closed. Reader-returning methods also store the reader in the shared readDtls field.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        /// <summary>
        /// Resolves the machine from the process sheet id, then reads only the first row of its
        /// details; if there is no row, nothing is written.
        /// </summary>
        private void Transfer_Out_Machine(int pid)
        {
            // Opening only when the state is Closed lets several of these methods run one after
            // another on the same open connection without reopening it.
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            int Machineid = Get_Machine_id_from_Process_Sheet(pid);
            OleDbDataReader read_MachineDtls = readMachineDtls(Machineid);
            if (read_MachineDtls.Read())
            {
                // The duplicate check is by machine number alone, so a machine already in
                // tblMachineDatabase is left as it is and not overwritten with the newer values.
                if (check_Machine_in_template(Convert.ToString(read_MachineDtls["fldMachineNumber"])) == false)
                {
                    // OleDb binds parameters by position, not by name, so the Parameters.Add calls
                    // below must stay in the same order as the column list in VALUES. Inserting a
                    // column means inserting its Add call at the matching position.
                    OleDbCommand dbcmd = new OleDbCommand("INSERT INTO tblMachineDatabase(fldMachineNumber,fldMake,fldType,fldTonnage,fldScrewDiameter,fldShotSizeWt,fldIntensificationRatio,fldMaxPlasticInjectionPressure,fldMinAllowableMoldStackHt,fldMaxAllowableMoldStackHt,fldMaxMoldOpenDaylight,fldTiebarClearanceWidth,fldMaxMoldVerticalHeight,fldMaxMoldWidth,fldNumberOfCorePulls,fldMaxHydPress,fldTonnageUnit,fldScrewDiameterUnit,fldShotSizeWtUnit,fldMaxPlasticInjectionPressureUnit,fldMinAllowableMoldStackHtUnit,fldMaxAllowableMoldStackHtUnit,fldMaxMoldOpenDaylightUnit,fldTiebarClearanceWidthUnit,fldMaxMoldVerticalHeightUnit,fldMaxMoldWidthUnit,fldMaxHydPressUnit,fldMaxInjectionVelocity,fldMaxScrewRotationSpeed,fldMaxScrewRotationSpeedUnit) VALUES(@fldMachineNumber,@fldMake,@fldType,@fldTonnage,@fldScrewDiameter,@fldShotSizeWt,@fldIntensificationRatio,@fldMaxPlasticInjectionPressure,@fldMinAllowableMoldStackHt,@fldMaxAllowableMoldStackHt,@fldMaxMoldOpenDaylight,@fldTiebarClearanceWidth,@fldMaxMoldVerticalHeight,@fldMaxMoldWidth,@fldNumberOfCorePulls,@fldMaxHydPress,@fldTonnageUnit,@fldScrewDiameterUnit,@fldShotSizeWtUnit,@fldMaxPlasticInjectionPressureUnit,@fldMinAllowableMoldStackHtUnit,@fldMaxAllowableMoldStackHtUnit,@fldMaxMoldOpenDaylightUnit,@fldTiebarClearanceWidthUnit,@fldMaxMoldVerticalHeightUnit,@fldMaxMoldWidthUnit,@fldMaxHydPressUnit,@fldMaxInjectionVelocity,@fldMaxScrewRotationSpeed,@fldMaxScrewRotationSpeedUnit)", conn);
                    // Each value is copied straight from the reader column of the same name, so
                    // DBNull values pass through unchanged.
                    dbcmd.Parameters.Add("@fldMachineNumber", OleDbType.VarChar).Value = read_MachineDtls["fldMachineNumber"];
                    dbcmd.Parameters.Add("@fldMake", OleDbType.VarChar).Value = read_MachineDtls["fldMake"];
                    dbcmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = read_MachineDtls["fldType"];
                    // Numeric measurements are bound as Double, while their matching unit columns
                    // further down are bound as VarChar.
                    dbcmd.Parameters.Add("@fldTonnage", OleDbType.Double).Value = read_MachineDtls["fldTonnage"];
                    dbcmd.Parameters.Add("@fldScrewDiameter", OleDbType.Double).Value = read_MachineDtls["fldScrewDiameter"];
                    dbcmd.Parameters.Add("@fldShotSizeWt", OleDbType.Double).Value = read_MachineDtls["fldShotSizeWt"];
                    dbcmd.Parameters.Add("@fldIntensificationRatio", OleDbType.Double).Value = read_MachineDtls["fldIntensificationRatio"];
                    dbcmd.Parameters.Add("@fldMaxPlasticInjectionPressure", OleDbType.Double).Value = read_MachineDtls["fldMaxPlasticInjectionPressure"];
                    dbcmd.Parameters.Add("@fldMinAllowableMoldStackHt", OleDbType.Double).Value = read_MachineDtls["fldMinAllowableMoldStackHt"];
                    dbcmd.Parameters.Add("@fldMaxAllowableMoldStackHt", OleDbType.Double).Value = read_MachineDtls["fldMaxAllowableMoldStackHt"];
                    dbcmd.Parameters.Add("@fldMaxMoldOpenDaylight", OleDbType.Double).Value = read_MachineDtls["fldMaxMoldOpenDaylight"];
                    dbcmd.Parameters.Add("@fldTiebarClearanceWidth", OleDbType.Double).Value = read_MachineDtls["fldTiebarClearanceWidth"];
                    dbcmd.Parameters.Add("@fldMaxMoldVerticalHeight", OleDbType.Double).Value = read_MachineDtls["fldMaxMoldVerticalHeight"];
                    dbcmd.Parameters.Add("@fldMaxMoldWidth", OleDbType.Double).Value = read_MachineDtls["fldMaxMoldWidth"];
                    // The core-pull count is bound as Double, like the measurements around it.
                    dbcmd.Parameters.Add("@fldNumberOfCorePulls", OleDbType.Double).Value = read_MachineDtls["fldNumberOfCorePulls"];
                    dbcmd.Parameters.Add("@fldMaxHydPress", OleDbType.Double).Value = read_MachineDtls["fldMaxHydPress"];
                    dbcmd.Parameters.Add("@fldTonnageUnit", OleDbType.VarChar).Value = read_MachineDtls["fldTonnageUnit"];
                    dbcmd.Parameters.Add("@fldScrewDiameterUnit", OleDbType.VarChar).Value = read_MachineDtls["fldScrewDiameterUnit"];
                    dbcmd.Parameters.Add("@fldShotSizeWtUnit", OleDbType.VarChar).Value = read_MachineDtls["fldShotSizeWtUnit"];
                    dbcmd.Parameters.Add("@fldMaxPlasticInjectionPressureUnit", OleDbType.VarChar).Value = read_MachineDtls["fldMaxPlasticInjectionPressureUnit"];
                    dbcmd.Parameters.Add("@fldMinAllowableMoldStackHtUnit", OleDbType.VarChar).Value = read_MachineDtls["fldMinAllowableMoldStackHtUnit"];
                    dbcmd.Parameters.Add("@fldMaxAllowableMoldStackHtUnit", OleDbType.VarChar).Value = read_MachineDtls["fldMaxAllowableMoldStackHtUnit"];
                    dbcmd.Parameters.Add("@fldMaxMoldOpenDaylightUnit", OleDbType.VarChar).Value = read_MachineDtls["fldMaxMoldOpenDaylightUnit"];
                    dbcmd.Parameters.Add("@fldTiebarClearanceWidthUnit", OleDbType.VarChar).Value = read_MachineDtls["fldTiebarClearanceWidthUnit"];
                    dbcmd.Parameters.Add("@fldMaxMoldVerticalHeightUnit", OleDbType.VarChar).Value = read_MachineDtls["fldMaxMoldVerticalHeightUnit"];
                    dbcmd.Parameters.Add("@fldMaxMoldWidthUnit", OleDbType.VarChar).Value = read_MachineDtls["fldMaxMoldWidthUnit"];
                    dbcmd.Parameters.Add("@fldMaxHydPressUnit", OleDbType.VarChar).Value = read_MachineDtls["fldMaxHydPressUnit"];
                    // The injection velocity and screw speed come after the unit block, matching
                    // their position at the end of the column list.
                    dbcmd.Parameters.Add("@fldMaxInjectionVelocity", OleDbType.Double).Value = read_MachineDtls["fldMaxInjectionVelocity"];
                    dbcmd.Parameters.Add("@fldMaxScrewRotationSpeed", OleDbType.Double).Value = read_MachineDtls["fldMaxScrewRotationSpeed"];
                    dbcmd.Parameters.Add("@fldMaxScrewRotationSpeedUnit", OleDbType.VarChar).Value = read_MachineDtls["fldMaxScrewRotationSpeedUnit"];
                    dbcmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns true when at least one row in tblMachineDatabase has this exact machine number,
        /// and false otherwise. No row data is read; only HasRows is checked.
        /// </summary>
        private bool check_Machine_in_template(string Machine)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("select fldMachineNumber from tblMachineDatabase where fldMachineNumber = @fldMachineNumber", conn);
            dbcmd.Parameters.Add("@fldMachineNumber", OleDbType.VarChar).Value = Machine;
            OleDbDataReader dr = dbcmd.ExecuteReader();
            if (dr.HasRows)
            {
                return true; //machine is already present in the template
            }
            else
            {
                return false; //machine is not present in the template 
            }

        }

        /// <summary>
        /// Looks up the project behind the mold and inserts one tbl_Project_Details row for every
        /// row the project reader returns. Text fields go through Convert.ToString, so a DBNull
        /// value becomes an empty string.
        /// </summary>
        public void Transfer_Out_Project(int Moldid)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            int Projectid = Get_Project_PKid_From_Mold(Moldid);
            OleDbDataReader read_Project = Get_Project_Details(Projectid);
            while (read_Project.Read())
            {
                // A new command is built for each row, so parameters from one row never carry over
                // to the next.
                OleDbCommand dbcmd = new OleDbCommand("Insert into tbl_Project_Details (fld_Project_id,fld_Project_Name,fld_customer,fld_PM,fld_start_date,fld_additional_notes) values(fldprojectid,fldprojectname,fldcustomer,fldprojmanager,fldstart_date,fldAdditionalnotes);", conn);
                // AddWithValue infers the OleDb type from each value. The positional order of
                // these calls must follow the order of the insert's value list.
                dbcmd.Parameters.AddWithValue("@fldprojectid", Convert.ToString(read_Project["fld_Project_id"]));
                dbcmd.Parameters.AddWithValue("@fldprojectname", Convert.ToString(read_Project["fld_Project_Name"]));
                dbcmd.Parameters.AddWithValue("@fldcustomer", Convert.ToString(read_Project["fld_customer"]));
                dbcmd.Parameters.AddWithValue("@fldprojmanager", Convert.ToString(read_Project["fld_PM"]));
                // The start date is passed as the raw reader object rather than converted to a
                // string, so its type is inferred from the stored value.
                dbcmd.Parameters.AddWithValue("@fldstart_date", read_Project["fld_start_date"]);
                dbcmd.Parameters.AddWithValue("@fldAdditionalnotes", Convert.ToString(read_Project["fld_additional_notes"]));
                dbcmd.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Returns the highest fldMoldIDPK, or 0 when the table is empty, because MAX over no rows
        /// gives NULL and so DBNull. This method runs on con rather than conn.
        /// </summary>
        public int TransferOut_readMaxMoldIDPK()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select Max(fldMoldIDPK) from tblMoldDatabase", con);
            // The first scalar result is only used for the DBNull test; the returned number comes
            // from running the query a second time.
            if (dbcmd.ExecuteScalar().Equals(DBNull.Value))
            {
                return 0;
            }
            else
                return Convert.ToInt32(dbcmd.ExecuteScalar());
        }
        
        /// <summary>
        /// With no WHERE clause, ExecuteScalar returns the mold number from the first row the
        /// provider yields. An empty table gives null, which Convert.ToString turns into an empty
        /// string.
        /// </summary>
        public string TransferOut_readNewMoldnumber()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select fldMoldNumber from tblMoldDatabase", conn);
            return Convert.ToString(dbcmd.ExecuteScalar());
        }
        
        /// <summary>
        /// Takes a material id from tblMaterialDatabase and appends "_" plus the mold text until
        /// readMaterialDtls finds no match. It then renames the row to the new id and returns that
        /// id.
        /// </summary>
        public string Check_Material(string Mold)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select fldMaterialID from tblMaterialDatabase", conn);
            // ExecuteScalar without a WHERE clause gives the id in the first returned row.
            string newMaterialId = Convert.ToString(dbcmd.ExecuteScalar());
            // oldMaterialId keeps the id as first read, and the UPDATE uses it to find the row to
            // rename.
            string oldMaterialId = newMaterialId;
            OleDbDataReader readdata = readMaterialDtls(newMaterialId);
            // Each pass appends again. For example, with id "A1" and mold "M7", the loop tries
            // "A1_M7", then "A1_M7_M7", and so on, stopping at the first candidate whose reader
            // has no rows.
            while (readdata.HasRows)
            {
                newMaterialId = newMaterialId + "_" + Mold;
                readdata = readMaterialDtls(newMaterialId);
            }
            // The new id is bound before the old one because OleDb matches the SET placeholder and
            // then the WHERE placeholder by position. When the first id was already free, both are
            // equal and the update changes nothing.
            dbcmd = new OleDbCommand("update tblMaterialDatabase set fldMaterialID = @fldMaterialIDNew where fldMaterialID = @fldMaterialIDOld ;", conn);
            dbcmd.Parameters.Add("@fldMaterialIDNew", OleDbType.VarChar).Value = newMaterialId;
            dbcmd.Parameters.Add("@fldMaterialIDOld", OleDbType.VarChar).Value = oldMaterialId;
            dbcmd.ExecuteNonQuery();
            return newMaterialId;
        }

        /// <summary>
        /// Returns a reader over every mold number in tblMoldDatabase on con. The reader is also
        /// kept in readDtls, so the next reader method replaces that field.
        /// </summary>
        public OleDbDataReader TransferOut_readOldMoldNumber()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select fldMoldNumber from tblMoldDatabase", con);
            readDtls = dbcmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Moves every 6-step study id at or above the given value up by 10, in all dependent
        /// tables and then in tbl6StepProcessStudyIndex. This frees the given id and the ones above
        /// it, up to 10 of them.
        /// </summary>
        public void Check_Max_6_step_id_is_Present(int sixStepProcessStudyId_newwone)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            int sixstepprocessstudyID = 0;
            // Descending order matters. With ids 5, 12 and 15 and a start of 5, it moves 15 to 25,
            // then 12 to 22, then 5 to 15. Ascending order would move 5 to 15 while the old 15
            // still existed, and both rows would then be treated as 15.
            OleDbCommand dbcmd = new OleDbCommand("select fld6StepProcessStudyId from tbl6StepProcessStudyIndex where fld6StepProcessStudyId >= " + sixStepProcessStudyId_newwone + " order by fld6StepProcessStudyId desc", conn);
            OleDbDataReader read = dbcmd.ExecuteReader();
            while (read.Read())
            {
                sixstepprocessstudyID = Convert.ToInt32(read["fld6StepProcessStudyId"]);
                // Dependent tables are renumbered from the old id to old id + 10 before the index
                // row itself changes, so they always follow a value the index row held or is about
                // to hold.
                TransferOut_update6StepProcessStudyAttachements(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updateViscocityCurve(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updateCavityBalanceHeadertable(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updateCavityBalanceData(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updatePressureDropStudy(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updateProcessWindowHeader(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updatetProcessWindowData(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updateGateSealStudy(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updateCoolingTimeStudyHeader(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updateCoolingTimeStudyData(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                TransferOut_updateCoolingTimeStudyRowCount(sixstepprocessstudyID + 10, sixstepprocessstudyID);
                // The index update reuses dbcmd while the select reader is still open on the same
                // conn, and the ids are concatenated as integers into the SQL.
                dbcmd = new OleDbCommand("update tbl6StepProcessStudyIndex set fld6StepProcessStudyId = " + (sixstepprocessstudyID + 10) + " where fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
                dbcmd.ExecuteNonQuery();
            }
            // Closing conn at the end means the next method sees it Closed and opens it again.
            read.Close();
            conn.Close();
        }

        /// <summary>
        /// Same scheme as the 6-step method, for quality ids. Every quality id at or above the
        /// given value is shifted by 10 in descending order, with its dependent tables first and
        /// tblQualityIndex last.
        /// </summary>
        public void Check_Max_Quality_id_is_Present(int qualityId_newone)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            int qualityID = 0;
            OleDbCommand dbcmd = new OleDbCommand("select fldQualityID from tblQualityIndex where fldQualityID >= " + qualityId_newone + " order by fldQualityID desc", conn);
            OleDbDataReader read = dbcmd.ExecuteReader();
            while (read.Read())
            {
                // The same +10 offset is used for every dependent table, so a row keeps its link
                // to the quality index row. For example, id 8 becomes 18 everywhere.
                qualityID = Convert.ToInt32(read["fldQualityID"]);
                TransferOut_updateFullDimensionalVerification(qualityID + 10, qualityID);
                TransferOut_updateAttributeData(qualityID + 10, qualityID);
                TransferOut_updateAttributeInfo(qualityID + 10, qualityID);
                TransferOut_updateData(qualityID + 10, qualityID);
                TransferOut_updateStatisticalAnalysis(qualityID + 10, qualityID);
                TransferOut_updateSampleSizes(qualityID + 10, qualityID);
                TransferOut_updatePostMoldShrinkage(qualityID + 10, qualityID);
                dbcmd = new OleDbCommand("update tblQualityIndex set fldQualityID = " + (qualityID + 10) + " where fldQualityID = " + qualityID, conn);
                dbcmd.ExecuteNonQuery();
            }
            read.Close();
            conn.Close();
        }

        /// <summary>
        /// Returns the mold PK from the first row of tbl6StepProcessStudyIndex. An empty table
        /// makes ExecuteScalar return null, which Convert.ToInt32 turns into 0.
        /// </summary>
        public int TransferOut_readMoldIDPK6stepprocesstudyID()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select fldMoldIDPK from tbl6StepProcessStudyIndex", conn);
            return Convert.ToInt32(dbcmd.ExecuteScalar());
        }

        /// <summary>
        /// Returns the highest 6-step study id on con, or 0 when the table has no rows and MAX
        /// yields DBNull.
        /// </summary>
        public int TransferOut_readMax6stepprocesstudyID()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select Max(fld6StepProcessStudyId) from tbl6StepProcessStudyIndex", con);
            object maxId = dbcmd.ExecuteScalar();
            if (maxId == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(maxId);
        }

        /// <summary>
        /// Lists the study ids that belong to one mold. The reader is also stored in readDtls.
        /// </summary>
        public OleDbDataReader TransferOut_read6stepprocessstudyId_Template(int MoldIDPK_oldone)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select fld6StepProcessStudyId from tbl6StepProcessStudyIndex where fldMoldIDPK=@fldMoldIDPK", conn);
            dbcmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK_oldone;
            readDtls = dbcmd.ExecuteReader();
            return readDtls;
        }
        
        /// <summary>
        /// Moves one index row to a new study id and a new mold PK. The row is matched on both its
        /// old study id and its old mold PK, so a row whose pair does not match is left untouched.
        /// </summary>
        public void TransferOut_update6StepProcessStudyIndex(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID, int MoldIDPK_newone, int MoldIDPk)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            // The two SET values are parameters, while the WHERE values are concatenated integers,
            // so only the SET placeholders need to stay in order.
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tbl6StepProcessStudyIndex SET fld6StepProcessStudyId = @fld6StepProcessStudyId, fldMoldIDPK = @fldMoldIDPK WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID + " AND fldMoldIDPK = " + MoldIDPk, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK_newone;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Renames the study id in attachment rows. The new and old ids are both parameters: the
        /// new one is added first to match SET, and the old one second to match WHERE.
        /// </summary>
        public void TransferOut_update6StepProcessStudyAttachements(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tbl6StepProcessStudyAttachements SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = @fld6StepProcessStudyIdold", conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.Parameters.Add("@fld6StepProcessStudyIdold", OleDbType.Integer).Value = sixstepprocessstudyID;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Same two-parameter pattern for viscosity curve rows. Every row with the old study id
        /// gets the new one.
        /// </summary>
        public void TransferOut_updateViscocityCurve(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblViscocityCurve SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = @fld6StepProcessStudyIdold", conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.Parameters.Add("@fld6StepProcessStudyIdold", OleDbType.Integer).Value = sixstepprocessstudyID;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Only the new id is a parameter here. The old id is written into the WHERE text, so a
        /// single Add call is enough.
        /// </summary>
        public void TransferOut_updateCavityBalanceHeadertable(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblCavityBalanceHeader SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Moves every cavity balance data row from the old study id to the new one.
        /// </summary>
        public void TransferOut_updateCavityBalanceData(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblCavityBalanceData SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Moves pressure drop study rows to the new study id in the same way.
        /// </summary>
        public void TransferOut_updatePressureDropStudy(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblPressureDropStudy SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Moves process window header rows. Any number of rows, including none, may match the old
        /// id.
        /// </summary>
        public void TransferOut_updateProcessWindowHeader(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblProcessWindowHeader SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Moves process window data rows to the new study id.
        /// </summary>
        public void TransferOut_updatetProcessWindowData(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblProcessWindowData SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Moves gate seal study rows to the new study id.
        /// </summary>
        public void TransferOut_updateGateSealStudy(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblGateSealStudy SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Moves cooling time header rows to the new study id.
        /// </summary>
        public void TransferOut_updateCoolingTimeStudyHeader(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblCoolingTimeStudyHeader SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves cooling time data rows to the new study id.
        /// </summary>
        public void TransferOut_updateCoolingTimeStudyData(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblCoolingTimeStudyData SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves cooling time row count entries, the last dependent table that the 6-step
        /// renumbering updates before the index row.
        /// </summary>
        public void TransferOut_updateCoolingTimeStudyRowCount(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblCoolingTimeStudyRowCount SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID, conn);
            dbcmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = sixstepprocesssstudyID_newone;
            dbcmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the highest fldTableIDPK in tblAuxillaryDiagramData on con, or 0 for an empty
        /// table.
        /// </summary>
        public int TransferOut_readMaxAuxillaryDiagramData()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select Max(fldTableIDPK) from tblAuxillaryDiagramData", con);
            object maxId = dbcmd.ExecuteScalar();
            if (maxId == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(maxId);
        }

        /// <summary>
        /// Returns the mold PK of the first auxiliary diagram row, or 0 when the table is empty and
        /// ExecuteScalar gives null.
        /// </summary>
        public int TransferOut_readEQMoldIDPKauxliaryDiagramData()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select fldMoldIDPK from tblAuxillaryDiagramData", conn);
            return Convert.ToInt32(dbcmd.ExecuteScalar());
        }

        /// <summary>
        /// Lists the table PKs of one mold's auxiliary diagram rows. The reader is also stored in
        /// readDtls.
        /// </summary>
        public OleDbDataReader TransferOut_readTableIDPK(int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("Select fldTableIDPK from tblAuxillaryDiagramData where fldMoldIDPK=@fldMoldIDPK", conn);
            dbcmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK;
            readDtls = dbcmd.ExecuteReader();
            return readDtls;
        }
        
        /// <summary>
        /// Moves one auxiliary diagram row to a new table PK and a new mold PK, matched on both old
        /// values together, like the 6-step index update.
        /// </summary>
        public void TransferOut_updateAuxillaryDiagramData(int tableIDPK_newone, int tableIDPK, int MoldIDPK_newone, int MoldIDPk)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblAuxillaryDiagramData SET fldTableIDPK = @fldTableIDPK, fldMoldIDPK = @fldMoldIDPK WHERE fldTableIDPK = " + tableIDPK + " AND fldMoldIDPK = " + MoldIDPk, conn);
            dbcmd.Parameters.Add("@fldTableIDPK", OleDbType.Integer).Value = tableIDPK_newone;
            dbcmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK_newone;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Moves every cavity layout row of the old mold PK to the new one.
        /// </summary>
        public void TransferOut_updateCavityLayout(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblCavityLayout SET fldMoldIDPK = @fldMoldIDPK WHERE fldMoldIDPK = " + MoldIDPK, conn);
            dbcmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK_newone;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Moves every water line row of the old mold PK to the new one.
        /// </summary>
        public void TransferOut_updateMoldTempMapWaterLine(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblMoldTempMapWaterLine SET fldMoldIDPK = @fldMoldIDPK WHERE fldMoldIDPK = " + MoldIDPK, conn);
            dbcmd.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = MoldIDPK_newone;
            dbcmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// This table keys on fldMoldID rather than fldMoldIDPK, but it is given the same mold PK
        /// values.
        /// </summary>
        public void TransferOut_updateMoldSetupOperatorIQ(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblMoldSetupOperatorIQ SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK, conn);
            dbcmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            dbcmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Moves attachment rows from the old mold id to the new one, also using the fldMoldID
        /// column.
        /// </summary>
        public void TransferOut_updateOtherRelatedAttachmentsIQ(int MoldIDPK_newone, int MoldIDPK)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand dbcmd = new OleDbCommand("UPDATE tblOtherRelatedAttachmentsIQ SET fldMoldID = @fldMoldID WHERE fldMoldID = " + MoldIDPK, conn);
            dbcmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldIDPK_newone;
            dbcmd.ExecuteNonQuery();
        }
	}
}
