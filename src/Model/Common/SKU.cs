/*
 * Maps rows of the SKU table to objects and writes them back. For each column it keeps a public
 * property that callers edit and a private field holding the value last loaded or saved. Rows are
 * read through BASE_QUERY and Init, which set both copies, so a loaded object starts with no
 * pending changes. Save compares each property with its field and builds an UPDATE of only the
 * changed columns, guarded by SeqNum and LastChangedDateTime, or runs an INSERT when SeqNum is
 * zero; after a successful write Refresh reloads the row so property and field agree again. Static
 * helpers look rows up by SeqNum or ColorSeqNum and run set-based updates and an inventory-type
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A zero SeqNum marks an object not yet stored, and that single value decides insert versus
    /// update, equality and the friendly identity.
    /// </summary>
    public class SKU : AbstractModel 
    {
        
        #region Logging
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(SKU).FullName);
        #endregion
        #region DB Defaults 
		/// <summary>
		/// Table and column names as stored in the database; CN_SkuValue maps to the column SKU,
		/// which shares the table's name.
		/// </summary>
		public static readonly string TABLE = "SKU";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_SkuValue = "SKU";
		public static readonly string CN_UPC = "UPC";
		public static readonly string CN_SenderID = "SenderID";
		public static readonly string CN_IDQualifier = "IDQualifier";
		public static readonly string CN_Manf_SKU = "Manf_SKU";
		public static readonly string CN_ExtraSpace = "ExtraSpace";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		#endregion

		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The ordinals in the trailing comments are the indexes Init reads, so adding, removing or
        /// reordering a column means changing Init to match. The string ends with a space so
        /// callers can append a WHERE clause directly. NOLOCK lets these reads see uncommitted rows
        /// rather than wait on locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
			"[SKU].[ColorSeqNum]," +	/* 0 */ 
			"[SKU].[SKU]," +	/* 1 */ 
			"[SKU].[UPC]," +	/* 2 */ 
			"[SKU].[SenderID]," +	/* 3 */ 
			"[SKU].[IDQualifier]," +	/* 4 */ 
			"[SKU].[Manf_SKU]," +	/* 5 */ 
			"[SKU].[ExtraSpace]," +	/* 6 */ 
			"[SKU].[SeqNum]," +	/* 7 */ 
			"[SKU].[InsertedBy]," +	/* 8 */ 
			"[SKU].[InsertedDateTime]," +	/* 9 */ 
			"[SKU].[LastChangedBy]," +	/* 10 */ 
			"[SKU].[LastChangedDateTime] " +	/* 11 */ 
            "FROM [dbo].[SKU] WITH(NOLOCK) ";

        #region Properties 
        /// <summary>
        /// Each property is paired with an underscore field holding the last value read from or
        /// written to the database. The property is what callers change, and Save writes only
        /// columns whose property differs from its field. The key and audit properties have
        /// internal setters, so only this assembly can set them.
        /// </summary>
        private int _colorSeqNum; public int ColorSeqNum { get; set; }
		private string _skuValue; public string SkuValue { get; set; }
		private string _uPC; public string UPC { get; set; }
		private string _senderID; public string SenderID { get; set; }
		private string _iDQualifier; public string IDQualifier { get; set; }
		private string _manf_SKU; public string Manf_SKU { get; set; }
		private string _extraSpace; public string ExtraSpace { get; set; }
		private int _seqNum; public int SeqNum { get; internal set; }
		private string _insertedBy; public string InsertedBy { get; internal set; }
		private DateTime? _insertedDateTime; public DateTime? InsertedDateTime { get; internal set; }		
		private string _lastChangedBy; public string LastChangedBy { get; internal set; }
		private DateTime? _lastChangedDateTime; public DateTime? LastChangedDateTime { get; internal set; }		
		#endregion

        #region Constructors 
        /// <summary>
        /// Sets every property and its cached field to the same empty value, so a new object has no
        /// pending changes and SeqNum 0 marks it for insert.
        /// </summary>
        public SKU()
        {
            ColorSeqNum = _colorSeqNum = 0;
            SkuValue = _skuValue = UPC = _uPC = SenderID = _senderID = IDQualifier = _iDQualifier = Manf_SKU = _manf_SKU = ExtraSpace = _extraSpace = "";
            SeqNum = _seqNum = 0;
            InsertedBy = _insertedBy = ""; InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = ""; LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey true (the default) SeqNum stays 0 from this(), so saving the copy
        /// inserts a new row; with false the copy keeps the source's key and saving updates that
        /// same row. Both properties and fields take the source's values, so the copy starts with
        /// no pending changes. A null source leaves the empty object built by this().
        /// </summary>
        public SKU(SKU sku, bool clearPrimaryKey = true)
            : this() // Used when copying for save as new...
        {
            if (sku != null)
            {
                ColorSeqNum = _colorSeqNum = sku.ColorSeqNum;
                SkuValue = _skuValue = sku.SkuValue;
                UPC = _uPC = sku.UPC;
                SenderID = _senderID = sku.SenderID;
                IDQualifier = _iDQualifier = sku.IDQualifier;
                Manf_SKU = _manf_SKU = sku.Manf_SKU;
                ExtraSpace = _extraSpace = sku.ExtraSpace;
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = sku.SeqNum;
                }
                InsertedBy = _insertedBy = sku.InsertedBy; InsertedDateTime = _insertedDateTime = sku.InsertedDateTime;
                LastChangedBy = _lastChangedBy = sku.LastChangedBy; LastChangedDateTime = _lastChangedDateTime = sku.LastChangedDateTime;
                // This runs after this() has already called AddOnInit(true), so a copy from a
                // non-null source gets both calls.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Copies the other object's values into the properties only, leaving the cached fields and
        /// SeqNum alone, so each differing data column becomes a pending change that the next Save
        /// writes to this object's own row. AddOnInit runs even when the argument is null.
        /// </summary>
        public void Merge(SKU sku)
        {
            if (sku != null)
            {
                ColorSeqNum = sku.ColorSeqNum;
                SkuValue = sku.SkuValue;
                UPC = sku.UPC;
                SenderID = sku.SenderID;
                IDQualifier = sku.IDQualifier;
                Manf_SKU = sku.Manf_SKU;
                ExtraSpace = sku.ExtraSpace;
                InsertedBy = sku.InsertedBy; InsertedDateTime = sku.InsertedDateTime;
                LastChangedBy = sku.LastChangedBy; LastChangedDateTime = sku.LastChangedDateTime;
            }
            AddOnInit(false);
        }
       
        /// <summary>
        /// Used by the lookups below after a successful Read, on a reader positioned on a
        /// BASE_QUERY row.
        /// </summary>
        internal SKU(System.Data.SqlClient.SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Reads by ordinal, so it depends on the column order of BASE_QUERY. Each string passes
        /// through Utilities.EvalStringIgnoreTab and the two dates come through
        /// SqlHelper.GetNullableDate, so they may be empty. Setting both property and field makes
        /// the loaded row the new baseline, which also discards any unsaved edits when Refresh
        /// calls it.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
			ColorSeqNum = _colorSeqNum = rs.GetInt32(0);
			SkuValue = _skuValue = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			UPC = _uPC = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			IDQualifier = _iDQualifier = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Manf_SKU = _manf_SKU = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			ExtraSpace = _extraSpace = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			SeqNum = _seqNum = rs.GetInt32(7);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);

        }
		#endregion

        #region Required AbstractModel Members 

        /// <summary>
        /// Example: a fresh SKU, or one whose delete succeeded, has SeqNum 0, so this is false and
        /// Save inserts.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        /// <summary>
        /// Shows "0" for an object not yet stored.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return TABLE; } } 
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>
        /// Update and insert follow the same order: create the response list, call PreSave,
        /// validate unless skipped, and stop before touching the database if validation put an
        /// error in the list. Any exception is logged and added to the list instead of thrown. If
        /// it happened before the list existed, one is created then, picking the operation from
        /// ExistsInDatabase.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator validator = null;

            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)                    // Full (or partial) Update...
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();                            
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!orl.IsError)
                        {
                            // doUpdate records whether any column changed; when none did, no
                            // statement runs but PostSave is still called.
                            bool first = true;
                            bool doUpdate = false;

                            // The UPDATE starts with no column list; each changed field appends
                            // "col=@col", with a comma before every one but the first. first is
                            // true only until the first column is added, so it means "this is the
                            // first column", not "add a comma".
                            cmd.CommandText = "UPDATE [dbo].[SKU] SET ";

                            // Each block compares the property with the cached field from the last
                            // load. Example: if only UPC and ExtraSpace changed, the text becomes
                            // UPDATE [dbo].[SKU] SET [UPC]=@UPC,[ExtraSpace]=@ExtraSpace, followed
                            // by the WHERE clause below.
                            if (ColorSeqNum != _colorSeqNum)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                                doUpdate = true;
                                first = false;
                            }
                            if (SkuValue != _skuValue)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[SKU]=@SKU";
                                // The Char sizes passed here match those in the INSERT branch, so
                                // a change to a column's width has to be made in both places.
                                SqlHelper.AddWithValue(cmd, "@SKU", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, SkuValue));
                                doUpdate = true;
                                first = false;
                            }
                            if (UPC != _uPC)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[UPC]=@UPC";
                                SqlHelper.AddWithValue(cmd, "@UPC", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, UPC));
                                doUpdate = true;
                                first = false;
                            }
                            if (SenderID != _senderID)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[SenderID]=@SenderID";
                                SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, SenderID));
                                doUpdate = true;
                                first = false;
                            }
                            if (IDQualifier != _iDQualifier)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[IDQualifier]=@IDQualifier";
                                SqlHelper.AddWithValue(cmd, "@IDQualifier", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, IDQualifier));
                                doUpdate = true;
                                first = false;
                            }
                            if (Manf_SKU != _manf_SKU)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[Manf_SKU]=@Manf_SKU";
                                SqlHelper.AddWithValue(cmd, "@Manf_SKU", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, Manf_SKU));
                                doUpdate = true;
                                first = false;
                            }
                            if (ExtraSpace != _extraSpace)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[ExtraSpace]=@ExtraSpace";
                                SqlHelper.AddWithValue(cmd, "@ExtraSpace", System.Data.SqlDbType.Char, 183, EvalSqlString(false, true, ExtraSpace));
                                doUpdate = true;
                                first = false;
                            }

                            // The row must match both the key and the LastChangedDateTime this
                            // object loaded, so a row changed elsewhere since the last load is not
                            // overwritten by this statement. IS NULL is written out because an
                            // equality test against a null value never matches in SQL.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            if (!LastChangedDateTime.HasValue)
                            {
                               cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (doUpdate)
                            {
                                // The second argument 1 is passed along with the command. On
                                // success Refresh reloads the row, so the fields match the saved
                                // values and LastChangedDateTime holds whatever the database now
                                // has, ready for the next save's check.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", response);

                                if (!response.IsError)
                                {
                                    Refresh();
                                }
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                    else // Insert...
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!orl.IsError)
                        {
                            // Only the seven data columns are inserted; SeqNum comes back as the
                            // identity, and the audit names and dates are whatever the row holds
                            // once Refresh reads it back.
                            cmd.CommandText = "INSERT INTO [dbo].[SKU] ([ColorSeqNum],[SKU],[UPC],[SenderID],[IDQualifier],[Manf_SKU],[ExtraSpace]) " + 
                                "VALUES (@ColorSeqNum,@SKU,@UPC,@SenderID,@IDQualifier,@Manf_SKU,@ExtraSpace)";

                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@SKU", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, SkuValue));
                            SqlHelper.AddWithValue(cmd, "@UPC", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, UPC));
                            SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.Char, 15, EvalSqlString(false, true, SenderID));
                            SqlHelper.AddWithValue(cmd, "@IDQualifier", System.Data.SqlDbType.Char, 2, EvalSqlString(false, true, IDQualifier));
                            SqlHelper.AddWithValue(cmd, "@Manf_SKU", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, Manf_SKU));
                            SqlHelper.AddWithValue(cmd, "@ExtraSpace", System.Data.SqlDbType.Char, 183, EvalSqlString(false, true, ExtraSpace));

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by it.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception thr)
            {
                LOG.Error(thr);
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", thr);
            }
            return orl;
        }

        /// <summary>
        /// Returns false when no row has this SeqNum, including SeqNum 0, or when the query throws;
        /// the error is logged, not rethrown. In both cases the object keeps its current values.
        /// </summary>
        public override bool Refresh()
        {
            bool isSuccess = false;
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            isSuccess = true;
                        }
                    }
                }
            }
            catch (Exception thr)
            {
                LOG.Error(thr);
                isSuccess = false;
            }
            return isSuccess;
        }
        #endregion

        #region Static Methods 

        /// <summary>
        /// Returns null both when no row matches and when the query fails, so callers cannot tell
        /// the two apart from the result.
        /// </summary>
        public static SKU Get(int SeqNum)
        {
            SKU returnVal = null;
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            returnVal = new SKU(rs);
                        }
                    }
                }
            }
            catch (Exception thr)
            {
                LOG.Error(thr);
                returnVal = null;
            }
            return returnVal;
        }

        /// <summary>
        /// AddSqlInClause receives the column and the list and extends the WHERE the text ends
        /// with. Rows come back in database order, not list order, and ids with no row are simply
        /// absent. On any exception the list is replaced by an empty one.
        /// </summary>
        public static List<SKU> Get(List<int> SeqNum)
        {
            List<SKU> returnVal = new List<SKU>();
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnVal.Add(new SKU(rs));
                        }
                    }
                }
            }
            catch (Exception thr)
            {
                LOG.Error(thr);
                returnVal = new List<SKU>();
            }
            return returnVal;
        }
        #endregion

        #region Instance Methods 
        /// <summary>
        /// Undoes unsaved edits by copying every cached field back into its property, including
        /// SeqNum and the audit values, so afterwards Save finds nothing to update.
        /// </summary>
        public void ResetFromCached()
        {
            ColorSeqNum = _colorSeqNum;
            SkuValue = _skuValue;
            UPC = _uPC;
            SenderID = _senderID;
            IDQualifier = _iDQualifier;
            Manf_SKU = _manf_SKU;
            ExtraSpace = _extraSpace;
            SeqNum = _seqNum;
            InsertedBy = _insertedBy; InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy; LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validation and the DELETE are keyed only on SeqNum, with no LastChangedDateTime
        /// condition like the one Save uses. PostDelete runs whether or not the delete reported an
        /// error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();                        
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!orl.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[SKU] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", response);
                        PostDelete(orl);
                        if (!response.IsError)
                        {
                            // Clearing the key and audit values makes ExistsInDatabase false while
                            // the data columns stay, so a later Save would insert those values as
                            // a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = ""; InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = ""; LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception thr)
            {
                LOG.Error(thr);
                orl.AddResult("Delete", thr);
            }
            return orl;
        }

        public override String ToString()
        {
            return "SKU"; 
        }

        /// <summary>
        /// Identity is SeqNum alone, so any two objects not yet stored (both SeqNum 0) compare
        /// equal; GetHashCode uses the same value so hashed collections agree with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is SKU && ((SKU)obj).SeqNum == this.SeqNum);
        }
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Only the property is set, not _colorSeqNum, so ResetFromCached would put ColorSeqNum
        /// back to 0. SeqNum stays 0, so saving this object inserts a row.
        /// </summary>
        internal SKU(int colorseqnum):this()
        {
            ColorSeqNum = colorseqnum;
        }

        /// <summary>
        /// When several rows share the ColorSeqNum, only the first row the reader returns is used.
        /// Null means either no row or a logged error.
        /// </summary>
        public static SKU GetFromColorSeqNum(int seqNum)
        {
            SKU returnVal = null;
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ColorSeqNum]=@ColorSeqNum";
                    SqlHelper.AddWithValue(cmd, "@ColorSeqNum", seqNum);
                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            returnVal = new SKU(rs);
                        }
                    }
                }
            }
            catch (Exception thr)
            {
                LOG.Error(thr);
            }
            return returnVal;
        }
        /// <summary>
        /// An empty list returns at once without a query. After reading, each requested ColorSeqNum
        /// with no row gets an unsaved placeholder from SKU(int). Example: input 5, 7, 9 with rows
        /// for 5 and 9 returns those two followed by a new SKU for 7. The check runs only when
        /// fewer rows came back than ids were asked for; with input 5, 5 and one row for 5 it runs,
        /// finds 5 both times and adds nothing. On an exception the error is logged and the rows
        /// read so far are returned.
        /// </summary>
        public static List<SKU> GetFromColorSeqNumList(List<int> SeqNums)
        {
            List<SKU> returnVal = new List<SKU>();
            if (SeqNums.Count > 0)
            {
                try
                {
                    using (var cmd = Database.DbLogon.SqlCommand)
                    {
                        cmd.CommandText = BASE_QUERY + "WHERE ";

                        SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[ColorSeqNum]", SeqNums, false, false);
                        using (var rs = cmd.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                returnVal.Add(new SKU(rs));
                            }
                        }
                        if (SeqNums.Count > returnVal.Count)
                        {
                            bool found = false;
                            foreach (int seqNum in SeqNums)
                            { 
                                found = false;
                                foreach (SKU sku in returnVal)
                                {
                                    if (seqNum == sku.ColorSeqNum)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    returnVal.Add(new SKU(seqNum));
                                }
                            }
                        }
                    }
                }
                catch (Exception thr)
                {
                    LOG.Error(thr);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Sets the SKU column of every row with that ColorSeqNum, not just one, with no
        /// concurrency check. Only an exception puts a result in the returned list; the outcome of
        /// ExecuteUpdate is not added to it.
        /// </summary>
        public static OperationResponseList UpdateSku(int colorseqnum, string newSkuvalue)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Update, false, TABLE);
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                try
                {
                    cmd.CommandText = " UPDATE SKU " +
                        " SET SKU = @newSkuValue" +
                        " WHERE COLORSEQNUM = @colorseqnum ";

                    SqlHelper.AddWithValue(cmd, "@newSkuValue", System.Data.SqlDbType.NChar, newSkuvalue);
                    SqlHelper.AddWithValue(cmd, "@colorseqnum", System.Data.SqlDbType.NChar, colorseqnum);
                    SqlHelper.ExecuteUpdate(cmd, null);
                }
                catch (Exception thr)
                {
                    orl.AddResult("UpdateSku", thr);
                }
            }

            return orl;
        }

        /// <summary>
        /// Copies SenderID from the PriceEC row reached through ColorAdd's PriceListSeqNum onto
        /// each SKU whose value differs. SKU rows with no matching PriceEC row are left alone,
        /// because a &lt;&gt; comparison against NULL is never true. There is no catch here, so
        /// errors reach the caller.
        /// </summary>
        public static void UpdateFromPriceEC()
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = "UPDATE SKU SET SKU.[SenderID] = PriceEC.[SenderID] " +
                    "FROM SKU WITH (NOLOCK) LEFT OUTER JOIN ColorAdd WITH (NOLOCK) ON (SKU.[ColorSeqNum] = ColorAdd.[ColorSeqNum])" +
                    " LEFT OUTER JOIN PriceEC WITH (NOLOCK) ON (ColorAdd.[PriceListSeqNum] = PriceEC.[PriceListSeqNum]) WHERE PriceEC.[SenderID] <> SKU.[SenderID] ";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Finds the SKU row with this value, follows ColorAdd and PriceList to its Pr_Code and has
        /// dbo.InvType classify it; InventoryTypeHelper.ToInvType turns the returned text into the
        /// enum, replacing the Unknown start value. Exceptions are not caught here.
        /// </summary>
        public static InventoryType GetInventoryTypeFromSku(string sku)
        {
            InventoryType returnVal = InventoryType.Unknown;

            using (var cmd = Database.DbLogon.SqlCommand)
            {
                SqlHelper.AddWithValue(cmd, "@sku", sku);
                cmd.CommandText = "Select dbo.InvType(Pr_Code) "
                                + "From SKU with (NoLock) "
                                + "Left outer join ColorAdd with(NoLock) on ColorAdd.ColorSeqNum = SKU.ColorSeqNum "
                                + "Left outer join PriceList with(NoLock) on PriceList.SeqNum = ColorAdd.PriceListSeqNum "
                                + "Where Sku.[Sku] = @sku ";

                returnVal = InventoryTypeHelper.ToInvType(SqlHelper.ExecuteScalar<string>(cmd, ""));                
            }

            return returnVal;
        }

    }
}
