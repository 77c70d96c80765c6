using System;
using System.IO;
using System.Windows.Forms;

namespace ReplaceEXE
{
	/// <summary>
	/// Starts the update utility. With five arguments (install folder, datasource, catalog, user id,
	/// password) it updates a SQL Server install through Form2_SQL; otherwise an Access install
	/// through frm2Of2 (install folder, then the .mdb path). When the form is shown it upgrades the
	/// database, then copies the Update folder beside this exe into the install folder.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			string installPath = args.Length > 0 ? args[0] : "";
			if (args.Length >= 5)
			{
				Form2_SQL frm = new Form2_SQL("Nautilus", installPath, args[1], args[2], args[3], args[4]);
				frm.Shown += delegate { frm.Update_Nautilus_DataBase(); frm.Replace_Files(); };
				Application.Run(frm);
			}
			else
			{
				string mdbPath = args.Length > 1 ? args[1] : "";
				frm2Of2 frm = new frm2Of2("Nautilus", installPath);
				frm.Shown += delegate { frm.Update_Nautilus_DataBase(mdbPath); frm.btnReplace_Click(null, null); };
				Application.Run(frm);
			}
		}
	}
}
