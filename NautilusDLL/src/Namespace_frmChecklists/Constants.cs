/*
 * Keeps the caption texts for the checklists form: its title, close button, tab pages, and the
 * mold, part, description and user labels.
 */
namespace Namespace_frmChecklists
{
    class Constants
    {
        public static string Form_Text = "Checklists";
        public static string btnClose = "Close";
        /// <summary>
        /// The trailing spaces are part of the value and widen any caption it is shown in.
        /// </summary>
        public static string tpMoldQualificationChecklist = "Mold Qualification Checklist       ";
        public static string tpPD_MD_MI_Checklist = "Part Design - Mold Design - Mold Inspection Checklist";
        public static string tpOtherRelatedChecklist = "Other Related Attachments";
        public static string lblSelectMoldNumber = "Mold Number :";
        public static string lblSelectPartNumber = "Part Number :";
        public static string lblSelectPartDesc = "Part Description :";
        public static string lblUserName = "User Name :";
    }
}
