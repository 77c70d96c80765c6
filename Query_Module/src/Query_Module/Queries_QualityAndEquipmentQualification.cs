/*
 * Data-access methods for quality sessions keyed by fldQualityID and for equipment qualification
 * runs keyed by fldEquipmentQual, all sharing the con connection. Every method opens con when its
 * state is Closed, builds SQL through Get_Command and binds values through Set_Parameter. Inserts
 * and deletes for quality data execute at once, while the insert, update and delete methods for
 * equipment qualification tables, like the ALTER TABLE in addPostMoldShrinkage, return the
 * prepared DbCommand for the caller to execute. Reader methods hand back an open DbDataReader that
 * the caller consumes and closes, and many of them also store it in the shared readDtls field.
 * Missing values are sent as DBNull: NaN doubles in the test-table inserts and a null string in
 * the shrinkage insert.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Windows.Forms;

namespace Query_Module
{
    public partial class Queries
    {
        #region insertQueries

        /// <summary>
        /// Stores one cell of a quality session's attribute grid, with rowNo and colNo giving its
        /// position, so saving a grid of 3 rows by 4 columns takes 12 calls. attrData is bound as a
        /// string as given, with no null-to-DBNull mapping.
        /// </summary>
        public void insertAttributeData(int qualityId, int rowNo, int colNo, string attrData)
        {
            // Only a Closed state triggers Open, so an already open connection is reused; the same
            // guard heads each method in this class.
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand insertCmd = Get_Command("Insert into tblAttributeData(fldQualityID,fldRowNumber,fldColumnNumber,fldAttributeData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldAttributeData)");
            Set_Parameter(insertCmd, "@fldQualityID", qualityId, DbType.Int32);
            Set_Parameter(insertCmd, "@fldRowNumber", rowNo, DbType.Int32);
            Set_Parameter(insertCmd, "@fldColumnNumber", colNo, DbType.Int32);
            Set_Parameter(insertCmd, "@fldAttributeData", attrData, DbType.String);
            // Executes immediately; the affected-row count returned by ExecuteNonQuery is
            // discarded.
            insertCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes the three sample sizes for one quality session as a single tblSampleSizes row,
        /// which readSampleSizes reads back and deleteSampleSize removes.
        /// </summary>
        public void insertSampleSize(int qualityId, int dimVeriSampleSize, int statAnalysisSampleSize,int attributeSampleSize)
        {
            if(con.State==ConnectionState.Closed)
                con.Open();
            DbCommand insertCmd = Get_Command("Insert into tblSampleSizes(fldQualityID,fldSampleSizeFullDimVeri,fldSampleSizeStatAnalysis,fldSampleSizeAttribute) values(@fldDataId,@fldSampleSizeFullDimVeri,@fldSampleSizeStatAnalysis,@fldSampleSizeAttribute)");
            // The placeholder is named @fldDataId although it fills fldQualityID; the name in the
            // SQL text and the one passed to Set_Parameter must stay identical for the binding to
            // match.
            Set_Parameter(insertCmd, "@fldDataId", qualityId, DbType.Int32);
            Set_Parameter(insertCmd, "@fldSampleSizeFullDimVeri", dimVeriSampleSize, DbType.Int32);
            Set_Parameter(insertCmd, "@fldSampleSizeStatAnalysis", statAnalysisSampleSize, DbType.Int32);
            Set_Parameter(insertCmd, "@fldSampleSizeAttribute", attributeSampleSize, DbType.Int32);
            insertCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Saves one cell of the post-mold shrinkage grid for a session; getMaxRownumber later
        /// reports the highest fldRowNumber stored through this method.
        /// </summary>
        public void insertPostMoldShrinkageStudy(int qualityId, int rowNo, int colNo, string data)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand insertCmd = Get_Command("Insert into tblPostMoldShrinkage(fldQualityID,fldRowNumber,fldColumnNumber,fldDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldDimData)");
            Set_Parameter(insertCmd, "@fldQualityID", qualityId, DbType.Int32);
            Set_Parameter(insertCmd, "@fldRowNumber", rowNo, DbType.Int32);
            Set_Parameter(insertCmd, "@fldColumnNumber", colNo, DbType.Int32);
            // A null cell is bound as DBNull (declared Double) so the column gets NULL; any other
            // value is stored as text.
            if (data == null)
            {
                Set_Parameter(insertCmd, "@fldDimData", DBNull.Value, DbType.Double);
            }
            else
            {
                Set_Parameter(insertCmd, "@fldDimData", data, DbType.String);
            }
            
            insertCmd.ExecuteNonQuery();
        }
        #endregion

        #region GetMaxValuesQueries

        /// <summary>
        /// Returns the highest shrinkage row number saved for the session, or 0 when it has none,
        /// because MAX over no rows gives NULL, which arrives as DBNull. With rows 1 to 5 stored it
        /// returns 5, so the next row would be 6.
        /// </summary>
        public int getMaxRownumber(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand maxCmd = Get_Command("Select max(fldRowNumber) from  tblPostMoldShrinkage where fldQualityID=@fldQualityID");
            Set_Parameter(maxCmd, "@fldQualityID", qualityId, DbType.Int32);
            object temp = maxCmd.ExecuteScalar();
            if (temp == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(temp);
        }

        /// <summary>
        /// Returns the largest fldQualityID across every mold in tblQualityIndex, or 0 when the
        /// table is empty; for example a maximum of 41 returns 41, and adding one gives 42.
        /// </summary>
        public int getMaxQualityId()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand maxCmd = Get_Command("Select max(fldQualityID) from tblQualityIndex");
            object temp = maxCmd.ExecuteScalar();
            if (temp == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(temp);
        }
        #endregion

        #region readQueries
        /// <summary>
        /// To Check if Session Name Exist or Not
        /// </summary>
        public bool checkQualitySessionExist(string sessionName,int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The mold id is formatted into the SQL text as plain digits, while the session name
            // is bound as a parameter.
            DbCommand sessionNameSearch = Get_Command("Select * from tblQualityIndex where fldSessionName=@sessionName AND fldMoldID="+MoldID);
            Set_Parameter(sessionNameSearch, "@sessionName", sessionName, DbType.String);
            // The reader stays open in readDtls after returning; true means at least one row
            // matches, so several rows with the same name for the mold also give true.
            readDtls = sessionNameSearch.ExecuteReader();
            if (readDtls.Read())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns every quality session of the mold as an open reader that is also held in
        /// readDtls, so the next reader method here replaces that field.
        /// </summary>
        public DbDataReader readQuality_Mold(int moldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand readSomeCommand = Get_Command("Select * from tblQualityIndex where fldMoldID=@fldMoldID ;");
            Set_Parameter(readSomeCommand, "@fldMoldID", moldId, DbType.Int32);
            readDtls = readSomeCommand.ExecuteReader();
            return readDtls;
        }

        public int GetQualityId(int MoldIDPK, string SessionName)
        {
            if(con.State==ConnectionState.Closed)
                con.Open();
            DbCommand readCmd = Get_Command("SELECT * FROM tblQualityIndex WHERE fldMoldID = @fldMoldIDPK AND fldSessionName = @fldSessionName");
            Set_Parameter(readCmd, "@fldMoldIDPK", MoldIDPK, DbType.Int32);
            Set_Parameter(readCmd, "@fldSessionName", SessionName, DbType.String);
            // ExecuteScalar yields the first column of the first matching row of SELECT *, so the
            // value depends on the column order of tblQualityIndex. With no match it returns null
            // rather than DBNull, and Convert.ToInt32(null) also gives 0, so a missing session
            // yields 0 on either path.
            object temp=readCmd.ExecuteScalar();
            if (temp == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(temp);
        }

        /// <summary>
        /// Same rows as readQuality_Mold, ordered so the most recently modified session, by
        /// fld_Modified_Date, comes first.
        /// </summary>
        public DbDataReader readQuality_Mold_by_DESC(int moldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand readSomeCommand = Get_Command("Select * from tblQualityIndex where fldMoldID=@fldMoldID ORDER BY fld_Modified_Date DESC");
            Set_Parameter(readSomeCommand, "@fldMoldID", moldId, DbType.Int32);
            readDtls = readSomeCommand.ExecuteReader();
            return readDtls;
        }

        #endregion

        #region deleteQueries
        /// <summary>
        /// Removes only the index row of a session; the session's rows in tblData,
        /// tblFullDimensionalVerification, tblStatisticalAnalysis, tblAttributeInfo,
        /// tblAttributeData, tblSampleSizes and tblPostMoldShrinkage each go through their own
        /// delete method keyed by the same qualityId.
        /// </summary>
        public void deleteQualityIndex(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteSomeCommand = Get_Command("Delete from tblQualityIndex where fldQualityID=@fldQualityID");
            Set_Parameter(deleteSomeCommand, "@fldQualityID", qualityId, DbType.Int32);
            deleteSomeCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes every tblData row of the session; an id with no rows simply affects nothing.
        /// </summary>
        public void deleteData(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteSomeCommand = Get_Command("Delete from tblData where fldQualityID=@fldQualityID");
            Set_Parameter(deleteSomeCommand, "@fldQualityID", qualityId, DbType.Int32);
            deleteSomeCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Clears the full dimensional verification rows of the session, the rows readFullDimVeri
        /// returns.
        /// </summary>
        public void deleteFullDimVeri(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteSomeCommand = Get_Command("Delete from tblFullDimensionalVerification where fldQualityID=@fldQualityID");
            Set_Parameter(deleteSomeCommand, "@fldQualityID", qualityId, DbType.Int32);
            deleteSomeCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Clears the statistical analysis rows of the session, the rows readStatAnalysis returns.
        /// </summary>
        public void deleteStatAnalysis(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteSomeCommand = Get_Command("Delete from tblStatisticalAnalysis where fldQualityID=@fldQualityID");
            Set_Parameter(deleteSomeCommand, "@fldQualityID", qualityId, DbType.Int32);
            deleteSomeCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Clears the attribute verification rows of the session, the rows readAttributeInfo
        /// returns.
        /// </summary>
        public void deleteAttributeInfo(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteSomeCommand = Get_Command("Delete from tblAttributeInfo where fldQualityID=@fldQualityID");
            Set_Parameter(deleteSomeCommand, "@fldQualityID", qualityId, DbType.Int32);
            deleteSomeCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns an open reader over all attribute cells of the session, also held in readDtls;
        /// rows come without ORDER BY, so a cell's place comes from fldRowNumber and
        /// fldColumnNumber, not from read order.
        /// </summary>
        public DbDataReader readAttributeData(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand readAttrDataCmd = Get_Command("Select * from tblAttributeData where fldQualityID=@fldQualityID");
            Set_Parameter(readAttrDataCmd, "@fldQualityID", qualityId, DbType.Int32);
            readDtls = readAttrDataCmd.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Removes every cell written by insertAttributeData for the session.
        /// </summary>
        public void deleteAttributeData(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteSomeCommand = Get_Command("Delete from tblAttributeData where fldQualityID=@fldQualityID");
            Set_Parameter(deleteSomeCommand, "@fldQualityID", qualityId, DbType.Int32);
            deleteSomeCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the rows written by insertSampleSize; if that method ran more than once for the
        /// same id, every copy comes back.
        /// </summary>
        public DbDataReader readSampleSizes(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand readSampleSizeCmd = Get_Command("Select * from tblSampleSizes where fldQualityID=@fldQualityID");
            Set_Parameter(readSampleSizeCmd, "@fldQualityID", qualityId, DbType.Int32);
            readDtls = readSampleSizeCmd.ExecuteReader();
            return readDtls;
        }
        public void deleteSampleSize(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteSomeCommand = Get_Command("Delete from tblSampleSizes where fldQualityID=@fldQualityID");
            Set_Parameter(deleteSomeCommand, "@fldQualityID", qualityId, DbType.Int32);
            deleteSomeCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Clears all shrinkage cells of the session, after which getMaxRownumber returns 0 for it.
        /// </summary>
        public void deletePostMoldShrinkage(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteSomeCommand = Get_Command("Delete from tblPostMoldShrinkage where fldQualityID=@fldQualityID");
            Set_Parameter(deleteSomeCommand, "@fldQualityID", qualityId, DbType.Int32);
            deleteSomeCommand.ExecuteNonQuery();
        }
        #endregion

        #region Post Mold Shrinkage Queries
        /// <summary>
        /// To Check if the tblData table has the fldPostMoldShrinkage column
        /// </summary>
        public int checkColPostMoldShrinkage()
        {
            // The four restrictions filter the Columns schema by catalog, schema, table and
            // column; the two nulls leave catalog and schema open, so only the table and column
            // names narrow the result.
            string[] restrictions = {null, null, "tblData", "fldPostMoldShrinkage" };
            if (con.State == ConnectionState.Closed)
                con.Open();
            DataTable dt=con.GetSchema("Columns", restrictions);
            // A count of 0 means tblData has no fldPostMoldShrinkage column and 1 means it has
            // one.
            return dt.Rows.Count;

        }

        /// <summary>
        /// Query to add column
        /// </summary>
        public DbCommand addPostMoldShrinkage()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returned unexecuted, so the column is added only when the caller executes it; adding
            // a column that already exists raises a database error, which checking the count from
            // checkColPostMoldShrinkage first avoids.
            DbCommand alterStatment = Get_Command("ALTER TABLE tblData ADD fldPostMoldShrinkage Text");
            return alterStatment;
        }
        #endregion

        #region readQueries
        /// <summary>
        /// To Read Data corresponding to qualityId
        /// </summary>
        public DbDataReader readData(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns every tblData row of the session; the reader is also held in readDtls.
            DbCommand readSomeCommand = Get_Command("Select * from tblData where fldQualityID=@fldQualityID");
            Set_Parameter(readSomeCommand, "@fldQualityID", qualityId, DbType.Int32);
            readDtls = readSomeCommand.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// To Read Attribute Verification
        /// </summary>
        public DbDataReader readAttributeInfo(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns the attribute verification rows of the session, removed by
            // deleteAttributeInfo.
            DbCommand readAttrInfoCmd = Get_Command("Select * from tblAttributeInfo where fldQualityID=@fldQualityID");
            Set_Parameter(readAttrInfoCmd, "@fldQualityID", qualityId, DbType.Int32);
            readDtls = readAttrInfoCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// To Read Full Dim Verification corresponding to qualityId
        /// </summary>
        public DbDataReader readFullDimVeri(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns the full dimensional verification rows of the session, removed by
            // deleteFullDimVeri.
            DbCommand readFullDimVeriCmd = Get_Command("Select * from tblFullDimensionalVerification where fldQualityID=@fldQualityID");
            Set_Parameter(readFullDimVeriCmd, "@fldQualityID", qualityId, DbType.Int32);
            readDtls = readFullDimVeriCmd.ExecuteReader();
            return readDtls;
        }

        public DbDataReader readPostMoldShrinkageStudy(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Reads every shrinkage cell written by insertPostMoldShrinkageStudy; cells saved from
            // a null string come back as DBNull.
            DbCommand readPMSStudyCmd = Get_Command("Select * from tblPostMoldShrinkage where fldQualityID=@fldQualityID");
            Set_Parameter(readPMSStudyCmd, "@fldQualityID", qualityId, DbType.Int32);
            readDtls = readPMSStudyCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// To Read Statisical Analysis corresponding to qualityId
        /// </summary>
        public DbDataReader readStatAnalysis(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns the statistical analysis rows of the session, removed by deleteStatAnalysis.
            DbCommand readStatAnalysisCmd = Get_Command("Select * from tblStatisticalAnalysis where fldQualityID=@fldQualityID");
            Set_Parameter(readStatAnalysisCmd, "@fldQualityID", qualityId, DbType.Int32);
            readDtls = readStatAnalysisCmd.ExecuteReader();
            return readDtls;
        }
        #endregion

        #region Equipment Qualification

        /// <summary>
        /// Function to return a reader to read from tblEquipmentQualificationIndex for that particular Machine
        /// </summary>
        /// <param name="MachineID">To identify the machine on which the query is being performed</param>
        public DbDataReader readEquipmentQualification(int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // MachineID is an int, so concatenation yields plain digits in the SQL, such as
            // fldMachineID = 7.
            DbCommand readMachineIndexCmd = Get_Command("SELECT * FROM tblEquipmentQualificationIndex WHERE fldMachineID = " + MachineID);
            readDtls = readMachineIndexCmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Function to return the mold number from tblEquipmentQualificationIndex given the fldEquipmentQual
        /// </summary>
        /// <param name="EquipmentQual">Unique identification key for a qualification validation run</param>
        public string readMoldNumberEquipmentQualification(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Reads only the mold number column of the run whose fldEquipmentQual equals the given
            // key.
            DbCommand readMoldNumberCmd = Get_Command("SELECT fldMoldNumber FROM tblEquipmentQualificationIndex WHERE fldEquipmentQual = " + EquipmentQual);
            readDtls = readMoldNumberCmd.ExecuteReader();
            if (readDtls.Read())
            {
                // DBNull.ToString gives an empty string, so a NULL mold number returns the same
                // result as a run that is not found.
                return readDtls["fldMoldNumber"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Function to execute a query and return the fldEquipmentQual col from the table "tblEquipmentQualificationIndex
        /// </summary>
        /// <param name="SessionName">User entered text field to identify the validation attempt</param>
        /// <param name="MachineID">Id of the machine being used to identify the machine on which the run was made</param>
        /// <param name="Moldno">User entered text field to identify the mold</param>
        public int GetEquipmentQualification(int MachineID, String SessionName,string Moldno)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Machine, session name and mold number must all match; the overload below drops the
            // mold number.
            DbCommand getEquipmentQualCmd = Get_Command("SELECT * FROM tblEquipmentQualificationIndex WHERE fldMachineID = @fldMachineID AND fldSessionName = @fldSessionName AND fldMoldNumber=@fldmoldno");
            Set_Parameter(getEquipmentQualCmd, "@fldMachineID", MachineID, DbType.Int32);
            Set_Parameter(getEquipmentQualCmd, "@fldSessionName", SessionName, DbType.String);
            Set_Parameter(getEquipmentQualCmd, "@fldmoldno", Moldno, DbType.String);
            // This reader is local rather than stored in readDtls, and it is closed on both paths
            // before the method returns.
            DbDataReader readGetEquipmentQualCmd = getEquipmentQualCmd.ExecuteReader();
            if (readGetEquipmentQualCmd.Read())
            {
                // Only the first matching row is used; no match returns 0.
                int ret = Convert.ToInt32(readGetEquipmentQualCmd["fldEquipmentQual"]);
                readGetEquipmentQualCmd.Close();
                return ret;
            }
            else
            {
                readGetEquipmentQualCmd.Close();
                return 0;
            }
        }
        /// <summary>
        /// Function to execute a query and return the fldEquipmentQual col from the table "tblEquipmentQualificationIndex
        /// </summary>
        /// <param name="SessionName">User entered text field to identify the validation attempt</param>
        /// <param name="MachineID">Id of the machine being used to identify the machine on which the run was made</param>
        public int GetEquipmentQualification(int MachineID, String SessionName)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Matches machine and session name alone, so if one session name exists for two molds
            // on a machine, whichever row the database returns first decides the id.
            DbCommand getEquipmentQualCmd = Get_Command("SELECT * FROM tblEquipmentQualificationIndex WHERE fldMachineID = @fldMachineID AND fldSessionName = @fldSessionName;");
            Set_Parameter(getEquipmentQualCmd, "@fldMachineID", MachineID, DbType.Int32);
            Set_Parameter(getEquipmentQualCmd, "@fldSessionName", SessionName, DbType.String);
            DbDataReader readGetEquipmentQualCmd = getEquipmentQualCmd.ExecuteReader();
            if (readGetEquipmentQualCmd.Read())
            {
                int ret = Convert.ToInt32(readGetEquipmentQualCmd["fldEquipmentQual"]);
                readGetEquipmentQualCmd.Close();
                return ret;
            }
            else
            {
                readGetEquipmentQualCmd.Close();
                return 0;
            }
        }

        /// <summary>
        /// Function to return the command that selects the rows for a machine based on its fldMachineID.
        /// </summary>
        /// <param name="MachineID">Unique Id to identify molder</param>
        public DbCommand GetEquipmentQualification(int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns the SELECT command with its parameter bound but unexecuted; the caller
            // chooses how to run it and owns any reader it opens.
            DbCommand getEquipmentQualCmd = Get_Command("SELECT * FROM tblEquipmentQualificationIndex WHERE fldMachineID = @fldMachineID");
            Set_Parameter(getEquipmentQualCmd, "@fldMachineID", MachineID, DbType.Int32);
            return getEquipmentQualCmd;
        }

        /// <summary>
        /// Function to return the command to insert into the tblEquipmentQualificationIndex table
        /// </summary>
        /// <param name="EquipmentQual">Unique Id to identify equipment qualification run</param>
        /// <param name="MoldNumber">User entered text field to identify the mold</param>
        /// <param name="MachineID">ID of the Machine on which the run was made</param>
        /// <param name="Date">Date on which the validation run was performed</param>
        /// <param name="SessionName">User entered text field to identify the validation attempt</param>
        public DbCommand saveEquipmentQualification(int EquipmentQual, String MoldNumber, int MachineID, DateTime Date, String SessionName)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // The caller supplies EquipmentQual, so a new run's id comes from the value passed in,
            // for example GetMaxEquipmentQualificationId() + 1; the insert is returned unexecuted.
            DbCommand saveEquipmentQualCmd = Get_Command("INSERT INTO tblEquipmentQualificationIndex(fldEquipmentQual,fldMoldNumber,fldMachineID,fldDate,fldSessionName) VALUES(@fldEquipmentQual,@fldMoldNumber,@fldMachineID,@fldDate,@fldSessionName)");
            Set_Parameter(saveEquipmentQualCmd, "@fldEquipmentQual", EquipmentQual, DbType.Int32);
            Set_Parameter(saveEquipmentQualCmd, "@fldMoldNumber", MoldNumber, DbType.String);
            Set_Parameter(saveEquipmentQualCmd, "@fldMachineID", MachineID, DbType.Int32);
            Set_Parameter(saveEquipmentQualCmd, "@fldDate", Date, DbType.Date);
            Set_Parameter(saveEquipmentQualCmd, "@fldSessionName", SessionName, DbType.String);
            return saveEquipmentQualCmd;
        }

        /// <summary>
        /// Function to return the command to delete a record from the tblEquipmentQualificationIndex table
        /// </summary>
        /// <param name="EquipmentQual">Unique Id of the equipment qualification run to delete</param>
        public DbCommand deleteEquipmentQual(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Deletes only the index row; the run's rows in tblInjSpeedLinearity,
            // tblDynamicCheckRingHeader, tblDynamicCheckRingData and tblLoadSensitivityTest each
            // have their own delete command keyed by the same EquipmentQual.
            DbCommand deleteSomeCommand = Get_Command("DELETE FROM tblEquipmentQualificationIndex WHERE fldEquipmentQual = " + EquipmentQual);
            return deleteSomeCommand;
        }

        /// <summary>
        /// Function to return the maximum value of fldEquipmentQual from tblEquipmentQualificationIndex
        /// </summary>
        public int GetMaxEquipmentQualificationId()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand maxEqpQCmd = Get_Command("SELECT MAX(fldEquipmentQual) As MaxID FROM tblEquipmentQualificationIndex");
            object temp = maxEqpQCmd.ExecuteScalar();
            // MAX over an empty table gives NULL, read as DBNull and returned as 0, so adding one
            // gives 1 for the first run; with runs 1 to 8 stored it returns 8.
            if (temp == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(temp);
        }

        /// <summary>
        /// To Check if Session Name Exist or Not
        /// </summary>
        public bool CheckSessionNamePresent_EquQual(string SessionName,int MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Session names are checked per machine; the machine id is formatted into the SQL text
            // and the name is bound.
            DbCommand sessionNameSearch = Get_Command("SELECT * FROM tblEquipmentQualificationIndex WHERE fldSessionName = @fldSessionName AND fldMachineID ="+MachineID);
            Set_Parameter(sessionNameSearch, "@fldSessionName", SessionName, DbType.String);
            // The reader stays open in readDtls; any matching row, duplicates included, gives
            // true.
            readDtls = sessionNameSearch.ExecuteReader();
            if (readDtls.Read())
                return true;
            else
                return false;
        }
        #endregion

        #region Table143_Queries

        /// <summary>
        /// Builds the insert for one row of a run's injection speed linearity table; each of the
        /// six doubles that is NaN is stored as NULL, so a blank cell is passed as double.NaN. For
        /// example ShotSize 50 with SuckBack NaN stores 50 and NULL.
        /// </summary>
        public DbCommand saveInjSpeedLinearity(int EquipmentQual, double ShotSize, double SuckBack, double TransferPos, double InjectionSpeed, double ActualFillTime, double AcceptableVariation)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand saveTable143Cmd = Get_Command("INSERT INTO tblInjSpeedLinearity(fldEquipmentQual,fldShotSize,fldSuckBack,fldTransferPos,fldInjectionSpeed,fldActualFillTime,fldAcceptableVariation) VALUES(@fldEquipmentQual,@fldShotSize,@fldSuckBack,@fldTransferPos,@fldInjectionSpeed,@fldActualFillTime,@fldAcceptableVariation)");
            Set_Parameter(saveTable143Cmd, "@fldEquipmentQual", EquipmentQual, DbType.Int32);

            // NaN never equals anything, itself included, so the test must use double.IsNaN; the
            // same pattern guards each measured value below.
            if (!double.IsNaN(ShotSize))
            {
                Set_Parameter(saveTable143Cmd, "@fldShotSize", ShotSize, DbType.Double);
            }
            else
            {
                Set_Parameter(saveTable143Cmd, "@fldShotSize", System.DBNull.Value, DbType.Double);
            }

            if (!double.IsNaN(SuckBack))
            {
                Set_Parameter(saveTable143Cmd, "@fldSuckBack", SuckBack, DbType.Double);
            }
            else
            {
                Set_Parameter(saveTable143Cmd, "@fldSuckBack", System.DBNull.Value, DbType.Double);
            }

            if (!double.IsNaN(TransferPos))
            {
                Set_Parameter(saveTable143Cmd, "@fldTransferPos", TransferPos, DbType.Double);
            }
            else
            {
                Set_Parameter(saveTable143Cmd, "@fldTransferPos", System.DBNull.Value, DbType.Double);
            }

            if (!double.IsNaN(InjectionSpeed))
            {
                Set_Parameter(saveTable143Cmd, "@fldInjectionSpeed", InjectionSpeed, DbType.Double);
            }
            else
            {
                Set_Parameter(saveTable143Cmd, "@fldInjectionSpeed", System.DBNull.Value, DbType.Double);
            }

            if (!double.IsNaN(ActualFillTime))
            {
                Set_Parameter(saveTable143Cmd, "@fldActualFillTime", ActualFillTime, DbType.Double);
            }
            else
            {
                Set_Parameter(saveTable143Cmd, "@fldActualFillTime", System.DBNull.Value, DbType.Double);
            }

            if (!double.IsNaN(AcceptableVariation))
            {
                Set_Parameter(saveTable143Cmd, "@fldAcceptableVariation", AcceptableVariation, DbType.Double);
            }
            else
            {
                Set_Parameter(saveTable143Cmd, "@fldAcceptableVariation", System.DBNull.Value, DbType.Double);
            }
            // One command covers one table row, so a grid of 6 rows needs 6 commands, each
            // executed by the caller.
            return saveTable143Cmd;
        }

        public DbDataReader readInjSpeedLinearity(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Returns every linearity row of the run as an open reader, also held in readDtls;
            // cells saved as NaN come back as DBNull, so the NaN convention is not restored on
            // read.
            DbCommand readTable143Cmd = Get_Command("SELECT * FROM tblInjSpeedLinearity WHERE fldEquipmentQual = @fldEquipmentQual");
            Set_Parameter(readTable143Cmd, "@fldEquipmentQual", EquipmentQual, DbType.Int32);
            readDtls = readTable143Cmd.ExecuteReader();
            return (readDtls);
        }

        public DbCommand deleteInjSpeedLinearity(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Removes all linearity rows of the run once the caller executes the returned command.
            DbCommand deleteTable143Cmd = Get_Command("DELETE FROM tblInjSpeedLinearity WHERE fldEquipmentQual = " + EquipmentQual);
            return deleteTable143Cmd;
        }
        #endregion

        #region Table152_Queries

        /// <summary>
        /// Stores one column header of the dynamic check ring grid; rowCnt is repeated on every
        /// header row, so GetRowCntDynamicCheckRing reads the row count back while
        /// GetColCntDynamicCheckRing counts these rows for the column count.
        /// </summary>
        public DbCommand insertDynamicCheckRingHeader(int EquipmentQual, int rowCnt, int ColIndex, String ColHeader)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand insertTable152Cmd = Get_Command("INSERT INTO tblDynamicCheckRingHeader(fldEquipmentQual,fldRowCnt,fldColIndex,fldColHeader) VALUES(@fldEquipmentQual,@fldRowCnt,@fldColIndex,@fldColHeader)");
            Set_Parameter(insertTable152Cmd, "@fldEquipmentQual", EquipmentQual, DbType.Int32);
            Set_Parameter(insertTable152Cmd, "@fldRowCnt", rowCnt, DbType.Int32);
            Set_Parameter(insertTable152Cmd, "@fldColIndex", ColIndex, DbType.Int32);
            Set_Parameter(insertTable152Cmd, "@fldColHeader", ColHeader, DbType.String);
            return insertTable152Cmd;

        }

        /// <summary>
        /// Saves one cell at RowNo and ColNo together with Name and AcceptableMinVariation; NaN in
        /// AcceptableMinVariation or ColValue becomes NULL.
        /// </summary>
        public DbCommand insertDynamicCheckRingData(int EquipmentQual, String Name, Double AcceptableMinVariation, int RowNo, int ColNo, Double ColValue)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand insertTable152Cmd = Get_Command("INSERT INTO tblDynamicCheckRingData(fldEquipmentQual,fldName,fldAcceptableMinVariation,fldRowNo,fldColNo,fldColValue) VALUES(@fldEquipmentQual,@fldName,@fldAcceptableMinVariation,@fldRowNo,@fldColNo,@fldColValue)");
            Set_Parameter(insertTable152Cmd, "@fldEquipmentQual", EquipmentQual, DbType.Int32);
            Set_Parameter(insertTable152Cmd, "@fldName", Name, DbType.String);
            if (!double.IsNaN(AcceptableMinVariation))
            {
                Set_Parameter(insertTable152Cmd, "@fldAcceptableMinVariation", AcceptableMinVariation, DbType.Double);
            }
            else
            {
                Set_Parameter(insertTable152Cmd, "@fldAcceptableMinVariation", System.DBNull.Value, DbType.Double);
            }
            Set_Parameter(insertTable152Cmd, "@fldRowNo", RowNo, DbType.Int32);
            Set_Parameter(insertTable152Cmd, "@fldColNo", ColNo, DbType.Int32);

            if (!double.IsNaN(ColValue))
            {
                Set_Parameter(insertTable152Cmd, "@fldColValue", ColValue, DbType.Double);
            }
            else
            {
                Set_Parameter(insertTable152Cmd, "@fldColValue", System.DBNull.Value, DbType.Double);
            }
            
            return insertTable152Cmd;
        }

        /// <summary>
        /// Removes the cells only; header rows, which supply the row and column counts, go through
        /// deleteDynamicCheckRingHeader.
        /// </summary>
        public DbCommand deleteDynamicCheckRingData(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteTable152Cmd = Get_Command("DELETE FROM tblDynamicCheckRingData WHERE fldEquipmentQual = " + EquipmentQual);
            return deleteTable152Cmd;
        }

        /// <summary>
        /// Removing the headers makes GetRowCntDynamicCheckRing fall back to 15 and
        /// GetColCntDynamicCheckRing return 0 for the run.
        /// </summary>
        public DbCommand deleteDynamicCheckRingHeader(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteTable152Cmd = Get_Command("DELETE FROM tblDynamicCheckRingHeader WHERE fldEquipmentQual = " + EquipmentQual);
            return deleteTable152Cmd;
        }

        public int GetRowCntDynamicCheckRing(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand getRowCnt = Get_Command("SELECT fldRowCnt FROM tblDynamicCheckRingHeader WHERE fldEquipmentQual = " + EquipmentQual);
            // ExecuteScalar returns null when the run has no header row and DBNull when the first
            // row's fldRowCnt is NULL.
            object rowcnt = getRowCnt.ExecuteScalar();
            // Both cases give the default grid of 15 rows; otherwise the first header row's value
            // is used, so 20 stored gives 20.
            if (rowcnt == DBNull.Value || rowcnt == null)
                return 15;
            else
                return Convert.ToInt32(rowcnt);
        }

        public int GetColCntDynamicCheckRing(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // COUNT skips NULL headers and returns 0, not NULL, when nothing matches, so a run
            // with 4 non-null headers gives 4 and one with none gives 0.
            DbCommand getColCnt = Get_Command("SELECT COUNT(fldColHeader) FROM tblDynamicCheckRingHeader WHERE fldEquipmentQual = " + EquipmentQual);
            object colcnt = getColCnt.ExecuteScalar();
            if (colcnt == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(colcnt);
        }

        public DbDataReader openDynamicCheckRingHeader(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand getDynamicCheckRingHeader = Get_Command("SELECT * FROM tblDynamicCheckRingHeader WHERE fldEquipmentQual = " + EquipmentQual);
            // This reader is returned directly and not stored in readDtls, so the caller alone
            // holds and closes it.
            return getDynamicCheckRingHeader.ExecuteReader();
        }

        public DbDataReader openDynamicCheckRingData(int EquipmentQual, int RowNo, int ColNo)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Selects the cell at one row and column, one row per insertDynamicCheckRingData call
            // for that position, so reading a whole grid this way takes one query per cell.
            DbCommand getDynamicCheckRingData = Get_Command("SELECT * FROM tblDynamicCheckRingData WHERE fldEquipmentQual = " + EquipmentQual + " AND fldRowNo=" + RowNo + " AND fldColNo=" + ColNo);
            return getDynamicCheckRingData.ExecuteReader();
        }

        public DbDataReader openDynamicCheckRingData(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand getDynamicCheckRingData = Get_Command("SELECT * FROM tblDynamicCheckRingData WHERE fldEquipmentQual = " + EquipmentQual);
            // Without position filters this overload returns every cell of the run, with no ORDER
            // BY.
            return getDynamicCheckRingData.ExecuteReader();
        }

        public DbCommand updateDynamicCheckRingHeader(int EquipmentQual,int ColIndex, String ColHeader)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Renames the header at ColIndex for the run and leaves fldRowCnt untouched; an index
            // with no header row updates nothing, since UPDATE never inserts.
            DbCommand updateTableDCRHeadCmd = Get_Command("UPDATE tblDynamicCheckRingHeader SET fldColHeader = @fldColHeader WHERE fldEquipmentQual = @fldEquipmentQual  AND fldColIndex=@fldColIndex");
            Set_Parameter(updateTableDCRHeadCmd, "@fldColHeader", ColHeader, DbType.String);
            Set_Parameter(updateTableDCRHeadCmd, "@fldEquipmentQual", EquipmentQual, DbType.Int32);
            Set_Parameter(updateTableDCRHeadCmd, "@fldColIndex", ColIndex, DbType.Int32);
            return updateTableDCRHeadCmd;
        }
        #endregion

        #region Table154_Queries

        /// <summary>
        /// Builds the insert for one load sensitivity row; RowCnt is written on every row so the
        /// grid size can be read back from any of them, and the five measured doubles map NaN to
        /// NULL.
        /// </summary>
        public DbCommand insertLoadSensitivityTest(int EquipmentQual, Double InjectionSpeed, Double FillTimeMold, Double PeakPressureMold, Double FillTimeAir, Double PeakPressureAir, int RowNo, int RowCnt)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand insertTable154Cmd = Get_Command("INSERT INTO tblLoadSensitivityTest(fldEquipmentQual,fldInjectionSpeed,fldFillTimeMold,fldPeakPressureMold,fldFillTimeAir,fldPeakPressureAir,fldRowNo,fldRowCnt) VALUES(@fldEquipmentQual,@fldInjectionSpeed,@fldFillTimeMold,@fldPeakPressureMold,@fldFillTimeAir,@fldPeakPressureAir,@fldRowNo,@fldRowCnt)");
            Set_Parameter(insertTable154Cmd, "@fldEquipmentQual", EquipmentQual, DbType.Int32);

            if (!double.IsNaN(InjectionSpeed))
            {
                Set_Parameter(insertTable154Cmd, "@fldInjectionSpeed", InjectionSpeed, DbType.Double);
            }
            else
            {
                Set_Parameter(insertTable154Cmd, "@fldInjectionSpeed", System.DBNull.Value, DbType.Double);
            }
            if (!double.IsNaN(FillTimeMold))
            {
                Set_Parameter(insertTable154Cmd, "@fldFillTimeMold", FillTimeMold, DbType.Double);
            }
            else
            {
                Set_Parameter(insertTable154Cmd, "@fldFillTimeMold", System.DBNull.Value, DbType.Double);
            }
            if (!double.IsNaN(PeakPressureMold))
            {
                Set_Parameter(insertTable154Cmd, "@fldPeakPressureMold", PeakPressureMold, DbType.Double);
            }
            else
            {
                Set_Parameter(insertTable154Cmd, "@fldPeakPressureMold", System.DBNull.Value, DbType.Double);
            }

            if (!double.IsNaN(FillTimeAir))
            {
                Set_Parameter(insertTable154Cmd, "@fldFillTimeAir", FillTimeAir, DbType.Double);
            }
            else
            {
                Set_Parameter(insertTable154Cmd, "@fldFillTimeAir", System.DBNull.Value, DbType.Double);
            }
            if (!double.IsNaN(PeakPressureAir))
            {
                Set_Parameter(insertTable154Cmd, "@fldPeakPressureAir", PeakPressureAir, DbType.Double);
            }
            else
            {
                Set_Parameter(insertTable154Cmd, "@fldPeakPressureAir", System.DBNull.Value, DbType.Double);
            }
            Set_Parameter(insertTable154Cmd, "@fldRowNo", RowNo, DbType.Int32);
            Set_Parameter(insertTable154Cmd, "@fldRowCnt", RowCnt, DbType.Int32);
            return insertTable154Cmd;
        }

        /// <summary>
        /// Removes all load sensitivity rows of the run as one command, returned unexecuted.
        /// </summary>
        public DbCommand deleteLoadSensitivityTest(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand deleteTable154Cmd = Get_Command("DELETE FROM tblLoadSensitivityTest WHERE fldEquipmentQual = " + EquipmentQual);
            return deleteTable154Cmd;
        }

        /// <summary>
        /// Reads fldRowCnt from the first row ExecuteScalar sees for the run, so rows saved with
        /// RowCnt 12 give 12.
        /// </summary>
        public int GetRowCntLoadSensitivityTest(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand getRowCnt = Get_Command("SELECT fldRowCnt FROM tblLoadSensitivityTest WHERE fldEquipmentQual = " + EquipmentQual);
            object rowcnt = getRowCnt.ExecuteScalar();
            // No rows (null) or a NULL stored count both fall back to a grid of 10 rows.
            if (rowcnt == DBNull.Value || rowcnt == null)
                return 10;
            else
                return Convert.ToInt32(rowcnt);
        }

        public DbDataReader openLoadSensitivityTest(int EquipmentQual, int RowNo)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Fetches the row numbered RowNo of the run, so filling a grid of 10 rows takes 10
            // calls, each returning a reader the caller must close.
            DbCommand getLoadSensTest = Get_Command("SELECT * FROM tblLoadSensitivityTest WHERE fldEquipmentQual = " + EquipmentQual + " AND fldRowNo=" + RowNo);
            return getLoadSensTest.ExecuteReader();
        }
        #endregion
    }
}
