/*
 * Defines the title, button and label texts for editing a custom field.
 */
namespace Namespace_frmEditCustomField
{
    class Constants
    {
        public static string frmEditCustomField = "Edit Custom Fields";

        public static string btnCancel = "Cancel";
        public static string btnUpdate = "Update";
        public static string lblCustomField = "Custom Field";
    }
}
