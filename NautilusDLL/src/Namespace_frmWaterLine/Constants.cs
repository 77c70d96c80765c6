/*
 * Defines the captions for the equipment setup form. They cover the mold and part labels, the
 * waterline tabs for sides A and B, center plates and plates X and Y, and the waterline grid
 * columns and unit labels. They also cover the tabs for hook-up diagrams, cavity layout,
 * temperature maps and setup instructions, the drawing tool tips, and the template and document
 * controls. Tab captions are padded with trailing spaces of differing length. Some fields hold
 * identical text, such as tpSideA and tpSideA_Cavity, or btnClose and btnClose_MoldTempMaps, so
 * each can be changed without touching the other.
 */
namespace Namespace_frmWaterLine
{
    class Constants
    {
        /// <summary>
        /// Check box text for duplicating a mold box.
        /// </summary>
        public static string chkDuplicate = "Duplicate Mold Box";
        public static string btnExport = "Export";
        public static string Form_Text = "Equipment Setup";
        public static string btnSave = "Save";
        public static string btnLoad = "Load";
        public static string btnTable = "Table";
        public static string lblSelectMoldNumber = "Mold Number :";
        public static string lblSelectPartNumber = "Part Number :";
        public static string lblSelectPartDesc = "Part Desc :";
        public static string lblUserName = "User Name :";
        public static string tpSideA = "Side A              ";
        public static string tpSideB = "Side B              ";
        public static string tpCenterPlates = "Center Plates            ";
        public static string tpPlateX = "Plate X                ";
        public static string tpPlateY = "Plate Y                ";
        /// <summary>
        /// Waterline grid columns: line number, coolant, temperatures in and out, flow rate and
        /// differential pressure.
        /// </summary>
        public static string colLineNumber = "Line number";
        public static string colCoolant = "Coolant";
        public static string colTempIn = "Temp In";
        public static string colTempOut = "Temp Out";
        public static string colFlowRate = "Flow Rate";
        public static string colDiffPressure = "Diff Pressure";
        /// <summary>
        /// The trailing dots are part of the text. The differential pressure label has none.
        /// </summary>
        public static string lblUnitTemp = "Unit of Temperature.......";
        public static string lblUnitFlow = "Unit of Flow.......";
        public static string lblUnitDifferential = "Unit of Differential Pressure";
        public static string tpAuxillariesHookUpDiagram = "Auxillaries Hook Up Diagram     ";
        public static string tpCavityLayout = "Cavity Layout";
        public static string tpMoldTempMaps = "Mold Temperature Maps    ";
        public static string tpMoldSetupIns = "Mold Setup Operator Instructions";
        public static string tpOtherRelatedAttach = "Other Related Attachments         ";
        /// <summary>
        /// Six captions: side A, side B and center plate, each before and during molding. They are
        /// kept after tpMoldTempMaps.
        /// </summary>
        public static string tpSideABeforeMolding = "Side A Before Molding";
        public static string tpSideBBeforeMolding = "Side B Before Molding";
        public static string tpCenterPlateBeforeMolding = "Center Plate Before Molding";
        public static string tpSideADuringMolding = "Side A During Molding";
        public static string tpSideBDuringMolding = "Side B During Molding";
        public static string tpCenterPlateDuringMolding = "Center Plate During Molding";
        public static string tpSideA_Cavity = "Side A              ";
        public static string tpSideB_Cavity = "Side B              ";
        public static string btnClose = "Close";
        public static string btnClose_MoldTempMaps = "Close";
        
        /// <summary>
        /// Tool tip texts: a selection pointer, connection types for water, slides, vacuum, air,
        /// electrical and hydraulic lines, plus text, save and delete.
        /// </summary>
        public static string toolTip_SelectionPointer = "Selection Pointer";
        public static string toolTip_WaterIn = "Water In";
        public static string toolTip_WaterOut = "Water Out";
        public static string toolTip_Slides = "Slides";
        public static string toolTip_Vacuum = "Vacuum";
        public static string toolTip_Air = "Air";
        public static string toolTip_ElectricalConnector = "Electrical Connector";
        public static string toolTip_HydraulicIn = "Hydraulic In";
        public static string toolTip_HydraulicOut = "Hydraulic Out";
        public static string toolTip_Text = "Text";
        public static string toolTip_Save = "Save";
        public static string toolTip_Delete = "Delete";
        
        public static string lblGridDate = "Date";
        public static string lblGridFileName = "File Name";
        public static string lblGridFileDesc = "File Description";

        /// <summary>
        /// The PS document buttons carry the same texts as in the qualification documentation form,
        /// including two Edit File Description entries.
        /// </summary>
        public static string btnCreateNewDocTemplatePS = "Create New Documents from Template";
        public static string btnCheckinTemplatePS = "Check-in Templates";
        public static string btnEditPS = "Edit File Description";
        public static string btnDeleteTemplatePS = "Delete Template";
        public static string btnAddNewPS = "Add New";
        public static string btnViewPS = "View";
        public static string btnEditFileDescDocPS = "Edit File Description";
        public static string btnDeletePS = "Delete Document";

        public static string gbStandardTemplates = "Templates";
        public static string gbDocuments = "Checked-in Documents";

    }
}
