/*
 * Maps one row of the dbo.PriceLabels table (a store number, thirteen short text labels and four
 * audit columns) onto an object that can be loaded, edited, saved and deleted. Each column is held
 * twice: a public property the caller edits, and a private underscore field with the value as last
 * loaded or copied, so Save can tell which columns changed. Loading goes through BASE_QUERY and
 * Init, which read columns by position. Save either inserts (SeqNum is 0) or builds an UPDATE from
 * only the changed columns, guarded by the row's LastChangedDateTime, and then calls Refresh to
 * reload both copies from the row. Each public database method catches and logs exceptions and
 * returns an error result, null, false or an empty list instead of throwing.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Identity is SeqNum alone. ExistsInDatabase, Equals and GetHashCode all key on it, and 0
    /// means the row has not been inserted yet.
    /// </summary>
    public class PriceLabels : AbstractModel
    {
        #region Fields
        /// <summary>
        /// The underscore fields are the snapshot of the row. They are written only by the
        /// constructors, Init and Delete, never by the property setters or Merge. The update path
        /// of Save compares each property with its field to decide what to write.
        /// </summary>
        private int _seqNum;
        private int _store;
        private string _priceLabel1;
        private string _priceLabel2;
        private string _priceLabel3;
        private string _priceLabel4;
        private string _priceLabel5;
        private string _priceLabel6;
        private string _priceLabel7;
        private string _priceLabel8;
        private string _priceLabel9;
        private string _priceLabel10;
        private string _priceLabel11;
        private string _priceLabel12;
        private string _priceLabelSRP;
        private string _insertedBy;
        private Nullable<DateTime> _insertedDateTime;
        private string _lastChangedBy;
        private Nullable<DateTime> _lastChangedDateTime;
        #endregion
        #region Constructors
        /// <summary>
        /// Starts a blank, unsaved record: SeqNum 0, so ExistsInDatabase is false, empty strings
        /// rather than null for every text column, and null timestamps. Each line sets property and
        /// snapshot together, so no column starts out counting as changed.
        /// </summary>
        public PriceLabels()
            : base()
        {
            SeqNum = _seqNum = 0;
            Store = _store = 0;
            PriceLabel1 = _priceLabel1 = string.Empty;
            PriceLabel2 = _priceLabel2 = string.Empty;
            PriceLabel3 = _priceLabel3 = string.Empty;
            PriceLabel4 = _priceLabel4 = string.Empty;
            PriceLabel5 = _priceLabel5 = string.Empty;
            PriceLabel6 = _priceLabel6 = string.Empty;
            PriceLabel7 = _priceLabel7 = string.Empty;
            PriceLabel8 = _priceLabel8 = string.Empty;
            PriceLabel9 = _priceLabel9 = string.Empty;
            PriceLabel10 = _priceLabel10 = string.Empty;
            PriceLabel11 = _priceLabel11 = string.Empty;
            PriceLabel12 = _priceLabel12 = string.Empty;
            PriceLabelSRP = _priceLabelSRP = string.Empty;
            InsertedBy = _insertedBy = string.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = string.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;
            // The other constructors chain here through this(), so this call with true runs for
            // every instance. They then call AddOnInit again with false once their values are in
            // place; the copy constructor does so only when given a non-null source.
            AddOnInit(true);
        }
        /// <summary>
        /// Copies another record into both property and snapshot. With the default clearPrimaryKey
        /// of true, SeqNum stays 0, so Save on the copy inserts a new row with the same Store and
        /// labels. With false, the copy keeps the source's SeqNum, is equal to it under Equals, and
        /// updates the same row. A null source leaves a blank record.
        /// </summary>
        public PriceLabels(PriceLabels pricelabels, bool clearPrimaryKey = true)
            : this()
        {
            if (pricelabels != null)
            {
                if (clearPrimaryKey == false)
                {
                    SeqNum = _seqNum = pricelabels.SeqNum;
                }
                Store = _store = pricelabels.Store;
                PriceLabel1 = _priceLabel1 = pricelabels.PriceLabel1;
                PriceLabel2 = _priceLabel2 = pricelabels.PriceLabel2;
                PriceLabel3 = _priceLabel3 = pricelabels.PriceLabel3;
                PriceLabel4 = _priceLabel4 = pricelabels.PriceLabel4;
                PriceLabel5 = _priceLabel5 = pricelabels.PriceLabel5;
                PriceLabel6 = _priceLabel6 = pricelabels.PriceLabel6;
                PriceLabel7 = _priceLabel7 = pricelabels.PriceLabel7;
                PriceLabel8 = _priceLabel8 = pricelabels.PriceLabel8;
                PriceLabel9 = _priceLabel9 = pricelabels.PriceLabel9;
                PriceLabel10 = _priceLabel10 = pricelabels.PriceLabel10;
                PriceLabel11 = _priceLabel11 = pricelabels.PriceLabel11;
                PriceLabel12 = _priceLabel12 = pricelabels.PriceLabel12;
                PriceLabelSRP = _priceLabelSRP = pricelabels.PriceLabelSRP;
                InsertedBy = _insertedBy = pricelabels.InsertedBy;
                // Audit values are carried over even when the key is cleared. An insert never
                // writes them, and the Refresh after a successful insert reloads them from the new
                // row.
                InsertedDateTime = _insertedDateTime = pricelabels.InsertedDateTime;
                LastChangedBy = _lastChangedBy = pricelabels.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = pricelabels.LastChangedDateTime;
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Builds a record from the reader's current row. The caller must already have called Read,
        /// and the reader's columns must follow the BASE_QUERY order.
        /// </summary>
        internal PriceLabels(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Reads columns by position, 0 through 18, which must match the SELECT list in BASE_QUERY
        /// exactly; adding, removing or reordering a column there shifts every ordinal here.
        /// Property and snapshot are both overwritten, so after Init no column counts as changed.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Store = _store = rs.GetInt32(1);
            // SqlDataReader.GetString throws on a database NULL, so these text columns must hold
            // values for a load to succeed. Each value then passes through
            // Utilities.EvalStringIgnoreTab before it is stored.
            PriceLabel1 = _priceLabel1 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            PriceLabel2 = _priceLabel2 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            PriceLabel3 = _priceLabel3 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            PriceLabel4 = _priceLabel4 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            PriceLabel5 = _priceLabel5 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            PriceLabel6 = _priceLabel6 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            PriceLabel7 = _priceLabel7 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            PriceLabel8 = _priceLabel8 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            PriceLabel9 = _priceLabel9 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            PriceLabel10 = _priceLabel10 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            PriceLabel11 = _priceLabel11 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            PriceLabel12 = _priceLabel12 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            PriceLabelSRP = _priceLabelSRP = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 16);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 18);
        }
        /// <summary>
        /// Copies another record's values into the properties only, leaving SeqNum and the snapshot
        /// fields as they were. On an existing record, the next Save then writes every Store or
        /// label value that differs from the loaded row, and writes it to this record's row, not
        /// the source's. Copying LastChangedDateTime also replaces the value that the update's
        /// WHERE compares against.
        /// </summary>
        public void Merge(PriceLabels pricelabels)
        {
            if (pricelabels != null)
            {
                Store = pricelabels.Store;
                PriceLabel1 = pricelabels.PriceLabel1;
                PriceLabel2 = pricelabels.PriceLabel2;
                PriceLabel3 = pricelabels.PriceLabel3;
                PriceLabel4 = pricelabels.PriceLabel4;
                PriceLabel5 = pricelabels.PriceLabel5;
                PriceLabel6 = pricelabels.PriceLabel6;
                PriceLabel7 = pricelabels.PriceLabel7;
                PriceLabel8 = pricelabels.PriceLabel8;
                PriceLabel9 = pricelabels.PriceLabel9;
                PriceLabel10 = pricelabels.PriceLabel10;
                PriceLabel11 = pricelabels.PriceLabel11;
                PriceLabel12 = pricelabels.PriceLabel12;
                PriceLabelSRP = pricelabels.PriceLabelSRP;
                InsertedBy = pricelabels.InsertedBy;
                InsertedDateTime = pricelabels.InsertedDateTime;
                LastChangedBy = pricelabels.LastChangedBy;
                LastChangedDateTime = pricelabels.LastChangedDateTime;
            }
            // Runs even when the source is null; in that case no property changes.
            AddOnInit(false);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Within this class, SeqNum is set by Init, by Save after an insert, by Delete and by
        /// ResetFromCached.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int Store { get; set; }
        public string PriceLabel1 { get; set; }
        public string PriceLabel2 { get; set; }
        public string PriceLabel3 { get; set; }
        public string PriceLabel4 { get; set; }
        public string PriceLabel5 { get; set; }
        public string PriceLabel6 { get; set; }
        public string PriceLabel7 { get; set; }
        public string PriceLabel8 { get; set; }
        public string PriceLabel9 { get; set; }
        public string PriceLabel10 { get; set; }
        public string PriceLabel11 { get; set; }
        public string PriceLabel12 { get; set; }
        public string PriceLabelSRP { get; set; }
        /// <summary>
        /// Save writes none of the four audit columns. It only uses LastChangedDateTime in the
        /// WHERE of an update, so these values reach the instance through Init, Merge or the copy
        /// constructor.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public Nullable<DateTime> InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }
        #endregion
        #region Overridden Methods
        /// <summary>
        /// Any nonzero SeqNum, negative included, counts as an existing row. IsInsert is the
        /// negation, and Save branches on ExistsInDatabase directly.
        /// </summary>
        public override bool ExistsInDatabase { get { return (!(SeqNum == 0)); } }
        public override bool IsInsert { get { return !(ExistsInDatabase); } }
        /// <summary>
        /// Returns the key as text, so an unsaved record shows "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName { get { return TABLE; } }
        /// <summary>
        /// Chooses update or insert from ExistsInDatabase. Both branches call PreSave, run the
        /// validator unless skipValidation is true, and touch the database only if the response
        /// holds no error by then. PostSave is skipped when that check fails. Otherwise PostSave
        /// runs after the database step, whether that step failed or not. The response list is
        /// returned rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList or = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        or = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(or, skipValidation);
                        if (skipValidation == false)
                        {
                            validator = GetDataValidator();
                            or.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (or.IsError == false)
                        {
                            // first controls the comma between SET items, and isChanged records
                            // whether any column differs from the snapshot. Example: if only
                            // PriceLabel3 and PriceLabelSRP differ and LastChangedDateTime has a
                            // value, the text becomes UPDATE [dbo].[PriceLabels] SET
                            // [PriceLabel3]=@PriceLabel3,[PriceLabelSRP]=@PriceLabelSRP WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            bool first = true;
                            bool isChanged = false;
                            cmd.CommandText = "UPDATE [dbo].[PriceLabels] SET ";
                            // Store is bound without an explicit type or size, unlike the labels.
                            if (Store != _store)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Store]=@Store";
                                SqlHelper.AddWithValue(cmd, "@Store", Store);
                                isChanged = true;
                                first = false;
                            }
                            // C# string != compares values, so a label set back to its loaded
                            // value is not written. null and an empty string count as different.
                            if (PriceLabel1 != _priceLabel1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel1]=@PriceLabel1";
                                // Each label is bound as VarChar with its size constant (20 here),
                                // after passing through AbstractBaseModel.EvalSqlString with the
                                // arguments false and true.
                                SqlHelper.AddWithValue(cmd, "@PriceLabel1", SqlDbType.VarChar, PRICELABEL1_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel1));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel2 != _priceLabel2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel2]=@PriceLabel2";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel2", SqlDbType.VarChar, PRICELABEL2_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel2));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel3 != _priceLabel3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel3]=@PriceLabel3";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel3", SqlDbType.VarChar, PRICELABEL3_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel3));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel4 != _priceLabel4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel4]=@PriceLabel4";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel4", SqlDbType.VarChar, PRICELABEL4_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel4));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel5 != _priceLabel5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel5]=@PriceLabel5";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel5", SqlDbType.VarChar, PRICELABEL5_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel5));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel6 != _priceLabel6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel6]=@PriceLabel6";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel6", SqlDbType.VarChar, PRICELABEL6_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel6));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel7 != _priceLabel7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel7]=@PriceLabel7";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel7", SqlDbType.VarChar, PRICELABEL7_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel7));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel8 != _priceLabel8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel8]=@PriceLabel8";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel8", SqlDbType.VarChar, PRICELABEL8_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel8));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel9 != _priceLabel9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel9]=@PriceLabel9";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel9", SqlDbType.VarChar, PRICELABEL9_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel9));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel10 != _priceLabel10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel10]=@PriceLabel10";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel10", SqlDbType.VarChar, PRICELABEL10_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel10));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel11 != _priceLabel11)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel11]=@PriceLabel11";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel11", SqlDbType.VarChar, PRICELABEL11_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel11));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabel12 != _priceLabel12)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabel12]=@PriceLabel12";
                                SqlHelper.AddWithValue(cmd, "@PriceLabel12", SqlDbType.VarChar, PRICELABEL12_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel12));
                                isChanged = true;
                                first = false;
                            }
                            if (PriceLabelSRP != _priceLabelSRP)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceLabelSRP]=@PriceLabelSRP";
                                SqlHelper.AddWithValue(cmd, "@PriceLabelSRP", SqlDbType.VarChar, PRICELABELSRP_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabelSRP));
                                isChanged = true;
                                first = false;
                            }

                            // The WHERE is appended even when nothing changed. The command is
                            // executed only when isChanged is true, so an unchanged record sends
                            // nothing to the database.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row is matched only if its LastChangedDateTime still equals the
                            // value this instance holds, or is still NULL when the instance holds
                            // null. If that column on the row changed after the instance was
                            // loaded, the UPDATE matches no row.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            if (isChanged)
                            {
                                // The outcome is recorded under the key "Save". Refresh runs only
                                // on success: it reloads the snapshot, so the columns just written
                                // stop counting as changed, and LastChangedDateTime takes whatever
                                // the row now holds.
                                SqlResponse rtn = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                or.AddResult("Save", rtn);
                                if (rtn.IsError == false)
                                    Refresh();
                            }
                            // Also reached when no column changed and no SQL ran.
                            PostSave(or, skipValidation);
                        }
                    }
                    else
                    {
                        or = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(or, skipValidation);
                        if (skipValidation == false)
                        {
                            validator = GetDataValidator();
                            or.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (or.IsError == false)
                        {
                            // Every editable column is written, changed or not. SeqNum is left for
                            // the database to assign, and the audit columns are not listed.
                            cmd.CommandText = "INSERT INTO [dbo].[PriceLabels] ([Store],[PriceLabel1],[PriceLabel2],[PriceLabel3],[PriceLabel4],[PriceLabel5],[PriceLabel6],[PriceLabel7],[PriceLabel8],[PriceLabel9],[PriceLabel10],[PriceLabel11],[PriceLabel12],[PriceLabelSRP]) VALUES (@Store,@PriceLabel1,@PriceLabel2,@PriceLabel3,@PriceLabel4,@PriceLabel5,@PriceLabel6,@PriceLabel7,@PriceLabel8,@PriceLabel9,@PriceLabel10,@PriceLabel11,@PriceLabel12,@PriceLabelSRP)";
                            SqlHelper.AddWithValue(cmd, "@Store", Store);
                            SqlHelper.AddWithValue(cmd, "@PriceLabel1", SqlDbType.VarChar, PRICELABEL1_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel1));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel2", SqlDbType.VarChar, PRICELABEL2_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel2));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel3", SqlDbType.VarChar, PRICELABEL3_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel3));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel4", SqlDbType.VarChar, PRICELABEL4_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel4));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel5", SqlDbType.VarChar, PRICELABEL5_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel5));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel6", SqlDbType.VarChar, PRICELABEL6_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel6));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel7", SqlDbType.VarChar, PRICELABEL7_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel7));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel8", SqlDbType.VarChar, PRICELABEL8_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel8));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel9", SqlDbType.VarChar, PRICELABEL9_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel9));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel10", SqlDbType.VarChar, PRICELABEL10_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel10));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel11", SqlDbType.VarChar, PRICELABEL11_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel11));
                            SqlHelper.AddWithValue(cmd, "@PriceLabel12", SqlDbType.VarChar, PRICELABEL12_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabel12));
                            SqlHelper.AddWithValue(cmd, "@PriceLabelSRP", SqlDbType.VarChar, PRICELABELSRP_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceLabelSRP));
                            SqlResponse rtn = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            or.AddResult("Save", rtn);
                            if (rtn.IsError == false)
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by SeqNum. With it still 0, the reload would not find the new
                                // row.
                                SeqNum = rtn.Identity;
                                Refresh();
                            }
                            PostSave(or, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception came before the response list existed, one is built here so the
                // caller still gets an error result. The operation recorded is judged from
                // ExistsInDatabase at this moment.
                if (or == null) or = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                or.AddResult("Save", e);
            }
            return or;
        }
        /// <summary>
        /// Reloads the values from the database.
        /// </summary>
        public override bool Refresh()
        {
            // Returns true only when a row with this SeqNum was found and loaded. When no row
            // matches, the instance keeps its current values and false is returned. Caught errors
            // are logged and also give false.
            bool rtn = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Init overwrites properties and snapshot alike, discarding any
                            // unsaved edits.
                            Init(rs);
                            rtn = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                rtn = false;
            }
            return rtn;
        }
        #endregion
        #region Overrides: Abstract
        /// <summary>
        /// Creates a new instance. Returns null if record is not found.
        /// </summary>
        public static PriceLabels Get(int SeqNum)
        {
            // Null means either no row with that key or a caught error; the return value cannot
            // tell the two apart.
            PriceLabels val = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            val = new PriceLabels(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                val = null;
            }
            return val;
        }
        /// <summary>
        /// Creates a list instance. List could be empty.
        /// </summary>
        public static List<PriceLabels> Get(List<int> SeqNum)
        {
            // Rows come back in whatever order the server returns, not the order of the keys. Keys
            // with no row are simply absent, and an error also yields an empty list, the same as
            // no matches.
            List<PriceLabels> results = new List<PriceLabels>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The command text ends at WHERE, so the whole condition comes from
                    // SqlHelper.AddSqlInClause over the given keys on [SeqNum].
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            results.Add(new PriceLabels(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Replaces any rows already read before the failure, so a partial list is never
                // returned.
                results = new List<PriceLabels>();
            }
            return results;
        }
        /// <summary>
        /// Used to reset values back to the original state.
        /// </summary>       
        public void ResetFromCached()
        {
            // Copies the snapshot back into every property, SeqNum included, dropping edits made
            // since the last load, copy or Delete. Afterwards the update path of Save finds
            // nothing to write.
            SeqNum = _seqNum;
            Store = _store;
            PriceLabel1 = _priceLabel1;
            PriceLabel2 = _priceLabel2;
            PriceLabel3 = _priceLabel3;
            PriceLabel4 = _priceLabel4;
            PriceLabel5 = _priceLabel5;
            PriceLabel6 = _priceLabel6;
            PriceLabel7 = _priceLabel7;
            PriceLabel8 = _priceLabel8;
            PriceLabel9 = _priceLabel9;
            PriceLabel10 = _priceLabel10;
            PriceLabel11 = _priceLabel11;
            PriceLabel12 = _priceLabel12;
            PriceLabelSRP = _priceLabelSRP;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, there is no pre-step hook, and the response list exists from the start,
            // so the catch block can add to it directly.
            OperationResponseList or = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (skipValidation == false)
                    {
                        validator = GetDataValidator();
                        or.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (or.IsError == false)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[PriceLabels] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse rtn = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        or.AddResult("Delete", rtn);
                        // PostDelete runs after the attempt whether the DELETE succeeded or
                        // reported an error.
                        PostDelete(or);
                        if (rtn.IsError == false)
                        {
                            // On success, the key and audit values are cleared in both copies, but
                            // Store and the labels are kept. The instance now counts as unsaved,
                            // so a later Save would insert those values as a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = string.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = string.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                or.AddResult("Delete", e);
            }
            return or;
        }
        #endregion
        #region Common Overrides
        /// <summary>
        /// Returns the table name, the same for every instance, not anything identifying the row.
        /// </summary>
        public override string ToString() { return TABLE; }
        public override bool Equals(object obj)
        {
            // Two records are equal when their SeqNum matches, whatever their contents. Any two
            // unsaved records (SeqNum 0) are therefore equal, which matters when they are kept in
            // a set or used as dictionary keys.
            return (obj != null && ((obj is PriceLabels) && ((PriceLabels)obj).SeqNum == SeqNum));
        }
        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, keeping the two consistent. The hash
            // changes when an insert assigns SeqNum or Delete resets it, so an instance should not
            // sit in a hashed collection across those calls.
            return (SeqNum.GetHashCode());
        }
        public override IDataValidator GetDataValidator()
        {
            // A new validator wrapping this instance is made on each call. Save and Delete ask for
            // one only when validation is not skipped.
            return new PriceLabelsValidator(this);
        }
        #endregion
        #region Static Public Methods
        /// <summary>
        /// Looks the record up by store number rather than by key and returns the first row read.
        /// If several rows share the store, BASE_QUERY has no ORDER BY, so the server decides which
        /// comes first. Null means none was found or an error was caught.
        /// </summary>
        public static PriceLabels GetPricePoints(int StoreCode)
        {
            PriceLabels val = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Store]=@Store";
                    SqlHelper.AddWithValue(cmd, "@Store", StoreCode);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            val = new PriceLabels(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                val = null;
            }
            return val;
        }
        /// <summary>
        /// Reads the whole table with no filter. An error discards any partial result and returns
        /// an empty list.
        /// </summary>
        public static List<PriceLabels> List()
        {
            List<PriceLabels> results = new List<PriceLabels>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            results.Add(new PriceLabels(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                results = new List<PriceLabels>();
            }
            return results;
        }
        #endregion
        #region Data Definition
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PriceLabels).FullName);
        /// <summary>
        /// Used by DefaultFriendlyName and ToString; the SQL statements spell out the table name
        /// themselves.
        /// </summary>
        public static readonly string TABLE = "PriceLabels";
        /// <summary>
        /// Column names as they appear in the SQL. The queries in this class write the names
        /// literally, so renaming a column means changing both places.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_PriceLabel1 = "PriceLabel1";
        public static readonly string CN_PriceLabel2 = "PriceLabel2";
        public static readonly string CN_PriceLabel3 = "PriceLabel3";
        public static readonly string CN_PriceLabel4 = "PriceLabel4";
        public static readonly string CN_PriceLabel5 = "PriceLabel5";
        public static readonly string CN_PriceLabel6 = "PriceLabel6";
        public static readonly string CN_PriceLabel7 = "PriceLabel7";
        public static readonly string CN_PriceLabel8 = "PriceLabel8";
        public static readonly string CN_PriceLabel9 = "PriceLabel9";
        public static readonly string CN_PriceLabel10 = "PriceLabel10";
        public static readonly string CN_PriceLabel11 = "PriceLabel11";
        public static readonly string CN_PriceLabel12 = "PriceLabel12";
        public static readonly string CN_PriceLabelSRP = "PriceLabelSRP";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Each of the thirteen label sizes is passed as the VarChar length when Save binds the
        /// matching parameter, in both the update and the insert.
        /// </summary>
        public static readonly int PRICELABEL1_SIZE = 20;
        public static readonly int PRICELABEL2_SIZE = 20;
        public static readonly int PRICELABEL3_SIZE = 20;
        public static readonly int PRICELABEL4_SIZE = 20;
        public static readonly int PRICELABEL5_SIZE = 20;
        public static readonly int PRICELABEL6_SIZE = 20;
        public static readonly int PRICELABEL7_SIZE = 20;
        public static readonly int PRICELABEL8_SIZE = 20;
        public static readonly int PRICELABEL9_SIZE = 20;
        public static readonly int PRICELABEL10_SIZE = 20;
        public static readonly int PRICELABEL11_SIZE = 20;
        public static readonly int PRICELABEL12_SIZE = 20;
        public static readonly int PRICELABELSRP_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion
        /// <summary>
        /// The column order here defines the ordinals Init reads, from 0 for SeqNum through 18 for
        /// LastChangedDateTime. The trailing space lets callers append a WHERE clause directly.
        /// WITH(NOLOCK) reads without taking shared locks, so a read can see changes from
        /// transactions not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [PriceLabels].[SeqNum],[PriceLabels].[Store],[PriceLabels].[PriceLabel1],[PriceLabels].[PriceLabel2],[PriceLabels].[PriceLabel3],[PriceLabels].[PriceLabel4],[PriceLabels].[PriceLabel5],[PriceLabels].[PriceLabel6],[PriceLabels].[PriceLabel7],[PriceLabels].[PriceLabel8],[PriceLabels].[PriceLabel9],[PriceLabels].[PriceLabel10],[PriceLabels].[PriceLabel11],[PriceLabels].[PriceLabel12],[PriceLabels].[PriceLabelSRP],[PriceLabels].[InsertedBy],[PriceLabels].[InsertedDateTime],[PriceLabels].[LastChangedBy],[PriceLabels].[LastChangedDateTime] FROM [dbo].[PriceLabels] WITH(NOLOCK) ";
    }
}
