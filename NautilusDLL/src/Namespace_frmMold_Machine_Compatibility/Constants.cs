/*
 * Keeps the captions for the mold-machine compatibility form. They cover the selection labels, the
 * tonnage and shot size limit inputs with their units, the buttons, and the columns of the
 * analysis grid. The grid columns cover tonnage, shot size usage, residence times, mold
 * dimensions, core pulls, and a column headed "Can mold run on this machine".
 */
namespace Namespace_frmMold_Machine_Compatibility
{
    class Constants
    {
        public static string frmMold_Machine_Compatibility_Text = "Mold-Machine Compatibility";
        public static string Material = "Material";
        public static string SelectMoldInfo = "Mold Information - Requirement";
        public static string Mins = "mins";
        public static string Tons = "tons";

        public static string btnDefineCompatibilityRules = "Define compatibility rules";

        /// <summary>
        /// Both selection labels end with a colon and a space. The part description label below
        /// ends in a bare colon.
        /// </summary>
        public static string lblSelectMoldNumber = "Select Mold Number : ";
        public static string lblSelectPartNumber = "Select Part Number : ";

        /// <summary>
        /// The tonnage prompt, with its unit text in tons per square inch.
        /// </summary>
        public static string lblRequiredTonnage = "Specify required tonnage for the material : ";
        public static string lblUnit = "tons/sq inch";
        /// <summary>
        /// Shot size limits are prompted as a minimum and a maximum. Each has its own label and its
        /// own % sign field.
        /// </summary>
        public static string lblSpecifyShotSizeUsageLimit = "Specify shot size usage limits : ";
        public static string lblMin = "Min";
        public static string lblMinPer = "%";
        public static string lblMax = "Max";
        public static string lblMaxPer = "%";
        public static string lblSelectPartDesc = "Part Desc :";

        public static string btnClose = "Close";
        public static string btnDisplayCompatibility = "Display Mold-Machine Compatibility";

        public static string gbFill = "Mold-Machine Compatibility Analysis";

        public static string colMachineNumber = "Machine Number";
        public static string colMachineType = "Machine Type";
        public static string colTonnage = "Tonnage";
        public static string colPerShotSize = "% ShotSize";
        /// <summary>
        /// Three residence time headers: Mach, Hot R and total.
        /// </summary>
        public static string colResTime = "Res Time (Mach)";
        public static string colResTimeHr = "Res Time (Hot R)";
        public static string colTotalResTime = "Total Res Time";
        public static string colMoldWidth = "Mold Width";
        public static string colMoldHeight = "Max Mold Vertical Height";
        public static string colCorePulls = "Core Pulls";
        public static string colCanMoldRunOnThisMachine = "Can mold run on this machine";
        public static string colShotWtGPPS = "Shot Wt (GPPS)";
        public static string colShotWtACT = "Shot Wt (ACT)";
        public static string colMinmoldStackHight = "Min Mold Stack Ht";
        public static string colMaxmoldStackHight = "Max Mold Stack Ht";
        public static string colMaxMoldopendayLight = "Max Mold Daylight";
    }
}
