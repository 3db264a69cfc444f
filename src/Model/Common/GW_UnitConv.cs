/*
 * Maps one row of the GW_UnitConv table, identified by an integer identity SeqNum, to an object
 * that can be loaded, edited, saved and deleted. Every read goes through BASE_QUERY and Init,
 * which fill both the public properties and a set of private snapshot fields. Save compares the
 * properties with that snapshot, so the UPDATE writes only the columns that changed, guarded by
 * the loaded LastChangedDateTime. After a successful insert or update, Refresh re-reads the row,
 * and ResetFromCached can roll the properties back to the snapshot. The class has no shared static
 * state beyond its constants and logger.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using static Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Whether an instance counts as new or stored depends only on SeqNum. Zero means it has not
    /// been inserted yet, and any other value is the row key.
    /// </summary>
    public class GW_UnitConv : AbstractModel
    {
        /// <summary>
        /// Receives every exception that the static getters, Save, Refresh and Delete catch. Those
        /// methods report failure through their return values, not by throwing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GW_UnitConv).FullName);

        /// <summary>
        /// Table and column names used to build the SQL below.
        /// </summary>
        public static readonly string TABLE = "GW_UnitConv";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_RevelationStyleNumber = "RevelationStyleNumber";
        public static readonly string CN_SizeID = "SizeID";
        public static readonly string CN_Factor = "Factor";
        public static readonly string CN_FromUnit = "FromUnit";
        public static readonly string CN_ToUnit = "ToUnit";
        public static readonly string CN_SellMultiple = "SellMultiple";
        public static readonly string CN_PurchaseMultiple = "PurchaseMultiple";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Every editable string column is sent as a VarChar parameter of this size. This includes
        /// Factor and the two multiples, even though they sound numeric.
        /// </summary>
        public static readonly int REVELATIONSTYLENUMBER_SIZE = 100;
        public static readonly int SIZEID_SIZE = 100;
        public static readonly int FACTOR_SIZE = 100;
        public static readonly int FROMUNIT_SIZE = 100;
        public static readonly int TOUNIT_SIZE = 100;
        public static readonly int SELLMULTIPLE_SIZE = 100;
        public static readonly int PURCHASEMULTIPLE_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here must match the ordinals that Init reads (0 = SeqNum through 11 =
        /// LastChangedDateTime), so any column added or moved must change both. WITH(NOLOCK) lets
        /// SQL Server return uncommitted data. The trailing space lets callers append a WHERE
        /// clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [GW_UnitConv].[SeqNum],[GW_UnitConv].[RevelationStyleNumber],[GW_UnitConv].[SizeID],[GW_UnitConv].[Factor],[GW_UnitConv].[FromUnit],[GW_UnitConv].[ToUnit],[GW_UnitConv].[SellMultiple],[GW_UnitConv].[PurchaseMultiple],[GW_UnitConv].[InsertedBy],[GW_UnitConv].[InsertedDateTime],[GW_UnitConv].[LastChangedBy],[GW_UnitConv].[LastChangedDateTime] FROM [dbo].[GW_UnitConv] WITH(NOLOCK) ";

        /// <summary>
        /// Snapshot of the values last loaded from or written to the database. Save compares the
        /// public properties with these to find changed columns, and ResetFromCached copies them
        /// back.
        /// </summary>
        private int _seqNum;
        private string _revelationStyleNumber;
        private string _sizeID;
        private string _factor;
        private string _fromUnit;
        private string _toUnit;
        private string _sellMultiple;
        private string _purchaseMultiple;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constructors
        /// <summary>
        /// Starts as an unsaved row: SeqNum 0, empty strings and null dates. Both the property and
        /// its snapshot field are set, so a new object has no pending changes until a property is
        /// assigned.
        /// </summary>
        public GW_UnitConv() : base()
        {

            SeqNum = _seqNum = 0;
            RevelationStyleNumber = _revelationStyleNumber = "";
            SizeID = _sizeID = "";
            Factor = _factor = "";
            FromUnit = _fromUnit = "";
            ToUnit = _toUnit = "";
            SellMultiple = _sellMultiple = "";
            PurchaseMultiple = _purchaseMultiple = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true); 
        }
        /// <summary>
        /// With the default clearPrimaryKey = true, SeqNum stays 0, so the copy is treated as new
        /// and Save inserts it as a separate row. Passing false keeps the key, so Save updates the
        /// source row. A null source leaves the default values from this().
        /// </summary>
        public GW_UnitConv(GW_UnitConv gw_unitconv, bool clearPrimaryKey = true) : this()
        {
            if (gw_unitconv != null)
            {
                if (!clearPrimaryKey) { SeqNum = _seqNum = gw_unitconv.SeqNum; }
                RevelationStyleNumber = _revelationStyleNumber = gw_unitconv.RevelationStyleNumber;
                SizeID = _sizeID = gw_unitconv.SizeID;
                Factor = _factor = gw_unitconv.Factor;
                FromUnit = _fromUnit = gw_unitconv.FromUnit;
                ToUnit = _toUnit = gw_unitconv.ToUnit;
                SellMultiple = _sellMultiple = gw_unitconv.SellMultiple;
                PurchaseMultiple = _purchaseMultiple = gw_unitconv.PurchaseMultiple;
                InsertedBy = _insertedBy = gw_unitconv.InsertedBy;
                InsertedDateTime = _insertedDateTime = gw_unitconv.InsertedDateTime;
                LastChangedBy = _lastChangedBy = gw_unitconv.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = gw_unitconv.LastChangedDateTime;
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Used only by the getters in this class, with a reader already positioned on a row of
        /// BASE_QUERY.
        /// </summary>
        internal GW_UnitConv(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Reads columns by ordinal and sets each property together with its snapshot field, which
        /// clears any pending edits. GetString throws on a database NULL, so a NULL in any string
        /// column makes the load fail, and the calling method catches and logs that.
        /// </summary>
        private void Init(SqlDataReader rs)
        {

            SeqNum = _seqNum = rs.GetInt32(0);
            RevelationStyleNumber = _revelationStyleNumber = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            SizeID = _sizeID = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Factor = _factor = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            FromUnit = _fromUnit = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            ToUnit = _toUnit = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            SellMultiple = _sellMultiple = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            PurchaseMultiple = _purchaseMultiple = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
        }
        /// <summary>
        /// Copies the source's values into the properties only. SeqNum and the snapshot fields are
        /// left alone, so a later Save updates this object's own row with every value that differs
        /// from what was loaded.
        /// </summary>
        public void Merge(GW_UnitConv gw_unitconv)
        {
            if (gw_unitconv != null)
            {
                RevelationStyleNumber = gw_unitconv.RevelationStyleNumber;
                SizeID = gw_unitconv.SizeID;
                Factor = gw_unitconv.Factor;
                FromUnit = gw_unitconv.FromUnit;
                ToUnit = gw_unitconv.ToUnit;
                SellMultiple = gw_unitconv.SellMultiple;
                PurchaseMultiple = gw_unitconv.PurchaseMultiple;
                InsertedBy = gw_unitconv.InsertedBy;
                InsertedDateTime = gw_unitconv.InsertedDateTime;
                LastChangedBy = gw_unitconv.LastChangedBy;
                LastChangedDateTime = gw_unitconv.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Properties
		/// <summary>
		/// The key and the four audit properties have internal setters. Outside this assembly they
		/// are set only by loading, saving and deleting.
		/// </summary>
		public int SeqNum { get; internal set; }
		public string RevelationStyleNumber { get; set; }
		public string SizeID { get; set; }
		public string Factor { get; set; }
		public string FromUnit { get; set; }
		public string ToUnit { get; set; }
		public string SellMultiple { get; set; }
		public string PurchaseMultiple { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Additional Properties
        /// <summary>
        /// An identity of 0 is taken to mean the row was never inserted. Delete resets it to 0 for
        /// the same reason.
        /// </summary>
        public override bool ExistsInDatabase => (SeqNum != 0);

        public override bool IsInsert => !ExistsInDatabase;

        /// <summary>
        /// Shows "0" for an unsaved instance.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum + "";
            }
        }

        public override string DefaultFriendlyName => TABLE;
        #endregion

        #region Static methods

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query fails. The failure is
        /// only logged.
        /// </summary>
        public static GW_UnitConv Get(int SeqNum)
        {
            GW_UnitConv gw_unitconv = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            gw_unitconv = new GW_UnitConv(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                gw_unitconv = null;
            }
            return gw_unitconv;
        }

        /// <summary>
        /// The command text ends in "WHERE ", so the condition on [SeqNum] must come entirely from
        /// AddSqlInClause. An error returns an empty list, which looks the same as finding no rows.
        /// </summary>
        public static List<GW_UnitConv> Get(List<int> SeqNum)
        {
            List<GW_UnitConv> lst = new List<GW_UnitConv>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            lst.Add(new GW_UnitConv(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                lst = new List<GW_UnitConv>();
            }
            return lst;
        }

        #endregion

        #region Object Persistence
        /// <summary>
        /// The branch is chosen by ExistsInDatabase. In either branch, PreSave runs before
        /// validation, and SQL runs only if the response holds no error so far. PostSave runs after
        /// the SQL, even when nothing was written.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update); 
                        }

                        if (!response.IsError)
                        {
                            bool firstField = true;
                            // Tracks whether any column was added to the SET list, so the UPDATE
                            // runs only when there is at least one change.
                            bool dirty = false; // This tracks whether any fields have actually changed

                            // Only the seven editable columns can appear here. The audit columns
                            // are never written by this method. For example, if only Factor
                            // changed from "12" to "24", the text becomes "UPDATE
                            // [dbo].[GW_UnitConv] SET [Factor]=@Factor WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText = $"UPDATE [dbo].[GW_UnitConv] SET ";
                            if (RevelationStyleNumber != _revelationStyleNumber)
                            {
                                cmd.CommandText += ((!firstField ? "," : "") + $"[RevelationStyleNumber]=@RevelationStyleNumber");
                                SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", System.Data.SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, RevelationStyleNumber));
                                dirty = true;
                                firstField = false;
                            }
                            if (SizeID != _sizeID)
                            {
                                cmd.CommandText += ((!firstField ? "," : "") + $"[SizeID]=@SizeID");
                                SqlHelper.AddWithValue(cmd, "@SizeID", System.Data.SqlDbType.VarChar, SIZEID_SIZE, AbstractBaseModel.EvalSqlString(false, true, SizeID));
                                dirty = true;
                                firstField = false;
                            }
                            if (Factor != _factor)
                            {
                                cmd.CommandText += ((!firstField ? "," : "") + $"[Factor]=@Factor");
                                SqlHelper.AddWithValue(cmd, "@Factor", System.Data.SqlDbType.VarChar, FACTOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Factor));
                                dirty = true;
                                firstField = false;
                            }
                            if (FromUnit != _fromUnit)
                            {
                                cmd.CommandText += ((!firstField ? "," : "") + $"[FromUnit]=@FromUnit");
                                SqlHelper.AddWithValue(cmd, "@FromUnit", System.Data.SqlDbType.VarChar, FROMUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, FromUnit));
                                dirty = true;
                                firstField = false;
                            }
                            if (ToUnit != _toUnit)
                            {
                                cmd.CommandText += ((!firstField ? "," : "") + $"[ToUnit]=@ToUnit");
                                SqlHelper.AddWithValue(cmd, "@ToUnit", System.Data.SqlDbType.VarChar, TOUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, ToUnit));
                                dirty = true;
                                firstField = false;
                            }
                            if (SellMultiple != _sellMultiple)
                            {
                                cmd.CommandText += ((!firstField ? "," : "") + $"[SellMultiple]=@SellMultiple");
                                SqlHelper.AddWithValue(cmd, "@SellMultiple", System.Data.SqlDbType.VarChar, SELLMULTIPLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SellMultiple));
                                dirty = true;
                                firstField = false;
                            }
                            if (PurchaseMultiple != _purchaseMultiple)
                            {
                                cmd.CommandText += ((!firstField ? "," : "") + $"[PurchaseMultiple]=@PurchaseMultiple");
                                SqlHelper.AddWithValue(cmd, "@PurchaseMultiple", System.Data.SqlDbType.VarChar, PURCHASEMULTIPLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PurchaseMultiple));
                                dirty = true;
                                firstField = false;
                            }
                            // The row must still carry the LastChangedDateTime this object loaded.
                            // If another writer has changed it since, the WHERE matches no row.
                            cmd.CommandText += (" WHERE [SeqNum]=@SeqNum ");
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // A NULL column never equals a parameter in SQL, so a null value needs
                            // an IS NULL test instead of =.
                            if (!LastChangedDateTime.HasValue) { cmd.CommandText += $"AND [LastChangedDateTime] IS NULL"; }
                            else
                            {
                                cmd.CommandText += $"AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // If no property differs from its snapshot, the SET list is empty, and
                            // executing it would be invalid SQL. In that case nothing is executed
                            // and no "Save" result is added.
                            if (dirty)
                            {
                                // Stores any sql errors
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

                                // Stores result
                                response.AddResult("Save", sr);

                                // Refresh the cached object if needed
                                if (!sr.IsError) { Refresh(); }
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // Unlike the update, the insert always sends all seven editable columns.
                        // SeqNum and the audit columns are left to the database.
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert); 
                        }

                        if (!response.IsError)
                        {
                            cmd.CommandText = $"INSERT INTO [dbo].[GW_UnitConv] ([RevelationStyleNumber],[SizeID],[Factor],[FromUnit],[ToUnit],[SellMultiple],[PurchaseMultiple]) VALUES (@RevelationStyleNumber,@SizeID,@Factor,@FromUnit,@ToUnit,@SellMultiple,@PurchaseMultiple)";
                            SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", System.Data.SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, RevelationStyleNumber));
                            SqlHelper.AddWithValue(cmd, "@SizeID", System.Data.SqlDbType.VarChar, SIZEID_SIZE, AbstractBaseModel.EvalSqlString(false, true, SizeID));
                            SqlHelper.AddWithValue(cmd, "@Factor", System.Data.SqlDbType.VarChar, FACTOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Factor));
                            SqlHelper.AddWithValue(cmd, "@FromUnit", System.Data.SqlDbType.VarChar, FROMUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, FromUnit));
                            SqlHelper.AddWithValue(cmd, "@ToUnit", System.Data.SqlDbType.VarChar, TOUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, ToUnit));
                            SqlHelper.AddWithValue(cmd, "@SellMultiple", System.Data.SqlDbType.VarChar, SELLMULTIPLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SellMultiple));
                            SqlHelper.AddWithValue(cmd, "@PurchaseMultiple", System.Data.SqlDbType.VarChar, PURCHASEMULTIPLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PurchaseMultiple));

                            // Stores any sql errors
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

                            // Stores result
                            response.AddResult("Save", sr);

                            // The new identity becomes SeqNum, so ExistsInDatabase turns true.
                            // Refresh then reloads the whole row, which fills the audit values and
                            // resets the snapshot, so the next Save starts with no pending
                            // changes.
                            if (!sr.IsError)
                            {
                                SeqNum = sr.Identity;
                                Refresh();
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception came before a response was built, for example while getting the
                // command, a response is made here so the caller always receives a result. The
                // operation type follows the current key.
                if (response == null)
                {
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                response.AddResult("Save", e);
            }
            return response;
        }

        /// <summary>
        /// Re-reads the row by the current SeqNum through Init, which replaces every property and
        /// snapshot field and discards unsaved edits. Returns false, leaving the object unchanged,
        /// when no row matches (as for SeqNum 0) or when the query fails.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                refreshed = false;
            }
            return refreshed;
        }

        // Call this to undo the changes made since the last call to refresh or save
        public void ResetFromCached()
        {

            // This also restores SeqNum and the audit values, so it undoes Merge and any other
            // edits, but not a database write that has already happened.
            SeqNum = _seqNum;
            RevelationStyleNumber = _revelationStyleNumber;
            SizeID = _sizeID;
            Factor = _factor;
            FromUnit = _fromUnit;
            ToUnit = _toUnit;
            SellMultiple = _sellMultiple;
            PurchaseMultiple = _purchaseMultiple;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes by SeqNum alone, with no LastChangedDateTime check, unlike the update. There is
        /// also no PreSave-style hook before the SQL.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    // Set up validation
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete); 
                    }
                    if (!response.IsError)
                    {
                        cmd.CommandText = $"DELETE FROM [dbo].[GW_UnitConv] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sr);
                        // PostDelete is called whether or not the delete succeeded, so it can
                        // inspect the "Delete" result just added.
                        PostDelete(response);

                        // On success, the key and audit values are cleared, but the editable
                        // values are kept. A following Save therefore sees SeqNum 0 and inserts
                        // those values as a new row.
                        if (!sr.IsError)
                        {
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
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
        #endregion

        /// <summary>
        /// Returns the table name only, so instances cannot be told apart by this text.
        /// </summary>
        public override string ToString()
        {
            return ("GW_UnitConv");
        }

        /// <summary>
        /// Equality depends only on SeqNum, so any two unsaved instances (both 0) compare equal
        /// regardless of their values.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && obj is GW_UnitConv && ((GW_UnitConv)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Matches Equals. The hash changes when Save assigns an identity or Delete resets SeqNum,
        /// so an instance held in a hash-based collection across those calls must be removed before
        /// the call and added again after it.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
