/*
 * Maps one row of the ProdAdd table, the extra values kept beside a price list entry, and loads,
 * inserts, updates and deletes it. It also runs range edits on the rows of many price list
 * entries. Each property has a private twin field that holds the value last read from the
 * database. Init and the constructors set both, while callers change only the property, so Save
 * compares the two and writes only the columns that differ. After a successful write, Save calls
 * Refresh, which rereads the row through BASE_QUERY and Init so the twins match the stored row
 * again. Get, GetForPriceListSeqNum and Refresh all read through BASE_QUERY, whose column order
 * must match the ordinals in Init. RangeUpdate runs a SET clause and the PriceList TransDate stamp
 * in one transaction, then writes a product log entry.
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
    /// Additional product values kept beside a price list entry (PriceListSeqNum): private style and
    /// collection, rounding rules, buy, stock and sell units and conversions, shipping weight and
    /// thickness, and how the product was entered.
    /// </summary>
    public class ProdAdd : AbstractModel
    {
        /// <summary>
        /// Receives the exceptions that Save, Refresh, Query, Delete and RangeUpdate catch. Save,
        /// Delete and RangeUpdate also return them in their results.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ProdAdd).FullName);

        /// <summary>
        /// Used as DefaultFriendlyName and as the subject of range edit responses. The SQL text in
        /// this class spells the table name out literally.
        /// </summary>
        public static readonly string TABLE = "ProdAdd";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
        public static readonly string CN_FOBPoint = "FOBPoint";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_EntryType = "EntryType";
        public static readonly string CN_PrivStyleNum = "PrivStyleNum";
        public static readonly string CN_PrivSerialNo = "PrivSerialNo";
        public static readonly string CN_InputDate = "InputDate";
        public static readonly string CN_CancelDate = "CancelDate";
        public static readonly string CN_RoundCents = "RoundCents";
        public static readonly string CN_RoundDollars = "RoundDollars";
        public static readonly string CN_RoundCentsHigh = "RoundCentsHigh";
        public static readonly string CN_RoundCentsLow = "RoundCentsLow";
        public static readonly string CN_BuyConversion = "BuyConversion";
        public static readonly string CN_SellConversion = "SellConversion";
        public static readonly string CN_BuyUnit = "BuyUnit";
        public static readonly string CN_StockUnit = "StockUnit";
        public static readonly string CN_SellUnit = "SellUnit";
        public static readonly string CN_CurrencyFactor = "CurrencyFactor";
        public static readonly string CN_CurrencyDivisor = "CurrencyDivisor";
        public static readonly string CN_RoundDollarsHigh = "RoundDollarsHigh";
        public static readonly string CN_Category = "Category";
        public static readonly string CN_Collection = "Collection";
        public static readonly string CN_Species = "Species";
        public static readonly string CN_ShipWeight = "ShipWeight";
        public static readonly string CN_ShipWeightUOM = "ShipWeightUOM";
        public static readonly string CN_ItemThickness = "ItemThickness";
        public static readonly string CN_BuySellOverride = "BuySellOverride";
        public static readonly string CN_PrivCollection = "PrivCollection";
        public static readonly string CN_ThicknessUOM = "ThicknessUOM";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These are the VarChar lengths given to the string parameters in Save, one per text
        /// column written there.
        /// </summary>
        public static readonly int FOBPOINT_SIZE = 30;
        public static readonly int PRIVSTYLENUM_SIZE = 50;
        public static readonly int PRIVSERIALNO_SIZE = 50;
        public static readonly int BUYUNIT_SIZE = 5;
        public static readonly int STOCKUNIT_SIZE = 5;
        public static readonly int SELLUNIT_SIZE = 5;
        public static readonly int ROUNDDOLLARSHIGH_SIZE = 10;
        public static readonly int COLLECTION_SIZE = 50;
        public static readonly int PRIVCOLLECTION_SIZE = 50;
        public static readonly int THICKNESSUOM_SIZE = 10;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Twin fields hold the values as last loaded. Save treats a property that differs from its
        /// twin as changed. Only the constructors, Init and Delete assign them.
        /// </summary>
        private int _seqNum;
        private int _priceListSeqNum;
        private string _fOBPoint;
        private bool _status;
        private byte _entryType;
        private string _privStyleNum;
        private string _privSerialNo;
        private Date _inputDate;
        private Date _cancelDate;
        private bool _roundCents;
        private bool _roundDollars;
        private double _roundCentsHigh;
        private double _roundCentsLow;
        private double _buyConversion;
        private double _sellConversion;
        private string _buyUnit;
        private string _stockUnit;
        private string _sellUnit;
        private int _currencyFactor;
        private short _currencyDivisor;
        private string _roundDollarsHigh;
        private int _category;
        private string _collection;
        private int _species;
        private double _shipWeight;
        private int _shipWeightUOM;
        private double _itemThickness;
        private bool _buySellOverride;
        private string _privCollection;
        private string _thicknessUOM;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Property and twin get the same defaults, so a new object starts with no pending changes.
        /// Its SeqNum of 0 makes ExistsInDatabase false, so the first Save inserts. AddOnInit gets
        /// true here and false when the object is loaded from a row or merged.
        /// </summary>
        public ProdAdd()
        {
            SeqNum = _seqNum = 0;
            PriceListSeqNum = _priceListSeqNum = 0;
            FOBPoint = _fOBPoint = "";
            Status = _status = false;
            EntryType = _entryType = 0;
            PrivStyleNum = _privStyleNum = "";
            PrivSerialNo = _privSerialNo = "";
            InputDate = _inputDate = null;
            CancelDate = _cancelDate = null;
            RoundCents = _roundCents = false;
            RoundDollars = _roundDollars = false;
            RoundCentsHigh = _roundCentsHigh = 0;
            RoundCentsLow = _roundCentsLow = 0;
            BuyConversion = _buyConversion = 0;
            SellConversion = _sellConversion = 0;
            BuyUnit = _buyUnit = "";
            StockUnit = _stockUnit = "";
            SellUnit = _sellUnit = "";
            CurrencyFactor = _currencyFactor = 0;
            CurrencyDivisor = _currencyDivisor = 0;
            RoundDollarsHigh = _roundDollarsHigh = "";
            Category = _category = 0;
            Collection = _collection = "";
            Species = _species = 0;
            ShipWeight = _shipWeight = 0;
            ShipWeightUOM = _shipWeightUOM = 0;
            ItemThickness = _itemThickness = 0;
            BuySellOverride = _buySellOverride = false;
            PrivCollection = _privCollection = "";
            ThicknessUOM = _thicknessUOM = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Runs the default constructor first and then overwrites every value from the current
        /// reader row. Query builds loaded objects this way.
        /// </summary>
        internal ProdAdd(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads ordinals 0 to 33 in the order of BASE_QUERY and sets each property together with
        /// its twin, so a freshly read object shows no changes. Only the two audit timestamps are
        /// read as nullable. The other columns use typed getters such as GetString and GetInt32,
        /// which throw when the database value is NULL.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            PriceListSeqNum = _priceListSeqNum = rs.GetInt32(1);
            FOBPoint = _fOBPoint = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // Status and the other flag columns are stored as bytes and become bool through
            // ConvertType, with false as the fallback.
            Status = _status = Utilities.ConvertType<bool>(rs.GetByte(3), false);
            EntryType = _entryType = rs.GetByte(4);
            PrivStyleNum = _privStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            PrivSerialNo = _privSerialNo = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            // The date columns are read as text and parsed by Date.DateFromString.
            InputDate = _inputDate = Date.DateFromString(rs.GetString(7));
            CancelDate = _cancelDate = Date.DateFromString(rs.GetString(8));
            RoundCents = _roundCents = Utilities.ConvertType<bool>(rs.GetByte(9), false);
            RoundDollars = _roundDollars = Utilities.ConvertType<bool>(rs.GetByte(10), false);
            RoundCentsHigh = _roundCentsHigh = rs.GetDouble(11);
            RoundCentsLow = _roundCentsLow = rs.GetDouble(12);
            BuyConversion = _buyConversion = rs.GetDouble(13);
            SellConversion = _sellConversion = rs.GetDouble(14);
            BuyUnit = _buyUnit = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            StockUnit = _stockUnit = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            SellUnit = _sellUnit = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            CurrencyFactor = _currencyFactor = rs.GetInt32(18);
            CurrencyDivisor = _currencyDivisor = rs.GetInt16(19);
            RoundDollarsHigh = _roundDollarsHigh = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            Category = _category = rs.GetInt32(21);
            Collection = _collection = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            Species = _species = rs.GetInt32(23);
            ShipWeight = _shipWeight = rs.GetDouble(24);
            ShipWeightUOM = _shipWeightUOM = rs.GetInt32(25);
            ItemThickness = _itemThickness = rs.GetDouble(26);
            BuySellOverride = _buySellOverride = Utilities.ConvertType<bool>(rs.GetByte(27), false);
            PrivCollection = _privCollection = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            ThicknessUOM = _thicknessUOM = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 31);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            // This stamp is the concurrency token. Save's UPDATE only matches the row if the
            // stored LastChangedDateTime still equals this value.
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 33);
        }

        /// <summary>
        /// Copies the public values only, so they count as changes on the next Save.
        /// </summary>
        public void Merge(ProdAdd prodadd)
        {
            // SeqNum and the four audit values are not copied, so the target keeps its own row
            // identity. The twin fields are left alone, which is why copied differences are
            // written on the next Save. A null source copies nothing, but AddOnInit(false) still
            // runs.
            if (prodadd != null)
            {
                PriceListSeqNum = prodadd.PriceListSeqNum;
                FOBPoint = prodadd.FOBPoint;
                Status = prodadd.Status;
                EntryType = prodadd.EntryType;
                PrivStyleNum = prodadd.PrivStyleNum;
                PrivSerialNo = prodadd.PrivSerialNo;
                InputDate = prodadd.InputDate;
                CancelDate = prodadd.CancelDate;
                RoundCents = prodadd.RoundCents;
                RoundDollars = prodadd.RoundDollars;
                RoundCentsHigh = prodadd.RoundCentsHigh;
                RoundCentsLow = prodadd.RoundCentsLow;
                BuyConversion = prodadd.BuyConversion;
                SellConversion = prodadd.SellConversion;
                BuyUnit = prodadd.BuyUnit;
                StockUnit = prodadd.StockUnit;
                SellUnit = prodadd.SellUnit;
                CurrencyFactor = prodadd.CurrencyFactor;
                CurrencyDivisor = prodadd.CurrencyDivisor;
                RoundDollarsHigh = prodadd.RoundDollarsHigh;
                Category = prodadd.Category;
                Collection = prodadd.Collection;
                Species = prodadd.Species;
                ShipWeight = prodadd.ShipWeight;
                ShipWeightUOM = prodadd.ShipWeightUOM;
                ItemThickness = prodadd.ItemThickness;
                BuySellOverride = prodadd.BuySellOverride;
                PrivCollection = prodadd.PrivCollection;
                ThicknessUOM = prodadd.ThicknessUOM;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// Stays 0 until an insert returns the new identity. Delete sets it back to 0.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int PriceListSeqNum { get; set; }
        public string FOBPoint { get; set; }
        public bool Status { get; set; }
        public byte EntryType { get; set; }
        public string PrivStyleNum { get; set; }
        public string PrivSerialNo { get; set; }
        public Date InputDate { get; set; }
        public Date CancelDate { get; set; }
        public bool RoundCents { get; set; }
        public bool RoundDollars { get; set; }
        public double RoundCentsHigh { get; set; }
        public double RoundCentsLow { get; set; }
        public double BuyConversion { get; set; }
        public double SellConversion { get; set; }
        public string BuyUnit { get; set; }
        public string StockUnit { get; set; }
        public string SellUnit { get; set; }
        public int CurrencyFactor { get; set; }
        public short CurrencyDivisor { get; set; }
        public string RoundDollarsHigh { get; set; }
        public int Category { get; set; }
        public string Collection { get; set; }
        public int Species { get; set; }
        public double ShipWeight { get; set; }
        public int ShipWeightUOM { get; set; }
        public double ItemThickness { get; set; }
        public bool BuySellOverride { get; set; }
        public string PrivCollection { get; set; }
        public string ThicknessUOM { get; set; }
        /// <summary>
        /// The audit values come only from a row read in Init, or are cleared by Delete. Neither
        /// the INSERT nor the UPDATE here sends them.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// For example, a row loaded by Get with SeqNum 57 gives true, so Save builds an UPDATE. A
        /// new ProdAdd with SeqNum 0 gives false, so Save builds an INSERT.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text, so an unsaved object shows "0".
        /// </summary>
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
            // The operation is fixed from ExistsInDatabase on entry, before PreSave runs.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command carries the whole save. Parameters are only added for the columns
                // that take part, so the statement text and its parameters stay in step.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation. An error recorded by either one makes
                    // ores.IsError true and stops the write. skipValidation skips only the
                    // validator, not PreSave or PostSave.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        // res stays null when an update finds no changed column. Then no result is
                        // added, no Refresh happens, and PostSave still runs.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" with a leading comma that
                            // Substring(1) later drops. For example, if only FOBPoint and Status
                            // changed, the set text "[FOBPoint]=@FOBPoint,[Status]=@Status" is
                            // used.
                            string set = "";
                            // Strings are compared by value with !=, and doubles by exact
                            // equality. So 0.1 + 0.2 against a stored 0.3 counts as a change and
                            // is written.
                            if (PriceListSeqNum != _priceListSeqNum) { set += ",[PriceListSeqNum]=@PriceListSeqNum"; SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum); }
                            // Text columns go as VarChar parameters sized by the matching _SIZE
                            // constant, after EvalSqlString.
                            if (FOBPoint != _fOBPoint) { set += ",[FOBPoint]=@FOBPoint"; SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, EvalSqlString(false, true, FOBPoint)); }
                            if (Status != _status) { set += ",[Status]=@Status"; SqlHelper.AddWithValue(cmd, "@Status", Status); }
                            if (EntryType != _entryType) { set += ",[EntryType]=@EntryType"; SqlHelper.AddWithValue(cmd, "@EntryType", EntryType); }
                            if (PrivStyleNum != _privStyleNum) { set += ",[PrivStyleNum]=@PrivStyleNum"; SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, PrivStyleNum)); }
                            if (PrivSerialNo != _privSerialNo) { set += ",[PrivSerialNo]=@PrivSerialNo"; SqlHelper.AddWithValue(cmd, "@PrivSerialNo", SqlDbType.VarChar, PRIVSERIALNO_SIZE, EvalSqlString(false, true, PrivSerialNo)); }
                            if (InputDate != _inputDate) { set += ",[InputDate]=@InputDate"; SqlHelper.AddWithValue(cmd, "@InputDate", InputDate); }
                            if (CancelDate != _cancelDate) { set += ",[CancelDate]=@CancelDate"; SqlHelper.AddWithValue(cmd, "@CancelDate", CancelDate); }
                            if (RoundCents != _roundCents) { set += ",[RoundCents]=@RoundCents"; SqlHelper.AddWithValue(cmd, "@RoundCents", RoundCents); }
                            if (RoundDollars != _roundDollars) { set += ",[RoundDollars]=@RoundDollars"; SqlHelper.AddWithValue(cmd, "@RoundDollars", RoundDollars); }
                            if (RoundCentsHigh != _roundCentsHigh) { set += ",[RoundCentsHigh]=@RoundCentsHigh"; SqlHelper.AddWithValue(cmd, "@RoundCentsHigh", RoundCentsHigh); }
                            if (RoundCentsLow != _roundCentsLow) { set += ",[RoundCentsLow]=@RoundCentsLow"; SqlHelper.AddWithValue(cmd, "@RoundCentsLow", RoundCentsLow); }
                            if (BuyConversion != _buyConversion) { set += ",[BuyConversion]=@BuyConversion"; SqlHelper.AddWithValue(cmd, "@BuyConversion", BuyConversion); }
                            if (SellConversion != _sellConversion) { set += ",[SellConversion]=@SellConversion"; SqlHelper.AddWithValue(cmd, "@SellConversion", SellConversion); }
                            if (BuyUnit != _buyUnit) { set += ",[BuyUnit]=@BuyUnit"; SqlHelper.AddWithValue(cmd, "@BuyUnit", SqlDbType.VarChar, BUYUNIT_SIZE, EvalSqlString(false, true, BuyUnit)); }
                            if (StockUnit != _stockUnit) { set += ",[StockUnit]=@StockUnit"; SqlHelper.AddWithValue(cmd, "@StockUnit", SqlDbType.VarChar, STOCKUNIT_SIZE, EvalSqlString(false, true, StockUnit)); }
                            if (SellUnit != _sellUnit) { set += ",[SellUnit]=@SellUnit"; SqlHelper.AddWithValue(cmd, "@SellUnit", SqlDbType.VarChar, SELLUNIT_SIZE, EvalSqlString(false, true, SellUnit)); }
                            if (CurrencyFactor != _currencyFactor) { set += ",[CurrencyFactor]=@CurrencyFactor"; SqlHelper.AddWithValue(cmd, "@CurrencyFactor", CurrencyFactor); }
                            if (CurrencyDivisor != _currencyDivisor) { set += ",[CurrencyDivisor]=@CurrencyDivisor"; SqlHelper.AddWithValue(cmd, "@CurrencyDivisor", CurrencyDivisor); }
                            if (RoundDollarsHigh != _roundDollarsHigh) { set += ",[RoundDollarsHigh]=@RoundDollarsHigh"; SqlHelper.AddWithValue(cmd, "@RoundDollarsHigh", SqlDbType.VarChar, ROUNDDOLLARSHIGH_SIZE, EvalSqlString(false, true, RoundDollarsHigh)); }
                            if (Category != _category) { set += ",[Category]=@Category"; SqlHelper.AddWithValue(cmd, "@Category", Category); }
                            if (Collection != _collection) { set += ",[Collection]=@Collection"; SqlHelper.AddWithValue(cmd, "@Collection", SqlDbType.VarChar, COLLECTION_SIZE, EvalSqlString(false, true, Collection)); }
                            if (Species != _species) { set += ",[Species]=@Species"; SqlHelper.AddWithValue(cmd, "@Species", Species); }
                            if (ShipWeight != _shipWeight) { set += ",[ShipWeight]=@ShipWeight"; SqlHelper.AddWithValue(cmd, "@ShipWeight", ShipWeight); }
                            if (ShipWeightUOM != _shipWeightUOM) { set += ",[ShipWeightUOM]=@ShipWeightUOM"; SqlHelper.AddWithValue(cmd, "@ShipWeightUOM", ShipWeightUOM); }
                            if (ItemThickness != _itemThickness) { set += ",[ItemThickness]=@ItemThickness"; SqlHelper.AddWithValue(cmd, "@ItemThickness", ItemThickness); }
                            if (BuySellOverride != _buySellOverride) { set += ",[BuySellOverride]=@BuySellOverride"; SqlHelper.AddWithValue(cmd, "@BuySellOverride", BuySellOverride); }
                            if (PrivCollection != _privCollection) { set += ",[PrivCollection]=@PrivCollection"; SqlHelper.AddWithValue(cmd, "@PrivCollection", SqlDbType.VarChar, PRIVCOLLECTION_SIZE, EvalSqlString(false, true, PrivCollection)); }
                            if (ThicknessUOM != _thicknessUOM) { set += ",[ThicknessUOM]=@ThicknessUOM"; SqlHelper.AddWithValue(cmd, "@ThicknessUOM", SqlDbType.VarChar, THICKNESSUOM_SIZE, EvalSqlString(false, true, ThicknessUOM)); }
                            // With no changed column, no statement is sent and the object is not
                            // refreshed.
                            if (set.Length > 0)
                            {
                                // The row must match both the key and the stamp read with it.
                                // SQL's = never matches NULL, so a row that has never been stamped
                                // is matched with IS NULL instead. For example, SeqNum 57 with a
                                // null stamp gives "WHERE [SeqNum]=@SeqNum AND
                                // [LastChangedDateTime] IS NULL".
                                cmd.CommandText = "UPDATE [dbo].[ProdAdd] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // If another save changed the stamp in the meantime, the WHERE
                                // matches no row. The error this reports is then passed back
                                // through res.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // SeqNum is left out because the database assigns it, and the audit
                            // columns are not sent. The 29 columns here match the 29 parameters
                            // added below.
                            cmd.CommandText = "INSERT INTO [dbo].[ProdAdd] ([PriceListSeqNum],[FOBPoint],[Status],[EntryType],[PrivStyleNum],[PrivSerialNo],[InputDate],[CancelDate],[RoundCents],[RoundDollars],[RoundCentsHigh],[RoundCentsLow],[BuyConversion],[SellConversion],[BuyUnit],[StockUnit],[SellUnit],[CurrencyFactor],[CurrencyDivisor],[RoundDollarsHigh],[Category],[Collection],[Species],[ShipWeight],[ShipWeightUOM],[ItemThickness],[BuySellOverride],[PrivCollection],[ThicknessUOM]) VALUES (@PriceListSeqNum,@FOBPoint,@Status,@EntryType,@PrivStyleNum,@PrivSerialNo,@InputDate,@CancelDate,@RoundCents,@RoundDollars,@RoundCentsHigh,@RoundCentsLow,@BuyConversion,@SellConversion,@BuyUnit,@StockUnit,@SellUnit,@CurrencyFactor,@CurrencyDivisor,@RoundDollarsHigh,@Category,@Collection,@Species,@ShipWeight,@ShipWeightUOM,@ItemThickness,@BuySellOverride,@PrivCollection,@ThicknessUOM)";
                            SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, EvalSqlString(false, true, FOBPoint));
                            SqlHelper.AddWithValue(cmd, "@Status", Status);
                            SqlHelper.AddWithValue(cmd, "@EntryType", EntryType);
                            SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, PrivStyleNum));
                            SqlHelper.AddWithValue(cmd, "@PrivSerialNo", SqlDbType.VarChar, PRIVSERIALNO_SIZE, EvalSqlString(false, true, PrivSerialNo));
                            SqlHelper.AddWithValue(cmd, "@InputDate", InputDate);
                            SqlHelper.AddWithValue(cmd, "@CancelDate", CancelDate);
                            SqlHelper.AddWithValue(cmd, "@RoundCents", RoundCents);
                            SqlHelper.AddWithValue(cmd, "@RoundDollars", RoundDollars);
                            SqlHelper.AddWithValue(cmd, "@RoundCentsHigh", RoundCentsHigh);
                            SqlHelper.AddWithValue(cmd, "@RoundCentsLow", RoundCentsLow);
                            SqlHelper.AddWithValue(cmd, "@BuyConversion", BuyConversion);
                            SqlHelper.AddWithValue(cmd, "@SellConversion", SellConversion);
                            SqlHelper.AddWithValue(cmd, "@BuyUnit", SqlDbType.VarChar, BUYUNIT_SIZE, EvalSqlString(false, true, BuyUnit));
                            SqlHelper.AddWithValue(cmd, "@StockUnit", SqlDbType.VarChar, STOCKUNIT_SIZE, EvalSqlString(false, true, StockUnit));
                            SqlHelper.AddWithValue(cmd, "@SellUnit", SqlDbType.VarChar, SELLUNIT_SIZE, EvalSqlString(false, true, SellUnit));
                            SqlHelper.AddWithValue(cmd, "@CurrencyFactor", CurrencyFactor);
                            SqlHelper.AddWithValue(cmd, "@CurrencyDivisor", CurrencyDivisor);
                            SqlHelper.AddWithValue(cmd, "@RoundDollarsHigh", SqlDbType.VarChar, ROUNDDOLLARSHIGH_SIZE, EvalSqlString(false, true, RoundDollarsHigh));
                            SqlHelper.AddWithValue(cmd, "@Category", Category);
                            SqlHelper.AddWithValue(cmd, "@Collection", SqlDbType.VarChar, COLLECTION_SIZE, EvalSqlString(false, true, Collection));
                            SqlHelper.AddWithValue(cmd, "@Species", Species);
                            SqlHelper.AddWithValue(cmd, "@ShipWeight", ShipWeight);
                            SqlHelper.AddWithValue(cmd, "@ShipWeightUOM", ShipWeightUOM);
                            SqlHelper.AddWithValue(cmd, "@ItemThickness", ItemThickness);
                            SqlHelper.AddWithValue(cmd, "@BuySellOverride", BuySellOverride);
                            SqlHelper.AddWithValue(cmd, "@PrivCollection", SqlDbType.VarChar, PRIVCOLLECTION_SIZE, EvalSqlString(false, true, PrivCollection));
                            SqlHelper.AddWithValue(cmd, "@ThicknessUOM", SqlDbType.VarChar, THICKNESSUOM_SIZE, EvalSqlString(false, true, ThicknessUOM));
                            // SeqNum is set only when the insert succeeds, so a failed insert
                            // leaves the object unsaved and a retry inserts again.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                SeqNum = res.Identity;
                            }
                        }
                        // Refresh reloads every column, including the audit values and the new
                        // stamp. This makes the twins match and gives the next update the current
                        // stamp to match on. The Refresh result is not checked.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                Refresh();
                            }
                        }
                        // PostSave runs whenever the pre-write checks passed, even if the write
                        // itself then failed.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and returned inside ores instead of being thrown to the
                // caller.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Returns true only when a row with the current SeqNum is found. When none is found or the
        /// query throws, it returns false and the object keeps its current values.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space after its WITH(NOLOCK) hint, so a WHERE clause
                    // can be appended directly. Because of that hint, reads may see changes that
                    // are not yet committed.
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
        public static ProdAdd Get(int seqNum)
        {
            // Query binds seqNum as @P0. With no match the list is empty and FirstOrDefault gives
            // null.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<ProdAdd> Query(string sql, params object[] values)
        {
            // The list is created outside the try, so if reading fails partway, the rows read
            // before the failure are still returned.
            List<ProdAdd> list = new List<ProdAdd>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        // Parameters are named by position: values[0] becomes @P0, values[1]
                        // becomes @P1, and so on.
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new ProdAdd(rs));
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
                    // Skipping validation sends the DELETE straight away.
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ProdAdd] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs whether or not the DELETE reported an error.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and audit values are cleared. The product values stay,
                            // so a later Save inserts a copy of them.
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
        /// Converts between the stored bool and StatusFlag in both directions through StatusHelper.
        /// </summary>
        public StatusFlag StatusFlag
        {
            get { return StatusHelper.Get(Status); }
            set { Status = StatusHelper.Get(value); }
        }

        /// <summary>
        /// Converts between the stored byte and EntryTypeFlag in both directions through
        /// EntryTypeHelper.
        /// </summary>
        public EntryTypeFlag EntryTypeFlag
        {
            get { return EntryTypeHelper.Get(EntryType); }
            set { EntryType = EntryTypeHelper.Get(value); }
        }

        /// <summary>
        /// The row of a price list entry, or a new one linked to it when there is none.
        /// </summary>
        public static ProdAdd GetForPriceListSeqNum(int priceListSeqNum)
        {
            // The query has no ORDER BY, so when several rows share the entry, which one is first
            // depends on the database. The fallback object is not saved; with SeqNum 0, its first
            // Save inserts it.
            return Query(BASE_QUERY + "WHERE [PriceListSeqNum]=@P0", priceListSeqNum).FirstOrDefault() ?? new ProdAdd { PriceListSeqNum = priceListSeqNum };
        }

        /// <summary>
        /// How many products were entered by the Gateway import.
        /// </summary>
        public static int GetGatewayRecordCount()
        {
            // There is no try/catch here, so database errors reach the caller, unlike in Query and
            // Refresh.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[ProdAdd] WITH(NOLOCK) WHERE [EntryType]=@EntryType";
                // The Gateway flag is turned into its stored byte before it is compared.
                SqlHelper.AddWithValue(cmd, "@EntryType", EntryTypeHelper.Get(EntryTypeFlag.Gateway));
                return SqlHelper.ExecuteScalar<int>(cmd, 0);
            }
        }

        /// <summary>
        /// Range edit: sets one column to the value on the rows of these price list entries (all rows
        /// when the list is empty), stamps the entries' TransDate and logs the statement.
        /// </summary>
        public static OperationResponseList Update(string columnName, string value, List<int> priceListSeqNums)
        {
            // The column name is bracket-quoted with any "]" doubled, so "a]b" becomes "[a]]b]".
            // The value is bound as @newValue.
            return RangeUpdate("[" + columnName.Replace("]", "]]") + "]=@newValue", priceListSeqNums, value);
        }

        public static OperationResponseList CopyStyleNumberToPrivate(List<int> priceListSeqNums)
        {
            // A correlated subquery takes StyleNum from each row's own PriceList entry. If a row
            // has no matching entry, the subquery yields NULL.
            return RangeUpdate("[PrivStyleNum]=(SELECT [StyleNum] FROM [dbo].[PriceList] WHERE [PriceList].[SeqNum]=[ProdAdd].[PriceListSeqNum])", priceListSeqNums, null);
        }

        /// <summary>
        /// Copies the serial number (item id) of the price list entry into the private serial number.
        /// </summary>
        public static OperationResponseList CopyItemIdToPrivate(List<int> priceListSeqNums)
        {
            return RangeUpdate("[PrivSerialNo]=(SELECT [SerialNo] FROM [dbo].[PriceList] WHERE [PriceList].[SeqNum]=[ProdAdd].[PriceListSeqNum])", priceListSeqNums, null);
        }

        /// <summary>
        /// Copies each row's own Collection into PrivCollection. PriceList is not read.
        /// </summary>
        public static OperationResponseList CopyCollectionToPrivate(List<int> priceListSeqNums)
        {
            return RangeUpdate("[PrivCollection]=[Collection]", priceListSeqNums, null);
        }

        private static OperationResponseList RangeUpdate(string set, List<int> priceListSeqNums, string value)
        {
            // The response is tied to the table name rather than an object, since many rows may
            // change.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, TABLE);
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                try
                {
                    // The UPDATE and the TransDate stamp share this transaction, so either both
                    // are committed or both are rolled back.
                    DbLogon.BeginTransation(command);
                    // With an empty list no WHERE is added. For example, new List<int>() with
                    // "[PrivCollection]=[Collection]" updates every row in the table.
                    command.CommandText = "UPDATE [dbo].[ProdAdd] SET " + set + (priceListSeqNums.Count > 0 ? " WHERE [PriceListSeqNum] IN @seqnums" : "");
                    if (value != null)
                    {
                        SqlHelper.AddWithValue(command, "@newValue", value);
                    }
                    if (priceListSeqNums.Count > 0)
                    {
                        SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", priceListSeqNums);
                    }
                    // The statement text is captured with its parameters before it runs and is
                    // saved to the product log after the commit.
                    string logText = SqlHelper.DumpSqlCommand(command, true);
                    SqlHelper.ExecuteNonQuery(command);
                    // This is given the same command, so the stamp runs inside the open
                    // transaction.
                    ret.AddResults(PriceList.UpdateTransDate(command, priceListSeqNums));
                    DbLogon.Commit(command);
                    // The log entry is written after the commit, so a logging failure does not
                    // undo the edit.
                    ret.AddResults(prodlog.SaveProductLog(ProdLogActFlag.GeneralRangeEdit, logText));
                }
                catch (Exception e)
                {
                    // Any exception before the commit rolls back the whole range edit and is
                    // returned in ret.
                    DbLogon.RollBack(command);
                    ret.AddResult("Update", e);
                }
            }
            return ret;
        }

        public override string ToString()
        {
            return "ProdAdd";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The boxed keys are compared with object.Equals, which compares int values. Two
            // objects loaded from row 12 are equal even if one has unsaved edits.
            return obj is ProdAdd && Equals(((ProdAdd)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by using the key alone. The hash changes when an insert sets SeqNum
            // or a delete clears it.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[ProdAdd].[SeqNum]," + //0
            "[ProdAdd].[PriceListSeqNum]," + //1
            "[ProdAdd].[FOBPoint]," + //2
            "[ProdAdd].[Status]," + //3
            "[ProdAdd].[EntryType]," + //4
            "[ProdAdd].[PrivStyleNum]," + //5
            "[ProdAdd].[PrivSerialNo]," + //6
            "[ProdAdd].[InputDate]," + //7
            "[ProdAdd].[CancelDate]," + //8
            "[ProdAdd].[RoundCents]," + //9
            "[ProdAdd].[RoundDollars]," + //10
            "[ProdAdd].[RoundCentsHigh]," + //11
            "[ProdAdd].[RoundCentsLow]," + //12
            "[ProdAdd].[BuyConversion]," + //13
            "[ProdAdd].[SellConversion]," + //14
            "[ProdAdd].[BuyUnit]," + //15
            "[ProdAdd].[StockUnit]," + //16
            "[ProdAdd].[SellUnit]," + //17
            "[ProdAdd].[CurrencyFactor]," + //18
            "[ProdAdd].[CurrencyDivisor]," + //19
            "[ProdAdd].[RoundDollarsHigh]," + //20
            "[ProdAdd].[Category]," + //21
            "[ProdAdd].[Collection]," + //22
            "[ProdAdd].[Species]," + //23
            "[ProdAdd].[ShipWeight]," + //24
            "[ProdAdd].[ShipWeightUOM]," + //25
            "[ProdAdd].[ItemThickness]," + //26
            "[ProdAdd].[BuySellOverride]," + //27
            "[ProdAdd].[PrivCollection]," + //28
            "[ProdAdd].[ThicknessUOM]," + //29
            "[ProdAdd].[InsertedBy]," + //30
            "[ProdAdd].[InsertedDateTime]," + //31
            "[ProdAdd].[LastChangedBy]," + //32
            "[ProdAdd].[LastChangedDateTime] " + //33
            "FROM [dbo].[ProdAdd] WITH(NOLOCK) ";
    }
}
