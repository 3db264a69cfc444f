/*
 * Maps one row of the GW_Import_Product table to an object and reads, writes and deletes it
 * through SQL Server. Each column has a public property for the current value and a private field
 * for the value as last loaded, and the constructors and Init set both together. Save compares
 * each property with its field to update only changed columns, or inserts all columns but SeqNum
 * and the audit ones while SeqNum is 0. After a successful write it calls Refresh, which reloads
 * the row through Init so both sides match. Get and Query build objects from readers over
 * BASE_QUERY, whose column order Init reads by ordinal.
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
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one product row imported from the Gateway.
    /// </summary>
    public class GW_Import_Product : AbstractModel
    {
        /// <summary>
        /// NLog logger named after the class's full name. The catch blocks in Save, Refresh, Query
        /// and Delete log through it before returning their result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GW_Import_Product).FullName);

        /// <summary>
        /// Table name as DefaultFriendlyName reports it. The SQL statements below write
        /// [dbo].[GW_Import_Product] out themselves, so a rename has to touch both places.
        /// </summary>
        public static readonly string TABLE = "GW_Import_Product";
        /// <summary>
        /// Column-name constants, one per column, spelled like the bracketed names in BASE_QUERY
        /// and in the INSERT and UPDATE texts. The SQL in this class is written out literally
        /// rather than built from these constants, so the two must be kept in step by hand.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PrCode = "PrCode";
        public static readonly string CN_Manufacturer = "Manufacturer";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_PrivLabelCo = "PrivLabelCo";
        public static readonly string CN_Supplier_Style = "Supplier_Style";
        public static readonly string CN_Private_Style = "Private_Style";
        public static readonly string CN_FiberManf = "FiberManf";
        public static readonly string CN_RollCost = "RollCost";
        public static readonly string CN_CutCost = "CutCost";
        public static readonly string CN_PadCost = "PadCost";
        public static readonly string CN_ContractLabor = "ContractLabor";
        public static readonly string CN_RetailLabor = "RetailLabor";
        public static readonly string CN_FreightFactor = "FreightFactor";
        public static readonly string CN_SpecialRollCost = "SpecialRollCost";
        public static readonly string CN_SpecialCutCost = "SpecialCutCost";
        public static readonly string CN_PurchaseRebate = "PurchaseRebate";
        public static readonly string CN_AdvertisingRebate = "AdvertisingRebate";
        public static readonly string CN_StyleType = "StyleType";
        public static readonly string CN_SampleType = "SampleType";
        public static readonly string CN_FiberType = "FiberType";
        public static readonly string CN_AdhesiveType = "AdhesiveType";
        public static readonly string CN_SeamSealer = "SeamSealer";
        public static readonly string CN_Quality = "Quality";
        public static readonly string CN_Warranty = "Warranty";
        public static readonly string CN_StyleNum = "StyleNum";
        public static readonly string CN_Units = "Units";
        public static readonly string CN_SerialNo = "SerialNo";
        public static readonly string CN_FOBPoint = "FOBPoint";
        public static readonly string CN_PrivStyleNum = "PrivStyleNum";
        public static readonly string CN_PrivSerialNo = "PrivSerialNo";
        public static readonly string CN_InActiveDate = "InActiveDate";
        public static readonly string CN_Collection = "Collection";
        public static readonly string CN_RollLength = "RollLength";
        public static readonly string CN_RollWidth = "RollWidth";
        public static readonly string CN_Backing = "Backing";
        public static readonly string CN_PileHeight = "PileHeight";
        public static readonly string CN_Weight = "Weight";
        public static readonly string CN_ToxicityNum = "ToxicityNum";
        public static readonly string CN_ItemLength = "ItemLength";
        public static readonly string CN_ItemWidth = "ItemWidth";
        public static readonly string CN_FHANum = "FHANum";
        public static readonly string CN_MSRP = "MSRP";
        public static readonly string CN_UserField = "UserField";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_AcctNum = "AcctNum";
        public static readonly string CN_ECProductID = "ECProductID";
        public static readonly string CN_BuyConversion = "BuyConversion";
        public static readonly string CN_SellConversion = "SellConversion";
        public static readonly string CN_Price1 = "Price1";
        public static readonly string CN_Price2 = "Price2";
        public static readonly string CN_Price3 = "Price3";
        public static readonly string CN_Price4 = "Price4";
        public static readonly string CN_Price5 = "Price5";
        public static readonly string CN_Price6 = "Price6";
        public static readonly string CN_Price7 = "Price7";
        public static readonly string CN_Price8 = "Price8";
        public static readonly string CN_Price9 = "Price9";
        public static readonly string CN_Price10 = "Price10";
        public static readonly string CN_Price11 = "Price11";
        public static readonly string CN_Price12 = "Price12";
        public static readonly string CN_FreeText = "FreeText";
        public static readonly string CN_SKU = "SKU";
        public static readonly string CN_Store_Code = "Store_Code";
        public static readonly string CN_PatternLength = "PatternLength";
        public static readonly string CN_PatternWidth = "PatternWidth";
        public static readonly string CN_PatternDrop = "PatternDrop";
        public static readonly string CN_ECSizeID = "ECSizeID";
        public static readonly string CN_WarrantyMap = "WarrantyMap";
        public static readonly string CN_Species = "Species";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Declared lengths, passed to SqlHelper.AddWithValue together with SqlDbType.VarChar as
        /// the size of each string parameter that Save binds. A change to a column width in the
        /// table should be mirrored here.
        /// </summary>
        public static readonly int PRCODE_SIZE = 50;
        public static readonly int MANUFACTURER_SIZE = 50;
        public static readonly int SUPPLIER_SIZE = 50;
        public static readonly int PRIVLABELCO_SIZE = 50;
        public static readonly int SUPPLIER_STYLE_SIZE = 50;
        public static readonly int PRIVATE_STYLE_SIZE = 50;
        public static readonly int FIBERMANF_SIZE = 50;
        public static readonly int STYLETYPE_SIZE = 50;
        public static readonly int SAMPLETYPE_SIZE = 50;
        public static readonly int FIBERTYPE_SIZE = 50;
        public static readonly int ADHESIVETYPE_SIZE = 50;
        public static readonly int SEAMSEALER_SIZE = 50;
        public static readonly int QUALITY_SIZE = 50;
        public static readonly int WARRANTY_SIZE = 50;
        public static readonly int STYLENUM_SIZE = 50;
        public static readonly int UNITS_SIZE = 50;
        public static readonly int SERIALNO_SIZE = 50;
        public static readonly int FOBPOINT_SIZE = 50;
        public static readonly int PRIVSTYLENUM_SIZE = 50;
        public static readonly int PRIVSERIALNO_SIZE = 50;
        public static readonly int COLLECTION_SIZE = 50;
        public static readonly int BACKING_SIZE = 50;
        /// <summary>
        /// ToxicityNum is the one data string column bound with 30 instead of 50.
        /// </summary>
        public static readonly int TOXICITYNUM_SIZE = 30;
        public static readonly int ITEMLENGTH_SIZE = 50;
        public static readonly int ITEMWIDTH_SIZE = 50;
        public static readonly int FHANUM_SIZE = 50;
        public static readonly int USERFIELD_SIZE = 50;
        public static readonly int SENDERID_SIZE = 50;
        public static readonly int ACCTNUM_SIZE = 50;
        public static readonly int ECPRODUCTID_SIZE = 50;
        public static readonly int FREETEXT_SIZE = 50;
        public static readonly int SKU_SIZE = 50;
        public static readonly int ECSIZEID_SIZE = 50;
        public static readonly int SPECIES_SIZE = 50;
        /// <summary>
        /// The two audit-name columns are 100 wide. Save binds neither, because the INSERT and
        /// UPDATE texts leave the audit columns out.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These fields hold the values as last loaded: the constructor sets them to defaults, Init
        /// sets them from the reader, and Delete clears the key and audit ones. Save's UPDATE
        /// branch compares each public property against its field here, so assigning a field
        /// anywhere else would hide a real edit or invent one.
        /// </summary>
        private int _seqNum;
        private string _prCode;
        private string _manufacturer;
        private string _supplier;
        private string _privLabelCo;
        private string _supplier_Style;
        private string _private_Style;
        private string _fiberManf;
        /// <summary>
        /// Doubles are compared with != in Save, so any bit-level difference counts as a change and
        /// rewrites the column. For example, 0.1+0.2 against a loaded 0.3 differs.
        /// </summary>
        private double _rollCost;
        private double _cutCost;
        private double _padCost;
        private double _contractLabor;
        private double _retailLabor;
        private double _freightFactor;
        private double _specialRollCost;
        private double _specialCutCost;
        private double _purchaseRebate;
        private double _advertisingRebate;
        private string _styleType;
        private string _sampleType;
        private string _fiberType;
        private string _adhesiveType;
        private string _seamSealer;
        private string _quality;
        private string _warranty;
        private string _styleNum;
        private string _units;
        private string _serialNo;
        private string _fOBPoint;
        private string _privStyleNum;
        private string _privSerialNo;
        /// <summary>
        /// Held as the project's Date type. It is read from a string column, bound in Save through
        /// the untyped AddWithValue overload, and null by default for a new object.
        /// </summary>
        private Date _inActiveDate;
        private string _collection;
        private double _rollLength;
        private double _rollWidth;
        private string _backing;
        private double _pileHeight;
        private double _weight;
        private string _toxicityNum;
        private string _itemLength;
        private string _itemWidth;
        private string _fHANum;
        private double _mSRP;
        private string _userField;
        private string _senderID;
        private string _acctNum;
        private string _eCProductID;
        private double _buyConversion;
        private double _sellConversion;
        /// <summary>
        /// The twelve price slots share one pattern: a double field, a property, reader ordinals 49
        /// to 60 in order, and one fragment each in Save's update and insert.
        /// </summary>
        private double _price1;
        private double _price2;
        private double _price3;
        private double _price4;
        private double _price5;
        private double _price6;
        private double _price7;
        private double _price8;
        private double _price9;
        private double _price10;
        private double _price11;
        private double _price12;
        private string _freeText;
        private string _sKU;
        /// <summary>
        /// Store_Code, WarrantyMap and SeqNum are the integer columns. Init reads them with
        /// GetInt32, so the table columns must be SQL int.
        /// </summary>
        private int _store_Code;
        private double _patternLength;
        private double _patternWidth;
        private double _patternDrop;
        private string _eCSizeID;
        private int _warrantyMap;
        private string _species;
        /// <summary>
        /// The audit fields are filled only from the database by Init and cleared by Delete; no SQL
        /// text in this class writes them.
        /// </summary>
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// Save's WHERE clause uses the LastChangedDateTime property. This class changes it only in
        /// Init and Delete, so when Save runs it still holds the timestamp read with the row.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Builds an unsaved object. SeqNum 0 makes ExistsInDatabase false, strings start as empty
        /// text, numbers as 0, and InActiveDate and both audit timestamps as null. A Save straight
        /// after construction therefore inserts a row of these defaults.
        /// </summary>
        public GW_Import_Product()
        {
            // Each chained assignment sets the snapshot field first and then the property to the
            // same value, so no column looks changed until the caller edits a property.
            SeqNum = _seqNum = 0;
            PrCode = _prCode = "";
            Manufacturer = _manufacturer = "";
            Supplier = _supplier = "";
            PrivLabelCo = _privLabelCo = "";
            Supplier_Style = _supplier_Style = "";
            Private_Style = _private_Style = "";
            FiberManf = _fiberManf = "";
            RollCost = _rollCost = 0;
            CutCost = _cutCost = 0;
            PadCost = _padCost = 0;
            ContractLabor = _contractLabor = 0;
            RetailLabor = _retailLabor = 0;
            FreightFactor = _freightFactor = 0;
            SpecialRollCost = _specialRollCost = 0;
            SpecialCutCost = _specialCutCost = 0;
            PurchaseRebate = _purchaseRebate = 0;
            AdvertisingRebate = _advertisingRebate = 0;
            StyleType = _styleType = "";
            SampleType = _sampleType = "";
            FiberType = _fiberType = "";
            AdhesiveType = _adhesiveType = "";
            SeamSealer = _seamSealer = "";
            Quality = _quality = "";
            Warranty = _warranty = "";
            StyleNum = _styleNum = "";
            Units = _units = "";
            SerialNo = _serialNo = "";
            FOBPoint = _fOBPoint = "";
            PrivStyleNum = _privStyleNum = "";
            PrivSerialNo = _privSerialNo = "";
            InActiveDate = _inActiveDate = null;
            Collection = _collection = "";
            RollLength = _rollLength = 0;
            RollWidth = _rollWidth = 0;
            Backing = _backing = "";
            PileHeight = _pileHeight = 0;
            Weight = _weight = 0;
            ToxicityNum = _toxicityNum = "";
            ItemLength = _itemLength = "";
            ItemWidth = _itemWidth = "";
            FHANum = _fHANum = "";
            MSRP = _mSRP = 0;
            UserField = _userField = "";
            SenderID = _senderID = "";
            AcctNum = _acctNum = "";
            ECProductID = _eCProductID = "";
            BuyConversion = _buyConversion = 0;
            SellConversion = _sellConversion = 0;
            Price1 = _price1 = 0;
            Price2 = _price2 = 0;
            Price3 = _price3 = 0;
            Price4 = _price4 = 0;
            Price5 = _price5 = 0;
            Price6 = _price6 = 0;
            Price7 = _price7 = 0;
            Price8 = _price8 = 0;
            Price9 = _price9 = 0;
            Price10 = _price10 = 0;
            Price11 = _price11 = 0;
            Price12 = _price12 = 0;
            FreeText = _freeText = "";
            SKU = _sKU = "";
            Store_Code = _store_Code = 0;
            PatternLength = _patternLength = 0;
            PatternWidth = _patternWidth = 0;
            PatternDrop = _patternDrop = 0;
            ECSizeID = _eCSizeID = "";
            WarrantyMap = _warrantyMap = 0;
            Species = _species = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // AddOnInit runs last, once every column has its default, with true marking the path
            // of a new object.
            AddOnInit(true);
        }

        /// <summary>
        /// Query uses this to wrap the current row of an open reader. The caller must already have
        /// called Read; Init does not move the reader.
        /// </summary>
        internal GW_Import_Product(SqlDataReader rs) : this()
        {
            // this() has already set the defaults and called AddOnInit(true). Init then overwrites
            // every property and snapshot field from the row.
            Init(rs);
            // A loaded object therefore sees AddOnInit twice: first with true from the chained
            // constructor, then with false once the row's values are in place.
            AddOnInit(false);
        }

        /// <summary>
        /// Copies every column of the reader's current row, by fixed ordinal, into both the
        /// property and its snapshot field. That is what makes a freshly loaded or refreshed object
        /// report no changes to Save. Ordinals 0 to 73 follow BASE_QUERY, so a reader over any
        /// other SELECT must list the same columns in the same order.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // The typed SqlDataReader getters throw when the value is DBNull or the SQL type
            // differs. Every column read here apart from ordinals 71 and 73 therefore has to be
            // non-NULL, and an exception leaves Init for Query or Refresh, which log it.
            SeqNum = _seqNum = rs.GetInt32(0);
            // The cleaned string goes into both the property and the snapshot, so Save compares
            // later edits against the cleaned form, not the raw column text.
            PrCode = _prCode = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Manufacturer = _manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            PrivLabelCo = _privLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Supplier_Style = _supplier_Style = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Private_Style = _private_Style = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            FiberManf = _fiberManf = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            // Cost, labour, rebate, dimension and price columns are read with GetDouble, which
            // needs a SQL float column; a column of another type such as decimal would throw here.
            RollCost = _rollCost = rs.GetDouble(8);
            CutCost = _cutCost = rs.GetDouble(9);
            PadCost = _padCost = rs.GetDouble(10);
            ContractLabor = _contractLabor = rs.GetDouble(11);
            RetailLabor = _retailLabor = rs.GetDouble(12);
            FreightFactor = _freightFactor = rs.GetDouble(13);
            SpecialRollCost = _specialRollCost = rs.GetDouble(14);
            SpecialCutCost = _specialCutCost = rs.GetDouble(15);
            PurchaseRebate = _purchaseRebate = rs.GetDouble(16);
            AdvertisingRebate = _advertisingRebate = rs.GetDouble(17);
            StyleType = _styleType = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            SampleType = _sampleType = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            FiberType = _fiberType = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            AdhesiveType = _adhesiveType = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            SeamSealer = _seamSealer = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            Quality = _quality = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            Warranty = _warranty = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            StyleNum = _styleNum = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            FOBPoint = _fOBPoint = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            PrivStyleNum = _privStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            PrivSerialNo = _privSerialNo = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            // InActiveDate is read as a string and turned into a Date by Date.DateFromString,
            // while Save writes the Date object back through AddWithValue.
            InActiveDate = _inActiveDate = Date.DateFromString(rs.GetString(31));
            Collection = _collection = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            RollLength = _rollLength = rs.GetDouble(33);
            RollWidth = _rollWidth = rs.GetDouble(34);
            Backing = _backing = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            PileHeight = _pileHeight = rs.GetDouble(36);
            Weight = _weight = rs.GetDouble(37);
            ToxicityNum = _toxicityNum = Utilities.EvalStringIgnoreTab(rs.GetString(38));
            ItemLength = _itemLength = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            ItemWidth = _itemWidth = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            FHANum = _fHANum = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            MSRP = _mSRP = rs.GetDouble(42);
            UserField = _userField = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            AcctNum = _acctNum = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            ECProductID = _eCProductID = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            BuyConversion = _buyConversion = rs.GetDouble(47);
            SellConversion = _sellConversion = rs.GetDouble(48);
            Price1 = _price1 = rs.GetDouble(49);
            Price2 = _price2 = rs.GetDouble(50);
            Price3 = _price3 = rs.GetDouble(51);
            Price4 = _price4 = rs.GetDouble(52);
            Price5 = _price5 = rs.GetDouble(53);
            Price6 = _price6 = rs.GetDouble(54);
            Price7 = _price7 = rs.GetDouble(55);
            Price8 = _price8 = rs.GetDouble(56);
            Price9 = _price9 = rs.GetDouble(57);
            Price10 = _price10 = rs.GetDouble(58);
            Price11 = _price11 = rs.GetDouble(59);
            Price12 = _price12 = rs.GetDouble(60);
            FreeText = _freeText = Utilities.EvalStringIgnoreTab(rs.GetString(61));
            SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(62));
            // Store_Code is an int column read with GetInt32, unlike the float columns around it.
            Store_Code = _store_Code = rs.GetInt32(63);
            PatternLength = _patternLength = rs.GetDouble(64);
            PatternWidth = _patternWidth = rs.GetDouble(65);
            PatternDrop = _patternDrop = rs.GetDouble(66);
            ECSizeID = _eCSizeID = Utilities.EvalStringIgnoreTab(rs.GetString(67));
            WarrantyMap = _warrantyMap = rs.GetInt32(68);
            Species = _species = Utilities.EvalStringIgnoreTab(rs.GetString(69));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(70));
            // The two audit timestamps go through SqlHelper.GetNullableDate, the only reads here
            // that accept a NULL column, so these DateTime? properties can come back null.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 71);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(72));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 73);
        }

        /// <summary>
        /// SeqNum is the table's identity key. Its setter is internal because Save, Refresh and
        /// Delete all find the row by this value, and it decides between insert and update.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// A public setter changes only the property. The snapshot field keeps the loaded value
        /// until Init runs again, which is how Save detects the edit.
        /// </summary>
        public string PrCode { get; set; }
        public string Manufacturer { get; set; }
        public string Supplier { get; set; }
        public string PrivLabelCo { get; set; }
        public string Supplier_Style { get; set; }
        public string Private_Style { get; set; }
        public string FiberManf { get; set; }
        public double RollCost { get; set; }
        public double CutCost { get; set; }
        public double PadCost { get; set; }
        public double ContractLabor { get; set; }
        public double RetailLabor { get; set; }
        public double FreightFactor { get; set; }
        public double SpecialRollCost { get; set; }
        public double SpecialCutCost { get; set; }
        public double PurchaseRebate { get; set; }
        public double AdvertisingRebate { get; set; }
        public string StyleType { get; set; }
        public string SampleType { get; set; }
        public string FiberType { get; set; }
        public string AdhesiveType { get; set; }
        public string SeamSealer { get; set; }
        public string Quality { get; set; }
        public string Warranty { get; set; }
        public string StyleNum { get; set; }
        public string Units { get; set; }
        public string SerialNo { get; set; }
        public string FOBPoint { get; set; }
        public string PrivStyleNum { get; set; }
        public string PrivSerialNo { get; set; }
        /// <summary>
        /// Save tests InActiveDate with != on the Date type, so whether a new Date with the same
        /// value counts as a change depends on how Date defines that operator; without an overload
        /// it compares references.
        /// </summary>
        public Date InActiveDate { get; set; }
        public string Collection { get; set; }
        public double RollLength { get; set; }
        public double RollWidth { get; set; }
        public string Backing { get; set; }
        public double PileHeight { get; set; }
        public double Weight { get; set; }
        public string ToxicityNum { get; set; }
        public string ItemLength { get; set; }
        public string ItemWidth { get; set; }
        public string FHANum { get; set; }
        public double MSRP { get; set; }
        public string UserField { get; set; }
        public string SenderID { get; set; }
        public string AcctNum { get; set; }
        public string ECProductID { get; set; }
        public double BuyConversion { get; set; }
        public double SellConversion { get; set; }
        public double Price1 { get; set; }
        public double Price2 { get; set; }
        public double Price3 { get; set; }
        public double Price4 { get; set; }
        public double Price5 { get; set; }
        public double Price6 { get; set; }
        public double Price7 { get; set; }
        public double Price8 { get; set; }
        public double Price9 { get; set; }
        public double Price10 { get; set; }
        public double Price11 { get; set; }
        public double Price12 { get; set; }
        public string FreeText { get; set; }
        public string SKU { get; set; }
        public int Store_Code { get; set; }
        public double PatternLength { get; set; }
        public double PatternWidth { get; set; }
        public double PatternDrop { get; set; }
        public string ECSizeID { get; set; }
        public int WarrantyMap { get; set; }
        public string Species { get; set; }
        /// <summary>
        /// The audit properties have internal setters and Save never writes them; their values come
        /// only from the stored row through Init.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A row counts as stored whenever SeqNum is non-zero, so 0 must never be a real key.
        /// Save's choice of branch, Delete's reset and the constructor all rely on 0 meaning
        /// unsaved.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Always the opposite of ExistsInDatabase.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text, for example "42" for SeqNum 42 and "0" for an unsaved object.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        /// <summary>
        /// Always the table name, whatever the object's values.
        /// </summary>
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
            // The operation recorded in the response is fixed here from ExistsInDatabase before
            // anything runs, so an insert that succeeds is still reported as an Insert.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command carries the parameters for whichever branch runs. It is disposed
                // when the block ends, including an exit through an exception.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation and before the change comparisons, so any
                    // property it sets is validated and, on an update, written.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // With skipValidation true the validator is never called. Otherwise its
                        // result is stored on ores, where IsError sees it.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // If PreSave or validation left an error, nothing reaches the database and
                    // PostSave is not called either.
                    if (!ores.IsError)
                    {
                        // res stays null when an update finds no changed column, and that null is
                        // what later skips AddResult and Refresh.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends a fragment that begins with a comma and
                            // adds its parameter at the same moment, so the SET text and the
                            // parameter list always grow together.
                            string set = "";
                            // String columns compare with string !=, which compares by value. A
                            // column edited and then set back to its loaded text is not written.
                            if (PrCode != _prCode) { set += ",[PrCode]=@PrCode"; SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, PrCode)); }
                            if (Manufacturer != _manufacturer) { set += ",[Manufacturer]=@Manufacturer"; SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manufacturer)); }
                            if (Supplier != _supplier) { set += ",[Supplier]=@Supplier"; SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier)); }
                            if (PrivLabelCo != _privLabelCo) { set += ",[PrivLabelCo]=@PrivLabelCo"; SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, true, PrivLabelCo)); }
                            if (Supplier_Style != _supplier_Style) { set += ",[Supplier_Style]=@Supplier_Style"; SqlHelper.AddWithValue(cmd, "@Supplier_Style", SqlDbType.VarChar, SUPPLIER_STYLE_SIZE, EvalSqlString(false, true, Supplier_Style)); }
                            if (Private_Style != _private_Style) { set += ",[Private_Style]=@Private_Style"; SqlHelper.AddWithValue(cmd, "@Private_Style", SqlDbType.VarChar, PRIVATE_STYLE_SIZE, EvalSqlString(false, true, Private_Style)); }
                            if (FiberManf != _fiberManf) { set += ",[FiberManf]=@FiberManf"; SqlHelper.AddWithValue(cmd, "@FiberManf", SqlDbType.VarChar, FIBERMANF_SIZE, EvalSqlString(false, true, FiberManf)); }
                            // Numeric columns use the untyped AddWithValue overload, so no size is
                            // passed for them.
                            if (RollCost != _rollCost) { set += ",[RollCost]=@RollCost"; SqlHelper.AddWithValue(cmd, "@RollCost", RollCost); }
                            if (CutCost != _cutCost) { set += ",[CutCost]=@CutCost"; SqlHelper.AddWithValue(cmd, "@CutCost", CutCost); }
                            if (PadCost != _padCost) { set += ",[PadCost]=@PadCost"; SqlHelper.AddWithValue(cmd, "@PadCost", PadCost); }
                            if (ContractLabor != _contractLabor) { set += ",[ContractLabor]=@ContractLabor"; SqlHelper.AddWithValue(cmd, "@ContractLabor", ContractLabor); }
                            if (RetailLabor != _retailLabor) { set += ",[RetailLabor]=@RetailLabor"; SqlHelper.AddWithValue(cmd, "@RetailLabor", RetailLabor); }
                            if (FreightFactor != _freightFactor) { set += ",[FreightFactor]=@FreightFactor"; SqlHelper.AddWithValue(cmd, "@FreightFactor", FreightFactor); }
                            if (SpecialRollCost != _specialRollCost) { set += ",[SpecialRollCost]=@SpecialRollCost"; SqlHelper.AddWithValue(cmd, "@SpecialRollCost", SpecialRollCost); }
                            if (SpecialCutCost != _specialCutCost) { set += ",[SpecialCutCost]=@SpecialCutCost"; SqlHelper.AddWithValue(cmd, "@SpecialCutCost", SpecialCutCost); }
                            if (PurchaseRebate != _purchaseRebate) { set += ",[PurchaseRebate]=@PurchaseRebate"; SqlHelper.AddWithValue(cmd, "@PurchaseRebate", PurchaseRebate); }
                            if (AdvertisingRebate != _advertisingRebate) { set += ",[AdvertisingRebate]=@AdvertisingRebate"; SqlHelper.AddWithValue(cmd, "@AdvertisingRebate", AdvertisingRebate); }
                            if (StyleType != _styleType) { set += ",[StyleType]=@StyleType"; SqlHelper.AddWithValue(cmd, "@StyleType", SqlDbType.VarChar, STYLETYPE_SIZE, EvalSqlString(false, true, StyleType)); }
                            if (SampleType != _sampleType) { set += ",[SampleType]=@SampleType"; SqlHelper.AddWithValue(cmd, "@SampleType", SqlDbType.VarChar, SAMPLETYPE_SIZE, EvalSqlString(false, true, SampleType)); }
                            if (FiberType != _fiberType) { set += ",[FiberType]=@FiberType"; SqlHelper.AddWithValue(cmd, "@FiberType", SqlDbType.VarChar, FIBERTYPE_SIZE, EvalSqlString(false, true, FiberType)); }
                            if (AdhesiveType != _adhesiveType) { set += ",[AdhesiveType]=@AdhesiveType"; SqlHelper.AddWithValue(cmd, "@AdhesiveType", SqlDbType.VarChar, ADHESIVETYPE_SIZE, EvalSqlString(false, true, AdhesiveType)); }
                            if (SeamSealer != _seamSealer) { set += ",[SeamSealer]=@SeamSealer"; SqlHelper.AddWithValue(cmd, "@SeamSealer", SqlDbType.VarChar, SEAMSEALER_SIZE, EvalSqlString(false, true, SeamSealer)); }
                            if (Quality != _quality) { set += ",[Quality]=@Quality"; SqlHelper.AddWithValue(cmd, "@Quality", SqlDbType.VarChar, QUALITY_SIZE, EvalSqlString(false, true, Quality)); }
                            if (Warranty != _warranty) { set += ",[Warranty]=@Warranty"; SqlHelper.AddWithValue(cmd, "@Warranty", SqlDbType.VarChar, WARRANTY_SIZE, EvalSqlString(false, true, Warranty)); }
                            if (StyleNum != _styleNum) { set += ",[StyleNum]=@StyleNum"; SqlHelper.AddWithValue(cmd, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, EvalSqlString(false, true, StyleNum)); }
                            if (Units != _units) { set += ",[Units]=@Units"; SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units)); }
                            if (SerialNo != _serialNo) { set += ",[SerialNo]=@SerialNo"; SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, SerialNo)); }
                            if (FOBPoint != _fOBPoint) { set += ",[FOBPoint]=@FOBPoint"; SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, EvalSqlString(false, true, FOBPoint)); }
                            if (PrivStyleNum != _privStyleNum) { set += ",[PrivStyleNum]=@PrivStyleNum"; SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, PrivStyleNum)); }
                            if (PrivSerialNo != _privSerialNo) { set += ",[PrivSerialNo]=@PrivSerialNo"; SqlHelper.AddWithValue(cmd, "@PrivSerialNo", SqlDbType.VarChar, PRIVSERIALNO_SIZE, EvalSqlString(false, true, PrivSerialNo)); }
                            // InActiveDate is the only column in the SET list that is neither a
                            // string nor a number, and it is bound without a type or size.
                            if (InActiveDate != _inActiveDate) { set += ",[InActiveDate]=@InActiveDate"; SqlHelper.AddWithValue(cmd, "@InActiveDate", InActiveDate); }
                            if (Collection != _collection) { set += ",[Collection]=@Collection"; SqlHelper.AddWithValue(cmd, "@Collection", SqlDbType.VarChar, COLLECTION_SIZE, EvalSqlString(false, true, Collection)); }
                            if (RollLength != _rollLength) { set += ",[RollLength]=@RollLength"; SqlHelper.AddWithValue(cmd, "@RollLength", RollLength); }
                            if (RollWidth != _rollWidth) { set += ",[RollWidth]=@RollWidth"; SqlHelper.AddWithValue(cmd, "@RollWidth", RollWidth); }
                            if (Backing != _backing) { set += ",[Backing]=@Backing"; SqlHelper.AddWithValue(cmd, "@Backing", SqlDbType.VarChar, BACKING_SIZE, EvalSqlString(false, true, Backing)); }
                            if (PileHeight != _pileHeight) { set += ",[PileHeight]=@PileHeight"; SqlHelper.AddWithValue(cmd, "@PileHeight", PileHeight); }
                            if (Weight != _weight) { set += ",[Weight]=@Weight"; SqlHelper.AddWithValue(cmd, "@Weight", Weight); }
                            if (ToxicityNum != _toxicityNum) { set += ",[ToxicityNum]=@ToxicityNum"; SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.VarChar, TOXICITYNUM_SIZE, EvalSqlString(false, true, ToxicityNum)); }
                            if (ItemLength != _itemLength) { set += ",[ItemLength]=@ItemLength"; SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false, true, ItemLength)); }
                            if (ItemWidth != _itemWidth) { set += ",[ItemWidth]=@ItemWidth"; SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false, true, ItemWidth)); }
                            if (FHANum != _fHANum) { set += ",[FHANum]=@FHANum"; SqlHelper.AddWithValue(cmd, "@FHANum", SqlDbType.VarChar, FHANUM_SIZE, EvalSqlString(false, true, FHANum)); }
                            if (MSRP != _mSRP) { set += ",[MSRP]=@MSRP"; SqlHelper.AddWithValue(cmd, "@MSRP", MSRP); }
                            if (UserField != _userField) { set += ",[UserField]=@UserField"; SqlHelper.AddWithValue(cmd, "@UserField", SqlDbType.VarChar, USERFIELD_SIZE, EvalSqlString(false, true, UserField)); }
                            if (SenderID != _senderID) { set += ",[SenderID]=@SenderID"; SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID)); }
                            if (AcctNum != _acctNum) { set += ",[AcctNum]=@AcctNum"; SqlHelper.AddWithValue(cmd, "@AcctNum", SqlDbType.VarChar, ACCTNUM_SIZE, EvalSqlString(false, true, AcctNum)); }
                            if (ECProductID != _eCProductID) { set += ",[ECProductID]=@ECProductID"; SqlHelper.AddWithValue(cmd, "@ECProductID", SqlDbType.VarChar, ECPRODUCTID_SIZE, EvalSqlString(false, true, ECProductID)); }
                            if (BuyConversion != _buyConversion) { set += ",[BuyConversion]=@BuyConversion"; SqlHelper.AddWithValue(cmd, "@BuyConversion", BuyConversion); }
                            if (SellConversion != _sellConversion) { set += ",[SellConversion]=@SellConversion"; SqlHelper.AddWithValue(cmd, "@SellConversion", SellConversion); }
                            if (Price1 != _price1) { set += ",[Price1]=@Price1"; SqlHelper.AddWithValue(cmd, "@Price1", Price1); }
                            if (Price2 != _price2) { set += ",[Price2]=@Price2"; SqlHelper.AddWithValue(cmd, "@Price2", Price2); }
                            if (Price3 != _price3) { set += ",[Price3]=@Price3"; SqlHelper.AddWithValue(cmd, "@Price3", Price3); }
                            if (Price4 != _price4) { set += ",[Price4]=@Price4"; SqlHelper.AddWithValue(cmd, "@Price4", Price4); }
                            if (Price5 != _price5) { set += ",[Price5]=@Price5"; SqlHelper.AddWithValue(cmd, "@Price5", Price5); }
                            if (Price6 != _price6) { set += ",[Price6]=@Price6"; SqlHelper.AddWithValue(cmd, "@Price6", Price6); }
                            if (Price7 != _price7) { set += ",[Price7]=@Price7"; SqlHelper.AddWithValue(cmd, "@Price7", Price7); }
                            if (Price8 != _price8) { set += ",[Price8]=@Price8"; SqlHelper.AddWithValue(cmd, "@Price8", Price8); }
                            if (Price9 != _price9) { set += ",[Price9]=@Price9"; SqlHelper.AddWithValue(cmd, "@Price9", Price9); }
                            if (Price10 != _price10) { set += ",[Price10]=@Price10"; SqlHelper.AddWithValue(cmd, "@Price10", Price10); }
                            if (Price11 != _price11) { set += ",[Price11]=@Price11"; SqlHelper.AddWithValue(cmd, "@Price11", Price11); }
                            if (Price12 != _price12) { set += ",[Price12]=@Price12"; SqlHelper.AddWithValue(cmd, "@Price12", Price12); }
                            if (FreeText != _freeText) { set += ",[FreeText]=@FreeText"; SqlHelper.AddWithValue(cmd, "@FreeText", SqlDbType.VarChar, FREETEXT_SIZE, EvalSqlString(false, true, FreeText)); }
                            if (SKU != _sKU) { set += ",[SKU]=@SKU"; SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU)); }
                            if (Store_Code != _store_Code) { set += ",[Store_Code]=@Store_Code"; SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code); }
                            if (PatternLength != _patternLength) { set += ",[PatternLength]=@PatternLength"; SqlHelper.AddWithValue(cmd, "@PatternLength", PatternLength); }
                            if (PatternWidth != _patternWidth) { set += ",[PatternWidth]=@PatternWidth"; SqlHelper.AddWithValue(cmd, "@PatternWidth", PatternWidth); }
                            if (PatternDrop != _patternDrop) { set += ",[PatternDrop]=@PatternDrop"; SqlHelper.AddWithValue(cmd, "@PatternDrop", PatternDrop); }
                            if (ECSizeID != _eCSizeID) { set += ",[ECSizeID]=@ECSizeID"; SqlHelper.AddWithValue(cmd, "@ECSizeID", SqlDbType.VarChar, ECSIZEID_SIZE, EvalSqlString(false, true, ECSizeID)); }
                            if (WarrantyMap != _warrantyMap) { set += ",[WarrantyMap]=@WarrantyMap"; SqlHelper.AddWithValue(cmd, "@WarrantyMap", WarrantyMap); }
                            if (Species != _species) { set += ",[Species]=@Species"; SqlHelper.AddWithValue(cmd, "@Species", SqlDbType.VarChar, SPECIES_SIZE, EvalSqlString(false, true, Species)); }
                            // With nothing changed no SQL runs at all: saving an unchanged object
                            // does nothing, and LastChangedDateTime is not checked against the
                            // row.
                            if (set.Length > 0)
                            {
                                // Substring(1) drops the leading comma. With PrCode and Price1
                                // edited, set is ",[PrCode]=@PrCode,[Price1]=@Price1" and the
                                // clause becomes "[PrCode]=@PrCode,[Price1]=@Price1". The null
                                // case needs IS NULL because a SQL comparison with = against NULL
                                // never matches a row.
                                cmd.CommandText = "UPDATE [dbo].[GW_Import_Product] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // The key and timestamp parameters are added after the SET ones.
                                // SqlCommand binds parameters by name, so their position in the
                                // collection does not matter.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // @LastChangedDateTime is added only when the WHERE text names it;
                                // in the IS NULL case the text has no such parameter.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The insert lists 69 columns, every one but SeqNum and the four audit
                            // columns, and sends each property's value whether or not it changed.
                            // Each @name in the VALUES list needs exactly one matching
                            // AddWithValue below.
                            cmd.CommandText = "INSERT INTO [dbo].[GW_Import_Product] ([PrCode],[Manufacturer],[Supplier],[PrivLabelCo],[Supplier_Style],[Private_Style],[FiberManf],[RollCost],[CutCost],[PadCost],[ContractLabor],[RetailLabor],[FreightFactor],[SpecialRollCost],[SpecialCutCost],[PurchaseRebate],[AdvertisingRebate],[StyleType],[SampleType],[FiberType],[AdhesiveType],[SeamSealer],[Quality],[Warranty],[StyleNum],[Units],[SerialNo],[FOBPoint],[PrivStyleNum],[PrivSerialNo],[InActiveDate],[Collection],[RollLength],[RollWidth],[Backing],[PileHeight],[Weight],[ToxicityNum],[ItemLength],[ItemWidth],[FHANum],[MSRP],[UserField],[SenderID],[AcctNum],[ECProductID],[BuyConversion],[SellConversion],[Price1],[Price2],[Price3],[Price4],[Price5],[Price6],[Price7],[Price8],[Price9],[Price10],[Price11],[Price12],[FreeText],[SKU],[Store_Code],[PatternLength],[PatternWidth],[PatternDrop],[ECSizeID],[WarrantyMap],[Species]) VALUES (@PrCode,@Manufacturer,@Supplier,@PrivLabelCo,@Supplier_Style,@Private_Style,@FiberManf,@RollCost,@CutCost,@PadCost,@ContractLabor,@RetailLabor,@FreightFactor,@SpecialRollCost,@SpecialCutCost,@PurchaseRebate,@AdvertisingRebate,@StyleType,@SampleType,@FiberType,@AdhesiveType,@SeamSealer,@Quality,@Warranty,@StyleNum,@Units,@SerialNo,@FOBPoint,@PrivStyleNum,@PrivSerialNo,@InActiveDate,@Collection,@RollLength,@RollWidth,@Backing,@PileHeight,@Weight,@ToxicityNum,@ItemLength,@ItemWidth,@FHANum,@MSRP,@UserField,@SenderID,@AcctNum,@ECProductID,@BuyConversion,@SellConversion,@Price1,@Price2,@Price3,@Price4,@Price5,@Price6,@Price7,@Price8,@Price9,@Price10,@Price11,@Price12,@FreeText,@SKU,@Store_Code,@PatternLength,@PatternWidth,@PatternDrop,@ECSizeID,@WarrantyMap,@Species)";
                            // String values pass through EvalSqlString with the same arguments as
                            // in the update branch, and each is bound as VarChar of its column's
                            // declared size.
                            SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, PrCode));
                            SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manufacturer));
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, true, PrivLabelCo));
                            SqlHelper.AddWithValue(cmd, "@Supplier_Style", SqlDbType.VarChar, SUPPLIER_STYLE_SIZE, EvalSqlString(false, true, Supplier_Style));
                            SqlHelper.AddWithValue(cmd, "@Private_Style", SqlDbType.VarChar, PRIVATE_STYLE_SIZE, EvalSqlString(false, true, Private_Style));
                            SqlHelper.AddWithValue(cmd, "@FiberManf", SqlDbType.VarChar, FIBERMANF_SIZE, EvalSqlString(false, true, FiberManf));
                            SqlHelper.AddWithValue(cmd, "@RollCost", RollCost);
                            SqlHelper.AddWithValue(cmd, "@CutCost", CutCost);
                            SqlHelper.AddWithValue(cmd, "@PadCost", PadCost);
                            SqlHelper.AddWithValue(cmd, "@ContractLabor", ContractLabor);
                            SqlHelper.AddWithValue(cmd, "@RetailLabor", RetailLabor);
                            SqlHelper.AddWithValue(cmd, "@FreightFactor", FreightFactor);
                            SqlHelper.AddWithValue(cmd, "@SpecialRollCost", SpecialRollCost);
                            SqlHelper.AddWithValue(cmd, "@SpecialCutCost", SpecialCutCost);
                            SqlHelper.AddWithValue(cmd, "@PurchaseRebate", PurchaseRebate);
                            SqlHelper.AddWithValue(cmd, "@AdvertisingRebate", AdvertisingRebate);
                            SqlHelper.AddWithValue(cmd, "@StyleType", SqlDbType.VarChar, STYLETYPE_SIZE, EvalSqlString(false, true, StyleType));
                            SqlHelper.AddWithValue(cmd, "@SampleType", SqlDbType.VarChar, SAMPLETYPE_SIZE, EvalSqlString(false, true, SampleType));
                            SqlHelper.AddWithValue(cmd, "@FiberType", SqlDbType.VarChar, FIBERTYPE_SIZE, EvalSqlString(false, true, FiberType));
                            SqlHelper.AddWithValue(cmd, "@AdhesiveType", SqlDbType.VarChar, ADHESIVETYPE_SIZE, EvalSqlString(false, true, AdhesiveType));
                            SqlHelper.AddWithValue(cmd, "@SeamSealer", SqlDbType.VarChar, SEAMSEALER_SIZE, EvalSqlString(false, true, SeamSealer));
                            SqlHelper.AddWithValue(cmd, "@Quality", SqlDbType.VarChar, QUALITY_SIZE, EvalSqlString(false, true, Quality));
                            SqlHelper.AddWithValue(cmd, "@Warranty", SqlDbType.VarChar, WARRANTY_SIZE, EvalSqlString(false, true, Warranty));
                            SqlHelper.AddWithValue(cmd, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, EvalSqlString(false, true, StyleNum));
                            SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                            SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, SerialNo));
                            SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, EvalSqlString(false, true, FOBPoint));
                            SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, PrivStyleNum));
                            SqlHelper.AddWithValue(cmd, "@PrivSerialNo", SqlDbType.VarChar, PRIVSERIALNO_SIZE, EvalSqlString(false, true, PrivSerialNo));
                            SqlHelper.AddWithValue(cmd, "@InActiveDate", InActiveDate);
                            SqlHelper.AddWithValue(cmd, "@Collection", SqlDbType.VarChar, COLLECTION_SIZE, EvalSqlString(false, true, Collection));
                            SqlHelper.AddWithValue(cmd, "@RollLength", RollLength);
                            SqlHelper.AddWithValue(cmd, "@RollWidth", RollWidth);
                            SqlHelper.AddWithValue(cmd, "@Backing", SqlDbType.VarChar, BACKING_SIZE, EvalSqlString(false, true, Backing));
                            SqlHelper.AddWithValue(cmd, "@PileHeight", PileHeight);
                            SqlHelper.AddWithValue(cmd, "@Weight", Weight);
                            SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.VarChar, TOXICITYNUM_SIZE, EvalSqlString(false, true, ToxicityNum));
                            SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false, true, ItemLength));
                            SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false, true, ItemWidth));
                            SqlHelper.AddWithValue(cmd, "@FHANum", SqlDbType.VarChar, FHANUM_SIZE, EvalSqlString(false, true, FHANum));
                            SqlHelper.AddWithValue(cmd, "@MSRP", MSRP);
                            SqlHelper.AddWithValue(cmd, "@UserField", SqlDbType.VarChar, USERFIELD_SIZE, EvalSqlString(false, true, UserField));
                            SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                            SqlHelper.AddWithValue(cmd, "@AcctNum", SqlDbType.VarChar, ACCTNUM_SIZE, EvalSqlString(false, true, AcctNum));
                            SqlHelper.AddWithValue(cmd, "@ECProductID", SqlDbType.VarChar, ECPRODUCTID_SIZE, EvalSqlString(false, true, ECProductID));
                            SqlHelper.AddWithValue(cmd, "@BuyConversion", BuyConversion);
                            SqlHelper.AddWithValue(cmd, "@SellConversion", SellConversion);
                            SqlHelper.AddWithValue(cmd, "@Price1", Price1);
                            SqlHelper.AddWithValue(cmd, "@Price2", Price2);
                            SqlHelper.AddWithValue(cmd, "@Price3", Price3);
                            SqlHelper.AddWithValue(cmd, "@Price4", Price4);
                            SqlHelper.AddWithValue(cmd, "@Price5", Price5);
                            SqlHelper.AddWithValue(cmd, "@Price6", Price6);
                            SqlHelper.AddWithValue(cmd, "@Price7", Price7);
                            SqlHelper.AddWithValue(cmd, "@Price8", Price8);
                            SqlHelper.AddWithValue(cmd, "@Price9", Price9);
                            SqlHelper.AddWithValue(cmd, "@Price10", Price10);
                            SqlHelper.AddWithValue(cmd, "@Price11", Price11);
                            SqlHelper.AddWithValue(cmd, "@Price12", Price12);
                            SqlHelper.AddWithValue(cmd, "@FreeText", SqlDbType.VarChar, FREETEXT_SIZE, EvalSqlString(false, true, FreeText));
                            SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
                            SqlHelper.AddWithValue(cmd, "@Store_Code", Store_Code);
                            SqlHelper.AddWithValue(cmd, "@PatternLength", PatternLength);
                            SqlHelper.AddWithValue(cmd, "@PatternWidth", PatternWidth);
                            SqlHelper.AddWithValue(cmd, "@PatternDrop", PatternDrop);
                            SqlHelper.AddWithValue(cmd, "@ECSizeID", SqlDbType.VarChar, ECSIZEID_SIZE, EvalSqlString(false, true, ECSizeID));
                            SqlHelper.AddWithValue(cmd, "@WarrantyMap", WarrantyMap);
                            SqlHelper.AddWithValue(cmd, "@Species", SqlDbType.VarChar, SPECIES_SIZE, EvalSqlString(false, true, Species));
                            // The insert's result carries the new identity, which is read from
                            // res.Identity below.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // SeqNum must be set here, before Refresh below, because Refresh
                                // reloads by SeqNum. If the insert fails, SeqNum stays 0 and the
                                // object stays unsaved.
                                SeqNum = res.Identity;
                            }
                        }
                        // Reached with a non-null res only after an insert, or after an update
                        // that had something to write.
                        if (res != null)
                        {
                            // The SQL outcome is recorded under the key "Save", the same key the
                            // catch block uses for an exception.
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Refresh re-reads the row, so the properties and snapshot fields
                                // take the stored values, including the audit columns this class
                                // never writes. Refresh's bool result is not checked here.
                                Refresh();
                            }
                        }
                        // PostSave runs after every Save that got past validation, whether the SQL
                        // succeeded, failed or was skipped because nothing changed. It is not
                        // reached after an exception.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from PreSave through PostSave is logged and turned into a result
                // on ores, so Save returns rather than throwing to its caller.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads this object's row by SeqNum and returns true only when a row was found and read,
        /// overwriting any unsaved edits. A missing row leaves the object as it was and returns
        /// false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after its FROM clause, so the WHERE can be
                    // appended directly. Its WITH(NOLOCK) hint reads without shared locks, so the
                    // reload can see data another transaction has not yet committed.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only one Read is done, and the first matching row is the one used.
                        if (rs.Read())
                        {
                            // Init sets both the properties and the snapshot fields, so after a
                            // refresh Save sees no pending changes.
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, including a column Init cannot read, are logged and leave ret false.
                // Since Init assigns column by column, the object may then hold some values from
                // this read and the rest from before.
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static GW_Import_Product Get(int seqNum)
        {
            // FirstOrDefault takes the first match, and seqNum is bound as @P0 through Query.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<GW_Import_Product> Query(string sql, params object[] values)
        {
            // The list is created before the try, so a failure returns whatever it held at that
            // point.
            List<GW_Import_Product> list = new List<GW_Import_Product>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Values bind in order, values[0] to @P0 and values[1] to @P1, so the SQL text
                    // must use the same numbering.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes its own object through the reader constructor,
                            // which copies the values out before the next Read moves the reader
                            // on.
                            list.Add(new GW_Import_Product(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // When a row's constructor throws partway through, the rows already added stay in
                // the list and the remaining rows are not read.
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Validation, unless skipped, runs before any command is created, and a validation error
        /// leaves both the row and the object untouched.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The delete matches on SeqNum alone; unlike Save's update, it does not
                        // compare LastChangedDateTime.
                        cmd.CommandText = "DELETE FROM [dbo].[GW_Import_Product] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        // The SQL outcome is recorded under the key "Delete", the same key the
                        // catch block uses for an exception.
                        ores.AddResult("Delete", res);
                        // PostDelete is called whether the delete succeeded or not, and before the
                        // key is reset, so it still sees the deleted row's SeqNum.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and the audit values are cleared, in both property and
                            // snapshot. Every other column keeps its value, so a following Save
                            // inserts a copy of the deleted row's data.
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
        /// Returns the class name only, never any column values.
        /// </summary>
        public override string ToString()
        {
            return "GW_Import_Product";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals compares the boxed SeqNum values. Two objects loaded
            // separately for row 42 are equal, and an object whose row was deleted equals any new
            // unsaved object.
            return obj is GW_Import_Product && Equals(((GW_Import_Product)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. A successful insert or delete changes SeqNum,
            // so an object placed in a hashed set or used as a dictionary key before that stays
            // filed under its old hash.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[GW_Import_Product].[SeqNum]," + //0
            "[GW_Import_Product].[PrCode]," + //1
            "[GW_Import_Product].[Manufacturer]," + //2
            "[GW_Import_Product].[Supplier]," + //3
            "[GW_Import_Product].[PrivLabelCo]," + //4
            "[GW_Import_Product].[Supplier_Style]," + //5
            "[GW_Import_Product].[Private_Style]," + //6
            "[GW_Import_Product].[FiberManf]," + //7
            "[GW_Import_Product].[RollCost]," + //8
            "[GW_Import_Product].[CutCost]," + //9
            "[GW_Import_Product].[PadCost]," + //10
            "[GW_Import_Product].[ContractLabor]," + //11
            "[GW_Import_Product].[RetailLabor]," + //12
            "[GW_Import_Product].[FreightFactor]," + //13
            "[GW_Import_Product].[SpecialRollCost]," + //14
            "[GW_Import_Product].[SpecialCutCost]," + //15
            "[GW_Import_Product].[PurchaseRebate]," + //16
            "[GW_Import_Product].[AdvertisingRebate]," + //17
            "[GW_Import_Product].[StyleType]," + //18
            "[GW_Import_Product].[SampleType]," + //19
            "[GW_Import_Product].[FiberType]," + //20
            "[GW_Import_Product].[AdhesiveType]," + //21
            "[GW_Import_Product].[SeamSealer]," + //22
            "[GW_Import_Product].[Quality]," + //23
            "[GW_Import_Product].[Warranty]," + //24
            "[GW_Import_Product].[StyleNum]," + //25
            "[GW_Import_Product].[Units]," + //26
            "[GW_Import_Product].[SerialNo]," + //27
            "[GW_Import_Product].[FOBPoint]," + //28
            "[GW_Import_Product].[PrivStyleNum]," + //29
            "[GW_Import_Product].[PrivSerialNo]," + //30
            "[GW_Import_Product].[InActiveDate]," + //31
            "[GW_Import_Product].[Collection]," + //32
            "[GW_Import_Product].[RollLength]," + //33
            "[GW_Import_Product].[RollWidth]," + //34
            "[GW_Import_Product].[Backing]," + //35
            "[GW_Import_Product].[PileHeight]," + //36
            "[GW_Import_Product].[Weight]," + //37
            "[GW_Import_Product].[ToxicityNum]," + //38
            "[GW_Import_Product].[ItemLength]," + //39
            "[GW_Import_Product].[ItemWidth]," + //40
            "[GW_Import_Product].[FHANum]," + //41
            "[GW_Import_Product].[MSRP]," + //42
            "[GW_Import_Product].[UserField]," + //43
            "[GW_Import_Product].[SenderID]," + //44
            "[GW_Import_Product].[AcctNum]," + //45
            "[GW_Import_Product].[ECProductID]," + //46
            "[GW_Import_Product].[BuyConversion]," + //47
            "[GW_Import_Product].[SellConversion]," + //48
            "[GW_Import_Product].[Price1]," + //49
            "[GW_Import_Product].[Price2]," + //50
            "[GW_Import_Product].[Price3]," + //51
            "[GW_Import_Product].[Price4]," + //52
            "[GW_Import_Product].[Price5]," + //53
            "[GW_Import_Product].[Price6]," + //54
            "[GW_Import_Product].[Price7]," + //55
            "[GW_Import_Product].[Price8]," + //56
            "[GW_Import_Product].[Price9]," + //57
            "[GW_Import_Product].[Price10]," + //58
            "[GW_Import_Product].[Price11]," + //59
            "[GW_Import_Product].[Price12]," + //60
            "[GW_Import_Product].[FreeText]," + //61
            "[GW_Import_Product].[SKU]," + //62
            "[GW_Import_Product].[Store_Code]," + //63
            "[GW_Import_Product].[PatternLength]," + //64
            "[GW_Import_Product].[PatternWidth]," + //65
            "[GW_Import_Product].[PatternDrop]," + //66
            "[GW_Import_Product].[ECSizeID]," + //67
            "[GW_Import_Product].[WarrantyMap]," + //68
            "[GW_Import_Product].[Species]," + //69
            "[GW_Import_Product].[InsertedBy]," + //70
            "[GW_Import_Product].[InsertedDateTime]," + //71
            "[GW_Import_Product].[LastChangedBy]," + //72
            "[GW_Import_Product].[LastChangedDateTime] " + //73
            "FROM [dbo].[GW_Import_Product] WITH(NOLOCK) ";
    }
}
