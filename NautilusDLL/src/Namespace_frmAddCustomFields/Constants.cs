/*
 * Defines the captions for the custom-fields form: its title, group boxes for mold, material and
 * machine fields, the field labels and buttons, and the texts of the delete prompt.
 */
using System.Collections.Generic;

namespace Namespace_frmAddCustomFields
{
    class Constants
    {
        public static string frmAddCustomFields = "Add Custom Fields";

        public static string gbMoldCustomFields = "Mold Custom Fields";
        public static string gbMaterialCustomFields = "Material Custom Fields";
        public static string gbMachineCustomFields = "Machine Custom Fields";

        public static string lblFieldName = "Field Name";
        public static string btnAddToList = "Add To List";
        public static string lblAvailableCategories = "Available Categories";
        public static string colName = "Name";

        public static string btnDelete = "Delete";
        public static string btnEdit = "Edit";
        public static string btnClose = "Close";

        /// <summary>
        /// Lacks a trailing space and a question mark, so joined text needs its own separator.
        /// </summary>
        public static string msgDelete = "Are you sure you want to delete";
        /// <summary>
        /// Starts without a leading space. It and lblMoldCompatability1 read as one refusal message
        /// only when joined with a field name and spacing.
        /// </summary>
        public static string lblMoldCompatability = "cannot be deleated.";
        public static string lblMoldCompatability1 = "Since Mold-Machine Compatibility rule already exists.";
    }
}
