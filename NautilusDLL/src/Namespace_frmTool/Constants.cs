/*
 * Gathers every caption for the tool form and its calculator tabs in one internal class of public
 * static, writable string fields. The groups are the tab captions and unit tab pages, the inputs
 * and results of the molding calculations, the process transfer labels, the unit names, and
 * regions for regrind, water flow, shot size estimation, hopper size and injection speed. Many
 * names repeat a text another field already holds, such as several "sec", "tons" and "Parameters"
 * entries. Changing one copy leaves the others as they are. Texts with \n break over two lines
 * where shown.
 */
using System;

namespace Namespace_frmTool
{
    class Constants
    {
        public static string Form_Text = "Tool";
        /// <summary>
        /// Tab captions padded with trailing spaces. The last one, tpInjSpeedCalc, has none.
        /// </summary>
        public static string tpMoldingCalculations = "Molding Calculations        ";
        public static string tpWaterFlowCalculations = "Water Flow Calculations        ";
        public static string tpProcessTransfers = "Process Transfers        ";
        public static string tpShotSizeEstimations = "Shot Size Estimations        ";
        public static string tpHopperSizeCalculations = "Hopper Size Calculations        ";
        public static string tpRegrindCalculations = "Regrind Calculations        ";
        public static string tpMiscellaneousConversions = "Miscellaneous Conversions        ";
        public static string tpInjSpeedCalc = "Inj Speed Calculation";
      

        public static string tpInjEnglish = "English";
        
        /// <summary>
        /// The two metric pages differ by pressure unit: bar for the first and Mpa for the second.
        /// This matches the bar and MPa texts further down.
        /// </summary>
        public static string tabPageEnglishUnits = "English Units";
        public static string tabPageMetric1 = "Metric Units 1 (bar)";
        public static string tabPageMetric2 = "Metric Units 2 (Mpa)";


        public static string gbInput = "Inputs";


        /// <summary>
        /// Input labels for the molding calculations. The volume and weight inputs are separated by
        /// lblOR, and the specific gravity label is followed by its gms / cubic cm unit text.
        /// </summary>
        public static string lblInputPartVolume = "Part Volume:";
        public static string lblInputRunnerVolume = "Runner Volume:";
        public static string lblOR = "OR";
        public static string lblInputPartWeight = "Part Weight:";
        public static string lblInputRunnerWeight = "Runner Weight:";
        public static string lblInputSpecificGravity = "Specific Gravity:";
        public static string lblInputgms_cubiccm = "gms / cubic cm.";
        public static string lblInputProjectedAreas = "Projected Area:";
        public static string lblInputRunnerProjectedArea = "Runner Projected Area:";
        public static string lblInputNoOfRunners = "Numer Of Runners:";
        public static string lblInputNoOfCavities = "Numer Of Cavities:";
        public static string lblInputAvgCycleTime = "Average Cycle Time:";
        public static string lblInputsec = "sec";
        /// <summary>
        /// The \n splits the label over two lines. lblInputTonsPerSqInchMarterial does the same.
        /// </summary>
        public static string lblInputShotCapacityMc = "Shot Capacity Of\nMachine:";
        public static string lblInputTonsPerSqInchMarterial = "Tons Per Sq. Inch for\nMaterial:";
        public static string lblInputTons = "tons";
        public static string lblInputScrewDiameter = "Screw Diameter:";

        public static string grpBoxResult = "Results";

        /// <summary>
        /// The text ends in "=", so a value placed after it reads as its result.
        /// </summary>
        public static string lblResultgms1 = "gms=";
        public static string lblResultOz1 = "oz";
        public static string lblShotWeight = "Shot Weight:";
        public static string lblApproxResidenceTime = "Approximate Residence Time:";
        public static string lblResultmin = "min";
        public static string lblResultSec = "sec";
        
        /// <summary>
        /// The barrel usage label and its percent sign are kept in separate fields.
        /// </summary>
        public static string lblResultPerUsageBarrel = "% Usage Of Barrel:";
        public static string lblResultPer = "%";

        /// <summary>
        /// Tonnage, throughput and time results. The throughput labels cover one, eight and
        /// twenty-four hours.
        /// </summary>
        public static string lblRequiredTonnage = "Required Tonnage:";
        public static string lblResultTons = "tons";
        public static string lblResultPartsPerHour = "Parts per hour:";
        public static string lblResultPartsPer8Hour = "Parts per 8 hours:";
        public static string lblPartsPer24Hour = "Parts per 24 hours:";
        public static string lblResultTimeMold100Parts = "Time to mold 100 parts:";
        public static string lbResultHours = "hours";

