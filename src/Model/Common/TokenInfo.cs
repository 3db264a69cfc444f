using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{

    /// <summary>
    /// General information about a particular user token used in a credit card transaction or for autopayment.
    /// 
    /// This object provides direct mapping to the backend database,
    /// all SQL is contained in this object with the assumption that the table layout
    /// may change in the future.  This provides SQL encapsulation, support the use
    /// of abstract models and full modularity.
    /// 
    /// </summary>
    public class TokenInfo : AbstractModel
    {
        /// <summary>
        /// Logger instance for this class
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TokenInfo).FullName);

        #region constants

        /// <summary>
        /// Database table name used by this object.
        /// </summary>
        public static readonly string TABLE = "TokenInfo";

        #region column names

        /// <summary>
        /// Column name to use when performing queries against the SeqNum field for this model.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// Column name to use when performing queries against the CustSeqNum field for this model.
        /// </summary>
        public static readonly string CN_CustSeqNum = "CustSeqNum";

        /// <summary>
        /// Column name to use when performing queries against the Token field for this model.
        /// </summary>
        public static readonly string CN_Token = "Token";
       
        /// <summary>
        /// Column name to use when performing queries against the BillingZip field for this model.
        /// </summary>
        public static readonly string CN_BillingZip = "BillingZip";
       
        /// <summary>
        /// Column name to use when performing queries against the Expiry field for this model.
        /// </summary>
        public static readonly string CN_Expiry = "Expiry";
       
        /// <summary>
        /// Column name to use when performing queries against the Note field for this model.
        /// </summary>
        public static readonly string CN_Note = "Note";
       
        /// <summary>
        /// Column name to use when performing queries against the InternalUse field for this model.
        /// </summary>
        public static readonly string CN_InternalUse = "InternalUse";
       
        /// <summary>
        /// Column name to use when performing queries against the Inactive field for this model.
        /// </summary>
        public static readonly string CN_Inactive = "Inactive";
       
        /// <summary>
        /// Column name to use when performing queries against the InsertedBy field for this model.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
       
        /// <summary>
        /// Column name to use when performing queries against the InsertedDateTime field for this model.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
       
        /// <summary>
        /// Column name to use when performing queries against the LastChangedBy field for this model.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
       
        /// <summary>
        /// Column name to use when performing queries against the LastChangedDateTime field for this model.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
       
        #endregion
        #region model field size constants

        /// <summary>
        /// The maximum length allowed for the Token field. If attempting to assign a larger
        /// value to the Token field, it will be truncated without error.
        /// </summary>
        public static readonly int TOKEN_SIZE = 100;
        /// <summary>
        /// The maximum length allowed for the BillingZip field. If attempting to assign a larger
        /// value to the BillingZip field, it will be truncated without error.
        /// </summary>
        public static readonly int BILLINGZIP_SIZE = 20;
        /// <summary>
        /// The maximum length allowed for the Expiry field. If attempting to assign a larger
        /// value to the Expiry field, it will be truncated without error.
        /// </summary>
        public static readonly int EXPIRY_SIZE = 10;
        /// <summary>
        /// The maximum length allowed for the Note field. If attempting to assign a larger
        /// value to the Note field, it will be truncated without error.
        /// </summary>
        public static readonly int NOTE_SIZE = 500;
        /// <summary>
        /// The maximum length allowed for the InsertedBy field. If attempting to assign a larger
        /// value to the InsertedBy field, it will be truncated without error.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// The maximum length allowed for the LastChangedBy field. If attempting to assign a larger
        /// value to the LastChangedBy field, it will be truncated without error.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        /// <summary>
        /// Base SQL query used for SELECT queries.
        /// This may be updated between releases, and should not be referenced elsewhere in code.
        /// </summary> 
        internal static string BASE_QUERY = "SELECT " +
            "[TokenInfo].[SeqNum],[TokenInfo].[CustSeqNum],[TokenInfo].[Token],[TokenInfo].[BillingZip],[TokenInfo].[Expiry],[TokenInfo].[Note],[TokenInfo].[InternalUse],[TokenInfo].[Inactive],[TokenInfo].[InsertedBy],[TokenInfo].[InsertedDateTime],[TokenInfo].[LastChangedBy],[TokenInfo].[LastChangedDateTime] FROM [dbo].[TokenInfo] WITH(NOLOCK) ";

        #endregion

        #region fields

        /// <summary>
        /// These fields cache the values last loaded, saved or set in a constructor. Save compares
        /// the public properties with them to decide what to update, and ResetFromCached restores
        /// from them.
        /// </summary>
        private int _seqNum;
        private int _custSeqNum;
        private string _token;
        private string _billingZip;
        private string _expiry;
        private string _note;
        private bool _internalUse;
        private bool _inactive;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region constructors

        /// <summary>
        /// Create an empty model object.
        /// </summary>
        public TokenInfo()
        {
            // Both the property and its cache are set, so a new object starts with no pending
            // changes.
            this._seqNum = this.SeqNum = 0;
            this._custSeqNum = this.CustSeqNum = 0;
            this.Token = this._token = "";
            this.BillingZip = this._billingZip = "";
            this.Expiry = this._expiry = "";
            this.Note = this._note = "";
            this._internalUse = this.InternalUse = false;
            this._inactive = this.Inactive = false;
            this._insertedBy = this.InsertedBy = "";
            this._insertedDateTime = this.InsertedDateTime = null;
            this._lastChangedBy = this.LastChangedBy = "";
            this._lastChangedDateTime = this.LastChangedDateTime = null;
            this.AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor, assigns the values of the supplied object to this object.
        /// Any caching of read-only properties (e.g. _versionStamp and _lastChangedDateTime)
        /// is not copied from the supplied object to this object.
        /// </summary>
        /// <param name="tokeninfo">the object to copy</param>
        /// <param name="clearPrimaryKey">a boolean value indicating to clear the primary key(s) when copying, true by default. If the primary key is not cleared then both objects will reference the same object in the database when performing database-related operations.</param>
        public TokenInfo(TokenInfo tokeninfo, bool clearPrimaryKey = true) : this()
        {
            if (tokeninfo != null)
            {
                // The key is kept only on request. By default the copy has SeqNum 0 and its first
                // Save inserts a new row.
                if (!clearPrimaryKey) this._seqNum = this.SeqNum = tokeninfo.SeqNum;
                this._custSeqNum = this.CustSeqNum = tokeninfo.CustSeqNum;
                this.Token = this._token = tokeninfo.Token;
                this.BillingZip = this._billingZip = tokeninfo.BillingZip;
                this.Expiry = this._expiry = tokeninfo.Expiry;
                this.Note = this._note = tokeninfo.Note;
                this._internalUse = this.InternalUse = tokeninfo.InternalUse;
                this._inactive = this.Inactive = tokeninfo.Inactive;
                this._insertedBy = this.InsertedBy = tokeninfo.InsertedBy;
                this._insertedDateTime = this.InsertedDateTime = tokeninfo.InsertedDateTime;
                this._lastChangedBy = this.LastChangedBy = tokeninfo.LastChangedBy;
                this._lastChangedDateTime = this.LastChangedDateTime = tokeninfo.LastChangedDateTime;
                // AddOnInit runs only when a source was supplied; the default constructor has
                // already run it once.
                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// Creates an object from the supplied DataReader, invoked with a MoveNext()
        /// already called.
        /// </summary>
        /// <param name="rs"></param>
        internal TokenInfo(SqlDataReader rs) : this()
        {
            this.Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Initialize this model from a SqlDataReader.
        /// </summary>
        /// <param name="rs"></param>
        private void Init(SqlDataReader rs)
        {
            // Column ordinals follow the column order in BASE_QUERY, so the two must change
            // together. The string columns are read with GetString, which throws on a database
            // NULL, so those columns are expected to be non-null.
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.CustSeqNum = this._custSeqNum = rs.GetInt32(1);
            this.Token = this._token = rs.GetString(2).EvalStringIgnoreTab();
            this.BillingZip = this._billingZip = rs.GetString(3).EvalStringIgnoreTab();
            this.Expiry = this._expiry = rs.GetString(4).EvalStringIgnoreTab();
            this.Note = this._note = rs.GetString(5).EvalStringIgnoreTab();
            // The flag columns are read as a byte and turned into bool, falling back to false.
            this.InternalUse = this._internalUse = Utilities.ConvertType<bool>(rs.GetByte(6), false);
            this.Inactive = this._inactive = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            this.InsertedBy = this._insertedBy = rs.GetString(8).EvalStringIgnoreTab();
            this.InsertedDateTime = this._insertedDateTime = rs.GetNullableDate(9);
            this.LastChangedBy = this._lastChangedBy = rs.GetString(10).EvalStringIgnoreTab();
            this.LastChangedDateTime = this._lastChangedDateTime = rs.GetNullableDate(11);

        }

        /// <summary>
        /// Copies all values from the supplied object to this object 
        /// with exception of the insertion and last changed cache fields.
        /// </summary>
        /// <param name="tokeninfo"></param>
        public void Merge(TokenInfo tokeninfo)
        {
            if (tokeninfo != null)
            {
                // SeqNum is not copied and the caches are not touched, so every value that differs
                // from the cache is written by the next Save. The copied audit values are not
                // persisted by Save.
                this.CustSeqNum = tokeninfo.CustSeqNum;
                this.Token = tokeninfo.Token;
                this.BillingZip = tokeninfo.BillingZip;
                this.Expiry = tokeninfo.Expiry;
                this.Note = tokeninfo.Note;
                this.InternalUse = tokeninfo.InternalUse;
                this.Inactive = tokeninfo.Inactive;
                this.InsertedBy = tokeninfo.InsertedBy;
                this.InsertedDateTime = tokeninfo.InsertedDateTime;
                this.LastChangedBy = tokeninfo.LastChangedBy;
                this.LastChangedDateTime = tokeninfo.LastChangedDateTime;
            }

            this.AddOnInit(false);
        }

        #endregion

        #region accessors

        /// <summary>
        /// Get the auto-generated serial number for each record.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Get or set the CustSeqNum value.
        /// </summary>
        public int CustSeqNum { get; set; }

        /// <summary>
        /// Get or set the Token value.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Get or set the BillingZip value.
        /// </summary>
        public string BillingZip { get; set; }

        /// <summary>
        /// Get or set the Expiry value.
        /// </summary>
        public string Expiry { get; set; }

        /// <summary>
        /// Get or set the Note value.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Get or set the InternalUse value.
        /// </summary>
        public bool InternalUse { get; set; }

        /// <summary>
        /// Get or set the Inactive value.
        /// </summary>
        public bool Inactive { get; set; }

        /// <summary>
        /// Get the value for the user that inserted this record.
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Date this record was first inserted.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Get the value for the user who made the most recent change to this record.
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Date this record was last changed.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #region read-only properties

        /// <summary>
        /// Indicates whether or not this model has been saved to the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // SeqNum 0 is the marker for a record not yet stored; identities assigned on
                // insert are expected to be non-zero.
                return (this.SeqNum != 0);
            }
        }

        /// <summary>
        /// Boolean value indicating whether the next save operation will perform an INSERT.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }

        /// <summary>
        /// Returns standard identifying information, typically the SeqNum.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// The class name
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Save the object(INSERT or UPDATE) and invokes validation by default.
        /// </summary>
        /// <param name="skipValidation">Set to true to skip validation checks (default=false)</param>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator val = null;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so changes it makes are validated.
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            val = this.GetDataValidator();
                            response.Validation = val.Validate(ModelOperation.Update);
                        }

                        // Validation errors, or errors added by PreSave, stop the write and
                        // PostSave.
                        if (!response.IsError)
                        {
                            bool bFirstValue = true;
                            bool bPerformUpdate = false;

                            cmd.CommandText = "UPDATE [dbo].[TokenInfo] SET ";

                            // Only properties that differ from their cached private field are
                            // written, so an UPDATE touches just the columns changed since the
                            // last load or save. Audit columns are never written here.
                            if (this.CustSeqNum != this._custSeqNum)
                            {
                                cmd.CommandText += (!bFirstValue ? "," : "") + "[CustSeqNum]=@CustSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CustSeqNum", this.CustSeqNum);
                                bPerformUpdate = true;
                                bFirstValue = false;
                            }

                            if (this.Token != this._token)
                            {
                                cmd.CommandText += (!bFirstValue ? "," : "") + "[Token]=@Token";
                                SqlHelper.AddWithValue(cmd, "@Token", SqlDbType.VarChar, TOKEN_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Token));
                                bPerformUpdate = true;
                                bFirstValue = false;
                            }

                            if (this.BillingZip != this._billingZip)
                            {
                                cmd.CommandText += (!bFirstValue ? "," : "") + "[BillingZip]=@BillingZip";
                                SqlHelper.AddWithValue(cmd, "@BillingZip", SqlDbType.VarChar, BILLINGZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BillingZip));
                                bPerformUpdate = true;
                                bFirstValue = false;
                            }

                            if (this.Expiry != this._expiry)
                            {
                                cmd.CommandText += (!bFirstValue ? "," : "") + "[Expiry]=@Expiry";
                                SqlHelper.AddWithValue(cmd, "@Expiry", SqlDbType.VarChar, EXPIRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Expiry));
                                bPerformUpdate = true;
                                bFirstValue = false;
                            }

                            if (this.Note != this._note)
                            {
                                cmd.CommandText += (!bFirstValue ? "," : "") + "[Note]=@Note";
                                SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note));
                                bPerformUpdate = true;
                                bFirstValue = false;
                            }

                            if (this.InternalUse != this._internalUse)
                            {
                                cmd.CommandText += (!bFirstValue ? "," : "") + "[InternalUse]=@InternalUse";
                                SqlHelper.AddWithValue(cmd, "@InternalUse", this.InternalUse);
                                bPerformUpdate = true;
                                bFirstValue = false;
                            }

                            if (this.Inactive != this._inactive)
                            {
                                cmd.CommandText += (!bFirstValue ? "," : "") + "[Inactive]=@Inactive";
                                SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);
                                bPerformUpdate = true;
                                bFirstValue = false;
                            }

                            // The WHERE clause is always built, even when nothing changed; it only
                            // runs when bPerformUpdate is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                            // Optimistic concurrency: the row only matches if LastChangedDateTime
                            // still equals the value loaded into this object. If another writer
                            // has changed the row since, no row matches.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // When no property changed, no SQL is executed, but PostSave still
                            // runs.
                            if (bPerformUpdate)
                            {
                                // The expected row count of 1 is passed along, so an update that
                                // matches no row (stale LastChangedDateTime or a deleted row) is
                                // reported through the result.
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Reloading resets the cached fields and the server-set audit
                                    // values, so the next Save compares against what is now
                                    // stored.
                                    this.Refresh();
                                }
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            val = this.GetDataValidator();
                            response.Validation = val.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // Audit columns are left out of the INSERT, so their values come from
                            // the database. They are only seen here after the Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[TokenInfo] ([CustSeqNum],[Token],[BillingZip],[Expiry],[Note],[InternalUse],[Inactive]) VALUES (@CustSeqNum,@Token,@BillingZip,@Expiry,@Note,@InternalUse,@Inactive)";

                            SqlHelper.AddWithValue(cmd, "@CustSeqNum", this.CustSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Token", SqlDbType.VarChar, TOKEN_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Token));
                            SqlHelper.AddWithValue(cmd, "@BillingZip", SqlDbType.VarChar, BILLINGZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BillingZip));
                            SqlHelper.AddWithValue(cmd, "@Expiry", SqlDbType.VarChar, EXPIRY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Expiry));
                            SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note));
                            SqlHelper.AddWithValue(cmd, "@InternalUse", this.InternalUse);
                            SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);

                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // The new identity becomes SeqNum before Refresh, because Refresh
                                // looks the row up by SeqNum. After this, ExistsInDatabase is true
                                // and the next Save updates.
                                this.SeqNum = result.Identity;
                                this.Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }
            return response;
        }

        /// <summary>
        /// Refreshes this model with the latest value in the database,
        /// returns true if the object is found and updated;
        /// returns false if the object is not found or an error occurred.
        /// </summary> 
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY reads WITH(NOLOCK), so the refreshed values may include
                    // uncommitted changes from other sessions.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        // When no row has this SeqNum, the object is left unchanged and false is
                        // returned.
                        if (rs.Read())
                        {
                            this.Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Static method used to query the database to retrieve the TokenInfo specified by the parameters defined in this signature.
        /// Returns null if an error occurs, an empty result was returned, or object not found.
        /// </summary>
        public static TokenInfo Get(int SeqNum)
        {
            TokenInfo ret = null;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read()) ret = new TokenInfo(rs);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Static method used to query the database to retrieve the TokenInfo objects specified by the supplied list of SeqNum values.
        /// Returns an empty list if an error occurs or no objects were found.
        /// </summary>
        public static List<TokenInfo> Get(List<int> SeqNum)
        {
            var ret = new List<TokenInfo>();
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The helper appends the IN clause for the supplied SeqNum values after the
                    // "WHERE " already in the text.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read()) ret.Add(new TokenInfo(rs));
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = new List<TokenInfo>();
            }

            return ret;
        }

        /// <summary>
        /// Resets all fields to their cache value from this object (undo all changes).
        /// </summary>
        public void ResetFromCached()
        {
            // Restores SeqNum too, so an object whose key was set after loading goes back to its
            // loaded key.
            this.SeqNum = this._seqNum;
            this.CustSeqNum = this._custSeqNum;
            this.Token = this._token;
            this.BillingZip = this._billingZip;
            this.Expiry = this._expiry;
            this.Note = this._note;
            this.InternalUse = this._internalUse;
            this.Inactive = this._inactive;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Delete the object from the database and invokes validation by default.
        /// </summary>
        /// <param name="skipValidation">Set to true to skip validation checks (default=false)</param>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator val = null;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        val = this.GetDataValidator();
                        response.Validation = val.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[TokenInfo] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", result);

                        // PostDelete runs before the key is cleared, so it still sees this
                        // record's SeqNum.
                        PostDelete(response);

                        if (!result.IsError)
                        {
                            // After a successful delete, the key and audit fields are cleared, so
                            // a later Save inserts this data as a new row. The other properties
                            // keep their values.
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                response.AddResult("Delete", e);
            }

            return response;
        }

        /// <summary>
        /// Overrides the ToString method.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "TokenInfo";
        }

        /// <summary>
        /// Overrides the Equals method.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            // Equality uses SeqNum only, so any two unsaved objects (SeqNum 0) compare equal.
            return obj != null && obj is TokenInfo && ((TokenInfo)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Overrides the GetHashCode method.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hash follows SeqNum, matching Equals. Changing SeqNum after an insert changes the
            // hash of an object already stored in a hash set or dictionary.
            return this.SeqNum.GetHashCode();
        }



        #endregion

        /// <summary>
        /// Format the description of the token to be used in a combo popup.
        /// </summary>
        /// <returns></returns>
        public string TokenAlias
        {
            get
            {
                // Card alias, expiry and note, separated by four spaces. Example: "Visa - 1111
                // 12/25    home card".
                return TokenInfo.GetAliasFromToken(this.Token) +
                    "    " + FormatExpiry(this.Expiry) +
                    "    " + this.Note;
            }
        }
        #region custom methods

        /// <summary>
        /// Gets the SQL Server default data validator object for this class.
        /// </summary>
        /// <returns></returns>
        public override IDataValidator GetDataValidator()
        {
            return new TokenInfoValidator(this);
        }

        /// <summary>
        /// Subclass hook used internally on construction and on demand from the user;
        /// called AFTER normal construction.  When true is supplied, the value is being
        /// assigned from the constructor.
        /// </summary>
        /// <param name="isDefaultConstructor"></param>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            base.AddOnInit(isDefaultConstructor);

            // Slashes are removed from the Expiry property but not from the _expiry cache. A
            // loaded value such as "12/25" therefore reads as changed and is written back as
            // "1225" on the next Save.
            this.Expiry = Expiry.Replace("/", "");
        }

        /// <summary>
        /// Returns a date in MM/YY format from an expiry date in MMYY, YYYYMM or YYYYMMDD format.
        /// </summary>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public static string FormatExpiry(string inDate)
        {
            // tmp starts with the slashes removed, but the length checks and substrings use the
            // original inDate. Any length other than 4, 6 or 8 is returned slash-free and
            // otherwise as it is. A null inDate throws.
            string tmp = inDate.Replace("/", "");
            if (inDate.Length == 4)
            {
                // MMYY: "1225" becomes "12/25".
                tmp = inDate.Substring(0, 2) + "/" + inDate.Substring(2, 2);
            }
            else if (inDate.Length == 6 || inDate.Length == 8)
            {
                // YYYYMM and YYYYMMDD give month then two-digit year: "202512" and "20251231" both
                // become "12/25".
                tmp = inDate.Substring(4, 2) + "/" + inDate.Substring(2, 2);
            }
            return tmp;
        }

        /// <summary>
        /// Return an alias (card type - last 4 digits) from the given token.
        /// </summary>
        /// <param name="inToken"></param>
        /// <returns></returns>
        public static string GetAliasFromToken(string inToken)
        {
            string vendor = "";
            string digits = "";
            string pinter = "";

            try
            {
                if (!String.IsNullOrEmpty(inToken) && !inToken.Equals("Manual Receipt"))
                {
                    int offset = 2;

                    if (Database.DbLogon.SystemConfiguration.PaymentSettings.Processor == CreditCardProcessor.ObvitecPay)
                    {
                        offset = 1;
                    }
                    // The card prefix is read from the second character, skipping the first. It is
                    // two characters long, or one when the processor is ObvitecPay. Example:
                    // token "x4111...1111" gives "41", which maps to Visa. A token shorter than
                    // the prefix or last-four reads throws and yields "Token Error".
                    pinter = inToken.Substring(1, offset);

                    switch (pinter[0])
                    {
                        case '3':
                            // A prefix starting with '3' that matches none of these values is left
                            // as the raw digits, giving for example "39 - 1111".
                            if (pinter == "36" || pinter == "38")
                                pinter = "Diners Club";
                            else if (pinter == "35")
                                pinter = "JCB";
                            else if (pinter == "34" || pinter == "37" || pinter == "3")
                                pinter = "American Express";

                            break;
                        case '4':
                            pinter = "Visa";
                            break;
                        case '5':
                            // A '5' prefix outside these values, such as "56", stays as digits
                            // rather than a card name.
                            if (pinter == "51" || pinter == "52" || pinter == "53" || pinter == "54" || pinter == "55" || pinter == "5")
                                pinter = "Mastercard";

                            break;
                        case '6':
                            if (pinter == "60" || pinter == "65" || pinter == "6")
                                pinter = "Discover";

                            break;
                        // Any first digit other than 3 to 6 is treated as an eCheck. The alias is
                        // then just "eCheck", without the last four digits.
                        default:
                            pinter = "eCheck";
                            break;
                    }
                    // The last four characters of the token are shown. Example: a token ending in
                    // "1111" with Visa gives "Visa - 1111".
                    digits = inToken.Substring(inToken.Length - 4);
                }

                if (pinter != "eCheck")
                {
                    // A null or empty token, or "Manual Receipt", leaves both parts empty, so an
                    // empty string is returned.
                    if (!String.IsNullOrEmpty(pinter) || !String.IsNullOrEmpty(digits))
                    {
                        vendor = pinter + " - " + digits;
                    }
                }
                else
                {
                    vendor = pinter;
                }
            }
            catch (Exception)
            {
                vendor = "Token Error";
            }

            return vendor;
        }

        /// <summary>
        /// Returns true if the given amount is a negative number.
        /// </summary>
        /// <param name="inAmount"></param>
        /// <returns></returns>
        public static bool IsForcedCredit(string inAmount)
        {
            double d = 0;
            try
            {
                d = Convert.ToDouble(inAmount);
            }
            catch (Exception)
            {
                d = 0;
            }

            return (d < 0);
        }

        /// <summary>
        /// Returns a list of all tokens associated with the supplied customer seq num.
        /// </summary>
        /// <param name="customerSeqNum"></param>
        /// <param name="activeOnly">specify true to only include tokens that are not inactive (default=true)</param>
        /// <param name="includeInternalUse">specify true to also include tokens marked for internal use (default=false)</param>
        /// <returns></returns>
        public static List<TokenInfo> List(int customerSeqNum, bool activeOnly = true, bool includeInternalUse = false)
        {
            var ret = new List<TokenInfo>();
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " WHERE [CustSeqNum]=@CustSeqNum ";
                    SqlHelper.AddWithValue(cmd, "@CustSeqNum", customerSeqNum);

                    if (activeOnly)
                    {
                        cmd.CommandText += " AND [Inactive]=0 ";
                    }

                    if (includeInternalUse)
                    {
                        // IN (0,1) admits both flag values, so internal-use tokens are listed
                        // alongside the others.
                        cmd.CommandText += " AND [InternalUse] IN (0,1) ";
                    }
                    else
                    {
                        cmd.CommandText += " AND [InternalUse]=0 ";
                    }

                    // Tokens come back oldest first by identity.
                    cmd.CommandText += " ORDER BY [SeqNum] ASC";

                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read()) ret.Add(new TokenInfo(rs));
                    }
                }
            }
            catch (Exception)
            {
                ret = new List<TokenInfo>();
            }

            return ret;
        }

        /// <summary>
        /// Looks up one token string for one customer. If several rows match, only the first read
        /// is returned. Returns null when there is no match or on error.
        /// </summary>
        public static TokenInfo Get(int custseqnum, string token)
        {
            TokenInfo ret = null;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Token]=@Token AND [CustSeqNum]=@CustSeqNum";
                    SqlHelper.AddWithValue(cmd, "@Token", token);
                    SqlHelper.AddWithValue(cmd, "@CustSeqNum", custseqnum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read()) ret = new TokenInfo(rs);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = null;
            }

            return ret;
        }



        #endregion
    }
}
