/*
 * Holds the related documents form title, its close button and five tab captions, each padded with
 * trailing spaces.
 */
namespace Namespace_frmRelatedDocuments
{
    class Constants
    {
        public static string Form_Text = "Related Documents";
        public static string tpPartDesignChecklist = "Part Design Checklist        ";
        public static string tpMoldDesignChecklist = "Mold Design Checklist        ";
        public static string tpMoldInspectionChecklist = "Mold Inspection Checklist        ";
        public static string tpPFMEA = "PFMEA        ";
        public static string tpAQDR = "AQDR        ";
        public static string btnClose = "Close";
    }
}
