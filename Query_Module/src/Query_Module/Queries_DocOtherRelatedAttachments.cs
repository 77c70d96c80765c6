using System;

namespace Query_Module
{
    /// <summary>
    /// This contains all the methods Select , Insert , Update and Delete for Quality Document tables and Records.
    /// </summary>
    public partial class Queries
    {
        /// <summary>
        /// This method will return create query to update Documents For Other Related Attachments - IQOQPQ (tblOtherRelatedAttachmentsIQ)
        /// </summary>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <param name="Description">A Valid String equals to fldDescription columnname</param>
        /// <param name="type">A Valid String equal to fldType columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand updateDocOtherRelatedAttachments(int MoldID, string FileName, string Description, string type)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // Only the description changes. The row is found by mold, file name and type together,
            // so a wrong type matches nothing and updates zero rows.
            System.Data.Common.DbCommand cmd = Get_Command("UPDATE tblOtherRelatedAttachmentsIQ SET fldDescription = @fldDescription WHERE " +
                "fldMoldID=@fldMoldID AND fldFileName=@fldFileName AND fldType=@fldType");
            // The calls follow the order of the placeholders in the statement, values first and
            // then keys.
            Set_Parameter(cmd, "@fldDescription", Description, System.Data.DbType.String);
            Set_Parameter(cmd, "@fldMoldID", MoldID, System.Data.DbType.String);
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            Set_Parameter(cmd, "@fldType", type, System.Data.DbType.String);

            return cmd;
        }
        /// <summary>
        /// This method will return create query to delete Documents For Other Related Attachments - IQOQPQ (tblOtherRelatedAttachmentsIQ)
        /// </summary>
        /// <param name="FileName">A Valid String equals to fldFileName columnname</param>
        /// <param name="MoldID">A Valid Integer equal to fldMoldID columnname</param>
        /// <returns>System.Data.Common.DbCommand</returns>
        public System.Data.Common.DbCommand deleteDocAllOtherRelatedAttachments(string FileName, int MoldID)
        {
            if (con.State == System.Data.ConnectionState.Closed)
                con.Open();
            // This removes every attachment row with this file name for the mold, whatever its
            // type.
            System.Data.Common.DbCommand cmd = Get_Command("DELETE FROM tblOtherRelatedAttachmentsIQ WHERE fldFileName = @fldFileName AND fldMoldID=@fldMoldID");
            Set_Parameter(cmd, "@fldFileName", FileName, System.Data.DbType.String);
            Set_Parameter(cmd, "@fldMoldID", MoldID, System.Data.DbType.String);
            return cmd;
        }

    }
}
