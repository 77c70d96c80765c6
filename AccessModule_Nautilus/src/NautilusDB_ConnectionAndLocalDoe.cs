/*
 * Reads whole tables from a local Jet database over OLE DB and returns each one as an open data
 * reader. Every getter uses the same pattern: it opens the shared conn if it is closed, runs
 * SELECT * on one table, stores the reader in readDtls and returns it. All getters share one
 * connection and one reader field, so a caller should close each returned reader before calling
 * another getter.
 */
using System;


namespace AccessModule_Nautilus
{
	public partial class NautilusDB
	{
		static string UserID = "";
		static string Password = "";
		public static ADOX.Catalog cat = new ADOX.CatalogClass();
		/// <summary>
		/// Static initializers run in textual order, so iniPath is created before readPath() is
		/// called for DataSource and connStr.
		/// </summary>
		public static Ini.IniFile iniPath = new Ini.IniFile(System.AppDomain.CurrentDomain.BaseDirectory+"Nautilus.ini");
	        static string DataSource = readPath();
		/// <summary>
		/// readPath() is evaluated once, when the type is initialized, so the data source in this
		/// string is fixed for the process.
		/// </summary>
		public static string connStr ="Provider=Microsoft.Jet.Oledb.4.0;Data Source="+readPath() +";Jet OLEDB:Database Password='YOUR_DB_PASSWORD';";

		public static string constr ="";
		/// <summary>
		/// Each instance builds its connection from connStr as it stood at type initialization.
		/// </summary>
		private System.Data.OleDb.OleDbConnection con =new System.Data.OleDb.OleDbConnection(NautilusDB.connStr);
		private string SINGLE_QUOTE = "'";
		private string TWO_TILDE = "~~";
		

		public NautilusDB()
		{

		}

		public System.Data.OleDb.OleDbDataReader Get_Experiment_Headers_From_Local_DB()
		{
			// Only the Closed state triggers Open, so an already open connection is reused across
			// calls.
			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			System.Data.OleDb.OleDbCommand cmd =new System.Data.OleDb.OleDbCommand("SELECT * FROM tblExperimentHeader",conn);

			// The reader is kept in readDtls and also returned, so the next getter call overwrites
			// this field.
			readDtls = cmd.ExecuteReader();
			return readDtls;
		}

		public System.Data.OleDb.OleDbDataReader Get_Runs_From_Local_DB() {


			if(conn.State == System.Data.ConnectionState.Closed)
				conn.Open();

			System.Data.OleDb.OleDbCommand cmd =new System.Data.OleDb.OleDbCommand("SELECT * FROM tblDisplay",conn);

			readDtls = cmd.ExecuteReader();
			return readDtls;
		}  
		public System.Data.OleDb.OleDbDataReader Get_Factors_From_Local_DB()
		{
			System.Data.OleDb.OleDbCommand cmd =null;

			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			cmd=new System.Data.OleDb.OleDbCommand("SELECT * FROM tblFactors",conn);
			// Rows come back in whatever order the provider yields, because the query has no ORDER
			// BY.
			readDtls=cmd.ExecuteReader();
			return readDtls;
																	 
		}


		public System.Data.OleDb.OleDbDataReader Get_Quant_Response_From_Local_DB()
		{
			System.Data.OleDb.OleDbCommand cmd =null;

			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			cmd=new System.Data.OleDb.OleDbCommand("SELECT * FROM tblQuant_Responses",conn);
			readDtls=cmd.ExecuteReader();
			return readDtls;
																	 
		}


		public System.Data.OleDb.OleDbDataReader Get_Qual_Response_From_Local_DB()
		{
			System.Data.OleDb.OleDbCommand cmd =null;

			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			cmd=new System.Data.OleDb.OleDbCommand("SELECT * FROM tblQual_Responses",conn);
			readDtls=cmd.ExecuteReader();
			return readDtls;
																	 
		}

		public System.Data.OleDb.OleDbDataReader Get_Quant_Data_From_Local_DB()
		{
			System.Data.OleDb.OleDbCommand cmd =null;

			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			cmd=new System.Data.OleDb.OleDbCommand("SELECT * FROM tblQuantdata",conn);
			readDtls=cmd.ExecuteReader();
			return readDtls;
																	 
		}

		public System.Data.OleDb.OleDbDataReader Get_Qual_Data_From_Local_DB()
		{
			System.Data.OleDb.OleDbCommand cmd =null;

			if(conn.State == System.Data.ConnectionState.Closed)
			{
				conn.Open();
			}
			cmd=new System.Data.OleDb.OleDbCommand("SELECT * FROM tblQualdata",conn);
			readDtls=cmd.ExecuteReader();
			// The returned reader holds the connection busy until the caller closes it.
			return readDtls;
																	 
		}

	}
}
