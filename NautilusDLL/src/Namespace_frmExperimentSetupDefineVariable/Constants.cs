/*
 * Holds the labels, radio captions, column headers and level words for an experiment setup step
 * where variables get units, high and low values, a precision and an ease of adjustment.
 */
namespace Namespace_frmExperimentSetupDefineVariable
{
	class Constants
	{
		public Constants()
		{
		}
        public static string lblMoldNo= "Mold No :";
        public static string lblDate= "Date :";
        public static string lblexpdesc = "Experiment Description : ";
        public static string lblDefineVar= "Define Variables";
        public static string lblUserName= "User Name :";
        public static string gbSelectVar= "Select Variable";
        /// <summary>
        /// The four underscores are part of the stored caption and sit between the design name and
        /// "runs".
        /// </summary>
        public static string rdoButtonFractionalFact= "Fractional Factorial____runs";
        public static string rdoButtonFullFact = "Full Factorial____runs";
        public static string btnCancel = "Cancel";
        public static string btnNext = "Next";
        public static string btnBack = "Back";
        public static string ColumnNo = "No";
        public static string ColumnVariable = "Variable";
        public static string ColumnUnits = "Units";
        public static string ColumnHigh = "High";
        public static string ColumnLow = "Low";
        public static string ColumnPrecision = "Precision";
        public static string ColumnAdjust = "Ease of Adjustment";
        /// <summary>
        /// FullFact and FractFact repeat the design names without the underscores or the run word,
        /// and runs holds that word alone in lowercase.
        /// </summary>
        public static string FullFact = "Full Factorial";
        public static string FractFact = "Fractional Factorial";
        public static string runs = "runs";
        /// <summary>
        /// Three ease levels, easiest first, for the Ease of Adjustment column.
        /// </summary>
        public static string easy = "Easy";
        public static string medium = "Medium";
        public static string hard = "Hard";
    }
}
