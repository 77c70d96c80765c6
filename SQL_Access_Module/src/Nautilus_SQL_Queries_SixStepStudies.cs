namespace SQL_Access_Module
{
    ///
    /// Provides SQL Commands and queries.
    ///
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    public partial class Nautilus_SQL_Queries
    {

        #region 6StepProcessStudy
        /// Provides SQL queries and commands related to 6StepProcessStudy
        ///
        /// Save new script for  6StepProcessStudy
        /// Id of 6StepProcessStudy
        /// Comments for 6StepProcessStudy
        /// Nozle Lnegth for 6StepProcessStudy
        /// Orifice Diameter for 6StepProcessStudy
        /// Maximum Pressure for 6StepProcessStudy
        /// Unit for Maximum Pressure in 6StepProcessStudy
        /// Flow Area for 6StepProcessStudy
        /// Peak Pressure for 6StepProcessStudy
        public SqlCommand save6Step_PressureDropStudy(int SixStepProcessStudyId, string comments,string NozzleLength
            ,string OrificeDiameter,double MaxPressureAvailable,string MaxPressureAvailableUnit,string FlowArea,double PeakPressure)
        {
            // The connection is shared by every method. It is opened here only if it is closed,
            // and it is never closed here, so the caller owns closing it.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // The command is returned without being run. The caller runs it, usually with
            // ExecuteNonQuery, and can enlist it in a transaction first.
            SqlCommand cmd = new SqlCommand("INSERT INTO tblPressureDropStudy(fld6StepProcessStudyId,fldComments,fldNozzleLength,fldOrificeDiameter,fldMaxPressureAvailable,fldMaxPressureAvailableUnit,fldFlowArea,fldPeakPressure) VALUES(@fld6StepProcessStudyId,@fldComments,@fldNozzleLength,@fldOrificeDiameter,@fldMaxPressureAvailable,@fldMaxPressureAvailableUnit,@fldFlowArea,@fldPeakPressure)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", SqlDbType.VarChar).Value = comments;
            cmd.Parameters.Add("@fldNozzleLength", SqlDbType.VarChar).Value = NozzleLength;
            cmd.Parameters.Add("@fldOrificeDiameter", SqlDbType.VarChar).Value = OrificeDiameter;
            // SQL Server real has no NaN value, so a NaN pressure is written as NULL. Any other
            // double, including infinities, is passed through as given.
            if (MaxPressureAvailable.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldMaxPressureAvailable", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldMaxPressureAvailable", SqlDbType.Real).Value = MaxPressureAvailable;
            }
            cmd.Parameters.Add("@fldMaxPressureAvailableUnit", SqlDbType.VarChar).Value = MaxPressureAvailableUnit;
            cmd.Parameters.Add("@fldFlowArea", SqlDbType.VarChar).Value = FlowArea;
            // Same rule as the maximum pressure: a NaN peak pressure is stored as NULL.
            if (PeakPressure.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldPeakPressure", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldPeakPressure", SqlDbType.Real).Value = PeakPressure;
            }
            return cmd;
        }

        ///
        /// Reads values of 6StepProcessStudy
        ///
        /// Read value for 6StepProcessStudy
        /// Id of 6StepProcessStudy
        /// SQL Reader contain values of 6StepProcessStudy
        public SqlDataReader read6Step_PressureDropStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Returns every stored pressure drop row for the study. The result is empty, not null,
            // when the study has none.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblPressureDropStudy WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            // The reader is also kept in readDtls and stays open on the shared connection. Without
            // MARS, it must be closed before any other command runs on that connection.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        ///
        /// Delete values of 6StepProcessStudy
        ///
        /// Delete values of 6StepProcessStudy
        /// Id of 6StepProcessStudy
        /// SQL Command  used to delete values of 6StepProcessStudy
        public SqlCommand delete6Step_PressureDropStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Builds a command that removes every pressure drop row of the study. Like the other
            // builders, it is not run here.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblPressureDropStudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }

        #endregion 6StepProcessStudy

        #region ProcessWindow

        /// Provides SQL queries and commands related to Process Window
        ///
        /// Insert new header script for  Process Window
        /// Id of Process Window
        /// column index of Process Window
        /// column header of Process Window
        public SqlCommand insertProcessWindowHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            // Header rows are keyed by study id and column index. This inserts a new row and does
            // not check whether that index already exists.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("INSERT INTO tblProcessWindowHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldColIndex", SqlDbType.Int).Value = ColIndex;
            cmd.Parameters.Add("@fldColHeader", SqlDbType.VarChar).Value = ColHeader;
            return cmd;
        }

        /// Provides SQL queries and commands related to Process Window
        ///
        /// Update new script for  Process Window
        /// Id of Process Window
        /// column index of Process Window
        /// column header of Process Window
        public SqlCommand updateProcessWindowHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Changes only the header text of an existing study and column pair. If no row
            // matches, it affects zero rows and inserts nothing.
            SqlCommand cmd = new SqlCommand("UPDATE tblProcessWindowHeader SET fldColHeader = @fldColHeader WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId  AND fldColIndex=@fldColIndex", con);
            cmd.Parameters.Add("@fldColHeader", SqlDbType.VarChar).Value = ColHeader;
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldColIndex", SqlDbType.Int).Value = ColIndex;
            return cmd;
        }

        ///
        /// Reads values of Process Window
        ///
        /// Read value for Process Window
        /// Id of Process Window
        /// SQL Reader contain column headers
        public SqlDataReader openProcessWindowHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // The id is an int, so the text built here can only hold digits and an optional minus
            // sign.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblProcessWindowHeader WHERE fld6StepProcessStudyId = "
                                            + SixStepProcessStudyId + "", con);
            // The open reader is returned to the caller, who must close it before the shared
            // connection is reused.
            return cmd.ExecuteReader();

        }

        ///
        /// Delete values of Process Window
        ///
        /// Delete values of Process Window
        /// Id of Process Window
        /// SQL Command  used to delete values of Process Window
        public SqlCommand deleteProcessWindowHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Removes all header rows of the study, whatever their column index.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblProcessWindowHeader WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);
            return cmd;
        }
        /// Provides SQL queries and commands related to ProcessWindow
        ///
        /// Insert new data script for ProcessWindow
        /// Id of ProcessWindow
        /// Comment of ProcessWindow
        /// Experiment number of ProcessWindow
        /// Column1 value of ProcessWindow
        /// Column2 value of ProcessWindow
        /// Column3 value of ProcessWindow
        public SqlCommand insertProcessWindowData(int SixStepProcessStudyId, string comments, int ExpNumber, double Col1Value,
            double Col2Value, double Col3Value)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("INSERT INTO tblProcessWindowData(fld6StepProcessStudyId,fldComments,fldExpNumber,fldCol1Value,fldCol2Value,fldCol3Value) VALUES(@fld6StepProcessStudyId,@fldComments,@fldExpNumber,@fldCol1Value,@fldCol2Value,@fldCol3Value)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", SqlDbType.VarChar).Value = comments;
            cmd.Parameters.Add("@fldExpNumber", SqlDbType.Int).Value = ExpNumber;
            // Each of the three column values is stored as NULL when it is NaN, so a blank cell in
            // the window grid survives a save and load.
            if (Col1Value.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldCol1Value", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldCol1Value", SqlDbType.Real).Value = Col1Value;
            }
            if (Col2Value.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldCol2Value", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldCol2Value", SqlDbType.Real).Value = Col2Value;
            }
            if (Col3Value.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldCol3Value", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldCol3Value", SqlDbType.Real).Value = Col3Value;
            }
            return cmd;
        }

        ///
        /// Reads values of ProcessWindow
        ///
        /// Read value for ProcessWindow
        /// Id of ProcessWindow
        /// SQL Reader contain values of ProcessWindow
        public SqlDataReader openProcessWindowData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Rows come back ordered by experiment number, so the grid is rebuilt in experiment
            // order, not in insert order.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblProcessWindowData WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + " ORDER BY fldExpNumber ASC", con);
            return cmd.ExecuteReader();

        }

        ///
        /// Delete values of Process Window
        ///
        /// Delete values of Process Window
        /// Id of Process Window
        /// SQL Command  used to delete values of Process Window
        public SqlCommand deleteProcessWindowData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Removes every data row of the study, for all experiment numbers.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblProcessWindowData WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);
            return cmd;
        }


        #endregion ProcessWindow

        #region CavityBalance

        /// Provides SQL queries and commands related to value Cavity Balance
        ///
        /// Save new script for value Cavity Balance
        /// Id of value Cavity Balance
        /// column index of value Cavity Balance
        /// column header of value Cavity Balance
        public SqlCommand insertCavityBalanceHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Cavity balance headers follow the same study id and column index scheme as the
            // process window headers.
            SqlCommand cmd = new SqlCommand("INSERT INTO tblCavityBalanceHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldColIndex", SqlDbType.Int).Value = ColIndex;
            cmd.Parameters.Add("@fldColHeader", SqlDbType.VarChar).Value = ColHeader;
            return cmd;
        }

        /// Provides SQL queries and commands related to Cavity Balance
        ///
        /// Save new header script for  Cavity Balance
        /// Id of Cavity Balance
        /// column index of Cavity Balance
        /// column header of Cavity Balance
        public SqlCommand updateCavityBalanceHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Only the header text changes. Study id and column index pick the row, and a missing
            // row gives zero affected rows.
            SqlCommand cmd = new SqlCommand("UPDATE tblCavityBalanceHeader SET fldColHeader = @fldColHeader WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId  AND fldColIndex=@fldColIndex", con);
            cmd.Parameters.Add("@fldColHeader", SqlDbType.VarChar).Value = ColHeader;
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldColIndex", SqlDbType.Int).Value = ColIndex;
            return cmd;
        }

        ///
        /// Reads values of Cavity Balance
        ///
        /// Read value for Cavity Balance
        /// Id of Cavity Balance
        /// SQL Reader contain column headers
        public SqlDataReader openCavityBalanceHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblCavityBalanceHeader WHERE fld6StepProcessStudyId = "
                                            + SixStepProcessStudyId + "", con);
            // The reader stays open on the shared connection until the caller closes it.
            return cmd.ExecuteReader();

        }

        ///
        /// Delete values of Cavity Balance header
        ///
        /// Delete values of Cavity Balance header
        /// Id of Cavity Balance header
        /// SQL Command  used to delete values of Cavity Balance header
        public SqlCommand deleteCavityBalanceHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Removes all cavity balance header rows of the study.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblCavityBalanceHeader WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);
            return cmd;
        }


        /// Provides SQL queries and commands related to Cavity Balance
        ///
        /// Insert new data script for Cavity Balance
        /// Id of Cavity Balance
        /// Comment of Cavity Balance
        /// Cavity no of Cavity Balance
        /// Column no of Cavity Balance
        /// Column value of Cavity Balance
        public SqlCommand insertCavityBalanceData(int SixStepProcessStudyId, string comments, int CavityNo, int ColNo, double ColValue)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Cavity balance data is stored one cell per row, keyed by cavity number and column
            // number, not one row per cavity.
            SqlCommand cmd = new SqlCommand("INSERT INTO tblCavityBalanceData(fld6StepProcessStudyId,fldComments,fldCavityNo,fldColNo,fldColValue) VALUES(@fld6StepProcessStudyId,@fldComments,@fldCavityNo,@fldColNo,@fldColValue)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", SqlDbType.VarChar).Value = comments;
            cmd.Parameters.Add("@fldCavityNo", SqlDbType.Int).Value = CavityNo;
            cmd.Parameters.Add("@fldColNo", SqlDbType.Int).Value = ColNo;
            // A NaN cell value is stored as NULL so that an empty grid cell stays empty after
            // reload.
            if (ColValue.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldColValue", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldColValue", SqlDbType.Real).Value = ColValue;
            }
            return cmd;
        }

        ///
        /// Reads values of Cavity Balance
        ///
        /// Read value for Cavity Balance
        /// Id of Cavity Balance
        /// SQL Reader contain values of Cavity Balance
        public SqlDataReader openCavityBalanceData(int SixStepProcessStudyId, int CavityNo, int ColNo)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Reads a single cell, picked by study, cavity number and column number. The reader is
            // empty when that cell was never saved.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblCavityBalanceData WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + " AND fldCavityNo="+CavityNo+" AND fldColNo="+ColNo+"", con);
            return cmd.ExecuteReader();

        }

        ///
        /// Delete values of Cavity Balance
        ///
        /// Delete values of Cavity Balance
        /// Id of Cavity Balance
        /// SQL Command  used to delete values of Cavity Balance
        public SqlCommand deleteCavityBalanceData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Removes every cell of the study, for all cavities and columns.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblCavityBalanceData WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);
            return cmd;
        }

        ///
        ///Get Datagrid Col Cnt
        ///
        ///Get Cnt from colHeader
        ///Id of 6 step process
        ///Return No of columns
        public int GetColCntCavityBalance(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // COUNT skips rows whose header text is NULL, so the result is the number of named
            // columns. For example, three headers with one NULL give 2.
            SqlCommand cmd = new SqlCommand("SELECT COUNT(fldColHeader) FROM tblCavityBalanceHeader WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);

            // A COUNT query always returns one row, so the value read here is a number.
            object val = cmd.ExecuteScalar();
            if (val == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(val);
        }


        #endregion CavityBalance

        #region GateSealStudy

        /// Provides SQL queries and commands related to Gate Seal Study
        ///
        /// Insert new script for  Gate Seal Study
        /// Id of Gate Seal Study
        /// Comments for Gate Seal Study
        /// Time for Gate Seal Study
        /// Column id for Gate Seal Study
        /// Column name for Gate Seal Study
        /// Column value for Gate Seal Study
        public SqlCommand save6Step_GateSealStudy(int SixStepProcessStudyId, string comments, double Time, double colID, string colName, string colVal)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Each call stores one cell of the gate seal grid, keyed by time and column id. The
            // comment is repeated on every row.
            SqlCommand cmd = new SqlCommand("INSERT INTO tblGateSealStudy(fld6StepProcessStudyId,fldTime,fldColId,fldCoName,fldColVal,fldComment) VALUES(@fld6StepProcessStudyId,@fldTime,@fldColId,@fldCoName,@fldColVal,@fldComment)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            // A NaN time is stored as NULL.
            if (Time.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldTime", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldTime", SqlDbType.Real).Value = Time;
            }
            cmd.Parameters.Add("@fldColId", SqlDbType.Real).Value = colID;
            cmd.Parameters.Add("@fldCoName", SqlDbType.VarChar).Value = colName;
            // A null column value is stored as NULL. Any other text is stored as given, with no
            // numeric check.
            if (colVal == null)
            {
                cmd.Parameters.Add("@fldColVal", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldColVal", SqlDbType.VarChar).Value = colVal;
            }
            cmd.Parameters.Add("@fldComment", SqlDbType.VarChar).Value = comments;
            return cmd;
        }

        ///
        /// Reads values of Gate Seal Study
        ///
        /// Read value for Gate Seal Study
        /// Id of Gate Seal Study
        /// SQL Reader contain values of Gate Seal Study
        public SqlDataReader read6Step_GateSealStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Returns all gate seal cells of the study. The caller rebuilds the grid from time and
            // column id.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblGateSealStudy WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            // The reader is kept in readDtls and stays open on the shared connection until the
            // caller closes it.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        ///
        /// Delete values of Gate Seal Study
        ///
        /// Delete values of Gate Seal Study
        /// Id of Gate Seal Study
        /// SQL Command  used to delete values of Gate Seal Study
        public SqlCommand delete6Step_GateSealStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Removes every gate seal cell of the study.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblGateSealStudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }

        #endregion GateSealStudy

        #region HotGateSealStudy

        /// <summary>
        /// Unlike most delete methods in this class, this one runs its command at once instead of
        /// returning it.
        /// </summary>
        public void delete6Step_HotGateSealStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Removes every hot-runner gate seal row of the study, including the stored binary
            // data.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblHotrunnerGatesealstudy WHERE fld6StepProcessStudyId = "
                                            + SixStepProcessStudyId + "", con);
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Stores the binary data together with the axis limits in one row, and runs the insert at
        /// once. A null array throws NullReferenceException at array.Length before anything is
        /// sent.
        /// </summary>
        public void saveHotGatesealStudy(int SixStepProcessStudyId, Byte[] array, string fldComment, double fldMinx, double fldMaxx, double fldMiny, double fldMaxy)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("insert into tblHotrunnerGatesealstudy(fld6StepProcessStudyId, fldData, fldComment,fldMinx,fldMaxx,fldMiny,fldMaxy) values (@fld6StepProcessStudyId, @fldData, @fldComment,@fldMinx,@fldMaxx,@fldMiny,@fldMaxy)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            // The parameter size is set to the array length, so the whole array is sent. An empty
            // array stores a zero-length value, not NULL.
            cmd.Parameters.Add("@fldData", SqlDbType.VarBinary, array.Length).Value = array;
            cmd.Parameters.Add("@fldComment", SqlDbType.VarChar).Value = fldComment;
            // Each axis limit is stored as NULL when it is NaN, so an unset limit can be told
            // apart from zero.
            if (fldMinx.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldMinx", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldMinx", SqlDbType.Real).Value = fldMinx;
            }

            if (fldMaxx.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldMaxx", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldMaxx", SqlDbType.Real).Value = fldMaxx;
            }

            if (fldMiny.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldMiny", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldMiny", SqlDbType.Real).Value = fldMiny;
            }

            if (fldMaxy.ToString().Equals("NaN"))
            {
                cmd.Parameters.Add("@fldMaxy", SqlDbType.Real).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldMaxy", SqlDbType.Real).Value = fldMaxy;
            }

            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns null when the study has no hot-runner gate seal row.
        /// </summary>
        public byte[] readHotGatesealStudy(int SixStepProcessStudyId)
        {
            byte[] img = null;
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // When the study has more than one row, ExecuteScalar uses only the first row
            // returned.
            SqlCommand cmd = new SqlCommand("select fldData from tblHotrunnerGatesealstudy WHERE fld6StepProcessStudyId = "
                                            + SixStepProcessStudyId + "", con);
            object val = cmd.ExecuteScalar();
            if (val != null)
            {
                img = (byte[])cmd.ExecuteScalar();

            }
            return img;
        }


        /// <summary>
        /// Reads the comment and the four axis limits without the binary data, so the limits can be
        /// loaded without fetching the blob.
        /// </summary>
        public SqlDataReader read6Step_HotGateSealStudyComment(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("select fldComment,fldMinx,fldMaxx,fldMiny,fldMaxy from tblHotrunnerGatesealstudy WHERE fld6StepProcessStudyId = "
                                            + SixStepProcessStudyId + "", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            // The reader is kept in readDtls and stays open on the shared connection until the
            // caller closes it.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        #endregion HotGateSealStudy

        #region CoolingTimeStudy

        /// Provides SQL queries and commands related to value Cooling Time Study
        ///
        /// Save new script for value Cooling Time Study
        /// Id of value Cooling Time Study
        public SqlCommand insertCoolingTimeStudyHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Cooling time headers use the same study id and column index scheme as the other
            // grids.
            SqlCommand cmd = new SqlCommand("INSERT INTO tblCoolingTimeStudyHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldColIndex", SqlDbType.Int).Value = ColIndex;
            cmd.Parameters.Add("@fldColHeader", SqlDbType.VarChar).Value = ColHeader;
            return cmd;
        }

        /// Provides SQL queries and commands related to Cooling Time Study
        ///
        /// Save new header script for  Cooling Time Study
        /// Id of Cooling Time Study
        /// column index of Cooling Time Study
        /// column header of Cooling Time Study
        public SqlCommand updateCoolingTimeStudyHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Changes only the header text. A missing study and column pair gives zero affected
            // rows.
            SqlCommand cmd = new SqlCommand("UPDATE tblCoolingTimeStudyHeader SET fldColHeader = @fldColHeader WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId  AND fldColIndex=@fldColIndex", con);
            cmd.Parameters.Add("@fldColHeader", SqlDbType.VarChar).Value = ColHeader;
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldColIndex", SqlDbType.Int).Value = ColIndex;
            return cmd;
        }

        ///
        /// Reads values of Cooling Time Study
        ///
        /// Read value for Cooling Time Study
        /// Id of Cooling Time Study
        /// SQL Reader contain column headers
        public SqlDataReader openCoolingTimeStudyHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblCoolingTimeStudyHeader WHERE fld6StepProcessStudyId = "
                                            + SixStepProcessStudyId + "", con);
            // The reader stays open on the shared connection until the caller closes it.
            return cmd.ExecuteReader();

        }

        ///
        /// Delete values of Cooling Time Study header
        ///
        /// Delete values of Cooling Time Study header
        /// Id of Cooling Time Study header
        /// SQL Command  used to delete values of Cooling Time Study header
        public SqlCommand deleteCoolingTimeStudyHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Removes all cooling time header rows of the study.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblCoolingTimeStudyHeader WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);
            return cmd;
        }


        /// Provides SQL queries and commands related to Cooling Time Study
        ///
        /// Insert new data script for Cooling Time Study
        /// Id of Cooling Time Study
        /// Comment of Cooling Time Study
        /// Row no of Cooling Time Study
        /// Column no of Cooling Time Study
        /// Column value of Cooling Time Study
        public void insertCoolingTimeStudyData(int SixStepProcessStudyId, string comments, int RowNo, int ColNo, string ColValue)
        {

            // This insert runs at once instead of returning a command. A caller saving a whole
            // grid runs one insert per cell.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Cells are keyed by row number and column number. The row count is stored separately
            // in tblCoolingTimeStudyRowCount.
            SqlCommand cmd = new SqlCommand("INSERT INTO tblCoolingTimeStudyData(fld6StepProcessStudyId,fldComments,fldRowNo,fldColNo,fldColValue) VALUES(@fld6StepProcessStudyId,@fldComments,@fldRowNo,@fldColNo,@fldColValue)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", SqlDbType.VarChar).Value = comments;
            cmd.Parameters.Add("@fldRowNo", SqlDbType.Int).Value = RowNo;
            cmd.Parameters.Add("@fldColNo", SqlDbType.Int).Value = ColNo;
            // The value arrives as text, so it is compared with the text of double.NaN in the
            // current culture. A matching value is stored as NULL.
            if (ColValue.Equals(double.NaN.ToString()))
            {
                cmd.Parameters.Add("@fldColValue", SqlDbType.VarChar).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldColValue", SqlDbType.Real).Value = ColValue;
            }
            cmd.ExecuteNonQuery();
        }

        ///
        /// Reads values of Cooling Time Study
        ///
        /// Read value for Cooling Time Study
        /// Id of Cooling Time Study
        /// SQL Reader contain values of Cooling Time Study
        public SqlDataReader openCoolingTimeStudyData(int SixStepProcessStudyId, int RowNo, int ColNo)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Reads a single cell, picked by study, row number and column number. The reader is
            // empty when that cell was never saved.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblCoolingTimeStudyData WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + " AND fldRowNo=" + RowNo + " AND fldColNo=" + ColNo + "", con);
            return cmd.ExecuteReader();

        }

        ///
        /// Delete values of Cooling Time Study
        ///
        /// Delete values of Cooling Time Study
        /// Id of Cooling Time Study
        /// SQL Command  used to delete values of Cooling Time Study
        public SqlCommand deleteCoolingTimeStudyData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Removes every cooling time cell of the study.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblCoolingTimeStudyData WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);
            return cmd;
        }

        ///
        ///Get Datagrid Col Cnt
        ///
        ///Get Cnt from colHeader
        ///Id of 6 step process
        ///Return No of columns
        public int GetColCntCoolingTimeStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Counts only headers whose text is not NULL. For example, four headers with one NULL
            // give 3.
            SqlCommand cmd = new SqlCommand("SELECT COUNT(fldColHeader) FROM tblCoolingTimeStudyHeader WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);

            object val = cmd.ExecuteScalar();
            if (val == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(val);
        }



        /// Provides SQL queries and commands related to CoolingTimeStudy
        ///
        /// Insert row count script for CoolingTimeStudy
        /// Id of CoolingTimeStudy
        /// Row count of CoolingTimeStudy
        public SqlCommand insertRowCntCoolingTimeStudyData(int SixStepProcessStudyId, int RowCnt)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // One row per study is expected. A second insert without deleting first adds another
            // row.
            SqlCommand cmd = new SqlCommand("INSERT INTO tblCoolingTimeStudyRowCount(fld6StepProcessStudyId,fldRowCnt) VALUES(@fld6StepProcessStudyId,@fldRowCnt)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldRowCnt", SqlDbType.Int).Value = RowCnt;
            return cmd;
        }

        ///
        /// Delete values of CoolingTimeStudy row count
        ///
        /// Delete values of CoolingTimeStudy
        /// Id of CoolingTimeStudy
        /// SQL Command  used to delete values of CoolingTimeStudy
        public SqlCommand deleteRowCntCoolingTimeStudyData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Removes the stored row count of the study.
            SqlCommand cmd = new SqlCommand("DELETE FROM tblCoolingTimeStudyRowCount WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);
            return cmd;
        }

        ///
        ///Get CoolingTimeStudy Row Cnt
        ///
        ///Get Cnt from CoolingTimeStudy
        ///Id of 6 step process
        ///Return No of rows
        public int GetRowCntCoolingTimeStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // With no row, ExecuteScalar returns null and Convert.ToInt32(null) gives 0, as does a
            // NULL count. With several rows, only the first is used.
            SqlCommand cmd = new SqlCommand("SELECT fldRowCnt FROM tblCoolingTimeStudyRowCount WHERE fld6StepProcessStudyId = "
                + SixStepProcessStudyId + "", con);

            object val = cmd.ExecuteScalar();
            if (val == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(val);
        }

        #endregion

        #region Ini Path
        /// Reads value of Path
        /// 
        /// Reads path
        /// path of database
        public static string readPath()
        {
            // The path is resolved on every call and is not cached.
            string sPath = "";
            // BaseDirectory normally ends with a directory separator, which is why the file name
            // is appended directly. Without the ini file, the database under AppData next to the
            // program is used.
            if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Nautilus.ini"))
                sPath = AppDomain.CurrentDomain.BaseDirectory + "AppData\\Nautilus.mdb";
            else
                sPath = SQL_Access_Module.Nautilus_SQL_Queries.iniPath.IniReadValue("Info", "FileUploadPath");
            return sPath;

        }

        /// <summary>
        /// Counts experiment headers of one mould saved on one calendar day.
        /// </summary>
        public int GetCountDateExperimentHeader(DateTime date, int MoldID)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Only rows that match both the date and the mould number are counted. The result is 0
            // when none match.
            SqlCommand cmd = new SqlCommand("SELECT COUNT(dateInsert) FROM tblExperimentHeader WHERE dateInsert = @dateInsert AND moldno = @moldno", con);
            // SqlDbType.Date sends only the date part, so the time of day in the argument has no
            // effect on the match.
            cmd.Parameters.Add("@dateInsert", SqlDbType.Date).Value = date;
            cmd.Parameters.Add("@moldno", SqlDbType.Int).Value = MoldID;
            object val = cmd.ExecuteScalar();
            if (val == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(val);
        }

        #endregion Ini Path

    }
}
