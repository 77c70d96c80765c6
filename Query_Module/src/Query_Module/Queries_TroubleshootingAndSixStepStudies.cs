/*
 * Reads and writes troubleshooting blobs and six-step process study records through the shared
 * connection `con`, building each statement with Get_Command and Set_Parameter. Every method
 * except the two process-sheet ones opens `con` first if it is closed, and none closes it, so the
 * connection stays open for later calls. The troubleshooting and scalar methods run their
 * statement at once. The readers are returned live to the caller, and several of them are also
 * stored in the shared field `readDtls`, replacing whatever reader it held. Most insert, update
 * and delete methods only build a parameterised DbCommand and return it unexecuted, so the caller
 * decides when and in what grouping they run. Each study's child tables are keyed by the study id
 * held in tbl6StepProcessStudyIndex.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// Returns the mold's troubleshooting blob. ExecuteScalar yields null when no row matches
        /// the mold id, and the cast then passes null through. A row whose fldData is NULL comes
        /// back as DBNull, which the byte[] cast rejects with an InvalidCastException. If several
        /// rows share the mold id, only the first row's value is returned.
        /// </summary>
        public byte[] readMoldSpecific_TroubleShoot(int MoldID)
        {
            byte[] MyData = null;
            if (con.State == ConnectionState.Closed)
                con.Open();
            var view = this.Get_Command("select fldData from tblMoldSpecificTroubleShooting WHERE fldMoldIDPK = " + MoldID.ToString());
            MyData = (byte[])view.ExecuteScalar();
            return MyData;
        }

        /// <summary>
        /// Same lookup as readMoldSpecific_TroubleShoot but for the fldProcess column, with the
        /// same outcomes: null when no row matches, and an InvalidCastException when the column
        /// holds NULL.
        /// </summary>
        public byte[] readMoldSpecific_TroubleShootProcess(int MoldID)
        {
            byte[] MyData = null;
            if (con.State == ConnectionState.Closed)
                con.Open();
            var view = this.Get_Command("select fldProcess from tblMoldSpecificTroubleShooting WHERE fldMoldIDPK = " + MoldID.ToString());
            MyData = (byte[])view.ExecuteScalar();
            return MyData;
        }

        /// <summary>
        /// Clears every row of the general troubleshooting table with no filter.
        /// readGeneral_TroubleShoot returns only the first row, so running this before
        /// saveGeneral_TroubleShoot keeps the table at one blob and the read returns the one just
        /// saved.
        /// </summary>
        public void deleteGeneral_TroubleShoot()
        { 
         if (con.State == ConnectionState.Closed)
                con.Open();
            var cmd = this.Get_Command("DELETE FROM tblGeneralTroubleShooting");
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts one blob row without removing older rows. The array must not be null, because
        /// its Length sets the parameter size; for a 2048-byte array the parameter is sized to
        /// 2048.
        /// </summary>
        public void saveGeneral_TroubleShoot(byte[] array)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var cmd = this.Get_Command("insert into tblGeneralTroubleShooting(fldData) values (@fldData)");
            var data = this.Set_Parameter(cmd, "@fldData", array, DbType.Binary);
            // The explicit size matches the binary parameter to the full array length.
            data.Size = array.Length;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns fldData of the first row the unordered select yields, null if the table is
        /// empty, and fails on the cast if that value is NULL. With more than one row present,
        /// which blob comes back is not fixed by this query.
        /// </summary>
        public byte[] readGeneral_TroubleShoot()
        {
            byte[] MyData = null;
            if(con.State==ConnectionState.Closed)
                con.Open();
            var view = this.Get_Command("select fldData from tblGeneralTroubleShooting");
            MyData = (byte[])view.ExecuteScalar();
            return MyData;
        }

        #region 6Step Methods

        /// <summary>
        /// Opens a reader over every study index row for the mold. The reader is also stored in
        /// readDtls, replacing any earlier one, and stays open until the caller closes it.
        /// </summary>
        public DbDataReader read6StepProcess(int MoldID)
        {
            if(con.State==ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = " + MoldID.ToString() + " ;");
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Same rows as read6StepProcess, newest fld_Modified_Date first. For example, studies
        /// modified on two different days come back with the later day first.
        /// </summary>
        public DbDataReader read6StepProcess_by_DESC(int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = " + MoldID.ToString() + " ORDER BY fld_Modified_Date DESC");
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Reports whether the mold already has a study with this session name: true as soon as one
        /// row is read, false when the reader is empty. The session name goes in as a parameter and
        /// the mold id as literal text. The reader is left in readDtls and is not closed here.
        /// </summary>
        public bool CheckSessionNamePresent(string SessionName, int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldSessionName = @fldSessionName AND fldMoldIDPK=" + MoldIDPK.ToString());
            Set_Parameter(command, "@fldSessionName", SessionName, DbType.String);
            readDtls = command.ExecuteReader();
            if (readDtls.Read())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds but does not run a select of every study index row for the mold. The caller
        /// executes it, for example with ExecuteReader, and disposes it.
        /// </summary>
        public DbCommand Get6StepProcessStudyId(int MoldIDPK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK");
            Set_Parameter(command, "@fldMoldIDPK", MoldIDPK, DbType.Int32);
            return command;
        }

        /// <summary>
        /// Builds a delete of one study's index row by id. Child rows in the viscosity, pressure
        /// drop, process window, cavity balance and gate seal tables are keyed by the same id and
        /// are removed only through their own delete methods.
        /// </summary>
        public DbCommand delete6StepProcessIndex(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("DELETE FROM tbl6StepProcessStudyIndex WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command;
        }

        /// <summary>
        /// Returns the highest study id in the whole index across all molds. MAX over an empty
        /// table still yields one row holding NULL, which reaches the code as DBNull and is turned
        /// into 0. With ids 3 and 7 present, the result is 7.
        /// </summary>
        public int GetMax6StepProcessStudyId()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT MAX(fld6StepProcessStudyId) As MaxID FROM tbl6StepProcessStudyIndex");
            Object result = command.ExecuteScalar();
            if (result == System.DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Builds an insert of a study index row. The study id is written from the argument and not
        /// generated by the statement, so the caller must supply a value not already in use, such
        /// as GetMax6StepProcessStudyId plus one (7 gives 8). Both dates are bound as DbType.Date.
        /// </summary>
        public DbCommand save6StepProcessIndex(int SixStepProcessStudyId, int MoldIDPK, DateTime SessionDate, string SessionName, DateTime Modified_Date)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tbl6StepProcessStudyIndex(fld6StepProcessStudyId,fldMoldIDPK,fldSessionDate,fldSessionName,fld_Modified_Date) VALUES(@fld6StepProcessStudyId,@fldMoldIDPK,@fldSessionDate,@fldSessionName,@fldModifiedDate)");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(command, "@fldMoldIDPK", MoldIDPK, DbType.Int32);
            Set_Parameter(command, "@fldSessionDate", SessionDate, DbType.Date);
            Set_Parameter(command, "@fldSessionName", SessionName, DbType.String);
            Set_Parameter(command, "@fldModifiedDate", Modified_Date, DbType.Date);

            return command;
        }

        public DbCommand save6Step(int TypeId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tbl_6Step_List(fld_Type,fld_Description) VALUES('hi','hello')");
            return command;
        }

        /// <summary>
        /// Builds an insert of one set of custom chart axis limits for a session: minimum, maximum
        /// and increment for each of X and Y, bound as decimals. The method does not check that min
        /// is below max or that the increments are positive.
        /// </summary>
        public DbCommand save6StepCUstomeChartAxis(int fld_6Step_Session_Id, decimal fld_X_Min, decimal fld_X_Max, decimal fld_X_Inc, decimal fld_Y_Min, decimal fld_Y_Max, decimal fld_Y_Inc)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tbl_6Step_Custom_Chart_Axis(fld_6Step_Session_Id,fld_x_Min,fld_X_Max,fld_X_Inc,fld_Y_Min,fld_Y_Max,fld_Y_Inc) VALUES(@fld_6Step_Session_Id,@fld_X_Min,@fld_X_Max,@fld_X_Inc,@fld_Y_Min,@fld_Y_Max,@fld_Y_Inc)");
            Set_Parameter(command, "@fld_6Step_Session_Id", fld_6Step_Session_Id, DbType.Int32);
            Set_Parameter(command, "@fld_X_Min", fld_X_Min, DbType.Decimal);
            Set_Parameter(command, "@fld_X_Max", fld_X_Max, DbType.Decimal);
            Set_Parameter(command, "@fld_X_Inc", fld_X_Inc, DbType.Decimal);
            Set_Parameter(command, "@fld_Y_Min", fld_Y_Min, DbType.Decimal);
            Set_Parameter(command, "@fld_Y_Max", fld_Y_Max, DbType.Decimal);
            Set_Parameter(command, "@fld_Y_Inc", fld_Y_Inc, DbType.Decimal);
         
            return command;
        }

        /// <summary>
        /// Returns an open reader holding a single row, the largest fldSessionName among the mold's
        /// studies on that date. The order follows the column's own comparison. MAX over no
        /// matching rows still gives one row, whose value is NULL.
        /// </summary>
        public DbDataReader GetCountSessionNo6StepProcessStudy(DateTime date, int MoldID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT MAX(fldSessionName) AS sessionName FROM tbl6StepProcessStudyIndex WHERE fldSessionDate = @fldSessionDate AND fldMoldIDPK = @fldMoldIDPK");
            Set_Parameter(command, "@fldSessionDate", date, DbType.Date);
            Set_Parameter(command, "@fldMoldIDPK", MoldID, DbType.Int32);
            return command.ExecuteReader();
        }

        /// <summary>
        /// Runs the select and converts the first column of the first matching row to int. When
        /// nothing matches, ExecuteScalar returns null rather than DBNull, and
        /// Convert.ToInt32(null) also yields 0, so both "no row" and "NULL value" come back as 0.
        /// </summary>
        public int Get6StepProcessStudyId(int MoldIDPK, string SessionName)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK AND fldSessionName = @fldSessionName");
            Set_Parameter(command, "@fldMoldIDPK", MoldIDPK, DbType.Int32);
            Set_Parameter(command, "@fldSessionName", SessionName, DbType.String);
            Object result = command.ExecuteScalar();
            if (result == System.DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Returns an open reader over the study index rows that match both the mold and the
        /// session name; the caller reads the date columns from it and must close it.
        /// </summary>
        public DbDataReader Get6StepProcessStudy_Date(int MoldIDPK, string SessionName)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK AND fldSessionName = @fldSessionName");
            Set_Parameter(command, "@fldMoldIDPK", MoldIDPK, DbType.Int32);
            Set_Parameter(command, "@fldSessionName", SessionName, DbType.String);
            return command.ExecuteReader();
        }

        /// <summary>
        /// Builds an insert of one viscosity curve point for a study. Each double argument that is
        /// NaN is stored as database NULL instead of a number. For example, FillTime = double.NaN
        /// leaves fldFillTime NULL, while FillTime = 1.25 stores 1.25. The comment and unit strings
        /// are bound unchanged.
        /// </summary>
        public DbCommand save6Step_ViscocityCurve(int SixStepProcessStudyId, string comments, double InjectinSpeed, double FillTime,
            double HydraulicPressure, double Viscocity, double ShearRate,
            string InjectionSpeedUnits, double IntensificationRatio, string Pressure_Unit)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tblViscocityCurve(fld6StepProcessStudyId,fldComments,fldInjectinSpeed,fldFillTime,fldHydraulicPressure,fldViscocity,fldShearRate,fldInjectionSpeedUnits,fldIntensificationRatio,fld_Pressure_Unit) VALUES(@fld6StepProcessStudyId,@fldComments,@fldInjectinSpeed,@fldFillTime,@fldHydraulicPressure,@fldViscocity,@fldShearRate,@fldInjectionSpeedUnits,@fldIntensificationRatio,@fld_Pressure_Unit)");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(command, "@fldComments", comments, DbType.String);
            // NaN is detected through its string form, and when it matches, DBNull.Value is bound
            // in place of the number.
            if (InjectinSpeed.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldInjectinSpeed", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldInjectinSpeed", InjectinSpeed, DbType.Double);
            if (FillTime.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldFillTime", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldFillTime", FillTime, DbType.Double);
            if (HydraulicPressure.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldHydraulicPressure", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldHydraulicPressure", HydraulicPressure, DbType.Double);
            if (Viscocity.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldViscocity", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldViscocity", Viscocity, DbType.Double);
            if(ShearRate.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldShearRate", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldShearRate", ShearRate, DbType.Double);
            Set_Parameter(command, "@fldInjectionSpeedUnits", InjectionSpeedUnits, DbType.String);
            if(IntensificationRatio.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldIntensificationRatio", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldIntensificationRatio", IntensificationRatio, DbType.Double);
            Set_Parameter(command, "@fld_Pressure_Unit", Pressure_Unit, DbType.String);
            return command;
        }

        /// <summary>
        /// Returns every viscosity curve row for the study as an open reader, also stored in
        /// readDtls. Row order is not specified by the query.
        /// </summary>
        public DbDataReader read6Step_ViscosityCurveData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tblViscocityCurve WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Builds a delete of all viscosity curve rows for the study. Re-saving a curve means
        /// running this first, because save6Step_ViscocityCurve only appends.
        /// </summary>
        public DbCommand delete6Step_ViscosityCurve(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("DELETE FROM tblViscocityCurve WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command;
        }

        /// <summary>
        /// Builds an insert of a pressure drop study row. Nozzle length, orifice diameter and flow
        /// area are stored as strings exactly as given. Only the two pressure doubles get the
        /// NaN-to-NULL mapping; a NaN peak pressure, for instance, stores NULL in fldPeakPressure.
        /// </summary>
        public DbCommand save6Step_PressureDropStudy(int SixStepProcessStudyId, string comments, string NozzleLength, string OrificeDiameter,
            double MaxPressureAvailable, string MaxPressureAvailableUnit, string FlowArea, double PeakPressure)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tblPressureDropStudy(fld6StepProcessStudyId,fldComments,fldNozzleLength,fldOrificeDiameter,fldMaxPressureAvailable,fldMaxPressureAvailableUnit,fldFlowArea,fldPeakPressure) VALUES(@fld6StepProcessStudyId,@fldComments,@fldNozzleLength,@fldOrificeDiameter,@fldMaxPressureAvailable,@fldMaxPressureAvailableUnit,@fldFlowArea,@fldPeakPressure)");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(command, "@fldComments", comments, DbType.String);
            Set_Parameter(command, "@fldNozzleLength", NozzleLength, DbType.String);
            Set_Parameter(command, "@fldOrificeDiameter", OrificeDiameter, DbType.String);
            if (MaxPressureAvailable.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldMaxPressureAvailable", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldMaxPressureAvailable", MaxPressureAvailable, DbType.Double);
            Set_Parameter(command, "@fldMaxPressureAvailableUnit", MaxPressureAvailableUnit, DbType.String);
            Set_Parameter(command, "@fldFlowArea", FlowArea, DbType.String);
            if(PeakPressure.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldPeakPressure", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldPeakPressure", PeakPressure, DbType.Double);
            return command;
        }

        /// <summary>
        /// Returns the study's pressure drop rows as an open reader, also placed in readDtls.
        /// </summary>
        public DbDataReader read6Step_PressureDropStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tblPressureDropStudy WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Builds a delete of every pressure drop row for the study; pair it with
        /// save6Step_PressureDropStudy when replacing the study's data.
        /// </summary>
        public DbCommand delete6Step_PressureDropStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("DELETE FROM tblPressureDropStudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command;
        }

        /// <summary>
        /// Builds an insert of one process window column header. Headers are keyed by study id plus
        /// column index, and nothing here prevents a second row for the same pair, so inserting an
        /// existing index twice gives duplicates that updateProcessWindowHeader would then both
        /// rename.
        /// </summary>
        public DbCommand insertProcessWindowHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tblProcessWindowHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(command, "@fldColIndex", ColIndex, DbType.Int32);
            Set_Parameter(command, "@fldColHeader", ColHeader, DbType.String);
            return command;
        }

        /// <summary>
        /// Builds an insert linking a process sheet to a mold, a machine and a row order. This
        /// method does not open `con`, so the connection must already be open when the command
        /// runs.
        /// </summary>
        public IDbCommand AddRelationOfVPSIDAndMoldID(int vPSID, int mOLDID, int mACHINEID, int rOWORDER)
        {
            var command = this.Get_Command("INSERT INTO tbl_Process_Sheet_Mold_Index(fld_Process_Sheet_Id,fld_Mold_Id,fld_Machine_Id,fld_Row_Order) values(@pid,@moldId,@machineId,@rowOrder)", con);
            Set_Parameter(command, "@pid", vPSID, DbType.Int32);
            Set_Parameter(command, "@moldId", mOLDID, DbType.Int32);
            Set_Parameter(command, "@machineId", mACHINEID, DbType.Int32);
            Set_Parameter(command, "@rowOrder", rOWORDER, DbType.Int32);
            return command;
        }

        /// <summary>
        /// Builds an update that sets the machine on every mold link row of the process sheet, not
        /// on a single row. For example, a sheet linked to three molds gets the new machine on all
        /// three. It does not open `con` either.
        /// </summary>
        public IDbCommand UpdateMachinNumForVPS(int vPSID, int mACHINEID)
        {
            var command = this.Get_Command("UPDATE tbl_Process_Sheet_Mold_Index SET fld_Machine_Id = @fld_Machine_Id WHERE fld_Process_Sheet_Id = @fld_Process_Sheet_Id");
            Set_Parameter(command, "@fld_Process_Sheet_Id", vPSID, DbType.Int32);
            Set_Parameter(command, "@fld_Machine_Id", mACHINEID, DbType.Int32);
            return command;
        }

        /// <summary>
        /// Builds an update that renames the header at one column index of a study. Updating an
        /// index that has no row affects nothing and raises no error.
        /// </summary>
        public DbCommand updateProcessWindowHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("UPDATE tblProcessWindowHeader SET fldColHeader = @fldColHeader WHERE fld6StepProcessStudyId = @6StepProcessStudyId  AND fldColIndex=@fldColIndex");
            Set_Parameter(command, "@fldColHeader", ColHeader, DbType.String);
            Set_Parameter(command, "@6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(command, "@fldColIndex", ColIndex, DbType.Int32);
            return command;
        }

        /// <summary>
        /// Returns every process window header row of the study as an open reader; the order is
        /// unspecified, so callers match rows by fldColIndex.
        /// </summary>
        public DbDataReader openProcessWindowHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tblProcessWindowHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command.ExecuteReader();
        }

        /// <summary>
        /// Builds a delete of all process window headers for the study.
        /// </summary>
        public DbCommand deleteProcessWindowHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("DELETE FROM tblProcessWindowHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command;
        }

        /// <summary>
        /// Builds an insert of one experiment row with three numeric columns. Any NaN value is
        /// stored as NULL, so an experiment with only Col1 and Col2 filled passes NaN for Col3 and
        /// reads back NULL there.
        /// </summary>
        public DbCommand insertProcessWindowData(int SixStepProcessStudyId, string comments, int ExpNumber, double Col1Value, double Col2Value, double Col3Value)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tblProcessWindowData(fld6StepProcessStudyId,fldComments,fldExpNumber,fldCol1Value,fldCol2Value,fldCol3Value) VALUES(@fld6StepProcessStudyId,@fldComments,@fldExpNumber,@fldCol1Value,@fldCol2Value,@fldCol3Value)");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(command, "@fldComments", comments, DbType.String);
            Set_Parameter(command, "@fldExpNumber", ExpNumber, DbType.Int32);
            if(Col1Value.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldCol1Value", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldCol1Value", Col1Value, DbType.Double);
            if (Col2Value.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldCol2Value", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldCol2Value", Col2Value, DbType.Double);
            if (Col3Value.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldCol3Value", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldCol3Value", Col3Value, DbType.Double);
            return command;
        }

        /// <summary>
        /// Returns the study's process window rows sorted by ascending fldExpNumber, for example
        /// experiments 1, 2 and 10 in that numeric order.
        /// </summary>
        public DbDataReader openProcessWindowData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tblProcessWindowData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString() + " ORDER BY fldExpNumber ASC");
            return command.ExecuteReader();
        }

        /// <summary>
        /// Builds a delete of all process window data rows for the study; headers are removed
        /// separately by deleteProcessWindowHeader.
        /// </summary>
        public DbCommand deleteProcessWindowData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("DELETE FROM tblProcessWindowData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command;
        }

        /// <summary>
        /// Builds an insert of one cavity balance column header, keyed like the process window
        /// headers by study id and column index.
        /// </summary>
        public DbCommand insertCavityBalanceHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tblCavityBalanceHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(command, "@fldColIndex", ColIndex, DbType.Int32);
            Set_Parameter(command, "@fldColHeader", ColHeader, DbType.String);
            return command;
        }

        /// <summary>
        /// Renames the cavity balance header at one column index of a study; an index with no row
        /// is left unchanged and no error is raised.
        /// </summary>
        public DbCommand updateCavityBalanceHeader(int SixStepProcessStudyId, int ColIndex, string ColHeader)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("UPDATE tblCavityBalanceHeader SET fldColHeader = @fldColHeader WHERE fld6StepProcessStudyId = @6StepProcessStudyId  AND fldColIndex=@fldColIndex");
            Set_Parameter(command, "@fldColHeader", ColHeader, DbType.String);
            Set_Parameter(command, "@6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(command, "@fldColIndex", ColIndex, DbType.Int32);
            return command;
        }

        /// <summary>
        /// Returns the study's cavity balance header rows as an open reader, in unspecified order.
        /// </summary>
        public DbDataReader openCavityBalanceHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tblCavityBalanceHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command.ExecuteReader();
        }

        /// <summary>
        /// Builds a delete of all cavity balance headers for the study, which makes
        /// GetColCntCavityBalance return 0 for it afterwards.
        /// </summary>
        public DbCommand deleteCavityBalanceHeader(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("DELETE FROM tblCavityBalanceHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command;
        }


        /// <summary>
        /// Builds an insert of a single cell of the cavity balance grid, located by cavity number
        /// and column number. A full grid of 4 cavities by 3 columns therefore takes 12 calls. A
        /// NaN value is stored as NULL.
        /// </summary>
        public DbCommand insertCavityBalanceData(int SixStepProcessStudyId, string comments, int CavityNo, int ColNo, double ColValue)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tblCavityBalanceData(fld6StepProcessStudyId,fldComments,fldCavityNo,fldColNo,fldColValue) VALUES(@fld6StepProcessStudyId,@fldComments,@fldCavityNo,@fldColNo,@fldColValue)");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            Set_Parameter(command, "@fldComments", comments, DbType.String);
            Set_Parameter(command, "@fldCavityNo", CavityNo, DbType.Int32);
            Set_Parameter(command, "@fldColNo", ColNo, DbType.Int32);
            if(ColValue.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldColValue", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldColValue", ColValue, DbType.Double);
            return command;
        }

        /// <summary>
        /// Returns the rows for exactly one grid cell, matched by study, cavity and column. The
        /// reader is empty when that cell was never saved.
        /// </summary>
        public DbDataReader openCavityBalanceData(int SixStepProcessStudyId, int CavityNo, int ColNo)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tblCavityBalanceData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString() + " AND fldCavityNo=" + CavityNo.ToString() + " AND fldColNo=" + ColNo.ToString());
            return command.ExecuteReader();
        }

        /// <summary>
        /// Builds a delete of every cavity balance cell for the study, across all cavities and
        /// columns.
        /// </summary>
        public DbCommand deleteCavityBalanceData(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("DELETE FROM tblCavityBalanceData WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command;
        }

        /// <summary>
        /// Counts the study's cavity balance headers whose fldColHeader is not NULL. COUNT yields 0
        /// when there are none, so a study with headers at indexes 1 to 3 returns 3.
        /// </summary>
        public int GetColCntCavityBalance(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT COUNT(fldColHeader) FROM tblCavityBalanceHeader WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            Object result = command.ExecuteScalar();
            if (result == System.DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Builds an insert of one gate seal study value. A NaN Time is stored as NULL. colID is
        /// bound as a double. A null colVal is stored as NULL, and any other colVal is bound as a
        /// string. The comments argument goes into fldComment.
        /// </summary>
        public DbCommand save6Step_GateSealStudy(int SixStepProcessStudyId, string comments, double Time, double colID, string colName, string colVal)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("INSERT INTO tblGateSealStudy(fld6StepProcessStudyId,fldTime,fldColId,fldCoName,fldColVal,fldComment) VALUES(@fld6StepProcessStudyId,@fldTime,@fldColId,@fldCoName,@fldColVal,@fldComments)");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            if (Time.ToString().Equals("NaN"))
                Set_Parameter(command, "@fldTime", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldTime", Time, DbType.Double);
            Set_Parameter(command, "@fldColId", colID, DbType.Double);
            Set_Parameter(command, "@fldCoName", colName, DbType.String);
            if (colVal == null)
                Set_Parameter(command, "@fldColVal", System.DBNull.Value, DbType.Double);
            else
                Set_Parameter(command, "@fldColVal", colVal, DbType.String);
            Set_Parameter(command, "@fldComments", comments, DbType.String);
            return command;
        }

        /// <summary>
        /// Returns the study's gate seal rows as an open reader, also kept in readDtls.
        /// </summary>
        public DbDataReader read6Step_GateSealStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("SELECT * FROM tblGateSealStudy WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId");
            Set_Parameter(command, "@fld6StepProcessStudyId", SixStepProcessStudyId, DbType.Int32);
            readDtls = command.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Builds a delete of the study's rows in tblGateSealStudy only; rows in
        /// tblHotrunnerGatesealstudy need delete6Step_HotGateSealStudy.
        /// </summary>
        public DbCommand delete6Step_GateSealStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("DELETE FROM tblGateSealStudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command;
        }

        /// <summary>
        /// Builds a delete of the study's hot runner gate seal rows. This file has no insert or
        /// read method for that table.
        /// </summary>
        public DbCommand delete6Step_HotGateSealStudy(int SixStepProcessStudyId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            var command = this.Get_Command("DELETE FROM tblHotrunnerGatesealstudy WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId.ToString());
            return command;
        }
        #endregion
    }
}
