/*
 * Gathers the display text for a chart viewer with tabs for experiment info, tornado chart,
 * process sensitivity, dynamic process window, prediction equation, visual prediction and reports.
 * Fields are grouped by the screen part named in the comment above each group. The same caption,
 * such as "Select Response", is kept in separate fields for each tab, so one tab's wording can
 * change without the others. All members are static and not readonly, so a runtime assignment is
 * seen by every later reader.
 */
namespace Namespace_frmDrawChart
{
    class Constants
    {

        public Constants()
        {
        }
        /// <summary>
        /// Written as a full sentence with a closing period, unlike the captions that follow.
        /// </summary>
        public static string lblSelectDiffFactor = "Please select different factors.";
        //FormDrawChart
        public static string lblMoldNo = "Mold No :";
        public static string lblDate = "Date :";
        public static string lblexpdesc = "Experiment Description : ";
        public static string lblUserName = "User Name :";
        public static string btnClose = "Close";
        public static string btnPrev = "Prev";
        public static string btnNext = "Next";
        //ExperimentInfo.cs
        public static string tabPageExpInfo = "Exp Info";
        public static string lblVariablesExpInfo = "Variables";
        public static string lblResponsesExpInfo = "Responses";
        public static string lblQuantRespExpInfo = "Quantitative";
        public static string lblQualRespExpInfo = "Qualitative";
        public static string lblExperimentalRunSettingsExpInfo = "Experimental Run settings";
        /// <summary>
        /// Three separate "No." fields serve the variables, quantitative and qualitative tables,
        /// and the Sample Size header is likewise split in two.
        /// </summary>
        public static string colNoVarExpInfo = "No.";
        public static string colVariableVarExpInfo = "Variable";
        public static string colUnitsVarExpInfo = "Units";
        public static string colHighVarExpInfo = "High";
        public static string colLowVarExpInfo = "Low";
        public static string colPrecisionVarExpInfo = "Precision";
        public static string colNoRespExpInfo = "No.";
        public static string colRespNameRespExpInfo = "Response Name";
        public static string colNomRespExpInfo = "Nom";
        public static string colplusTOLRespExpInfo = "+TOL";
        public static string colminusTOLRespExpInfo = "-TOL";
        public static string colSampleSizeRespExpInfo = "Sample Size";
        public static string colNoAttrRespExpInfo = "No.";
        public static string colAttributeRespExpInfo = "Attribute";
        public static string colLeastRespExpInfo = "Least Desirable";
        public static string colMostRespExpInfo = "Most Desirable";
        public static string colSampleSizeAttrRespExpInfo = "Sample Size";
        //ExperimentInfo.Designer.cs
        public static string dataGridViewTextBoxColumn1 = "Runs";
        public static string dataGridViewTextBoxColumn2 = "Factor1";
        public static string dataGridViewTextBoxColumn3 = "Factor2";
        public static string dataGridViewTextBoxColumn4 = "Factor3";
        public static string dataGridViewTextBoxColumn5 = "Factor4";
        public static string dataGridViewTextBoxColumn6 = "Factor5";
        //ParetoChart.cs
        public static string tornadoChartTitle = "Tornado Chart For Response : ";
        public static string lblSelectResponsePareto = "Select Response";
        public static string tabPageParetoChart = "Tornado Chart";
        /// <summary>
        /// Ends in ": " like the tornado title, so a response name follows it; the plain caption
        /// "Process Sensitivity Graph" is in tabPageProcessSensitivity.
        /// </summary>
        public static string tabPageProcessChart = "Process Sensitivity Graph for Response : ";
        //ProcessSenstivity.cs
        public static string tabPageProcessSensitivity = "Process Sensitivity Graph";
        public static string lblSelectResponseProcess = "Select Response";
        public static string btnCalculate="Show Graph";
        //CompoProcessSensitivity.Designer.cs
        public static string tabPageCompositeProcessSensitivity = "Composite Process Sensitivity";
        //Dynamic ProcessWindow
        public static string tabPageDynamicProcessWindow = "Dynamic Process Window";
        public static string lblSelectResponseDynamicProcess = "Select Response";
        /// <summary>
        /// The double space between "Select" and the axis name is part of the stored text.
        /// </summary>
        public static string lblVariable1 = "Select  X-Axis";
        public static string lblVariable2 = "Select  Y-Axis";
        public static string lblXAxis = "X-Axis";
        public static string lblYAxis = "Y-Axis";
        /// <summary>
        /// The leading spaces and the dash runs are part of the stored value and appear wherever it
        /// is displayed.
        /// </summary>
        public static string lblNA = "  -----Click to Select----";
        public static string btnPlot = "Plot";
        public static string lblIncrement = "Contour Increment ";
        /// <summary>
        /// The three radio captions below name the levels Low, Medium and High offered under this
        /// heading.
        /// </summary>
        public static string gbHoldExtraFactorAt = "Hold extra factors at value";
        public static string rbtnLow = "Low";
        public static string rbtnMedium = "Medium";
        public static string rbtnHigh = "High";
        public static string lblShowPoints = "Show Label";
        public static string DynamicProcessChart_Title = "Dynamic Process Window";
        //Dymanic processwindow.cs
        public static string ColumnResponses = "Responses";
        public static string ColumnNominal = "Nom Value";
        public static string ColumnSpecifiedUSL = "Specified USL";
        public static string ColumnSpecifiedLSL = "Specified LSL";
        /// <summary>
        /// An enable caption and a disable caption, kept as a pair for the multi-response plot.
        /// </summary>
        public static string btnMultipleResponse = "Enable Multi-Response Plot";
        public static string btnDisableMultipleResponse = "Disable Multi-Response Plot";
        public static string grpBoxMultipleResponse = "Multi-Response Plot";
        /// <summary>
        /// Holds an empty string, unlike the other column captions in this group.
        /// </summary>
        public static string ColumnChkresponse="";
        public static string ColumnResponse="Response";
        public static string ColumnMultiRespNom="Nom";
        public static string ColumnUlimit = "USL";
        public static string ColumnLlimit = "LSL";
        public static string ColumnLineStyle="Line Style";
        public static string btnUpdate="Update";
        public static string grpBoxProcessWindow="Process Window";
        /// <summary>
        /// Six label texts pair a factor with its high and low value, numbered 1 and 2 for two
        /// factors.
        /// </summary>
        public static string label1="Factor1";
        public static string label2="High1";
        public static string label3="Low1";
        public static string label4="Factor2";
        public static string label5="High2";
        public static string label6="Low2";
        /// <summary>
        /// Ends right after "at" with no trailing space, so any value appended needs its own
        /// leading space.
        /// </summary>
        public static string lblNote="Note: Contours plotted at";
        public static string lblLow1="";
		public static string lblLow2="";
        public static string lblLow3="";
        /// <summary>
        /// Short Least and Most words, separate from the Least Value and Most Value column headers
        /// in the reports group.
        /// </summary>
        public static string least = "Least";
        public static string most = "Most";
        /// <summary>
        /// Five line-style names, listed from solid to dash-dot-dot.
        /// </summary>
        public static string Solid = "Solid";
        public static string Dash = "Dash";
        public static string Dot = "Dot";
        public static string DashDot = "DashDot";
        public static string DashDotDot = "DashDotDot";
        public static string tabPagePredictionEquation="Numerical Prediction Eq";
        public static string ColumnVar1 = "Variable1";
        public static string ColumnVar2 = "Variable2";
        public static string ColumnVar3 = "Variable3";
        public static string ColumnVar4 = "Variable4";
        public static string ColumnVar5 = "Variable5";
        /// <summary>
        /// ColumnNom here reads "NOM" while ColumnMultiRespNom above reads "Nom", so each grid's
        /// header is set independently.
        /// </summary>
        public static string ColumnResponseName="Response Name";
        public static string ColumnMoreTOL = "+TOL";
        public static string ColumnNom = "NOM";
        public static string ColumnLessTOL = "-TOL";
        public static string ColumnPredictedvalue = "Predicted Value";

