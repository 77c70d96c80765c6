/*
 * Holds the title, group, button and column captions for a screen whose columns name mold, machine
 * and material custom fields and an operator, plus six operator phrases.
 */
namespace Namespace_frmConditionalFormating
{
    class Constants
    {
        public Constants()
        {
        }
        /// <summary>
        /// Set the text of the form 
        /// </summary>
        public static string Form_Text = "Mold-Machine Compatibility";
        public static string gbMaterial = "Material";
        public static string btnAddCondition = "Add Condition";
        public static string btnDeleteCondition = "Delete Condition";
        public static string gbMachine = "Machine";
        public static string colMoldCustomField = "Mold Custom Field";
        public static string colOperator = "Operator";
        public static string colMachineCustomField = "Machine Custom Field";
        public static string colMaterialCustomField = "Material Custom Field";
        public static string btnClose = "Close";
        public static string btnSave = "Save";
        /// <summary>
        /// Six comparison phrases, from equality through greater than or equal, each in its own
        /// field so any one wording can change on its own.
        /// </summary>
        public static string EQ = "equal";
        public static string Not_EQ = "not equal to";
        public static string LT = "less than";
        public static string GT = "greater than";
        public static string LT_EQ = "less than equal";
        public static string GT_EQ = "greater than equal";
    }
}
