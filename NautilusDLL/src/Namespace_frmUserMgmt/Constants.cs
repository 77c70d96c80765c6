/*
 * Holds the labels, column header, button captions and validation and confirmation messages for a
 * user management window with new, edit and delete actions.
 */
namespace Namespace_frmUserMgmt {
    
    
    class Constants {
        public Constants() {
        }
				
		public static string Form_Text="User Management";
		public static string lblUserEdit= "Edit User Information ";
		public static string lblExistingUser="Existing Users";
		public static string lblUserName="User Name";
		public static string lblUserLogin="User Login";
		public static string lblPassword="Password";
		public static string lblConfirmPassword="Confirm Password ";
		public static string lblPrivilege="Privilege";
		public static string  btnSave="Save";
		public static string btnClear="Clear";
		public static string UsrNameColumn="User Name";
		public static string btnNew="New";
		public static string btnEdit="Edit";
		public static string btnDelete="Delete";
		public static string btnClose="Close";
		public static string msgUserDelete = "Select a user to delete";
		/// <summary>
		/// Has no subject or ending punctuation, so a caller appends the user name and a question
		/// mark, e.g. msgDeleteConfirmation + " user1?".
		/// </summary>
		public static string msgDeleteConfirmation = "Are you sure you want to delete";
        public static string msgUserEdit = "Select the user to edit";
        /// <summary>
        /// Four validation messages, one each for an empty name, an empty login, a duplicate login
        /// and mismatched passwords.
        /// </summary>
        public static string msgusernameEmpty = "User name cannot be empty";
        public static string msguserloginEmpty = "User login cannot be empty";
        public static string msguserloginExist = "User Login already exists";
        public static string msgpasswordError = "Passwords do not match. Please enter again";

    }
}
