/*
 * Supplies the title, prompts, button captions and invalid-credentials message for a user name and
 * password login window.
 */
namespace Namespace_frmLoginScreen
{
	class Constants
	{
		public Constants()
		{
		}
		public static string Form_Text = "Login";
		public static string lblMsg = "Enter the User Name and Password to Log-in.";
		public static string lblUserlogin = "User Login";
		public static string lblPasswrd = "Password";
		public static string btnOk = "OK";
		public static string btnCancel = "Cancel";
		public static string msgInvalidLoginPassword="Invalid login or password";
	}
}