        public static string lblResultMins = "mins";
        /// <summary>
        /// Material rate labels, each paired with the lbs and kg unit texts.
        /// </summary>
        public static string lblResultMatReqPerHour = "Material required per hour:";
        public static string lblResultlbs1 = "lbs";
 
        public static string lblResultKg1 = "kg";
        public static string lblResultMatReqPer8hour = "Material required per 8 hour:";
        public static string lblResultMatReqPer24Hour = "Material required per 24 hour:";
        public static string btnCalculate = "Calculate";

        /// <summary>
        /// Labels for the process transfer captions. KnownMachine and NewMachine name the two
        /// machines, and Hydraulic and Plastic name two kinds of pressure, matching HydraulicPress
        /// below.
        /// </summary>
        public static string colEnglishUnitsParameters = "Parameters";
        public static string KnownMachine = "Known Machine";
        public static string Hydraulic = "Hydraulic";
        public static string Plastic = "Plastic";
        public static string btnExportToExcel = "Export To Excel";

        public static string NewMachine = "New Machine";
        public static string TotalVolume = "Total Volume";
        /// <summary>
        /// A parameter row name whose text writes the volume between shot size and transfer as a
        /// subtraction.
        /// </summary>
        public static string ShotTransVol = "(Shot - Transfer) Volume";
        public static string CircumferentialSpeed = "Circumferential Speed in/min";
        public static string IntensificationRatio = "Intensification Ratio (IR)";
        public static string ScrewDia_mm = "Screw Diameter in mm";
        public static string ShotSize_inches = "Shot Size  in inches";
        public static string ShotSize_mm = "Shot Size  in mm";
        /// <summary>
        /// Three injection pressure rows, four holding pressure rows and one back pressure row,
        /// each kept as a separate field.
        /// </summary>
        public static string InjectionPressure1 = "Injection Pressure 1";
        public static string InjectionPressure2 = "Injection Pressure 2";
        public static string InjectionPressure3 = "Injection Pressure 3";
        public static string TransferPos = "Transfer position";   
        public static string HydraulicPress = "Hydraulic Pressure";
        public static string InjectionPress = "Injection Pressure";
        public static string HoldingPress1 = "Holding Pressure 1";
        public static string HoldingPress2 = "Holding Pressure 2";
        public static string HoldingPress3 = "Holding Pressure 3";
        public static string HoldingPress4 = "Holding Pressure 4";
        public static string BackPress = "Back Pressure 1";
        public static string ScrewRpm = "Screw rpm";

        /// <summary>
        /// Unit system names and the pressure unit texts in parentheses: English with psi, Metric 1
        /// with bar and Metric 2 with MPa.
        /// </summary>
        public static string English = "English";
        public static string Metric1 = "Metric 1";
        public static string Metric2 = "Metric 2";

        public static string psi = "(psi)";
        public static string bar = "(bar)";
        public static string MPa = "(MPa)";

        /// <summary>
        /// Column headers for each unit tab. Each tab has a parameter column, the current machine,
        /// and the machine under consideration in all three unit systems, with the tab's own system
        /// named ValUnderConsideration.
        /// </summary>
        public static string colEnglishUnitsValCurrentMc = "Value of Current Machine";
        public static string colEnglishUnitsValUnderConsideration = "Values for Machine under Consideration (English Units)";
        public static string colEnglishUnitsMetric1 = "Values for Machine under Consideration (Metric Units - 1)";
        public static string colEnglishUnitsMetric2 = "Values for Machine under Consideration (Metric Units - 2)";

        public static string colMetric1Parameters = "Parameters";
        public static string colMetric1CurrentMc = "Value of Current Machine";
        public static string colMetric1English = "Values for Machine under Consideration (English Units)";
        public static string colMetric1ValUnderConsideration = "Values for Machine under Consideration (Metric Units - 1)";
        public static string colMetric1Metric2 = "Values for Machine under Consideration (Metric Units - 2)";

        public static string colMetric2Parameters = "Parameters";
        public static string colMetric2ValCurrentMc = "Value of Current Machine";
        public static string colMetric2English = "Values for Machine under Consideration (English Units)";
        public static string colMetric2Metric1 = "Values for Machine under Consideration (Metric Units - 1)";
        public static string colMatric2ValUnderConsideration = "Values for Machine under Consideration (Metric Units - 2)";
        #region English Units

        /// <summary>
        /// Unit names grouped by quantity, each group numbered from 1: volume, weight, area,
        /// capacity and diameter.
        /// </summary>
        public static string Volume1 = "cubic cm";
        public static string Volume2 = "cubic inches";

