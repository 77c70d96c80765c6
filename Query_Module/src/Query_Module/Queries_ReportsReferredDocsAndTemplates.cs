/*
 * Reads and writes equipment qualification documents, comments, reports, referred documents and
 * conditional formats, and alters the schema of a template database. It works over two
 * connections: con, which most methods open, and conn, which SetPath builds from a file path and
 * which the template and transfer methods use. Each method opens its connection if it is closed.
 * It then does one of three things: runs its SQL at once, returns a DbCommand for the caller to
 * execute, or returns an open DbDataReader that the caller must read and close. Several methods
 * store their reader in the shared readDtls field, so each such call replaces the reference a
 * previous one left there. Report lookups turn a project id string into a key with
 * get_Project_primaryKey and then into a mold id with get_mouldId before they query tbl_Report.
 */
using System;
using System.Linq;
using System.Data;

//Access
using System.Data.OleDb;
using System.Data.Common;

namespace Query_Module
{
    public partial class Queries
    {
        /// <summary>
        /// Builds the insert for one document row but does not run it; nothing is stored until the
        /// caller executes the returned command. The date is bound as DbType.Date.
        /// </summary>
        public DbCommand insertDocEquipmentQualification(Int32 MachineID, DateTime Date, string FileName, string Description,string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("INSERT INTO tblEquipmentQualificationDocument(fldMachineID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMachineID,@fldDate,@fldFileName,@fldDescription,@fldType)");
            Set_Parameter(cmd, "@fldMachineID", MachineID, DbType.Int32);
            Set_Parameter(cmd, "@fldDate", Date, DbType.Date);
            Set_Parameter(cmd, "@fldFileName", FileName, DbType.String);
            Set_Parameter(cmd, "@fldDescription", Description, DbType.String);
            Set_Parameter(cmd, "@fldType", type, DbType.String);
            return cmd;
        }
        /// <summary>
        /// Only the description changes; the row is found by machine, file name and type together.
        /// The Set_Parameter calls follow the order of the placeholders in the SQL, SET value
        /// first, which matters for providers such as OleDb that bind parameters by position.
        /// </summary>
        public DbCommand updateDocEquipmentQualification(Int32 MachineID, string FileName, string Description,string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("UPDATE tblEquipmentQualificationDocument SET fldDescription = @fldDescription WHERE fldMachineID=@fldMachineID AND fldFileName=@fldFileName AND fldType=@fldType");
            Set_Parameter(cmd, "@fldDescription", Description, DbType.String);
            Set_Parameter(cmd, "@fldMachineID", MachineID, DbType.Int32);
            Set_Parameter(cmd, "@fldFileName", FileName, DbType.String);
            Set_Parameter(cmd, "@fldType", type, DbType.String);
            return cmd;
        }
        /// <summary>
        /// Returns an open reader with every column of every document row for the machine; the
        /// caller must close it.
        /// </summary>
        public DbDataReader SelectDocEquipmentQualification(Int32 MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblEquipmentQualificationDocument WHERE fldMachineID=" + MachineID.ToString());
            return cmd.ExecuteReader();
        }
        /// <summary>
        /// Matches on file name and machine only, so the returned command removes that file's rows
        /// for every type.
        /// </summary>
        public DbCommand deleteDocAllEquipmentQualification(string FileName, Int32 MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("DELETE FROM tblEquipmentQualificationDocument WHERE fldFileName = @fldFileName AND fldMachineID=" + MachineID.ToString());
            Set_Parameter(cmd, "@fldFileName", FileName, DbType.String);
            return cmd;
        }
        /// <summary>
        /// Returns an unexecuted command that, when run, removes every document of the given type
        /// for the machine.
        /// </summary>
        public DbCommand deleteDocAllEquipmentQualificationType(string type,Int32 MachineID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("DELETE FROM tblEquipmentQualificationDocument WHERE fldType=@fldType AND fldMachineID="+MachineID.ToString());
            Set_Parameter(cmd, "fldType", type, DbType.String);
            return cmd;
        }
        /// <summary>
        /// Returns a reader with machine id and mold number for each index row whose session name
        /// matches; no match gives a reader with no rows.
        /// </summary>
        public DbDataReader Get_MachineID_From_session_name(string session_name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT fldMachineID,fldMoldNumber FROM tblEquipmentQualificationIndex where fldSessionName = @fldSessionName;");
            Set_Parameter(cmd, "@fldSessionName", session_name);
            DbDataReader rdr = cmd.ExecuteReader();
            return rdr;
        }

