/*
 * Copies one mould's records into the target database on conn, table by table: parts, material,
 * project, the six-step process study index and the study tables keyed by study id. The insert
 * methods share one shape. They open con and conn if closed and get a reader of source rows. For
 * each row they build a parameterised INSERT on conn, bind the row's columns with Set_Parameter
 * and run it, then close conn and the reader. The study-related methods keep their reader in the
 * shared field readDtls, each one replacing it. Two methods only read, returning an open reader of
 * study ids or experiment ids for one mould.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;
namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// Copies every tbl_Mold_Parts row returned for Mold_ID into the target database on conn,
        /// one INSERT per source row. Each INSERT commits on its own, so a failure partway leaves
        /// the rows already inserted in the target.
        /// </summary>
        public void Transfer_Out_Mold_Parts(String Mold_ID)
        {

            
            // The source reader is obtained before either connection is checked, so
            // Select_All_From_Mold_Parts has to hand back a reader that is already able to read.
            // It stays open through the whole insert loop and is closed only at the end of the
            // method.
            DbDataReader reader = Select_All_From_Mold_Parts(Mold_ID);
            // Each connection is opened only when its state is Closed. One left open by an earlier
            // transfer step is reused as is, and a connection in another state, such as Broken, is
            // not reopened here.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            // One INSERT runs per source row. If the mould has no parts, the body never runs and
            // nothing is written, but conn is still closed at the end.
            while (reader.Read())
            {
                // No key column is in the column list, so the target assigns its own key. Running
                // this twice for one mould inserts each part twice.
                DbCommand cmd11 = Get_Command("Insert into tbl_Mold_Parts (fld_Part_Num,fld_Part_Desc,fld_Num_of_Cavities,fld_Start_Cavity_Num,fld_Part_Weight,fld_Runner_Weight,fld_Num_of_Runner, fld_Part_Weight_UM, fld_Runner_Weight_UM, fld_Part_Projected_Area, fld_Runner_Projected_Area,fld_Part_Projected_Area_Unit, fld_Runner_Projected_Area_Unit, MoldId) values (@Part_Num,@Part_Desc,@Num_of_Cavities,@Start_Cavity_Num,@Part_Weight,@Runner_Weight,@Num_of_Runner, @Part_Weight_UM, @Runner_Weight_UM, @fld_Part_Projected_Area, @fld_Runner_Projected_Area,@fld_Part_Projected_Area_Unit, @fld_Runner_Projected_Area_Unit, @MoldId);", conn);
                // Values are read by column name, so the source result must contain every column
                // named here. The reader indexer throws for an unknown name, and the closing lines
                // below are then not reached.
                Set_Parameter(cmd11,"@Part_Num", reader["fld_Part_Num"], DbType.String);
                Set_Parameter(cmd11,"@Part_Desc", reader["fld_Part_Desc"],DbType.String);
                // Cavity and runner counts and the unit codes go in as Int32. Weights and the
                // start cavity number go in as String, and projected areas as Double, following
                // the types given here.
                Set_Parameter(cmd11,"@Num_of_Cavities", reader["fld_Num_of_Cavities"],DbType.Int32);
                Set_Parameter(cmd11,"@Start_Cavity_Num", reader["fld_Start_Cavity_Num"],DbType.String);
                Set_Parameter(cmd11,"@Part_Weight", reader["fld_Part_Weight"],DbType.String);
                Set_Parameter(cmd11,"@Runner_Weight", reader["fld_Runner_Weight"],DbType.String);
                Set_Parameter(cmd11,"@Num_of_Runner", reader["fld_Num_of_Runner"],DbType.Int32);
                Set_Parameter(cmd11,"@Part_Weight_UM", reader["fld_Part_Weight_UM"],DbType.Int32);
                Set_Parameter(cmd11,"@Runner_Weight_UM", reader["fld_Runner_Weight_UM"],DbType.Int32);
                Set_Parameter(cmd11, "@fld_Part_Projected_Area", reader["fld_Part_Projected_Area"], DbType.Double);
                Set_Parameter(cmd11, "@fld_Runner_Projected_Area", reader["fld_Runner_Projected_Area"], DbType.Double);
                Set_Parameter(cmd11,"@fld_Part_Projected_Area_Unit", reader["fld_Part_Projected_Area_Unit"],DbType.Int32);
                Set_Parameter(cmd11,"@fld_Runner_Projected_Area_Unit", reader["fld_Runner_Projected_Area_Unit"],DbType.Int32);

                // MoldId is taken from the source row, not from the Mold_ID argument, so the
                // target rows keep whatever mould id the source rows hold.
                Set_Parameter(cmd11,"@MoldId", reader["MoldId"],DbType.String);

                cmd11.ExecuteNonQuery();
            }
            // Only conn is closed here. con stays open for later calls in the same transfer.
            conn.Close();
            reader.Close();

        }

        /*------------------Material----------------*/

        public void Transfer_out_Material(int MoldId)
        {
            // Copies the material of one mould in two reads. The first row of readMoldDtls gives
            // fldMaterialIDPK, and that value, as a string, selects the rows to copy from
            // readMaterialDtls. Both connections are opened before either read.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            DbDataReader MoldReader = readMoldDtls(MoldId);
            String MaterialID = "";
            // Only the first mould row is used. If the mould has no row, MaterialID keeps its
            // initial value and that value is passed to readMaterialDtls as is.
            if (MoldReader.Read())
            {
                // Convert.ToString turns the key into text, for example 7 into "7". A DBNull key
                // becomes an empty string, the same value MaterialID starts with, so a mould with
                // no material set goes down the same path as a mould with no row.
                MaterialID = Convert.ToString(MoldReader["fldMaterialIDPK"]);
            }
            // The mould reader is closed before the material reader is opened. The material read
            // may need the same connection.
            MoldReader.Close();
            // Every row readMaterialDtls returns for that id is inserted, so an id matching two
            // material rows copies both.
            DbDataReader reader = readMaterialDtls(MaterialID);
            while (reader.Read())
            {
                // Unit columns are copied as strings next to their Double values, so each
                // temperature or time keeps the unit it was stored with in the source.
                DbCommand cmd11 = Get_Command("INSERT INTO tblMaterialDatabase(fldMaterialID,fldBaseResin,fldManufacturer,fldSpecificGravity,fldMinMeltTemp,fldMaxMeltTemp,fldAvgMeltTemp,fldMinMoldTemp,fldMaxMoldTemp,fldAvgMoldTemp,fldDryingTemp,fldDryingTimeMin,fldDryingTimeMax,fldMaxResidenceTime,fldMinMeltTempUnit,fldMaxMeltTempUnit,fldAvgMeltTempUnit,fldMinMoldTempUnit,fldMaxMoldTempUnit,fldAvgMoldTempUnit,fldDryingTempUnit,fldDryingTimeMinUnit,fldDryingTimeMaxUnit,fldMaxResidenceTimeUnit) VALUES(@fldMaterialID,@fldBaseResin,@fldManufacturer,@fldSpecificGravity,@fldMinMeltTemp,@fldMaxMeltTemp,@fldAvgMeltTemp,@fldMinMoldTemp,@fldMaxMoldTemp,@fldAvgMoldTemp,@fldDryingTemp,@fldDryingTimeMin,@fldDryingTimeMax,@fldMaxResidenceTime,@fldMinMeltTempUnit,@fldMaxMeltTempUnit,@fldAvgMeltTempUnit,@fldMinMoldTempUnit,@fldMaxMoldTempUnit,@fldAvgMoldTempUnit,@fldDryingTempUnit,@fldDryingTimeMinUnit,@fldDryingTimeMaxUnit,@fldMaxResidenceTimeUnit)", conn);
                // Only fldMaterialID is copied as the identifier. fldMaterialIDPK, the column the
                // mould row was read through, is not in the insert list.
                Set_Parameter(cmd11,"@fldMaterialID", reader["fldMaterialID"],DbType.String);
                Set_Parameter(cmd11, "@fldBaseResin", reader["fldBaseResin"],DbType.String);
                Set_Parameter(cmd11, "@fldManufacturer", reader["fldManufacturer"],DbType.String);
                Set_Parameter(cmd11, "@fldSpecificGravity", reader["fldSpecificGravity"], DbType.Double);
                Set_Parameter(cmd11, "@fldMinMeltTemp", reader["fldMinMeltTemp"],DbType.Double);
                Set_Parameter(cmd11, "@fldMaxMeltTemp", reader["fldMaxMeltTemp"], DbType.Double);
                Set_Parameter(cmd11, "@fldAvgMeltTemp", reader["fldAvgMeltTemp"], DbType.Double);
                Set_Parameter(cmd11, "@fldMinMoldTemp", reader["fldMinMoldTemp"],DbType.Double);
                Set_Parameter(cmd11, "@fldMaxMoldTemp", reader["fldMaxMoldTemp"], DbType.Double);
                Set_Parameter(cmd11, "@fldAvgMoldTemp", reader["fldAvgMoldTemp"], DbType.Double);
                Set_Parameter(cmd11, "@fldDryingTemp", reader["fldDryingTemp"], DbType.Double);
                Set_Parameter(cmd11, "@fldDryingTimeMin", reader["fldDryingTimeMin"],DbType.Double);
                Set_Parameter(cmd11, "@fldDryingTimeMax", reader["fldDryingTimeMax"], DbType.Double);
                Set_Parameter(cmd11, "@fldMaxResidenceTime", reader["fldMaxResidenceTime"],DbType.Double);
                Set_Parameter(cmd11,"@fldMinMeltTempUnit", reader["fldMinMeltTempUnit"],DbType.String);
                Set_Parameter(cmd11, "@fldMaxMeltTempUnit", reader["fldMaxMeltTempUnit"], DbType.String);
                Set_Parameter(cmd11, "@fldAvgMeltTempUnit", reader["fldAvgMeltTempUnit"],DbType.String);
                Set_Parameter(cmd11, "@fldMinMoldTempUnit", reader["fldMinMoldTempUnit"],DbType.String);
                Set_Parameter(cmd11, "@fldMaxMoldTempUnit", reader["fldMaxMoldTempUnit"],DbType.String);
                Set_Parameter(cmd11, "@fldAvgMoldTempUnit", reader["fldAvgMoldTempUnit"],DbType.String);
                Set_Parameter(cmd11, "@fldDryingTempUnit", reader["fldDryingTempUnit"],DbType.String);
                Set_Parameter(cmd11, "@fldDryingTimeMinUnit", reader["fldDryingTimeMinUnit"],DbType.String);
                Set_Parameter(cmd11,"@fldDryingTimeMaxUnit", reader["fldDryingTimeMaxUnit"], DbType.String);
                Set_Parameter(cmd11,"@fldMaxResidenceTimeUnit", reader["fldMaxResidenceTimeUnit"],DbType.String);


                // Each material row becomes one INSERT, with no transaction around them in this
                // method, so rows inserted before a failure remain in the target.
                cmd11.ExecuteNonQuery();
            }
            // conn is closed before the material reader, and con, opened at the top, is left open.
            conn.Close();
            reader.Close();
        }


        //----------tblproject--------------

        public void Transfer_Out_Project(int Moldid)
        {
            // Copies the project that one mould belongs to. Get_Project_PKid_From_Mold first turns
            // the mould id into the project key, and that key selects the rows to copy. Both calls
            // run after con and conn are open.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            int pkid = Get_Project_PKid_From_Mold(Moldid);
            // Every row Get_Project_Details returns for that key is inserted. With no rows,
            // nothing is written and the method only closes conn and the reader.
            DbDataReader reader = Get_Project_Details(pkid);
            while (reader.Read())
            {
                // fld_Project_id is copied from the source, but nothing here checks whether the
                // target already holds a row with that id. Calling this twice for one mould
                // inserts the project twice unless the target rejects duplicates.
                DbCommand cmd11 = Get_Command("Insert into tbl_Project_Details (fld_Project_id,fld_Project_Name,fld_customer,fld_PM,fld_start_date,fld_additional_notes) values(@fldprojectid,@fldprojectname,@fldcustomer,@fldprojmanager,@fldstart_date,@fldAdditionalnotes);", conn);
                // Convert.ToString turns a database null into an empty string. Nulls in these text
                // columns therefore arrive in the target as empty strings, not nulls.
                Set_Parameter(cmd11,"@fldprojectid",(object)Convert.ToString(reader["fld_Project_id"]));
                Set_Parameter(cmd11,"@fldprojectname", (object)Convert.ToString(reader["fld_Project_Name"]));
                // Convert.ToString accepts any value, so a non-text value is sent as its text, for
                // example the number 42 as "42".
                Set_Parameter(cmd11,"@fldcustomer", (object)Convert.ToString(reader["fld_customer"]));
                Set_Parameter(cmd11,"@fldprojmanager", (object)Convert.ToString(reader["fld_PM"]));
                // The start date is passed without conversion or an explicit DbType, so a null
                // date stays null.
                Set_Parameter(cmd11,"@fldstart_date", reader["fld_start_date"]);
                Set_Parameter(cmd11,"@fldAdditionalnotes", (object)Convert.ToString(reader["fld_additional_notes"]));
                cmd11.ExecuteNonQuery();
            }
            conn.Close();
            reader.Close();
        }
        //-----------------------Tbl6Step process--------

        public void TransferOut_6StepprocessStudyindex(int MoldIDPK)
        {
            // Copies the study index rows of one mould. Unlike the per-study methods below, this
            // one keeps the source fld6StepProcessStudyId in the insert. The child tables later
            // copy that same id from their own rows, so the index rows and their child rows line
            // up in the target only because the id is carried over unchanged.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
           
            // The read command is built without conn. The INSERTs further down are built with
            // conn, so reads and writes go to different connections.
            DbCommand cmd = Get_Command("Select * from tbl6StepProcessStudyIndex where fldMoldIDPK = @fldMoldIDPK");
            // The mould id is bound without an explicit DbType, unlike the Int32 binding in
            // TransferOut_read6stepprocessstudyId, which reads the same table with the same
            // filter.
            Set_Parameter(cmd,"@fldMoldIDPK", (object)MoldIDPK);
            // The reader goes into the shared field readDtls, replacing any reader a caller got
            // from TransferOut_read6stepprocessstudyId. The caller's own reference is not changed,
            // but readDtls no longer points to it.
            readDtls = cmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            // Each index row becomes one INSERT carrying the study id, mould id, session date and
            // session name.
            while (readDtls.Read())
            {

                DbCommand cmd11 = Get_Command("INSERT INTO tbl6StepProcessStudyIndex(fld6StepProcessStudyId,fldMoldIDPK,fldSessionDate,fldSessionName,fld_Modified_Date) VALUES(@fld6StepProcessStudyId,@fldMoldIDPK,@fldSessionDate,@fldSessionName,@fld_Modified_Date)", conn);
                // The study id is inserted as given rather than left to the target. If the target
                // already has that id in a keyed column, this INSERT fails, and the index rows
                // inserted before it remain.
                Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"],DbType.Int32);
                Set_Parameter(cmd11, "@fldMoldIDPK", readDtls["fldMoldIDPK"], DbType.Int32);
                // Both date parameters take the same source column, so when fldSessionDate is
                // DBNull both target dates receive that same value.
                Set_Parameter(cmd11, "@fldSessionDate", readDtls["fldSessionDate"], DbType.Date);
                Set_Parameter(cmd11,"@fldSessionName", readDtls["fldSessionName"], DbType.String);
                // fld_Modified_Date is filled from the source fldSessionDate column, so in the
                // target it always equals the session date. The source modified date is not
                // carried over.
                Set_Parameter(cmd11, "@fld_Modified_Date", readDtls["fldSessionDate"], DbType.Date);
                // With no study for the mould, the loop never runs and the method only closes the
                // connection and the reader.
                cmd11.ExecuteNonQuery();
            }
            conn.Close();
            // conn is closed before the reader, and con stays open.
            readDtls.Close();
        }

        //-----------------------Tbl6StepprocessAttachements-------

        public DbDataReader TransferOut_read6stepprocessstudyId(int MoldIDPK)
        {
            // Returns an open reader over the study ids of one mould and leaves reading and
            // closing to the caller, with con kept open. The same reader is also put in readDtls,
            // so calling any other study method here replaces the field while the caller still
            // holds its own reference.
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Only the id column is selected, one row per matching study. Each value is of the
            // kind the per-study transfer methods below take as their argument.
            DbCommand cmd = Get_Command("Select fld6StepProcessStudyId from tbl6StepProcessStudyIndex where fldMoldIDPK=@fldMoldIDPK");
            Set_Parameter(cmd,"@fldMoldIDPK", (object)MoldIDPK, DbType.Int32);
            // ExecuteReader runs with the default behaviour, so closing the returned reader does
            // not close con.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Copies the attachment rows of one study, matched by study id. Only the date, file name
        /// and description columns are copied.
        /// </summary>
        public void TransferOut_6StepprocessStudyAttachments(int sixstepprocessstudyid)
        {
            // Reads through a command built without conn and writes through conn, the same split
            // as in the study index copy.
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("Select * from tbl6StepProcessStudyAttachements where fld6StepProcessStudyId = @fld6StepProcessStudyId");
            // The study id is bound without a DbType. The inserted rows still carry the id read
            // back from each source row.
            Set_Parameter(cmd,"@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
            // readDtls is set to this method's reader, and whatever the field held before is
            // replaced, not closed, by this assignment.
            readDtls = cmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            while (readDtls.Read())
            {

                // Only fld6StepProcessStudyId ties an attachment to its study. The copy is found
                // again in the target only because the index copy kept the same study id.
                DbCommand cmd11 = Get_Command("INSERT INTO tbl6StepProcessStudyAttachements(fld6StepProcessStudyId,fldDate,fldFileName,fldDescription) VALUES(@fld6StepProcessStudyId,@fldDate,@fldFileName,@fldDescription)", conn);
                Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                Set_Parameter(cmd11, "@fldDate", readDtls["fldDate"], DbType.Date);
                Set_Parameter(cmd11,"@fldFileName", readDtls["fldFileName"], DbType.String);
                Set_Parameter(cmd11, "@fldDescription", readDtls["fldDescription"], DbType.String);
                cmd11.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
        }

        //----------------------Tbl6StepProcessStudy-- Viscocity Curve-----------

         public void TransferOut_ViscocityCurve(int sixstepprocessstudyid)
        {
            // Copies the viscosity curve points of one study, one INSERT per source row. Speed,
            // fill time, pressure, viscosity, shear rate and intensification ratio go in as
            // Double, and the comment and speed unit as String.
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("Select * from tblViscocityCurve where fld6StepProcessStudyId = @fld6StepProcessStudyId");
            Set_Parameter(cmd,"@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
            // As in the other study methods, the reader is kept in readDtls. A study with no rows
            // leaves the loop body unrun, with nothing inserted.
            readDtls = cmd.ExecuteReader();
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            while (readDtls.Read())
            {

                DbCommand cmd11 = Get_Command("INSERT INTO tblViscocityCurve(fld6StepProcessStudyId,fldComments,fldInjectinSpeed,fldFillTime,fldHydraulicPressure,fldViscocity,fldShearRate,fldInjectionSpeedUnits,fldIntensificationRatio) VALUES(@fld6StepProcessStudyId,@fldComments,@fldInjectinSpeed,@fldFillTime,@fldHydraulicPressure,@fldViscocity,@fldShearRate,@fldInjectionSpeedUnits,@fldIntensificationRatio)", conn);
                // The study id is taken from the source row. It equals the argument because the
                // SELECT filters on it.
                Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                Set_Parameter(cmd11,"@fldComments", readDtls["fldComments"], DbType.String);
                Set_Parameter(cmd11,"@fldInjectinSpeed", readDtls["fldInjectinSpeed"],DbType.Double);
                Set_Parameter(cmd11,"@fldFillTime", readDtls["fldFillTime"], DbType.Double);
                Set_Parameter(cmd11,"@fldHydraulicPressure", readDtls["fldHydraulicPressure"], DbType.Double);
                Set_Parameter(cmd11,"@fldViscocity", readDtls["fldViscocity"], DbType.Double);
                Set_Parameter(cmd11,"@fldShearRate", readDtls["fldShearRate"],DbType.Double);
                // The injection speed unit is copied next to the speed, so the target keeps the
                // unit the speed was recorded in.
                Set_Parameter(cmd11,"@fldInjectionSpeedUnits", readDtls["fldInjectionSpeedUnits"],DbType.String);
                Set_Parameter(cmd11,"@fldIntensificationRatio", readDtls["fldIntensificationRatio"], DbType.Double);
                cmd11.ExecuteNonQuery();
            }
            conn.Close();
            readDtls.Close();
        }

        //-------------------tbl6StepProcessStudy Cavity Balance----------------

         public void TransferOut_CavityBalanceHeader(int sixstepprocessstudyid)
         {
             // Copies the column headers of one study's cavity balance grid, keeping each header's
             // fldColIndex as read.
             if (con.State == ConnectionState.Closed)
                 con.Open();
             DbCommand cmd = Get_Command("Select * from tblCavityBalanceHeader where fld6StepProcessStudyId = @fld6StepProcessStudyId");
             Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
             readDtls = cmd.ExecuteReader();
             if (conn.State == ConnectionState.Closed)
                 conn.Open();
             while (readDtls.Read())
             {

                 DbCommand cmd11 = Get_Command("INSERT INTO tblCavityBalanceHeader(fld6StepProcessStudyId,fldColHeader,fldColIndex) VALUES(@fld6StepProcessStudyId,@fldColHeader,@fldColIndex)", conn);
                 Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldColHeader", readDtls["fldColHeader"], DbType.String);
                 // The index is copied rather than renumbered, so the order and any gaps in the
                 // source indexes, for example 1, 2 and 4, stay the same in the target.
                 Set_Parameter(cmd11, "@fldColIndex", readDtls["fldColIndex"], DbType.Int32);
                 cmd11.ExecuteNonQuery();
             }
             conn.Close();
             readDtls.Close();
         }


         /// <summary>
         /// Copies the cavity balance grid of one study. Each row is one cell, addressed by cavity
         /// number and column number.
         /// </summary>
         public void TransferOut_CavityBalanceData(int sixstepprocessstudyid)
         {
             if (con.State == ConnectionState.Closed)
                 con.Open();
             // The SELECT uses * while the INSERT names five columns, so any other source column
             // is not copied.
             DbCommand cmd = Get_Command("Select * from tblCavityBalanceData where fld6StepProcessStudyId = @fld6StepProcessStudyId");
             // This read binds the study id with an explicit Int32 type. The other reads in this
             // file leave the type to Set_Parameter.
             Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid, DbType.Int32);
             readDtls = cmd.ExecuteReader();
             if (conn.State == ConnectionState.Closed)
                 conn.Open();
             while (readDtls.Read())
             {

                 // Cavity number and column number are copied as read, so every cell keeps its
                 // place in the grid. For example, a value at cavity 3, column 2 is written with
                 // fldCavityNo 3 and fldColNo 2.
                 DbCommand cmd11 = Get_Command("INSERT INTO tblCavityBalanceData(fld6StepProcessStudyId,fldCavityNo,fldColNo,fldColValue,fldComments) VALUES(@fld6StepProcessStudyId,@fldCavityNo,@fldColNo,@fldColValue,@fldComments)", conn);
                 Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"],DbType.Int32);
                 Set_Parameter(cmd11, "@fldCavityNo", readDtls["fldCavityNo"],DbType.Int32);
                 Set_Parameter(cmd11, "@fldColNo", readDtls["fldColNo"],DbType.Int32);
                 Set_Parameter(cmd11, "@fldColValue", readDtls["fldColValue"],DbType.Double);
                 Set_Parameter(cmd11, "@fldComments", readDtls["fldComments"],DbType.String);
                 // Each cell of the grid is its own row, so a grid of 4 cavities by 3 columns
                 // gives 12 INSERTs.
                 cmd11.ExecuteNonQuery();
             }
             conn.Close();
             readDtls.Close();
         }

         //--------------------Tbl6StepProcessStudyNozzle----------

         public void TransferOut_PressureDropStudy(int sixstepprocessstudyid)
         {
             // Copies the nozzle pressure drop rows of one study, reading through a command built
             // without conn and writing through conn.
             if (con.State == ConnectionState.Closed)
                 con.Open();
             DbCommand cmd = Get_Command("Select * from tblPressureDropStudy where fld6StepProcessStudyId = @fld6StepProcessStudyId");
             Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
             readDtls = cmd.ExecuteReader();
             if (conn.State == ConnectionState.Closed)
                 conn.Open();
             while (readDtls.Read())
             {

                 DbCommand cmd11 = Get_Command("INSERT INTO tblPressureDropStudy(fld6StepProcessStudyId,fldNozzleLength,fldOrificeDiameter,fldMaxPressureAvailable,fldMaxPressureAvailableUnit,fldFlowArea,fldPeakPressure,fldComments) VALUES(@fld6StepProcessStudyId,@fldNozzleLength,@fldOrificeDiameter,@fldMaxPressureAvailable,@fldMaxPressureAvailableUnit,@fldFlowArea,@fldPeakPressure,@fldComments)", conn);
                 Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                 // Nozzle length, orifice diameter and flow area are bound as String and peak
                 // pressure as Int32. The maximum pressure is a Double, with its unit copied
                 // beside it as String.
                 Set_Parameter(cmd11, "@fldNozzleLength", readDtls["fldNozzleLength"], DbType.String);
                 Set_Parameter(cmd11, "@fldOrificeDiameter", readDtls["fldOrificeDiameter"], DbType.String);
                 Set_Parameter(cmd11, "@fldMaxPressureAvailable", readDtls["fldMaxPressureAvailable"], DbType.Double);
                 Set_Parameter(cmd11, "@fldMaxPressureAvailableUnit", readDtls["fldMaxPressureAvailableUnit"], DbType.String);
                 Set_Parameter(cmd11, "@fldFlowArea", readDtls["fldFlowArea"], DbType.String);
                 Set_Parameter(cmd11, "@fldPeakPressure", readDtls["fldPeakPressure"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldComments", readDtls["fldComments"], DbType.String);
                 cmd11.ExecuteNonQuery();
             }
             conn.Close();
             readDtls.Close();
         }

         //--------------------------Tbl6StrpProcesswindow--------------

         public void TransferOut_ProcessWindowHeader(int sixstepprocessstudyid)
         {
             // Copies the column headers of one study's process window table, with fldColIndex
             // kept as read.
             if (con.State == ConnectionState.Closed)
                 con.Open();
             DbCommand cmd = Get_Command("Select * from tblProcessWindowHeader where fld6StepProcessStudyId = @fld6StepProcessStudyId");
             Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
             readDtls = cmd.ExecuteReader();
             if (conn.State == ConnectionState.Closed)
                 conn.Open();
             while (readDtls.Read())
             {

                 DbCommand cmd11 = Get_Command("INSERT INTO tblProcessWindowHeader(fld6StepProcessStudyId,fldColIndex,fldColHeader) VALUES(@fld6StepProcessStudyId,@fldColIndex,@fldColHeader)", conn);
                 Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldColIndex", readDtls["fldColIndex"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldColHeader", readDtls["fldColHeader"], DbType.String);
                 cmd11.ExecuteNonQuery();
             }
             conn.Close();
             readDtls.Close();
         }

         /// <summary>
         /// Copies the process window experiments of one study. Each row holds three column values,
         /// bound as Int32, plus a comment.
         /// </summary>
         public void TransferOut_ProcessWindowData(int sixstepprocessstudyid)
         {
             if (con.State == ConnectionState.Closed)
                 con.Open();
             DbCommand cmd = Get_Command("Select * from tblProcessWindowData where fld6StepProcessStudyId = @fld6StepProcessStudyId");
             Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
             readDtls = cmd.ExecuteReader();
             if (conn.State == ConnectionState.Closed)
                 conn.Open();
             while (readDtls.Read())
             {

                 // fldExpNumber is copied as read, so experiments keep their numbers; for example,
                 // experiment 5 stays 5 in the target.
                 DbCommand cmd11 = Get_Command("INSERT INTO tblProcessWindowData(fld6StepProcessStudyId,fldExpNumber,fldCol1Value,fldCol2Value,fldCol3Value,fldComments) VALUES(@fld6StepProcessStudyId,@fldExpNumber,@fldCol1Value,@fldCol2Value,@fldCol3Value,@fldComments)", conn);
                 Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldExpNumber", readDtls["fldExpNumber"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldCol1Value", readDtls["fldCol1Value"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldCol2Value", readDtls["fldCol2Value"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldCol3Value", readDtls["fldCol3Value"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldComments", readDtls["fldComments"], DbType.String);
                 cmd11.ExecuteNonQuery();
             }
             conn.Close();
             readDtls.Close();
         }

         //-------------------Tbl6 Step Process Gate Seal--------------

         public void TransferOut_GateSealStudy(int sixstepprocessstudyid)
         {
             if (con.State == ConnectionState.Closed)
                 con.Open();
             // Any exception from reading or inserting is caught and passed on to the caller.
             // Rows copied before the error stay in the target. If the exception
             // happens inside the loop, the closing steps in the try block are skipped.
             try
             {
                 // The SELECT and the opening of conn are inside the try, so an error from either
                 // goes to the same rethrow.
                 DbCommand cmd = Get_Command("Select * from tblGateSealStudy where fld6StepProcessStudyId = @fld6StepProcessStudyId");
                 Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
                 readDtls = cmd.ExecuteReader();
                 if (conn.State == ConnectionState.Closed)
                     conn.Open();
                 while (readDtls.Read())
                 {

                     DbCommand cmd11 = Get_Command("INSERT INTO tblGateSealStudy(fld6StepProcessStudyId,fldTime,fldColId,fldCoName,fldColVal,fldComment) VALUES(@fld6StepProcessStudyId,@fldTime,@fldColId,@fldCoName,@fldColVal,@fldComment)", conn);
                     Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                     // Time and column id are bound as Double, while the column name and value are
                     // bound as String.
                     Set_Parameter(cmd11, "@fldTime", readDtls["fldTime"], DbType.Double);
                     Set_Parameter(cmd11, "@fldColId", readDtls["fldColId"], DbType.Double);
                     Set_Parameter(cmd11, "@fldCoName", readDtls["fldCoName"], DbType.String);
                     Set_Parameter(cmd11, "@fldColVal", readDtls["fldColVal"], DbType.String);
                     Set_Parameter(cmd11, "@fldComment", readDtls["fldComment"], DbType.String);
                     cmd11.ExecuteNonQuery();
                 }
                 conn.Close();
                 readDtls.Close();
             }
             catch (Exception)
             {
                 // throw without an argument rethrows the same exception object with its stack
                 // trace kept, so the catch changes nothing the caller sees.
                 throw;
             }
         }

         /// <summary>
         /// Copies the hot runner gate seal rows of one study. fldData holds binary content and is
         /// bound as Binary so the bytes pass through unchanged. The min and max columns hold the
         /// axis limits stored with it.
         /// </summary>
         public void TransferOut_Hotrunner(int sixstepprocessstudyid)
         {
             if (con.State == ConnectionState.Closed)
                 con.Open();

             // Errors are passed on to the caller here in the same way as in TransferOut_GateSealStudy.
             try
             {
                 DbCommand cmd = Get_Command("Select * from tblHotrunnerGatesealstudy where fld6StepProcessStudyId = @fld6StepProcessStudyId");
                 Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
                 readDtls = cmd.ExecuteReader();
                 if (conn.State == ConnectionState.Closed)
                     conn.Open();
                 while (readDtls.Read())
                 {

                     DbCommand cmd11 = Get_Command("insert into tblHotrunnerGatesealstudy(fld6StepProcessStudyId, fldData, fldComment,fldMinx,fldMaxx,fldMiny,fldMaxy) values (@fld6StepProcessStudyId, @fldData, @fldComment,@fldMinx,@fldMaxx,@fldMiny,@fldMaxy)", conn);
                     Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                     Set_Parameter(cmd11, "@fldData", readDtls["fldData"],DbType.Binary);
                     Set_Parameter(cmd11, "@fldComment", readDtls["fldComment"], DbType.String);
                     Set_Parameter(cmd11, "@fldMinx", readDtls["fldMinx"], DbType.Double);
                     Set_Parameter(cmd11, "@fldMaxx", readDtls["fldMaxx"], DbType.Double);
                     Set_Parameter(cmd11, "@fldMiny", readDtls["fldMiny"], DbType.Double);
                     Set_Parameter(cmd11, "@fldMaxy", readDtls["fldMaxy"], DbType.Double);
                     // With several rows for one study, each row, binary data included, becomes
                     // its own INSERT.
                     cmd11.ExecuteNonQuery();
                 }
                 conn.Close();
                 readDtls.Close();
             }
             catch (Exception)
             {
                 throw;
             }
         }

         //-----------------------Tbl6StepProcess Cooling Time------------------


         public void TransferOut_CoolingTimeStudyHeader(int sixstepprocessstudyid)
         {
             // Copies the column headers of one study's cooling time grid. The header, data and
             // row count methods each run their own SELECT and close their own reader, so none of
             // them leaves state the next one reads.
             if (con.State == ConnectionState.Closed)
                 con.Open();
             DbCommand cmd = Get_Command("Select * from tblCoolingTimeStudyHeader where fld6StepProcessStudyId = @fld6StepProcessStudyId");
             Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
             readDtls = cmd.ExecuteReader();
             if (conn.State == ConnectionState.Closed)
                 conn.Open();
             while (readDtls.Read())
             {

                 DbCommand cmd11 = Get_Command("INSERT INTO tblCoolingTimeStudyHeader(fld6StepProcessStudyId,fldColHeader,fldColIndex) VALUES(@fld6StepProcessStudyId,@fldColHeader,@fldColIndex)", conn);
                 Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldColHeader", readDtls["fldColHeader"], DbType.String);
                 Set_Parameter(cmd11, "@fldColIndex", readDtls["fldColIndex"], DbType.Int32);
                 cmd11.ExecuteNonQuery();
             }
             conn.Close();
             readDtls.Close();
         }

         /// <summary>
         /// Copies the cooling time grid of one study. Each row is one cell addressed by row and
         /// column number.
         /// </summary>
         public void TransferOut_CoolingTimeStudyData(int sixstepprocessstudyid)
         {
             if (con.State == ConnectionState.Closed)
                 con.Open();
             DbCommand cmd = Get_Command("Select * from tblCoolingTimeStudyData where fld6StepProcessStudyId = @fld6StepProcessStudyId");
             Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
             readDtls = cmd.ExecuteReader();
             if (conn.State == ConnectionState.Closed)
                 conn.Open();
             while (readDtls.Read())
             {

                 // Row and column numbers are copied as read, so a value at row 2, column 4 is
                 // written with fldRowNo 2 and fldColNo 4.
                 DbCommand cmd11 = Get_Command("INSERT INTO tblCoolingTimeStudyData(fld6StepProcessStudyId,fldRowNo,fldColNo,fldColValue,fldComments) VALUES(@fld6StepProcessStudyId,@fldRowNo,@fldColNo,@fldColValue,@fldComments)", conn);
                 Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldRowNo", readDtls["fldRowNo"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldColNo", readDtls["fldColNo"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldColValue", readDtls["fldColValue"], DbType.Double);
                 Set_Parameter(cmd11, "@fldComments", readDtls["fldComments"], DbType.String);
                 // One INSERT runs per cell, so a grid of 5 rows by 3 columns gives 15 INSERTs.
                 cmd11.ExecuteNonQuery();
             }
             conn.Close();
             readDtls.Close();
         }

         /// <summary>
         /// Copies the stored row count of the cooling time grid. The grid is rebuilt from the
         /// header, the data and this count together, so all three belong to the same transfer.
         /// </summary>
         public void TransferOut_CoolingTimeStudyRowCount(int sixstepprocessstudyid)
         {
             if (con.State == ConnectionState.Closed)
                 con.Open();
             DbCommand cmd = Get_Command("Select * from tblCoolingTimeStudyRowCount where fld6StepProcessStudyId = @fld6StepProcessStudyId");
             Set_Parameter(cmd, "@fld6StepProcessStudyId", (object)sixstepprocessstudyid);
             readDtls = cmd.ExecuteReader();
             if (conn.State == ConnectionState.Closed)
                 conn.Open();
             while (readDtls.Read())
             {

                 // Every count row of the study is copied. A study with two count rows gets two in
                 // the target, since nothing here reduces them to one.
                 DbCommand cmd11 = Get_Command("INSERT INTO tblCoolingTimeStudyRowCount(fld6StepProcessStudyId,fldRowCnt) VALUES(@fld6StepProcessStudyId,@fldRowCnt)", conn);
                 Set_Parameter(cmd11, "@fld6StepProcessStudyId", readDtls["fld6StepProcessStudyId"], DbType.Int32);
                 Set_Parameter(cmd11, "@fldRowCnt", readDtls["fldRowCnt"], DbType.Int32);
                 cmd11.ExecuteNonQuery();
             }
             conn.Close();
             readDtls.Close();
         }

         //---------------transfer out--------

         public DbDataReader TransferOut_readExperimentHeader(int MoldIDPK)
         {
             // Returns an open reader of expid values from tblExperimentHeader for one mould,
             // matched on moldno, and leaves reading and closing to the caller. con is opened if
             // needed and stays open.
             if (con.State == ConnectionState.Closed)
                 con.Open();
             DbCommand cmd = Get_Command("Select expid from tblExperimentHeader where moldno=@moldno");
             // The mould id is bound without a DbType, as in the study index read.
             Set_Parameter(cmd,"@moldno", (object)MoldIDPK);
             // This reader also replaces readDtls, so it and the study id reader from
             // TransferOut_read6stepprocessstudyId cannot both be held in the field at once.
             readDtls = cmd.ExecuteReader();
             return readDtls;
         }
    }
}
