/*
 * Provides the header labels, the buttons and the fifteen injection molding process variable names
 * offered when choosing experiment variables, plus a pick-or-type prompt in two spellings.
 */
namespace Namespace_frmExperimentSetupSelectVariable
{
	class Constants
	{
		public Constants()
		{
		}
		/// <summary>
		/// Two forms of the same prompt; only the first wraps it in double dashes.
		/// </summary>
		public static string PickFromList = "--Pick from list or type in--";
        public static string PickFromListWithoutDash = "Pick from list or type in";
        public static string lblMoldNo="Mold No :";
        public static string lblDate="Date :";
        public static string lblexpdesc="Experiment Description : ";
        public static string lblSelectvariable="Select Variables";
        public static string lblUserName="User Name :";
        public static string ColumnCmboBox="Variables";
        public static string btnCancel="Cancel";
        public static string btnNext="Next";
        /// <summary>
        /// The fifteen variable names are in ordinal alphabetical order, so a list filled in field
        /// order reads sorted; a new name must go at its sorted place to keep that order.
        /// </summary>
        public static string BackPressure="Back Pressure";
        public static string CoolingTime="Cooling Time";
        public static string CycleTime="Cycle Time";
        public static string HoldingPressure="Holding Pressure";
        public static string HoldingTime="Holding Time";
        public static string InjectionPressure="Injection Pressure";
        public static string InjectionSpeed="Injection Speed";
        public static string MeltTemperature="Melt Temperature";
        public static string MoldTempASide="Mold Temp A Side";
        public static string MoldTempBSide="Mold Temp B Side";
        public static string MoldTemperature="Mold Temperature";
        public static string PackPressure="Pack Pressure";
        public static string Packtime="Pack time";
        public static string ScrewSpeed="Screw Speed";
        public static string Tonnage="Tonnage";
    }
}
