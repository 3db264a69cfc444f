/*
 * Maps each row of the EC_IMP_ProdInfo SQL Server table to an object and runs the table-level and
 * row-level SQL for it. Static methods create, drop and bulk-fill the table, and load rows by
 * SeqNum through BASE_QUERY. The private Init reader depends on BASE_QUERY's column order. Every
 * column is held twice: in a public property that callers edit, and in a private underscore field
 * holding the value last loaded, copied or saved. Save compares the two so it updates only changed
 * columns of an existing row, or it inserts a new row, then calls Refresh so both copies match the
 * database again. Save, Delete, Refresh and both Get overloads log exceptions and report them
 * through their return value instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Represents a record in the EC_IMP_ProdInfo table (EC_IMP_ProdInfo object).
    /// </summary>
    public class EC_IMP_ProdInfo : AbstractModel
    {
        #region Initialization

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_IMP_ProdInfo).FullName);

        /// <summary>
        /// Cached copies of each column as last read by Init, set by a constructor or reset by
        /// Delete. Save compares the public properties against these to decide which columns go
        /// into an UPDATE. ResetFromCached copies them back over the properties.
        /// </summary>
        private Int32 _seqNum;
        private Int32 _priceListSeqNum;
        private Int32 _colorSeqNum;
        private String _sKU;
        private String _fOBPoint;
        private String _accountNumber;
        private String _senderID;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constants

        /// <summary>
        /// Also used as the display name and by DropTable, so it must match the table name in the
        /// SQL strings below.
        /// </summary>
        public static readonly String TABLE = "EC_IMP_ProdInfo";

        /// <summary>
        /// Column names as they appear in the table, offered for callers that build their own SQL
        /// against it.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_PriceListSeqNum = "PriceListSeqNum";
        public static readonly String CN_ColorSeqNum = "ColorSeqNum";
        public static readonly String CN_SKU = "SKU";
        public static readonly String CN_FOBPoint = "FOBPoint";
        public static readonly String CN_AccountNumber = "AccountNumber";
        public static readonly String CN_SenderID = "SenderID";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths match the VARCHAR sizes in CreateTable and are passed as parameter sizes in
        /// Save, so a change to one must be made in the other as well.
        /// </summary>
        public static readonly int SKU_SIZE = 48;
        public static readonly int FOBPOINT_SIZE = 80;
        public static readonly int ACCOUNTNUMBER_SIZE = 30;
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Lists the columns in the fixed order that Init reads by ordinal (SeqNum at 0 through
        /// LastChangedDateTime at 10). It ends with a space so callers can append a WHERE clause
        /// directly. NOLOCK reads without taking shared locks, so rows from uncommitted
        /// transactions can be returned.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_IMP_ProdInfo].[SeqNum],[EC_IMP_ProdInfo].[PriceListSeqNum],[EC_IMP_ProdInfo].[ColorSeqNum],[EC_IMP_ProdInfo].[SKU],[EC_IMP_ProdInfo].[FOBPoint],[EC_IMP_ProdInfo].[AccountNumber],[EC_IMP_ProdInfo].[SenderID],[EC_IMP_ProdInfo].[InsertedBy],[EC_IMP_ProdInfo].[InsertedDateTime],[EC_IMP_ProdInfo].[LastChangedBy],[EC_IMP_ProdInfo].[LastChangedDateTime] FROM [dbo].[EC_IMP_ProdInfo] WITH(NOLOCK) ";

        #endregion

        #region Create/Init Methods


        /// <summary>
        /// Issues a plain CREATE TABLE, which SQL Server rejects if the table already exists, so
        /// DropTable is called first when rebuilding. IDENTITY(1,1) makes stored SeqNum values
        /// start at 1, which is why 0 can mark an unsaved record.
        /// </summary>
        public static void CreateTable()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "CREATE TABLE EC_IMP_ProdInfo (" +
                    " [SeqNum] INT NOT NULL IDENTITY(1,1)," +
                    " [PriceListSeqNum] INT NOT NULL DEFAULT(0)," +
                    " [ColorSeqNum] INT NOT NULL DEFAULT(0)," +
                    " [SKU] VARCHAR(48) NOT NULL," +
                    " [FOBPoint] VARCHAR(80) NOT NULL DEFAULT('')," +
                    " [AccountNumber] VARCHAR(30) NOT NULL DEFAULT('')," +
                    " [SenderID] VARCHAR(15) NOT NULL DEFAULT('')," +
                    " [InsertedBy] VARCHAR(100) NOT NULL DEFAULT('')," +
                    " [InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE())," +
                    " [LastChangedBy] VARCHAR(100) NOT NULL DEFAULT('')," +
                    " [LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE())" +
                    " );";
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// The OBJECT_ID test turns the DROP into a no-op when the table does not exist, so this
        /// can run before CreateTable on a fresh database.
        /// </summary>
        public static void DropTable()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + ";";
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Appends rows without clearing or deduplicating, so the table must already exist and a
        /// second run inserts every matching row again. InsertedDateTime and LastChangedDateTime
        /// are filled by their column defaults.
        /// </summary>
        public static void CreateRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Fills the table from the SKU rows, outer-joined through ColorAdd and PriceList
                // to ProdAdd and PriceEC. A missing match becomes 0 or an empty string through
                // COALESCE. The condition D.[Status] <> 1 applies only when a ProdAdd row matched,
                // so SKUs that have no ProdAdd row are kept by the outer join. An SKU
                // with several ProdAdd or PriceEC rows produces one inserted row per combination.
                cmd.CommandText = "INSERT INTO EC_IMP_ProdInFo ([PriceListSeqNum],[ColorSeqNum],[SKU],[FOBPoint],[AccountNumber],[SenderID]) " +
                    "SELECT COALESCE(A.[SeqNum], 0), COALESCE(B.[ColorSeqNum], 0), C.[SKU], COALESCE(D.[FOBPoint], ''), COALESCE(E.[AcctNum], ''), COALESCE(E.[SenderID], '') " +
                    "FROM Sku C WITH (NOLOCK) " +
                    "LEFT OUTER JOIN ColorAdd B WITH (NOLOCK) ON (C.[ColorSeqNum] = B.[ColorSeqNum]) " +
                    "LEFT OUTER JOIN PriceList A WITH (NOLOCK) ON (B.[PriceListSeqNum] = A.[SeqNum]) " +
                    "LEFT OUTER JOIN ProdAdd D WITH (NOLOCK) ON (A.[SeqNum] = D.[PriceListSeqNum]) " +
                    "LEFT OUTER JOIN PriceEC E WITH (NOLOCK) ON (A.[SeqNum] = E.[PriceListSeqNum])" +
                    "WHERE [Sku] <> '' AND (D.[PriceListSeqNum] IS NULL OR D.[Status] <> 1)";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets every property and its cached copy to the column default, so a fresh object has
        /// SeqNum 0, counts as not yet in the database, and has no pending changes.
        /// </summary>
        public EC_IMP_ProdInfo()
            : base()
        {
            this.SeqNum = this._seqNum = 0;
            this.PriceListSeqNum = this._priceListSeqNum = 0;
            this.ColorSeqNum = this._colorSeqNum = 0;
            this.SKU = this._sKU = "";
            this.FOBPoint = this._fOBPoint = "";
            this.AccountNumber = this._accountNumber = "";
            this.SenderID = this._senderID = "";
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            AddOnInit(true);
        }


        /// <summary>
        /// Runs the default constructor first, so AddOnInit(true) has already run before this body.
        /// For a non-null source, AddOnInit(false) runs as well. A null source leaves a default
        /// object.
        /// </summary>
        public EC_IMP_ProdInfo(EC_IMP_ProdInfo ec_imp_prodinfo, bool clearPrimaryKey = true)
            : this()
        {
            if (ec_imp_prodinfo != null)
            {
                // With the default clearPrimaryKey of true the copy keeps SeqNum 0, so saving it
                // inserts a new row instead of updating the source row.
                if (!clearPrimaryKey) { this.SeqNum = this._seqNum = ec_imp_prodinfo.SeqNum; }
                // Each value is written to both the property and its cache, so the copy starts
                // with no pending changes against its own cache.
                this.PriceListSeqNum = this._priceListSeqNum = ec_imp_prodinfo.PriceListSeqNum;
                this.ColorSeqNum = this._colorSeqNum = ec_imp_prodinfo.ColorSeqNum;
                this.SKU = this._sKU = ec_imp_prodinfo.SKU;
                this.FOBPoint = this._fOBPoint = ec_imp_prodinfo.FOBPoint;
                this.AccountNumber = this._accountNumber = ec_imp_prodinfo.AccountNumber;
                this.SenderID = this._senderID = ec_imp_prodinfo.SenderID;
                this.InsertedBy = this._insertedBy = ec_imp_prodinfo.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = ec_imp_prodinfo.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = ec_imp_prodinfo.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = ec_imp_prodinfo.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Expects a reader already positioned on a row produced by BASE_QUERY, as in Get.
        /// </summary>
        internal EC_IMP_ProdInfo(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so the order here and in BASE_QUERY must stay the same. Setting both
        /// the property and its cache marks the object as matching the database, which is what lets
        /// Refresh clear pending changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.PriceListSeqNum = this._priceListSeqNum = rs.GetInt32(1);
            this.ColorSeqNum = this._colorSeqNum = rs.GetInt32(2);
            // GetString is used directly on the non-null VARCHAR columns. A NULL in one of them
            // would make the read throw.
            this.SKU = this._sKU = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.FOBPoint = this._fOBPoint = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.AccountNumber = this._accountNumber = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.SenderID = this._senderID = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            // The two DATETIME columns are nullable in CreateTable, so they go through the
            // nullable reader instead of GetDateTime.
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>Copies the values of another EC_IMP_ProdInfo (except the primary key) into this one.</summary>
        /// <param name="ec_imp_prodinfo">The record to copy from.</param>
        public void Merge(EC_IMP_ProdInfo ec_imp_prodinfo)
        {
            // Writes only the properties and leaves the caches alone. A following Save therefore
            // sends every column whose new value differs from what was last loaded. The audit
            // values are copied too, and LastChangedDateTime takes part in Save's WHERE clause.
            if (ec_imp_prodinfo != null)
            {
                this.PriceListSeqNum = ec_imp_prodinfo.PriceListSeqNum;
                this.ColorSeqNum = ec_imp_prodinfo.ColorSeqNum;
                this.SKU = ec_imp_prodinfo.SKU;
                this.FOBPoint = ec_imp_prodinfo.FOBPoint;
                this.AccountNumber = ec_imp_prodinfo.AccountNumber;
                this.SenderID = ec_imp_prodinfo.SenderID;
                this.InsertedBy = ec_imp_prodinfo.InsertedBy;
                this.InsertedDateTime = ec_imp_prodinfo.InsertedDateTime;
                this.LastChangedBy = ec_imp_prodinfo.LastChangedBy;
                this.LastChangedDateTime = ec_imp_prodinfo.LastChangedDateTime;
            }
            // Runs even when the source is null.
            AddOnInit(false);
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary>Sequence number.</summary>
        /// <value>integer</value>
        /// <remarks>[SeqNum] INT IDENTITY(1,1) NOT NULL</remarks>
        public Int32 SeqNum { get; internal set; }

        /// <value>integer</value>
        /// <remarks>[PriceListSeqNum] INT NOT NULL DEFAULT(0)</remarks>
        public Int32 PriceListSeqNum { get; set; }

        /// <value>integer</value>
        /// <remarks>[ColorSeqNum] INT NOT NULL DEFAULT(0)</remarks>
        public Int32 ColorSeqNum { get; set; }

        /// <value>up to 48 characters</value>
        /// <remarks>[SKU] VARCHAR(48) NOT NULL</remarks>
        public String SKU { get; set; }

        /// <value>up to 80 characters</value>
        /// <remarks>[FOBPoint] VARCHAR(80) NOT NULL DEFAULT('')</remarks>
        public String FOBPoint { get; set; }

        /// <value>up to 30 characters</value>
        /// <remarks>[AccountNumber] VARCHAR(30) NOT NULL DEFAULT('')</remarks>
        public String AccountNumber { get; set; }

        /// <value>up to 15 characters</value>
        /// <remarks>[SenderID] VARCHAR(15) NOT NULL DEFAULT('')</remarks>
        public String SenderID { get; set; }

        /// <value>up to 100 characters</value>
        /// <remarks>[InsertedBy] VARCHAR(100) NOT NULL DEFAULT('')</remarks>
        public String InsertedBy { get; internal set; }

        /// <value>DateTime</value>
        /// <remarks>[InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE())</remarks>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <value>up to 100 characters</value>
        /// <remarks>[LastChangedBy] VARCHAR(100) NOT NULL DEFAULT('')</remarks>
        public String LastChangedBy { get; internal set; }

        /// <value>DateTime</value>
        /// <remarks>[LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE())</remarks>
        public DateTime? LastChangedDateTime { get; internal set; }

        #region Custom Code

        /// <summary>Is this a record that already exists in the database.</summary>
        public override bool ExistsInDatabase { get { return this.SeqNum != 0; } }

        /// <summary>
        /// The negation of ExistsInDatabase, so a record with SeqNum 0 counts as an insert. Save
        /// itself tests ExistsInDatabase.
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>A default name for use when displaying this model to a user.</summary>
        /// <returns>string</returns>
        public override string DefaultFriendlyName { get { return EC_IMP_ProdInfo.TABLE; } }

        /// <summary>A unique ID for use when displaying this model to a user.</summary>
        /// <returns>string</returns>
        public override string DefaultFriendlyIdentity { get { return SeqNum.ToString(); } }

        #endregion
        #endregion


        #region Database methods

        /// <summary>Is this record Inserted or Updated to the database.</summary>
        /// <param name="skipValidation">Skips validation when true.</param>
        /// <returns>OperationResponseList</returns>
        /// <remarks>
        ///     PreSave
        ///     Validation
        ///     [SeqNum] is used to determine if insert/update should occur.
        ///     PostSave
        ///     Refresh
        /// </remarks>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until the branch for insert or update creates it. The catch block below
            // relies on that.
            OperationResponseList operationResponses = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //The PKID is set, so the row already exists
                    if (ExistsInDatabase)
                    {
                        // Runs PreSave, then validation, before any SQL is built. A validation
                        // result that marks the list as an error skips both the write and
                        // PostSave.
                        operationResponses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationResponses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponses.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!operationResponses.IsError)
                        {
                            // first controls the comma between SET assignments. The flag named
                            // unchanged becomes true as soon as any column differs from its cache,
                            // and it decides whether the UPDATE runs.
                            bool first = true;
                            bool unchanged = false;

                            cmd.CommandText = "UPDATE [dbo].[EC_IMP_ProdInfo] SET ";

                            // Only the six data columns are compared. InsertedBy,
                            // InsertedDateTime, LastChangedBy and LastChangedDateTime are never
                            // written by Save.
                            if (this.PriceListSeqNum != this._priceListSeqNum)
                            { cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum"; SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", this.PriceListSeqNum); unchanged = true; first = false; }
                            if (this.ColorSeqNum != this._colorSeqNum)
                            { cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum"; SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum); unchanged = true; first = false; }
                            // String != compares by value. If SKU was loaded as "A1" and is now
                            // "B2", and nothing else changed, the text becomes "UPDATE
                            // [dbo].[EC_IMP_ProdInfo] SET [SKU]=@SKU WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            if (this.SKU != this._sKU)
                            { cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[SKU]=@SKU"; SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, this.SKU)); unchanged = true; first = false; }
                            if (this.FOBPoint != this._fOBPoint)
                            { cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[FOBPoint]=@FOBPoint"; SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, EvalSqlString(false, true, this.FOBPoint)); unchanged = true; first = false; }
                            if (this.AccountNumber != this._accountNumber)
                            { cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[AccountNumber]=@AccountNumber"; SqlHelper.AddWithValue(cmd, "@AccountNumber", SqlDbType.VarChar, ACCOUNTNUMBER_SIZE, EvalSqlString(false, true, this.AccountNumber)); unchanged = true; first = false; }
                            if (this.SenderID != this._senderID)
                            { cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[SenderID]=@SenderID"; SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, this.SenderID)); unchanged = true; first = false; }

                            // The WHERE clause is appended even when no column changed. The
                            // resulting malformed statement is never executed, because the flag
                            // stays false.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum "; SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // Matching on LastChangedDateTime as well as SeqNum means the row is
                            // only updated if its stored timestamp still equals the value held
                            // here. A null needs IS NULL, because = NULL never matches in SQL.
                            if (this.LastChangedDateTime == null) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)this.LastChangedDateTime); }

                            //don't do an update if there is nothing changed
                            if (unchanged)
                            {
                                // Executes only when at least one column differs from its cache.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
                                operationResponses.AddResult("Save", sqlResponse);
                                // After a successful update, Refresh reloads the row and resets
                                // the caches, so an immediate second Save finds nothing to change.
                                if (!sqlResponse.IsError) { Refresh(); }
                            }

                            // Runs whether or not an UPDATE was issued, as long as no validation
                            // error stopped the save.
                            PostSave(operationResponses, skipValidation);
                        }
                    }
                    else //the PKID is not set, so the row is new and needs to be inserted
                    {
                        // The insert path follows the same sequence of PreSave, validation and a
                        // check of the error state as the update path.
                        operationResponses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponses.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponses.IsError)
                        {
                            // SeqNum and the four audit columns are left out. The database
                            // supplies the identity, the empty-string defaults and GETUTCDATE()
                            // for them.
                            cmd.CommandText = "INSERT INTO [dbo].[EC_IMP_ProdInfo] ([PriceListSeqNum],[ColorSeqNum],[SKU],[FOBPoint],[AccountNumber],[SenderID]) VALUES (@PriceListSeqNum,@ColorSeqNum,@SKU,@FOBPoint,@AccountNumber,@SenderID)";
                            SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", this.PriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, this.SKU));
                            SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, EvalSqlString(false, true, this.FOBPoint));
                            SqlHelper.AddWithValue(cmd, "@AccountNumber", SqlDbType.VarChar, ACCOUNTNUMBER_SIZE, EvalSqlString(false, true, this.AccountNumber));
                            SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, this.SenderID));

                            // The response carries the new identity value, which becomes this
                            // record's key.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponses.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Setting SeqNum before Refresh is required, because Refresh only
                                // queries when SeqNum is above 0. Refresh then loads the database
                                // defaults into the properties and caches.
                                this.SeqNum = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(operationResponses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                // operationResponses is assigned only after DbLogon.SqlCommand succeeds, so an
                // exception thrown before that point finds it null; a list is created here to
                // carry it.
                if (operationResponses == null) operationResponses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is returned in the list instead of being thrown, so callers must
                // check the result to see a failure.
                operationResponses.AddResult("Save", exception);
            }
            return operationResponses;
        }


        /// <summary>Refreshes this object from the database (overwrite current object values with that in database).</summary>
        /// <returns>bool indicating whether refresh was successful</returns>
        public override bool Refresh()
        {
            bool found = false;
            // A record with SeqNum 0 or below is never queried, and Refresh returns false for it.
            if (this.SeqNum > 0)
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            // When no row matches, the object keeps its current values and the
                            // method returns false.
                            if (rs.Read())
                            {
                                Init(rs);
                                found = true;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // A failed query also returns false, with the exception only logged. Init may
                    // already have changed some values by then.
                    LOG.Error(exception);
                    found = false;
                }
            }
            return found;
        }


        /// <summary>Returns an instance of EC_IMP_ProdInfo.</summary>
        /// <param name="SeqNum">Sequence number.</param>
        /// <returns>EC_IMP_ProdInfo</returns>
        /// <remarks>
        ///     (null) if id is not found
        /// </remarks>
        public static EC_IMP_ProdInfo Get(Int32 SeqNum)
        {
            EC_IMP_ProdInfo model = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // SeqNum is the identity column, so at most one row matches and a single Read
                    // is enough.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            model = new EC_IMP_ProdInfo(rs);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Null is returned both when no row matches and when the query fails. Only the log
                // tells the two apart.
                LOG.Error(exception);
                model = null;
            }
            return model;
        }

        /// <summary>Returns instances of EC_IMP_ProdInfo.</summary>
        /// <param name="SeqNum">Sequence numbers.</param>
        /// <returns>List of EC_IMP_ProdInfo</returns>
        /// <remarks>
        ///     0-count list if id is not found
        /// </remarks>
        public static List<EC_IMP_ProdInfo> Get(List<Int32> SeqNum)
        {
            List<EC_IMP_ProdInfo> models = new List<EC_IMP_ProdInfo>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The clause is left open. AddSqlInClause completes it with a condition on
                    // [SeqNum] built from the list and adds the parameters it needs, all named
                    // from "@Param".
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // One object per returned row, in the order the database returns them,
                        // which need not be the order of the input list. Ids with no row are
                        // simply absent.
                        while (rs.Read())
                        {
                            models.Add(new EC_IMP_ProdInfo(rs));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure returns an empty list, the same as finding no rows, so the caller
                // cannot tell the two apart.
                LOG.Error(exception);
                models = new List<EC_IMP_ProdInfo>();
            }
            return models;
        }


        /// <summary>Copies over the values from the cached values in this class.</summary>
        /// <returns>void</returns>
        public void ResetFromCached()
        {
            // Discards edits by copying every cache back into its property, including SeqNum.
            // After this call Save finds no changes.
            this.SeqNum = this._seqNum;
            this.PriceListSeqNum = this._priceListSeqNum;
            this.ColorSeqNum = this._colorSeqNum;
            this.SKU = this._sKU;
            this.FOBPoint = this._fOBPoint;
            this.AccountNumber = this._accountNumber;
            this.SenderID = this._senderID;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }


        /// <summary>Deletes this EC_IMP_ProdInfo.</summary>
        /// <param name="skipValidation">When true, skips any validation before deleting.</param>
        /// <returns>OperationResponseList</returns>
        /// <remarks>
        ///     Validation
        ///     PostDelete
        /// </remarks>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The list is created before the SeqNum check, so deleting a record with SeqNum 0
            // returns an empty, non-error list without touching the database.
            OperationResponseList operationResponses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            if (this.SeqNum != 0)
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Validation runs inside the try, so an exception it throws is caught and
                        // recorded in the list like a database error.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponses.Validation = validator.Validate(ModelOperation.Delete);
                        }

                        if (!operationResponses.IsError)
                        {
                            cmd.CommandText = "DELETE FROM [dbo].[EC_IMP_ProdInfo] WHERE [SeqNum]=@SeqNum"; SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                            operationResponses.AddResult("Delete", sqlResponse);
                            // PostDelete runs after the DELETE has executed, whether or not the
                            // delete reported an error.
                            PostDelete(operationResponses);
                            if (!sqlResponse.IsError)
                            {
                                // Only the key and the audit columns are cleared. The data columns
                                // keep their values, so a later Save inserts them again as a new
                                // row.
                                this.SeqNum = this._seqNum = 0; this.InsertedBy = this._insertedBy = ""; this.InsertedDateTime = this._insertedDateTime = null; this.LastChangedBy = this._lastChangedBy = ""; this.LastChangedDateTime = this._lastChangedDateTime = null;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    LOG.Error(exception);
                    operationResponses.AddResult("Delete", exception);
                }
            }
            return operationResponses;
        }

        #endregion


        #region Basic Methods

        public override string ToString()
        {
            // Returns the same fixed text for every instance, regardless of its values.
            return "EC_IMP_ProdInfo";
        }

        /// <summary>
        /// Equality rests on SeqNum alone, so any two records that have not been saved (both SeqNum
        /// 0) compare equal, as do two objects loaded from the same row.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null) && (obj is EC_IMP_ProdInfo) && ((EC_IMP_ProdInfo)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Uses the same key as Equals, so equal records hash alike. The hash of an unsaved record
        /// changes when Save assigns it a SeqNum.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.SeqNum.GetHashCode());
        }

        #endregion
    }
}
