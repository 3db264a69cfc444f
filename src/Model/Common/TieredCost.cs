/*
 * Reads, edits and writes rows of the TieredCost table, one object per row. Init fills each public
 * property and its private snapshot field from a reader whose columns follow BASE_QUERY. Save
 * compares properties with snapshots to build an UPDATE of only the changed columns, or it INSERTs
 * a new row, and then calls Refresh to reload the row and reset the snapshots. The static queries
 * split a product's rows at the GatewayNTERoll type code into ordinary tiered costs and
 * not-to-exceed costs. GetActiveTieredCost then picks today's cost per package type, and
 * ExpireOldCost switches off rows whose end date has passed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one tiered cost row of a product (price list entry): a cost per package type (carton,
    /// pallet, truckload, container) from a minimum quantity, entered by hand, by e-commerce or by the
    /// Gateway import; the Gateway "not to exceed" costs are kept in the same table with their own
    /// types.
    /// </summary>
    public class TieredCost : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TieredCost).FullName);

        /// <summary>
        /// Also returned as DefaultFriendlyName; the SQL strings in this class spell the table name
        /// out rather than using this value.
        /// </summary>
        public static readonly string TABLE = "TieredCost";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Type = "Type";
        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
        public static readonly string CN_CostType = "CostType";
        public static readonly string CN_Cost = "Cost";
        public static readonly string CN_MinQty = "MinQty";
        public static readonly string CN_DateFrom = "DateFrom";
        public static readonly string CN_DateTo = "DateTo";
        public static readonly string CN_PackageType = "PackageType";
        public static readonly string CN_PackageUOM = "PackageUOM";
        public static readonly string CN_StoreCode = "StoreCode";
        public static readonly string CN_Active = "Active";
        public static readonly string CN_Comment = "Comment";
        public static readonly string CN_InsertDateTime = "InsertDateTime";
        public static readonly string CN_ModifyDateTime = "ModifyDateTime";
        public static readonly string CN_PackageQTY = "PackageQTY";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Passed as the VarChar parameter sizes for the matching columns when Save builds its
        /// insert and update commands.
        /// </summary>
        public static readonly int PACKAGETYPE_SIZE = 2;
        public static readonly int PACKAGEUOM_SIZE = 5;
        public static readonly int COMMENT_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Each private field holds the value last read from the database, or the default for a new
        /// object; Save compares every editable public property with its field to decide which
        /// columns an update writes, so the constructor and Init always set both together.
        /// </summary>
        private int _seqNum;
        private byte _type;
        private int _priceListSeqNum;
        private int _colorSeqNum;
        private byte _costType;
        private double _cost;
        private double _minQty;
        private Date _dateFrom;
        private Date _dateTo;
        private string _packageType;
        private string _packageUOM;
        private int _storeCode;
        private bool _active;
        private string _comment;
        private DateTime? _insertDateTime;
        private DateTime? _modifyDateTime;
        private double _packageQTY;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// A new validator is built on each call; Save and Delete run it unless skipValidation is
        /// true.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new TieredCostValidator(this);
        }

        /// <summary>
        /// Property and snapshot get the same default, so a fresh object has no pending
        /// differences; because SeqNum is 0 the first Save inserts every column regardless.
        /// </summary>
        public TieredCost()
        {
            SeqNum = _seqNum = 0;
            Type = _type = 0;
            PriceListSeqNum = _priceListSeqNum = 0;
            ColorSeqNum = _colorSeqNum = 0;
            CostType = _costType = 0;
            Cost = _cost = 0;
            MinQty = _minQty = 0;
            DateFrom = _dateFrom = null;
            DateTo = _dateTo = null;
            PackageType = _packageType = "";
            PackageUOM = _packageUOM = "";
            StoreCode = _storeCode = 0;
            Active = _active = false;
            Comment = _comment = "";
            InsertDateTime = _insertDateTime = null;
            ModifyDateTime = _modifyDateTime = null;
            PackageQTY = _packageQTY = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// this() runs first, so every field has a default before Init overwrites it from the
        /// current row.
        /// </summary>
        internal TieredCost(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals must match the column order of BASE_QUERY; reordering either without the other
        /// reads the wrong columns or fails the typed getters.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Type = _type = rs.GetByte(1);
            PriceListSeqNum = _priceListSeqNum = rs.GetInt32(2);
            ColorSeqNum = _colorSeqNum = rs.GetInt32(3);
            CostType = _costType = rs.GetByte(4);
            Cost = _cost = rs.GetDouble(5);
            MinQty = _minQty = rs.GetDouble(6);
            // The date columns are read as text and converted; GetString, GetInt32, GetByte and
            // GetDouble throw on a database NULL, so only columns 14, 15, 18 and 20 may be NULL.
            DateFrom = _dateFrom = Date.DateFromString(rs.GetString(7));
            DateTo = _dateTo = Date.DateFromString(rs.GetString(8));
            PackageType = _packageType = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            PackageUOM = _packageUOM = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            StoreCode = _storeCode = rs.GetInt32(11);
            // Active is stored as a byte and converted to bool, with false as the fallback.
            Active = _active = Utilities.ConvertType<bool>(rs.GetByte(12), false);
            Comment = _comment = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            InsertDateTime = _insertDateTime = SqlHelper.GetNullableDate(rs, 14);
            ModifyDateTime = _modifyDateTime = SqlHelper.GetNullableDate(rs, 15);
            PackageQTY = _packageQTY = rs.GetDouble(16);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 18);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 20);
        }

        /// <summary>
        /// Copies the public values only, so they count as changes on the next Save.
        /// </summary>
        public void Merge(TieredCost tieredcost)
        {
            // A null argument changes no values, but AddOnInit(false) still runs below.
            if (tieredcost != null)
            {
                // SeqNum and the audit columns (InsertedBy, InsertedDateTime, LastChangedBy,
                // LastChangedDateTime) are not copied, so the target keeps its own key and its own
                // concurrency stamp.
                Type = tieredcost.Type;
                PriceListSeqNum = tieredcost.PriceListSeqNum;
                ColorSeqNum = tieredcost.ColorSeqNum;
                CostType = tieredcost.CostType;
                Cost = tieredcost.Cost;
                MinQty = tieredcost.MinQty;
                DateFrom = tieredcost.DateFrom;
                DateTo = tieredcost.DateTo;
                PackageType = tieredcost.PackageType;
                PackageUOM = tieredcost.PackageUOM;
                StoreCode = tieredcost.StoreCode;
                Active = tieredcost.Active;
                Comment = tieredcost.Comment;
                InsertDateTime = tieredcost.InsertDateTime;
                ModifyDateTime = tieredcost.ModifyDateTime;
                PackageQTY = tieredcost.PackageQTY;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// Zero means unsaved; only Init, a successful insert in Save and a successful Delete
        /// change it.
        /// </summary>
        public int SeqNum { get; internal set; }
        public byte Type { get; set; }
        public int PriceListSeqNum { get; set; }
        public int ColorSeqNum { get; set; }
        public byte CostType { get; set; }
        public double Cost { get; set; }
        public double MinQty { get; set; }
        public Date DateFrom { get; set; }
        public Date DateTo { get; set; }
        public string PackageType { get; set; }
        public string PackageUOM { get; set; }
        public int StoreCode { get; set; }
        public bool Active { get; set; }
        public string Comment { get; set; }
        public DateTime? InsertDateTime { get; set; }
        public DateTime? ModifyDateTime { get; set; }
        public double PackageQTY { get; set; }
        /// <summary>
        /// Save never writes these four columns; they change only when Init reads a row, which Save
        /// triggers through Refresh after each write.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Drives the insert-or-update choice in Save and the operation recorded in its response.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed here, before PreSave runs, so PreSave can read it to decide
            // whether to stamp InsertDateTime.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so the validator already sees the new
                    // timestamps.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" and its parameter;
                            // Substring(1) later drops the leading comma. Example: only Cost and
                            // Active differ, so set is ",[Cost]=@Cost,[Active]=@Active" and the
                            // command reads "SET [Cost]=@Cost,[Active]=@Active". PreSave has just
                            // set ModifyDateTime to the current time, so that column normally
                            // differs from its snapshot and set is rarely empty.
                            string set = "";
                            if (Type != _type) { set += ",[Type]=@Type"; SqlHelper.AddWithValue(cmd, "@Type", Type); }
                            if (PriceListSeqNum != _priceListSeqNum) { set += ",[PriceListSeqNum]=@PriceListSeqNum"; SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum); }
                            if (ColorSeqNum != _colorSeqNum) { set += ",[ColorSeqNum]=@ColorSeqNum"; SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum); }
                            if (CostType != _costType) { set += ",[CostType]=@CostType"; SqlHelper.AddWithValue(cmd, "@CostType", CostType); }
                            if (Cost != _cost) { set += ",[Cost]=@Cost"; SqlHelper.AddWithValue(cmd, "@Cost", Cost); }
                            if (MinQty != _minQty) { set += ",[MinQty]=@MinQty"; SqlHelper.AddWithValue(cmd, "@MinQty", MinQty); }
                            if (DateFrom != _dateFrom) { set += ",[DateFrom]=@DateFrom"; SqlHelper.AddWithValue(cmd, "@DateFrom", DateFrom); }
                            if (DateTo != _dateTo) { set += ",[DateTo]=@DateTo"; SqlHelper.AddWithValue(cmd, "@DateTo", DateTo); }
                            if (PackageType != _packageType) { set += ",[PackageType]=@PackageType"; SqlHelper.AddWithValue(cmd, "@PackageType", SqlDbType.VarChar, PACKAGETYPE_SIZE, EvalSqlString(false, true, PackageType)); }
                            if (PackageUOM != _packageUOM) { set += ",[PackageUOM]=@PackageUOM"; SqlHelper.AddWithValue(cmd, "@PackageUOM", SqlDbType.VarChar, PACKAGEUOM_SIZE, EvalSqlString(false, true, PackageUOM)); }
                            if (StoreCode != _storeCode) { set += ",[StoreCode]=@StoreCode"; SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode); }
                            if (Active != _active) { set += ",[Active]=@Active"; SqlHelper.AddWithValue(cmd, "@Active", Active); }
                            if (Comment != _comment) { set += ",[Comment]=@Comment"; SqlHelper.AddWithValue(cmd, "@Comment", SqlDbType.VarChar, COMMENT_SIZE, EvalSqlString(false, false, Comment)); }
                            if (InsertDateTime != _insertDateTime) { set += ",[InsertDateTime]=@InsertDateTime"; SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime); }
                            if (ModifyDateTime != _modifyDateTime) { set += ",[ModifyDateTime]=@ModifyDateTime"; SqlHelper.AddWithValue(cmd, "@ModifyDateTime", ModifyDateTime); }
                            if (PackageQTY != _packageQTY) { set += ",[PackageQTY]=@PackageQTY"; SqlHelper.AddWithValue(cmd, "@PackageQTY", PackageQTY); }
                            // With nothing changed no command runs, res stays null, no Save result
                            // is added and Refresh is skipped, yet PostSave below still runs.
                            if (set.Length > 0)
                            {
                                // A row never stamped needs IS NULL, because "= NULL" matches no
                                // row in SQL; either way the match uses the stamp read at the last
                                // load, not a fresh one.
                                cmd.CommandText = "UPDATE [dbo].[TieredCost] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The audit columns are left out, so a new row gets whatever the
                            // database supplies for them.
                            cmd.CommandText = "INSERT INTO [dbo].[TieredCost] ([Type],[PriceListSeqNum],[ColorSeqNum],[CostType],[Cost],[MinQty],[DateFrom],[DateTo],[PackageType],[PackageUOM],[StoreCode],[Active],[Comment],[InsertDateTime],[ModifyDateTime],[PackageQTY]) VALUES (@Type,@PriceListSeqNum,@ColorSeqNum,@CostType,@Cost,@MinQty,@DateFrom,@DateTo,@PackageType,@PackageUOM,@StoreCode,@Active,@Comment,@InsertDateTime,@ModifyDateTime,@PackageQTY)";
                            SqlHelper.AddWithValue(cmd, "@Type", Type);
                            SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@CostType", CostType);
                            SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                            SqlHelper.AddWithValue(cmd, "@MinQty", MinQty);
                            SqlHelper.AddWithValue(cmd, "@DateFrom", DateFrom);
                            SqlHelper.AddWithValue(cmd, "@DateTo", DateTo);
                            SqlHelper.AddWithValue(cmd, "@PackageType", SqlDbType.VarChar, PACKAGETYPE_SIZE, EvalSqlString(false, true, PackageType));
                            SqlHelper.AddWithValue(cmd, "@PackageUOM", SqlDbType.VarChar, PACKAGEUOM_SIZE, EvalSqlString(false, true, PackageUOM));
                            SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode);
                            SqlHelper.AddWithValue(cmd, "@Active", Active);
                            SqlHelper.AddWithValue(cmd, "@Comment", SqlDbType.VarChar, COMMENT_SIZE, EvalSqlString(false, false, Comment));
                            SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
                            SqlHelper.AddWithValue(cmd, "@ModifyDateTime", ModifyDateTime);
                            SqlHelper.AddWithValue(cmd, "@PackageQTY", PackageQTY);
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // The new key lets Refresh find the row; when the insert fails
                                // SeqNum stays 0 and the object still counts as unsaved.
                                SeqNum = (int)res.Identity;
                            }
                        }
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading resets every snapshot to the stored values, so the
                                // next Save sees no changes, and loads the current
                                // LastChangedDateTime that the next update must match. If the
                                // reload fails, the snapshots keep their older values.
                                Refresh();
                            }
                        }
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in any step, PreSave and validation included, end here; the object
                // keeps its edited values and the response carries the exception.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Returns true only after Init has overwritten all values and snapshots, discarding
        /// unsaved edits; when no row has the key or the query fails it returns false and leaves
        /// the object untouched.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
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
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static TieredCost Get(int seqNum)
        {
            // Query gives an empty list both when nothing matches and when it fails, so
            // FirstOrDefault yields null in either case.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<TieredCost> Query(string sql, params object[] values)
        {
            // Rows read before a failure stay in the list, so a query that fails partway returns a
            // partial list instead of an empty one.
            List<TieredCost> list = new List<TieredCost>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        // Parameters are named by position: the first value binds to @P0, the
                        // second to @P1, as the SQL in GetTieredCostForProduct expects.
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new TieredCost(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    // Validation runs only for the delete operation; the delete proceeds only when
                    // it reports no error.
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[TieredCost] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs before the reset below and even when the delete failed,
                        // so it still sees the old SeqNum.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }

        /// <summary>
        /// Maps the raw Type byte to and from its flag through TieredCostTypeHelper; setting the
        /// flag overwrites Type.
        /// </summary>
        public TieredCostTypeFlag TieredCostTypeFlag
        {
            get { return TieredCostTypeHelper.Get(Type); }
            set { Type = TieredCostTypeHelper.Get(value); }
        }

        /// <summary>
        /// Same mapping for the PackageType text; GetActiveTieredCost keys its result by this flag.
        /// </summary>
        public TieredCostPackageTypeFlag TieredCostPackageTypeFlag
        {
            get { return TieredCostPackageTypeHelper.Get(PackageType); }
            set { PackageType = TieredCostPackageTypeHelper.Get(value); }
        }

        /// <summary>
        /// Uses the same boundary as the two product queries: a Type below the GatewayNTERoll code
        /// is an ordinary tiered cost, one at or above it a not-to-exceed cost, so every row falls
        /// into exactly one of those lists.
        /// </summary>
        public bool IsNotToExceed
        {
            get { return Type >= TieredCostTypeHelper.Get(TieredCostTypeFlag.GatewayNTERoll); }
        }

        /// <summary>
        /// Stamps the insert and modify times with the local clock.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Relies on the operation recorded in the response; on an update InsertDateTime keeps
            // its loaded value and only ModifyDateTime moves.
            if (operationResponseList.Operation == ModelOperation.Insert)
            {
                InsertDateTime = DateTime.Now;
            }
            ModifyDateTime = DateTime.Now;
        }

        /// <summary>
        /// Returns true when at least one row of the named table has that key. There is no catch
        /// here, so database errors reach the caller.
        /// </summary>
        internal bool ExistsInTable(string tableName, int seqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // A table name cannot be a SQL parameter, so it is placed inside brackets with any
                // closing bracket doubled, as bracketed identifiers require.
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[" + tableName.Replace("]", "]]") + "] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", seqNum);
                return SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
            }
        }

        /// <summary>
        /// The product's manual, e-commerce and Gateway tiered costs, by package type and quantity.
        /// </summary>
        public static List<TieredCost> GetTieredCostForProduct(int priceListSeqNum)
        {
            // @P1 is the GatewayNTERoll type code, so rows at and above it are left out; the order
            // groups rows by package type and then by rising minimum quantity.
            return Query(BASE_QUERY + "WHERE [PriceListSeqNum]=@P0 AND [Type]<@P1 ORDER BY [PackageType],[MinQty]", priceListSeqNum, TieredCostTypeHelper.Get(TieredCostTypeFlag.GatewayNTERoll));
        }

        /// <summary>
        /// The product's Gateway not-to-exceed costs.
        /// </summary>
        public static List<TieredCost> GetNotToExceedForProduct(int priceListSeqNum)
        {
            // Returns only the rows at or above the GatewayNTERoll type code, ordered by type and
            // then key.
            return Query(BASE_QUERY + "WHERE [PriceListSeqNum]=@P0 AND [Type]>=@P1 ORDER BY [Type],[SeqNum]", priceListSeqNum, TieredCostTypeHelper.Get(TieredCostTypeFlag.GatewayNTERoll));
        }

        /// <summary>
        /// The cost in effect today for each package type (0 where there is none): among the active
        /// tiered costs whose date range holds today (a blank end date is open), the one with the latest
        /// start date.
        /// </summary>
        public static Dictionary<TieredCostPackageTypeFlag, double> GetActiveTieredCost(int priceListSeqNum)
        {
            // Pre-filled so all four package types are always present, at 0 when nothing matches;
            // a row whose package type is not among these keys is skipped.
            Dictionary<TieredCostPackageTypeFlag, double> result = new Dictionary<TieredCostPackageTypeFlag, double>
            {
                { TieredCostPackageTypeFlag.Carton, 0 }, { TieredCostPackageTypeFlag.Pallet, 0 },
                { TieredCostPackageTypeFlag.Truckload, 0 }, { TieredCostPackageTypeFlag.Container, 0 },
            };
            // Today's date with no time part, compared against each row's DateFrom and DateTo.
            Date today = new Date(DateTime.Today);
            // Rows are ordered by the text of DateFrom, then SeqNum, and each match overwrites the
            // previous one, so the last in that order wins; MinQty plays no part. Example: two
            // active carton rows cover today, key 9 with the earlier start and key 5 with the
            // later one; 9 is written first and 5 overwrites it. A failed query gives an empty
            // list and therefore all zeros.
            foreach (TieredCost cost in GetTieredCostForProduct(priceListSeqNum)
                .Where(c => c.Active && c.DateFrom != null && c.DateFrom <= today && (c.DateTo == null || c.DateTo >= today))
                .OrderBy(c => c.DateFrom.ToString()).ThenBy(c => c.SeqNum))
            {
                if (result.ContainsKey(cost.TieredCostPackageTypeFlag))
                {
                    result[cost.TieredCostPackageTypeFlag] = cost.Cost;
                }
            }
            return result;
        }

        /// <summary>
        /// Clears the active flag of every tiered cost whose end date has passed.
        /// </summary>
        public static void ExpireOldCost()
        {
            // There is no catch here, so a database error reaches the caller.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // [Active]<>0 limits the update to rows still active, and [DateTo]<>'' skips rows
                // with a blank end date, so open-ended costs stay active.
                cmd.CommandText = "UPDATE [dbo].[TieredCost] SET [Active]=0 WHERE [Active]<>0 AND [DateTo]<>'' AND [DateTo]<@Today";
                SqlHelper.AddWithValue(cmd, "@Today", new Date(DateTime.Today));
                SqlHelper.ExecuteNonQuery(cmd);
            }
        }

        public override string ToString()
        {
            return "TieredCost";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals compares the two boxed int keys by value.
            return obj is TieredCost && Equals(((TieredCost)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // The hash follows SeqNum, which changes on a successful insert or delete, so an
            // object used as a dictionary key or set member across Save or Delete will no longer
            // be found under its old hash.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[TieredCost].[SeqNum]," + //0
            "[TieredCost].[Type]," + //1
            "[TieredCost].[PriceListSeqNum]," + //2
            "[TieredCost].[ColorSeqNum]," + //3
            "[TieredCost].[CostType]," + //4
            "[TieredCost].[Cost]," + //5
            "[TieredCost].[MinQty]," + //6
            "[TieredCost].[DateFrom]," + //7
            "[TieredCost].[DateTo]," + //8
            "[TieredCost].[PackageType]," + //9
            "[TieredCost].[PackageUOM]," + //10
            "[TieredCost].[StoreCode]," + //11
            "[TieredCost].[Active]," + //12
            "[TieredCost].[Comment]," + //13
            "[TieredCost].[InsertDateTime]," + //14
            "[TieredCost].[ModifyDateTime]," + //15
            "[TieredCost].[PackageQTY]," + //16
            "[TieredCost].[InsertedBy]," + //17
            "[TieredCost].[InsertedDateTime]," + //18
            "[TieredCost].[LastChangedBy]," + //19
            "[TieredCost].[LastChangedDateTime] " + //20
            "FROM [dbo].[TieredCost] WITH(NOLOCK) ";
    }
}
