/*
 * Supplies the header labels, grid column titles, buttons and short text fragments for an
 * experiment setup step that defines quantitative and qualitative responses. Labels ending in ": "
 * leave room for a value appended after them, so "Mold No : " + "M1" reads "Mold No : M1".
 */
namespace Namespace_frmDefineResponses
{
    class Constants
    {
        public Constants()
        {
        }
        public static string Form_Text = "Experiment Setup";
        public static string lblMoldNo = "Mold No : ";
        public static string lblPartNo = "Part No : ";
        public static string lblPartID = "Part ID : ";
        public static string lblDate = "Date : ";
        public static string lblexpdesc = "Experiment Description : "; 
        public static string lblUserName = "User Name :";
        public static string lblCavityNumber = "Number Of Cavities : ";
        public static string lblStartingCavityNumber = "Starting Cavity Number :";
        public static string lblDefineResponse = "Define Responses";
        public static string lblQuantitative = "Quantitative";
        public static string lblQualitative = "Qualitative";
        public static string ColumnNo = "No";
        public static string ColumnResponseName = "Response Name";
        public static string ColumnNom = "Nom";
        public static string ColumnTolMore = "+TOL";
        public static string ColumnTOLless = "-TOL";
        public static string ColumnSampleSize = "Sample Size";
        /// <summary>
        /// The qualitative grid has its own No and Sample Size fields, so those headers can differ
        /// from the quantitative ones above.
        /// </summary>
        public static string ColumnNoQuality = "No";
        public static string ColumnAttribute = "Attribute";
        public static string ColumnLeast = "Least Desirable";
        public static string ColumnMost = "Most Desirable";
        public static string ColumnSampleSizeQuality = "Sample Size";
        public static string btnCancel = "Cancel";
        public static string btnBack = "Back";
        public static string btnSave = "Save";
        public static string btnWorksheet = "Worksheet";
        /// <summary>
        /// A prefix ending in a hyphen with no space, so appending 3 gives "Cav-3".
        /// </summary>
        public static string cav = "Cav-";
        public static string row = "Row";
        /// <summary>
        /// Starts in lowercase with no leading space, so the caller supplies the subject and the
        /// separator, e.g. "Nom " + cantBeBlank gives "Nom cannot be blank.".
        /// </summary>
        public static string cantBeBlank = "cannot be blank.";
    }
}
