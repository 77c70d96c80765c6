/*
 * Copies records from the database behind the connection field conn into the one behind con, and
 * handles project records and their links to molds in the con database. Each Transfer_In method
 * reads a whole source table row by row and hands each row to an insert routine. The Check methods
 * rename clashing keys in the source by adding "_" plus the mold id, so they belong before the
 * matching transfer. The project methods query, insert, update and delete through con. The
 * command-builder methods return unexecuted commands that the caller must run. Most methods open a
 * closed connection on entry, but only some close it.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Collections;
using System.Data;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        /// <summary>
        /// Copies every row of tblAuxillaryTable from conn to con unchanged, including the
        /// fldTableIDPK key, so a target row that already has the same key can make the insert
        /// fail. The reader lives in the readDtls field, not a local, so any other code using that
        /// field during the loop would replace it.
        /// </summary>
        public void TransferIn_AuxillaryTable()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            readDtls = new OleDbCommand("Select * from tblAuxillaryTable", conn).ExecuteReader();

            // The target connection has to be open before the loop, because each iteration runs
            // its insert on con straight away.
            if (con.State == ConnectionState.Closed)
                con.Open();
            while (readDtls.Read())
            {
                // A new command is built for every row, so parameters from the previous row never
                // carry over. OleDb binds parameters by position, so the Add calls below must
                // match the order of the VALUES list.
                OleDbCommand cmd = new OleDbCommand("INSERT INTO tblAuxillaryTable" +
                    "(fldTableIDPK,fldLineNumber,fldCoolant," +
                    "fldTempIn,fldTempOut,fldFlowRate,fldDiffPressure,fldDisplayOrder) VALUES" +
                    "(@fldTableIDPK,@fldLineNumber,@fldCoolant,@fldTempIn,@fldTempOut,@fldFlowRate,@fldDiffPressure,@fldDisplayOrder)", con);
                cmd.Parameters.Add("@fldTableIDPK", OleDbType.Integer).Value = readDtls["fldTableIDPK"];
                cmd.Parameters.Add("@fldLineNumber", OleDbType.Integer).Value = readDtls["fldLineNumber"];
                // fldCoolant is the only text column. The other seven values are bound as
                // integers.
                cmd.Parameters.Add("@fldCoolant", OleDbType.VarChar).Value = readDtls["fldCoolant"];
                cmd.Parameters.Add("@fldTempIn", OleDbType.Integer).Value = readDtls["fldTempIn"];
                cmd.Parameters.Add("@fldTempOut", OleDbType.Integer).Value = readDtls["fldTempOut"];
                cmd.Parameters.Add("@fldFlowRate", OleDbType.Integer).Value = readDtls["fldFlowRate"];
                cmd.Parameters.Add("@fldDiffPressure", OleDbType.Integer).Value = readDtls["fldDiffPressure"];
                cmd.Parameters.Add("@fldDisplayOrder", OleDbType.Integer).Value = readDtls["fldDisplayOrder"];

                cmd.ExecuteNonQuery();
            }

            
            // Closing con before the reader is fine here, because the reader belongs to conn.
            con.Close();
            readDtls.Close();
           
        }

        public void Transfer_In_Mold_Parts()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbDataReader read = new OleDbCommand("Select * from tbl_Mold_Parts", conn).ExecuteReader();

            while (read.Read())
            {
                // The argument order must match the signature of Insert_Mold_Parts. Part and
                // runner values come in pairs: weight, then weight unit, then projected area, then
                // area unit.
                Insert_Mold_Parts(
                    Convert.ToString(read["fld_Part_Desc"]),
                    Convert.ToString(read["fld_Part_Num"]),
                    Convert.ToDouble(read["fld_Num_of_Cavities"]),
                    Convert.ToString(read["fld_Start_Cavity_Num"]),
                    Convert.ToDouble(read["fld_Part_Weight"]),
                    Convert.ToDouble(read["fld_Runner_Weight"]),
                    Convert.ToInt32(read["fld_Num_of_Runner"]),
                    Convert.ToInt32(read["fld_Part_Weight_UM"]),
                    Convert.ToInt32(read["fld_Runner_Weight_UM"]),
                    Convert.ToDouble(read["fld_Part_Projected_Area"]),
                    Convert.ToDouble(read["fld_Runner_Projected_Area"]),
                    Convert.ToInt32(read["fld_Part_Projected_Area_Unit"]),
                    Convert.ToInt32(read["fld_Runner_Projected_Area_Unit"]),
                    Convert.ToString(read["MoldId"]));
            }
            // Only the reader and con are closed, so conn stays open after this method.
            read.Close();
            con.Close();
        }


        /// <summary>
        /// Streams tblMaterialDatabase from conn. Each row is handed to InsertMaterialDtls, which
        /// returns a command, and that command is executed here. Fourteen arguments are text or
        /// numbers, followed by ten unit strings in the same order as the numeric temperature,
        /// drying and residence values they describe.
        /// </summary>
        public void Transfer_In_Material()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbDataReader read = new OleDbCommand("Select * from tblMaterialDatabase", conn)
                .ExecuteReader();

            while (read.Read())
            {
                OleDbCommand cmd = InsertMaterialDtls(
                    Convert.ToString(read["fldMaterialID"]),
                    Convert.ToString(read["fldBaseResin"]),
                    Convert.ToString(read["fldManufacturer"]),
                    Convert.ToDouble(read["fldSpecificGravity"]),
                    Convert.ToDouble(read["fldMinMeltTemp"]),
                    Convert.ToDouble(read["fldMaxMeltTemp"]),
                    Convert.ToDouble(read["fldAvgMeltTemp"]),
                    Convert.ToDouble(read["fldMinMoldTemp"]),
                    Convert.ToDouble(read["fldMaxMoldTemp"]),
                    Convert.ToDouble(read["fldAvgMoldTemp"]),
                    Convert.ToDouble(read["fldDryingTemp"]),
                    Convert.ToDouble(read["fldDryingTimeMin"]),
                    Convert.ToDouble(read["fldDryingTimeMax"]),
                    Convert.ToDouble(read["fldMaxResidenceTime"]),
                    Convert.ToString(read["fldMinMeltTempUnit"]),
                    Convert.ToString(read["fldMaxMeltTempUnit"]),
                    Convert.ToString(read["fldAvgMeltTempUnit"]),
                    Convert.ToString(read["fldMinMoldTempUnit"]),
                    Convert.ToString(read["fldMaxMoldTempUnit"]),
                    Convert.ToString(read["fldAvgMoldTempUnit"]),
                    Convert.ToString(read["fldDryingTempUnit"]),
                    Convert.ToString(read["fldDryingTimeMinUnit"]),
                    Convert.ToString(read["fldDryingTimeMaxUnit"]),
                    Convert.ToString(read["fldMaxResidenceTimeUnit"]));
                // If this insert throws, the reader and both connections stay open, because the
                // Close calls below are skipped.
                cmd.ExecuteNonQuery();
            }
            read.Close();
            con.Close();
            conn.Close();
           
        }



        /// <summary>
        /// Gathers each tbl_Process_Sheet row from conn into an ArrayList and passes it to
        /// insert_IntoProcessSheet. Values go in exactly as read, so DBNull fields pass through
        /// unchanged.
        /// </summary>
        public void Transfer_In_Plastic_Process(string Mold)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select * from tbl_Process_Sheet", conn);
            OleDbDataReader read = cmd.ExecuteReader();

            while (read.Read())
            {
                // An ArrayList has no field names, so the receiver can only find each value by its
                // index. Adding, removing or reordering an Add call shifts every later value.
                ArrayList plasticsparam = new ArrayList();
                // Indices 0 to 17 hold the eighteen process values, starting with fld_Number at
                // index 0.
                plasticsparam.Add(read["fld_Number"]);
                plasticsparam.Add(read["fld_Shot_Size"]);
                plasticsparam.Add(read["fld_Transfer_Position"]);
                plasticsparam.Add(read["fld_Obtained_Cushion"]);
                plasticsparam.Add(read["fld_Fill_Time"]);
                plasticsparam.Add(read["fld_Injection_Velocity_Set"]);
                plasticsparam.Add(read["fld_Set_Injection_Pressure"]);
                plasticsparam.Add(read["fld_Actual_Peak_Injection_Pressure"]);
                plasticsparam.Add(read["fld_Pack_Pressure"]);
                plasticsparam.Add(read["fld_Hold_Pressure"]);
                plasticsparam.Add(read["fld_Pack_Per_Hold_Pressure_2"]);
                plasticsparam.Add(read["fld_Pack_Time"]);
                plasticsparam.Add(read["fld_Hold_Time"]);
                plasticsparam.Add(read["fld_Pack_Per_Hold_Time_2"]);
                plasticsparam.Add(read["fld_Screw_Recovery_Speed_rpm"]);
                plasticsparam.Add(read["fld_Back_Pressure"]);
                plasticsparam.Add(read["fld_Melt_Temperature"]);
                plasticsparam.Add(read["fld_Cooling_Time"]);

                // Indices 18 to 35 hold the unit for each of the seventeen process values after
                // fld_Number, in the same order, followed by fld_Cycle_Time and its unit.
                plasticsparam.Add(read["fld_Shot_Size_Unit"]);
                plasticsparam.Add(read["fld_Transfer_Position_Unit"]);
                plasticsparam.Add(read["fld_Obtained_Cushion_Unit"]);
                plasticsparam.Add(read["fld_Fill_Time_Unit"]);
                plasticsparam.Add(read["fld_Injection_Velocity_Set_Unit"]);
                plasticsparam.Add(read["fld_Set_Injection_Pressure_Unit"]);
                plasticsparam.Add(read["fld_Actual_Peak_Injection_Pressure_Unit"]);
                plasticsparam.Add(read["fld_Pack_Pressure_Unit"]);
                plasticsparam.Add(read["fld_Hold_Pressure_Unit"]);
                plasticsparam.Add(read["fld_Pack_Per_Hold_Pressure_2_Unit"]);
                plasticsparam.Add(read["fld_Pack_Time_Unit"]);
                plasticsparam.Add(read["fld_Hold_Time_Unit"]);
                plasticsparam.Add(read["fld_Pack_Per_Hold_Time_2_Unit"]);
                plasticsparam.Add(read["fld_Screw_Recovery_Speed_rpm_Unit"]);
                plasticsparam.Add(read["fld_Back_Pressure_Unit"]);
                plasticsparam.Add(read["fld_Melt_Temperature_Unit"]);
                plasticsparam.Add(read["fld_Cooling_Time_Unit"]);
                plasticsparam.Add(read["fld_Cycle_Time"]);
                plasticsparam.Add(read["fld_Cycle_Time_Unit"]);
                // Indices 38 to 45 hold user, notes and date, then the injection-only part weight
                // and the two mold-side temperatures, followed by their three units.
                plasticsparam.Add(read["fld_User"]);
                plasticsparam.Add(read["fld_Notes"]);
                plasticsparam.Add(read["fld_Date"]);
                plasticsparam.Add(read["fld_injOnly_Part_Wt"]);
                plasticsparam.Add(read["fld_moldTemp_Aside"]);
                plasticsparam.Add(read["fld_moldTemp_Bside"]);
                plasticsparam.Add(read["fld_injOnly_Part_Wt_Unit"]);
                plasticsparam.Add(read["fld_moldTemp_Aside_Unit"]);
                plasticsparam.Add(read["fld_moldTemp_Bside_Unit"]);
                // plasticsparam is a fresh list for each row, so the receiving method sees only
                // the current row's values.
                insert_IntoProcessSheet(plasticsparam);
            }
        }


        /// <summary>
        /// Reads every fld_Number in the source process sheet and asks is_Number_unique whether it
        /// clashes for this mold. Each number that gets 0 back is rewritten in the source as
        /// number_Mold. For example, number "12" with Mold "M5" becomes "12_M5".
        /// </summary>
        public void Check_PSS_Exists(string Mold)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fld_Number from tbl_Process_Sheet",conn);
            string num = "";
            OleDbDataReader read = cmd.ExecuteReader();
            while (read.Read())
            {
                num = Convert.ToString(read["fld_Number"]);
                // The check is run per row, so a number that appears twice in the source is
                // tested, and can be renamed, once for each of its rows.
                int GetNumber = is_Number_unique(num, Mold);
                if(GetNumber == 0)
                {
                    // cmd is reassigned here, but the loop keeps using the reader it already
                    // opened. The update matches by the old number, so every source row holding
                    // that number is renamed at once.
                    cmd = new OleDbCommand("update tbl_Process_Sheet set fld_Number=@fld_numbern where fld_Number=@fld_Number", conn);
                    cmd.Parameters.AddWithValue("@fld_numbern",num+"_"+Mold);
                    cmd.Parameters.AddWithValue("@fld_Number",num);
                    cmd.ExecuteNonQuery();
                }
            }
            conn.Close();
        }

        /// <summary>
        /// Renames machine numbers in the source tblMachineDatabase in the same way. When
        /// FindDuplicate_Machine reports a number as a duplicate, every row with that number
        /// becomes number_Mold. For example, "7" with Mold "A1" becomes "7_A1". Unlike
        /// Check_PSS_Exists, this method leaves conn open.
        /// </summary>
        public void Check_Machine(string Mold)
        {
            if (conn.State == ConnectionState.Closed)
            conn.Open();
            OleDbCommand cmd = new OleDbCommand("select fldMachineNumber from tblMachineDatabase;", conn);
            OleDbDataReader read = cmd.ExecuteReader();
            string number="";
            while(read.Read())
            {
                number = Convert.ToString(read["fldMachineNumber"]);
                if (FindDuplicate_Machine(number))
                {
                    cmd = new OleDbCommand("update tblMachineDatabase set fldMachineNumber =@fldMachineNumberNew where fldMachineNumber =@fldMachineNumber",conn);
                    cmd.Parameters.AddWithValue("@fldMachineNumberNew", number + "_" + Mold);
                    cmd.Parameters.AddWithValue("@fldMachineNumber", number);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Copies each source project into the target through InsertProjectDtls. The Mold argument
        /// stands in for the mold id on every row, so every copied project is linked to that same
        /// mold.
        /// </summary>
        public void Transfer_In_Project(string Mold)
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbDataReader read = new OleDbCommand("Select * from tbl_Project_Details", conn).ExecuteReader();
          
                while (read.Read())
                {
                    // The return value is not checked. A project whose id or name is already in
                    // the target gets 2 back and is skipped without notice, and a failed insert
                    // gets 0.
                    InsertProjectDtls(Convert.ToString(read["fld_Project_id"]),
                       Convert.ToString(read["fld_Project_Name"]),
                       Mold,
                       Convert.ToString(read["fld_customer"]),
                       Convert.ToString(read["fld_PM"]),
                       Convert.ToString(read["fld_start_date"]),
                       Convert.ToString(read["fld_additional_notes"]));
                }

                read.Close();
                con.Close();
           
            // conn is closed only when the loop ends normally. An exception from InsertProjectDtls
            // leaves it open.
            conn.Close();
        }
        /// <summary>
        /// Makes the first source project's id and name unique against the target before transfer.
        /// ExecuteScalar returns only the first row's first column, so only that one project is
        /// handled, even if the source holds more.
        /// </summary>
        public void Check_Project_Exists(string Mold)
        {
             if (conn.State == ConnectionState.Closed)
                conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select fld_Project_id from tbl_Project_Details", conn);
            string projectID = Convert.ToString(cmd.ExecuteScalar());
            string pid = projectID;
            // is_Project_ID_Unique returns true while the candidate id exists in the con database,
            // so the suffix keeps being added until no match is left. For example, "P1" with Mold
            // "M5" becomes "P1_M5", or "P1_M5_M5" if "P1_M5" is taken too.
            while (is_Project_ID_Unique(pid))
            pid = pid + "_" + Mold;
            // The update matches the original id, so every source row with that id gets the new
            // value. When no suffix was needed, the row is set to its own value.
            cmd = new OleDbCommand("update tbl_Project_Details set fld_Project_id=@fld_Project_id_new where fld_Project_id=@fld_Project_id ;",conn);
            cmd.Parameters.AddWithValue("@fld_Project_id_new", pid);
            cmd.Parameters.AddWithValue("@fld_Project_id", projectID);
            cmd.ExecuteNonQuery();

            cmd = new OleDbCommand("Select fld_Project_Name from tbl_Project_Details", conn);
            string projectName = Convert.ToString(cmd.ExecuteScalar());
            string pname = projectName;
            // The name goes through the same loop against con, using the name lookup instead of
            // the id lookup.
            while (is_Project_Name_Unique(pname))
            pname = pname + "_" + Mold;
            cmd = new OleDbCommand("update tbl_Project_Details set fld_Project_Name=@fld_Project_Name_new where fld_Project_Name=@fld_Project_Name ;", conn);
            cmd.Parameters.AddWithValue("@fld_Project_Name_new", pname);
            cmd.Parameters.AddWithValue("@fld_Project_Name", projectName);
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Returns -1 when tblMaterialDatabase on conn has no rows, because Max over an empty table
        /// yields DBNull, and 1 otherwise. conn is left open.
        /// </summary>
        public int TIN_Check_Material()
        {

            OleDbCommand mMaxNum;

            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            mMaxNum = new OleDbCommand("Select Max(fldMaterialIDPK) from tblMaterialDatabase", conn);

            if (mMaxNum.ExecuteScalar().Equals(DBNull.Value))
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Builds, but does not run, a command that changes fldViscocity in tblViscocityCurve on
        /// con to a Double column. The caller has to call ExecuteNonQuery and must not close con
        /// first.
        /// </summary>
        public OleDbCommand alterColumnName()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("ALTER TABLE tblViscocityCurve Alter COLUMN fldViscocity  Double", con);
            return cmd;
            
        }

        /// <summary>
        /// Builds, but does not run, a command that changes fldMaxPressureAvailable in
        /// tblPressureDropStudy on con to Double. The caller runs it.
        /// </summary>
        public OleDbCommand alterColumntblPressureDropStudy()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("ALTER TABLE tblPressureDropStudy Alter COLUMN fldMaxPressureAvailable  Double", con);
            return cmd;

        }

 

        /// <summary>
        /// Returns an update command whose WHERE values are written into the SQL text, while the
        /// four SET placeholders still need values. With OleDb, the caller must add them by
        /// position: plustol, minustol, nom, quant_samplesize.
        /// </summary>
        public OleDbCommand UpdateQuant_Response(int Expid,int quant_respid, int quant_resporder, string quant_responame, double nom, double plusTol, double MinuTol,int quant_samplesize)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            string query;
            OleDbCommand cmd;
            // The response name has each single quote doubled and a null name becomes an empty
            // literal. For example, O'Ring becomes 'O''Ring'. The three integers are written in as
            // decimal digits.
            query = "Update tblQuant_Responses SET plustol=@plustol,minustol=@minustol,nom=@nom,quant_samplesize=@quant_samplesize where expid=" + Expid + " and quant_responseid=" + quant_respid + 
                                                                                                     " and quant_responseorder=" + quant_resporder +
                                                                                                     " and quant_responsename='" + (quant_responame ?? "").Replace("'", "''") + "'";
            cmd = new OleDbCommand(query, con);
            return cmd;
        }
        /// <summary>
        /// Works like UpdateQuant_Response for qualitative responses. The caller binds most, least
        /// and qual_samplesize in that order before executing.
        /// </summary>
        public OleDbCommand UpdateQual_Response(int Expid,int qual_respid, int qual_resporder, string qual_responame, double least, double most,int qual_samplesize)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            string query;
            OleDbCommand cmd;
            query = "Update tblQual_Responses SET most=@most,least=@least,qual_samplesize=@qual_samplesize where expid=" + Expid + " and qual_responseid=" + qual_respid +
                                                                                                     " and qual_responseorder=" + qual_resporder +
                                                                                                     " and qual_responsename='" + (qual_responame ?? "").Replace("'", "''") + "'";
            cmd = new OleDbCommand(query, con);
            return cmd;
        }


        /// <summary>
        /// Returns an unexecuted select of all quantitative responses for one experiment id. The id
        /// is written straight into the SQL.
        /// </summary>
        public OleDbCommand SelectQuant_Response(int Expid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblQuant_Responses WHERE expid="+Expid,con);
            return cmd;
            
        }
        /// <summary>
        /// Returns an unexecuted select of all qualitative responses for one experiment id.
        /// </summary>
        public OleDbCommand SelectQual_Response(int Expid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblQual_Responses WHERE expid=" + Expid, con);
            return cmd;

        }
        /// <summary>
        /// Returns an unexecuted command whose scalar result is the quant_responseid for an
        /// experiment and response name. A null name is sent as an empty string, and with several
        /// matches ExecuteScalar gives the first.
        /// </summary>
        public OleDbCommand SelectResponseId(int Expid, string Quant_Respname)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd ;
            cmd = new OleDbCommand("SELECT quant_responseid FROM tblQuant_Responses WHERE expid=" + Expid+ " AND quant_responsename=@quant_responsename", con);
            cmd.Parameters.AddWithValue("@quant_responsename", Quant_Respname ?? "");

            return cmd;

        }
        
        /// <summary>
        /// Returns an unexecuted select of every tblMaterialDatabase row on con. The integer
        /// argument does not affect the query.
        /// </summary>
        public OleDbCommand abc(int abc)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            
            OleDbCommand matInsert = new OleDbCommand("SELECT * FROM tblMaterialDatabase", con);

            return matInsert;
        }
        
         /// <summary>
         /// Adds a project to the target and links it to a mold. It returns 1 on success, 2 when
         /// the id or name is already taken, and 0 when any exception is caught.
         /// </summary>
         public int InsertProjectDtls(string ProjectId, string ProjectName, string MoldId, string Customer, string Program_manager, string Start_date, string Additional_notes)
        {
            // The uniqueness check runs before con is opened here, because is_project_unique opens
            // con itself and closes it when it finds no match.
            int is_unique = is_project_unique(ProjectId, ProjectName);
            OleDbCommand cmd;

            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                if (is_unique == 1)
                {
                    cmd = new OleDbCommand("Insert into tbl_Project_Details (fld_Project_id,fld_Project_Name,fld_customer,fld_PM,fld_start_date,fld_additional_notes) values(@fldprojectid,@fldprojectname,@fldcustomer,@fldprojmanager,@fldstart_date,@fldAdditionalnotes);", con);

                    cmd.Parameters.AddWithValue("@fldprojectid", ProjectId);
                    cmd.Parameters.AddWithValue("@fldprojectname", ProjectName);
                    cmd.Parameters.AddWithValue("@fldcustomer", Customer);
                    cmd.Parameters.AddWithValue("@fldprojmanager", Program_manager);
                    // Start_date must parse as a date. Otherwise Convert.ToDateTime throws, the
                    // catch returns 0 and nothing is inserted.
                    cmd.Parameters.AddWithValue("@fldstart_date", Convert.ToDateTime(Start_date));
                    cmd.Parameters.AddWithValue("@fldAdditionalnotes", Additional_notes);
                    cmd.ExecuteNonQuery();
                    // con is closed between the insert and the link, and Insert_Project_Mold_index
                    // reopens it. A failed link is only logged there, so the method still returns
                    // 1.
                    con.Close();
                    Insert_Project_Mold_index(ProjectId, MoldId);
                }
                else
                    return 2;
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Scans every target project and returns 0 at the first row whose id or name equals the
        /// argument, and 1 when none does. Both matches are exact and case-sensitive string
        /// comparisons in .NET.
        /// </summary>
        public int is_project_unique(string ProjectId, string ProjectName)
        {
            OleDbCommand cmd;
            OleDbDataReader read;
            if (con.State == ConnectionState.Closed)
                con.Open();
            cmd = new OleDbCommand("select fld_Project_id,fld_Project_Name from tbl_Project_Details; ", con);
            read = cmd.ExecuteReader();
            while (read.Read())
            {
                if (read.GetString(0).Equals(ProjectId) || read.GetString(1).Equals(ProjectName))
                {
                    // On a match, only the reader is closed and con stays open. Closing con is
                    // left to the caller or a later method.
                    read.Close();
                    return 0;
                }
            }
            con.Close();
            return 1;
        }
        /// <summary>
        /// Checks for an exact id match with a parameterized query and reports only whether a row
        /// came back. A null id is looked up as an empty string.
        /// </summary>
        public bool is_Project_ID_Unique(string Project_id)
        {
            OleDbCommand cmd;
            OleDbDataReader read;
            if (con.State == ConnectionState.Closed)
                con.Open();
            cmd = new OleDbCommand("select fld_Project_id from tbl_Project_Details where fld_Project_id = @fld_Project_id; ", con);
            cmd.Parameters.AddWithValue("@fld_Project_id", Project_id ?? "");
            read = cmd.ExecuteReader();
            bool hasRows = read.HasRows;
            read.Close();
            // A true result means the id is already present, which is the opposite of what the
            // name suggests. The reader is closed before returning.
            if (hasRows)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Same test as is_Project_ID_Unique, applied to project names. It returns true when the
        /// name is already present.
        /// </summary>
        public bool is_Project_Name_Unique(string Project_name)
        {
            OleDbCommand cmd;
            OleDbDataReader read;
            if (con.State == ConnectionState.Closed)
                con.Open();
            cmd = new OleDbCommand("select fld_Project_Name from tbl_Project_Details where fld_Project_Name = @fld_Project_Name; ", con);
            cmd.Parameters.AddWithValue("@fld_Project_Name", Project_name ?? "");
            read = cmd.ExecuteReader();
            bool hasRows = read.HasRows;
            read.Close();
            if (hasRows)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Finds the target project's primary key from its id and the mold's primary key from its
        /// mold number, then inserts that pair into tbl_Project_Mold_Index.
        /// </summary>
        public void Insert_Project_Mold_index(string ProjectId, string MoldId)
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                OleDbCommand cmd = new OleDbCommand("select fld_project_primary_key from tbl_Project_Details where fld_Project_id = @fld_Project_id;", con);
                cmd.Parameters.AddWithValue("@fld_Project_id", ProjectId);
                OleDbDataReader read = cmd.ExecuteReader();
                // Read is not checked. If the project or mold is not found, GetInt32 throws and
                // the catch block below handles it.
                read.Read();
                int PK_id = read.GetInt32(0);
                read.Close();

                OleDbCommand cmd2 = new OleDbCommand("select fldMoldIDPK from tblMoldDatabase where fldMoldNumber = @fldMoldNumber;", con);
                cmd2.Parameters.AddWithValue("@fldMoldNumber", MoldId);
                OleDbDataReader read2 = cmd2.ExecuteReader();
                read2.Read();
                int mold_id = read2.GetInt32(0);
                read2.Close();


                // The values are bound by position in the order added, project key first and mold
                // key second. With no column list, they fill the table's first two columns.
                OleDbCommand cmd3 = new OleDbCommand("Insert into tbl_Project_Mold_Index values(fldproject_primary_key,fld_mold_id);", con);
                cmd3.Parameters.AddWithValue("@fldproject_primary_key", PK_id);
                cmd3.Parameters.AddWithValue("@fld_mold_id", mold_id);
                cmd3.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                Console.Write(ex);
                // Closing the connection also ends a reader left open by the failed lookup.
                con.Close();
            }
        }

        /// <summary>
        /// Returns the project key linked to a mold, or 0 when there is no link. Only the first
        /// link is read, and the reader is not closed, so con still has an open reader afterwards.
        /// </summary>
        public int Get_Project_PKID(int Mold_ID)
        {
            OleDbCommand cmd;
            OleDbDataReader read;
            if (con.State == ConnectionState.Closed)
                con.Open();
            cmd = new OleDbCommand("select fld_Project_primary_key from tbl_Project_Mold_Index where fld_Mold_id = @fld_Mold_ID ;", con);
            cmd.Parameters.AddWithValue("@fld_Mold_ID", Mold_ID);
            read = cmd.ExecuteReader();
            if (read.HasRows)
            {
                read.Read();
                return read.GetInt32(0);
            }
            else
                return 0;
        }

        /// <summary>
        /// Returns an unexecuted select of every project row on con.
        /// </summary>
        public OleDbCommand Existing_Project_Details()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("select * from tbl_Project_Details;", con);
            return cmd;
        }

        /// <summary>
        /// Returns an open reader over the mold ids linked to a project. The caller must close it
        /// before running another reader on con.
        /// </summary>
        public OleDbDataReader Get_Mold_Num_Using_Project_Id(int Project_PKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("select fld_Mold_id from tbl_Project_Mold_Index where fld_Project_primary_key=" + Project_PKID + " ; ", con);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns true when the mold has no row in tbl_Project_Mold_Index, and false once it is
        /// linked to any project.
        /// </summary>
        public bool Check_Mold_Is_Unique_For_Project(int MoldPKID)
        {
            OleDbCommand cmd;
            OleDbDataReader read;
            if (con.State == ConnectionState.Closed)
                con.Open();
            cmd = new OleDbCommand("select fld_Mold_id from tbl_Project_Mold_Index where fld_Mold_id=" + MoldPKID + " ; ", con);
            read = cmd.ExecuteReader();
            bool hasRows = read.HasRows;
            read.Close();
            if (hasRows)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches the search key against six project columns with LIKE and returns the open
        /// reader. The key is used as given, so the caller must include any wildcards. Without
        /// them, LIKE works as an exact comparison.
        /// </summary>
        public OleDbDataReader Search_Project(string search_key)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("select * from tbl_Project_Details where fld_Project_id like @search or fld_Project_Name like @search or fld_customer like @search or fld_PM like @search or fld_start_date like @search or fld_additional_notes like @search", con);
            cmd.Parameters.AddWithValue("@search", search_key);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns the key of the first project with this exact name, or 0 when there is none. The
        /// using block closes the reader on both paths.
        /// </summary>
        public int Get_Project_Primary_Key(string Project_name)
        {
            OleDbCommand cmd;
            OleDbDataReader read;
            if (con.State == ConnectionState.Closed)
                con.Open();
            cmd = new OleDbCommand("select fld_project_primary_key from tbl_Project_Details where fld_Project_Name = @fld_Project_Name", con);
            cmd.Parameters.AddWithValue("@fld_Project_Name", Project_name);
            using (read = cmd.ExecuteReader())
            {
                if (read.Read())
                {
                    return Convert.ToInt32(read["fld_project_primary_key"]);
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Returns the project key linked to a mold, or 0 when there is none. It reads only the
        /// first link and closes its reader, unlike Get_Project_PKID.
        /// </summary>
        public int Get_Project_PKid_From_Mold(int MoldPKID)
        {
            OleDbCommand cmd;
            OleDbDataReader read;
            if (con.State == ConnectionState.Closed)
                con.Open();
            cmd = new OleDbCommand("select fld_Project_primary_key from tbl_Project_Mold_Index where fld_Mold_id=" + MoldPKID + " ; ", con);
            using (read = cmd.ExecuteReader())
            {
                if (read.Read())
                    return Convert.ToInt32(read["fld_Project_primary_key"]);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Deletes the project row, then its mold links, as two separate statements. If the second
        /// one fails, the links stay behind for a project that no longer exists.
        /// </summary>
        public void Delete_Project(int Project_PKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("delete * from tbl_Project_Details where fld_project_primary_key=" + Project_PKID + " ; ", con);
            cmd.ExecuteNonQuery();
            cmd = new OleDbCommand("delete * from tbl_Project_Mold_Index where fld_Project_primary_key=" + Project_PKID + " ; ", con);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Removes only a project's mold links and leaves the project row in place.
        /// </summary>
        public void Delete_Project_Index(int Project_PKID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("delete * from tbl_Project_Mold_Index where fld_Project_primary_key=" + Project_PKID + " ; ", con);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns an open reader over one project's seven columns, selected by primary key. The
        /// column order is fixed, so callers can read by index.
        /// </summary>
        public OleDbDataReader Get_Project_Details(int Pkid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OleDbCommand cmd = new OleDbCommand("SELECT fld_project_primary_key, fld_Project_id, fld_Project_Name, fld_customer, fld_PM, fld_start_date, fld_additional_notes FROM tbl_Project_Details WHERE fld_project_primary_key = " + Pkid + ";", con);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns the key of the first project with this id, or 0 when there is none. The reader
        /// is left open on con.
        /// </summary>
        public int Get_Project_PK_using_pro_id(string Project_id)
        {
            OleDbCommand cmd;
            OleDbDataReader read;
            if (con.State == ConnectionState.Closed)
                con.Open();
            cmd = new OleDbCommand("select fld_project_primary_key from tbl_Project_Details where fld_Project_id = @fld_Project_id ", con);
            cmd.Parameters.AddWithValue("@fld_Project_id", Project_id);
            read = cmd.ExecuteReader();
            if (read.Read())
            {
                return Convert.ToInt32(read["fld_project_primary_key"]);
            }
            else
                return 0;
        }
        /// <summary>
        /// Overwrites all six editable fields of the project with this key. Values are bound by
        /// position in SET order.
        /// </summary>
        public void Update_Project_Details(int PK_ID, string ProjectId, string ProjectName, string Customer, string Program_manager, string Start_date, string Additional_notes)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("Update tbl_Project_Details set fld_Project_id = @fldprojectid, fld_Project_Name = @fldprojectname, fld_customer=@fldcustomer, fld_PM = @fldprojmanager, fld_start_date = @fldstart_date, fld_additional_notes = @fldAdditionalnotes where fld_project_primary_key = " + PK_ID + ";", con);
            cmd.Parameters.AddWithValue("@fldprojectid", ProjectId);
            cmd.Parameters.AddWithValue("@fldprojectname", ProjectName);
            cmd.Parameters.AddWithValue("@fldcustomer", Customer);
            cmd.Parameters.AddWithValue("@fldprojmanager", Program_manager);
            // Unlike InsertProjectDtls, the date is sent as text for the database to convert, and
            // a null Start_date throws NullReferenceException here before anything runs.
            cmd.Parameters.AddWithValue("@fldstart_date", Start_date.ToString());
            cmd.Parameters.AddWithValue("@fldAdditionalnotes", Additional_notes);
            cmd.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Inserts one hot-runner column header with no column list. The three values fill the
        /// table's columns in order: study id, header text, then column number.
        /// </summary>
        public void insert_Hot_Runner_Header(int SixStepProcessStudyId, string Col_Header, int Col_No)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("insert into tbl_Hot_Runner_Header values(@SixStepProcessStudyId,@Col_Header,@Col_No);", con);
            cmd.Parameters.AddWithValue("@SixStepProcessStudyId", SixStepProcessStudyId);
            cmd.Parameters.AddWithValue("@Col_Header", Col_Header);
            cmd.Parameters.AddWithValue("@Col_No", Col_No);
            cmd.ExecuteNonQuery();
        }
    }
}