        public static string Weight1 = "gms";
        public static string Weight2 = "Kg";
        public static string Weight3 = "lbs";
        public static string Weight4 = "oz";

        public static string Area1 = "sq. cm";
        public static string Area2 = "sq. inch";

        /// <summary>
        /// The capacity units reuse the gms and oz texts of Weight1 and Weight4, in separate
        /// fields.
        /// </summary>
        public static string Capacity1 = "gms";
        public static string Capacity2 = "oz";

        public static string Diameter1 = "mm";
        public static string Diameter2 = "inch";
        #endregion
        #region Regrind
        /// <summary>
        /// Inputs of the regrind calculation: single part and runner weights with their counts,
        /// plus totals for all cavities, all runners and the shot.
        /// </summary>
        public static string lblSinglePartWeight = "Enter single part Weight:";
        public static string lblNoOfCavities = "Number of Cavities:";
        public static string lblTotalWeightOfCavities = "Total Weight of all cavities:";
        public static string lblSingleRunnerWeight = "Enter single runner weight:";
        public static string lblNoOfRunner = "Number of Runner:";
        public static string lblTotalWeightOfRunner = "Total Weight of all Runners:";
        public static string lblTotalShotWeight = "Total shot Weight:";
        public static string lblPartWeight = "Part Weight:";
        public static string lblRunnerWeight = "Runner Weight:";
        public static string lblPer1 = "%";
        /// <summary>
        /// The pass and generation labels name their values p and g, the same letters lblMessage
        /// quotes in its description of the result.
        /// </summary>
        public static string lblPassNo = "Enter Pass # (p):";
        public static string lblGenerationNo = "Enter Generation # (g):";
        public static string lblResult = "Result";

        public static string grpBoxMain = "Enter Part and Runner specifications";
        public static string grpBoxGeneration_Pass = "Custom";

        public static string lblMessage = "% of 'g' generation regrind in 'p' number pass";

        /// <summary>
        /// Row and column labels for the regrind figures: virgin material, generations one to four,
        /// a total, and the runner, pass and part labels.
        /// </summary>
        public static string Virgin = "Virgin";
        public static string Gen1= "1-Gen";
        public static string Gen2= "2-Gen";
        public static string Gen3= "3-Gen";
        public static string Gen4= "4-Gen";
        public static string Total= "Total";
        public static string Runner= "Runner";
        public static string Pass = "Pass";
        public static string Part= "Part";
        #endregion

        #region WaterFlowCalculations
        /// <summary>
        /// Group captions for the two unit systems of the water flow tab.
        /// </summary>
        public static string gbEnglish = "English Units";
        public static string gbMetric = "Metric Unis";

        /// <summary>
        /// The Left labels use English units (inches, deg F, GPM) and the Right labels use metric
        /// units (mm, deg C, LPM).
        /// </summary>
        public static string lblCalcFlowTypeLeft = "Caclulations for Type of Flow";
        public static string lblCalFlowRateLeft = "Caclulation of Minimum Flow\nrate for Turbulent Flow";
        public static string lblPipeDiaLeft = "Pipe Diameter (inches)";
        public static string lblWaterTempLeft = "Water Temperature (deg F)";
        public static string lblFlowRateLeft = "Flow Rate (GPM)";

        public static string lblPipeDiaRight = "Pipe Diameter (mm)";
        public static string lblWaterTempRight = "Water Temperature (deg C)";
        public static string lblFlowRateRight = "Flow Rate (LPM)";

        /// <summary>
        /// The minimum flow labels state the turbulence threshold, a Reynolds number above 4000, in
        /// the text itself. Each \n splits a label over two lines.
        /// </summary>
        public static string lblActReynoldNoLeft = "Actual Reynold's Number";        
        public static string lblMinReqLeft = "Minimun Required GPM for\nTurbulent Flow (Re > 4000)";
        public static string lblMinReqRight = "Minimun Required LPM for\nTurbulent Flow (Re > 4000)";
        
        public static string gbLeft = "Minimum Required GPM for Turbulent Flow";
        public static string lblLeft = "Quick Reference Guide";

        /// <summary>
        /// Quick reference column headers for pipe sizes in inches, each as a fraction with its
        /// decimal on a second line.
        /// </summary>
        public static string Column1 = "Water Temp";
        public static string Column2 = "1/4\n(0.25 in)";
        public static string Column3 = "3/8\n(0.375 in)";
        public static string Column4 = "1/2\n(0.5 in)";
        public static string Column5 = "3/4\n(0.75 in)";

