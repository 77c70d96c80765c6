using System;

namespace Query_Module
{
    /// <summary>
    /// This contains all the methods Select , Insert , Update and Delete for Quality Document tables and Records.
    /// </summary>
    public partial class Queries
    {
        /// <summary>
        /// This method will return create command to read MoldSetupOperatorIQ
        /// </summary>
        /// <returns>System.Data.Common.DbDataReader</returns>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        public System.Data.Common.DbDataReader SelectDocMoldSetupOperator(int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This returns every setup and operator document row of the mold. The caller closes
            // the reader.
            System.Data.Common.DbCommand cmd = Get_Command("SELECT * FROM tblMoldSetupOperatorIQ WHERE fldMoldID=" + MoldID.ToString(), con);
            return cmd.ExecuteReader();
        }
                

        /// <summary>
        /// This method will return create command to read Docs For Other Related Attachments - IQOQPQ (OtherRelatedAttachmentsIQ)
        /// </summary>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <returns>System.Data.Common.DbDataReader</returns>
        public System.Data.Common.DbDataReader SelectDocOtherRelatedAttachments(int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This returns attachments of every type for the mold. The caller filters by fldType.
            System.Data.Common.DbCommand cmd = Get_Command("SELECT * FROM tblOtherRelatedAttachmentsIQ WHERE fldMoldID=" + MoldID.ToString(), con);
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// This method will return create query to insert document for Documents For  Quality
        /// </summary>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <param name="Date">A Valid DateTime equals to fldDate columnname</param>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <param name="Description">A Valid String equals to fldDescription columnname</param>
        /// <param name="type">A Valid String equals to fldType columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand insertDocQuality(int MoldID, DateTime Date, string FileName, string Description, string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The date is passed through Set_Parameter along with the other fields. The command is
            // returned unexecuted.
            System.Data.Common.DbCommand cmd = Get_Command("INSERT INTO tblQualityDocument(fldMoldID,fldDate,fldFileName,fldDescription,fldType) VALUES(@fldMoldID,@fldDate,@fldFileName,@fldDescription,@fldType)", con);
            Set_Parameter(cmd, "@fldMoldID", MoldID, System.Data.DbType.Int32);
            Set_Parameter(cmd, "@fldDate", Date, System.Data.DbType.Date);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            Set_Parameter(cmd, "@fldDescription", Description, System.Data.DbType.String);
            Set_Parameter(cmd, "@fldType", type, System.Data.DbType.String);
            return cmd;
        }
                
        /// <summary>
        /// This method will return create query to delete Documents For Documents For Other Related Attachments - IQOQPQ Mold Qualification Checklist
        /// </summary>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllDocOtherRelatedAttachmentsChecklist(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The file name is bound as a parameter while the mold id is placed in the text. Only
            // one Set_Parameter call is therefore needed.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblOtherRelatedAttachmentsChecklist WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID.ToString(), con);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// This method will return create query to delete Documents For Documents For Mold Inspection Checklist
        /// </summary>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllMoldInspectionChecklist(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This removes every row with this file name for the mold from the inspection
            // checklist.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblMoldInspectionChecklist WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID.ToString(), con);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// This method will return create query to delete Documents For Documents For Mold IQOQPQ Checklist
        /// </summary>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllMoldQualificationChecklist(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The table name is abbreviated here as tblMoldQualChecklist.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblMoldQualChecklist WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID.ToString(), con);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// This method will return create query to delete Documents For Documents For Mold Knowledgebase Report
        /// </summary>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllKnowledgebase(string FileName)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // There is no mold filter, so every knowledgebase row with this file name is removed
            // across all molds.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblKnowledgebaseDocument WHERE fldFileName = @fldFileName", con);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// This method will return create query to delete Documents For Documents For Mold Setup And Operator Instructions - IQOQPQ Qualification Plan
        /// </summary>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllMoldSetupOperator(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This deletes from the same table that SelectDocMoldSetupOperator reads.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblMoldSetupOperatorIQ WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID.ToString(), con);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// This method will return create query to Delete Documents For Other Related ORA  - IQOQPQ (ORAQualDoc)
        /// </summary>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllQualDocORA(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // The delete matches on file name and mold, and the mold id is embedded as digits.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblORAQualDoc WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID.ToString(), con);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// This method will return create query to delete Documents For Other Related PPAP  - IQOQPQ (PPAPQualDoc)
        /// </summary>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllQualDocPPAP(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This removes every row with this file name for the mold from tblPPAPQualDoc.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblPPAPQualDoc WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID.ToString(), con);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// This method will return create query to delete Documents For Other Related IQOQPQ  - IQOQPQ (IQOQPQQualDoc)
        /// </summary>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllQualDocIQOQPQ(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This removes every row with this file name for the mold from tblIQOQPQQualDoc.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblIQOQPQQualDoc WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID.ToString(), con);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            return cmd;
        }

        /// <summary>
        /// This method will return create query to delete Documents For Other Related PS  - IQOQPQ (ProcessSheetQualDoc)
        /// </summary>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllQualDocPS(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This removes every row with this file name for the mold from tblProcessSheetQualDoc.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblProcessSheetQualDoc WHERE fldFileName = @fldFileName AND fldMoldID=" + MoldID.ToString(), con);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            return cmd;
        }
   }
}
