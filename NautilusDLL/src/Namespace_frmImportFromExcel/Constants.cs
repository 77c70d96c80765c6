/*
 * Defines the captions for the Excel import form. These are the browse, template, import and close
 * buttons, the result and reason columns, and one heading each for material, mold and machine
 * data.
 */
namespace Namespace_frmImportFromExcel
{
    class Constants
    {
        public static string btnBrowse = "Browse";
        public static string btnTemplate = "Template";
        public static string btnImport = "Import";
        public static string btnClose = "Close";
        public static string lblMessage = "Please use default template provided by software.";
        public static string colAcceptReject = "Result";
        public static string colReason = "Reason";

        public static string lblImportMaterial = "Import Material Data";
        public static string lblImportMold = "Import Mold Data";
        public static string lblImportMachine = "Import Machine Data";
    }
}
