/*
 * Collects the captions for a screen with two groups, one for templates and one for checked-in
 * documents, each with its own button texts, plus the date, file name and description column
 * headers.
 */
namespace Namespace_RelatedDocuments
{
    class Constants
    {
        public Constants()
        {
        }
		//For SelectForm.cs
		public static string gbStandardTemplates = "Templates";
        public static string btnSaveTemplate = "Save";
        public static string btnCheckinTemplate = "Check-in Templates";
        public static string btnDeleteTemplate = "Delete Template";
        public static string btnCreateNewDocTemplate = "Create New Documents";

        public static string gbDocuments = "Checked-in Documents";
       
        /// <summary>
        /// Both groups have a "Save" caption in separate fields, so either button's text can change
        /// alone.
        /// </summary>
        public static string btnSaveDoc = "Save";
        public static string btnView = "View";
        public static string btnDelete = "Delete Document";
        public static string btnAddNew = "Add New";
        public static string btnEdit = "Edit File Description";

        public static string colDate = "Date";
        public static string colFileName = "File Name";
        public static string colFileDescription = "File Description";
    }
}
