/*
 * Holds the title, header labels, worksheet captions, button texts and short prefixes for an
 * experimental run settings window with data input worksheets.
 */
namespace Namespace_frmExperimentalRunSetting
{
	class Constants
	{
		public Constants()
		{
		}
		public static string Form_Text="Experimental Run Settings";
        public static string lblMoldNo="Mold No :";
        public static string lblDate="Date :";
        public static string lblexpdesc = "Experiment Description : ";
        public static string lblExpRunSettingd="Experimental Run Settings";
        public static string lblExperimentalDataInputWorksheets="Experimental Data Input Worksheets";
        public static string lblResponse="Response";
        public static string lblUserName = "User Name :";
        /// <summary>
        /// Named runs, but holds the run number column text "Expt Run No.".
        /// </summary>
        public static string runs = "Expt Run No.";
        public static string btnClose="Close";
        public static string btnViweDesign="View Design";
        public static string btnExportToExcel="Export to Excel";
        public static string btnSave="Save";
        public static string btnAnalysis="Analysis";
        public static string btnSaveAS="Save As";
        public static string col="Col";
        /// <summary>
        /// Ends in ": " so an appended dimension name reads "Dim : Length", whereas col has no
        /// separator.
        /// </summary>
        public static string dim = "Dim : ";
        public static string sampleNo = "Sample No";
        public static string paste="Paste";
	}
}
