/*
 * Holds the captions for a selection dialog: select-all, OK and cancel, plus one check box each
 * for the hook-up diagram, cavity layout and mold temperature maps.
 */
namespace Namespace_frmWaterLineExport
{
    class Constants
    {
        public static string Form_Text = "Select";
        public static string chkSelectAll = "Select All";
        public static string btnOk = "Ok";
        public static string btnCancel = "Cancel";
        public static string chkAuxillaryHookUp = "Auxillaries Hook Up Diagram";
        public static string chkCavityLayout = "Cavity Layout";
        public static string chkMoldTemperatureMaps = "Mold Temperature Maps";
    }
}
