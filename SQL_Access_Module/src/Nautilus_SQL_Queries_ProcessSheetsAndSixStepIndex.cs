/*
 * Reads and writes the records behind injection-molding process sheets, the machines and molds
 * they are indexed to, per-mold troubleshooting blobs, six-step process study sessions and their
 * viscosity-curve points. Every method shares the class's connection con and opens it only when it
 * is closed, so calls run one after another on the same connection. Methods returning a
 * SqlDataReader leave it open, often also stored in readDtls, so the caller must close it before
 * the next command on con unless the connection string enables multiple active result sets. Scalar
 * helpers close their own reader first, which lets select_All_Machines call Get_MachineNumber and
 * then run its own query. Several six-step methods return an unexecuted SqlCommand, so nothing is
 * written or deleted until the caller executes it.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace SQL_Access_Module
{
    public partial class Nautilus_SQL_Queries
    {
        /// <summary>
        /// Returns one row for each process sheet linked to the mold through
        /// tbl_Process_Sheet_Mold_Index, joined to its mold and machine rows; rows come in no
        /// guaranteed order.
        /// </summary>
        public SqlDataReader readProcessSheet(string moldNumber)
        {
            // Opening only when the state is Closed keeps a connection that an earlier call left
            // open in use, instead of throwing on a second Open.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The index table is the hub of the join: its machine, sheet and mold id columns must
            // each match a row, so a sheet with a missing machine or mold row is left out. The
            // extra machine columns after * repeat values that * already includes, under their
            // plain names at the end of the row.
            SqlCommand cmd = new SqlCommand("select *,fldMachineNumber,fldScrewDiameter,fldIntensificationRatio FROM tblMoldDatabase,tbl_Process_Sheet,tblMachineDatabase,tbl_Process_Sheet_Mold_Index where tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK and fldMoldNumber=@fldMoldNumber ;", con);
            // A null mold number is sent as an empty string, because a parameter whose value is
            // null counts as not supplied and the command would fail.
            cmd.Parameters.AddWithValue("@fldMoldNumber", moldNumber ?? string.Empty);

            // The reader is kept in the shared field as well as returned, so it stays open on con
            // until the caller closes it.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Same join and filter as readProcessSheet, but the newest fld_Modified_Date comes first,
        /// so the first row read is the most recently changed sheet for the mold.
        /// </summary>
        public SqlDataReader readProcessSheet_by_DESC(string moldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("select *,fldMachineNumber,fldScrewDiameter,fldIntensificationRatio FROM tblMoldDatabase,tbl_Process_Sheet,tblMachineDatabase,tbl_Process_Sheet_Mold_Index where tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK and fldMoldNumber=@fldMoldNumber ORDER BY fld_Modified_Date DESC", con);
            cmd.Parameters.AddWithValue("@fldMoldNumber", moldNumber ?? string.Empty);

            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Looks a process sheet up by its number rather than by mold, joined to its machine
        /// through the index table, and appends the machine's screw diameter, its unit and the
        /// intensification ratio after the full row.
        /// </summary>
        public SqlDataReader readData_forProcessSheet(string fldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)             
               con.Open();

            // No mold table is joined, so if the same sheet number exists for several molds each
            // of those sheets comes back as its own row.
            string query = "select *,fldScrewDiameter,fldScrewDiameterUnit,fldIntensificationRatio from tbl_Process_Sheet,tblMachineDatabase,tbl_Process_Sheet_Mold_Index where fld_Number= @fld_Number and tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id";

            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@fld_Number", fldNumber ?? string.Empty);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Returns every column of tbl_Process_Sheet for the given sheet number, with no machine or
        /// mold join, so a sheet with no index row is still found.
        /// </summary>
        public SqlDataReader readData_forAllMachines(string fldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            string query = "select * from tbl_Process_Sheet where fld_Number= @fld_Number";

            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@fld_Number", fldNumber ?? string.Empty);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Runs the same sheet-number lookup as readData_forAllMachines; the caller takes the unit
        /// columns it needs from the full row.
        /// </summary>
        public SqlDataReader readUnits_forProcessSheet(string fldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            string query = "select * from tbl_Process_Sheet where fld_Number= @fld_Number";

            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@fld_Number", fldNumber ?? string.Empty);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Finds the machine id that a process sheet number is indexed to; it returns 0 when no row
        /// matches, and when several match it takes the first row read.
        /// </summary>
        public int Get_MachineNumber(string fldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            string query = "select fldMachineIDPK from tblMachineDatabase,tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index where fld_Number=@fld_Number and tbl_Process_Sheet_Mold_Index.fld_Machine_Id=tblMachineDatabase.fldMachineIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id";
     
            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@fld_Number", fldNumber ?? string.Empty);
            // The local reader shadows the shared readDtls, so closing it here leaves any reader
            // held in the field untouched.
            SqlDataReader readDtls = cmd.ExecuteReader();
            int fldMachineIDPK = 0;

            if (readDtls.Read())
            {
                fldMachineIDPK = readDtls.GetInt32(0);
            }
            // Closing before returning frees con, so a caller such as select_All_Machines can run
            // its next command on the same connection.
            readDtls.Close();
            return fldMachineIDPK;

        }

        /// <summary>
        /// Lists the distinct machine numbers other than the one the given sheet runs on. For
        /// example, if the sheet is indexed to machine id 7 the query filters fldMachineIDPK
        /// &lt;&gt; 7.
        /// </summary>
        public SqlDataReader select_All_Machines(string fldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // When the sheet number is unknown this yields 0, and the filter then keeps every
            // machine whose id is not 0.
            int fldMachineIDPK = Get_MachineNumber(fldNumber);

            string query = "SELECT distinct fldMachineNumber FROM tblMachineDatabase WHERE fldMachineIDPK <> " + fldMachineIDPK;

            SqlCommand cmd = new SqlCommand(query, con);
            readDtls = cmd.ExecuteReader();
 
            return readDtls;
           

        }

        /// <summary>
        /// COUNT over fldMachineNumber skips rows where that column is NULL, so it counts machines
        /// that have a number, not all rows.
        /// </summary>
        public int Count_Machine_numbers()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            string query = "select Count(fldMachineNumber) from tblMachineDatabase";

            SqlCommand cmd = new SqlCommand(query, con);
            SqlDataReader readDtls = cmd.ExecuteReader();

            int fldMachineCount = 0;

            if (readDtls.Read())
            {
                fldMachineCount = readDtls.GetInt32(0);
            }
            readDtls.Close();
            return fldMachineCount;

        }

        /// <summary>
        /// Returns the obtained cushion stored for a process sheet number, or 0 when there is no
        /// such sheet or the value is NULL; with several matching rows only the first is used.
        /// </summary>
        public double disp_obt_cush(string process_sheetNo)
        {
            double obt_cushion = 0;

            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            string query = "select fld_Obtained_Cushion from tbl_Process_Sheet where fld_Number=@fld_Number";

            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@fld_Number", process_sheetNo ?? string.Empty);
            SqlDataReader readDtls = cmd.ExecuteReader();

            // IsDBNull is checked before GetDouble, because GetDouble throws on a NULL column.
            if (readDtls.Read() && !readDtls.IsDBNull(0))
            {
                obt_cushion = readDtls.GetDouble(0);
            }
            readDtls.Close();
            return obt_cushion;
        }

        /// <summary>
        /// Returns the screw diameter, its unit and the intensification ratio of the machine with
        /// the given machine number, not its id; the reader is returned without being stored in
        /// readDtls.
        /// </summary>
        public SqlDataReader read_ScrewDia_IntRatio_ObtCushion(string machine_no)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            string query = "SELECT fldScrewDiameter, fldScrewDiameterUnit, fldIntensificationRatio  FROM tblMachineDatabase WHERE fldMachineNumber = @fldMachineNumber";

            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@fldMachineNumber", machine_no ?? string.Empty);
            return cmd.ExecuteReader();
        
                        
        }

        /// <summary>
        /// Returns the machine's maximum injection velocity, maximum hydraulic pressure and maximum
        /// screw rotation speed, in that column order, for the caller to compare against process
        /// values.
        /// </summary>
        public SqlDataReader chk_Compatibility(string machineno)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            string query = "SELECT fldMaxInjectionVelocity,fldMaxHydPress,fldMaxScrewRotationSpeed FROM tblMachineDatabase WHERE fldMachineNumber =@fldMachineNumber";

            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@fldMachineNumber", machineno ?? string.Empty);
            readDtls = cmd.ExecuteReader();
            
            return readDtls;

        }
        /// <summary>
        /// Deletes a process sheet by number, then its index rows. It returns 0 when no sheet row
        /// was deleted; otherwise it returns the number of index rows deleted plus one, so one
        /// sheet with two index rows gives 3.
        /// </summary>
        public int delete_DataFrom_Process_sheet(string ProcessSheetNo)
        {
            int affectedrows = 0;
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The number is turned into the sheet's fld_Id first, because both deletes filter on
            // the id rather than the number.
            int ProcessSheetId = get_ProcessSheetId(ProcessSheetNo);

            string query = "delete from tbl_Process_Sheet where fld_Id=" + ProcessSheetId;
            
            SqlCommand cmd = new SqlCommand(query, con);
            affectedrows = cmd.ExecuteNonQuery();


            // Index rows are removed only after the sheet row is actually deleted, so an unknown
            // number leaves tbl_Process_Sheet_Mold_Index untouched.
            if (affectedrows > 0)
            {
                string query1 = "delete from tbl_Process_Sheet_Mold_Index where fld_Process_Sheet_Id=" + ProcessSheetId;
                SqlCommand cmd1 = new SqlCommand(query1, con);

                affectedrows = cmd1.ExecuteNonQuery();
                // The count from the sheet delete is overwritten by the index delete; adding 1
                // keeps the result above 0 even when the sheet had no index rows.
                affectedrows += 1;
            }
            return affectedrows;
        }



        /// <summary>
        /// Lists each process sheet number of the mold together with the machine number it is
        /// indexed to, one row per index entry.
        /// </summary>
        public SqlDataReader select_PlasticProcessSheet(string moldId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT fld_Number,fldMachineNumber FROM tblMachineDatabase,tbl_Process_Sheet,tblMoldDatabase,tbl_Process_Sheet_Mold_Index WHERE fldMoldNumber= @fldMoldNumber and tbl_Process_Sheet_Mold_Index.fld_Mold_Id=tblMoldDatabase.fldMoldIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id=tbl_Process_Sheet.fld_Id and tblMachineDatabase.fldMachineIDPK=tbl_Process_Sheet_Mold_Index.fld_Machine_Id ;", con);
            cmd.Parameters.AddWithValue("@fldMoldNumber", moldId ?? string.Empty);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }


        /// <summary>
        /// Returns one sheet's process settings, their units, its machine's screw and ratio data
        /// and its user, date and notes fields, filtered by both sheet number and mold number so
        /// sheets that share a number on different molds stay apart.
        /// </summary>
        public SqlDataReader read_DataFromProcessSheet(string processSheetNo, string moldNo)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Columns are named one by one, so a caller reading by ordinal depends on this exact
            // order; add any new column at the end to keep existing ordinals valid.
            string commandquery = "SELECT fld_Number,fld_Shot_Size,fld_Transfer_Position, fld_Obtained_Cushion, fld_Fill_Time, fld_Injection_Velocity_Set, fld_Set_Injection_Pressure, fld_Actual_Peak_Injection_Pressure, fld_Pack_Pressure,  fld_Hold_Pressure, fld_Pack_Per_Hold_Pressure_2, fld_Pack_Time, fld_Hold_Time,  fld_Pack_Per_Hold_Time_2, fld_Screw_Recovery_Speed_rpm, fld_Back_Pressure, fld_Melt_Temperature, fld_Cooling_Time,tbl_Process_Sheet.fld_Shot_Size_Unit, tbl_Process_Sheet.fld_Transfer_Position_Unit,tbl_Process_Sheet.fld_Obtained_Cushion_Unit,tbl_Process_Sheet.fld_Fill_Time_Unit, tbl_Process_Sheet.fld_Injection_Velocity_Set_Unit,tbl_Process_Sheet.fld_Set_Injection_Pressure_Unit, tbl_Process_Sheet.fld_Actual_Peak_Injection_Pressure_Unit,tbl_Process_Sheet.fld_Pack_Pressure_Unit,tbl_Process_Sheet.fld_Hold_Pressure_Unit, tbl_Process_Sheet.fld_Pack_Per_Hold_Pressure_2_Unit,tbl_Process_Sheet.fld_Pack_Time_Unit,tbl_Process_Sheet.fld_Hold_Time_Unit, tbl_Process_Sheet.fld_Pack_Per_Hold_Time_2_Unit,tbl_Process_Sheet.fld_Screw_Recovery_Speed_rpm_Unit,tbl_Process_Sheet.fld_Back_Pressure_Unit, tbl_Process_Sheet.fld_Melt_Temperature_Unit,tbl_Process_Sheet.fld_Cooling_Time_Unit, tbl_Process_Sheet.fld_Cycle_Time,tbl_Process_Sheet.fld_Cycle_Time_Unit,tblMachineDatabase.fldMachineNumber,tblMachineDatabase.fldScrewDiameter,tblMachineDatabase.fldIntensificationRatio,tblMachineDatabase.fldScrewDiameterUnit, fld_User, fld_Date, fld_Notes, fld_moldTemp_Aside, fld_moldTemp_Bside, fld_moldTemp_Aside_Unit, fld_moldTemp_Bside_Unit,fld_injOnly_Part_Wt, fld_injOnly_Part_Wt_Unit ,fld_Screw_Rotation_Time,fld_Screw_Rotation_Time_Unit,fld_Modified_Date FROM tbl_Process_Sheet, tblMachineDatabase, tbl_Process_Sheet_Mold_Index,tblMoldDatabase WHERE tbl_Process_Sheet_Mold_Index.fld_Machine_Id = tblMachineDatabase.fldMachineIDPK and tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id = tbl_Process_Sheet.fld_Id and tblMoldDatabase.fldMoldIDPK=tbl_Process_Sheet_Mold_Index.fld_Mold_Id and tbl_Process_Sheet.fld_Number = @fld_Number and fldMoldNumber=@fldMoldNumber";
          
            SqlCommand cmd = new SqlCommand(commandquery, con);
            cmd.Parameters.AddWithValue("@fld_Number", processSheetNo ?? string.Empty);
            cmd.Parameters.AddWithValue("@fldMoldNumber", moldNo ?? string.Empty);

            return cmd.ExecuteReader();
         } 

     
        /// <summary>
        /// Returns all part rows of tbl_Mold_Parts whose MoldId equals the string passed in.
        /// </summary>
        public SqlDataReader readMold_Part_Details(string moldNumber)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            string query = "select * from tbl_Mold_Parts where MoldId=@MoldId";

            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@MoldId", moldNumber ?? string.Empty);
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Returns the material id stored on the mold row, or null when the mold number is not
        /// found.
        /// </summary>
        public string get_MaterialID(string moldNo)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            string query = "select fldMaterialIDPK from tblMoldDatabase where fldMoldNumber=@fldMoldNumber";

            SqlCommand cmd = new SqlCommand(query, con);
            cmd.Parameters.AddWithValue("@fldMoldNumber", moldNo ?? string.Empty);
            SqlDataReader dr = cmd.ExecuteReader();
            string fldMaterialIDPK = null;
            // GetString requires the column to hold a non-NULL string; a NULL material id would
            // throw here.
            if (dr.Read())
            {
                fldMaterialIDPK = dr.GetString(0);

            }

            dr.Close();
            return fldMaterialIDPK;
        }


        /// <summary>
        /// Returns 1 when no sheet with this number is indexed to the given mold and 0 when one
        /// already exists, so the same number is accepted for a different mold.
        /// </summary>
        public int is_Number_unique(string number,string Mold)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();


            SqlCommand cmd = new SqlCommand("SELECT count(fld_Number) FROM tbl_Process_Sheet,tbl_Process_Sheet_Mold_Index,tblMoldDatabase where tbl_Process_Sheet.fld_Id=tbl_Process_Sheet_Mold_Index.fld_Process_Sheet_Id and  tblMoldDatabase.fldMoldIDPK=tbl_Process_Sheet_Mold_Index.fld_Mold_Id and fld_Number =@fld_Number and fldMoldNumber=@fldMoldNumber", con);
            cmd.Parameters.AddWithValue("@fld_Number", number ?? string.Empty);
            cmd.Parameters.AddWithValue("@fldMoldNumber", Mold ?? string.Empty);
            SqlDataReader dr = cmd.ExecuteReader();
            int count = 0;
            if (dr.Read())
            {
                count = dr.GetInt32(0);
            }
            // The whole connection is closed here, not only the reader; the next method reopens it
            // through its Closed state check.
            con.Close();
            if(count>0)
                return 0;
            return 1;
        }

        /// <summary>
        /// Returns how many parts of the mold have a non-NULL part number; despite the name it
        /// returns a count, not a yes or no.
        /// </summary>
        public int is_uniqueParts(string moldNo)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("select Count(fld_Part_Num) from tbl_Mold_Parts where MoldId =@MoldId", con);
            cmd.Parameters.AddWithValue("@MoldId", moldNo ?? string.Empty);
            SqlDataReader dr = cmd.ExecuteReader();
            int count = 0;
            if (dr.Read())
            {
                count = dr.GetInt32(0);
            }
            dr.Close();
           
            return count;

        }
      
        /// <summary>
        /// Returns the index rows that point to the given machine id, so the caller can tell
        /// whether any process sheet still uses that machine.
        /// </summary>
        public SqlDataReader Check_Machine_Exists_For_Process_Sheet(int Machine_id)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
             SqlCommand cmd = new SqlCommand("SELECT fld_Process_Sheet_Id, fld_Machine_Id FROM tbl_Process_Sheet_Mold_Index WHERE fld_Machine_Id = "+Machine_id, con);
             return cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns the machine id of a process sheet's first index row.
        /// </summary>
        public int Get_Machine_id_from_Process_Sheet(int PS_ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("SELECT fld_Machine_Id FROM tbl_Process_Sheet_Mold_Index WHERE fld_Process_Sheet_Id = "+PS_ID, con);
            // ExecuteScalar gives null when there is no row, and Convert.ToInt32 turns null into
            // 0; a NULL machine id in a row would throw instead.
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        public string get_cycle_time_unit(string moldNo)
        {
            string cycle_time_unit = null;
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("select fldCycleTimeUnit from tblMoldDatabase where fldMoldNumber =@fldMoldNumber", con);
            cmd.Parameters.AddWithValue("@fldMoldNumber", moldNo ?? string.Empty);
            SqlDataReader dr1 = cmd.ExecuteReader();
            if (dr1.Read())
            {
                cycle_time_unit = dr1.GetString(0);
            }
            dr1.Close();
            return cycle_time_unit;
        }

        public SqlDataReader get_units (string machNo)
        {
            if(con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("select fldMaxPlasticInjectionPressureUnit,fldMaxInjectionVelocity_Unit,fldMax_Melt_Temp_Unit from tblMachineDatabase where fldMachineNumber =@fldMachineNumber", con);
            cmd.Parameters.AddWithValue("@fldMachineNumber", machNo ?? string.Empty);
            return cmd.ExecuteReader();
        }

        /// <summary>
        ///     to delete specific troubleShooting on Mold Basis (On change of Colour & Material in Mold)
        /// </summary>
        public void deleteMoldSpecific_TroubleShoot(int MoldID)
        { 
            // Removes every troubleshooting row of the mold. saveMoldSpecific_TroubleShoot inserts
            // without replacing, and the read methods take only the first matching row, so
            // deleting first keeps a single row per mold.
            if(con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("DELETE FROM tblMoldSpecificTroubleShooting WHERE fldMoldIDPK = "+MoldID, con);
            cmd.ExecuteNonQuery();      

        }

        /// <summary>
        ///     to save specific troubleShooting on Mold Basis based on (MoldId) 
        /// </summary>
        public void saveMoldSpecific_TroubleShoot(byte[] dataarray, byte[] processarray, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();           
            SqlCommand cmd = new SqlCommand("insert into tblMoldSpecificTroubleShooting(fldData, fldProcess, fldMoldIDPK) values (@fldData, @fldProcess, @fldMoldIDPK)", con);
            // Each VarBinary parameter's size is set to its array's length, so the whole array is
            // sent; a null array throws at Length before anything runs.
            cmd.Parameters.Add("@fldData", System.Data.SqlDbType.VarBinary, dataarray.Length).Value = dataarray;
            cmd.Parameters.Add("@fldProcess", System.Data.SqlDbType.VarBinary, processarray.Length).Value = processarray;
            cmd.Parameters.Add("@fldMoldIDPK", System.Data.SqlDbType.Int).Value = MoldID;
            cmd.ExecuteNonQuery();      

        }

        /// <summary>
        /// Returns the fldData blob of the first troubleshooting row for the mold, or null when the
        /// mold has none; a row with NULL fldData makes the byte[] cast throw.
        /// </summary>
        public byte[] readMoldSpecific_TroubleShoot(int MoldID)
        { 
            byte[] Data = null;

            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("select fldData from tblMoldSpecificTroubleShooting WHERE fldMoldIDPK = " + MoldID, con);
            Data = (byte[])cmd.ExecuteScalar();        

            return Data;

        }


        /// <summary>
        /// Works like readMoldSpecific_TroubleShoot but returns the fldProcess blob, with the same
        /// null result when no row exists.
        /// </summary>
        public byte[] readMoldSpecific_TroubleShootProcess(int MoldID)
        {
            byte[] process = null;

            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("select fldProcess from tblMoldSpecificTroubleShooting WHERE fldMoldIDPK = " + MoldID, con);
            process = (byte[])cmd.ExecuteScalar();

            return process;

        }

        /// <summary>
        /// read 6 step process on Mold ID
        /// </summary>
        /// <param name="MoldID"></param>
        /// <returns></returns>
        public SqlDataReader read6StepProcess(int MoldID)
        {
            if(con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = " + MoldID + " ;", con);
            readDtls = cmd.ExecuteReader();
           
            return readDtls;


        }

        /// <summary>
        /// Same rows as read6StepProcess, newest fld_Modified_Date first. save6StepProcessIndex
        /// stores that date as SqlDbType.Date, so sessions changed on the same day tie and their
        /// order is not fixed.
        /// </summary>
        public SqlDataReader read6StepProcess_by_DESC(int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = " + MoldID + " ORDER BY fld_Modified_Date DESC", con);
            readDtls = cmd.ExecuteReader();
            
            return readDtls;    
        }

        /// <summary>
        /// Function to check whether Session Name i.e. D1_SHOT_DAY_001 is already present or new.
        /// </summary>
        /// <param name="SessionName"></param>
        public bool CheckSessionNamePresent(string SessionName, int MoldIDPK)
        {            
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The session name goes in as a parameter while the mold id is written into the SQL
            // text, so a name is only counted as present within the same mold.
            SqlCommand cmd = new SqlCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldSessionName = @fldSessionName AND fldMoldIDPK=" + MoldIDPK, con);
            cmd.Parameters.Add("@fldSessionName", System.Data.SqlDbType.VarChar).Value = SessionName;
            readDtls = cmd.ExecuteReader();

            // Only the first row matters; the reader stays open in readDtls whether or not a row
            // was found, so the caller must close it before the next call.
            if (readDtls.Read())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Function returns command selecting the sessions of a particular Mold
        /// </summary>
        /// <param name="MoldIDPK"></param>
        /// <returns></returns>
        public SqlCommand Get6StepProcessStudyId(int MoldIDPK)
        {
            // The command is built but not executed; the caller runs it, for example through
            // ExecuteReader, to list the sessions of the mold.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK", con);
            cmd.Parameters.Add("@fldMoldIDPK", System.Data.SqlDbType.Int).Value = MoldIDPK;

            return cmd;
        }

        

        /// <summary>
        /// Returns command deleting an entry of Sixsteprocessstudy index table by Session ID
        /// </summary>
        /// <param name="SixStepProcessStudyId"></param>
        /// <returns></returns>
        public SqlCommand delete6StepProcessIndex(int SixStepProcessStudyId)
        {
            // Nothing is deleted here; the returned command must be executed by the caller, who
            // can first attach it to a transaction together with delete6Step_ViscosityCurve.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("DELETE FROM tbl6StepProcessStudyIndex WHERE fld6StepProcessStudyId = "+SixStepProcessStudyId, con);
            return cmd;
        }

        /// <summary>
        /// Function to get maximum possible Session ID for a mold to store two step viscocity curve test
        /// </summary>
        public int GetMax6StepProcessStudyId()
        {
            // Returns the highest study id in the whole index table, not just for one mold, or 0
            // when the table is empty.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("SELECT MAX(fld6StepProcessStudyId) As MaxID FROM tbl6StepProcessStudyIndex",con);            
            object fld6SixStepProcessStudyId = cmd.ExecuteScalar();
            
            // MAX over no rows still returns one row holding NULL, which ExecuteScalar reports as
            // DBNull.Value; that case maps to 0.
            if (fld6SixStepProcessStudyId == System.DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(fld6SixStepProcessStudyId);            
        }

        /// <summary>
        /// Save 6 step process on Sixsteprocessstudy index table i.e. Session ID, Session Date, Session Name, Mold IDPK ,Modified Date
        /// </summary>
        /// <param name="SixStepProcessStudyId"></param>
        /// <param name="MoldIDPK"></param>
        /// <param name="SessionDate"></param>
        /// <param name="SessionName"></param>
        /// <returns></returns>
        public SqlCommand save6StepProcessIndex(int SixStepProcessStudyId, int MoldIDPK, DateTime SessionDate, string SessionName,DateTime Modified_Date)
        {
            // Builds the insert for one session index row; the caller supplies the study id, for
            // example one above GetMax6StepProcessStudyId, and must execute the returned command.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            SqlCommand cmd = new SqlCommand("INSERT INTO tbl6StepProcessStudyIndex(fld6StepProcessStudyId,fldMoldIDPK,fldSessionDate,fldSessionName,fld_Modified_Date) VALUES(@fld6StepProcessStudyId,@fldMoldIDPK,@fldSessionDate,@fldSessionName,@fldModifiedDate)",con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", System.Data.SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldMoldIDPK", System.Data.SqlDbType.Int).Value = MoldIDPK;
            // SqlDbType.Date sends only the day, so any time of day in SessionDate and
            // Modified_Date is dropped.
            cmd.Parameters.Add("@fldSessionDate", System.Data.SqlDbType.Date).Value = SessionDate;
            cmd.Parameters.Add("@fldSessionName", System.Data.SqlDbType.VarChar).Value = SessionName;
            cmd.Parameters.Add("@fldModifiedDate", System.Data.SqlDbType.Date).Value = Modified_Date;
            return cmd;

        }

        /// <summary>
        /// Gets the highest session name for a particular date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public SqlDataReader GetCountSessionNo6StepProcessStudy(DateTime date, int MoldID)
        {
            // Returns one row with the greatest session name of the mold on that date, or NULL
            // when there is none; the caller can read it to build the next name.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // MAX on a text column compares as strings, so _010 beats _009 only because both
            // numbers have the same width; without padding, _9 would rank above _10.
            SqlCommand cmd = new SqlCommand("SELECT MAX(fldSessionName) AS sessionName FROM tbl6StepProcessStudyIndex WHERE fldSessionDate = @fldSessionDate AND fldMoldIDPK = @fldMoldIDPK", con);
            cmd.Parameters.Add("@fldSessionDate", System.Data.SqlDbType.Date).Value = date;
            cmd.Parameters.Add("@fldMoldIDPK", System.Data.SqlDbType.Int).Value = MoldID;
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Function returns SessionID (Unique key) for a particular Mold to store two step viscocity curve test
        /// </summary>
        /// <param name="MoldIDPK"></param>
        /// <param name="SessionName"></param>
        /// <returns></returns>
        public int Get6StepProcessStudyId(int MoldIDPK, string SessionName)
        {
            // Returns the study id of the mold's session with that name, or 0 when there is no
            // such session.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK AND fldSessionName = @fldSessionName", con);
            cmd.Parameters.Add("@fldMoldIDPK", System.Data.SqlDbType.Int).Value = MoldIDPK;
            cmd.Parameters.Add("@fldSessionName", System.Data.SqlDbType.VarChar).Value = SessionName;

            // With SELECT *, ExecuteScalar returns the first column of the first row, so this
            // relies on the study id being the table's first column.
            object fld6SixStepProcessStudyId = cmd.ExecuteScalar();

            // A missing row gives null, not DBNull, so this test fails and Convert.ToInt32(null)
            // then returns 0; both the no-row case and a NULL value end at 0.
            if (fld6SixStepProcessStudyId == System.DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(fld6SixStepProcessStudyId);
        }

        /// <summary>
        /// Get 6 Step Process srudy date from Index table i.e. date of session done
        /// </summary>
        /// <param name="MoldIDPK"></param>
        /// <param name="SessionName"></param>
        /// <returns></returns>
        public SqlDataReader Get6StepProcessStudy_Date(int MoldIDPK, string SessionName)
        {
            // Returns the full index row of the named session of the mold; the caller reads the
            // session date from it.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("SELECT * FROM tbl6StepProcessStudyIndex WHERE fldMoldIDPK = @fldMoldIDPK AND fldSessionName = @fldSessionName", con);
            cmd.Parameters.Add("@fldMoldIDPK", System.Data.SqlDbType.Int).Value = MoldIDPK;
            cmd.Parameters.Add("@fldSessionName", System.Data.SqlDbType.VarChar).Value = SessionName;

            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Saves 6 step viscocity curve test data on same sixstepprocessstudyid on every point capture
        /// </summary>
        /// <param name="SixStepProcessStudyId"></param>
        /// <param name="comments"></param>
        /// <param name="InjectinSpeed"></param>
        /// <param name="FillTime"></param>
        /// <param name="HydraulicPressure"></param>
        /// <param name="Viscocity"></param>
        /// <param name="ShearRate"></param>
        /// <returns></returns>
        public SqlCommand save6Step_ViscocityCurve(int SixStepProcessStudyId, string comments, double InjectinSpeed, double FillTime, double HydraulicPressure, double Viscocity, double ShearRate, 
            string InjectionSpeedUnits, double IntensificationRatio, string Pressure_Unit)
        {
            // Builds the insert for one viscosity-curve point of a session; several points can
            // share a study id, and nothing is saved until the caller executes the command.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("INSERT INTO tblViscocityCurve(fld6StepProcessStudyId,fldComments,fldInjectinSpeed,fldFillTime,fldHydraulicPressure,fldViscocity,fldShearRate,fldInjectionSpeedUnits,fldIntensificationRatio,fld_Pressure_Unit) VALUES(@fld6StepProcessStudyId,@fldComments,@fldInjectinSpeed,@fldFillTime,@fldHydraulicPressure,@fldViscocity,@fldShearRate,@fldInjectionSpeedUnits,@fldIntensificationRatio,@fld_Pressure_Unit)", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", System.Data.SqlDbType.Int).Value = SixStepProcessStudyId;
            cmd.Parameters.Add("@fldComments", System.Data.SqlDbType.VarChar).Value = comments;

            // NaN cannot be stored in a REAL column, so a NaN value is written as NULL; the same
            // rule applies to every numeric field below, and non-NaN values are stored as 32-bit
            // REAL.
            if (InjectinSpeed.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldInjectinSpeed", System.Data.SqlDbType.Real).Value = System.DBNull.Value;
            else
                cmd.Parameters.Add("@fldInjectinSpeed", System.Data.SqlDbType.Real).Value = InjectinSpeed;


            if (FillTime.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldFillTime", System.Data.SqlDbType.Real).Value = System.DBNull.Value;
            else
                cmd.Parameters.Add("@fldFillTime", System.Data.SqlDbType.Real).Value = FillTime;


            if (HydraulicPressure.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldHydraulicPressure", System.Data.SqlDbType.Real).Value = System.DBNull.Value;
            else
                cmd.Parameters.Add("@fldHydraulicPressure", System.Data.SqlDbType.Real).Value = HydraulicPressure;

            if (Viscocity.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldViscocity", System.Data.SqlDbType.Real).Value = System.DBNull.Value;
            else
                cmd.Parameters.Add("@fldViscocity", System.Data.SqlDbType.Real).Value = Viscocity;

            if (ShearRate.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldShearRate", System.Data.SqlDbType.Real).Value = System.DBNull.Value;
            else
                cmd.Parameters.Add("@fldShearRate", System.Data.SqlDbType.Real).Value = ShearRate;

            cmd.Parameters.Add("@fldInjectionSpeedUnits", System.Data.SqlDbType.VarChar).Value = InjectionSpeedUnits;

            // The intensification ratio is stored with each point, so later readings do not depend
            // on the machine record staying the same.
            if (IntensificationRatio.ToString().Equals("NaN"))
                cmd.Parameters.Add("@fldIntensificationRatio", System.Data.SqlDbType.Real).Value = System.DBNull.Value;
            else
                cmd.Parameters.Add("@fldIntensificationRatio", System.Data.SqlDbType.Real).Value = IntensificationRatio;
            cmd.Parameters.Add("@fld_Pressure_Unit", System.Data.SqlDbType.VarChar).Value = Pressure_Unit;

            return cmd;
        }

        /// <summary>
        /// Read two step viscocity curve data from database
        /// </summary>
        /// <param name="SixStepProcessStudyId"></param>
        /// <returns></returns>
        public SqlDataReader read6Step_ViscosityCurveData(int SixStepProcessStudyId)
        {
            // Returns every stored viscosity-curve point of the study, in no guaranteed order.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("SELECT * FROM tblViscocityCurve WHERE fld6StepProcessStudyId = @fld6StepProcessStudyId", con);
            cmd.Parameters.Add("@fld6StepProcessStudyId", System.Data.SqlDbType.Int).Value = SixStepProcessStudyId;
            readDtls = cmd.ExecuteReader();

            return readDtls;
        }

        /// <summary>
        /// Deleting entry from tblViscosity Curve table on typeing same session name and done test.
        /// </summary>
        /// <param name="SixStepProcessStudyId"></param>
        /// <returns></returns>
        public SqlCommand delete6Step_ViscosityCurve(int SixStepProcessStudyId)
        {
            // The returned command deletes all points of the study once the caller executes it, so
            // a session can be recorded again under the same study id.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            SqlCommand cmd = new SqlCommand("DELETE FROM tblViscocityCurve WHERE fld6StepProcessStudyId = " + SixStepProcessStudyId, con);
            return cmd;
        }
    }
}
