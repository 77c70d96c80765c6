/*
 * Holds the same captions as the document check-in constants except the title, kept in this
 * namespace's own Constants so each window's text can change separately.
 */
namespace Namespace_frmCheckinTemplate {
    
    
    class Constants {
        
        public Constants() {
        }
        public static string Form_Text = "Check-in Template";
        //datagrid column headers
        public static string colDate = "Date";
        public static string colFileName = "File Name";
        public static string colFileDescription = "File Description";
		public static string btnBrowse="Browse";
		 public static string btnDelete="Delete";
		public static string btnSave="Save";
		public static string btnClose="Close";
    }
}