        //Visual Prediction.cs
        public static string tabPageVisualPrediction = "Visual Prediction";
        public static string lblSimulatedProcess = "Simulated Process";
        public static string lblGoldSpot = "Process Gold Spot";
        public static string lblPrediction = "Predicted process that will bring the following dimensions closest to Nominal";
        /// <summary>
        /// Written as a complete instruction with a "Note : " prefix, spaced differently from
        /// lblNote's "Note:" above.
        /// </summary>
        public static string lblVisualPredictionNote = "Note : Place the Mouse Pointer on Black and Red Spot to View Marking Points.";
        public static string btn_view = "View";
        public static string btn_display = "Display";

        //Reports
        public static string tabPageReports = "Reports";
        public static string btnreportPreviewClose="Close";
        public static string tabPageReportGraph="Graphs";
        public static string tabPageData = "Data";
        /// <summary>
        /// The two report group-box titles are empty strings, while respDtls holds "Response
        /// Details".
        /// </summary>
        public static string gbReportFactorDtls = "";
        public static string Columnfactorname = "Factor Name";
        public static string Columnunitvalue = "Unit Value";
        public static string Columnfactorhi = "High";
        public static string Columnfactorlo = "Low";
        public static string Columnease = "Ease";
        public static string Columnprecisionvalue = "Precision";
        public static string gbReportResponseDtls = "";
        public static string Columnqualquantresponsename="Response Name";
        /// <summary>
        /// Least Value and Most Value here differ from the Least Desirable and Most Desirable texts
        /// of the experiment info grid above.
        /// </summary>
        public static string ColumnLeast="Least Value";
        public static string ColumnMost="Most Value";
        public static string Columnsamplesize="Sample Size";
        public static string ColumnConstantResponseName = "Response Name";
        public static string ColumnConstant = "Constant Value";
        public static string column = "Column";
        public static string run = "Run";
        public static string respDtls = "Response Details";
        public static string runs = "Runs";
        public static string constant="Constant";
        public static string copy="Copy";
        public static string saveAs = "Save As";
        /// <summary>
        /// Both end in ": " so a coordinate can be appended, e.g. XPos + 12.5 gives "X Pos : 12.5".
        /// </summary>
        public static string XPos = "X Pos : ";
        public static string YPos = "Y Pos : ";
        /// <summary>
        /// Three report check-box captions, one for each graph type, followed by the preview and
        /// Excel export button texts.
        /// </summary>
        public static string chkReportDynamicProcessGraph = "Dynamic Process Graph";
        public static string chkvisualPrediction = "Visual Prediction Graph";
        public static string chkReportProcessSensitivityGraph = "Process Sensitivity Graph";
        public static string btnReportPreview = "Preview";
        public static string btnReportExcel = "Export To Excel";
    }
}
