/*
 * Copies rows table by table from the database reached through conn into the database reached
 * through con, with one public method per table. Each method opens conn if it is closed and runs a
 * SELECT * into the shared readDtls field. It then opens con if needed and builds and runs one
 * parameterised INSERT per source row, reading each column by name. Afterwards con and the reader
 * are closed but conn stays open, so a later method finds it open and reuses it. Nothing here
 * fixes an order between the methods; callers choose which tables are copied and in what sequence.
 */
using System;

using ADODB;
using ADOX;
using System.Data.OleDb;

namespace AccessModule_Nautilus
{
	public partial class NautilusDB
	{
		/// <summary>
		/// Copies the five attachment columns of every source row. No key column is in the insert
		/// list, so the destination's own key handling decides each new row's identity. Nothing
		/// here checks what con already holds, so a second run sends every row again.
		/// </summary>
		public void TransferIn_MoldInspectionChecklist()
		{
			// conn is opened only when fully Closed and is not closed at the end, so later methods
			// reuse this open connection.
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblMoldInspectionChecklist", conn);
			// readDtls is a class field shared by every method in this file, so this replaces
			// whatever reader an earlier call left there.
			readDtls = myCmd1.ExecuteReader();
			// con is opened only after the reader exists, so if the SELECT throws, con is never
			// touched.
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			// An empty source table skips the loop entirely, so con is simply opened and closed
			// again with no inserts.
			while (readDtls.Read())
			{
				// A fresh command is built per row, so parameters never carry over between rows.
				// OLE DB binds these placeholders by position, not by name, so the Add calls below
				// must stay in the same order as the VALUES list.
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblMoldInspectionChecklist(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
					"VALUES(@fldMoldID,@fldDate,@fldFileName," +
					"@fldDescription,@fldType)", con);
				// The reader's indexer returns DBNull.Value for a null column, and that is passed
				// straight through, so nulls in the source stay null in the destination.
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				// fldDate is the only column sent typed as Date; the descriptive columns go as
				// VarChar and the mold id as Integer.
				myCmd2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
				myCmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
				myCmd2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
				myCmd2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
				// Each insert runs on its own with no transaction set on the command, so a failure
				// midway leaves the rows already inserted in place.
				myCmd2.ExecuteNonQuery();
			}
			// If any insert throws, neither Close here runs, so con and readDtls stay open; the
			// next method then finds con open and skips its Open.
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Same row-by-row copy as TransferIn_MoldInspectionChecklist, applied to the
		/// other-attachments checklist table with the identical five columns.
		/// </summary>
		public void TransferIn_OtherRelatedAttachmentsChecklist()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblOtherRelatedAttachmentsChecklist", conn);
			// Reuses the shared readDtls field, so this method must not run while another method's
			// loop is still reading from it.
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblOtherRelatedAttachmentsChecklist(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
					"VALUES(@fldMoldID,@fldDate,@fldFileName," +
					"@fldDescription,@fldType)", con);
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				myCmd2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
				myCmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
				myCmd2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
				myCmd2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Same five-column attachment copy, for the process sheet qualification documents table.
		/// </summary>
		public void TransferIn_ProcessSheetQualDoc()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblProcessSheetQualDoc", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblProcessSheetQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
					"VALUES(@fldMoldID,@fldDate,@fldFileName," +
					"@fldDescription,@fldType)", con);	
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				myCmd2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
				myCmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
				myCmd2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
				myCmd2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Same five-column attachment copy, for the tblIQOQPQQualDoc table.
		/// </summary>
		public void TransferIn_IQOQPQQualDoc()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblIQOQPQQualDoc", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblIQOQPQQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
					"VALUES(@fldMoldID,@fldDate,@fldFileName," +
					"@fldDescription,@fldType)", con);
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				myCmd2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
				myCmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
				myCmd2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
				myCmd2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Same five-column attachment copy, for the tblPPAPQualDoc table.
		/// </summary>
		public void TransferIn_PPAPQualDoc()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblPPAPQualDoc", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblPPAPQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
					"VALUES(@fldMoldID,@fldDate,@fldFileName," +
					"@fldDescription,@fldType)", con);
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				myCmd2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
				myCmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
				myCmd2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
				myCmd2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Same five-column attachment copy, for the tblORAQualDoc table.
		/// </summary>
		public void TransferIn_ORAQualDoc()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblORAQualDoc", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblORAQualDoc(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
					"VALUES(@fldMoldID,@fldDate,@fldFileName," +
					"@fldDescription,@fldType)", con);
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				myCmd2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
				myCmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
				myCmd2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
				myCmd2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Copies quality sessions with their fldQualityID value included, unlike the attachment
		/// tables. Carrying the same number across means rows copied by the other methods that also
		/// carry fldQualityID still match a session with that number.
		/// </summary>
		public void TransferIn_QualityIndex()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblQualityIndex", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				// The fourth placeholder is named @date rather than after its column. Because
				// binding is by position, it still receives the value added fourth, which is
				// fld_Session_Date.
				OleDbCommand myCmd2 = new OleDbCommand("Insert into tblQualityIndex(fldQualityID,fldMoldID,fldSessionName,fld_Session_Date,fld_Modified_Date) values(@fldQualityID,@fldMoldID,@fldSessionName,@date,@fld_Modified_Date)", con);
				myCmd2.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				myCmd2.Parameters.Add("@fldSessionName", OleDbType.VarChar).Value = readDtls["fldSessionName"];
				// Both date columns are declared VarChar here rather than Date as in the
				// attachment tables, so the destination receives them typed as text.
				myCmd2.Parameters.Add("@date", OleDbType.VarChar).Value = readDtls["fld_Session_Date"];
				myCmd2.Parameters.Add("@fld_Modified_Date", OleDbType.VarChar).Value = readDtls["fld_Modified_Date"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Copies a grid of measurements, one cell per source row. Each cell is placed by
		/// fldQualityID, row number and column number, with its value sent as a Double.
		/// </summary>
		public void TransferIn_FullDimensionalVerification()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblFullDimensionalVerification", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("Insert into tblFullDimensionalVerification(fldQualityID,fldRowNumber,fldColumnNumber,fldFullDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldFullDimData)", con);
				myCmd2.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
				myCmd2.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = readDtls["fldRowNumber"];
				myCmd2.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = readDtls["fldColumnNumber"];
				// A value that cannot be converted to double makes this row's insert throw, which
				// ends the method with the earlier rows already copied.
				myCmd2.Parameters.Add("@fldFullDimData", OleDbType.Double).Value = readDtls["fldFullDimData"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Copies attribute names per quality session. Only two columns are inserted, so any other
		/// columns the SELECT * returns are read but dropped.
		/// </summary>
		public void TransferIn_AttributeInfo()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblAttributeInfo", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("Insert into tblAttributeInfo(fldQualityID,fldAttrName) values(@fldQualityID,@fldAttrName)", con);
				myCmd2.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
				myCmd2.Parameters.Add("@fldAttrName", OleDbType.VarChar).Value = readDtls["fldAttrName"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Copies attribute grid cells like TransferIn_FullDimensionalVerification, except that the
		/// cell value is sent as VarChar text rather than Double.
		/// </summary>
		public void TransferIn_AttributeData()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblAttributeData", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("Insert into tblAttributeData(fldQualityID,fldRowNumber,fldColumnNumber,fldAttributeData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldAttributeData)", con);
				myCmd2.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
				myCmd2.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = readDtls["fldRowNumber"];
				myCmd2.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = readDtls["fldColumnNumber"];
				myCmd2.Parameters.Add("@fldAttributeData", OleDbType.VarChar).Value = readDtls["fldAttributeData"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Same five-column attachment copy, for the general quality document table.
		/// </summary>
		public void TransferIn_QualityDocument()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblQualityDocument", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblQualityDocument(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
					"VALUES(@fldMoldID,@fldDate,@fldFileName," +
					"@fldDescription,@fldType)", con);
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				myCmd2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
				myCmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
				myCmd2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
				myCmd2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}

		//Data Evaluation
		public void TransferIn_Data()
		{
			// Copies dimension definitions per quality session. Nominal and both tolerances go as
			// Double, fldStatisticalAnalysis as Boolean, fldDimID and fldPostMoldShrinkage as
			// text.
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblData", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("Insert into tblData(fldQualityID,fldDimID,fldNominal,fldUpperTOL,fldLowerTOL,fldStatisticalAnalysis,fldPostMoldShrinkage) values(@fldQualityID,@fldDimID,@fldNominal,@fldUpperTOL,@fldLowerTOL,@fldStatisticalAnalysis,@fldPostMoldShrinkage)", con);
				myCmd2.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
				myCmd2.Parameters.Add("@fldDimID", OleDbType.VarChar).Value = readDtls["fldDimID"];
				myCmd2.Parameters.Add("@fldNominal", OleDbType.Double).Value = readDtls["fldNominal"];
				myCmd2.Parameters.Add("@fldUpperTOL", OleDbType.Double).Value = readDtls["fldUpperTOL"];
				myCmd2.Parameters.Add("@fldLowerTOL", OleDbType.Double).Value = readDtls["fldLowerTOL"];
				// Sent typed as Boolean; a null in the source still arrives as DBNull and is
				// inserted as null.
				myCmd2.Parameters.Add("@fldStatisticalAnalysis", OleDbType.Boolean).Value = readDtls["fldStatisticalAnalysis"];
				myCmd2.Parameters.Add("@fldPostMoldShrinkage", OleDbType.VarChar).Value = readDtls["fldPostMoldShrinkage"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Copies statistical analysis grid cells placed by quality session, row and column, with
		/// each value sent as a Double.
		/// </summary>
		public void TransferIn_StatisticalAnalysis()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblStatisticalAnalysis", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("Insert into tblStatisticalAnalysis(fldQualityID,fldRowNumber,fldColumnNumber,fldStatAnalysisData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldStatAnalysisData)", con);
				myCmd2.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
				myCmd2.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = readDtls["fldRowNumber"];
				myCmd2.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = readDtls["fldColumnNumber"];
				myCmd2.Parameters.Add("@fldStatAnalysisData", OleDbType.Double).Value = readDtls["fldStatAnalysisData"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Copies grid cells like the other grid tables, but chooses the parameter type for
		/// fldDimData per row from the value's text form.
		/// </summary>
		public void TransferIn_PostMoldShrinkage()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblPostMoldShrinkage", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("Insert into tblPostMoldShrinkage(fldQualityID,fldRowNumber,fldColumnNumber,fldDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldDimData)", con);
				myCmd2.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
				myCmd2.Parameters.Add("@fldRowNumber", OleDbType.Integer).Value = readDtls["fldRowNumber"];
				myCmd2.Parameters.Add("@fldColumnNumber", OleDbType.Integer).Value = readDtls["fldColumnNumber"];
				// ToString on DBNull.Value yields an empty string, so a null cell and an
				// empty-text cell both take the first branch below.
				string readDtlsStr = readDtls["fldDimData"].ToString();

				if (string.IsNullOrEmpty(readDtlsStr))
				{
					// The parameter is typed Double here only to carry DBNull.Value, so the
					// destination cell becomes null whether the source was null or empty text.
					myCmd2.Parameters.Add("@fldDimData", OleDbType.Double).Value = System.DBNull.Value;
				}
				else
				{
					// Any non-empty value goes over as its text form. For example, a stored number
					// 0.25 is sent as the string "0.25" under a culture that uses a period as
					// decimal separator.
					myCmd2.Parameters.Add("@fldDimData", OleDbType.VarChar).Value = readDtlsStr;
				}
				// Both branches add @fldDimData fourth, so positional binding keeps it matched to
				// the fourth placeholder.
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Copies the three sample-size counts for each quality session, all sent as Integer
		/// alongside the session's fldQualityID.
		/// </summary>
		public void TransferIn_SampleSizes()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblSampleSizes", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				// The first placeholder is @fldDataId while the parameter added first is named
				// @fldQualityID. OLE DB binds by position, so the fldQualityID value fills it.
				OleDbCommand myCmd2 = new OleDbCommand("Insert into tblSampleSizes(fldQualityID,fldSampleSizeFullDimVeri,fldSampleSizeStatAnalysis,fldSampleSizeAttribute) values(@fldDataId,@fldSampleSizeFullDimVeri,@fldSampleSizeStatAnalysis,@fldSampleSizeAttribute)", con);
				myCmd2.Parameters.Add("@fldQualityID", OleDbType.Integer).Value = readDtls["fldQualityID"];
				myCmd2.Parameters.Add("@fldSampleSizeFullDimVeri", OleDbType.Integer).Value = readDtls["fldSampleSizeFullDimVeri"];
				myCmd2.Parameters.Add("@fldSampleSizeStatAnalysis", OleDbType.Integer).Value = readDtls["fldSampleSizeStatAnalysis"];
				myCmd2.Parameters.Add("@fldSampleSizeAttribute", OleDbType.Integer).Value = readDtls["fldSampleSizeAttribute"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}

		//Mold Flow Analysis
		public void TransferIn_AuxillaryDiagramData()
		{
			// Copies diagram data per mold, carrying fldMoldIDPK and fldTableIDPK over unchanged
			// so the copied rows keep the same mold and table numbers. fldFlowChartData travels as
			// text.
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblAuxillaryDiagramData", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblAuxillaryDiagramData(fldMoldIDPK,fldPlateCnt,fldFlowChartData,fldTableIDPK) " +
					"VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData,@fldTableIDPK)", con);
				myCmd2.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = readDtls["fldMoldIDPK"];
				myCmd2.Parameters.Add("@fldPlateCnt", OleDbType.Integer).Value = readDtls["fldPlateCnt"];
				myCmd2.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = readDtls["fldFlowChartData"];
				myCmd2.Parameters.Add("@fldTableIDPK", OleDbType.Integer).Value = readDtls["fldTableIDPK"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}
		/// <summary>
		/// Same flow as TransferIn_AuxillaryDiagramData but with three columns; no fldTableIDPK is
		/// read or inserted here.
		/// </summary>
		public void TransferIn_CavityLayout()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblCavityLayout", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblCavityLayout(fldMoldIDPK,fldPlateCnt,fldFlowChartData) " +
					"VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", con);
				myCmd2.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = readDtls["fldMoldIDPK"];
				myCmd2.Parameters.Add("@fldPlateCnt", OleDbType.Integer).Value = readDtls["fldPlateCnt"];
				myCmd2.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = readDtls["fldFlowChartData"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}

		/// <summary>
		/// Identical column set and flow to TransferIn_CavityLayout, applied to the water-line
		/// temperature map table.
		/// </summary>
		public void TransferIn_MoldTempMapWaterLine()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblMoldTempMapWaterLine", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblMoldTempMapWaterLine(fldMoldIDPK,fldPlateCnt,fldFlowChartData) " +
					"VALUES(@fldMoldIDPK,@fldPlateCnt,@fldFlowChartData)", con);
				myCmd2.Parameters.Add("@fldMoldIDPK", OleDbType.Integer).Value = readDtls["fldMoldIDPK"];
				myCmd2.Parameters.Add("@fldPlateCnt", OleDbType.Integer).Value = readDtls["fldPlateCnt"];
				myCmd2.Parameters.Add("@fldFlowChartData", OleDbType.VarChar).Value = readDtls["fldFlowChartData"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}

		//Sub Tabs in Setup
		public void TransferIn_MoldSetupOperatorIQ()
		{
			// Same five-column attachment copy as the checklist methods above, for the mold setup
			// operator IQ table.
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblMoldSetupOperatorIQ", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblMoldSetupOperatorIQ(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
					"VALUES(@fldMoldID,@fldDate,@fldFileName," +
					"@fldDescription,@fldType)", con);
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				myCmd2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
				myCmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
				myCmd2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
				myCmd2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
				myCmd2.ExecuteNonQuery();
			}
			con.Close();
			readDtls.Close();
		}

		/// <summary>
		/// Same five-column copy as TransferIn_OtherRelatedAttachmentsChecklist, but reading and
		/// writing the IQ table of the same shape.
		/// </summary>
		public void TransferIn_OtherRelatedAttachmentsIQ()
		{
			if (conn.State == System.Data.ConnectionState.Closed)
				conn.Open();
			OleDbCommand myCmd1 = new OleDbCommand("Select * from tblOtherRelatedAttachmentsIQ", conn);
			readDtls = myCmd1.ExecuteReader();
			if (con.State == System.Data.ConnectionState.Closed)
				con.Open();
			while (readDtls.Read())
			{
				OleDbCommand myCmd2 = new OleDbCommand("INSERT INTO tblOtherRelatedAttachmentsIQ(fldMoldID,fldDate,fldFileName,fldDescription,fldType) " +
					"VALUES(@fldMoldID,@fldDate,@fldFileName," +
					"@fldDescription,@fldType)", con);
				myCmd2.Parameters.Add("@fldMoldID", OleDbType.Integer).Value = readDtls["fldMoldID"];
				myCmd2.Parameters.Add("@fldDate", OleDbType.Date).Value = readDtls["fldDate"];
				myCmd2.Parameters.Add("@fldFileName", OleDbType.VarChar).Value = readDtls["fldFileName"];
				myCmd2.Parameters.Add("@fldDescription", OleDbType.VarChar).Value = readDtls["fldDescription"];
				myCmd2.Parameters.Add("@fldType", OleDbType.VarChar).Value = readDtls["fldType"];
				myCmd2.ExecuteNonQuery();
			}
			// As in every method here, con is closed before readDtls while conn is left open for
			// the next call.
			con.Close();
			readDtls.Close();
		}
	}
}
