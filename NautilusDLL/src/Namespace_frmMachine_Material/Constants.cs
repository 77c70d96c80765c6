/*
 * Holds the captions for a window that lists materials with a select column and a select-all check
 * box, plus the word "Any".
 */
namespace Namespace_frmMachine_Material
{
    class Constants
    {
        public Constants()
        {
        }
        public static string Form_Text = "Machine-Material";
        public static string colSelect = "Select";
        public static string colMaterial = "Material";
        public static string btnSave = "Save";
        public static string btnClose = "Close";
        public static string Any = "Any";
        public static string chkAll = "Select/Deselect All";
        public static string lblSelectMaterial = "Select Materials that can run in this machine";
    }
}
