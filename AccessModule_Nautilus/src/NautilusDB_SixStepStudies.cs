/*
 * Builds and runs OleDb SQL commands for the six-step process study tables: viscosity curve,
 * pressure drop, process window, cavity balance, gate seal, hot-runner gate seal and cooling time.
 * Every row is scoped by fld6StepProcessStudyId. Each method first opens the shared connection con
 * if it is closed and leaves it open. Most insert, update and delete methods return an unexecuted
 * OleDbCommand for the caller to run, while the hot-runner and cooling-data methods execute their
 * own statements. Readers come back open, and some are also stored in the shared readDtls field,
 * which each such read overwrites.
 */
using System;
using System.Linq;
using System.Data.OleDb;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        #region ViscocityCurve

        // Save 6Step ViscocityCurve
        public OleDbCommand save6Step_ViscocityCurve(int SixStepProcessStudyId, string comments, double InjectinSpeed, double FillTime, double HydraulicPressure, double Viscocity, double ShearRate,string InjectionSpeedUnits,double IntensificationRatio,string Pressure_Unit)
        {
            // The connection is opened only when its state is Closed, and it stays open
            // afterwards. This matters because the returned command is bound to con and is
            // executed later by the caller.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // OleDb binds these placeholders by position, not by name. The Add calls below must
            // therefore follow the column order of this VALUES list exactly.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblViscocityCurve(fld6StepProcessStudyId,fldComments,fldInjectinSpeed,fldFillTime,fldHydraulicPressure,fldViscocity,fldShearRate,fldInjectionSpeedUnits,fldIntensificationRatio,fld_Pressure_Unit)" +
                " VALUES(@fld6StepProcessStudyId,@fldComments,@fldInjectinSpeed,@fldFillTime,@fldHydraulicPressure,@fldViscocity,@fldShearRate,@fldInjectionSpeedUnits,@fldIntensificationRatio,@fld_Pressure_Unit)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", OleDbType.VarChar).Value = comments;
            // A NaN value, recognised by its string form, is stored as database NULL instead of a
            // number. The same rule is applied to all six double arguments of this method. For
            // example, a fill time of NaN stores NULL, while 0.0 stores 0.
            if (InjectinSpeed.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldInjectinSpeed", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldInjectinSpeed", OleDbType.Double).Value = InjectinSpeed;

            if (FillTime.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldFillTime", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldFillTime", OleDbType.Double).Value = FillTime;

            if (HydraulicPressure.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldHydraulicPressure", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldHydraulicPressure", OleDbType.Double).Value = HydraulicPressure;

            if (Viscocity.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldViscocity", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldViscocity", OleDbType.Double).Value = Viscocity;

            if (ShearRate.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldShearRate", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldShearRate", OleDbType.Double).Value = ShearRate;  

            // The unit text is stored as given, with no NaN or null handling. It is added between
            // shear rate and intensification ratio so the position matches the placeholder list.
            cmd.Parameters.Add("@fldInjectionSpeedUnits", OleDbType.VarChar).Value = InjectionSpeedUnits;

            if (IntensificationRatio.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldIntensificationRatio", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldIntensificationRatio", OleDbType.Double).Value = IntensificationRatio;  

            
            // The pressure unit is added last because it is the final placeholder. Nothing is
            // written until the caller executes the returned command.
            cmd.Parameters.Add("@fld_Pressure_Unit", OleDbType.VarChar).Value = Pressure_Unit;

            return cmd;
        }

        //Read 6Step ViscocityCurveData
        public OleDbDataReader read6Step_ViscosityCurveData(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns every viscosity row of one study. The query has no ORDER BY, so the row
            // order is not fixed.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblViscocityCurve WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            // The open reader is also kept in the shared readDtls field. A later call to any
            // method that assigns readDtls replaces this reference, and closing the reader is left
            // to the caller.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Delete 6Step ViscosityCurveData
        public OleDbCommand delete6Step_ViscosityCurve(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The int id is concatenated straight into the SQL, so it always renders as a plain
            // number. When executed, the command removes every viscosity row of the study.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblViscocityCurve WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }

        #endregion

        #region PressureDropStudy

        // Save 6Step PressureDropStudy
        public OleDbCommand save6Step_PressureDropStudy(int SixStepProcessStudyId, string comments, string NozzleLength, string OrificeDiameter, double MaxPressureAvailable, string MaxPressureAvailableUnit, string FlowArea, double PeakPressure)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Nozzle length, orifice diameter and flow area are text and are stored exactly as
            // given. Only the two double columns go through the NaN-to-NULL rule.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblPressureDropStudy(fld6StepProcessStudyId,fldComments,fldNozzleLength,fldOrificeDiameter,fldMaxPressureAvailable,fldMaxPressureAvailableUnit,fldFlowArea,fldPeakPressure)" +
                " VALUES(@fld6StepProcessStudyId,@fldComments,@fldNozzleLength,@fldOrificeDiameter,@fldMaxPressureAvailable,@fldMaxPressureAvailableUnit,@fldFlowArea,@fldPeakPressure)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", OleDbType.VarChar).Value = comments;
            cmd.Parameters.Add("@fldNozzleLength", OleDbType.VarChar).Value = NozzleLength;
            cmd.Parameters.Add("@fldOrificeDiameter", OleDbType.VarChar).Value = OrificeDiameter;
            if (MaxPressureAvailable.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldMaxPressureAvailable", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldMaxPressureAvailable", OleDbType.Double).Value = MaxPressureAvailable;

            cmd.Parameters.Add("@fldMaxPressureAvailableUnit", OleDbType.VarChar).Value = MaxPressureAvailableUnit;
            cmd.Parameters.Add("@fldFlowArea", OleDbType.VarChar).Value = FlowArea;
            // Peak pressure follows the same rule as maximum pressure. For example, double.NaN
            // becomes NULL, while 250.5 is stored as 250.5.
            if (PeakPressure.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldPeakPressure", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldPeakPressure", OleDbType.Double).Value = PeakPressure;

            // The command is returned unexecuted, so no row exists until the caller runs it.
            return cmd;
        }

        //Read 6Step PressureDropStudy data
        public OleDbDataReader read6Step_PressureDropStudy(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblPressureDropStudy WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            // The reader is kept in readDtls as well as returned, so the next read that assigns
            // that field replaces it.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Delete 6Step PressureDropStudy data
        public OleDbCommand delete6Step_PressureDropStudy(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // When executed, this removes every pressure drop row of the study.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblPressureDropStudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }

        #endregion

        #region ProcessWindowHeader

        // insert 6Step ProcessWindowHeader
        public OleDbCommand insertProcessWindowHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Each header row records one column: ColIndex gives the position and ColHeader the
            // header text, scoped by study id. Nothing here rejects a second row with the same
            // study and ColIndex.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblProcessWindowHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader)" +
                " VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)", con);
          
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = ColIndex;
            cmd.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = ColHeader;
            return cmd;
        }

        //Update 6Step processWindowHeader
        public OleDbCommand updateProcessWindowHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // OleDb binds by position, not by name. The Add order below (header, then study id,
            // then column index) must therefore match the SET-then-WHERE placeholder order,
            // whatever the placeholders are called.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblProcessWindowHeader SET " +
            "fldColHeader = @fldColHeader " +
             "WHERE fld6StepProcessStudyId = @6StepProcessStudyId " +
            " AND fldColIndex=@fldColIndex", con);
            cmd.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = ColHeader;
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            // Only rows with this study and column index are changed. If no such row exists, the
            // update affects zero rows and inserts nothing.
            cmd.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = ColIndex;
            return cmd;
        }

        //Read 6Step ProcessWindowHeader
        public OleDbDataReader openProcessWindowHeader(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns all header rows of the study with no ORDER BY. Unlike some readers, this one
            // is not stored in readDtls, so the caller holds the only reference.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblProcessWindowHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId, con);
            return cmd.ExecuteReader();
        }

        //Delete 6Step ProcessWindowHeader
        public OleDbCommand deleteProcessWindowHeader(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // When executed, this removes every process window header of the study. The study's
            // data rows live in tblProcessWindowData and are removed separately by
            // deleteProcessWindowData.
            OleDbCommand cmd = new OleDbCommand("DELETE FROM tblProcessWindowHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }

        #endregion

        #region ProcessWindowData

        // insert 6Step processWindowData
        public OleDbCommand insertProcessWindowData(int SixStepProcessStudyId, string comments, int ExpNumber, double Col1Value, double Col2Value, double Col3Value)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Each row stores one experiment number with three numeric values, bound in the
            // placeholder order shown.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblProcessWindowData(fld6StepProcessStudyId,fldComments,fldExpNumber,fldCol1Value,fldCol2Value,fldCol3Value)" +
                " VALUES(@fld6StepProcessStudyId,@fldComments,@fldExpNumber,@fldCol1Value,@fldCol2Value,@fldCol3Value)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", OleDbType.VarChar).Value = comments;
            cmd.Parameters.Add("@fldExpNumber", OleDbType.Integer).Value = ExpNumber;
            // Each of the three values is checked on its own and stored as NULL when NaN. For
            // example, values (5.2, NaN, 7) are stored as 5.2, NULL, 7.
            if (Col1Value.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldCol1Value", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldCol1Value", OleDbType.Double).Value = Col1Value;

            if (Col2Value.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldCol2Value", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldCol2Value", OleDbType.Double).Value = Col2Value;

            if (Col3Value.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldCol3Value", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldCol3Value", OleDbType.Double).Value = Col3Value;

            return cmd;
        }

        //Read 6Step ProcessWindowData
        public OleDbDataReader openProcessWindowData(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Rows are sorted by fldExpNumber ascending, so experiments come back as 1, 2, 3
            // whatever the insert order. The order among rows sharing one experiment number is not
            // fixed.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblProcessWindowData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + " ORDER BY fldExpNumber ASC", con);
            return cmd.ExecuteReader();
        }

        //Delete 6Step ProcessWindowData
        public OleDbCommand deleteProcessWindowData(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // When executed, this removes every process window data row of the study.
            OleDbCommand cmd = new OleDbCommand("DELETE FROM tblProcessWindowData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }


        #endregion

        #region CavityBalanceHeader

        // insert 6Step CavityBalanceHeader
        public OleDbCommand insertCavityBalanceHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Same layout and positional binding as the process window header, but stored in the
            // cavity balance header table.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblCavityBalanceHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader)" +
                " VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)", con);
          
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = ColIndex;
            cmd.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = ColHeader;
            return cmd;
        }

        //Update 6Step CavityBalanceHeader
        public OleDbCommand updateCavityBalanceHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The Add order must match the placeholders' order (SET header, then study id, then
            // column index), because OleDb ignores the names.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblCavityBalanceHeader SET " +
            "fldColHeader = @fldColHeader " +
             "WHERE fld6StepProcessStudyId = @6StepProcessStudyId " +
            " AND fldColIndex=@fldColIndex", con);
            cmd.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = ColHeader;
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            // Only the row with this study and ColIndex is updated; a missing row means zero rows
            // are affected.
            cmd.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = ColIndex;
            return cmd;
        }

        //Read 6Step CavityBalanceHeader
        public OleDbDataReader openCavityBalanceHeader(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns the study's cavity balance headers with no ORDER BY. The reader is not
            // stored in readDtls.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblCavityBalanceHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId, con);
            return cmd.ExecuteReader();
        }

        //Delete 6Step CavityBalanceHeader
        public OleDbCommand deleteCavityBalanceHeader(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // When executed, this removes every cavity balance header of the study.
            OleDbCommand cmd = new OleDbCommand("DELETE FROM tblCavityBalanceHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }

        #endregion

        #region CavityBalanceData

        // insert 6Step CavityBalanceData
        public OleDbCommand insertCavityBalanceData(int SixStepProcessStudyId, string comments, int CavityNo, int ColNo, double ColValue)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Each row stores one grid cell, located by the pair CavityNo and ColNo. For example,
            // a grid of 4 cavities by 3 columns takes 12 inserts for one study.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblCavityBalanceData(fld6StepProcessStudyId,fldComments,fldCavityNo,fldColNo,fldColValue)" +
                " VALUES(@fld6StepProcessStudyId,@fldComments,@fldCavityNo,@fldColNo,@fldColValue)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", OleDbType.VarChar).Value = comments;
            cmd.Parameters.Add("@fldCavityNo", OleDbType.Integer).Value = CavityNo;
            cmd.Parameters.Add("@fldColNo", OleDbType.Integer).Value = ColNo;
            // A NaN cell value is stored as NULL, so blank cells still occupy a row.
            if (ColValue.ToString().Equals("NaN"))
                 cmd.Parameters.Add("@fldColValue", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldColValue", OleDbType.Double).Value = ColValue;

            return cmd;
        }

        //Read 6Step CavityBalanceData
        public OleDbDataReader openCavityBalanceData(int SixStepProcessStudyId,int CavityNo, int ColNo)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // All three integers are concatenated into the SQL to narrow the result to one cell.
            // If no such cell exists, the reader simply has no rows rather than raising an error.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblCavityBalanceData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + " AND fldCavityNo=" + CavityNo + " AND fldColNo=" + ColNo, con);
            return cmd.ExecuteReader();
        }

        //Delete 6Step CavityBalanceData
        public OleDbCommand deleteCavityBalanceData(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // When executed, this removes all cavity balance cells of the study, across every
            // cavity and column.
            OleDbCommand cmd = new OleDbCommand("DELETE FROM tblCavityBalanceData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }
        #endregion

        #region Get column count cavity balance
        /// <summary>
        /// Counts the non-null fldColHeader values among the study's cavity balance headers and
        /// runs the count at once. For example, three header rows, one of them with a NULL header,
        /// give 2.
        /// </summary>
        public int GetColCntCavityBalance(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT COUNT(fldColHeader) FROM tblCavityBalanceHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "",con);

            object obj = cmd.ExecuteScalar();
            // A null scalar is mapped to 0 here. A study with no headers also gives 0, since COUNT
            // returns 0 for no rows.
            if (obj == DBNull.Value)
                return 0;
           
                return Convert.ToInt32(obj);
           
        }

        #endregion

        #region GateSealStudy

        // Save 6Step GateSealStudy
        public OleDbCommand save6Step_GateSealStudy(int SixStepProcessStudyId, string comments, double Time, double colID,string colName,string colVal)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The table's column names differ from the method parameters: colID goes to fldColId,
            // colName to fldCoName and comments to fldComment. Because binding is positional,
            // comments is added last to match the final placeholder.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblGateSealStudy(fld6StepProcessStudyId,fldTime,fldColId,fldCoName,fldColVal,fldComment)" +
                " VALUES(@fld6StepProcessStudyId,@fldTime,@fldColId,@fldCoName,@fldColVal,@fldComments)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            // A NaN time is stored as NULL; any other time is stored as a double.
            if (Time.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldTime", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldTime", OleDbType.Double).Value = Time;
            // colID is bound as a Double, not an integer, and it gets no NaN check.
            cmd.Parameters.Add("@fldColId", OleDbType.Double).Value = colID;
            cmd.Parameters.Add("@fldCoName", OleDbType.VarChar).Value = colName;
            // A null colVal is stored as NULL. Any non-null string is bound as text.
            if (colVal == null)
                 cmd.Parameters.Add("@fldColVal", OleDbType.Double).Value = DBNull.Value;
            else
               cmd.Parameters.Add("@fldColVal", OleDbType.VarChar).Value = colVal;
            cmd.Parameters.Add("@fldComment", OleDbType.VarChar).Value = comments;
            
            return cmd;
        }

        //Read 6Step GateSealStudy data
        public OleDbDataReader read6Step_GateSealStudy(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblGateSealStudy WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            // The reader is also stored in readDtls, which the next such read overwrites.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Delete 6Step GateSealStudy data
        public OleDbCommand delete6Step_GateSealStudy(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // When executed, this removes every gate seal row of the study. It does not touch the
            // hot-runner table.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblGateSealStudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }

        /// <summary>
        /// Unlike the command-returning deletes, this runs the DELETE at once and returns nothing.
        /// It removes every hot-runner gate seal row of the study.
        /// </summary>
        public void delete6Step_HotGateSealStudy(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblHotrunnerGatesealstudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes one hot-runner gate seal row immediately. The array must not be null, because its
        /// Length sizes the binary parameter.
        /// </summary>
        public void saveHotGatesealStudy(int SixStepProcessStudyId, byte[] array, string fldComment, double fldMinx, double fldMaxx, double fldMiny, double fldMaxy)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("insert into tblHotrunnerGatesealstudy(fld6StepProcessStudyId, fldData, fldComment,fldMinx,fldMaxx,fldMiny,fldMaxy) values (@fld6StepProcessStudyId, @fldData, @fldComment,@fldMinx,@fldMaxx,@fldMiny,@fldMaxy)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            // The bytes go into fldData as a long binary value whose declared size is the array
            // length.
            cmd.Parameters.Add("@fldData", OleDbType.LongVarBinary, array.Length).Value = array;


            cmd.Parameters.Add("@fldComment", OleDbType.VarChar).Value = fldComment;
            // The four min/max values are each checked on their own. For example, fldMinx = NaN
            // stores NULL while fldMaxx = 100 stores 100.
            if (fldMinx.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldMinx", OleDbType.Double).Value = DBNull.Value;
            else
                cmd.Parameters.Add("@fldMinx", OleDbType.Double).Value = fldMinx;

            if (fldMaxx.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldMaxx", OleDbType.Double).Value = DBNull.Value;
            else
                cmd.Parameters.Add("@fldMaxx", OleDbType.Double).Value = fldMaxx;

            if (fldMiny.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldMiny", OleDbType.Double).Value = DBNull.Value;
            else
                cmd.Parameters.Add("@fldMiny", OleDbType.Double).Value = fldMiny;

            if (fldMaxy.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldMaxy", OleDbType.Double).Value = DBNull.Value;
            else
                cmd.Parameters.Add("@fldMaxy", OleDbType.Double).Value = fldMaxy;
            // Nothing is deleted first, so saving twice for one study leaves two rows.
            // delete6Step_HotGateSealStudy clears them.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the fldData bytes of the first matching row. It returns null when the study has
        /// no hot-runner row, because ExecuteScalar yields null when the query returns no rows.
        /// </summary>
        public byte[] readHotGatesealStudy(int SixStepProcessStudyId)
        {
            byte[] arrb = null;
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();


            OleDbCommand cmd = new OleDbCommand("select fldData from tblHotrunnerGatesealstudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId, con);
            object obj;
            obj = cmd.ExecuteScalar();
            // Only a non-null scalar leads to a cast. The query is then run a second time, and
            // that second result is the one cast to byte[].
            if (obj != null)
            {
                arrb = (byte[])cmd.ExecuteScalar();
            }
            return arrb;
        }

        public OleDbDataReader read6Step_HotGateSealStudyComment(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Selects the comment and the four min/max columns for the study, with the id
            // concatenated into the SQL text.
            OleDbCommand cmd = new OleDbCommand("select fldComment,fldMinx,fldMaxx,fldMiny,fldMaxy from tblHotrunnerGatesealstudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId, con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            // The reader is also stored in readDtls, so it shares the overwrite behaviour of the
            // other readers.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        #endregion

        #region CoolingTimeStudy

        // insert 6Step CoolingTimeStudyHeader
        public OleDbCommand insertCoolingTimeStudyHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Same header layout as the process window and cavity balance headers, stored in the
            // cooling time study header table.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblCoolingTimeStudyHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader)" +
                " VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = ColIndex;
            cmd.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = ColHeader;
            return cmd;
        }

        //Update 6Step CoolingTimeStudyHeader
        public OleDbCommand updateCoolingTimeStudyHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Binding is positional, so the header, study id and column index must be added in
            // that order to match SET then WHERE.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblCoolingTimeStudyHeader SET " +
            "fldColHeader = @fldColHeader " +
             "WHERE fld6StepProcessStudyId = @6StepProcessStudyId " +
            " AND fldColIndex=@fldColIndex", con);
            cmd.Parameters.Add("@fldColHeader", OleDbType.VarChar).Value = ColHeader;
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            // Only the matching study and column index row is changed; if none exists, zero rows
            // are affected.
            cmd.Parameters.Add("@fldColIndex", OleDbType.Integer).Value = ColIndex;
            return cmd;
        }

        //Read 6Step CoolingTimeStudyHeader
        public OleDbDataReader openCoolingTimeStudyHeader(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Returns the study's cooling time headers with no ORDER BY, and does not store the
            // reader in readDtls.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblCoolingTimeStudyHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId, con);
            return cmd.ExecuteReader();
        }

        //Delete 6Step CoolingTimeStudyHeader
        public OleDbCommand deleteCoolingTimeStudyHeader(int SixStepProcessStudyId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // When executed, this removes every cooling time header of the study. Nothing in this
            // file deletes cooling time data rows.
            OleDbCommand cmd = new OleDbCommand("DELETE FROM tblCoolingTimeStudyHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId + "", con);
            return cmd;
        }


        // insert 6Step CoolingTimeStudyData
        public void insertCoolingTimeStudyData(int SixStepProcessStudyId, string comments, int RowNo, int ColNo, string ColValue)
        {
            // Unlike the header methods, this insert runs at once and returns nothing. It stores
            // one grid cell located by RowNo and ColNo.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblCoolingTimeStudyData(fld6StepProcessStudyId,fldComments,fldRowNo,fldColNo,fldColValue)" +
                " VALUES(@fld6StepProcessStudyId,@fldComments,@fldRowNo,@fldColNo,@fldColValue)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", OleDbType.Integer).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", OleDbType.VarChar).Value = comments;
            cmd.Parameters.Add("@fldRowNo", OleDbType.Integer).Value = RowNo;
            cmd.Parameters.Add("@fldColNo", OleDbType.Integer).Value = ColNo;
            // ColValue is text and must not be null, since Equals is called on it. When it equals
            // the string form of double.NaN it is stored as NULL; otherwise the string is passed
            // as a Double-typed parameter.
            if (ColValue.Equals(double.NaN.ToString()))
                cmd.Parameters.Add("@fldColValue", OleDbType.VarChar).Value = DBNull.Value;
            else
                cmd.Parameters.Add("@fldColValue", OleDbType.Double).Value = ColValue;

            // Each call writes one cell immediately, so filling a grid of 5 rows by 4 columns
            // takes 20 calls.
            cmd.ExecuteNonQuery();
        }

        #endregion

    }
}
