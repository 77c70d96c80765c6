/*
 * Holds the captions for the qualification documentation form. They cover the header labels, grid
 * columns, the template and document group boxes, the template and document buttons, and four tab
 * pages.
 */
namespace Namespace_frmQualificationDoc
{
    class Constants
    {
        public static string Form_Text = "Qualification Documentation";
        public static string lblSelectMoldNumber = "Mold Number :";
        public static string lblSelectPartNumber = "Part Number :";
        public static string lblSelectPartDesc = "Part Description :";
        public static string lblUserName = "User Name :";
        
        public static string lblGridDate = "Date";
        public static string lblGridFileName = "File Name";
        public static string lblGridFileDesc = "File Description";
        public static string gbTemplates = "Templates";
        public static string gbCheckInDocument = "Checked-in Documents";
        public static string btnClose = "Close";


      
        /// <summary>
        /// The buttons suffixed PS. Two of them, btnEditPS and btnEditFileDescDocPS, hold the same
        /// text, so they read the same though kept as separate fields.
        /// </summary>
        public static string btnCreateNewDocTemplatePS = "Create New Documents from Template";
        public static string btnCheckinTemplatePS = "Check-in Templates";
        public static string btnEditPS = "Edit File Description";
        public static string btnDeleteTemplatePS = "Delete Template";
        public static string btnAddNewPS = "Add New";
        public static string btnViewPS = "View";
        public static string btnEditFileDescDocPS = "Edit File Description";
        public static string btnDeletePS = "Delete Document";

        /// <summary>
        /// The tab captions differ in their trailing spaces, which stay in the text wherever it is
        /// shown.
        /// </summary>
        public static string tpProcessSheet = "Process Sheet        ";
        public static string tpDocuments = "IQ - OQ - PQ Documents  ";
        public static string tpPPAP = "PPAP Documents        ";
        public static string tpOtherRelatedAttach = "Other Related Attachments          ";
    }
}
