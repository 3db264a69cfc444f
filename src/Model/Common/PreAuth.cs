/*
 * Maps one row of the dbo.PreAuth table, which ties a retrieval reference, amount, token and used
 * flag to a document identified by type and sequence number, onto an object and writes it back.
 * Every persisted column has a public property plus a private cached copy. Constructors, Init and
 * a successful Delete set both, while callers and Merge change only the property, and Save
 * compares the two to build an UPDATE of just the changed columns. After a successful insert or
 * update, Refresh reloads the row so the cache matches the database again. Static Get overloads
 * look rows up by key, key list, document or RetRef, and PostSave links a stored card token to a
 * recurring AR head after inserts.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Overrides AbstractModel's persistence members; Save and Delete call the base hooks PreSave,
    /// PostSave and PostDelete around their SQL.
    /// </summary>
    public class PreAuth: AbstractModel
    {
        #region ------------------- ATTRIBUTES 

        /// <summary>
        /// NLog logger named after the full type name; Save, Refresh, Delete and the key-based Get
        /// overloads use it to record caught exceptions.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PreAuth).FullName);

        #region ------------------- TABLE, COLUMN NAMES

        /// <summary>
        /// Table name; it is also spliced into the static Delete's SQL text and returned as
        /// DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "PreAuth";

        public static readonly string CN_SeqNum = "SeqNum";

        public static readonly string CN_DocType = "DocType";

        public static readonly string CN_DocSeqNum = "DocSeqNum";

        public static readonly string CN_RetRef = "RetRef";

        public static readonly string CN_Amount = "Amount";

        public static readonly string CN_PreAuthUsed = "PreAuthUsed";

        public static readonly string CN_InsertedBy = "InsertedBy";

        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        public static readonly string CN_LastChangedBy = "LastChangedBy";

        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly string CN_Token = "Token";

        public static readonly string CN_ObvitecExpireDateTime = "ObvitecExpireDateTime";

        #endregion ------------------- TABLE, COLUMN NAMES

        #region ------------------- FIELD SIZE LIMITS

        /// <summary>
        /// Declared length of the RetRef VarChar parameter that Save binds on both insert and
        /// update.
        /// </summary>
        public static readonly int RETREF_SIZE = 80;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Declared length of the Token VarChar parameter that Save binds on both insert and
        /// update.
        /// </summary>
        public static readonly int TOKEN_SIZE = 100;

        #endregion ------------------- FIELD SIZE LIMITS

        #region ------------------- OTHER QUERIES

        /// <summary>
        /// The column order here fixes the ordinals 0 to 11 that Init reads, so adding or moving a
        /// column means changing Init in step. Callers append their own WHERE clause after the
        /// trailing space, and the NOLOCK hint applies to every read built from this text.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [PreAuth].[SeqNum],[PreAuth].[DocType],[PreAuth].[DocSeqNum],[PreAuth].[RetRef],[PreAuth].[Amount],[PreAuth].[PreAuthUsed],[PreAuth].[InsertedBy],[PreAuth].[InsertedDateTime],[PreAuth].[LastChangedBy],[PreAuth].[LastChangedDateTime],[PreAuth].[Token],[PreAuth].[ObvitecExpireDateTime] FROM [dbo].[PreAuth] WITH(NOLOCK) ";

        #endregion ------------------- OTHER QUERIES

        #region ------------------- PROPERTIES

        /// <summary>
        /// Identity key assigned by the database; 0 means the row has not been inserted, which
        /// drives ExistsInDatabase, IsInsert and the branch Save takes.
        /// </summary>
        public System.Int32 SeqNum { get; internal set; }

        public System.Int32 DocType { get; set; }

        public System.Int32 DocSeqNum { get; set; }

        public System.String RetRef { get; set; }

        public System.Double Amount { get; set; }

        public System.Boolean PreAuthUsed { get; set; }

        /// <summary>
        /// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are never written by
        /// Save; they only get values from Init (after a read or Refresh), the copy constructor,
        /// Merge or the clearing in Delete.
        /// </summary>
        public System.String InsertedBy { get; internal set; }

        public System.Nullable<System.DateTime> InsertedDateTime { get; internal set; }

        public System.String LastChangedBy { get; internal set; }

        /// <summary>
        /// Save also uses this as an optimistic concurrency check: the UPDATE matches only when the
        /// stored value still equals this one, or is NULL when this is null.
        /// </summary>
        public System.Nullable<System.DateTime> LastChangedDateTime { get; internal set; }

        public System.String Token { get; set; }

        /// <summary>
        /// When set, it takes precedence over the seven-day fallback in ExpireDateTime.
        /// </summary>
        public System.Nullable<System.DateTime> ObvitecExpireDateTime { get; set; }

        #endregion ------------------- PROPERTIES

        #region ------------------- COMPUTED PROPERTIES 

        /// <summary>
        /// Based on presence of primary key(s)
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A new bean and one cleared by a successful Delete both have SeqNum 0, so this is
            // false for both.
            get { return this.SeqNum != 0; }
        }

        /// <summary>
        /// Based on presence of primary key(s)
        /// </summary>
        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key as text, e.g. "42" for SeqNum 42, or "0" before the row is inserted.
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        #endregion ------------------- COMPUTED PROPERTIES 

        #region ------------------- CACHED VALUES 

        /// <summary>
        /// Snapshot of each column as last loaded or written. Save's UPDATE diffs the properties
        /// against these, and ResetFromCached copies them back. Only the constructors, Init and a
        /// successful Delete write them.
        /// </summary>
        private int _seqNum = 0;

        private int _docType = 0;

        private int _docSeqNum = 0;

        private string _retRef = "";

        private double _amount = 0;

        private bool _preAuthUsed = false;

        private string _insertedBy = "";

        private DateTime? _insertedDateTime = null;

        private string _lastChangedBy = "";

        private DateTime? _lastChangedDateTime = null;

        private string _token = "";

        private DateTime? _obvitecExpireDateTime = null;

        #endregion ------------------- CACHED VALUES 

        #endregion ------------------- ATTRIBUTES 
      
        #region ------------------- CONSTRUCTORS

        /// <summary>
        /// Default constructor - builds an empty bean
        /// </summary>
        public PreAuth()
        {
            // Properties and cache start equal, so a fresh bean reports no pending changes until a
            // property is set.
            this.SeqNum = this._seqNum = 0;
            this.DocType = this._docType = 0;
            this.DocSeqNum = this._docSeqNum = 0;
            this.RetRef = this._retRef = "";
            this.Amount = this._amount = 0;
            this.PreAuthUsed = this._preAuthUsed = false;
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            this.Token = this._token = "";
            this.ObvitecExpireDateTime = this._obvitecExpireDateTime = null;

            // Passes true here, while the copy, reader and Merge paths pass false.
            this.AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public PreAuth(PreAuth preauth, bool clearPrimaryKey = true)
            : this()
        {
            if (preauth != null)
            {
                // With the default clearPrimaryKey of true the copy keeps SeqNum 0, so saving it
                // inserts a new row; passing false keeps the source key, and saving the copy then
                // updates the source's row.
                if (!clearPrimaryKey)
                    this.SeqNum = this._seqNum = preauth.SeqNum;

                // The source's current property values, not its cache, become both property and
                // cache here, so any unsaved edits on the source count as the copy's baseline.
                this.DocType = this._docType = preauth.DocType;
                this.DocSeqNum = this._docSeqNum = preauth.DocSeqNum;
                this.RetRef = this._retRef = preauth.RetRef;
                this.Amount = this._amount = preauth.Amount;
                this.PreAuthUsed = this._preAuthUsed = preauth.PreAuthUsed;
                this.InsertedBy = this._insertedBy = preauth.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = preauth.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = preauth.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = preauth.LastChangedDateTime;
                this.Token = this._token = preauth.Token;
                this.ObvitecExpireDateTime = this._obvitecExpireDateTime = preauth.ObvitecExpireDateTime;

                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// Package-private constructor for results mapping. Should be the only place that this bean knows
        /// about the underlying data storage structure.
        /// </summary>
        internal PreAuth(SqlDataReader rs)
            : this()
        {
            // The reader must already be positioned on a row with BASE_QUERY's column layout.
            this.Init(rs);

            this.AddOnInit(false);
        }

        #endregion ------------------- CONSTRUCTORS
        
        #region ------------------- METHODS

        #region ------------------- DATABASE METHODS

        private void Init(SqlDataReader rs)
        {
            // Ordinals follow BASE_QUERY's column list; properties and cache are both overwritten,
            // which discards any unsaved edits.
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.DocType = this._docType = rs.GetInt32(1);
            this.DocSeqNum = this._docSeqNum = rs.GetInt32(2);
            // Strings pass through Utilities.EvalStringIgnoreTab before being stored.
            this.RetRef = this._retRef = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.Amount = this._amount = rs.GetDouble(4);
            // PreAuthUsed is read as a byte and converted to bool through Utilities.ConvertType,
            // with false as its second argument.
            this.PreAuthUsed = this._preAuthUsed = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            // The three date columns go through SqlHelper.GetNullableDate, so they can come back
            // null.
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
            this.Token = this._token = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.ObvitecExpireDateTime = this._obvitecExpireDateTime = SqlHelper.GetNullableDate(rs, 11);
        }

        /// <summary>
        /// Merges, does not clear the primary key
        /// </summary>
        public void Merge(PreAuth preauth)
        {
            // Only properties are overwritten; the cache stays as loaded, so a following Save on
            // an existing row sends every copied value that differs from the cache. SeqNum is left
            // alone, so the target keeps its identity.
            if (preauth != null)
            {
                this.DocType = preauth.DocType;
                this.DocSeqNum = preauth.DocSeqNum;
                this.RetRef = preauth.RetRef;
                this.Amount = preauth.Amount;
                this.PreAuthUsed = preauth.PreAuthUsed;
                this.InsertedBy = preauth.InsertedBy;
                this.InsertedDateTime = preauth.InsertedDateTime;
                this.LastChangedBy = preauth.LastChangedBy;
                this.LastChangedDateTime = preauth.LastChangedDateTime;
                this.Token = preauth.Token;
                this.ObvitecExpireDateTime = preauth.ObvitecExpireDateTime;
            }
            // Runs even when preauth is null.
            this.AddOnInit(false);
        }

        /// <summary>
        /// Errors, whether from validation, SQL or an exception, are reported inside the returned
        /// list rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator valueChecker = null;
            try
            {
                // One command serves the whole save; in the update branch, parameters are added
                // alongside each column appended to the SQL text.
                using (var cmd = DbLogon.SqlCommand)
                {
                    // Chosen by SeqNum alone, not by checking that the row is actually present.
                    if (this.ExistsInDatabase)
                    {
                        //------ UPDATE -------//
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation in both branches; a validation error
                        // leaves the database untouched and skips PostSave, but orl is still
                        // returned.
                        this.PreSave(orl, skipValidation);

                        if (!skipValidation)
                        {
                            valueChecker = this.GetDataValidator();
                            orl.Validation = valueChecker.Validate(ModelOperation.Update);
                        }

                        if (!orl.IsError)
                        {
                            bool first = true;
                            bool somethingChanged = false;
                            // first stays true until the first assignment is appended, so that one
                            // gets no leading comma and every later one does.
                            cmd.CommandText = "UPDATE [dbo].[PreAuth] SET ";

                            // Each column compares its property with its cached value. Example: if
                            // only Amount moved from 10 to 12.5, the text becomes "UPDATE
                            // [dbo].[PreAuth] SET [Amount]=@Amount WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime", or "IS NULL" for a null
                            // timestamp. The audit columns are never part of the SET list.
                            if (this.DocType != this._docType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DocType]=@DocType";
                                SqlHelper.AddWithValue(cmd, "@DocType", this.DocType);
                                somethingChanged = true;
                                first = false;
                            }
                            if (this.DocSeqNum != this._docSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DocSeqNum]=@DocSeqNum";
                                SqlHelper.AddWithValue(cmd, "@DocSeqNum", this.DocSeqNum);
                                somethingChanged = true;
                                first = false;
                            }
                            if (this.RetRef != this._retRef)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RetRef]=@RetRef";
                                // Values go through EvalSqlString before binding.
                                SqlHelper.AddWithValue(cmd, "@RetRef", SqlDbType.VarChar, RETREF_SIZE, EvalSqlString(false, false, this.RetRef));
                                somethingChanged = true;
                                first = false;
                            }
                            if (this.Amount != this._amount)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Amount]=@Amount";
                                SqlHelper.AddWithValue(cmd, "@Amount", this.Amount);
                                somethingChanged = true;
                                first = false;
                            }
                            if (this.PreAuthUsed != this._preAuthUsed)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PreAuthUsed]=@PreAuthUsed";
                                SqlHelper.AddWithValue(cmd, "@PreAuthUsed", this.PreAuthUsed);
                                somethingChanged = true;
                                first = false;
                            }
                            if (this.Token != this._token)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Token]=@Token";
                                SqlHelper.AddWithValue(cmd, "@Token", SqlDbType.VarChar, TOKEN_SIZE, EvalSqlString(false, false, this.Token));
                                somethingChanged = true;
                                first = false;
                            }
                            // Nullable comparison: null to a value, a value to null, or a
                            // different value all count as a change.
                            if (this.ObvitecExpireDateTime != this._obvitecExpireDateTime)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ObvitecExpireDateTime]=@ObvitecExpireDateTime";
                                SqlHelper.AddWithValue(cmd, "@ObvitecExpireDateTime", this.ObvitecExpireDateTime);
                                somethingChanged = true;
                                first = false;
                            }
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // If another writer changed LastChangedDateTime since this bean was
                            // loaded, the WHERE clause matches no row.
                            if (this.LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)this.LastChangedDateTime);
                            }
                            // With no changed column the UPDATE is never executed, so orl gets no
                            // "Save" result, yet PostSave still runs below.
                            if (somethingChanged)
                            {
                                // The row is reloaded only on success, so that the cache and audit
                                // columns reflect the stored row and the next Save diffs against
                                // it.
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", response);
                                if (!response.IsError) this.Refresh();
                            }

                            this.PostSave(orl, skipValidation);
                        }

                    }
                    else
                    {
                        //------ INSERT -------//
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(orl, skipValidation);

                        if (!skipValidation)
                        {
                            valueChecker = this.GetDataValidator();
                            orl.Validation = valueChecker.Validate(ModelOperation.Insert);
                        }

                        if (!orl.IsError)
                        {
                            // Only the seven caller-set columns are inserted; SeqNum comes from
                            // the identity, and the audit columns get whatever the table supplies,
                            // which the Refresh below picks up.
                            cmd.CommandText = "INSERT INTO [dbo].[PreAuth] ([DocType],[DocSeqNum],[RetRef],[Amount],[PreAuthUsed],[Token],[ObvitecExpireDateTime]) VALUES (@DocType,@DocSeqNum,@RetRef,@Amount,@PreAuthUsed,@Token,@ObvitecExpireDateTime)";

                            SqlHelper.AddWithValue(cmd, "@DocType", (System.Int32)this.DocType);
                            SqlHelper.AddWithValue(cmd, "@DocSeqNum", (System.Int32)this.DocSeqNum);
                            SqlHelper.AddWithValue(cmd, "@RetRef", SqlDbType.VarChar, RETREF_SIZE, EvalSqlString(false, false, this.RetRef));
                            SqlHelper.AddWithValue(cmd, "@Amount", (System.Double)this.Amount);
                            SqlHelper.AddWithValue(cmd, "@PreAuthUsed", (System.Boolean)this.PreAuthUsed);
                            SqlHelper.AddWithValue(cmd, "@Token", SqlDbType.VarChar, TOKEN_SIZE, EvalSqlString(false, false, this.Token));
                            SqlHelper.AddWithValue(cmd, "@ObvitecExpireDateTime", this.ObvitecExpireDateTime);


                            // The new identity from response.Identity must become SeqNum before
                            // Refresh, because Refresh selects by SeqNum.
                            var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                this.SeqNum = response.Identity;
                                this.Refresh();
                            }

                            // PostSave receives orl with the insert result; the override below
                            // acts only when no error was recorded.
                            this.PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and added to orl. orl is still null only if the failure
                // came before either branch built it, for instance while obtaining the command, so
                // one is created here with the operation inferred from SeqNum.
                LOG.Error(ex);
                if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", ex);
            }
            return orl;
        }

        public override bool Refresh()
        {
            bool retVal = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // Reloads this bean by SeqNum; Init overwrites both properties and cache,
                    // discarding unsaved edits.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (var rs = cmd.ExecuteReader())
                    {
                        // With no matching row the bean is left unchanged and false is returned;
                        // any exception is logged and also yields false.
                        if (rs.Read())
                        {
                            this.Init(rs);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query fails; only the log tells
        /// the two cases apart.
        /// </summary>
        public static PreAuth Get(int SeqNum)
        {
            PreAuth result = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new PreAuth(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }

        public static List<PreAuth> Get(List<int> SeqNum)
        {
            List<PreAuth> result = new List<PreAuth>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause appends the condition on [SeqNum] for the given
                    // list, with "@Param" as the parameter name. Rows come back in database order
                    // rather than list order, and keys that have no row are simply absent.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new PreAuth(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any exception, the partly filled list is replaced by an empty one, so callers
                // never get half a result.
                result = new List<PreAuth>();
            }
            return result;
        }

        #endregion ------------------- DATABASE METHODS

        #region ------------------- INSTANCE METHODS 

        /// <summary>
        /// Revert to data as of initial construction
        /// </summary>
        public void ResetFromCached()
        {
            // Undoes edits made through setters or Merge since the last load or write, because
            // those never touch the cache.
            this.SeqNum = this._seqNum;
            this.DocType = this._docType;
            this.DocSeqNum = this._docSeqNum;
            this.RetRef = this._retRef;
            this.Amount = this._amount;
            this.PreAuthUsed = this._preAuthUsed;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
            this.Token = this._token;
            this.ObvitecExpireDateTime = this._obvitecExpireDateTime;
        }

        /// <summary>
        /// Validation runs for Delete unless it is skipped, and a validation error stops before any
        /// SQL.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator valueChecker = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        valueChecker = this.GetDataValidator();
                        orl.Validation = valueChecker.Validate(ModelOperation.Delete);
                    }

                    if (!orl.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[PreAuth] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", response);

                        // PostDelete is called whether or not the delete succeeded.
                        this.PostDelete(orl);

                        if (!response.IsError)
                        {
                            // Clearing the key makes ExistsInDatabase false, so a later Save
                            // inserts the remaining values as a new row. The audit fields are
                            // cleared in both property and cache, while DocType, Amount, Token and
                            // the rest are kept.
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                orl.AddResult("Delete", ex);
            }
            return orl;
        }

        #endregion ------------------- INSTANCE METHODS 

        #endregion ------------------- METHODS

        #region ------------------- OVERRIDES 

        public override string ToString()
        {
            return "PreAuth";
        }

        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum alone: two unsaved beans (both 0) compare equal, and a copy
            // made with clearPrimaryKey false equals its source.
            return null != obj && obj is PreAuth && ((PreAuth)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // Matches Equals: beans with the same SeqNum give the same hash.
            return SeqNum.GetHashCode();
        }

        #endregion ------------------- OVERRIDES 

        #region ------------------- NEW ACCESSORS 
        
        /// <summary>
        /// Typed view over DocType; both read and write go through the same int, so setting this
        /// marks DocType as changed for Save.
        /// </summary>
        public CreditCardDocumentType DocTypeFlag
        {
            get { return (CreditCardDocumentType)DocType; }
            set { DocType = (int)value; }
        }

        /// <summary>
        /// Read-only and computed on each read, never stored or saved.
        /// </summary>
        public DateTime? ExpireDateTime
        {
            get
            {
                DateTime? expireDateTime = null;

                if(this.ObvitecExpireDateTime != null)
                {
                    expireDateTime = this.ObvitecExpireDateTime;
                }
                //If this is null we will expire in 7 days from inserted date.
                else if(this.InsertedDateTime != null)
                {
                    // Example: a row inserted at noon expires at noon seven days later. When both
                    // dates are null the result is null.
                    expireDateTime = this.InsertedDateTime.Value.AddDays(7);
                }

                return expireDateTime;
            }
        }


        #endregion ------------------- NEW ACCESSORS  

        #region ------------------- DATAVALIDATION 

        /// <summary>
        /// Returns DataValidator that is specific to this model object instance
        /// </summary>
        /// <returns></returns>
        public override IDataValidator GetDataValidator()
        {
            // Builds a new validator over this instance on each call; Save and Delete fetch it
            // only when validation is not skipped.
            return new Zenlavo.Model.Validation.Common.PreAuthValidator(this);
        }

        #endregion ------------------- DATAVALIDATION 

        #region ------------------- NEW STATIC METHODS 

        /// <summary>
        /// Returns the first matching row only. The query has no ORDER BY, so when several rows
        /// share one document, which one comes back is not fixed. Returns null when nothing matches
        /// or on error, and exceptions here are not logged.
        /// </summary>
        public static PreAuth Get(CreditCardDocumentType documentType, int documentId)
        {
            PreAuth preAuth = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " WHERE [DocType]=@DocType AND [DocSeqNum]=@DocSeqNum";

                    SqlHelper.AddWithValue(cmd, "@DocType", (int)documentType);
                    SqlHelper.AddWithValue(cmd, "@DocSeqNum", documentId);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            preAuth = new PreAuth(rs);
                        }
                    }
                }
            }
            catch(Exception)
            {
                preAuth = null;
            }

            return preAuth;
        }

        /// <summary>
        /// Same pattern as the document lookup: first matching row or null, with exceptions not
        /// logged.
        /// </summary>
        public static PreAuth Get(string retRef)
        {
            PreAuth preAuth = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " WHERE [RetRef]=@RetRef";

                    // RetRef is bound through the plain AddWithValue overload, not the sized
                    // VarChar form that Save uses.
                    SqlHelper.AddWithValue(cmd, "@RetRef", retRef);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            preAuth = new PreAuth(rs);
                        }
                    }
                }
            }
            catch (Exception)
            {
                preAuth = null;
            }

            return preAuth;
        }

        /// <summary>
        /// Removes every row carrying this RetRef, not only one; returns SqlHelper.ExecuteDelete's
        /// result, or false if anything throws.
        /// </summary>
        public static bool Delete(string returnRef)
        {
            bool retVal = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [RetRef]=@ReturnRef";
                    SqlHelper.AddWithValue(cmd, "@ReturnRef", returnRef);
                    retVal = SqlHelper.ExecuteDelete(cmd);
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        #endregion ------------------- NEW STATIC METHODS 

        #region ------------------- POST SAVE 
        /// <summary>
        /// Base PostSave runs first for every save; the extra work happens only after an error-free
        /// insert, so updates and failed inserts skip it.
        /// </summary>
        protected override void PostSave(OperationResponseList OperationResponseList, bool skipValidation)
        {
            base.PostSave(OperationResponseList, skipValidation);
            if(!OperationResponseList.IsError && OperationResponseList.Operation == ModelOperation.Insert)
            {
                using (var command = DbLogon.SqlCommand)
                {
                    try
                    {
                        // For recurring AR documents, DocSeqNum is the SeqNum of a Recur_AR_Head
                        // row, whose customer is looked up to find the TokenInfo matching this
                        // Token.
                        if(this.DocTypeFlag == CreditCardDocumentType.RecurAR)
                        {
                            command.CommandText = "Select CustSeqNum From dbo.Recur_AR_Head Where SeqNum = @P1";
                            SqlHelper.AddWithValue(command, "@P1", this.DocSeqNum);

                            // The scalar customer number feeds TokenInfo.Get; when no token is
                            // found, no head is changed.
                            var token = TokenInfo.Get(SqlHelper.ExecuteScalar<int>(command, 0), this.Token);
                           

                            if(token != null)
                            {
                                // The same command is reused, so its parameters are cleared before
                                // each new statement; otherwise @P1 would be added a second time.
                                command.Parameters.Clear();
                                command.CommandText = "Select TokenSeqNum From dbo.Recur_AR_Head Where SeqNum = @P1";
                                SqlHelper.AddWithValue(command, "@P1", this.DocSeqNum);

                                // Reads this head's current token link.
                                var tokenSeqNum = SqlHelper.ExecuteScalar<int>(command, 0);

                                command.Parameters.Clear();
                                
                                // A nonzero TokenSeqNum means the head already points at a token,
                                // and every head pointing at that old token is moved to the new
                                // one, not only this head. Zero means no token is set, so only
                                // this head is updated.
                                if (tokenSeqNum != 0)
                                {
                                    command.CommandText = "Update dbo.Recur_AR_Head Set TokenSeqNum = @P1 Where TokenSeqNum = @P2";

                                    SqlHelper.AddWithValue(command, "@P1", token.SeqNum);
                                    SqlHelper.AddWithValue(command, "@P2", tokenSeqNum);

                                    SqlHelper.ExecuteNonQuery(command);
                                }
                                else
                                {
                                    command.CommandText = "Update dbo.Recur_AR_Head Set TokenSeqNum = @P1 Where SeqNum = @P2";

                                    SqlHelper.AddWithValue(command, "@P1", token.SeqNum);
                                    SqlHelper.AddWithValue(command, "@P2", this.DocSeqNum);

                                    SqlHelper.ExecuteNonQuery(command);
                                }
                                
                            }
                        }
                    }
                    catch(Exception)
                    {
                        // Exceptions from this block reach Save's catch, where they are logged and
                        // recorded under "Save" after the insert itself has already been
                        // committed.
                        throw;
                    }
                }
            }
        }

        #endregion ------------------- POST SAVE
    }
}
