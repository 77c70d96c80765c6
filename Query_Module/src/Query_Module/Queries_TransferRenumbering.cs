/*
 * Renumbers keys in study and quality tables and copies study tables row by row, reading through
 * conn and writing through commands built without conn once con has been opened.
 * Check_Project_Exists appends a mold suffix to the project id and name until a uniqueness check
 * stops it. The Check_Max_* methods shift every study or quality id at or above a given value up
 * by 10, moving the child tables before the index row. The TransferOut_update* helpers each move
 * one child table from an old study id to a new one, and the TransferIn_* methods insert every
 * source row with its study id unchanged. Most methods open conn only when it is closed and leave
 * it open, while a few close conn or con at the end, so callers must not assume either
 * connection's state.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// The function Checks whether project exists or is unique
        /// </summary>
        public void Check_Project_Exists(string Mold)
        {
            // Opens the shared connection only when it is closed, and this method leaves it open
            // on return, so later calls in this class can reuse it.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
         
            // ExecuteScalar returns the first column of the first row, so when several projects
            // exist, only the id of the first row returned is renamed.
            DbCommand cmd = Get_Command("Select fld_Project_id from tbl_Project_Details", conn);

                string fld_Project_Id = Convert.ToString(cmd.ExecuteScalar());
                // The original id is kept separately because the update below finds the rows to
                // change by matching on it.
                string MyProject_id = fld_Project_Id;
                // Adds one suffix per round while is_Project_ID_Unique returns true and stops at
                // the first false, e.g. id P1 with Mold M2 becomes P1_M2, then P1_M2_M2 if the
                // check still returns true.
                while (is_Project_ID_Unique(MyProject_id) == true)
                {
                    MyProject_id = MyProject_id + "_" + Mold;
                }           
                // Rewrites every row that still holds the old id; both values are bound as
                // parameters, so text in the id or the mold needs no quoting.
                cmd = Get_Command("update tbl_Project_Details set fld_Project_id= @fld_Project_id where fld_Project_id= @old_fld_Project_id ;", conn);
                Set_Parameter(cmd, "@fld_Project_id", MyProject_id);
                Set_Parameter(cmd, "@old_fld_Project_id", fld_Project_Id);
                    cmd.ExecuteNonQuery();
                

                //********************************Editing Project Name******************************************************

                cmd = Get_Command("Select fld_Project_Name from tbl_Project_Details", conn);

                // The name is read separately from the id and matched on its own old value below,
                // so the id change above does not affect which rows are renamed.
                string fld_Project_Name = Convert.ToString(cmd.ExecuteScalar());
                string MyProject_Name = fld_Project_Name;
                // Same suffix rule as the id loop: one "_" plus Mold is appended per round while
                // is_Project_Name_Unique returns true.
                while (is_Project_Name_Unique(MyProject_Name) == true)
                {
                    MyProject_Name = MyProject_Name + "_" + Mold;
                }           
                // Renames all rows that carry the old name, binding the new and old names as
                // parameters in the same way as the id update.
                cmd = Get_Command("update tbl_Project_Details set fld_Project_Name =@fld_Project_Name where fld_Project_Name =@old_fld_Project_Name;", conn);
                Set_Parameter(cmd, "@fld_Project_Name", MyProject_Name);
                Set_Parameter(cmd, "@old_fld_Project_Name", fld_Project_Name);
                    cmd.ExecuteNonQuery();
                
        }

        /// <summary>
        /// The below function transfers in mold part details from source Project
        /// </summary>
        public void Transfer_In_Mold_Parts()
        {
            // Opens conn if it is closed, because the source rows are read through it.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            //******************Transferring characterized Mold_Parts************************
            DbCommand cmd = Get_Command("Select * from tbl_Mold_Parts", conn);
                // Reads every mold part with no filter, so each part on this connection is passed
                // to Insert_Mold_Parts once, in reader order.
                DbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Insert_Mold_Parts(Convert.ToString(reader["fld_Part_Desc"]),

                        Convert.ToString(reader["fld_Part_Num"]),
                         Convert.ToDouble(reader["fld_Num_of_Cavities"]),
                        Convert.ToString(reader["fld_Start_Cavity_Num"]),
                        Convert.ToDouble(reader["fld_Part_Weight"]),
                        Convert.ToDouble(reader["fld_Runner_Weight"]),
                        Convert.ToInt32(reader["fld_Num_of_Runner"]),
                        Convert.ToInt32(reader["fld_Part_Weight_UM"]),
                        Convert.ToInt32(reader["fld_Runner_Weight_UM"]),
                        Convert.ToDouble(reader["fld_Part_Projected_Area"]),
                        Convert.ToDouble(reader["fld_Runner_Projected_Area"]),

                        Convert.ToInt32(reader["fld_Part_Projected_Area_Unit"]),
                    Convert.ToInt32(reader["fld_Runner_Projected_Area_Unit"]), Convert.ToString(reader["MoldId"]));

                }
                // The reader is closed before any connection is closed.
                reader.Close();
                // This closes con, not conn, so conn stays open after the copy.
                con.Close();
            
        }

        /// <summary>
        /// The function Checks Whether the Maximujm 6_step_id is Present
        /// </summary>
        public void Check_Max_6_step_id_is_Present(int sixStepProcessStudyId_newwone)
        {
            // Opens conn if needed; both the reader and the per-row updates below use this
            // connection.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Holds the id of the row being moved and is overwritten on each read.
            int sixStepProcessStudyId = 0;
            // Selects every study id at or above the incoming id, highest first, so that a +10
            // shift never collides with an id that has not moved yet. Shifting clears the block
            // from the incoming id to the incoming id plus 9: with ids 5, 12 and 15 and an
            // incoming 10, 15 becomes 25 and 12 becomes 22, while 5 stays where it is.
            DbCommand cmd = Get_Command("select fld6StepProcessStudyId from tbl6StepProcessStudyIndex where fld6StepProcessStudyId >= " + sixStepProcessStudyId_newwone.ToString() + " order by fld6StepProcessStudyId desc", conn);
                DbDataReader readerStudy = cmd.ExecuteReader();
                while (readerStudy.Read())
                {
                    // Rows are read from the highest id down, so the id + 10 of one row never
                    // lands on a value another row still holds.
                    sixStepProcessStudyId = Convert.ToInt32(readerStudy["fld6StepProcessStudyId"]);
                    // The child tables are moved to the new id before the index row, each one
                    // matched on the old id, so every child row stays linked to its study.
                    TransferOut_update6StepProcessStudyAttachements(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updateViscocityCurve(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updateCavityBalanceHeadertable(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updateCavityBalanceData(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updatePressureDropStudy(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updateProcessWindowHeader(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updatetProcessWindowData(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updateGateSealStudy(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updatetblHotrunnerGatesealstudy(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updateCoolingTimeStudyHeader(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updateCoolingTimeStudyData(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    TransferOut_updateCoolingTimeStudyRowCount(sixStepProcessStudyId + 10, sixStepProcessStudyId);
                    // The index row is renumbered last, using the same +10 step; its integer ids
                    // are written into the SQL text directly.
                    cmd = Get_Command("update tbl6StepProcessStudyIndex set fld6StepProcessStudyId = " + (sixStepProcessStudyId + 10).ToString() + " where fld6StepProcessStudyId = " + sixStepProcessStudyId.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                // The reader is closed after all rows have been shifted.
                readerStudy.Close();
                // Closes conn, so the next method that needs it reopens it through its own state
                // check.
                conn.Close();         
        }

        /// <summary>
        /// The function Checks Whether the Maximujm Quality_id is Present
        /// </summary>
        public void Check_Max_Quality_id_is_Present(int qualityId_newone)
        {
            // Opens conn if needed for both the reader and the updates below.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
                int quality_id = 0;
                // Reads quality ids at or above the incoming id, highest first, so that each +10
                // move lands above every id not yet moved. With ids 8 and 11 and an incoming 10,
                // only 11 moves, to 21, which leaves 10 to 19 free.
                DbCommand cmd = Get_Command("select fldQualityID from tblQualityIndex where fldQualityID >= " + qualityId_newone.ToString() + " order by fldQualityID desc", conn);
                DbDataReader readerquality = cmd.ExecuteReader();
                while (readerquality.Read())
                {
                    quality_id = Convert.ToInt32(readerquality["fldQualityID"]);
                    // Quality child tables are moved from the old id to old id plus 10 before the
                    // index row, so no child row is left pointing at an id that is no longer in
                    // use.
                    TransferOut_updateFullDimensionalVerification(quality_id + 10, quality_id);
                    TransferOut_updateAttributeData(quality_id + 10, quality_id);
                    TransferOut_updateAttributeInfo(quality_id + 10, quality_id);
                    TransferOut_updateData(quality_id + 10, quality_id);
                    TransferOut_updateStatisticalAnalysis(quality_id + 10, quality_id);
                    TransferOut_updateSampleSizes(quality_id + 10, quality_id);
                    TransferOut_updatePostMoldShrinkage(quality_id + 10, quality_id);
                    // The index row is renumbered after its children, with both ids written into
                    // the statement as integer literals.
                    cmd = Get_Command("update tblQualityIndex set fldQualityID = " + (quality_id + 10).ToString() + " where fldQualityID = " + quality_id.ToString(), conn);
                    cmd.ExecuteNonQuery();
                }
                // Closes the reader, then conn, so conn is closed when this method returns.
                readerquality.Close();
                conn.Close();
        }

        /// <summary>
        /// The function Reads The FldMoldIDPk of Out going
        /// </summary>
        /// <returns></returns>
        public int TransferOut_readMoldIDPK6stepprocesstudyID()
        {
            // Opens conn if it is closed and leaves it open afterwards.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
         
            // Reads the mold key of the first row only, whatever the number of studies in the
            // table.
            DbCommand cmd = Get_Command("Select fldMoldIDPK from tbl6StepProcessStudyIndex", conn);
                // With an empty table the scalar is null and Convert.ToInt32 returns 0, so 0 also
                // stands for no rows.
                int MoldIDPK = Convert.ToInt32(cmd.ExecuteScalar());
                return MoldIDPK;
            
        }

        /// <summary>
        /// The function Reads maax 6 step procees studyid of out going
        /// </summary>
        public int TransferOut_readMax6stepprocesstudyID()
        {
            // Unlike most methods here, this one checks con and builds its command without passing
            // conn.
            if (con.State == System.Data.ConnectionState.Closed) con.Open();
            // MAX over the whole index table gives the highest study id there.
            DbCommand cmd = Get_Command("Select Max(fld6StepProcessStudyId) from tbl6StepProcessStudyIndex");
                Object maxStudyId = cmd.ExecuteScalar();
                // MAX over an empty table yields NULL, which arrives as DBNull, so 0 is returned
                // when there are no studies; any other value is converted to int.
                if (maxStudyId == DBNull.Value) 
                return 0;
                else 
                return Convert.ToInt32(maxStudyId);
        }

        /// <summary>
        /// The Function Returns datarader const containing sixsteid of outgoing
        /// </summary>
        public DbDataReader TransferOut_read6stepprocessstudyId_Template(int MoldIDPK_oldone)
        {
            // Opens conn if needed; it must stay open while the returned reader is in use.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Selects the study ids that belong to one mold key, with the key bound as an Int32
            // parameter.
            DbCommand cmd = Get_Command("Select fld6StepProcessStudyId from tbl6StepProcessStudyIndex where fldMoldIDPK=@fldMoldIDPK", conn);
                Set_Parameter(cmd, "@fldMoldIDPK", MoldIDPK_oldone, System.Data.DbType.Int32);
                // The reader is returned still open on conn, so the caller owns it and must close
                // it after reading.
                DbDataReader reader = cmd.ExecuteReader();
                return reader;
        }

        /// <summary>
        /// The below function updates 6step process Study Index with newid for the old id
        /// </summary>
        public void TransferOut_update6StepProcessStudyIndex(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID, int MoldIDPK_newone, int MoldIDPk)
        {
            // Opens conn if needed and leaves it open after the update.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // A row is matched on both its old study id and its old mold key, which are written
            // into the SQL as integer literals, and both columns are set in one statement, e.g.
            // study 3 of mold 7 becomes study 13 of mold 9.
            DbCommand cmd = Get_Command("UPDATE tbl6StepProcessStudyIndex SET fld6StepProcessStudyId = @fld6StepProcessStudyId, fldMoldIDPK = @fldMoldIDPK WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString() + " AND fldMoldIDPK = " + MoldIDPk.ToString(), conn);
                // The new study id and the new mold key are bound as Int32 parameters.
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                Set_Parameter(cmd, "@fldMoldIDPK", MoldIDPK_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates 6stepProcessStudyAttachements with for      
        /// </summary>
        public void TransferOut_update6StepProcessStudyAttachements(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if it is closed; the connection stays open afterwards.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Moves every attachment row of the old study to the new id; both ids are parameters
            // here, and matching no rows is not an error.
            DbCommand cmd = Get_Command("UPDATE tbl6StepProcessStudyAttachements SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = @fld6StepProcessStudyIdold", conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                Set_Parameter(cmd, "@fld6StepProcessStudyIdold", sixstepprocessstudyID, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();           
        }

        /// <summary>
        /// The below function transfers out or updates Viscocity Curve with for sixstep process study index      
        /// </summary>
        public void TransferOut_updateViscocityCurve(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if needed, as every update helper does.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Every viscosity curve row with the old study id gets the new id, and rows of other
            // studies are left as they are.
            DbCommand cmd = Get_Command("UPDATE tblViscocityCurve SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = @fld6StepProcessStudyIdold", conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                Set_Parameter(cmd, "@fld6StepProcessStudyIdold", sixstepprocessstudyID, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates updateCavityBalanceHeader with for      
        /// </summary>
        public void TransferOut_updateCavityBalanceHeadertable(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if needed; the update helpers never close it themselves.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // From here on, only the new id is a parameter, and the old id is written into the SQL
            // text as an integer literal.
            DbCommand cmd = Get_Command("UPDATE tblCavityBalanceHeader SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates CavityBalanceData with for              
        /// </summary>
        public void TransferOut_updateCavityBalanceData(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if needed before the update runs.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
          
            // Moves all cavity balance data rows of the old study id, whatever their cavity or
            // column numbers.
            DbCommand cmd = Get_Command("UPDATE tblCavityBalanceData SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates PressureDropStudy with  for        
        /// </summary>
        public void TransferOut_updatePressureDropStudy(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if needed before the update runs.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Moves every pressure drop row of the old study to the new id.
            DbCommand cmd = Get_Command("UPDATE tblPressureDropStudy SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates ProcessWindowHeader with      
        /// </summary>
        public void TransferOut_updateProcessWindowHeader(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if needed before the update runs.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            
            // Moves the process window column headers of the old study to the new id.
            DbCommand cmd = Get_Command("UPDATE tblProcessWindowHeader SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates ProcessWindowData with      
        /// </summary>
        public void TransferOut_updatetProcessWindowData(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if needed before the update runs.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Moves every process window data row of the old study, matching on the study id only.
            DbCommand cmd = Get_Command("UPDATE tblProcessWindowData SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates GateSealStudy      
        /// </summary>
        public void TransferOut_updateGateSealStudy(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if needed before the update runs.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            
            // Moves all gate seal study rows of the old study to the new id.
            DbCommand cmd = Get_Command("UPDATE tblGateSealStudy SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates Hotrunnerseatstudy      
        /// </summary>
        public void TransferOut_updatetblHotrunnerGatesealstudy(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if needed before the update runs.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Moves the hot runner gate seal rows of the old study to the new id.
            DbCommand cmd = Get_Command("UPDATE tblHotrunnerGatesealstudy SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates CoolingTimeStudyHeader with      
        /// </summary>
        public void TransferOut_updateCoolingTimeStudyHeader(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            // Opens conn if needed before the update runs.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            
            // Moves the cooling time header rows of the old study to the new id.
            DbCommand cmd = Get_Command("UPDATE tblCoolingTimeStudyHeader SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
            
        }

        /// <summary>
        /// The below function transfers out or updates CoolingTimeStudyData with     
        /// </summary>
        public void TransferOut_updateCoolingTimeStudyData(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            
            // Moves the cooling time data rows; the header and row-count tables are moved by the
            // neighbouring helpers.
            DbCommand cmd = Get_Command("UPDATE tblCoolingTimeStudyData SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
           
        }

        /// <summary>
        /// The below function transfers out or updates CoolingTimeStudyRowCount with fo      
        /// </summary>
        public void TransferOut_updateCoolingTimeStudyRowCount(int sixstepprocesssstudyID_newone, int sixstepprocessstudyID)
        {
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Moves the cooling time row-count entries of the old study, and is the last child
            // table that the renumbering loop touches.
            DbCommand cmd = Get_Command("UPDATE tblCoolingTimeStudyRowCount SET fld6StepProcessStudyId = @fld6StepProcessStudyId WHERE fld6StepProcessStudyId = " + sixstepprocessstudyID.ToString(), conn);
                Set_Parameter(cmd, "@fld6StepProcessStudyId", sixstepprocesssstudyID_newone, System.Data.DbType.Int32);
                cmd.ExecuteNonQuery();
           
        }

        /// <summary>
        ///  The below function transfers in 6StepprocessStudyindex
        /// </summary>
        public void TransferIn_6StepprocessStudyindex()
        {
            // The source rows are read through conn, which is opened here if it is closed.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Copies the whole index table with no filter, so every study on the source side is
            // inserted.
            DbCommand cmd = Get_Command("Select * from tbl6StepProcessStudyIndex", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // con is opened before the first insert and stays open for the whole loop.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // A new insert command is built for each row, and the study id and mold key
                    // are copied exactly as read, with no renumbering at this step.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tbl6StepProcessStudyIndex(fld6StepProcessStudyId,fldMoldIDPK,fldSessionDate,fldSessionName,fld_Modified_Date) VALUES(@fld6StepProcessStudyId,@fldMoldIDPK,@fldSessionDate,@fldSessionName,@fld_Modified_Date)");

                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldMoldIDPK", reader["fldMoldIDPK"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldSessionDate", reader["fldSessionDate"], System.Data.DbType.Date);
                    Set_Parameter(ins_cmd, "@fldSessionName", reader["fldSessionName"], System.Data.DbType.String);
                    // fld_Modified_Date is filled from fldSessionDate, so both dates in the
                    // inserted row are equal.
                    Set_Parameter(ins_cmd, "@fld_Modified_Date", reader["fldSessionDate"], System.Data.DbType.Date);

                    ins_cmd.ExecuteNonQuery();
                }
                // con is closed before the reader on conn, and conn itself stays open.
                con.Close();
                reader.Close();

            
        }

        /// <summary>
        ///  The below function transfers in 6StepprocessStudyAttachments
        /// </summary>
        public void TransferIn_6StepprocessStudyAttachments()
        {
            // Opens conn if needed for reading the attachment rows.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Reads every attachment row, whatever study it belongs to.
            DbCommand cmd = Get_Command("Select * from tbl6StepProcessStudyAttachements", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // Each attachment keeps its study id, date, file name and description as read.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tbl6StepProcessStudyAttachements(fld6StepProcessStudyId,fldDate,fldFileName,fldDescription) VALUES(@fld6StepProcessStudyId,@fldDate,@fldFileName,@fldDescription)");

                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldDate", reader["fldDate"], System.Data.DbType.Date);
                    Set_Parameter(ins_cmd, "@fldFileName", reader["fldFileName"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldDescription", reader["fldDescription"], System.Data.DbType.String);
                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader on conn.
                con.Close();
                reader.Close();
            
        }

        /// <summary>
        ///  The below function transfers in ViscocityCurve
        /// </summary>
        public void TransferIn_ViscocityCurve()
        {
            // Opens conn if needed for reading.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            
            // Reads every viscosity curve row of all studies.
            DbCommand cmd = Get_Command("Select * from tblViscocityCurve", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // Copies the curve values as read; the speed units go in as a string and the
                    // measured values as doubles.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tblViscocityCurve(fld6StepProcessStudyId,fldComments,fldInjectinSpeed,fldFillTime,fldHydraulicPressure,fldViscocity,fldShearRate,fldInjectionSpeedUnits,fldIntensificationRatio) VALUES(@fld6StepProcessStudyId,@fldComments,@fldInjectinSpeed,@fldFillTime,@fldHydraulicPressure,@fldViscocity,@fldShearRate,@fldInjectionSpeedUnits,@fldIntensificationRatio)");
                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldComments", reader["fldComments"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldInjectinSpeed", reader["fldInjectinSpeed"], System.Data.DbType.Double);
                    Set_Parameter(ins_cmd, "@fldFillTime", reader["fldFillTime"], System.Data.DbType.Double);
                    Set_Parameter(ins_cmd, "@fldHydraulicPressure", reader["fldHydraulicPressure"], System.Data.DbType.Double);
                    Set_Parameter(ins_cmd, "@fldViscocity", reader["fldViscocity"], System.Data.DbType.Double);
                    Set_Parameter(ins_cmd, "@fldShearRate", reader["fldShearRate"], System.Data.DbType.Double);
                    Set_Parameter(ins_cmd, "@fldInjectionSpeedUnits", reader["fldInjectionSpeedUnits"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldIntensificationRatio", reader["fldIntensificationRatio"], System.Data.DbType.Double);

                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader on conn.
                con.Close();
                reader.Close();
           
        }

        /// <summary>
        ///  The below function transfers in CavityBalanceHeader
        /// </summary>
        public void TransferIn_CavityBalanceHeader()
        {
            // Opens conn if needed for reading.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Reads all cavity balance column headers.
            DbCommand cmd = Get_Command("Select * from tblCavityBalanceHeader", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // Each header keeps its study id, header text and column index, so the data
                    // rows copied later still refer to the same columns.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tblCavityBalanceHeader(fld6StepProcessStudyId,fldColHeader,fldColIndex) VALUES(@fld6StepProcessStudyId,@fldColHeader,@fldColIndex)");
                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldColHeader", reader["fldColHeader"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldColIndex", reader["fldColIndex"], System.Data.DbType.Int32);
                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader on conn.
                con.Close();
                reader.Close();
            
        }

        /// <summary>
        ///  The below function transfers in CavityBalanceData
        /// </summary>
        public void TransferIn_CavityBalanceData()
        {
            // Opens conn if needed for reading.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            
            // Reads every cavity balance cell of all studies.
            DbCommand cmd = Get_Command("Select * from tblCavityBalanceData", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // Each cell is copied with its cavity number and column number, so its
                    // position in the grid stays the same.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tblCavityBalanceData(fld6StepProcessStudyId,fldCavityNo,fldColNo,fldColValue,fldComments) VALUES(@fld6StepProcessStudyId,@fldCavityNo,@fldColNo,@fldColValue,@fldComments)");
                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldCavityNo", reader["fldCavityNo"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldColNo", reader["fldColNo"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldColValue", reader["fldColValue"], System.Data.DbType.Double);
                    Set_Parameter(ins_cmd, "@fldComments", reader["fldComments"], System.Data.DbType.String);
                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader on conn.
                con.Close();
                reader.Close();
            
        }

        /// <summary>
        ///  The below function transfers in PressureDropStudy
        /// </summary>
        public void TransferIn_PressureDropStudy()
        {
            // Opens conn if needed for reading.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Reads every pressure drop row.
            DbCommand cmd = Get_Command("Select * from tblPressureDropStudy", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // Nozzle length, orifice diameter, flow area and the pressure unit are bound
                    // as strings, while the two pressures are bound as Int32.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tblPressureDropStudy(fld6StepProcessStudyId,fldNozzleLength,fldOrificeDiameter,fldMaxPressureAvailable,fldMaxPressureAvailableUnit,fldFlowArea,fldPeakPressure,fldComments) VALUES(@fld6StepProcessStudyId,@fldNozzleLength,@fldOrificeDiameter,@fldMaxPressureAvailable,@fldMaxPressureAvailableUnit,@fldFlowArea,@fldPeakPressure,@fldComments)");
                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldNozzleLength", reader["fldNozzleLength"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldOrificeDiameter", reader["fldOrificeDiameter"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldMaxPressureAvailable", reader["fldMaxPressureAvailable"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldMaxPressureAvailableUnit", reader["fldMaxPressureAvailableUnit"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldFlowArea", reader["fldFlowArea"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldPeakPressure", reader["fldPeakPressure"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldComments", reader["fldComments"], System.Data.DbType.String);
                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader on conn.
                con.Close();
                reader.Close();
           
        }

        /// <summary>
        ///  The below function transfers in ProcessWindowHeader
        /// </summary>
        public void TransferIn_ProcessWindowHeader()
        {
            // Opens conn if needed for reading.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
           
            // Reads all process window column headers.
            DbCommand cmd = Get_Command("Select * from tblProcessWindowHeader", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // Copies the column index and header text with the study id, in the same way
                    // as the cavity balance headers.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tblProcessWindowHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)");
                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldColIndex", reader["fldColIndex"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldColHeader", reader["fldColHeader"], System.Data.DbType.String);
                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader on conn.
                con.Close();
                reader.Close();
            
        }

        /// <summary>
        ///  The below function transfers in ProcessWindowData
        /// </summary>
        public void TransferIn_ProcessWindowData()
        {
            // Opens conn if needed for reading.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            
            // Reads every process window experiment row.
            DbCommand cmd = Get_Command("Select * from tblProcessWindowData", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // The experiment number and the three column values are bound as Int32, and
                    // the comment as a string.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tblProcessWindowData(fld6StepProcessStudyId,fldExpNumber,fldCol1Value,fldCol2Value,fldCol3Value,fldComments) VALUES(@fld6StepProcessStudyId,@fldExpNumber,@fldCol1Value,@fldCol2Value,@fldCol3Value,@fldComments)");
                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldExpNumber", reader["fldExpNumber"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldCol1Value", reader["fldCol1Value"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldCol2Value", reader["fldCol2Value"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldCol3Value", reader["fldCol3Value"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldComments", reader["fldComments"], System.Data.DbType.String);
                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader on conn.
                con.Close();
                reader.Close();
           
        }

        /// <summary>
        ///  The below function transfers in GateSealStudy
        /// </summary>
        public void TransferIn_GateSealStudy()
        {
            // Opens conn if needed for reading.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            
            // Reads every gate seal study row.
            DbCommand cmd = Get_Command("Select * from tblGateSealStudy", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // fldTime and fldColId are bound as doubles, and the column name, value and
                    // comment as strings.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tblGateSealStudy(fld6StepProcessStudyId,fldTime,fldColId,fldCoName,fldColVal,fldComment) VALUES(@fld6StepProcessStudyId,@fldTime,@fldColId,@fldCoName,@fldColVal,@fldComment)");
                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldTime", reader["fldTime"], System.Data.DbType.Double);
                    Set_Parameter(ins_cmd, "@fldColId", reader["fldColId"], System.Data.DbType.Double);
                    Set_Parameter(ins_cmd, "@fldCoName", reader["fldCoName"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldColVal", reader["fldColVal"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldComment", reader["fldComment"], System.Data.DbType.String);
                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader on conn.
                con.Close();
                reader.Close();
            
        }

        /// <summary>
        ///  The below function transfers in HotrunnerGatesealstudy
        /// </summary>
        public void TransferIn_HotrunnerGatesealstudy()
        {
            // Opens conn if needed for reading.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            
            // Reads every hot runner gate seal row.
            DbCommand cmd = Get_Command("Select * from tblHotrunnerGatesealstudy", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // Here no DbType is passed, so the type of each parameter is left to the
                    // shorter Set_Parameter overload.
                    DbCommand ins_cmd = Get_Command("insert into tblHotrunnerGatesealstudy(fld6StepProcessStudyId, fldData, fldComment,fldMinx,fldMaxx,fldMiny,fldMaxy) values (@fld6StepProcessStudyId, @fldData, @fldComment,@fldMinx,@fldMaxx,@fldMiny,@fldMaxy)");
                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"]);
                    Set_Parameter(ins_cmd, "@fldData", reader["fldData"]);
                    Set_Parameter(ins_cmd, "@fldComment", reader["fldComment"]);
                    Set_Parameter(ins_cmd, "@fldMinx", reader["fldMinx"]);
                    Set_Parameter(ins_cmd, "@fldMaxx", reader["fldMaxx"]);
                    Set_Parameter(ins_cmd, "@fldMiny", reader["fldMiny"]);
                    Set_Parameter(ins_cmd, "@fldMaxy", reader["fldMaxy"]);
                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader on conn.
                con.Close();
                reader.Close();
                      
        }

        /// <summary>
        ///  The below function transfers in CoolingTimeStudyHeader
        /// </summary>
        public void TransferIn_CoolingTimeStudyHeader()
        {
            // Opens conn if needed for reading.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
          
            // Reads all cooling time study column headers.
            DbCommand cmd = Get_Command("Select * from tblCoolingTimeStudyHeader", conn);
                DbDataReader reader = cmd.ExecuteReader();

                // Opens con before the insert loop starts.
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                while (reader.Read())
                {
                    // Each header keeps its study id, text and column index as read from the
                    // source.
                    DbCommand ins_cmd = Get_Command("INSERT INTO tblCoolingTimeStudyHeader(fld6StepProcessStudyId,fldColHeader,fldColIndex) VALUES(@fld6StepProcessStudyId,@fldColHeader,@fldColIndex)");
                    Set_Parameter(ins_cmd, "@fld6StepProcessStudyId", reader["fld6StepProcessStudyId"], System.Data.DbType.Int32);
                    Set_Parameter(ins_cmd, "@fldColHeader", reader["fldColHeader"], System.Data.DbType.String);
                    Set_Parameter(ins_cmd, "@fldColIndex", reader["fldColIndex"], System.Data.DbType.Int32);
                    ins_cmd.ExecuteNonQuery();
                }
                // Closes con after the last insert, then the reader, which leaves conn open for
                // the next transfer.
                con.Close();
                reader.Close();
            
        }
    }
}
