/*
 * Defines the title and the set and cancel button texts for changing a header.
 */
namespace Namespace_frmProcessWindowHeaderText
{
    class Constants
    {
        public static string Form_Text = "Change Header Text";
        public static string btnSet = "Set";
        public static string btnCancel = "Cancel";
    }
}
