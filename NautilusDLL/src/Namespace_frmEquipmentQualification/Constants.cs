/*
 * Keeps the captions for the equipment qualification form, grouped by section. The groups are the
 * chart titles, the template and document buttons, the mold and machine header labels, the
 * pressure unit names, and the columns and labels of the numbered tabs for injection speed
 * linearity, shot repeatability and load sensitivity. All fields are public static and writable,
 * so reassigning one changes what every later reader gets. Several names carry the same text, such
 * as the three Save buttons. Changing one of them leaves the others as they are.
 */
using System;

namespace Namespace_frmEquipmentQualification
{
    class Constants
    {

        public static string chartInjection_Title = "";

        /// <summary>
        /// Names the velocity comparison. InjectionVelocitySetpoint and ActualVelocity further down
        /// name its two sides in the same wording.
        /// </summary>
        public static string chartRight_Title = "Actual Vs. Set Velocities";

        public static string btnShowGraph = "Show Graph";


        public static string gbStandardTemplates = "Templates";
        public static string btnSaveTemplate = "Save";
        public static string btnCheckinTemplate = "Check-in Templates";
        public static string btnDeleteTemplate = "Delete Template";     
        public static string btnCreateNewDocTemplate = "Create New Documents from Template"; 
      
        public static string gbDocuments = "Checked-in Documents";
        public static string btnSaveDoc = "Save";
        public static string btnView = "View";
        public static string btnDelete = "Delete Document";
        public static string btnAddNew = "Add New";
        public static string btnEdit = "Edit File Description";
        
        public static string lblMoldNumber = "Mold Number :";
        public static string lblMachineNumber = "Machine Number :";
        public static string lblDate = "Date :";
        public static string lblUserName = "User Name :";

        public static string btnCalculateLST = "Calculate";
        public static string btnSave = "Save";
       
        public static string lblGridDate = "Date";
        public static string lblGridFileName = "File Name";
        public static string lblGridFileDesc = "File Description";

        /// <summary>
        /// These four unit names line up, in the same order, with the four sensitivity units that
        /// follow.
        /// </summary>
        public static string lblPSI = "psi";
        public static string lblPPSI = "ppsi (Plastic pressure)";
        public static string lblBAR = "bar";
        public static string lblMPA = "Mpa";
        /// <summary>
        /// Sensitivity units are given as a percent per unit of pressure. The psi and ppsi entries
        /// share the text %/Kpsi, so those two fields are equal.
        /// </summary>
        public static string lblPSI_Unit = "%/Kpsi";
        public static string lblPPSI_Unit = "%/Kpsi";
        public static string lblBAR_Unit = "%/bar";        
        public static string lblMPA_Unit = "%/Mpa";
        public static string lblPressureUnits = "Pressure Units :";
        
        /// <summary>
        /// Column headers ending in LST. Fill time and peak pressure each appear twice, once for an
        /// in-mold shot and once for an air shot.
        /// </summary>
        public static string colNoLST = "No";
        public static string colInjectionSpeedLST = "Injection Speed";
        public static string colFillTime_MoldLST = "Fill Time - In Mold (sec)";
        public static string colPeakPress_MoldLST = "Peak Press at Transfer - In Mold";
        public static string colFillTime_AirLST = "Fill Time - Air Shot (sec)";
        public static string colPeakPressure_AirLST = "Peak Press at Transfer - Air Shot";
        public static string colLoadSensitivityLST = "Load Sensitivity"; 
       
        public static string Form_Text = "Equipment Qualification";
        public static string btnClose = "Close";      
        /// <summary>
        /// The tab captions begin with a number, 1 here and then 2, 3 and 4 below, and end with
        /// trailing spaces that stay in the text.
        /// </summary>
        public static string tpInjSpeedLinearity = "1-Inj Speed Linearity       ";
        public static string lblAcceptableVariation = "Acceptable % variation in Injection Speed :";
        public static string btnCalculateISL = "Calculate";
        public static string lblAvgPerDiffISL = "Average Percentage Difference :";
        public static string lblActualRngLinearityISL = "Actual Range of Linearity :";
        public static string lblShotSizeISL = "Shot Size :";
        public static string lblSuckBackISL = "Suck Back :";
        public static string lblTransferPosISL = "Transfer Position :";
        public static string colInjectionSpeedISP = "Injection Speed (units/sec)";
        public static string colExpectedCalculatedFillTimeISL = "Expected Calculated Fill Time (sec)";
        public static string colDisplayedFillTimeISL = "Displayed Fill Time (sec)";
        public static string colActualCalculatedSpeedISL = "Actual Calculated Speed (units/sec)";
        /// <summary>
        /// Header for the percent by which the actual speed differs from the set speed. The
        /// acceptable amount is prompted by lblAcceptableVariation above.
        /// </summary>
        public static string colPerDiffISL = "Variation in actual Speed from set Speed (%)";
        public static string InjectionVelocitySetpoint = "Injection Velocity Setpoint";
        public static string ActualVelocity = "Actual Velocity";     
       
        /// <summary>
        /// Numbered 2, after the linearity tab. Its trailing spaces are part of the caption.
        /// </summary>
        public static string tpDynamicCheckRingRepeatability = "2-Shot Repeatability Study    ";
        public static string lblAcceptableMinVariation = "Acceptable Minimum Variation :";
        public static string btnAddColumn = "Add Column";
        public static string btnDeleteColumn = "Delete Column";
        public static string btnAddRow = "Add Row";
        public static string btnDeleteRow = "Delete Row";
        public static string btnExportToExcel = "Export to excel";
        public static string btnSaveAs = "Save As";
        /// <summary>
        /// Three speed-level headers, low, medium and high, kept with the repeatability captions.
        /// </summary>
        public static string colISPLow = "Injection Speed Low";
        public static string colISPMed = "Injection Speed Medium";
        public static string colISPHigh = "Injection Speed High";
        /// <summary>
        /// Ends with a space, so a number appended directly gives a caption such as "Shot 3".
        /// </summary>
        public static string lblShot = "Shot ";
        /// <summary>
        /// Summary labels: average, min, max, range and percent variation.
        /// </summary>
        public static string lblAverage = "Average";
        public static string lblMin = "Min";
        public static string lblMax = "Max";
        public static string lblRange = "Range";
        public static string lblPerVariation = "% Variation";
        
        public static string lblAvgShotWtDCR = "Average Shot Weight :";
        public static string lblPerDiffDCR = "% Difference :";
        
        
        public static string tpLoadSensitivityTest = "3-Load Sensitivity Test     ";
        public static string tpOtherRelatedDocuments = "4-Other Related Documents     ";

    }
}
