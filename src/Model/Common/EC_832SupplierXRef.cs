/*
 * Maps rows of the EC_832SupplierXRef table, which link a sender ID and account number to a
 * supplier and a private supplier sequence number, onto model objects and writes them back. Reads
 * go through BASE_QUERY and Init, which set both the public properties and the private underscore
 * fields. Those fields are a snapshot of the last loaded values, so Save can send only the changed
 * columns in its UPDATE, and ResetFromCached can roll edits back. Each constructor and Merge call
 * AddOnInit to look up display names and the store-specific pricing setting. PreSave repeats that
 * work before validation and clears StoreCode when the setting is off. Updates also require the
 * stored LastChangedDateTime to equal the loaded one, otherwise no row matches.
 */
using NLog;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zenlavo.Model.Common
{
    #region EC_832SupplierXRef
    /// <summary>
    /// Model for one cross-reference row. Seqnum is the identity key, and zero means the row has
    /// not been saved yet.
    /// </summary>
    public class EC_832SupplierXRef : AbstractModel
    {
        #region "Logger and Constants"

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_832SupplierXRef).FullName);

        public static readonly string TABLE = "EC_832SupplierXRef";
        public static readonly string CN_Seqnum = "Seqnum";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_AcctNum = "AcctNum";
        public static readonly string CN_SupplierSeqNum = "SupplierSeqNum";
        public static readonly string CN_PSupplierSeqNum = "PSupplierSeqNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_StoreCode = "StoreCode";

        /// <summary>
        /// Column widths in characters. The SenderID and AcctNum sizes set the VarChar parameter
        /// lengths used by Save for insert and update.
        /// </summary>
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int ACCTNUM_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Lists the ten columns in the exact order Init reads them by index (0 Seqnum through 9
        /// StoreCode), so any column added or moved here must be matched in Init. Callers append
        /// their own WHERE or ORDER BY text, and the trailing space keeps it separate from the
        /// table hint. NOLOCK reads can return uncommitted data.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT [EC_832SupplierXRef].[Seqnum],[EC_832SupplierXRef].[SenderID],[EC_832SupplierXRef].[AcctNum],[EC_832SupplierXRef].[SupplierSeqNum],[EC_832SupplierXRef].[PSupplierSeqNum],[EC_832SupplierXRef].[InsertedBy],[EC_832SupplierXRef].[InsertedDateTime],[EC_832SupplierXRef].[LastChangedBy],[EC_832SupplierXRef].[LastChangedDateTime],[EC_832SupplierXRef].[StoreCode] FROM [dbo].[EC_832SupplierXRef] WITH(NOLOCK) ";

        #endregion "Logger and Constants"

        #region "Member Variables"

        /// <summary>
        /// Snapshot of the column values as last constructed, loaded or refreshed. Save compares
        /// the properties with these fields to decide which columns go into the UPDATE, and
        /// ResetFromCached copies them back.
        /// </summary>
        private int _seqnum = 0;
        private string _senderID = "";
        private string _acctNum = "";
        private int _supplierSeqNum = 0;
        private int _pSupplierSeqNum = 0;
        private string _insertedBy = "";

        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";

        private DateTime? _lastChangedDateTime = null;
        private int _storeCode = 0;

        #endregion "Member Variables"

        #region "Properties"

        /// <summary>
        /// Display names set by AddOnInit and PreSave from lookups. They are not table columns, and
        /// Save never writes them.
        /// </summary>
        public string SupplierName { get; set; }
        public string PrivateSupplierName { get; set; }
        public string ECVendorName { get; set; }
        /// <summary>
        /// Holds the StoreSpecificPricing product setting. When it is false, PreSave forces
        /// StoreCode to 0 before saving.
        /// </summary>
        public bool IsStoreSpecific { get; set; }

        #endregion "Properties"

        #region "Validator"

        /// <summary>
        /// Supplies the validator that Save and Delete run unless skipValidation is true.
        /// </summary>
        public override Validation.IDataValidator GetDataValidator()
        {
            return new Validation.Common.EC_832SupplierXRefValidator(this);
        }

        #endregion "Validator"

        #region "Helpers"

        /// <summary>
        /// Loads every row ordered by Seqnum. Unlike Get, this has no try/catch, so a database
        /// error reaches the caller. Each row is built through the reader constructor, so
        /// AddOnInit's three lookups run twice per row.
        /// </summary>
        public static List<EC_832SupplierXRef> List()
        {
            List<EC_832SupplierXRef> result = new List<EC_832SupplierXRef>();

            using (System.Data.SqlClient.SqlCommand select = Database.DbLogon.SqlCommand)
            {
                select.CommandText = EC_832SupplierXRef.BASE_QUERY + " ORDER BY [Seqnum] ASC";

                using (System.Data.SqlClient.SqlDataReader rs = select.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        result.Add(new EC_832SupplierXRef(rs));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the Supplier column of the Supplier row with the given SeqNum. ExecuteScalar
        /// gives null when no row matches, so a missing supplier yields null. A NULL Supplier value
        /// makes the cast throw; that error and any other error are logged and also yield null.
        /// </summary>
        public static string GetSupplierName(int inSupplierSeqNum)
        {
            string supplierName = string.Empty;
            try
            {
                using (System.Data.SqlClient.SqlCommand rs = Database.DbLogon.SqlCommand)
                {
                    rs.CommandText = "Select [Supplier] from dbo.Supplier Where [SeqNum]=@SuppSeqnum";

                    Utility.SqlHelper.AddWithValue(rs, "@SuppSeqnum", inSupplierSeqNum);
                    supplierName = (string)rs.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                supplierName = null;
            }

            return supplierName;
        }

        /// <summary>
        /// Looks up Supp_Name in [Current EC List] for the account and sender pair. If several rows
        /// match, ExecuteScalar takes the first column of the first row. No match or an error gives
        /// null, as in GetSupplierName.
        /// </summary>
        public static string GetECVendorName(string inAccountNumber, string inSenderID)
        {
            string ecName = string.Empty;
            try
            {
                using (System.Data.SqlClient.SqlCommand rs = Database.DbLogon.SqlCommand)
                {
                    rs.CommandText = "Select Supp_Name From [Current EC List] with (Nolock) where Account_Num = @ActN and Sender_ID = @SendID";
                    Utility.SqlHelper.AddWithValue(rs, "@ActN", inAccountNumber);
                    Utility.SqlHelper.AddWithValue(rs, "@SendID", inSenderID);
                    ecName = (string)rs.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ecName = null;
            }

            return ecName;
        }

        /// <summary>
        /// Resolves the supplier name through this cross-reference table by account and sender
        /// rather than through a loaded object. The subquery collects the matching SupplierSeqNum
        /// values, and the outer query returns the first Supplier found. Unlike the other two
        /// lookups, this never returns null: no match, a null value or an error all give an empty
        /// string.
        /// </summary>
        public static string GetXRefSupplierName(string inAccountNumber, string inSenderID)
        {
            string xRefName = string.Empty;
            try
            {
                using (System.Data.SqlClient.SqlCommand rs = Database.DbLogon.SqlCommand)
                {
                    rs.CommandText = "Select Supplier From Supplier with(NoLock) where SeqNum in (Select SupplierSeqNum From EC_832SupplierXRef with(Nolock) where AcctNum = @ActN and SenderID = @SendID)";
                    Utility.SqlHelper.AddWithValue(rs, "@ActN", inAccountNumber);
                    Utility.SqlHelper.AddWithValue(rs, "@SendID", inSenderID);
                    Utility.SqlHelper.DumpSqlCommand(rs);

                    xRefName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(Utility.Utilities.ConvertType<string>(rs.ExecuteScalar()));
                    if (xRefName == null)
                        xRefName = "";
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                xRefName = "";
            }

            return xRefName;
        }

        /// <summary>
        /// Sets the non-column display properties from the current keys, costing three database
        /// lookups per call. When called from the default constructor, the keys are still 0 and
        /// empty strings, so the names end up as whatever those lookups return.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            SupplierName = GetSupplierName(SupplierSeqNum);
            PrivateSupplierName = GetSupplierName(PSupplierSeqNum);
            ECVendorName = GetECVendorName(AcctNum, SenderID);
            IsStoreSpecific = Database.DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing;
        }

        /// <summary>
        /// Runs before validation on both insert and update. A null SupplierName is taken to mean
        /// the names were never resolved, so all three are fetched again. Because a missing
        /// supplier keeps giving null, this refetch repeats on every save until the name resolves.
        /// The pricing setting is re-read so a change since load applies. Example: with the setting
        /// off and a loaded StoreCode of 5, StoreCode becomes 0 and the UPDATE writes
        /// [StoreCode]=0.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            if (SupplierName == null)
            {
                SupplierName = GetSupplierName(SupplierSeqNum);
                PrivateSupplierName = GetSupplierName(PSupplierSeqNum);
                ECVendorName = GetECVendorName(AcctNum, SenderID);
            }

            IsStoreSpecific = Database.DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing;
            if (!IsStoreSpecific)
            {
                StoreCode = 0;
            }
        }

        #endregion "Helpers"

        #region "Constructors"

        /// <summary>
        /// Assigns each property and its snapshot field together, so a new object starts with no
        /// pending changes. Its Seqnum of 0 makes Save insert it.
        /// </summary>
        public EC_832SupplierXRef() : base()
        {
            _seqnum = this.Seqnum = 0;
            _senderID = this.SenderID = "";
            _acctNum = this.AcctNum = "";
            _supplierSeqNum = this.SupplierSeqNum = 0;
            _pSupplierSeqNum = this.PSupplierSeqNum = 0;
            _insertedBy = this.InsertedBy = "";
            _insertedDateTime = this.InsertedDateTime = null;
            _lastChangedBy = this.LastChangedBy = "";
            _lastChangedDateTime = this.LastChangedDateTime = null;
            _storeCode = this.StoreCode = 0;

            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. By default the key stays 0, so saving the copy inserts a new row.
        /// Passing clearPrimaryKey false keeps the source Seqnum, so Save updates that same row
        /// instead. The snapshot fields take the source's current property values, not its
        /// snapshot, so edits pending on the source become the copy's baseline and are not treated
        /// as changes. A null source gives an object equal to a default-constructed one.
        /// </summary>
        public EC_832SupplierXRef(EC_832SupplierXRef ec_832supplierxref, bool clearPrimaryKey = true) : this()
        {
            if (ec_832supplierxref != null)
            {
                if (!clearPrimaryKey)
                    this.Seqnum = _seqnum = ec_832supplierxref.Seqnum;
                this.SenderID = _senderID = ec_832supplierxref.SenderID;
                this.AcctNum = _acctNum = ec_832supplierxref.AcctNum;
                this.SupplierSeqNum = _supplierSeqNum = ec_832supplierxref.SupplierSeqNum;
                this.PSupplierSeqNum = _pSupplierSeqNum = ec_832supplierxref.PSupplierSeqNum;
                this.InsertedBy = _insertedBy = ec_832supplierxref.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = ec_832supplierxref.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = ec_832supplierxref.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = ec_832supplierxref.LastChangedDateTime;
                this.StoreCode = _storeCode = ec_832supplierxref.StoreCode;

                // AddOnInit already ran inside this() with default keys; running it again resolves
                // the names for the copied keys.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by List and both Get overloads. The reader must be positioned on a row laid out as
        /// in BASE_QUERY. this() first runs AddOnInit with default keys, then Init loads the row,
        /// and AddOnInit runs again with the real keys.
        /// </summary>
        internal EC_832SupplierXRef(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// Reads by column position, so it depends on BASE_QUERY's order. GetInt32 and GetString
        /// throw on a database NULL, so only the two date columns, read through GetNullableDate,
        /// may hold NULL. Setting the snapshot fields here makes the values just read the new
        /// baseline for change detection.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            this.Seqnum = _seqnum = rs.GetInt32(0);
            this.SenderID = _senderID = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.AcctNum = _acctNum = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.SupplierSeqNum = _supplierSeqNum = rs.GetInt32(3);
            this.PSupplierSeqNum = _pSupplierSeqNum = rs.GetInt32(4);
            this.InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 6);
            this.LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 8);
            this.StoreCode = _storeCode = rs.GetInt32(9);
        }

        /// <summary>
        /// Copies the source's values into the properties only. The snapshot fields keep what was
        /// loaded, so a later Save sees the merged values as changes. Seqnum is not copied, so the
        /// merge stays aimed at this object's own row. AddOnInit runs even when the source is null.
        /// </summary>
        public void Merge(EC_832SupplierXRef ec_832supplierxref)
        {
            if (ec_832supplierxref != null)
            {
                this.SenderID = ec_832supplierxref.SenderID;
                this.AcctNum = ec_832supplierxref.AcctNum;
                this.SupplierSeqNum = ec_832supplierxref.SupplierSeqNum;
                this.PSupplierSeqNum = ec_832supplierxref.PSupplierSeqNum;
                this.InsertedBy = ec_832supplierxref.InsertedBy;
                this.InsertedDateTime = ec_832supplierxref.InsertedDateTime;
                this.LastChangedBy = ec_832supplierxref.LastChangedBy;
                this.LastChangedDateTime = ec_832supplierxref.LastChangedDateTime;
                this.StoreCode = ec_832supplierxref.StoreCode;
            }

            AddOnInit(false);
        }

        #endregion "Constructors"

        #region "Properties"

        /// <summary>
        /// Identity key, set only by Init, by Save after an insert, by the copy constructor, and
        /// cleared by Delete. Zero means not saved.
        /// </summary>
        public int Seqnum { get; internal set; }

        public string SenderID { get; set; }

        public string AcctNum { get; set; }

        public int SupplierSeqNum { get; set; }

        public int PSupplierSeqNum { get; set; }

        /// <summary>
        /// Audit columns. Save never writes them, so their values come only from the database
        /// through Init.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }
        public int StoreCode { get; set; }

        #endregion "Properties"

        #region "AbstractBaseModel"

        /// <summary>
        /// Any nonzero Seqnum counts as existing, and no query is made to check. Seqnum 0 therefore
        /// always leads Save down the insert path.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return (this.Seqnum != 0);
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.Seqnum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return EC_832SupplierXRef.TABLE;
            }
        }

        /// <summary>
        /// Inserts when Seqnum is 0 and updates otherwise. Both paths run PreSave, then validation
        /// unless skipped, and stop before any SQL if the response already holds an error. After a
        /// successful write, Refresh reloads the row, which also resets the snapshot. Exceptions
        /// are logged and added to the returned response rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            Zenlavo.Model.Validation.IDataValidator dv = null;

            try
            {
                using (System.Data.SqlClient.SqlCommand update = Database.DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            dv = GetDataValidator();
                            response.Validation = dv.Validate(ModelOperation.Update);
                        }

                        if (!response.IsError)
                        {
                            // firstSet decides whether a comma is needed before the next
                            // assignment, and changed records whether any assignment was added.
                            // Example: if only AcctNum and StoreCode differ from the snapshot, the
                            // text becomes UPDATE [dbo].[EC_832SupplierXRef] SET
                            // [AcctNum]=@AcctNum,[StoreCode]=@StoreCode followed by the WHERE
                            // clause. Audit columns are never part of the SET list.
                            bool firstSet = true;
                            bool changed = false;
                            update.CommandText = "UPDATE [dbo].[EC_832SupplierXRef] SET ";
                            if (SenderID != _senderID)
                            {
                                update.CommandText = update.CommandText + (!firstSet ? "," : "") + "[SenderID]=@SenderID";
                                SqlHelper.AddWithValue(update, "@SenderID", System.Data.SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                                changed = true;
                                firstSet = false;
                            }
                            if (AcctNum != _acctNum)
                            {
                                update.CommandText = update.CommandText + (!firstSet ? "," : "") + "[AcctNum]=@AcctNum";
                                SqlHelper.AddWithValue(update, "@AcctNum", System.Data.SqlDbType.VarChar, ACCTNUM_SIZE, EvalSqlString(false, true, AcctNum));
                                changed = true;
                                firstSet = false;
                            }
                            if (SupplierSeqNum != _supplierSeqNum)
                            {
                                update.CommandText = update.CommandText + (!firstSet ? "," : "") + "[SupplierSeqNum]=@SupplierSeqNum";
                                SqlHelper.AddWithValue(update, "@SupplierSeqNum", SupplierSeqNum);
                                changed = true;
                                firstSet = false;
                            }
                            if (PSupplierSeqNum != _pSupplierSeqNum)
                            {
                                update.CommandText = update.CommandText + (!firstSet ? "," : "") + "[PSupplierSeqNum]=@PSupplierSeqNum";
                                SqlHelper.AddWithValue(update, "@PSupplierSeqNum", PSupplierSeqNum);
                                changed = true;
                                firstSet = false;
                            }
                            if (StoreCode != _storeCode)
                            {
                                update.CommandText = update.CommandText + (!firstSet ? "," : "") + "[StoreCode]=@StoreCode";
                                SqlHelper.AddWithValue(update, "@StoreCode", StoreCode);
                                changed = true;
                                firstSet = false;
                            }

                            // The key and concurrency condition are always appended, but the
                            // command only runs when changed is true. The trailing space separates
                            // @Seqnum from the AND that follows.
                            update.CommandText += " WHERE [Seqnum]=@Seqnum ";
                            SqlHelper.AddWithValue(update, "@Seqnum", this.Seqnum);
                            // The row must still hold the LastChangedDateTime this object loaded.
                            // SQL equality never matches NULL, so a null value needs IS NULL
                            // instead of a parameter. If the stored value differs, the UPDATE
                            // matches no row.
                            if (LastChangedDateTime == null)
                            {
                                update.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                update.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(update, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no SQL runs and no Save result is added, yet
                            // PostSave is still called.
                            if (changed)
                            {
                                Utility.SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(update, 1);
                                response.AddResult("Save", updateResponse);

                                if (!updateResponse.IsError)
                                {
                                    // Reloads every column, so the values now in the database,
                                    // such as LastChangedDateTime, replace the object's values and
                                    // become the snapshot for the next save. If the reload fails,
                                    // the object keeps its current values and its old snapshot.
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
                            dv = GetDataValidator();
                            response.Validation = dv.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // Only the five editable columns are supplied. Seqnum comes from the
                            // identity, and the audit columns are not given values here.
                            update.CommandText =
                                "INSERT INTO [dbo].[EC_832SupplierXRef] ([SenderID],[AcctNum],[SupplierSeqNum],[PSupplierSeqNum],[StoreCode]) VALUES (@SenderID,@AcctNum,@SupplierSeqNum,@PSupplierSeqNum,@StoreCode)";
                            SqlHelper.AddWithValue(update, "@SenderID", System.Data.SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                            SqlHelper.AddWithValue(update, "@AcctNum", System.Data.SqlDbType.VarChar, ACCTNUM_SIZE, EvalSqlString(false, true, AcctNum));
                            SqlHelper.AddWithValue(update, "@SupplierSeqNum", SupplierSeqNum);
                            SqlHelper.AddWithValue(update, "@PSupplierSeqNum", PSupplierSeqNum);
                            SqlHelper.AddWithValue(update, "@StoreCode", StoreCode);

                            Zenlavo.Utility.SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(update);
                            response.AddResult("Save", insertResponse);

                            if (!insertResponse.IsError)
                            {
                                // The new identity must be stored before Refresh, because Refresh
                                // looks the row up by Seqnum.
                                this.Seqnum = insertResponse.Identity;
                                this.Refresh();
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception happens before response is created, one is created here so the
                // error can still be reported.
                if (response == null)
                    response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Reloads the row by Seqnum through Init, replacing both the properties and the snapshot
        /// and discarding unsaved edits. AddOnInit is not called, so the display names keep their
        /// earlier values. Returns false when no row has this Seqnum (for example 0) or on error,
        /// and the object is then left unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;

            try
            {
                using (System.Data.SqlClient.SqlCommand refresh = Database.DbLogon.SqlCommand)
                {
                    refresh.CommandText = EC_832SupplierXRef.BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                    SqlHelper.AddWithValue(refresh, "@Seqnum", this.Seqnum);

                    using (System.Data.SqlClient.SqlDataReader rs = refresh.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query fails; the error is only
        /// logged.
        /// </summary>
        public static EC_832SupplierXRef Get(int Seqnum)
        {
            EC_832SupplierXRef retModel = null;

            try
            {
                using (System.Data.SqlClient.SqlCommand select = Database.DbLogon.SqlCommand)
                {
                    select.CommandText = EC_832SupplierXRef.BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                    SqlHelper.AddWithValue(select, "@Seqnum", Seqnum);

                    using (System.Data.SqlClient.SqlDataReader rs = select.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retModel = new EC_832SupplierXRef(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retModel = null;
            }

            return retModel;
        }

        /// <summary>
        /// AddSqlInClause adds the IN condition after the "WHERE " text. An error gives an empty
        /// list, so an empty result can mean either no matches or a failure. With no ORDER BY, the
        /// rows are not guaranteed to come back in the order of the input list.
        /// </summary>
        public static List<EC_832SupplierXRef> Get(List<int> Seqnum)
        {
            List<EC_832SupplierXRef> result = new List<EC_832SupplierXRef>();

            try
            {
                using (System.Data.SqlClient.SqlCommand select = Database.DbLogon.SqlCommand)
                {
                    select.CommandText = EC_832SupplierXRef.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(select, "@Param", "[Seqnum]", Seqnum);
                    using (System.Data.SqlClient.SqlDataReader rs = select.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new EC_832SupplierXRef(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<EC_832SupplierXRef>();
            }

            return result;
        }

        #endregion "AbstractBaseModel"

        #region "Local Methods"

        /// <summary>
        /// Discards unsaved edits by copying the snapshot back into the properties, for example
        /// after Merge. The display names are left as they are.
        /// </summary>
        public void ResetFromCached()
        {
            this.Seqnum = _seqnum;
            this.SenderID = _senderID;
            this.AcctNum = _acctNum;
            this.SupplierSeqNum = _supplierSeqNum;
            this.PSupplierSeqNum = _pSupplierSeqNum;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
            this.StoreCode = _storeCode;
        }

        #endregion "Local Methods"

        #region "Overrides"

        /// <summary>
        /// Deletes by Seqnum after optional validation. PostDelete is called whether or not the
        /// database reported an error. Only on success are the key and audit values cleared, which
        /// turns the object into an unsaved one: a later Save would insert its remaining values as
        /// a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator dv = null;

            try
            {
                using (System.Data.SqlClient.SqlCommand delete = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dv = GetDataValidator();
                        response.Validation = dv.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        delete.CommandText = "DELETE FROM [dbo].[EC_832SupplierXRef] WHERE [Seqnum]=@Seqnum";
                        SqlHelper.AddWithValue(delete, "@Seqnum", Seqnum);
                        Zenlavo.Utility.SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(delete);
                        response.AddResult("Delete", deleteResponse);

                        PostDelete(response);

                        if (!deleteResponse.IsError)
                        {
                            _seqnum = this.Seqnum = 0;
                            _insertedBy = this.InsertedBy = "";
                            _insertedDateTime = this.InsertedDateTime = null;
                            _lastChangedBy = this.LastChangedBy = "";
                            _lastChangedDateTime = this.LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }

            return response;
        }

        public override string ToString()
        {
            return "EC_832SupplierXRef";
        }

        /// <summary>
        /// Equality uses the key alone, so any two unsaved objects (Seqnum 0) compare equal.
        /// GetHashCode follows the same key, so the hash changes when an insert or Delete changes
        /// Seqnum. That matters if the object is held in a hash-based collection across those
        /// calls.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is EC_832SupplierXRef && ((EC_832SupplierXRef)obj).Seqnum == this.Seqnum);
        }

        public override int GetHashCode()
        {
            return this.Seqnum.GetHashCode();
        }

        #endregion "Overrides"
    }
    #endregion EC_832SupplierXRef
}
