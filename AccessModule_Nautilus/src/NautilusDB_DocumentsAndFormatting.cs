/*
 * Builds and runs OLE DB commands over one shared connection, con, for these tables: mold
 * inspection checklists, other attachments, knowledgebase documents, conditional formatting rows,
 * machine–material links, an options date, and quality sessions with their dimensional,
 * statistical, attribute and post-mold shrinkage data. Every method except CloseConnection opens
 * con when it is closed and leaves it open. CloseConnection closes con, the second connection
 * field conn, and the reader last kept in readDtls. Methods returning an OleDbCommand only build
 * it, so the caller must execute it; the others execute on the spot. Quality rows across tables
 * share fldQualityID, and getMaxQualityId reports the highest one in tblQualityIndex.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace AccessModule_Nautilus
{
    public partial class NautilusDB
    {
        // --------------------------------Document Management--------------------------

        //method to get the checklist for the perticular mold
        public OleDbDataReader SelectDocMoldInspectionChecklist(int MoldID)
        {
            // Only the Closed state is tested, so an already open connection is reused as is; the
            // method never closes it, and the returned reader depends on it staying open.
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // MoldID is an int, so it goes into the SQL text as plain digits; for example, 42
            // gives "...WHERE fldMoldID=42".
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMoldInspectionChecklist WHERE fldMoldID=" + MoldID, con);
            // The reader is handed back without being stored in readDtls, so CloseConnection does
            // not close it; the caller owns it.
            return (cmd.ExecuteReader());
        }

        //Method to delet all the checklist of a particular mold
        public OleDbCommand deleteDocAllMoldInspectionChecklist(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Only rows that match both the file name and the mold are targeted, so other files
            // attached to the same mold remain.
            OleDbCommand cmd2 = new OleDbCommand("DELETE * FROM tblMoldInspectionChecklist WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID, con);
            // OleDb binds parameters by position, not by name; this single parameter fills the
            // only placeholder.
            cmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = FileName;
            // The command is returned unexecuted; nothing is deleted until the caller runs it, for
            // example with ExecuteNonQuery, which also reports how many rows went.
            return (cmd2);

        }

        // Method for inserting checklist of other document
        public OleDbCommand insertDocOtherRelatedAttachmentsChecklist(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The column list, the placeholder list and the Add calls below must stay in the same
            // order, because the values are matched to placeholders by position.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblOtherRelatedAttachmentsChecklist(" +
                "fldMoldID" + ",fldDate" + ",fldFileName" + ",fldDescription" + ",fldType" + ") VALUES(" +
                "@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);

            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldID;
            // The value is typed as Date, so the time of day in the DateTime is passed along with
            // the date.
            cmd.Parameters.Add("@fldDate", OleDbType.Date).Value = Date;
            cmd.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = FileName;
            cmd.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = Description;
            cmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = type;
            // Returned unexecuted, so the caller decides when the row is written and can run it
            // inside its own transaction.
            return (cmd);
        }

        //Method for update the checklist of any other document
        public OleDbCommand updateDocOtherRelatedAttachmentsChecklist(int MoldID, string FileName, string Description, string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Only the description changes; mold, file name and type together pick the rows, and
            // if none match the update affects zero rows without raising an error.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblOtherRelatedAttachmentsChecklist SET fldDescription = @fldDescription WHERE " +
                "fldMoldID=@fldMoldID AND fldFileName=@fldFileName AND fldType=@fldType", con);
            // The SET value is added first and the WHERE values after it, in the order they appear
            // in the SQL; reordering these Adds would put the description into a filter because
            // binding is positional.
            cmd.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = Description;
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = MoldID;
            cmd.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = FileName;
            cmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = type;
            return (cmd);
        }

        //Method for selection the desceription for a checlist
        public OleDbDataReader SelectDocOtherRelatedAttachmentsChecklist(int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // All attachment rows of the mold are returned, with no order imposed.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblOtherRelatedAttachmentsChecklist WHERE fldMoldID=" + MoldID, con);
            return (cmd.ExecuteReader());
        }

        //Method for deleteting all the checklist of any undesired mold
        public OleDbCommand deleteDocAllDocOtherRelatedAttachmentsChecklist(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The pieces join to "...WHERE fldFileName = @fldFileName AND fldMoldID=<id>", with
            // the mold id as digits and the file name as the one parameter.
            OleDbCommand cmd2 = new OleDbCommand("DELETE * FROM tblOtherRelatedAttachmentsChecklist WHERE fldFileName" +
                " = @fldFileName AND fldMoldID=" + MoldID, con);
            cmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = FileName;
            return (cmd2);
        }

        // method for inserting information regarding new Knowledgebase
        public OleDbCommand insertDocKnowledgebase(DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // No mold column is written, so knowledgebase documents are not tied to any mold.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblKnowledgebaseDocument(" +
                "fldDate" + ",fldFileName" + ",fldDescription" + ",fldType" + ") VALUES(" +
                "@fldDate,@fldFileName,@fldDescription,@fldType)", con);

            cmd.Parameters.Add("@fldDate", OleDbType.Date).Value = Date;
            cmd.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = FileName;
            cmd.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = Description;
            cmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = type;
            return (cmd);
        }

        // Method for selecting all the Knowledgebase
        public OleDbDataReader SelectDocKnowledgebase()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Every knowledgebase row is read, unfiltered and unordered; the caller owns the open
            // reader.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblKnowledgebaseDocument", con);
            return (cmd.ExecuteReader());
        }

        // Method for deleteting all the Knowledgebase
        public OleDbCommand deleteDocAllKnowledgebase(string FileName)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Every row with this file name is targeted, whatever its type.
            OleDbCommand cmd2 = new OleDbCommand("DELETE * FROM tblKnowledgebaseDocument WHERE fldFileName = @fldFileName", con);
            cmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = FileName;
            return (cmd2);
        }

        // Method for update the Knowledgebase
        public OleDbCommand updateDocKnowledgebase(string FileName, string Description, string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Rows are picked by file name and type; the description is the only column that
            // changes.
            OleDbCommand cmd = new OleDbCommand("UPDATE tblKnowledgebaseDocument SET fldDescription = @fldDescription WHERE " +
                "fldFileName=@fldFileName AND fldType=@fldType", con);
            cmd.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = Description;
            cmd.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = FileName;
            cmd.Parameters.Add("@fldType", OleDbType.VarChar).Value = type;
            return (cmd);
        }

        // Method for deleteing all the Knowledge base
        public OleDbCommand deleteDocAllKnowledgebaseType(string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // All rows of the given type are targeted, across every file name.
            OleDbCommand cmd2 = new OleDbCommand("DELETE * FROM tblKnowledgebaseDocument WHERE fldType=@fldType", con);
            // The parameter name lacks the @ of the placeholder; with positional binding the
            // single value still fills the single placeholder.
            cmd2.Parameters.Add("fldType", OleDbType.VarChar).Value = type;
            return (cmd2);
        }

        // method to save new conditional formating for an operator
        public OleDbCommand saveConditionalFormat(int ID, string MoldCFID, string MachineCFID, string MaterialCFID, string Operator)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // fldConditionID comes from the caller rather than the database;
            // getMaxConditionalFormating gives the highest one already stored.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblConditionalFormating(" +
                "fldConditionID" + ",fldMoldCFID" + ",fldMachineCFID" + ",fldMaterialCFID" + "," + "fldOperator" + ") VALUES(" +
                "@fldConditionID,@fldMoldCFID,@fldMachineCFID,@fldMaterialCFID," + "@fldOperator" + ")", con);

            // The five Add calls follow the column order of the INSERT; the CF ids and the
            // operator are stored as text.
            cmd.Parameters.Add("@fldConditionID", OleDbType.Integer).Value = ID;
            cmd.Parameters.Add("@fldMoldCFID", OleDbType.VarChar).Value = MoldCFID;
            cmd.Parameters.Add("@fldMachineCFID", OleDbType.VarChar).Value = MachineCFID;
            cmd.Parameters.Add("@fldMaterialCFID", OleDbType.VarChar).Value = MaterialCFID;
            cmd.Parameters.Add("@fldOperator", OleDbType.VarChar).Value = Operator;
            return (cmd);
        }

        //Method for deleting a perticular conditional formating
        public OleDbCommand deleteConditionalFormating(int ID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // ID is embedded as digits, so only the row or rows with that condition number are
            // targeted.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblConditionalFormating WHERE fldConditionID=" + ID, con);
            return (cmd);
        }

        //Method for delteing ll the conditonal formating
        public OleDbCommand deleteConditionalFormatingAll()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // With no WHERE clause, running this command empties the whole table.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblConditionalFormating", con);
            return (cmd);
        }

        //Method for finding the maximum value of conditional formating
        public int getMaxConditionalFormating()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // MAX yields exactly one row even on an empty table, holding NULL in that case, so the
            // Read below always finds a row.
            OleDbCommand cmd = new OleDbCommand("SELECT MAX(fldConditionID) AS ID FROM tblConditionalFormating", con);

            // The reader is kept in the shared readDtls field and is closed before the method
            // returns.
            readDtls = cmd.ExecuteReader();
            readDtls.Read();
            
          
            // The aliased column is read as object so that a DBNull can be detected before any
            // conversion.
            object ii=readDtls["ID"];
            // The reader is closed before the value is examined, so the shared field never holds
            // an open reader once this method returns.
            readDtls.Close();
           
            // An empty table returns 0; with stored ids 1, 3 and 7 the result is 7.
            if(ii==System.DBNull.Value)
            return 0;
            else
            return Convert.ToInt32(ii);
           

        }

        //method to read all the conditional formating
        public OleDbDataReader selectConditionalFormating()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblConditionalFormating", con);
            return (cmd.ExecuteReader());
        }

        //Method for reading the machine used with different mold
        public OleDbDataReader selectConditionalFormatingMachine()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Rows whose material id is the empty string are left out, and so are rows where it is
            // NULL, since a NULL comparison is never true.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblConditionalFormating WHERE fldMaterialCFID <> @fldMaterialCFID", con);
            // The empty string is passed as a parameter value rather than written into the SQL
            // text.
            cmd.Parameters.Add("@fldMaterialCFID", OleDbType.VarChar).Value = "";
            // The reader is kept in readDtls as well as returned, so CloseConnection can close it.
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }



        //-------------------------------Machine/Material-----------------------------------------

        //Method to check wether the machine is using the material
        public bool CheckMaterialPresent(int MachineID, int MaterialID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Both ids are ints, so they enter the SQL text as digits.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMachine_Material_Index WHERE fldMachineID=" + MachineID + " AND fldMaterialID=" + MaterialID, con);
            readDtls = cmd.ExecuteReader();

            // True when at least one link row exists for this machine and material pair; the
            // reader stays in readDtls, which CloseConnection closes.
            if (readDtls.Read())
                return true;
            else
                return false;
        }

        //method to delete the material 
        public OleDbCommand deleteMachine_Material(int MachineID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Every material link of the machine is targeted, whichever material it names.
            OleDbCommand cmd = new OleDbCommand("DELETE * FROM tblMachine_Material_Index WHERE fldMachineID=" + MachineID, con);
            
            return (cmd);
        }


        //Method to insert the machine with material
        public void insertMachine_Material(int MachineID, int MaterialID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Unlike the command-returning inserts above, this one executes immediately.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO tblMachine_Material_Index(" +
                "fldMachineID" + ",fldMaterialID" + ") VALUES(" +
                "@fldMachineID,@fldMaterialID)", con);

            cmd.Parameters.Add("@fldMachineID", OleDbType.Integer).Value = MachineID;
            cmd.Parameters.Add("@fldMaterialID", OleDbType.Integer).Value = MaterialID;
            // No check for an existing pair is made here; CheckMaterialPresent can tell whether
            // the link is already stored.
            cmd.ExecuteNonQuery();


        }

        //method to read the material
        public OleDbDataReader readMachine_MaterialData(int MachineID, int MaterialID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The same filter as CheckMaterialPresent, but the rows themselves are handed to the
            // caller.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMachine_Material_Index WHERE fldMachineID=" + MachineID
                + " AND fldMaterialID=" + MaterialID, con);
            return (cmd.ExecuteReader());
        }

        //method to read all the material
        public OleDbDataReader readMachine_Material_MaterialData(int MachineID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // All material links of one machine are read; the caller owns the open reader.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM tblMachine_Material_Index WHERE fldMachineID=" + MachineID, con);

            return (cmd.ExecuteReader());

        }

        //----------------------------------Document Management / Machine-Material ------- 2nd half---------------------------------

        //Method to close the connection
        public OleDbConnection CloseConnection()
        {
            // The shared reader is closed first and is skipped when no method has stored one yet.
            if (readDtls != null)
            {
                readDtls.Close();
            }

            con.Close();
            // conn is a separate connection field, closed only when it has been created.
            if (conn != null)
                conn.Close();
            // The returned con is now closed; any later method call on this class reopens it.
            return con;
        }


        // method to check if the date exists
        public object dateExists()
        {
            object value = null;

            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // ExecuteScalar yields the first column of the first row, or null when tblOptions has
            // no rows, so a null result means no date is stored.
            OleDbCommand cmd = new OleDbCommand("Select * from tblOptions", con);
            value = cmd.ExecuteScalar();
            return value;
        }

        //method to insert date
        public void insert_Date(DateTime dt)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            OleDbCommand cmd = new OleDbCommand("Insert into tblOptions(fld_Date)values(@fld_Date)", con);
            // DBDate maps to the OLE DB date-only type, so the time part of dt is not carried.
            cmd.Parameters.Add("@fld_Date", OleDbType.DBDate).Value = dt;

            cmd.ExecuteNonQuery();
            
        }



        //method to insert to the tblQualityIndex
        public void insertQualityIndex(int qualityId, int moldId, string sessionName, DateTime Date)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The session date uses the placeholder @date; names do not affect binding, only the
            // order of the Adds does.
            OleDbCommand cmd = new OleDbCommand("Insert into tblQualityIndex(fldQualityID,fldMoldID,fldSessionName,fld_Session_Date) values(@fldQualityID,@fldMoldID,@fldSessionName,@date)", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = moldId;
            cmd.Parameters.Add("@fldSessionName", OleDbType.VarChar).Value = sessionName;
            cmd.Parameters.Add("@date", OleDbType.Date).Value = Date; 
            cmd.ExecuteNonQuery();
        }

        //method to insert to the tblData
        public void insertDimInfoData(string dimId, int qualityId, double nominal, double upperTOL, double lowerTOL, bool statAnalysis, string yesno)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Seven values are written in column order. The statistical-analysis flag is a
            // Boolean, while the post-mold shrinkage flag is stored as the text passed in yesno.
            OleDbCommand cmd = new OleDbCommand("Insert into tblData(fldQualityID,fldDimID,fldNominal,fldUpperTOL,fldLowerTOL,fldStatisticalAnalysis,fldPostMoldShrinkage) values(@fldQualityID,@fldDimID,@fldNominal,@fldUpperTOL,@fldLowerTOL,@fldStatisticalAnalysis,@fldPostMoldShrinkage)", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.Parameters.Add("@fldDimID", OleDbType.VarChar).Value = dimId;
            cmd.Parameters.Add("@fldNominal", OleDbType.Double).Value = nominal;
            cmd.Parameters.Add("@fldUpperTOL", OleDbType.Double).Value = upperTOL;
            cmd.Parameters.Add("@fldLowerTOL", OleDbType.Double).Value = lowerTOL;
            cmd.Parameters.Add("@fldStatisticalAnalysis", OleDbType.Boolean).Value = statAnalysis;
            cmd.Parameters.Add("@fldPostMoldShrinkage", OleDbType.VarChar).Value = yesno;
            
            cmd.ExecuteNonQuery();
        }


        //method to insert to the tblFullDimensionalVerification
        public void insertFullDimVerification(int qualityId, int rowNo, int colNo, double data)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // One call stores one cell, addressed by row and column under a quality id; a grid of
            // 5 rows and 3 columns therefore takes 15 calls.
            OleDbCommand cmd = new OleDbCommand("Insert into tblFullDimensionalVerification(fldQualityID,fldRowNumber,fldColumnNumber,fldFullDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldFullDimData)", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = rowNo;
            cmd.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = colNo;
            cmd.Parameters.Add("@fldFullDimData", OleDbType.Double).Value = data;
            cmd.ExecuteNonQuery();
        }

        //method to insert to the tblStatisticalAnalysis
        public void insertStatAnalysis(int qualityId, int rowNo, int colNo, double data)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Same cell-per-call layout as the full dimensional verification data, in its own
            // table.
            OleDbCommand cmd = new OleDbCommand("Insert into tblStatisticalAnalysis(fldQualityID,fldRowNumber,fldColumnNumber,fldStatAnalysisData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldStatAnalysisData)", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = rowNo;
            cmd.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = colNo;
            cmd.Parameters.Add("@fldStatAnalysisData", OleDbType.Double).Value = data;
            cmd.ExecuteNonQuery();
        }

        //method to insert to the tblAttributeInfo
        public void insertAttributeInfo(int qualityId, string attrName)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // One attribute name per call, grouped under the quality id.
            OleDbCommand cmd = new OleDbCommand("Insert into tblAttributeInfo(fldQualityID,fldAttrName) values(@fldQualityID,@fldAttrName)", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.Parameters.Add("@fldAttrName", OleDbType.VarChar).Value = attrName;
            cmd.ExecuteNonQuery();
        }

        //method to insert to the tblAttributeData
        public void insertAttributeData(int qualityId, int rowNo, int colNo, string attrData)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Attribute cells are stored as text, one per row and column position.
            OleDbCommand cmd = new OleDbCommand("Insert into tblAttributeData(fldQualityID,fldRowNumber,fldColumnNumber,fldAttributeData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldAttributeData)", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = rowNo;
            cmd.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = colNo;
            cmd.Parameters.Add("@fldAttributeData", OleDbType.VarChar).Value = attrData;
            cmd.ExecuteNonQuery();
        }


        //method to insert into tblSampleSize
        public void insertSampleSize(int qualityId, int dimVeriSampleSize, int statAnalysisSampleSize, int attributeSampleSize)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // The first placeholder is named @fldDataId while the first parameter is added as
            // @fldQualityID; with positional binding, qualityId fills the first column.
            OleDbCommand cmd = new OleDbCommand("Insert into tblSampleSizes(fldQualityID,fldSampleSizeFullDimVeri,fldSampleSizeStatAnalysis,fldSampleSizeAttribute) values(@fldDataId,@fldSampleSizeFullDimVeri,@fldSampleSizeStatAnalysis,@fldSampleSizeAttribute)", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.Parameters.Add("@fldSampleSizeFullDimVeri", OleDbType.Integer).Value = dimVeriSampleSize;
            cmd.Parameters.Add("@fldSampleSizeStatAnalysis", OleDbType.Integer).Value = statAnalysisSampleSize;
            cmd.Parameters.Add("@fldSampleSizeAttribute", OleDbType.Integer).Value = attributeSampleSize;
            
            cmd.ExecuteNonQuery();
        }

        //method to insert in tblPostmoldShrinkage
        public void insertPostMoldShrinkageStudy(int qualityId, int rowNo, int colNo, string data)
        {
            if (con.State == System.Data.ConnectionState.Closed) con.Open();


            OleDbCommand cmd = new OleDbCommand("Insert into tblPostMoldShrinkage(fldQualityID,fldRowNumber,fldColumnNumber,fldDimData) " +
                "Values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldDimData)", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = rowNo;
            cmd.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = colNo;
            // A null cell is written as DBNull, so it is stored empty. Any other string is written
            // as given, for example "12.5", into the text column created by
            // createTablePostMoldShrinkage.
            if (data == null)
            {
                cmd.Parameters.Add("@fldDimData", OleDbType.Double).Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters.Add("@fldDimData", OleDbType.VarChar).Value = data;
            }
            cmd.ExecuteNonQuery();
        }

        //method to get the max row number in database included in tblPostMoldShrinkage
        public int getMaxRownumber(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed) con.Open();
            // MAX over rows of one quality id; with no rows it yields NULL, which ExecuteScalar
            // returns as DBNull.
            OleDbCommand cmd = new OleDbCommand("Select max(fldRowNumber) from  tblPostMoldShrinkage where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID",OleDbType.Integer).Value = qualityId;
            object obj = cmd.ExecuteScalar();

            // No rows gives 0; stored rows numbered 0 through 4 give 4.
            if (obj == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(obj);


        }
        //method to get the max qualityid
        public int getMaxQualityId()
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The highest quality id over all sessions of all molds.
            OleDbCommand cmd = new OleDbCommand("Select max(fldQualityID) from tblQualityIndex", con);

            object obj = cmd.ExecuteScalar();
            // An empty tblQualityIndex gives 0.
            if (obj == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(obj);
        }
       
        //method to check if the quality  session exsists
        public bool checkQualitySessionExist(string sessionName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The session name is passed as a parameter, while the mold id is written into the SQL
            // text as digits.
            OleDbCommand cmd = new OleDbCommand("Select * from tblQualityIndex where fldSessionName=@sessionName AND fldMoldID=" + MoldID, con);
            cmd.Parameters.Add("@sessionName", OleDbType.VarChar).Value = sessionName;
            readDtls = cmd.ExecuteReader();
            // True when any session of that mold already has this name; the reader stays in
            // readDtls for CloseConnection to close.
            if (readDtls.Read())
                return true;
            else
                return false;
        }


        //method to read tblQualityIndex
        public OleDbDataReader readQuality_Mold(int moldId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Every quality session of the mold is read, in no guaranteed order.
            OleDbCommand cmd = new OleDbCommand("Select * from tblQualityIndex where fldMoldID=@fldMoldID ;", con);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = moldId;
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        public OleDbDataReader readQuality_Mold_by_DESC(int moldId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Sessions of the mold come back with the most recently modified first.
            OleDbCommand cmd = new OleDbCommand("Select * from tblQualityIndex where fldMoldID=@fldMoldID ORDER BY fld_Modified_Date DESC", con);
            cmd.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = moldId;
          
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }


        //method to read readPostMoldShrinkageStudy
        public OleDbDataReader readPostMoldShrinkageStudy(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // All stored shrinkage cells for the quality id, each row carrying its row and column
            // numbers.
            OleDbCommand cmd = new OleDbCommand("Select * from tblPostMoldShrinkage where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //method to check the table exsistance
        public int checkTableExistancePostMoldShrinkage()
        {
            // The restriction slots are catalog, schema and table name; null leaves a slot
            // unfiltered, so only the table name filters.
            String[] restrictions = { null, null, "tblPostMoldShrinkage" };
            if (con.State == System.Data.ConnectionState.Closed) con.Open();
            DataTable result = con.GetSchema("Tables", restrictions);
            // The count is 0 when the table is absent and nonzero when it exists.
            return result.Rows.Count;

        }

        //method to create tblPostmoldshrinkage
        public OleDbCommand createTablePostMoldShrinkage()
        {
            if (con.State == System.Data.ConnectionState.Closed) con.Open();

            // The four columns match what insertPostMoldShrinkageStudy writes, with fldDimData as
            // text. The command is returned unexecuted, so the caller can first test existence
            // with checkTableExistancePostMoldShrinkage.
            OleDbCommand cmd = new OleDbCommand("CREATE TABLE tblPostMoldShrinkage(fldQualityID integer,fldRowNumber integer,fldColumnNumber integer,fldDimData text)", con);
            
            return cmd;
        }

        //method to delte from tblQualityindex
        public void deleteQualityIndex(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Only the index row is removed; rows with the same quality id in the data,
            // verification, statistics and attribute tables have their own delete methods.
            OleDbCommand cmd = new OleDbCommand("Delete from tblQualityIndex where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.ExecuteNonQuery();
        }

        //method to read tblData
        public OleDbDataReader readData(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Dimension definitions of one quality session; the reader is kept in readDtls.
            OleDbCommand cmd = new OleDbCommand("Select * from tblData where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //method to delete tblData
        public void deleteData(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Removes every dimension row of the quality session.
            OleDbCommand cmd = new OleDbCommand("Delete from tblData where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.ExecuteNonQuery();
        }

        //method to read tblFullDimVeri
        public OleDbDataReader readFullDimVeri(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // All verification cells of the session; the caller uses their row and column numbers
            // to place each value.
            OleDbCommand cmd = new OleDbCommand("Select * from tblFullDimensionalVerification where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //method to delete tblFullDimVeri
        public void deleteFullDimVeri(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Removes every verification cell of the session.
            OleDbCommand cmd = new OleDbCommand("Delete from tblFullDimensionalVerification where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.ExecuteNonQuery();
        }

        //method to read tblStatAnalysis
        public OleDbDataReader readStatAnalysis(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // All statistical analysis cells of the session.
            OleDbCommand cmd = new OleDbCommand("Select * from tblStatisticalAnalysis where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Method to delete tblStatAnalysis
        public void deleteStatAnalysis(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Removes every statistical analysis cell of the session.
            OleDbCommand cmd = new OleDbCommand("Delete from tblStatisticalAnalysis where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.ExecuteNonQuery();
        }

        // Method to read tblAttributeInfo
        public OleDbDataReader readAttributeInfo(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Attribute names of the session; the reader is kept in readDtls.
            OleDbCommand cmd = new OleDbCommand("Select * from tblAttributeInfo where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            readDtls = cmd.ExecuteReader();
            return readDtls;
        }

        //Method to delete tblAttributeInfo
        public void deleteAttributeInfo(int qualityId)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();

            // Removes every attribute name of the session; the attribute data cells in
            // tblAttributeData are not touched here.
            OleDbCommand cmd = new OleDbCommand("Delete from tblAttributeInfo where fldQualityID=@fldQualityID", con);
            cmd.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = qualityId;
            cmd.ExecuteNonQuery();
        }


    }
}
