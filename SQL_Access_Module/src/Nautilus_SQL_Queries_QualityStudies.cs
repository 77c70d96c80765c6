/*
 * Reads and writes quality-study and equipment-qualification records in SQL Server through the
 * shared connection con, which every method opens when it is closed and none of them closes.
 * Quality-study rows are keyed by fldQualityID, and most of them also carry a row and column
 * number that place a value in a grid; equipment-qualification rows are keyed by fldEquipmentQual.
 * The methods work in three styles: some run their statement at once, some return an open
 * SqlDataReader (most of these are also stored in the shared readDtls field), and the
 * equipment-qualification writers return an SqlCommand that has not been run, so the caller
 * executes it. Insert methods take the id as an argument instead of generating it, and the max-id
 * helpers return 0 when a table is empty.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace SQL_Access_Module
{   public partial class Nautilus_SQL_Queries
    {
        /// <summary>
        /// Stores one numeric cell of a full dimensional verification grid, addressed by quality
        /// id, row and column. Each call inserts a new row and this method does not look for an
        /// existing cell, so rewriting a study's grid without calling deleteFullDimVeri first
        /// leaves duplicate cells.
        /// </summary>
        public void insertFullDimVerification(int qualityId,int rowNo, int colNo , double data)
        {   if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand queryFullDimVerification = new SqlCommand("Insert into tblFullDimensionalVerification(fldQualityID,fldRowNumber,fldColumnNumber,fldFullDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldFullDimData)", con);
            queryFullDimVerification.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            queryFullDimVerification.Parameters.Add("@fldRowNumber", SqlDbType.Int).Value = rowNo;
            queryFullDimVerification.Parameters.Add("@fldColumnNumber", SqlDbType.Int).Value = colNo;
            // SqlDbType.Real is a 4-byte float, so the double is narrowed to about seven
            // significant digits: 12.3456789 is stored as roughly 12.34568.
            queryFullDimVerification.Parameters.Add("@fldFullDimData", SqlDbType.Real).Value = data;
            queryFullDimVerification.ExecuteNonQuery();
        }

        /// <summary>
        /// Uses the same cell layout as insertFullDimVerification but writes to
        /// tblStatisticalAnalysis, again as Real with the same loss of precision;
        /// deleteStatAnalysis clears these cells for one quality id.
        /// </summary>
        public void insertStatAnalysis(int qualityId, int rowNo, int colNo, double data)
        {   if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand queryStatAnalysis = new SqlCommand("Insert into tblStatisticalAnalysis(fldQualityID,fldRowNumber,fldColumnNumber,fldStatAnalysisData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldStatAnalysisData)", con);
            queryStatAnalysis.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            queryStatAnalysis.Parameters.Add("@fldRowNumber", SqlDbType.Int).Value = rowNo;
            queryStatAnalysis.Parameters.Add("@fldColumnNumber", SqlDbType.Int).Value = colNo;
            queryStatAnalysis.Parameters.Add("@fldStatAnalysisData", SqlDbType.Real).Value = data;     
            queryStatAnalysis.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds one attribute name for a quality id; the method does not check for duplicates, so
        /// calling it twice with the same name inserts two rows.
        /// </summary>
        public void insertAttributeInfo(int qualityId,string attrName)
        {   if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand queryAttrInfo = new SqlCommand("Insert into tblAttributeInfo(fldQualityID,fldAttrName) values(@fldQualityID,@fldAttrName)",con);
            queryAttrInfo.Parameters.Add("@fldQualityID",SqlDbType.Int).Value = qualityId;
            queryAttrInfo.Parameters.Add("@fldAttrName",SqlDbType.VarChar).Value = attrName;
            queryAttrInfo.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Attribute cells are stored as text, unlike the Real cells of the dimensional and
        /// statistical tables, so a grid value goes in as given without numeric narrowing;
        /// readAttributeData returns these rows.
        /// </summary>
        public void insertAttributeData(int qualityId,int rowNo, int colNo , string attrData)
        {   if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand queryAttrData = new SqlCommand("Insert into tblAttributeData(fldQualityID,fldRowNumber,fldColumnNumber,fldAttributeData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldAttributeData)", con);
            queryAttrData.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            queryAttrData.Parameters.Add("@fldRowNumber", SqlDbType.Int).Value = rowNo;
            queryAttrData.Parameters.Add("@fldColumnNumber", SqlDbType.Int).Value = colNo;
            queryAttrData.Parameters.Add("@fldAttributeData", SqlDbType.VarChar).Value = attrData;
            queryAttrData.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes the three sample sizes of a study as one row; readSampleSizes reads it back and
        /// deleteSampleSize removes it.
        /// </summary>
        public void insertSampleSize(int qualityId, int dimVeriSampleSize, int statAnalysisSampleSize, int attributeSampleSize)
        {   if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand querySampleSize = new SqlCommand("Insert into tblSampleSizes(fldQualityID,fldSampleSizeFullDimVeri,fldSampleSizeStatAnalysis,fldSampleSizeAttribute) values(@fldQualityID,@fldSampleSizeFullDimVeri,@fldSampleSizeStatAnalysis,@fldSampleSizeAttribute)", con);
            querySampleSize.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            querySampleSize.Parameters.Add("@fldSampleSizeFullDimVeri", SqlDbType.Int).Value = dimVeriSampleSize;
            querySampleSize.Parameters.Add("@fldSampleSizeStatAnalysis", SqlDbType.Int).Value = statAnalysisSampleSize;
            querySampleSize.Parameters.Add("@fldSampleSizeAttribute", SqlDbType.Int).Value = attributeSampleSize;
            querySampleSize.ExecuteNonQuery();
        }

        /// <summary>
        /// Shrinkage cells arrive as strings and may be null for an empty grid cell; the row and
        /// column numbers locate the cell, and getMaxRownumber later reads the highest row number.
        /// </summary>
        public void insertPostMoldShrinkageStudy(int qualityId, int rowNo, int colNo, string data)
        {   if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand queryPMShrinkStudy = new SqlCommand("Insert into tblPostMoldShrinkage(fldQualityID,fldRowNumber,fldColumnNumber,fldDimData) values(@fldQualityID,@fldRowNumber,@fldColumnNumber,@fldDimData)", con);
            queryPMShrinkStudy.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            queryPMShrinkStudy.Parameters.Add("@fldRowNumber", SqlDbType.Int).Value = rowNo;
            queryPMShrinkStudy.Parameters.Add("@fldColumnNumber", SqlDbType.Int).Value = colNo;
            // A parameter whose Value is a C# null is treated as not supplied and the insert
            // fails, so null is replaced by DBNull.Value to store SQL NULL; the Real type on that
            // branch has no effect for a NULL. Non-null text is sent as VarChar, and any
            // conversion to the column's type is done by SQL Server.
            if (data == null)
               queryPMShrinkStudy.Parameters.Add("@fldDimData", SqlDbType.Real).Value = DBNull.Value;
            else		
               queryPMShrinkStudy.Parameters.Add("@fldDimData", SqlDbType.VarChar).Value = data; 
            queryPMShrinkStudy.ExecuteNonQuery();
        }
 
        /// <summary>
        /// Returns the highest row number stored in tblPostMoldShrinkage for one quality id; cells
        /// in rows 1 to 8 give 8.
        /// </summary>
        public int getMaxRownumber(int qualityId)
        {   
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand queryMaxRownum = new SqlCommand("Select max(fldRowNumber) from  tblPostMoldShrinkage where fldQualityID=@fldQualityID", con);
            queryMaxRownum.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            Object max = queryMaxRownum.ExecuteScalar();
            // MAX over no rows gives SQL NULL, which ExecuteScalar returns as DBNull.Value, so a
            // study with no shrinkage rows yields 0 instead of a conversion error.
            if (max == DBNull.Value)
                return 0;
            else            
                return Convert.ToInt32(max);
        }

        /// <summary>
        /// Returns the largest fldQualityID in tblQualityIndex; an empty table gives NULL from MAX,
        /// mapped to 0, so the result is always a usable int.
        /// </summary>
        public int getMaxQualityId()
        {   if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand queryMaxId = new SqlCommand("Select max(fldQualityID) from tblQualityIndex", con);
            Object max = queryMaxId.ExecuteScalar();
            if (max == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(max);
        }

        /// <summary>
        /// Returns true when tblQualityIndex has at least one row with this session name for this
        /// mold; the same name under another mold id does not count.
        /// </summary>
        public bool checkQualitySessionExist(string sessionName,int MoldID)
        {
        if (con.State == ConnectionState.Closed)
                con.Open();
        SqlCommand queryQualitySessionName = new SqlCommand("Select * from tblQualityIndex where fldSessionName=@sessionName AND fldMoldID=@fldMoldID", con);
        queryQualitySessionName.Parameters.Add("@sessionName", SqlDbType.VarChar).Value = sessionName;
        queryQualitySessionName.Parameters.Add("@fldMoldID", SqlDbType.Int).Value = MoldID;
        // The reader is stored in readDtls and left open after Read, so it must be closed before
        // con runs another command, unless the connection string enables multiple active result
        // sets.
        readDtls = queryQualitySessionName.ExecuteReader();
        if (readDtls.Read())
            return true;
        else
            return false;
        }

        /// <summary>
        /// Returns an open reader over every quality session of a mold, in no guaranteed order. It
        /// is also kept in readDtls, so the next call that assigns readDtls replaces the field; the
        /// reader itself is not closed by that.
        /// </summary>
        public SqlDataReader readQuality_Mold(int moldId)
        {   if (con.State==ConnectionState.Closed)
                 con.Open();
            SqlCommand queQuality_Mold = new SqlCommand("Select * from tblQualityIndex where fldMoldID=@fldMoldID ;",con);
            queQuality_Mold.Parameters.Add("@fldMoldID", SqlDbType.Int).Value = moldId;
            readDtls = queQuality_Mold.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Returns the same rows as readQuality_Mold, with the most recently modified first; in a
        /// descending SQL Server sort, rows whose fld_Modified_Date is NULL come last.
        /// </summary>
        public SqlDataReader readQuality_Mold_by_DESC(int moldId)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand queQuality_Mold = new SqlCommand("Select * from tblQualityIndex where fldMoldID=@fldMoldID ORDER BY fld_Modified_Date DESC", con);
            queQuality_Mold.Parameters.Add("@fldMoldID", SqlDbType.Int).Value = moldId;
            readDtls = queQuality_Mold.ExecuteReader();
            return readDtls;
        }
        /// <summary>
        /// Removes only the index row of a study; each detail table has its own delete method. None
        /// of these methods share a transaction, so a failure partway through a sequence of deletes
        /// leaves some tables cleared and others not.
        /// </summary>
        public void deleteQualityIndex(int qualityId)
        {   if (con.State==ConnectionState.Closed)
                    con.Open();
            SqlCommand deleteQualityQuery = new  SqlCommand("Delete from tblQualityIndex where fldQualityID=@fldQualityID",con);
            deleteQualityQuery.Parameters.Add("@fldQualityID",SqlDbType.Int).Value = qualityId;
                deleteQualityQuery.ExecuteNonQuery();
        }

         /// <summary>
         /// Deletes every tblData row of the quality id; the affected-row count is discarded, so an
         /// id with no rows is deleted silently.
         /// </summary>
         public void deleteData(int qualityId)
        {   if (con.State==ConnectionState.Closed)
                    con.Open();
            SqlCommand deleteDataQuery = new  SqlCommand("Delete from tblData where fldQualityID=@fldQualityID",con);
            deleteDataQuery.Parameters.Add("@fldQualityID",SqlDbType.Int).Value = qualityId;
                deleteDataQuery.ExecuteNonQuery();
        }

        /// <summary>
        /// Clears all verification cells of a study, the counterpart of insertFullDimVerification;
        /// after this, new inserts for the id start from an empty grid.
        /// </summary>
        public void deleteFullDimVeri(int qualityId)
         {   if (con.State==ConnectionState.Closed)
                    con.Open();
             SqlCommand deleteQualityFDveriQuery = new SqlCommand("Delete from tblFullDimensionalVerification where fldQualityID=@fldQualityID",con);
             deleteQualityFDveriQuery.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
             deleteQualityFDveriQuery.ExecuteNonQuery();
        }

        /// <summary>
        /// Clears all statistical-analysis cells of a study, the counterpart of insertStatAnalysis.
        /// </summary>
        public void deleteStatAnalysis(int qualityId)
        {   if (con.State==ConnectionState.Closed)
                    con.Open();
            SqlCommand deleteQualityStatAnalysisQuery = new SqlCommand("Delete from tblStatisticalAnalysis where fldQualityID=@fldQualityID", con);
            deleteQualityStatAnalysisQuery.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            deleteQualityStatAnalysisQuery.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes every attribute name of the study; the attribute cells in tblAttributeData stay
        /// until deleteAttributeData runs.
        /// </summary>
        public void deleteAttributeInfo(int qualityId)
        {   if (con.State==ConnectionState.Closed)
                    con.Open();
            SqlCommand deleteQualityAttrInfoQuery = new SqlCommand("Delete from tblAttributeInfo where fldQualityID=@fldQualityID", con);
            deleteQualityAttrInfoQuery.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            deleteQualityAttrInfoQuery.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns an open reader over every attribute cell of the study, kept in readDtls. There
        /// is no ORDER BY, so the stored row and column numbers, not the reading order, are what
        /// place each value.
        /// </summary>
        public SqlDataReader readAttributeData(int qualityId)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand readAttributeDataQuery = new SqlCommand("Select * from tblAttributeData where fldQualityID=@fldQualityID", con);
            readAttributeDataQuery.Parameters.Add("@fldQualityID",SqlDbType.Int).Value = qualityId;
            readDtls=readAttributeDataQuery.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Clears all attribute cells of a study, the counterpart of insertAttributeData.
        /// </summary>
        public void deleteAttributeData(int qualityId)
        {   if (con.State==ConnectionState.Closed)
                    con.Open();
            SqlCommand deleteQualityAttrDataQuery = new SqlCommand("Delete from tblAttributeData where fldQualityID=@fldQualityID", con);
            deleteQualityAttrDataQuery.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            deleteQualityAttrDataQuery.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns an open reader over the sample-size rows of the study, kept in readDtls;
        /// insertSampleSize never replaces an existing row, so more than one row comes back if it
        /// ran more than once for the id.
        /// </summary>
        public SqlDataReader readSampleSizes(int qualityId)
        {
            if (con.State == ConnectionState.Closed)
                 con.Open();
            SqlCommand readSampleSize = new SqlCommand("Select * from tblSampleSizes where fldQualityID=@fldQualityID", con);
            readSampleSize.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            readDtls=readSampleSize.ExecuteReader();
            return readDtls;            
        }

        /// <summary>
        /// Removes every sample-size row of the id, which clears the way for insertSampleSize to
        /// store a single fresh row.
        /// </summary>
        public void deleteSampleSize(int qualityId)
        {   if (con.State==ConnectionState.Closed)
                    con.Open();
            SqlCommand deleteSampleSizeQuery = new SqlCommand("Delete from tblSampleSizes where fldQualityID=@fldQualityID", con);
            deleteSampleSizeQuery.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            deleteSampleSizeQuery.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Removes every shrinkage cell of the study; afterwards getMaxRownumber returns 0 for the
        /// id.
        /// </summary>
        public void deletePostMoldShrinkage(int qualityId)
        {   if (con.State==ConnectionState.Closed)
                    con.Open();
            SqlCommand deleteDimShrinkage = new SqlCommand("Delete from tblPostMoldShrinkage where fldQualityID=@fldQualityID", con);
            deleteDimShrinkage.Parameters.Add("@fldQualityID", SqlDbType.Int).Value = qualityId;
            deleteDimShrinkage.ExecuteNonQuery();
        }

        /// <summary>
        /// Checks for the column through schema metadata rather than by querying tblData, so no
        /// data rows are read.
        /// </summary>
        public int checkColPostMoldShrinkage()
        {
            // The array follows the GetSchema restriction order; the two entries left unset stay
            // null, so catalog and owner are not restricted and only table and column names are
            // matched.
            string[] strNull=new string[4];
            strNull[2]="tblData";
            strNull[3]="fldPostMoldShrinkage";

            if (con.State == ConnectionState.Closed)
                    con.Open();
            // The GetSchema "Columns" restrictions are catalog, owner, table name and column name,
            // so this returns 1 when tblData has the fldPostMoldShrinkage column and 0 when not.
            DataTable tabValue = con.GetSchema("Columns",strNull);
            return tabValue.Rows.Count;
        }

        /// <summary>
        /// Builds the ALTER TABLE command without running it, so the caller executes it. Running it
        /// when tblData already has fldPostMoldShrinkage raises a SQL error, and
        /// checkColPostMoldShrinkage returns a nonzero count in that case.
        /// </summary>
        public SqlCommand addPostMoldShrinkage()
        {   if (con.State == ConnectionState.Closed)
                    con.Open();
            SqlCommand querymoldShrinkage = new SqlCommand("ALTER TABLE tblData ADD fldPostMoldShrinkage Text", con);
            return querymoldShrinkage;
        }

        /// <summary>
        /// Returns an open reader over the equipment-qualification sessions of one machine, kept in
        /// readDtls and returned in no guaranteed order.
        /// </summary>
        public SqlDataReader readEquipmentQualification(int MachineID)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand readEquipmentQualificationIndexQuery = new SqlCommand("SELECT * FROM tblEquipmentQualificationIndex WHERE fldMachineID = @fldMachineID", con);
            readEquipmentQualificationIndexQuery.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            readDtls = readEquipmentQualificationIndexQuery.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Looks up the mold number of one qualification id and returns an empty string when no row
        /// matches. A NULL fldMoldNumber also comes back as an empty string, because
        /// DBNull.ToString() returns "". The reader stays open in readDtls after the first row.
        /// </summary>
        public string readMoldNumberEquipmentQualification(int EquipmentQual)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand readMoldNumQuery = new SqlCommand("SELECT fldMoldNumber FROM tblEquipmentQualificationIndex WHERE fldEquipmentQual = @fldEquipmentQual", con);
            readMoldNumQuery.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            readDtls = readMoldNumQuery.ExecuteReader();
            if (readDtls.Read())
                return (readDtls["fldMoldNumber"].ToString());
            else
                return "";
        }

        /// <summary>
        /// Finds the qualification id whose machine, session name and mold number all match.
        /// </summary>
        public int GetEquipmentQualification(int MachineID, string SessionName, string Moldno)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand getEquipmentIdQuery = new SqlCommand("SELECT * FROM tblEquipmentQualificationIndex WHERE fldMachineID = @fldMachineID AND fldSessionName = @fldSessionName AND fldMoldNumber=@fldmoldno", con);
            getEquipmentIdQuery.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            getEquipmentIdQuery.Parameters.Add("@fldSessionName", SqlDbType.VarChar).Value = SessionName;
            getEquipmentIdQuery.Parameters.Add("@fldmoldno", SqlDbType.VarChar).Value = Moldno;
            // This returns the id from the first matching row, or 0 when none matches. The query
            // has no ORDER BY, so if names repeat, which id comes back is not fixed. This reader
            // is not stored in readDtls and is closed before returning.
            using (SqlDataReader readerEquipmentQual = getEquipmentIdQuery.ExecuteReader())
            {
                if (readerEquipmentQual.Read())
                    return Convert.ToInt32(readerEquipmentQual["fldEquipmentQual"]);
            }
            return 0;
        }
        
        /// <summary>
        /// Overload that matches on machine and session name only.
        /// </summary>
        public int GetEquipmentQualification(int MachineID, string SessionName)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand getEquipmentIdQuery = new SqlCommand("SELECT * FROM tblEquipmentQualificationIndex WHERE fldMachineID = @fldMachineID AND fldSessionName = @fldSessionName;", con);
            getEquipmentIdQuery.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            getEquipmentIdQuery.Parameters.Add("@fldSessionName", SqlDbType.VarChar).Value = SessionName;
            // This returns the id from the first match on machine and session name alone, or 0
            // when none matches. The mold number is not checked. This reader is also closed before
            // returning.
            using (SqlDataReader readerEquipmentQual=getEquipmentIdQuery.ExecuteReader())
            {
                if (readerEquipmentQual.Read())
                    return Convert.ToInt32(readerEquipmentQual["fldEquipmentQual"]);
            }
            return 0;
        }

        /// <summary>
        /// Unlike the other two overloads, this one returns the command without running it, so the
        /// caller executes it and owns whatever reader results.
        /// </summary>
        public SqlCommand GetEquipmentQualification(int MachineID)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand getEquipmentIdQuery = new SqlCommand("SELECT * FROM tblEquipmentQualificationIndex WHERE fldMachineID = @fldMachineID", con);
            getEquipmentIdQuery.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            return getEquipmentIdQuery;
        }
        
        /// <summary>
        /// Builds the insert for one qualification index row without running it, so the caller can
        /// set a transaction on the command before executing. The id is passed in, and
        /// GetMaxEquipmentQualificationId reports the current highest one.
        /// </summary>
        public SqlCommand saveEquipmentQualification(int EquipmentQual, string MoldNumber, int MachineID, DateTime Date, string SessionName)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand saveEquipmentIndexQuery = new SqlCommand("INSERT INTO tblEquipmentQualificationIndex(fldEquipmentQual,fldMoldNumber,fldMachineID,fldDate,fldSessionName) " +
                                         "VALUES(@fldEquipmentQual,@fldMoldNumber,@fldMachineID,@fldDate,@fldSessionName)", con);
            saveEquipmentIndexQuery.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            saveEquipmentIndexQuery.Parameters.Add("@fldMoldNumber", SqlDbType.VarChar).Value = MoldNumber;
            saveEquipmentIndexQuery.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            // SqlDbType.Date carries only the calendar date, so the time part of Date is dropped:
            // 14:30 on a given day is stored as just that day.
            saveEquipmentIndexQuery.Parameters.Add("@fldDate", SqlDbType.Date).Value = Date;
            saveEquipmentIndexQuery.Parameters.Add("@fldSessionName", SqlDbType.VarChar).Value = SessionName;
            return saveEquipmentIndexQuery;
        }

        /// <summary>
        /// Builds a delete of the index row only; tblInjSpeedLinearity, tblDynamicCheckRingHeader,
        /// tblDynamicCheckRingData and tblLoadSensitivityTest rows with the same id each have their
        /// own delete builder.
        /// </summary>
        public SqlCommand deleteEquipmentQual(int EquipmentQual)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
            SqlCommand deleteMaster = new SqlCommand("DELETE FROM tblEquipmentQualificationIndex WHERE fldEquipmentQual = @fldEquipmentQual", con);
            deleteMaster.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            return deleteMaster;
        }

        /// <summary>
        /// Returns the highest fldEquipmentQual, or 0 for an empty table. The MaxID alias has no
        /// effect, because ExecuteScalar reads the first column of the first row whatever it is
        /// named.
        /// </summary>
        public int GetMaxEquipmentQualificationId()
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand queryMaxId = new SqlCommand("SELECT MAX(fldEquipmentQual) As MaxID FROM tblEquipmentQualificationIndex", con);
            Object max = queryMaxId.ExecuteScalar();
            if (max == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(max);
        }
       
        /// <summary>
        /// Returns true when the machine already has a session with this name; as in
        /// checkQualitySessionExist, the reader stays open in readDtls.
        /// </summary>
        public bool CheckSessionNamePresent_EquQual(string SessionName, int MachineID)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand readMaster = new SqlCommand("SELECT * FROM tblEquipmentQualificationIndex WHERE fldSessionName = @fldSessionName AND fldMachineID =@fldMachineID", con);
            readMaster.Parameters.Add("@fldSessionName", SqlDbType.VarChar).Value = SessionName;
            readMaster.Parameters.Add("@fldMachineID", SqlDbType.Int).Value = MachineID;
            readDtls = readMaster.ExecuteReader();
            if (readDtls.Read())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds the insert for one injection-speed linearity row without running it; all six
        /// measurements are sent as Real, so each double keeps about seven significant digits.
        /// </summary>
        public SqlCommand saveInjSpeedLinearity(int EquipmentQual, double ShotSize, double SuckBack, double TransferPos, double InjectionSpeed, double ActualFillTime, double AcceptableVariation)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand saveInjSpeedLinearity = new SqlCommand("INSERT INTO tblInjSpeedLinearity(fldEquipmentQual,fldShotSize,fldSuckBack,fldTransferPos,fldInjectionSpeed,fldActualFillTime,fldAcceptableVariation) VALUES" +
                                               "(@fldEquipmentQual,@fldShotSize,@fldSuckBack,@fldTransferPos,@fldInjectionSpeed,@fldActualFillTime,@fldAcceptableVariation)", con);
            saveInjSpeedLinearity.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            saveInjSpeedLinearity.Parameters.Add("@fldShotSize", SqlDbType.Real).Value = ShotSize;
            saveInjSpeedLinearity.Parameters.Add("@fldSuckBack", SqlDbType.Real).Value = SuckBack;
            saveInjSpeedLinearity.Parameters.Add("@fldTransferPos", SqlDbType.Real).Value = TransferPos;
            saveInjSpeedLinearity.Parameters.Add("@fldInjectionSpeed", SqlDbType.Real).Value = InjectionSpeed;
            saveInjSpeedLinearity.Parameters.Add("@fldActualFillTime", SqlDbType.Real).Value = ActualFillTime;
            saveInjSpeedLinearity.Parameters.Add("@fldAcceptableVariation", SqlDbType.Real).Value = AcceptableVariation;
            return saveInjSpeedLinearity;
        }

        /// <summary>
        /// Returns an open reader over the linearity rows of one qualification, kept in readDtls.
        /// </summary>
        public SqlDataReader readInjSpeedLinearity(int EquipmentQual)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand readInjSpeedLinearity = new SqlCommand("SELECT * FROM tblInjSpeedLinearity WHERE fldEquipmentQual = @fldEquipmentQual", con);
            readInjSpeedLinearity.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            readDtls = readInjSpeedLinearity.ExecuteReader();
            return readDtls;
        }

        /// <summary>
        /// Builds a delete of every linearity row of the qualification; nothing runs until the
        /// caller executes it.
        /// </summary>
        public SqlCommand deleteInjSpeedLinearity(int EquipmentQual)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand deleteInjSpeedLinearity = new SqlCommand("DELETE FROM tblInjSpeedLinearity WHERE fldEquipmentQual = @fldEquipmentQual",con);
            deleteInjSpeedLinearity.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            return deleteInjSpeedLinearity;
        }

        /// <summary>
        /// Builds the insert for one column header of the dynamic check ring grid. Each header row
        /// also stores rowCnt, the grid's row count, which GetRowCntDynamicCheckRing reads back.
        /// </summary>
        public SqlCommand insertDynamicCheckRingHeader(int EquipmentQual,int rowCnt, int ColIndex, string ColHeader)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand cmdDynamicCheckHeader = new SqlCommand("INSERT INTO tblDynamicCheckRingHeader(fldEquipmentQual,fldRowCnt,fldColIndex,fldColHeader) VALUES" +
                                                            "(@fldEquipmentQual,@fldRowCnt,@fldColIndex,@fldColHeader)", con);
            cmdDynamicCheckHeader.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            cmdDynamicCheckHeader.Parameters.Add("@fldRowCnt", SqlDbType.Int).Value = rowCnt;
            cmdDynamicCheckHeader.Parameters.Add("@fldColIndex", SqlDbType.Int).Value = ColIndex;
            cmdDynamicCheckHeader.Parameters.Add("@fldColHeader", SqlDbType.VarChar).Value = ColHeader;
            return cmdDynamicCheckHeader;
        }

        /// <summary>
        /// Builds the insert for one grid cell; every cell row stores Name and
        /// AcceptableMinVariation along with its row, column and Real value.
        /// </summary>
        public SqlCommand insertDynamicCheckRingData(int EquipmentQual, string Name, double AcceptableMinVariation, int RowNo, int ColNo, double ColValue)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand cmdDynamicCheckData = new SqlCommand("INSERT INTO tblDynamicCheckRingData(fldEquipmentQual,fldName,fldAcceptableMinVariation,fldRowNo,fldColNo,fldColValue) VALUES" +
                                                           "(@fldEquipmentQual,@fldName,@fldAcceptableMinVariation,@fldRowNo,@fldColNo,@fldColValue)", con);
            cmdDynamicCheckData.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            cmdDynamicCheckData.Parameters.Add("@fldName", SqlDbType.VarChar).Value = Name;
            cmdDynamicCheckData.Parameters.Add("@fldAcceptableMinVariation", SqlDbType.Real).Value = AcceptableMinVariation;
            cmdDynamicCheckData.Parameters.Add("@fldRowNo", SqlDbType.Int).Value = RowNo;
            cmdDynamicCheckData.Parameters.Add("@fldColNo", SqlDbType.Int).Value = ColNo;
            cmdDynamicCheckData.Parameters.Add("@fldColValue", SqlDbType.Real).Value = ColValue;
            return cmdDynamicCheckData;
        }

        /// <summary>
        /// Builds a delete of every cell of the qualification's dynamic check ring grid; the
        /// headers are removed separately.
        /// </summary>
        public SqlCommand deleteDynamicCheckRingData(int EquipmentQual)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand queryDel = new SqlCommand("DELETE FROM tblDynamicCheckRingData WHERE fldEquipmentQual = @fldEquipmentQual", con);
            queryDel.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            return queryDel;
        }

        /// <summary>
        /// Builds a delete of every header; once it has run, GetRowCntDynamicCheckRing returns 15
        /// and GetColCntDynamicCheckRing returns 0 for the id.
        /// </summary>
        public SqlCommand deleteDynamicCheckRingHeader(int EquipmentQual)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand queryDel = new SqlCommand("DELETE FROM tblDynamicCheckRingHeader WHERE fldEquipmentQual = @fldEquipmentQual", con);
            queryDel.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            return queryDel;
        }

        /// <summary>
        /// ExecuteScalar takes fldRowCnt from the first header row only, so the result does not
        /// depend on which row comes first only while every header of the id holds the same count.
        /// </summary>
        public int GetRowCntDynamicCheckRing(int EquipmentQual)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand queryRowCnt = new SqlCommand("SELECT fldRowCnt FROM tblDynamicCheckRingHeader WHERE fldEquipmentQual = @fldEquipmentQual", con);
            queryRowCnt.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            Object rowCnt = queryRowCnt.ExecuteScalar();
            // ExecuteScalar returns null when there is no header row and DBNull.Value when the
            // stored count is NULL; both give 15.
            if (rowCnt == DBNull.Value || rowCnt==null)
                return 15;
            else
                return Convert.ToInt32(rowCnt); 
        }

        /// <summary>
        /// COUNT(fldColHeader) skips NULL values, so five header rows with one NULL name give 4.
        /// </summary>
        public int GetColCntDynamicCheckRing(int EquipmentQual)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand queryColCnt = new SqlCommand("SELECT COUNT(fldColHeader) FROM tblDynamicCheckRingHeader WHERE fldEquipmentQual = @fldEquipmentQual", con);
            queryColCnt.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            Object colCnt = queryColCnt.ExecuteScalar();
            // COUNT returns 0 rather than NULL over no rows, so an id with no headers reaches 0
            // through Convert.ToInt32.
            if (colCnt == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(colCnt); 
        }
        
        /// <summary>
        /// The reader is returned directly and not stored in readDtls, so the caller holds the only
        /// reference and must close it.
        /// </summary>
        public SqlDataReader openDynamicCheckRingHeader(int EquipmentQual)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand queryOpen = new SqlCommand("SELECT * FROM tblDynamicCheckRingHeader WHERE fldEquipmentQual = @fldEquipmentQual", con);
            queryOpen.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            return queryOpen.ExecuteReader();
        }

        /// <summary>
        /// Returns a reader over the cells at one row and column. More than one row comes back only
        /// if the same cell was inserted more than once, and the caller closes the reader.
        /// </summary>
        public SqlDataReader openDynamicCheckRingData(int EquipmentQual, int RowNo, int ColNo)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand queryOpen = new SqlCommand("SELECT * FROM tblDynamicCheckRingData WHERE fldEquipmentQual = @fldEquipmentQual AND fldRowNo=@fldRowNo AND fldColNo=@fldColNo", con);
            queryOpen.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            queryOpen.Parameters.Add("@fldRowNo", SqlDbType.Int).Value = RowNo;
            queryOpen.Parameters.Add("@fldColNo", SqlDbType.Int).Value = ColNo;
            return queryOpen.ExecuteReader();   
        }

        /// <summary>
        /// Builds an update that renames the header at one column index; every header row of the id
        /// with that index is changed, and the stored row count is left as it is.
        /// </summary>
        public SqlCommand updateDynamicCheckRingHeader(int EquipmentQual, int ColIndex, string ColHeader)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand queryUpdate = new SqlCommand("UPDATE tblDynamicCheckRingHeader SET fldColHeader = @fldColHeader WHERE fldEquipmentQual = @fldEquipmentQual " +
                                    " AND fldColIndex=@fldColIndex", con);
            queryUpdate.Parameters.Add("@fldColHeader", SqlDbType.VarChar).Value = ColHeader;
            queryUpdate.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            queryUpdate.Parameters.Add("@fldColIndex", SqlDbType.Int).Value = ColIndex;
            return queryUpdate;
        }

        /// <summary>
        /// The parameter names do not match the column names, and SQL Server pairs values with
        /// columns by position in the VALUES list, so reordering either list stores data in the
        /// wrong columns.
        /// </summary>
        public SqlCommand insertLoadSensitivityTest(int EquipmentQual, double InjectionSpeed, double FillTimeMold, double PeakPressureMold, double FillTimeAir, double PeakPressureAir, int RowNo, int RowCnt)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand cmdLoadData = new SqlCommand("INSERT INTO tblLoadSensitivityTest(fldEquipmentQual,fldInjectionSpeed,fldFillTimeMold,fldPeakPressureMold,fldFillTimeAir,fldPeakPressureAir,fldRowNo,fldRowCnt) VALUES" +
                                                   "(@fldEquipmentQual,@colInjectionSpeedLST,@colFillTime_MoldLST,@colPeakPress_MoldLST,@colFillTime_AirLST,@colPeakPressure_AirLST,@fldRowNo,@fldRowCnt)", con);
            cmdLoadData.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            cmdLoadData.Parameters.Add("@colInjectionSpeedLST", SqlDbType.Real).Value = InjectionSpeed;
            cmdLoadData.Parameters.Add("@colFillTime_MoldLST", SqlDbType.Real).Value = FillTimeMold;
            cmdLoadData.Parameters.Add("@colPeakPress_MoldLST", SqlDbType.Real).Value = PeakPressureMold;
            cmdLoadData.Parameters.Add("@colFillTime_AirLST", SqlDbType.Real).Value = FillTimeAir;
            cmdLoadData.Parameters.Add("@colPeakPressure_AirLST", SqlDbType.Real).Value = PeakPressureAir;
            cmdLoadData.Parameters.Add("@fldRowNo", SqlDbType.Int).Value = RowNo;
            cmdLoadData.Parameters.Add("@fldRowCnt", SqlDbType.Int).Value = RowCnt;
            return cmdLoadData;
        }
        
        /// <summary>
        /// Builds a delete of every load-sensitivity row of the qualification; the caller executes
        /// it.
        /// </summary>
        public SqlCommand deleteLoadSensitivityTest(int EquipmentQual)
        {   if (con.State== ConnectionState.Closed)
                    con.Open();
            SqlCommand queryDel = new SqlCommand("DELETE FROM tblLoadSensitivityTest WHERE fldEquipmentQual = @fldEquipmentQual", con);
            queryDel.Parameters.Add("@fldEquipmentQual", SqlDbType.Int).Value = EquipmentQual;
            return queryDel;
        }  
    }
}