        /// <summary>
        /// The right-hand headers give sizes as bare numbers, 8, 10, 15 and 20, with no unit in the
        /// text.
        /// </summary>
        public static string Column1R = "Water Temp";
        public static string Column2R = "8";
        public static string Column3R = "10";
        public static string Column4R = "15";
        public static string Column5R = "20";

        /// <summary>
        /// The three flow results: laminar, turbulent and transitional.
        /// </summary>
        public static string flowLaminar = "Flow is Laminar";
        public static string flowTurblent = "Flow is Turbulent";
        public static string flowTransitional = "Flow is Transitional";

        #endregion

        #region Shot Size Estimation

        /// <summary>
        /// The En and Mat label sets share the screw diameter, shot weight and density texts. They
        /// differ only in the estimated shot size, given in inches for En and in mm and cm for Mat.
        /// </summary>
        public static string lblScrewDiaEn = "Screw Diameter (mm)";
        public static string lblShotWtEn = "Shot Weight (gms)";
        public static string lblMaterialDensityEn = "Material Density (gms/cm^3)";
        public static string lblEstimatedShotSizeEn = "Estimated Shot Size (inches)";

        public static string lblScrewDiaMat = "Screw Diameter (mm)";
        public static string lblShotWtMat = "Shot Weight (gms)";
        public static string lblMaterialDensityMat = "Material Density (gms/cm^3)";
        public static string lblEstimatedShotSizeMmMat = "Estimated Shot Size (mm)";
        public static string lblEstimatedShotSizeCmMat = "Estimated Shot Size (cm)";

        /// <summary>
        /// Four numbered notes in one string. Each \n starts a new line, and the extra spaces
        /// indent the continued lines of notes 2 and 3.
        /// </summary>
        public static string lblnoteShotShize = "1. This calculation is only an estimation.\n2. Knowledge about melt density is very\n    important for this calculation.\n3. When using fillers with the above\n    materials melt density will change.\n4. Extreme caution should be used.";
        public static string lblNoteHeader = "NOTE";

        /// <summary>
        /// Material names for the shot size estimate. Two carry extra text, "-- Any" and a trailing
        /// "--", which shows as part of the name.
        /// </summary>
        public static string PE = "PE -- Any";
        public static string PP = "PP";
        public static string PVC = "PVC--";
        public static string PS = "PS";
        public static string ABS = "ABS";
        public static string SAN = "SAN";
        public static string PA = "PA";
        public static string PC = "PC";
        public static string PMMA = "PMMA";
        public static string POM = "POM";

        #endregion

        #region Hopper Size Calculations
        /// <summary>
        /// Hopper and dryer inputs: a drying time range in hours, the cycle time in seconds and the
        /// shot weight in grams.
        /// </summary>
        public static string lblDryingTimemin_Hooper = "Drying Time Min - (hrs)";
        public static string lblDryingTimemax_Hooper = "Drying Time Max - (hrs)";
        public static string lblCycleTime_Hooper = "Cycle Time (sec)";
        public static string lblShotWt_Hooper = "Shot Weight (gms)";

        public static string gbLeftInput_Hooper = "Input";
        public static string gbRightOutput_Hooper = "Output";


        /// <summary>
        /// The outputs are a minimum and a maximum dryer size, with kg and lbs unit texts.
        /// </summary>
        public static string lblMinDryerSize_Hooper = "Min Dryer Size";
        public static string lblMaxDryerSize_Hooper = "Max Dryer Size";

        public static string lblKgHooper = "kg";
        public static string lblLbsHooper = "lbs";

        public static string btnClose = "Close";

        #endregion

        #region Inj Speed Calc
        /// <summary>
        /// Injection speed labels for an existing machine and a machine under consideration. Every
        /// label between the two machine headings ends in " :".
        /// </summary>
        public static string gbInjData = "Data";

        public static string lblExistingMachine = "Existing Machine";
        public static string lblExistingScrewDia = "Screw Dia :";
        public static string lblShotSize = "Shot Size :";
        public static string lblTransfer = "Transfer :";
        public static string lblFillTime = "Fill Time (Sec) :";
        public static string lblDistTravel = "Distance Traveled :";
        public static string lblCalInjSpeed = "Calc Inj Speed On Mach 1 :";
        public static string lblInjVolume = "Injected Volume :";
        public static string lblFillRate = "Fill Rate :";
        public static string lblshotsizetransfer = "Shot Size - Transfer :";
        public static string lblReqSpeed = "Required Speed :";
        public static string lblMacUnderConsideration = "Machine Under Consideration";

        #endregion
    }
}