        /// <summary>
        /// Replaces the comment for one qualification and tab type. The delete runs immediately,
        /// but the insert is only returned. If the caller never executes the returned command, the
        /// old comment is gone and no new one is stored.
        /// </summary>
        public DbCommand Save_EquipmentQualificationTabs_Comments(int EquipmentQual, int EQ_Type, string Comment)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("DELETE FROM tbl_EquipmentQualification_Comments WHERE fldEquipmentQual_FK = @fldEquipmentQual_FK and fld_EquipmentQual_Type = @fld_EquipmentQual_Type");
            Set_Parameter(cmd, "@fldEquipmentQual_FK", EquipmentQual, DbType.Int32);
            Set_Parameter(cmd, "@fld_EquipmentQual_Type", EQ_Type, DbType.Int32);
            cmd.ExecuteNonQuery();

            cmd = Get_Command("INSERT INTO tbl_EquipmentQualification_Comments(fldEquipmentQual_FK,fld_EquipmentQual_Type,fld_Comment) VALUES(@fldEquipmentQual_FK,@fld_EquipmentQual_Type,@fld_Comment)");

            Set_Parameter(cmd, "@fldEquipmentQual_FK", EquipmentQual, DbType.Int32);
            // An EQ_Type of -1 or lower is stored as NULL in the inserted row. The delete above
            // still compares against the raw value.
            if (EQ_Type > -1)
            {
                Set_Parameter(cmd, "@fld_EquipmentQual_Type", EQ_Type, DbType.Int32);
            }
            else
            {
                Set_Parameter(cmd, "@fld_EquipmentQual_Type", DBNull.Value, DbType.Int32);
            }
            // A null or empty comment is inserted as NULL rather than as an empty string.
            if (!String.IsNullOrEmpty(Comment))
            {
                Set_Parameter(cmd, "@fld_Comment", Comment, DbType.String);
            }
            else
            {
                Set_Parameter(cmd, "@fld_Comment",DBNull.Value, DbType.String);
            }
            return cmd;
        }
        /// <summary>
        /// Returns a reader over the comment rows for one qualification and tab type; the caller
        /// must close it.
        /// </summary>
        public DbDataReader Get_EquipmentQualificationTabs_Comments(int EquipmentQual, int EQ_Type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("Select fldEquipmentQual_FK, fld_EquipmentQual_Type, fld_Comment FROM tbl_EquipmentQualification_Comments WHERE fldEquipmentQual_FK = @fldEquipmentQual_FK and fld_EquipmentQual_Type = @fld_EquipmentQual_Type");
            Set_Parameter(cmd, "@fldEquipmentQual_FK", EquipmentQual, DbType.Int32);
            Set_Parameter(cmd, "@fld_EquipmentQual_Type", EQ_Type, DbType.Int32);
            DbDataReader rdr = cmd.ExecuteReader();
            return rdr;
        }
        //Updates the corresponding table's session name.
        public void Update_Session_Name(string Table_Name,string Mold_Field_Name,string Session_Field_Name,int Mold_PK, string Session_Name, string New_Session_Name)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // Table and column names are joined into the SQL text, and the parameter names are
            // taken from the column names. For example, with table T, mold field fldMoldID and
            // session field fldSessionName the text is "Update T set fldSessionName =
            // @NfldSessionName WHERE fldMoldID = @fldMoldID and fldSessionName =
            // @fldSessionName;". The N prefix keeps the new-value parameter apart from the
            // old-value one.
            String CommandString = "Update " + Table_Name + " set " + Session_Field_Name + " = @N"+Session_Field_Name+" WHERE " + Mold_Field_Name + " = @" + Mold_Field_Name + " and " + Session_Field_Name + " = @"+Session_Field_Name+";";
            DbCommand cmd = Get_Command(CommandString);
            // Parameters are added in the order their placeholders appear (new name, mold key, old
            // name), which a positional provider needs.
            Set_Parameter(cmd, "@N" + Session_Field_Name, New_Session_Name);
            Set_Parameter(cmd, "@" + Mold_Field_Name, Mold_PK);
            Set_Parameter(cmd, "@" + Session_Field_Name, Session_Name);

