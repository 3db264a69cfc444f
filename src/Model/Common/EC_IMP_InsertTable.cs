/*
 * Maps rows of the EC_IMP_InsertTable SQL Server table to objects and back, and fills that table
 * from a join of EC_IMP_ECInFo, EC_IMP_ProdInFo and EC_IMP_Dups. Each instance holds every value
 * twice: public properties that callers edit, and private fields holding the values as last loaded
 * or saved. Save compares the two sets to build an UPDATE of only the changed columns, or runs an
 * INSERT when SeqNum is 0, then calls Refresh so both sets match the stored row again. Every
 * method takes its own command from DbLogon.SqlCommand and disposes it in a using block.
 */
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Table [EC_IMP_InsertTable] Column [SeqNum]:Database type is Int.
    /// Table [EC_IMP_InsertTable] Column [FOB]:Database type is VarChar Size=80.
    /// Table [EC_IMP_InsertTable] Column [ProdSeqNum]:Database type is Int.
    /// Table [EC_IMP_InsertTable] Column [ECIMPProdInfoSeqNum]:Database type is Int.
    /// Table [EC_IMP_InsertTable] Column [InsertedBy]:Database type is VarChar Size=100.
    /// Table [EC_IMP_InsertTable] Column [InsertedDateTime]:Database type is DateTime.
    /// Table [EC_IMP_InsertTable] Column [LastChangedBy]:Database type is VarChar Size=100.
    /// Table [EC_IMP_InsertTable] Column [LastChangedDateTime]:Database type is DateTime.
    /// DataTableModel
    /// </summary>
    public class EC_IMP_InsertTable : AbstractModel
    {
        #region Logger information
        /// <summary>
        /// Used by the catch blocks in Save, Refresh, both Get overloads and Delete, which log the
        /// exception and then return a result instead of rethrowing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_IMP_InsertTable).FullName);
        #endregion

        #region Variables
        /// <summary>
        /// These fields hold the values as last loaded or saved. Save compares the properties
        /// against them to find changed columns, and ResetFromCached copies them back into the
        /// properties.
        /// </summary>
        private int _seqNum;
        private string _fOB;
        private int _prodSeqNum;
        private int? _eCIMPProdInfoSeqNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// DropTable and DefaultFriendlyName use TABLE, but the other SQL strings spell the table
        /// name out, so renaming the table means editing each of those strings too.
        /// </summary>
        public static readonly string TABLE = @"EC_IMP_InsertTable";
        public static readonly string CN_SeqNum = @"SeqNum";
        public static readonly string CN_FOB = @"FOB";
        public static readonly string CN_ProdSeqNum = @"ProdSeqNum";
        public static readonly string CN_ECIMPProdInfoSeqNum = @"ECIMPProdInfoSeqNum";
        public static readonly string CN_InsertedBy = @"InsertedBy";
        public static readonly string CN_InsertedDateTime = @"InsertedDateTime";
        public static readonly string CN_LastChangedBy = @"LastChangedBy";
        public static readonly string CN_LastChangedDateTime = @"LastChangedDateTime";
        public static readonly int FOB_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region Create Table / Create / Delete
        /// <summary>
        /// SeqNum is an IDENTITY(1,1) column, so stored rows get SeqNum 1 or higher; that is why
        /// ExistsInDatabase treats 0 as unsaved. The Inserted and LastChanged columns get database
        /// defaults (empty string, current UTC time), because neither Save path writes them. There
        /// is no existence check or catch, so running this against an existing table raises a
        /// SqlException to the caller.
        /// </summary>
        public static void CreateTable()
        {
            using (SqlCommand dbCommand = DbLogon.SqlCommand)
            {
                dbCommand.CommandText = "CREATE TABLE EC_IMP_InsertTable ( [SeqNum] INT NOT NULL IDENTITY(1,1), [FOB] VARCHAR(80) NOT NULL, [ProdSeqNum] INT NOT NULL, [ECIMPProdInfoSeqNum] INT NULL, [InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''), [InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()), [LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''),[LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()) );";
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The OBJECT_ID guard means the DROP only runs when the table exists, so calling this
        /// twice is harmless.
        /// </summary>
        public static void DropTable()
        {
            using (SqlCommand dbCommand = DbLogon.SqlCommand)
            {
                dbCommand.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + ";";
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Takes each EC_IMP_ECInFo row whose ProdSeqNum is listed in EC_IMP_Dups and that has no
        /// EC_IMP_ProdInFo row matching on Sku, FOB/FobPoint, AccountNumber and SenderID. It
        /// inserts that row's FOB and ProdSeqNum. The WHERE B.[Seqnum] IS NULL filter keeps only
        /// unmatched rows, so the selected B.[SeqNum] and the stored ECIMPProdInfoSeqNum are NULL
        /// for every inserted row. DISTINCT applies to the whole selected row, not just FOB. For
        /// example, three source rows with FOB "X" and ProdSeqNum 7 produce one inserted row.
        /// </summary>
        public static void CreateRecords()
        {
            using (SqlCommand dbCommand = DbLogon.SqlCommand)
            {
                dbCommand.CommandText = "INSERT INTO EC_IMP_InsertTable ([FOB],[ProdSeqNum],[ECIMPProdInfoSeqNum]) SELECT DISTINCT(A.[FOB]), A.[ProdSeqNum], B.[SeqNum] FROM EC_IMP_ECInFo A WITH (NOLOCK) LEFT OUTER JOIN EC_IMP_ProdInFo B WITH (NOLOCK) ON (A.[Sku] = B.[SKU] AND A.[FOB] = B.[FobPoint] AND A.[AccountNumber] = B.[AccountNumber] AND A.[SenderID] = B.[SenderID]) WHERE B.[Seqnum] IS NULL AND A.[ProdSeqNum] IN (   SELECT [ProdSeqNum]   FROM EC_IMP_Dups WITH (NOLOCK) ) ";
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns stored rows whose ProdSeqNum never appears on an EC_IMP_ECInFo row that does
        /// have a matching EC_IMP_ProdInFo row. For example, if ProdSeqNum 7 has one matched source
        /// row, it is excluded even when its other source rows are unmatched. BASE_QUERY ends with
        /// a space, so the appended WHERE joins correctly. This method has no try/catch, so SQL
        /// errors reach the caller, unlike Get.
        /// </summary>
        public static List<EC_IMP_InsertTable> GetAllNotInECIMPECInFo()
        {
            List<EC_IMP_InsertTable> records = new List<EC_IMP_InsertTable>();
            using (SqlCommand dbCommand = DbLogon.SqlCommand)
            {
                dbCommand.CommandText = BASE_QUERY + " WHERE [ProdSeqNum] NOT IN (    SELECT DISTINCT(A.ProdSeqNum)    FROM EC_IMP_ECInFo A WITH (NOLOCK)    LEFT OUTER JOIN EC_IMP_ProdInFo B WITH (NOLOCK) ON (A.[Sku] = B.[SKU] AND A.[FOB] = B.[FobPoint] AND A.[AccountNumber] = B.[AccountNumber] AND A.[SenderID] = B.[SenderID])    WHERE B.[Seqnum] IS NOT NULL )";
                using (SqlDataReader dataReader = dbCommand.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        EC_IMP_InsertTable record = new EC_IMP_InsertTable(dataReader);
                        records.Add(record);
                    }
                }
            }
            return records;
        }
        #endregion

        #region Constructors and Init
        /// <summary>
        /// Sets each property and its cached field to the same empty value, so a new object has no
        /// pending changes and SeqNum 0, which makes it an insert. Only this constructor passes
        /// true to AddOnInit.
        /// </summary>
        public EC_IMP_InsertTable()
        {
            this.SeqNum = this._seqNum = 0;
            this.FOB = this._fOB = string.Empty;
            this.ProdSeqNum = this._prodSeqNum = 0;
            this.ECIMPProdInfoSeqNum = this._eCIMPProdInfoSeqNum = null;
            this.InsertedBy = this._insertedBy = string.Empty;
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = string.Empty;
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Chains to the default constructor first, so every field has its default before copying.
        /// With the default clearPrimaryKey of true, SeqNum stays 0 and saving the copy inserts a
        /// new row instead of updating the source row. Values are copied into both the properties
        /// and the cached fields, so they do not count as changes. A null source leaves the
        /// defaults and skips the second AddOnInit call.
        /// </summary>
        public EC_IMP_InsertTable(EC_IMP_InsertTable ec_imp_inserttable, bool clearPrimaryKey = true) : this()
        {
            if (ec_imp_inserttable != null)
            {
                if (!clearPrimaryKey)
                {
                    this.SeqNum = this._seqNum = ec_imp_inserttable.SeqNum;
                }
                this.FOB = this._fOB = ec_imp_inserttable.FOB;
                this.ProdSeqNum = this._prodSeqNum = ec_imp_inserttable.ProdSeqNum;
                this.ECIMPProdInfoSeqNum = this._eCIMPProdInfoSeqNum = ec_imp_inserttable.ECIMPProdInfoSeqNum;
                this.InsertedBy = this._insertedBy = ec_imp_inserttable.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = ec_imp_inserttable.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = ec_imp_inserttable.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = ec_imp_inserttable.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Base sql
        /// [EC_IMP_InsertTable].[SeqNum],[EC_IMP_InsertTable].[FOB],[EC_IMP_InsertTable].[ProdSeqNum],[EC_IMP_InsertTable].[ECIMPProdInfoSeqNum],[EC_IMP_InsertTable].[InsertedBy],[EC_IMP_InsertTable].[InsertedDateTime],[EC_IMP_InsertTable].[LastChangedBy],[EC_IMP_InsertTable].[LastChangedDateTime]
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [EC_IMP_InsertTable].[SeqNum],[EC_IMP_InsertTable].[FOB],[EC_IMP_InsertTable].[ProdSeqNum],[EC_IMP_InsertTable].[ECIMPProdInfoSeqNum],[EC_IMP_InsertTable].[InsertedBy],[EC_IMP_InsertTable].[InsertedDateTime],[EC_IMP_InsertTable].[LastChangedBy],[EC_IMP_InsertTable].[LastChangedDateTime] FROM [dbo].[EC_IMP_InsertTable] WITH(NOLOCK) ";

        /// <summary>
        /// The reader must already be on a row (Read returned true) whose columns come in
        /// BASE_QUERY order, because Init reads them by ordinal.
        /// </summary>
        internal EC_IMP_InsertTable(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads ordinals 0 to 7 in the exact column order of BASE_QUERY, so reordering that SELECT
        /// list breaks this mapping. It sets both the properties and the cached fields, so a
        /// freshly loaded or refreshed object has no pending changes. GetString is used only on
        /// columns that CreateTable declares NOT NULL; the nullable columns go through the
        /// SqlHelper nullable readers.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.FOB = this._fOB = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.ProdSeqNum = this._prodSeqNum = rs.GetInt32(2);
            this.ECIMPProdInfoSeqNum = this._eCIMPProdInfoSeqNum = SqlHelper.GetNullableInt(rs, 3);
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>
        /// Copies values into the properties only and leaves the cached fields alone, so a
        /// following Save sees the merged values as changes against what was loaded. SeqNum is not
        /// copied, so the update still targets this object's row. The Inserted and LastChanged
        /// values are copied, but Save never writes them.
        /// </summary>
        public void Merge(EC_IMP_InsertTable ec_imp_inserttable)
        {
            if (ec_imp_inserttable != null)
            {
                this.FOB = ec_imp_inserttable.FOB;
                this.ProdSeqNum = ec_imp_inserttable.ProdSeqNum;
                this.ECIMPProdInfoSeqNum = ec_imp_inserttable.ECIMPProdInfoSeqNum;
                this.InsertedBy = ec_imp_inserttable.InsertedBy;
                this.InsertedDateTime = ec_imp_inserttable.InsertedDateTime;
                this.LastChangedBy = ec_imp_inserttable.LastChangedBy;
                this.LastChangedDateTime = ec_imp_inserttable.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion

        #region Properties
        /// <summary>
        /// The internal setter is used by Init, by Save (with the new identity) and by Delete
        /// (reset to 0).
        /// </summary>
        public int SeqNum { get; internal set; }
        public string FOB { get; set; }
        public int ProdSeqNum { get; set; }
        public int? ECIMPProdInfoSeqNum { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// SeqNum 0 is the only sign that an object is unsaved; identity values start at 1, and
        /// Delete resets the value to 0 after a successful delete.
        /// </summary>
        [JsonIgnore]
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }
        [JsonIgnore]
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        [JsonIgnore]
        public override string DefaultFriendlyName { get { return TABLE; } }
        [JsonIgnore]
        public override string DefaultFriendlyIdentity { get { return SeqNum.ToString(); } }
        #endregion

        #region CRUD - Save, Refresh, Get, ToString, Equals, GetHashCode
        /// <summary>
        /// The branch depends on ExistsInDatabase. Validation runs unless skipValidation is set,
        /// and r.IsError after validation decides whether anything is written. Exceptions are
        /// logged and added to r, so callers inspect the returned list instead of catching.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList r = null;
            IDataValidator v = null;
            try
            {
                using (SqlCommand dbCommand = DbLogon.SqlCommand)
                {
                    // Update
                    if (ExistsInDatabase)
                    {
                        r = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(r, skipValidation);

                        // Run Validation
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            r.Validation = v.Validate(ModelOperation.Update);
                        }

                        // if passed validation, write to database
                        if (!r.IsError)
                        {
                            // firstColumn decides whether a comma comes before the next
                            // assignment, and isFirstColumnUpdate stays true when no column
                            // changed. Both flags are cleared together.
                            bool firstColumn = true;
                            bool isFirstColumnUpdate = true;

                            // Build query
                            dbCommand.CommandText = "UPDATE [dbo].[EC_IMP_InsertTable] SET ";
                            // Change detection compares each property with its cached field. For
                            // example, if FOB was loaded as "A" and set to "B" while the other
                            // values are unchanged, the SET list is only [FOB]=@FOB.
                            if (FOB != this._fOB)
                            {
                                dbCommand.CommandText += ((!firstColumn) ? "," : "") + "[FOB]=@FOB";
                                SqlHelper.AddWithValue(dbCommand, "@FOB", SqlDbType.VarChar, FOB_SIZE, EvalSqlString(false, true, FOB));
                                isFirstColumnUpdate = false;
                                firstColumn = false;
                            }
                            if (ProdSeqNum != this._prodSeqNum)
                            {
                                dbCommand.CommandText += ((!firstColumn) ? "," : "") + "[ProdSeqNum]=@ProdSeqNum";
                                SqlHelper.AddWithValue(dbCommand, "@ProdSeqNum", ProdSeqNum);
                                isFirstColumnUpdate = false;
                                firstColumn = false;
                            }
                            // Comparing nullable ints with != treats null and 5 as different and
                            // null and null as equal, so changes to and from NULL are both
                            // detected.
                            if (ECIMPProdInfoSeqNum != this._eCIMPProdInfoSeqNum)
                            {
                                dbCommand.CommandText += ((!firstColumn) ? "," : "") + "[ECIMPProdInfoSeqNum]=@ECIMPProdInfoSeqNum";
                                SqlHelper.AddWithValue(dbCommand, "@ECIMPProdInfoSeqNum", ECIMPProdInfoSeqNum);
                                isFirstColumnUpdate = false;
                                firstColumn = false;
                            }
                            // The row matches only if its LastChangedDateTime still equals the
                            // value this object holds, so a row changed elsewhere since loading is
                            // not updated.
                            dbCommand.CommandText += " WHERE [SeqNum]=@SeqNum " ;
                            SqlHelper.AddWithValue(dbCommand, "@SeqNum", SeqNum);
                            // SQL's = never matches NULL, so a null timestamp needs the separate
                            // IS NULL form to match the row at all.
                            if (LastChangedDateTime == null)
                            {
                                dbCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                dbCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(dbCommand, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // build update if needed and execute
                            if (!isFirstColumnUpdate)
                            {
                                SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(dbCommand);
                                r.AddResult("Save", res);
                                // Refresh reloads the row, so the cached fields equal the saved
                                // values and later saves compare against them.
                                if (!res.IsError) { Refresh(); }
                            }
                            PostSave(r, skipValidation);
                        }
                    }

                    // Insert
                    else
                    {
                        r = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(r, skipValidation);

                        // Run validation
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            r.Validation = v.Validate(ModelOperation.Insert);
                        }

                        // If passed validation, write to database
                        if (!r.IsError)
                        {
                            // Only three columns are written; SeqNum comes from the identity
                            // column and the Inserted and LastChanged columns from their defaults.
                            dbCommand.CommandText = "INSERT INTO [dbo].[EC_IMP_InsertTable] ([FOB],[ProdSeqNum],[ECIMPProdInfoSeqNum]) VALUES (@FOB,@ProdSeqNum,@ECIMPProdInfoSeqNum)";
                            SqlHelper.AddWithValue(dbCommand, "@FOB", SqlDbType.VarChar, FOB_SIZE, EvalSqlString(false, true, FOB));
                            SqlHelper.AddWithValue(dbCommand, "@ProdSeqNum", ProdSeqNum);
                            SqlHelper.AddWithValue(dbCommand, "@ECIMPProdInfoSeqNum", ECIMPProdInfoSeqNum);

                            SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(dbCommand);
                            r.AddResult("Save", res);
                            // SeqNum must be set before Refresh, which does nothing while SeqNum
                            // is 0. On error SeqNum stays 0, so the object remains an insert.
                            if (!res.IsError) { SeqNum = res.Identity; Refresh(); }
                            PostSave(r, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception is thrown before r is assigned, r is created here; the error
                // is returned inside r rather than thrown.
                if (r == null) r = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                r.AddResult("Save", ex);
            }
            return r;
        }

        /// <summary>
        /// Returns false without a query when SeqNum is 0 or negative, and also when the row is
        /// missing or an exception is logged. On success, Init overwrites both the properties and
        /// the cached fields, discarding unsaved edits.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            if (SeqNum > 0)
            {
                try
                {
                    using (SqlCommand dbCommand = DbLogon.SqlCommand)
                    {
                        dbCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(dbCommand, "@SeqNum", SeqNum);
                        using (SqlDataReader dataReader = dbCommand.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                Init(dataReader);
                                result = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                    result = false;
                }
            }
            return result;
        }

		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query fails, so a caller
		/// cannot tell the two apart.
		/// </summary>
		public static EC_IMP_InsertTable Get(int SeqNum)
		{
			EC_IMP_InsertTable record = null;
			try
			{
				using (SqlCommand dbCommand = DbLogon.SqlCommand)
				{
					dbCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(dbCommand, "@SeqNum", SeqNum);
					using (SqlDataReader dataReader = dbCommand.ExecuteReader())
					{
						if (dataReader.Read())
						{
							record = new EC_IMP_InsertTable(dataReader);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				record = null;
			}
			return record;
		}

		/// <summary>
		/// AddSqlInClause appends the IN condition for [SeqNum] after "WHERE " and adds the
		/// parameters. There is no ORDER BY, so results do not follow the input order, and a
		/// repeated id still matches its row once. On an exception the method logs it and returns
		/// an empty list.
		/// </summary>
		public static List<EC_IMP_InsertTable> Get(List<int> SeqNum)
		{
			List<EC_IMP_InsertTable> records = new List<EC_IMP_InsertTable>();
			try
			{
				using (SqlCommand dbCommand = DbLogon.SqlCommand)
				{
					dbCommand.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(dbCommand, @"@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader dataReader = dbCommand.ExecuteReader())
					{
						while (dataReader.Read())
						{
							records.Add(new EC_IMP_InsertTable(dataReader));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				records = new List<EC_IMP_InsertTable>();
			}
			return records;
		}

		/// <summary>
		/// Discards unsaved edits, including a changed SeqNum, by copying the cached fields back
		/// into the properties. It does not touch the database.
		/// </summary>
		public void ResetFromCached()
		{
			this.SeqNum = this._seqNum;
            this.FOB = this._fOB;
            this.ProdSeqNum = this._prodSeqNum;
            this.ECIMPProdInfoSeqNum = this._eCIMPProdInfoSeqNum;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
		}

        /// <summary>
        /// When SeqNum is 0, the method returns r without validating or querying. PostDelete runs
        /// after every attempted delete, whether or not it succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList r = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator v = null;
            if (SeqNum != 0)
            {
                try
                {
                    using (SqlCommand dbCommand = DbLogon.SqlCommand)
                    {
                        // Run validation
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            r.Validation = v.Validate(ModelOperation.Delete);
                        }

                        // If passed validation, write to database
                        if (!r.IsError)
                        {
                            dbCommand.CommandText = "DELETE FROM [dbo].[EC_IMP_InsertTable] WHERE [SeqNum]=@SeqNum";
                            SqlHelper.AddWithValue(dbCommand, "@SeqNum", SeqNum);

                            SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(dbCommand);
                            r.AddResult("Delete", res);
                            PostDelete(r);
                            if (!res.IsError)
                            {
                                // After a successful delete SeqNum returns to 0 while FOB,
                                // ProdSeqNum and ECIMPProdInfoSeqNum are kept, so a later Save
                                // inserts them again as a new row with a new SeqNum.
                                this.SeqNum = this._seqNum = 0;
                                this.InsertedBy = this._insertedBy = string.Empty;
                                this.InsertedDateTime = this._insertedDateTime = null;
                                this.LastChangedBy = this._lastChangedBy = string.Empty;
                                this.LastChangedDateTime = this._lastChangedDateTime = null;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                    r.AddResult("Delete", ex);
                }
            }
            return r;
        }

        public override string ToString()
        {
            // Returns the table name only, with no field values, so log lines using it cannot
            // distinguish records.
            return "EC_IMP_InsertTable";
        }

        /// <summary>
        /// Equality depends only on SeqNum, so any two unsaved objects (SeqNum 0) are equal
        /// whatever their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return
                (
                    (obj != null)
                    &&
                    (obj is EC_IMP_InsertTable)
                    &&
                    (((EC_IMP_InsertTable)obj).SeqNum == this.SeqNum)
                );
        }

        public override int GetHashCode()
        {
            // This matches Equals, but the hash changes when an insert assigns SeqNum. An unsaved
            // object added to a HashSet or Dictionary is stored under the hash for 0 and is not
            // found there after Save.
            return this.SeqNum.GetHashCode();
        }
        #endregion
    }
}