            cmd.ExecuteNonQuery();
        }
        //Sets the modified date to a specific table
        //Pre-Conditions: PK_Name of the table must be a foreign key to the index table, modified date column must have the same name for all the tables
        public void Set_Modified_Date(string Table_Name, string PK_Name, int PK_Value, DateTime Date)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            // Date.Date drops the time of day, and ToString formats the result with the current
            // culture's default pattern before it is quoted into the SQL. Every row whose key
            // column equals PK_Value is updated.
            DbCommand cmd = Get_Command("Update " + Table_Name + " Set fld_Modified_Date = '" + Date.Date.ToString() + "' Where " + PK_Name + " = " + PK_Value.ToString());
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the insert at once. Parameters are added in the same order as the VALUES list.
        /// </summary>
        public void Save_Report_Data(int Project_Id,int Mold_ID,string File_Name,string Desc,DateTime date,string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            
            DbCommand cmd = Get_Command("Insert into tbl_Report(fld_Project_id,fld_Mold_id,fld_File_name,fld_Description,fld_Date,fld_Type) values(@projectid,@moldid,@filename,@desc,@date,@type);");
            Set_Parameter(cmd, "@projectid", Project_Id);
            Set_Parameter(cmd, "@moldid", Mold_ID);
            Set_Parameter(cmd, "@filename", File_Name);
            Set_Parameter(cmd, "@desc",Desc);
            Set_Parameter(cmd, "@date", date);
            Set_Parameter(cmd, "@type", type);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Looks up the numeric key for a project id string. It reads only the first matching row
        /// and returns 0 when none matches. It assigns readDtls and closes it before returning, so
        /// the field no longer points at an earlier reader.
        /// </summary>
        public int get_Project_primaryKey(string pid)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            Int32 projId = 0;
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT fld_project_primary_key FROM tbl_Project_Details WHERE fld_Project_id= @fld_Project_id");
            Set_Parameter(cmd, "@fld_Project_id",pid);
            readDtls = cmd.ExecuteReader();
            if (readDtls.Read())
            {
                projId = readDtls.GetInt32(0);
            }
            cmd.Dispose();
            readDtls.Close();
            readDtls.Dispose();
            return projId;
        }
        /// <summary>
        /// Returns the mold id of the first index row for the project key, or 0 when the project
        /// has no mold. Like get_Project_primaryKey, it assigns readDtls and closes it before
        /// returning.
        /// </summary>
        public int get_mouldId(int projectId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT fld_Mold_id FROM tbl_Project_Mold_Index WHERE fld_Project_primary_key="+projectId.ToString());
            readDtls = cmd.ExecuteReader();
            Int32 mouldId = 0;
            if (readDtls.Read())
            {
                mouldId=readDtls.GetInt32(0);
            }
            cmd.Dispose();
            readDtls.Close();
            readDtls.Dispose();
            return mouldId;
        }
        public DbDataReader Get_All_Reports_Values(string projectId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            // Both helpers run and close their own readers before the report query is built. Only
            // after that is readDtls given the reader that is returned. If the project id is
            // unknown, projId is 0 and the mold lookup runs for key 0.
            Int32 projId = get_Project_primaryKey(projectId);
            Int32 mouldId = get_mouldId(projId);
            DbCommand cmd = Get_Command("SELECT fld_Report_id,fld_File_name,fld_Description,fld_Date,fld_Type FROM tbl_Report WHERE fld_Project_id=" +projId.ToString()+"AND fld_Mold_id="+mouldId.ToString());
            // The returned reader is also kept in readDtls, and the caller is responsible for
            // closing it.
            readDtls=cmd.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Counts report rows for the project key across all molds. A project with no reports gives
        /// 0 from COUNT, and an unknown project id is looked up as key 0.
        /// </summary>
        public Int32 get_count_records(string projectId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            Int32 count=0;
            Int32 projId = get_Project_primaryKey(projectId);
            DbCommand cmd = Get_Command("SELECT count(fld_Project_id)  FROM tbl_Report WHERE fld_Project_id=" +projId.ToString());
            // COUNT always yields one row, so Read succeeds and GetInt32 takes the count from that
            // row.
            DbDataReader res=cmd.ExecuteReader();
            if (res.Read())
            {
                count =res.GetInt32(0);
            }
            res.Close();
            return count;
        }
        
        /// <summary>
        /// Removes the report rows that match project, mold and file name together; nothing happens
        /// if none match.
        /// </summary>
        public void Delete_Report_Data(int Project_Id, int Mold_ID, string File_Name)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("Delete from tbl_Report where fld_Project_id = @fld_Project_id and fld_Mold_id = @fld_Mold_id and fld_File_name = @fld_File_name;");
            Set_Parameter(cmd, "@fld_Project_id", Project_Id);
            Set_Parameter(cmd, "@fld_Mold_id",Mold_ID);
            Set_Parameter(cmd, "@fld_File_name",File_Name);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Resolves the project and mold the same way as Get_All_Reports_Values, then filters on
        /// the file name as well. It returns an open reader that is also kept in readDtls.
        /// </summary>
        public DbDataReader Get_Specific_Report_Values(string projectId,string Filename)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            Int32 projId = get_Project_primaryKey(projectId);
            Int32 mouldId = get_mouldId(projId);
            DbCommand cmd = Get_Command("SELECT fld_File_name,fld_Description,fld_Date,fld_Type FROM tbl_Report WHERE fld_Project_id=@fld_Project_id AND fld_Mold_id=@fld_Mold_id AND fld_File_name = @fld_File_name");
            Set_Parameter(cmd, "@fld_Project_id", projId);
            Set_Parameter(cmd, "@fld_Mold_id", mouldId);
            Set_Parameter(cmd, "@fld_File_name", Filename);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Only the description and date of the report identified by its key are changed; the date
        /// is bound as DbType.Date.
        /// </summary>
        public void Update_Report_Values(int Doc_PK, String Description, DateTime Date)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("Update tbl_Report set fld_Description = @fld_Description, fld_Date = @fld_Date WHERE fld_Report_id = @fld_Report_id");
            Set_Parameter(cmd,"@fld_Description", Description, DbType.String);
            Set_Parameter(cmd, "@fld_Date", Date, DbType.Date);
            Set_Parameter(cmd, "@fld_Report_id", Doc_PK, DbType.Int32);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Deletes every index row linked to the process sheet id.
        /// </summary>
        public void deleteProcessSheetMoldIndex(Int32 id)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("Delete from tbl_Process_Sheet_Mold_Index WHERE fld_Process_Sheet_Id=@fld_Process_Sheet_Id");
            Set_Parameter(cmd, "@fld_Process_Sheet_Id", id);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns all columns of the index rows for the process sheet id through readDtls; the
        /// caller must close the reader.
        /// </summary>
        public DbDataReader GetMoldIDAndMachinIDOfProcessSheetByID(Int32 id)
        {
            if (con.State == ConnectionState.Closed)
				con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tbl_Process_Sheet_Mold_Index WHERE fld_Process_Sheet_Id=@fld_Process_Sheet_Id");
            Set_Parameter(cmd, "@fld_Process_Sheet_Id", id);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// The query already filters on the file name. The result is true only when the first
        /// returned row's name also matches File_Name under an ordinal comparison that ignores
        /// case. No row gives false.
        /// </summary>
        public bool Is_Doc_Exists(int Project_ID, int Mold_ID, string File_Name)
        {
            bool isexists = false;
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand cmd = Get_Command("select fld_File_name from tbl_Report where fld_File_name = @fld_File_name and fld_Project_id = @fld_Project_id and fld_Mold_id = @fld_Mold_id");
            Set_Parameter(cmd, "@fld_File_name", File_Name);
            Set_Parameter(cmd, "@fld_Project_id", Project_ID);
            Set_Parameter(cmd, "@fld_Mold_id", Mold_ID);
            DbDataReader Rdr = cmd.ExecuteReader();
            if (Rdr.Read())
            {
                 if (File_Name.Equals(Convert.ToString(Rdr["fld_File_name"]), StringComparison.OrdinalIgnoreCase))
                {
                    isexists = true;
                }
            }
            Rdr.Close();
            return isexists;
        }
        public void Save_Referred_Documents(int Project_PK, int Mold_PK, string File_Path, string Desc, DateTime date, string type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            DbCommand cmd = Get_Command("Insert into tbl_Referred_Document(fld_Project_PK,fld_Mold_PK,fld_File_Path,fld_Description,fld_Date,fld_Type) values(@projectid,@moldid,@filename,@desc,@date,@type);");
            Set_Parameter(cmd, "@projectid", Project_PK);
            Set_Parameter(cmd, "@moldid", Mold_PK);
            Set_Parameter(cmd, "@filename", File_Path);
            Set_Parameter(cmd, "@desc", Desc);
            Set_Parameter(cmd, "@date", date);
            Set_Parameter(cmd, "@type", type);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns every column of the referred documents for the project and mold keys, kept in
        /// readDtls for the caller to close.
        /// </summary>
        public DbDataReader Get_All_Referred_Doc_Values(int Project_PK, int Mold_PK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tbl_Referred_Document WHERE fld_Project_PK=" + Project_PK.ToString() + "AND fld_Mold_PK=" + Mold_PK.ToString());
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// The update changes description and date only, and only for the row whose project, mold
        /// and document keys all match. The parameters are added in placeholder order.
        /// </summary>
        public void Update_Referred_Doc_Values(int Ref_Doc_PK, int Project_PK, int Mold_PK, string Description, DateTime Date)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("Update tbl_Referred_Document set fld_Description = @fld_Description, fld_Date = @fld_Date WHERE fld_Project_PK= @fld_Project_id AND fld_Mold_PK = @fld_Mold_id AND fld_Referred_Doc_PK = @fld_Referred_Doc_PK;");
            Set_Parameter(cmd, "@fld_Description", Description, DbType.String);
            Set_Parameter(cmd, "@fld_Date", Date, DbType.Date);
            Set_Parameter(cmd, "@fld_Project_id", Project_PK, DbType.Int32);
            Set_Parameter(cmd, "@fld_Mold_id", Mold_PK, DbType.Int32);
            Set_Parameter(cmd, "@fld_Referred_Doc_PK", Ref_Doc_PK, DbType.Int32);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Works like Is_Doc_Exists for referred documents: true only when the first row's path
        /// equals FilePath, ignoring case.
        /// </summary>
        public bool Is_Referred_Doc_Exists(int Project_PK, int Mold_PK, string FilePath)
        {
            bool isexists = false;
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand cmd = Get_Command("select fld_File_Path from tbl_Referred_Document where fld_File_Path = @fld_File_Path and fld_Project_PK= @fld_Project_PK AND fld_Mold_PK = @fld_Mold_PK");
            Set_Parameter(cmd, "@fld_File_Path", FilePath);
            Set_Parameter(cmd, "@fld_Project_PK", Project_PK);
            Set_Parameter(cmd, "@fld_Mold_PK", Mold_PK);
            DbDataReader Rdr = cmd.ExecuteReader();
            if (Rdr.Read())
            {
                if (FilePath.Equals(Convert.ToString(Rdr["fld_File_Path"]), StringComparison.OrdinalIgnoreCase))
                {
                    isexists = true;
                }
            }
            Rdr.Close();
            return isexists;
        }
        /// <summary>
        /// Deletes the one referred document identified by all three keys.
        /// </summary>
        public void Delete_Referred_Document(int Project_Pk, int Mold_Pk, int Referred_Doc_PK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("Delete from tbl_Referred_Document where fld_Project_PK = @fld_Project_PK and fld_Mold_PK = @fld_Mold_PK and fld_Referred_Doc_PK = @fld_Referred_Doc_PK;");
            Set_Parameter(cmd, "@fld_Project_PK", Project_Pk);
            Set_Parameter(cmd, "@fld_Mold_PK", Mold_Pk);
            Set_Parameter(cmd, "@fld_Referred_Doc_PK", Referred_Doc_PK);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Deletes every referred document of the project, whatever its mold.
        /// </summary>
        public void Delete_Referred_Document_Project_PK(int Project_Pk)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("Delete from tbl_Referred_Document where fld_Project_PK = @fld_Project_PK;");
            Set_Parameter(cmd, "@fld_Project_PK", Project_Pk);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the single referred document row for the three keys through readDtls; no match
        /// gives an empty reader.
        /// </summary>
        public DbDataReader Get_Specific_Referred_Doc_Value(int Project_PK, int Mold_PK, int Referred_Doc_PK)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tbl_Referred_Document WHERE fld_Project_PK=@fld_Project_PK AND fld_Mold_PK=@fld_Mold_PK and fld_Referred_Doc_PK = @fld_Referred_Doc_PK;");
            Set_Parameter(cmd, "@fld_Project_PK", Project_PK);
            Set_Parameter(cmd, "@fld_Mold_PK", Mold_PK);
            Set_Parameter(cmd, "@fld_Referred_Doc_PK", Referred_Doc_PK);
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Builds, without running, the insert of one condition row. The caller supplies the ID,
        /// for which getMaxConditionalFormating gives the current highest value.
        /// </summary>
        public DbCommand saveConditionalFormat(int ID,string MoldCFID,string MachineCFID, string MaterialCFID,string Operator)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("INSERT INTO tblConditionalFormating(fldConditionID,fldMoldCFID,fldMachineCFID,fldMaterialCFID,fldOperator) VALUES(@fldConditionID,@fldMoldCFID,@fldMachineCFID,@fldMaterialCFID,@fldOperator)");
            Set_Parameter(cmd, "@fldConditionID", ID, DbType.Int32);
            Set_Parameter(cmd, "@fldMoldCFID", MoldCFID, DbType.String);
            Set_Parameter(cmd, "@fldMachineCFID", MachineCFID, DbType.String);
            Set_Parameter(cmd, "@fldMaterialCFID", MaterialCFID, DbType.String);
            Set_Parameter(cmd, "@fldOperator", Operator, DbType.String);
            return cmd;
        }
        /// <summary>
        /// Returns an unexecuted command that removes every row with the given condition id.
        /// </summary>
        public DbCommand deleteConditionalFormating(int ID)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("DELETE FROM tblConditionalFormating WHERE fldConditionID=" + ID.ToString());
            return cmd;
        }
        /// <summary>
        /// Returns an unexecuted command that empties the whole table.
        /// </summary>
        public DbCommand deleteConditionalFormatingAll()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("DELETE FROM tblConditionalFormating");
            return cmd;
        }
        /// <summary>
        /// MAX over an empty table still returns one row holding NULL, so Read succeeds and the
        /// NULL is mapped to 0. With ids 3 and 7 present, the result is 7.
        /// </summary>
        public int getMaxConditionalFormating()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT MAX(fldConditionID) AS ID FROM tblConditionalFormating");
            readDtls = cmd.ExecuteReader();
            readDtls.Read();
            Object ob = readDtls["ID"];
            readDtls.Close();
            if(ob==DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(ob);
        }
        /// <summary>
        /// Returns an open reader over every condition row; it is not stored in readDtls.
        /// </summary>
        public DbDataReader selectConditionalFormating()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblConditionalFormating");
            return cmd.ExecuteReader();
        }
        /// <summary>
        /// Keeps rows whose material id is not the empty string. Under SQL comparison rules, rows
        /// where it is NULL are left out too.
        /// </summary>
        public DbDataReader selectConditionalFormatingMachine()
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            DbCommand cmd = Get_Command("SELECT * FROM tblConditionalFormating WHERE fldMaterialCFID <> @fldMaterialCFID");
            Set_Parameter(cmd, "@fldMaterialCFID", "", DbType.String);
            readDtls=cmd.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Builds a Jet OLE DB connection string for the given file. It then creates conn through
        /// the provider factory and assigns that string. The connection is not opened here; each
        /// method below that uses conn opens it when it is closed.
        /// </summary>
        public void SetPath(string path)
        {
            connStr = "Provider=Microsoft.Jet.Oledb.4.0;Data Source=" + path + ";Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER';";
            this.Factory = DbProviderFactories.GetFactory(Get_Connection_Provider("MDB"));
            this.conn = Factory.CreateConnection();
            this.conn.ConnectionString = connStr;
        }
        /// <summary>
        /// Adds a text column to the mold table of the conn database. Any exception, such as one
        /// raised when the column is already present, is swallowed. conn is closed on both paths,
        /// so the call can be repeated.
        /// </summary>
        public void addHotRunnerVolumeDbtemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            try
            {
                DbCommand cmd = Get_Command("ALTER TABLE tblMoldDatabase ADD fldHotRunnerVolume Text", conn);
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Same pattern as addHotRunnerVolumeDbtemplate for the required mold open stroke column:
        /// errors are swallowed and conn is closed either way.
        /// </summary>
        public void addRequiredMoldOpenStroke()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            try
            {
                DbCommand cmd = Get_Command("ALTER TABLE tblMoldDatabase ADD fldReqMldOpenStroke Text", conn);
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch
            {
                conn.Close();
            }
        }
        /// <summary>
        /// This and the following tblGateSealStudy methods return their ALTER or UPDATE command
        /// unexecuted and leave conn open. The caller must execute each command, and close conn, in
        /// a workable order.
        /// </summary>
        public DbCommand addGateSealColIDdbTemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            DbCommand cmd = Get_Command("ALTER TABLE tblGateSealStudy ADD fldColId Number", conn);
            return cmd;
        }
        public DbCommand addGateSealColNamedbTemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            DbCommand cmd = Get_Command("ALTER TABLE tblGateSealStudy ADD fldCoName Text", conn);
            return cmd;
        }
        /// <summary>
        /// fldColVal has to exist before CopyColumnDatadbTemplate runs, because that update writes
        /// into it.
        /// </summary>
        public DbCommand addGateSealColValuedbTemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            DbCommand cmd = Get_Command("ALTER TABLE tblGateSealStudy ADD fldColVal text", conn);
            return cmd;
        }
        /// <summary>
        /// Adds fldComment, which is a different column from fldComments, the one
        /// deleteCommentsColumndbTemplate drops.
        /// </summary>
        public DbCommand addCommentsdbTemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            
            DbCommand cmd = Get_Command("ALTER TABLE tblGateSealStudy ADD fldComment Text", conn);
            return cmd;
        }
        /// <summary>
        /// Returns a reader over every row of tblGateSealStudy. The reader's field set reflects the
        /// table's current columns, so it shows which of the above changes are already in place.
        /// The caller must close it.
        /// </summary>
        public DbDataReader getFieldCountdbTemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            DbCommand cmd = Get_Command("Select * from tblGateSealStudy", conn);
            DbDataReader dr = cmd.ExecuteReader();
            return dr;
        }
        /// <summary>
        /// Copies fldPartWeight into fldColVal on every row. It has to run after fldColVal is added
        /// and before fldPartWeight is dropped, or the values are lost.
        /// </summary>
        public DbCommand CopyColumnDatadbTemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            DbCommand cmd = Get_Command("Update tblGateSealStudy SET fldColVal = fldPartWeight", conn);
            return cmd;
        }
        /// <summary>
        /// Dropping fldPartWeight removes its data for good, so the copy above must have been
        /// executed first.
        /// </summary>
        public DbCommand deletePartWeightColumndbTemplate()
        {
           if (conn.State == ConnectionState.Closed)
                conn.Open();
            DbCommand cmd = Get_Command("ALTER TABLE tblGateSealStudy DROP fldPartWeight", conn);
            return cmd;
        }
        public DbCommand deleteCommentsColumndbTemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            DbCommand cmd = Get_Command("ALTER TABLE tblGateSealStudy DROP fldComments", conn);
            return cmd;
        }

        /// <summary>
        /// Asks conn's schema for tables named tblPostMoldShrinkage; the restriction array is
        /// catalog, schema, table name. The result is 0 when the table is absent and a positive
        /// count when it exists. conn is left open.
        /// </summary>
        public int checkTableExistPostMoldShrinkageDbTemplate()
        {
                string[] Criteria = new string[] { null, null, "tblPostMoldShrinkage" };
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                
                DataTable dt = conn.GetSchema("Tables", Criteria);
                return dt.Rows.Count;
            
        }
        
        /// <summary>
        /// Returns an unexecuted CREATE TABLE command; running it when the table already exists
        /// fails, which checkTableExistPostMoldShrinkageDbTemplate can detect beforehand.
        /// </summary>
        public DbCommand createTablePostMoldShrinkageDbtemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();
            
             DbCommand cmd = Get_Command("CREATE TABLE tblPostMoldShrinkage(fldQualityID integer,fldRowNumber integer,fldColumnNumber integer,fldDimData text)", conn);
            return cmd;
        }
        /// <summary>
        /// Adds a text column to tblData in the conn database; the caller executes the returned
        /// command.
        /// </summary>
        public DbCommand addPostMoldShrinkageDbtemplate()
        {
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            DbCommand cmd = Get_Command("ALTER TABLE tblData ADD fldPostMoldShrinkage Text", conn);
            return cmd;
        }
        /// <summary>
        /// Copies the mold rows with the given mold number from the database behind con into
        /// tblMoldDatabase of the conn database. One insert runs per row that is read.
        /// </summary>
        public void TransferOut_MoldDatabase(string selectedValue)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            DbCommand cmd = Get_Command("Select * from tblMoldDatabase where fldMoldNumber = @fldMoldNumber");
            Set_Parameter(cmd, "@fldMoldNumber", selectedValue);
            // The reader stays open on con while the inserts run on conn, so reading and writing
            // use separate connections.
            readDtls = cmd.ExecuteReader();
            
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            while (readDtls.Read())
            {
                // Sixteen columns are copied. Each value is taken from the reader under the same
                // column name and bound with an explicit DbType, for example number of bases as
                // Int32 and the size and time values as Double.
                DbCommand cmdnew = Get_Command("INSERT INTO tblMoldDatabase(fldMoldNumber,fldMaterialIDPK,fldMachineType,fldNumberOfBases,fldCycleTime,fldMoldStackHeight,fldMoldVerticalHeight,fldMoldWidth,fldNumberOfCorePulls,fldCycleTimeUnit,fldMoldStackHeightUnit,fldMoldVerticalHeightUnit,fldMoldWidthUnit,fldHotRunnerVolume,fldReqMldOpenStroke,fldReqMldOpenStroke_Unit) VALUES(@fldMoldNumber,@fldMaterialIDPK,@fldMachineType,@fldNumberOfBases,@fldCycleTime,@fldMoldStackHeight,@fldMoldVerticalHeight,@fldMoldWidth,@fldNumberOfCorePulls,@fldCycleTimeUnit,@fldMoldStackHeightUnit,@fldMoldVerticalHeightUnit,@fldMoldWidthUnit,@fldHotRunnerVolume,@fldReqMldOpenStroke,@fldReqMldOpenStroke_Unit)", conn);
                Set_Parameter(cmdnew, "@fldMoldNumber", readDtls["fldMoldNumber"], DbType.String);
                Set_Parameter(cmdnew, "@fldMaterialIDPK", readDtls["fldMaterialIDPK"], DbType.String);
                Set_Parameter(cmdnew, "@fldMachineType", readDtls["fldMachineType"], DbType.String);
                Set_Parameter(cmdnew, "@fldNumberOfBases", readDtls["fldNumberOfBases"], DbType.Int32);
                Set_Parameter(cmdnew, "@fldCycleTime", readDtls["fldCycleTime"], DbType.Double);
                Set_Parameter(cmdnew, "@fldMoldStackHeight", readDtls["fldMoldStackHeight"], DbType.Double);
                Set_Parameter(cmdnew, "@fldMoldVerticalHeight", readDtls["fldMoldVerticalHeight"], DbType.Double);
                Set_Parameter(cmdnew, "@fldMoldWidth", readDtls["fldMoldWidth"], DbType.Double);
                Set_Parameter(cmdnew, "@fldNumberOfCorePulls", readDtls["fldNumberOfCorePulls"], DbType.Double);
                Set_Parameter(cmdnew, "@fldCycleTimeUnit", readDtls["fldCycleTimeUnit"], DbType.String);
                Set_Parameter(cmdnew, "@fldMoldStackHeightUnit", readDtls["fldMoldStackHeightUnit"], DbType.String);
                Set_Parameter(cmdnew, "@fldMoldVerticalHeightUnit", readDtls["fldMoldVerticalHeightUnit"], DbType.String);
                Set_Parameter(cmdnew, "@fldMoldWidthUnit", readDtls["fldMoldWidthUnit"], DbType.String);
                Set_Parameter(cmdnew, "@fldHotRunnerVolume", readDtls["fldHotRunnerVolume"], DbType.String);
                Set_Parameter(cmdnew, "@fldReqMldOpenStroke", readDtls["fldReqMldOpenStroke"], DbType.String);
                Set_Parameter(cmdnew, "@fldReqMldOpenStroke_Unit", readDtls["fldReqMldOpenStroke_Unit"], DbType.String);
                cmdnew.ExecuteNonQuery();
            }
            // conn is closed even when no row matched and no insert ran. The reader is closed
            // after it, and the closed reader remains in readDtls.
            conn.Close();
            readDtls.Close();
        }
    }
}
