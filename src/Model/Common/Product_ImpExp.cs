/*
 * Maps one row of the Product_ImpExp table to an object with one public property per column, and
 * loads, inserts, updates and deletes that row through parameterized SQL. Every column is held
 * twice: in the public property a caller edits, and in a private underscore field that records the
 * value last read from the row or copied into the object. Init fills both copies from a reader
 * whose column order is fixed by BASE_QUERY. Save compares each property with its underscore field
 * so that it writes only the changed columns, then calls Refresh, which runs Init again so both
 * copies match the row. Merge, ResetFromCached and the copy constructor move values between the
 * two copies in different ways, and that decides what the next Save sends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;
using NLog;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Seqnum is the identity key. When it is zero the object has no row yet and Save inserts one;
	/// any other value makes Save update the row with that key. The class keeps no connection of
	/// its own: each database method takes a command from DbLogon.SqlCommand inside a using block
	/// and disposes of it before it returns.
	/// </summary>
	public class Product_ImpExp : AbstractModel
	{
		#region Fields
		/// <summary>
		/// One logger for the whole class. Save, Refresh, both Get overloads and Delete write
		/// caught exceptions to it instead of letting them reach the caller.
		/// </summary>
		private static Logger LOG = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// DefaultFriendlyName returns this table name. The SQL text further down writes the name
		/// out inside its own strings, so renaming the table means changing those strings as well
		/// as this value.
		/// </summary>
		public static readonly string TABLE = "Product_ImpExp";

		/// <summary>
		/// Column-name constants, one per column of the table, spelled exactly like the bracketed
		/// names in BASE_QUERY and in the INSERT and UPDATE text. The SQL strings below write the
		/// names out literally rather than building them from these constants, so a renamed column
		/// has to be changed in both places to keep them in agreement.
		/// </summary>
		public static readonly string CN_Seqnum = "Seqnum";
		public static readonly string CN_Tag = "Tag";
		public static readonly string CN_GroupingSeqNum = "GroupingSeqNum";
		public static readonly string CN_ProductSeqNum = "ProductSeqNum";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_ProductCode = "ProductCode";
		public static readonly string CN_Manufacturer = "Manufacturer";
		public static readonly string CN_Supplier = "Supplier";
		public static readonly string CN_PrivLabelCo = "PrivLabelCo";
		public static readonly string CN_Supplier_Style = "Supplier_Style";
		public static readonly string CN_Private_Style = "Private_Style";
		public static readonly string CN_Style_ItemNum = "Style_ItemNum";
		public static readonly string CN_PrivStyleNum = "PrivStyleNum";
		public static readonly string CN_Units = "Units";
		public static readonly string CN_SerialNo = "SerialNo";
		public static readonly string CN_PrivSerialNo = "PrivSerialNo";
		public static readonly string CN_Collection = "Collection";
		public static readonly string CN_Private_Collection = "Private_Collection";
		public static readonly string CN_FOBPoint = "FOBPoint";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_FiberManf = "FiberManf";
		public static readonly string CN_SampleType = "SampleType";
		public static readonly string CN_Quality = "Quality";
		public static readonly string CN_Warranty = "Warranty";
		public static readonly string CN_ToxicityNum = "ToxicityNum";
		public static readonly string CN_FHANum = "FHANum";
		public static readonly string CN_User_Field = "User_Field";
		public static readonly string CN_ShippingWeight = "ShippingWeight";
		public static readonly string CN_ShippingUOM = "ShippingUOM";
		public static readonly string CN_ProductInActiveDate = "ProductInActiveDate";
		public static readonly string CN_RollLength = "RollLength";
		public static readonly string CN_RollWidth = "RollWidth";
		public static readonly string CN_Backing = "Backing";
		public static readonly string CN_PileHeight = "PileHeight";
		public static readonly string CN_Weight = "Weight";
		public static readonly string CN_StyleType = "StyleType";
		public static readonly string CN_FiberType = "FiberType";
		public static readonly string CN_AdhesiveType = "AdhesiveType";
		public static readonly string CN_SeamSealer = "SeamSealer";
		public static readonly string CN_ItemLength_RollMin = "ItemLength_RollMin";
		public static readonly string CN_ItemWidth = "ItemWidth";
		public static readonly string CN_BuyConversion = "BuyConversion";
		public static readonly string CN_SellConversion = "SellConversion";
		public static readonly string CN_PriceCode = "PriceCode";
		public static readonly string CN_Species = "Species";
		public static readonly string CN_CountryofOrigin = "CountryofOrigin";
		public static readonly string CN_Construction = "Construction";
		public static readonly string CN_Roll_ItemCost = "Roll_ItemCost";
		public static readonly string CN_Roll_ItemStartDate = "Roll_ItemStartDate";
		public static readonly string CN_Roll_ItemEndDate = "Roll_ItemEndDate";
		public static readonly string CN_CutCost = "CutCost";
		public static readonly string CN_CutStartDate = "CutStartDate";
		public static readonly string CN_CutEndDate = "CutEndDate";
		public static readonly string CN_PadCost = "PadCost";
		public static readonly string CN_ContractInstallation = "ContractInstallation";
		public static readonly string CN_RetailInstallation = "RetailInstallation";
		public static readonly string CN_FreightFactor = "FreightFactor";
		public static readonly string CN_SpecialRoll_ItemCost = "SpecialRoll_ItemCost";
		public static readonly string CN_SpecialCutCost = "SpecialCutCost";
		public static readonly string CN_PurchaseRebate = "PurchaseRebate";
		public static readonly string CN_AdvertisingRebate = "AdvertisingRebate";
		public static readonly string CN_Load = "Load";
		public static readonly string CN_LoadPercent = "LoadPercent";
		public static readonly string CN_SRP = "SRP";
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
		public static readonly string CN_Color = "Color";
		public static readonly string CN_PrivateColor = "PrivateColor";
		public static readonly string CN_ColorNum = "ColorNum";
		public static readonly string CN_PrivColorNum = "PrivColorNum";
		public static readonly string CN_ColorCategory = "ColorCategory";
		public static readonly string CN_InActiveColorDate = "InActiveColorDate";
		public static readonly string CN_ReOrderLevel = "ReOrderLevel";
		public static readonly string CN_ReOrderQty = "ReOrderQty";
		public static readonly string CN_MeasureProduct = "MeasureProduct";
		public static readonly string CN_EstimatingUnit = "EstimatingUnit";
		public static readonly string CN_PatternLength = "PatternLength";
		public static readonly string CN_PatternWidth = "PatternWidth";
		public static readonly string CN_PatternDrop = "PatternDrop";
		public static readonly string CN_CutGap = "CutGap";
		public static readonly string CN_CutSquare = "CutSquare";
		public static readonly string CN_CutGapType = "CutGapType";
		public static readonly string CN_Tseams = "Tseams";
		public static readonly string CN_SeamWidth = "SeamWidth";
		public static readonly string CN_WasteFactor = "WasteFactor";
		public static readonly string CN_ActualWidth = "ActualWidth";
		public static readonly string CN_ActualLength = "ActualLength";
		public static readonly string CN_NHMSProduct = "NHMSProduct";
		public static readonly string CN_QtyPerCarton = "QtyPerCarton";
		public static readonly string CN_UnitCostPerCarton = "UnitCostPerCarton";
		public static readonly string CN_CartonStartDate = "CartonStartDate";
		public static readonly string CN_CartonEndDate = "CartonEndDate";
		public static readonly string CN_QtyPerPallet = "QtyPerPallet";
		public static readonly string CN_UnitCostPerPallet = "UnitCostPerPallet";
		public static readonly string CN_PalletStartDate = "PalletStartDate";
		public static readonly string CN_PalletEndDate = "PalletEndDate";
		public static readonly string CN_QtyPerTruck = "QtyPerTruck";
		public static readonly string CN_UnitCostPerTruck = "UnitCostPerTruck";
		public static readonly string CN_TruckStartDate = "TruckStartDate";
		public static readonly string CN_TruckEndDate = "TruckEndDate";
		public static readonly string CN_QtyPerContainer = "QtyPerContainer";
		public static readonly string CN_UnitCostPerContainer = "UnitCostPerContainer";
		public static readonly string CN_ContainerStartDate = "ContainerStartDate";
		public static readonly string CN_ContainerEndDate = "ContainerEndDate";
		public static readonly string CN_Notes = "Notes";
		public static readonly string CN_UserName = "UserName";
		public static readonly string CN_ImportExport = "ImportExport";
		public static readonly string CN_DateCreated = "DateCreated";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_ItemThickness = "ItemThickness";
		public static readonly string CN_RecoveryFee = "RecoveryFee";
		public static readonly string CN_BuyConversionColor = "BuyConversionColor";
		public static readonly string CN_SellConversionColor = "SellConversionColor";

		public static readonly int PRODUCTCODE_SIZE = 2;
		public static readonly int MANUFACTURER_SIZE = 80;
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int PRIVLABELCO_SIZE = 80;
		public static readonly int SUPPLIER_STYLE_SIZE = 80;
		public static readonly int PRIVATE_STYLE_SIZE = 80;
		public static readonly int STYLE_ITEMNUM_SIZE = 48;
		public static readonly int PRIVSTYLENUM_SIZE = 48;
		public static readonly int UNITS_SIZE = 5;
		public static readonly int SERIALNO_SIZE = 41;
		public static readonly int PRIVSERIALNO_SIZE = 41;
		public static readonly int COLLECTION_SIZE = 80;
		public static readonly int PRIVATE_COLLECTION_SIZE = 80;
		public static readonly int FOBPOINT_SIZE = 79;
		public static readonly int FIBERMANF_SIZE = 80;
		public static readonly int SAMPLETYPE_SIZE = 16;
		public static readonly int QUALITY_SIZE = 16;
		public static readonly int WARRANTY_SIZE = 16;
		public static readonly int TOXICITYNUM_SIZE = 21;
		public static readonly int FHANUM_SIZE = 16;
		public static readonly int USER_FIELD_SIZE = 80;
		public static readonly int SHIPPINGUOM_SIZE = 2;
		public static readonly int PRODUCTINACTIVEDATE_SIZE = 9;
		public static readonly int BACKING_SIZE = 48;
		public static readonly int STYLETYPE_SIZE = 80;
		public static readonly int FIBERTYPE_SIZE = 90;
		public static readonly int ADHESIVETYPE_SIZE = 16;
		public static readonly int SEAMSEALER_SIZE = 16;
		public static readonly int ITEMLENGTH_ROLLMIN_SIZE = 7;
		public static readonly int ITEMWIDTH_SIZE = 7;
		public static readonly int PRICECODE_SIZE = 10;
		public static readonly int SPECIES_SIZE = 254;
		public static readonly int COUNTRYOFORIGIN_SIZE = 50;
		public static readonly int CONSTRUCTION_SIZE = 30;
		public static readonly int ROLL_ITEMSTARTDATE_SIZE = 9;
		public static readonly int ROLL_ITEMENDDATE_SIZE = 9;
		public static readonly int CUTSTARTDATE_SIZE = 9;
		public static readonly int CUTENDDATE_SIZE = 9;
		public static readonly int COLOR_SIZE = 80;
		public static readonly int PRIVATECOLOR_SIZE = 80;
		public static readonly int COLORNUM_SIZE = 80;
		public static readonly int PRIVCOLORNUM_SIZE = 80;
		public static readonly int COLORCATEGORY_SIZE = 80;
		public static readonly int INACTIVECOLORDATE_SIZE = 9;
		public static readonly int ESTIMATINGUNIT_SIZE = 2;
		public static readonly int CUTGAPTYPE_SIZE = 10;
		public static readonly int CARTONSTARTDATE_SIZE = 9;
		public static readonly int CARTONENDDATE_SIZE = 9;
		public static readonly int PALLETSTARTDATE_SIZE = 9;
		public static readonly int PALLETENDDATE_SIZE = 9;
		public static readonly int TRUCKSTARTDATE_SIZE = 9;
		public static readonly int TRUCKENDDATE_SIZE = 9;
		public static readonly int CONTAINERSTARTDATE_SIZE = 9;
		public static readonly int CONTAINERENDDATE_SIZE = 9;
		/// <summary>
		/// NOTES_SIZE belongs to the one string column whose value goes through EvalSqlString with
		/// true as its first argument. Init also reads that column with SqlHelper.GetNullableString
		/// rather than GetString.
		/// </summary>
		public static readonly int NOTES_SIZE = 8000;
		public static readonly int USERNAME_SIZE = 100;
		public static readonly int DATECREATED_SIZE = 9;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Snapshot fields. Only the constructors, Init and Delete write them, and each of those
		/// sets the matching property in the same statement. Save's UPDATE branch treats a column
		/// as changed only when its property differs from the field here. ResetFromCached copies
		/// these fields back onto the properties, which throws away unsaved edits.
		/// </summary>
		private int _seqnum;
		private bool _tag;
		private int _groupingSeqNum;
		private int _productSeqNum;
		private int _colorSeqNum;
		private string _productCode;
		private string _manufacturer;
		private string _supplier;
		private string _privLabelCo;
		private string _supplier_Style;
		private string _private_Style;
		private string _style_ItemNum;
		private string _privStyleNum;
		private string _units;
		private string _serialNo;
		private string _privSerialNo;
		private string _collection;
		private string _private_Collection;
		private string _fOBPoint;
		private int _store;
		private string _fiberManf;
		private string _sampleType;
		private string _quality;
		private string _warranty;
		private string _toxicityNum;
		private string _fHANum;
		private string _user_Field;
		private double _shippingWeight;
		private string _shippingUOM;
		/// <summary>
		/// Date columns use the library's own Date type, built from the text the reader returns for
		/// the column. Save binds the Date object itself and detects a change with the != operator
		/// of this type.
		/// </summary>
		private Zenlavo.Model.Types.Date _productInActiveDate;
		private double _rollLength;
		private double _rollWidth;
		private string _backing;
		private double _pileHeight;
		private double _weight;
		private string _styleType;
		private string _fiberType;
		private string _adhesiveType;
		private string _seamSealer;
		private string _itemLength_RollMin;
		private string _itemWidth;
		private double _buyConversion;
		private double _sellConversion;
		private string _priceCode;
		private string _species;
		private string _countryofOrigin;
		private string _construction;
		private double _roll_ItemCost;
		private Zenlavo.Model.Types.Date _roll_ItemStartDate;
		private Zenlavo.Model.Types.Date _roll_ItemEndDate;
		private double _cutCost;
		private Zenlavo.Model.Types.Date _cutStartDate;
		private Zenlavo.Model.Types.Date _cutEndDate;
		private double _padCost;
		private double _contractInstallation;
		private double _retailInstallation;
		private double _freightFactor;
		private double _specialRoll_ItemCost;
		private double _specialCutCost;
		private double _purchaseRebate;
		private double _advertisingRebate;
		private double _load;
		private double _loadPercent;
		private double _sRP;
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
		private string _color;
		private string _privateColor;
		private string _colorNum;
		private string _privColorNum;
		private string _colorCategory;
		private Zenlavo.Model.Types.Date _inActiveColorDate;
		private double _reOrderLevel;
		private double _reOrderQty;
		private bool _measureProduct;
		private string _estimatingUnit;
		private double _patternLength;
		private double _patternWidth;
		private double _patternDrop;
		private double _cutGap;
		private bool _cutSquare;
		private string _cutGapType;
		private int _tseams;
		private double _seamWidth;
		private double _wasteFactor;
		private double _actualWidth;
		private double _actualLength;
		private bool _nHMSProduct;
		private double _qtyPerCarton;
		private double _unitCostPerCarton;
		private Zenlavo.Model.Types.Date _cartonStartDate;
		private Zenlavo.Model.Types.Date _cartonEndDate;
		private double _qtyPerPallet;
		private double _unitCostPerPallet;
		private Zenlavo.Model.Types.Date _palletStartDate;
		private Zenlavo.Model.Types.Date _palletEndDate;
		private double _qtyPerTruck;
		private double _unitCostPerTruck;
		private Zenlavo.Model.Types.Date _truckStartDate;
		private Zenlavo.Model.Types.Date _truckEndDate;
		private double _qtyPerContainer;
		private double _unitCostPerContainer;
		private Zenlavo.Model.Types.Date _containerStartDate;
		private Zenlavo.Model.Types.Date _containerEndDate;
		private string _notes;
		private string _userName;
		private bool _importExport;
		private Zenlavo.Model.Types.Date _dateCreated;
		private string _insertedBy;
		/// <summary>
		/// Apart from Delete clearing them, the audit values are only loaded from the row or copied
		/// from another instance. Neither the INSERT nor the UPDATE names these columns, so
		/// whatever the table holds after a save arrives through Refresh.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		/// <summary>
		/// Unlike the other numeric columns this one is nullable, because Init reads it with
		/// SqlHelper.GetNullableFloat. The UPDATE comparison uses lifted float? equality, so a
		/// change from null to 0 counts as a change.
		/// </summary>
		private float? _itemThickness;
		private double _recoveryFee;
		private double _buyConversionColor;
		private double _sellConversionColor;
		#endregion

		#region Constructors
		/// <summary>
		/// Starts a new, unsaved object. Seqnum and its snapshot are zero, so ExistsInDatabase is
		/// false and the first Save takes the INSERT branch. The other two constructors both chain
		/// here first, so AddOnInit(true) runs before any column values are filled in.
		/// </summary>
		public Product_ImpExp()
		{
			// Setting the property and the snapshot together keeps them equal. Every other field
			// keeps its C# default on both sides: null strings, zero numbers, false flags.
			this.Seqnum = _seqnum = 0;

			// This is the only call with true. Every other call in the class passes false and
			// comes after the values have been filled in.
			AddOnInit(true);
		}
		/*
		 * <param name="clearPrimaryKey">
		 * If clearPrimaryKey is false you may overwrite the data in the database for use by Save(). However, it is safter to use Merge()
		 * </param>
		 */
		public Product_ImpExp(Product_ImpExp product_impexp, bool clearPrimaryKey = true)
			: this()
		{
			// Copy constructor. It copies every column into both the property and the snapshot, so
			// the new object starts with no pending changes measured against the source's current
			// values. With clearPrimaryKey left true, Seqnum stays 0 and Save inserts a new row
			// holding those values. With false, the copy carries the source key and the source's
			// LastChangedDateTime, and a later Save writes only the columns edited after the copy
			// was made. A null source leaves the default object as it is and skips
			// AddOnInit(false).
			if (product_impexp != null)
			{
				// By default Seqnum is the only column left out. Audit columns such as InsertedBy
				// are copied even when the key is cleared. The INSERT never sends them, and
				// Refresh replaces them after a successful insert.
				if (!clearPrimaryKey)
				{
					this.Seqnum = _seqnum = product_impexp.Seqnum;
				}
				// Each line uses C# chained assignment: the source value goes into the snapshot
				// field first and then into the property, so both hold the same value. If only the
				// property were copied, every column of an object with a kept key would differ
				// from its zero or null snapshot, and the next Save would send all of them.
				this.Tag = _tag = product_impexp.Tag;
				this.GroupingSeqNum = _groupingSeqNum = product_impexp.GroupingSeqNum;
				this.ProductSeqNum = _productSeqNum = product_impexp.ProductSeqNum;
				this.ColorSeqNum = _colorSeqNum = product_impexp.ColorSeqNum;
				this.ProductCode = _productCode = product_impexp.ProductCode;
				this.Manufacturer = _manufacturer = product_impexp.Manufacturer;
				this.Supplier = _supplier = product_impexp.Supplier;
				this.PrivLabelCo = _privLabelCo = product_impexp.PrivLabelCo;
				this.Supplier_Style = _supplier_Style = product_impexp.Supplier_Style;
				this.Private_Style = _private_Style = product_impexp.Private_Style;
				this.Style_ItemNum = _style_ItemNum = product_impexp.Style_ItemNum;
				this.PrivStyleNum = _privStyleNum = product_impexp.PrivStyleNum;
				this.Units = _units = product_impexp.Units;
				this.SerialNo = _serialNo = product_impexp.SerialNo;
				this.PrivSerialNo = _privSerialNo = product_impexp.PrivSerialNo;
				this.Collection = _collection = product_impexp.Collection;
				this.Private_Collection = _private_Collection = product_impexp.Private_Collection;
				this.FOBPoint = _fOBPoint = product_impexp.FOBPoint;
				this.Store = _store = product_impexp.Store;
				this.FiberManf = _fiberManf = product_impexp.FiberManf;
				this.SampleType = _sampleType = product_impexp.SampleType;
				this.Quality = _quality = product_impexp.Quality;
				this.Warranty = _warranty = product_impexp.Warranty;
				this.ToxicityNum = _toxicityNum = product_impexp.ToxicityNum;
				this.FHANum = _fHANum = product_impexp.FHANum;
				this.User_Field = _user_Field = product_impexp.User_Field;
				this.ShippingWeight = _shippingWeight = product_impexp.ShippingWeight;
				this.ShippingUOM = _shippingUOM = product_impexp.ShippingUOM;
				this.ProductInActiveDate = _productInActiveDate = product_impexp.ProductInActiveDate;
				this.RollLength = _rollLength = product_impexp.RollLength;
				this.RollWidth = _rollWidth = product_impexp.RollWidth;
				this.Backing = _backing = product_impexp.Backing;
				this.PileHeight = _pileHeight = product_impexp.PileHeight;
				this.Weight = _weight = product_impexp.Weight;
				this.StyleType = _styleType = product_impexp.StyleType;
				this.FiberType = _fiberType = product_impexp.FiberType;
				this.AdhesiveType = _adhesiveType = product_impexp.AdhesiveType;
				this.SeamSealer = _seamSealer = product_impexp.SeamSealer;
				this.ItemLength_RollMin = _itemLength_RollMin = product_impexp.ItemLength_RollMin;
				this.ItemWidth = _itemWidth = product_impexp.ItemWidth;
				this.BuyConversion = _buyConversion = product_impexp.BuyConversion;
				this.SellConversion = _sellConversion = product_impexp.SellConversion;
				this.PriceCode = _priceCode = product_impexp.PriceCode;
				this.Species = _species = product_impexp.Species;
				this.CountryofOrigin = _countryofOrigin = product_impexp.CountryofOrigin;
				this.Construction = _construction = product_impexp.Construction;
				this.Roll_ItemCost = _roll_ItemCost = product_impexp.Roll_ItemCost;
				this.Roll_ItemStartDate = _roll_ItemStartDate = product_impexp.Roll_ItemStartDate;
				this.Roll_ItemEndDate = _roll_ItemEndDate = product_impexp.Roll_ItemEndDate;
				this.CutCost = _cutCost = product_impexp.CutCost;
				this.CutStartDate = _cutStartDate = product_impexp.CutStartDate;
				this.CutEndDate = _cutEndDate = product_impexp.CutEndDate;
				this.PadCost = _padCost = product_impexp.PadCost;
				this.ContractInstallation = _contractInstallation = product_impexp.ContractInstallation;
				this.RetailInstallation = _retailInstallation = product_impexp.RetailInstallation;
				this.FreightFactor = _freightFactor = product_impexp.FreightFactor;
				this.SpecialRoll_ItemCost = _specialRoll_ItemCost = product_impexp.SpecialRoll_ItemCost;
				this.SpecialCutCost = _specialCutCost = product_impexp.SpecialCutCost;
				this.PurchaseRebate = _purchaseRebate = product_impexp.PurchaseRebate;
				this.AdvertisingRebate = _advertisingRebate = product_impexp.AdvertisingRebate;
				this.Load = _load = product_impexp.Load;
				this.LoadPercent = _loadPercent = product_impexp.LoadPercent;
				this.SRP = _sRP = product_impexp.SRP;
				this.Price1 = _price1 = product_impexp.Price1;
				this.Price2 = _price2 = product_impexp.Price2;
				this.Price3 = _price3 = product_impexp.Price3;
				this.Price4 = _price4 = product_impexp.Price4;
				this.Price5 = _price5 = product_impexp.Price5;
				this.Price6 = _price6 = product_impexp.Price6;
				this.Price7 = _price7 = product_impexp.Price7;
				this.Price8 = _price8 = product_impexp.Price8;
				this.Price9 = _price9 = product_impexp.Price9;
				this.Price10 = _price10 = product_impexp.Price10;
				this.Price11 = _price11 = product_impexp.Price11;
				this.Price12 = _price12 = product_impexp.Price12;
				this.Color = _color = product_impexp.Color;
				this.PrivateColor = _privateColor = product_impexp.PrivateColor;
				this.ColorNum = _colorNum = product_impexp.ColorNum;
				this.PrivColorNum = _privColorNum = product_impexp.PrivColorNum;
				this.ColorCategory = _colorCategory = product_impexp.ColorCategory;
				this.InActiveColorDate = _inActiveColorDate = product_impexp.InActiveColorDate;
				this.ReOrderLevel = _reOrderLevel = product_impexp.ReOrderLevel;
				this.ReOrderQty = _reOrderQty = product_impexp.ReOrderQty;
				this.MeasureProduct = _measureProduct = product_impexp.MeasureProduct;
				this.EstimatingUnit = _estimatingUnit = product_impexp.EstimatingUnit;
				this.PatternLength = _patternLength = product_impexp.PatternLength;
				this.PatternWidth = _patternWidth = product_impexp.PatternWidth;
				this.PatternDrop = _patternDrop = product_impexp.PatternDrop;
				this.CutGap = _cutGap = product_impexp.CutGap;
				this.CutSquare = _cutSquare = product_impexp.CutSquare;
				this.CutGapType = _cutGapType = product_impexp.CutGapType;
				this.Tseams = _tseams = product_impexp.Tseams;
				this.SeamWidth = _seamWidth = product_impexp.SeamWidth;
				this.WasteFactor = _wasteFactor = product_impexp.WasteFactor;
				this.ActualWidth = _actualWidth = product_impexp.ActualWidth;
				this.ActualLength = _actualLength = product_impexp.ActualLength;
				this.NHMSProduct = _nHMSProduct = product_impexp.NHMSProduct;
				this.QtyPerCarton = _qtyPerCarton = product_impexp.QtyPerCarton;
				this.UnitCostPerCarton = _unitCostPerCarton = product_impexp.UnitCostPerCarton;
				this.CartonStartDate = _cartonStartDate = product_impexp.CartonStartDate;
				this.CartonEndDate = _cartonEndDate = product_impexp.CartonEndDate;
				this.QtyPerPallet = _qtyPerPallet = product_impexp.QtyPerPallet;
				this.UnitCostPerPallet = _unitCostPerPallet = product_impexp.UnitCostPerPallet;
				this.PalletStartDate = _palletStartDate = product_impexp.PalletStartDate;
				this.PalletEndDate = _palletEndDate = product_impexp.PalletEndDate;
				this.QtyPerTruck = _qtyPerTruck = product_impexp.QtyPerTruck;
				this.UnitCostPerTruck = _unitCostPerTruck = product_impexp.UnitCostPerTruck;
				this.TruckStartDate = _truckStartDate = product_impexp.TruckStartDate;
				this.TruckEndDate = _truckEndDate = product_impexp.TruckEndDate;
				this.QtyPerContainer = _qtyPerContainer = product_impexp.QtyPerContainer;
				this.UnitCostPerContainer = _unitCostPerContainer = product_impexp.UnitCostPerContainer;
				this.ContainerStartDate = _containerStartDate = product_impexp.ContainerStartDate;
				this.ContainerEndDate = _containerEndDate = product_impexp.ContainerEndDate;
				this.Notes = _notes = product_impexp.Notes;
				this.UserName = _userName = product_impexp.UserName;
				this.ImportExport = _importExport = product_impexp.ImportExport;
				this.DateCreated = _dateCreated = product_impexp.DateCreated;
				this.InsertedBy = _insertedBy = product_impexp.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = product_impexp.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = product_impexp.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = product_impexp.LastChangedDateTime;
				this.ItemThickness = _itemThickness = product_impexp.ItemThickness;
				this.RecoveryFee = _recoveryFee = product_impexp.RecoveryFee;
				this.BuyConversionColor = _buyConversionColor = product_impexp.BuyConversionColor;
				this.SellConversionColor = _sellConversionColor = product_impexp.SellConversionColor;

				// This runs only for a non-null source. The default constructor has already run
				// AddOnInit(true) before this body starts.
				AddOnInit(false);
			}
		}
		/// <summary>
		/// Get uses this constructor for each row it reads. The reader must already be on a row
		/// produced by BASE_QUERY, because Init reads columns by ordinal. A value that cannot be
		/// read throws out of the constructor into the caller's catch block.
		/// </summary>
		internal Product_ImpExp(SqlDataReader rs)
			: this()
		{
			// Init replaces the zero key set by the default constructor with column 0 of the row.
			// The new object therefore reports ExistsInDatabase as true for any row whose Seqnum
			// is not zero.
			Init(rs);

			AddOnInit(false);
		}
		#endregion

		#region Protected/Private
		/// <summary>
		/// Loads every column by ordinal, 0 through 125, in exactly the order BASE_QUERY selects
		/// them, and writes each value into both the property and the snapshot field. If a column
		/// is added to, removed from or moved within BASE_QUERY without shifting these ordinals,
		/// Init reads the wrong column or throws. Refresh also calls this method, so after any
		/// successful save the snapshot matches the row and no column counts as changed.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Ordinal 0 is [Seqnum], the first column of BASE_QUERY. As a second check, ordinal 29
			// is [ProductInActiveDate], which is read below as text and parsed into a Date.
			this.Seqnum = _seqnum = rs.GetInt32(0);
			// Flag columns are read with GetByte, which does no conversion, so the column has to
			// come back as a byte. Utilities.ConvertType then turns the byte into a bool, with
			// false as the fallback.
			this.Tag = _tag = Utilities.ConvertType<bool>(rs.GetByte(1), false);
			this.GroupingSeqNum = _groupingSeqNum = rs.GetInt32(2);
			this.ProductSeqNum = _productSeqNum = rs.GetInt32(3);
			this.ColorSeqNum = _colorSeqNum = rs.GetInt32(4);
			// String columns are read with GetString, which throws on a database NULL, so these
			// columns need a value in every row. The text then passes through
			// Utilities.EvalStringIgnoreTab before it is stored.
			this.ProductCode = _productCode = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.Manufacturer = _manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.PrivLabelCo = _privLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.Supplier_Style = _supplier_Style = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.Private_Style = _private_Style = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.Style_ItemNum = _style_ItemNum = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.PrivStyleNum = _privStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			this.Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			this.SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			this.PrivSerialNo = _privSerialNo = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			this.Collection = _collection = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			this.Private_Collection = _private_Collection = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			this.FOBPoint = _fOBPoint = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			// Store is read as a 32-bit integer, like the key and the three SeqNum columns at
			// ordinals 2 through 4.
			this.Store = _store = rs.GetInt32(19);
			this.FiberManf = _fiberManf = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			this.SampleType = _sampleType = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			this.Quality = _quality = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			this.Warranty = _warranty = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			this.ToxicityNum = _toxicityNum = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			this.FHANum = _fHANum = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			this.User_Field = _user_Field = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			// GetDouble does no conversion either, so every size, cost, price and factor column
			// read this way has to come back from the server as a double. A NULL in any of them
			// also throws.
			this.ShippingWeight = _shippingWeight = rs.GetDouble(27);
			this.ShippingUOM = _shippingUOM = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			// Date columns are fetched as strings and parsed by Date.DateFromString. The same
			// pattern repeats for each start, end, inactive and created date below.
			this.ProductInActiveDate = _productInActiveDate = Date.DateFromString(rs.GetString(29));
			this.RollLength = _rollLength = rs.GetDouble(30);
			this.RollWidth = _rollWidth = rs.GetDouble(31);
			this.Backing = _backing = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			this.PileHeight = _pileHeight = rs.GetDouble(33);
			this.Weight = _weight = rs.GetDouble(34);
			this.StyleType = _styleType = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			this.FiberType = _fiberType = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			this.AdhesiveType = _adhesiveType = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			this.SeamSealer = _seamSealer = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			this.ItemLength_RollMin = _itemLength_RollMin = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			this.ItemWidth = _itemWidth = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			this.BuyConversion = _buyConversion = rs.GetDouble(41);
			this.SellConversion = _sellConversion = rs.GetDouble(42);
			this.PriceCode = _priceCode = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			this.Species = _species = Utilities.EvalStringIgnoreTab(rs.GetString(44));
			this.CountryofOrigin = _countryofOrigin = Utilities.EvalStringIgnoreTab(rs.GetString(45));
			this.Construction = _construction = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			this.Roll_ItemCost = _roll_ItemCost = rs.GetDouble(47);
			this.Roll_ItemStartDate = _roll_ItemStartDate = Date.DateFromString(rs.GetString(48));
			this.Roll_ItemEndDate = _roll_ItemEndDate = Date.DateFromString(rs.GetString(49));
			this.CutCost = _cutCost = rs.GetDouble(50);
			this.CutStartDate = _cutStartDate = Date.DateFromString(rs.GetString(51));
			this.CutEndDate = _cutEndDate = Date.DateFromString(rs.GetString(52));
			this.PadCost = _padCost = rs.GetDouble(53);
			this.ContractInstallation = _contractInstallation = rs.GetDouble(54);
			this.RetailInstallation = _retailInstallation = rs.GetDouble(55);
			this.FreightFactor = _freightFactor = rs.GetDouble(56);
			this.SpecialRoll_ItemCost = _specialRoll_ItemCost = rs.GetDouble(57);
			this.SpecialCutCost = _specialCutCost = rs.GetDouble(58);
			this.PurchaseRebate = _purchaseRebate = rs.GetDouble(59);
			this.AdvertisingRebate = _advertisingRebate = rs.GetDouble(60);
			this.Load = _load = rs.GetDouble(61);
			this.LoadPercent = _loadPercent = rs.GetDouble(62);
			this.SRP = _sRP = rs.GetDouble(63);
			this.Price1 = _price1 = rs.GetDouble(64);
			this.Price2 = _price2 = rs.GetDouble(65);
			this.Price3 = _price3 = rs.GetDouble(66);
			this.Price4 = _price4 = rs.GetDouble(67);
			this.Price5 = _price5 = rs.GetDouble(68);
			this.Price6 = _price6 = rs.GetDouble(69);
			this.Price7 = _price7 = rs.GetDouble(70);
			this.Price8 = _price8 = rs.GetDouble(71);
			this.Price9 = _price9 = rs.GetDouble(72);
			this.Price10 = _price10 = rs.GetDouble(73);
			this.Price11 = _price11 = rs.GetDouble(74);
			this.Price12 = _price12 = rs.GetDouble(75);
			this.Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(76));
			this.PrivateColor = _privateColor = Utilities.EvalStringIgnoreTab(rs.GetString(77));
			this.ColorNum = _colorNum = Utilities.EvalStringIgnoreTab(rs.GetString(78));
			this.PrivColorNum = _privColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(79));
			this.ColorCategory = _colorCategory = Utilities.EvalStringIgnoreTab(rs.GetString(80));
			this.InActiveColorDate = _inActiveColorDate = Date.DateFromString(rs.GetString(81));
			this.ReOrderLevel = _reOrderLevel = rs.GetDouble(82);
			this.ReOrderQty = _reOrderQty = rs.GetDouble(83);
			// Ordinals 84, 90, 97 and 116 are the other byte flags: MeasureProduct, CutSquare,
			// NHMSProduct and ImportExport. They are converted the same way as Tag at ordinal 1.
			this.MeasureProduct = _measureProduct = Utilities.ConvertType<bool>(rs.GetByte(84), false);
			this.EstimatingUnit = _estimatingUnit = Utilities.EvalStringIgnoreTab(rs.GetString(85));
			this.PatternLength = _patternLength = rs.GetDouble(86);
			this.PatternWidth = _patternWidth = rs.GetDouble(87);
			this.PatternDrop = _patternDrop = rs.GetDouble(88);
			this.CutGap = _cutGap = rs.GetDouble(89);
			this.CutSquare = _cutSquare = Utilities.ConvertType<bool>(rs.GetByte(90), false);
			this.CutGapType = _cutGapType = Utilities.EvalStringIgnoreTab(rs.GetString(91));
			// After Store, Tseams is the only integer column.
			this.Tseams = _tseams = rs.GetInt32(92);
			this.SeamWidth = _seamWidth = rs.GetDouble(93);
			this.WasteFactor = _wasteFactor = rs.GetDouble(94);
			this.ActualWidth = _actualWidth = rs.GetDouble(95);
			this.ActualLength = _actualLength = rs.GetDouble(96);
			this.NHMSProduct = _nHMSProduct = Utilities.ConvertType<bool>(rs.GetByte(97), false);
			this.QtyPerCarton = _qtyPerCarton = rs.GetDouble(98);
			this.UnitCostPerCarton = _unitCostPerCarton = rs.GetDouble(99);
			this.CartonStartDate = _cartonStartDate = Date.DateFromString(rs.GetString(100));
			this.CartonEndDate = _cartonEndDate = Date.DateFromString(rs.GetString(101));
			this.QtyPerPallet = _qtyPerPallet = rs.GetDouble(102);
			this.UnitCostPerPallet = _unitCostPerPallet = rs.GetDouble(103);
			this.PalletStartDate = _palletStartDate = Date.DateFromString(rs.GetString(104));
			this.PalletEndDate = _palletEndDate = Date.DateFromString(rs.GetString(105));
			this.QtyPerTruck = _qtyPerTruck = rs.GetDouble(106);
			this.UnitCostPerTruck = _unitCostPerTruck = rs.GetDouble(107);
			this.TruckStartDate = _truckStartDate = Date.DateFromString(rs.GetString(108));
			this.TruckEndDate = _truckEndDate = Date.DateFromString(rs.GetString(109));
			this.QtyPerContainer = _qtyPerContainer = rs.GetDouble(110);
			this.UnitCostPerContainer = _unitCostPerContainer = rs.GetDouble(111);
			this.ContainerStartDate = _containerStartDate = Date.DateFromString(rs.GetString(112));
			this.ContainerEndDate = _containerEndDate = Date.DateFromString(rs.GetString(113));
			// Notes goes through SqlHelper.GetNullableString instead of GetString. That matches
			// the different EvalSqlString flag Save uses when it binds Notes.
			this.Notes = _notes = SqlHelper.GetNullableString(rs, 114);
			this.UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(115));
			this.ImportExport = _importExport = Utilities.ConvertType<bool>(rs.GetByte(116), false);
			this.DateCreated = _dateCreated = Date.DateFromString(rs.GetString(117));
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(118));
			// The two audit timestamps go through SqlHelper.GetNullableDate into DateTime? fields.
			// The LastChangedDateTime read here is the value Save later puts into the WHERE clause
			// of its UPDATE.
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 119);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(120));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 121);
			// ItemThickness, at ordinal 122, is the only numeric column read through a nullable
			// helper.
			this.ItemThickness = _itemThickness = SqlHelper.GetNullableFloat(rs, 122);
			this.RecoveryFee = _recoveryFee = rs.GetDouble(123);
			this.BuyConversionColor = _buyConversionColor = rs.GetDouble(124);
			// Ordinal 125 is the last column in BASE_QUERY. A column appended to the query would
			// have to be read here at 126.
			this.SellConversionColor = _sellConversionColor = rs.GetDouble(125);
		}

		#endregion

		#region members
		public void Merge(Product_ImpExp product_impexp)
		{
			if (product_impexp != null)
			{
				// Seqnum is not copied, so the row that Save targets stays this object's own.
				this.Tag = product_impexp.Tag;
				this.GroupingSeqNum = product_impexp.GroupingSeqNum;
				this.ProductSeqNum = product_impexp.ProductSeqNum;
				this.ColorSeqNum = product_impexp.ColorSeqNum;
				this.ProductCode = product_impexp.ProductCode;
				this.Manufacturer = product_impexp.Manufacturer;
				this.Supplier = product_impexp.Supplier;
				this.PrivLabelCo = product_impexp.PrivLabelCo;
				this.Supplier_Style = product_impexp.Supplier_Style;
				this.Private_Style = product_impexp.Private_Style;
				this.Style_ItemNum = product_impexp.Style_ItemNum;
				this.PrivStyleNum = product_impexp.PrivStyleNum;
				this.Units = product_impexp.Units;
				this.SerialNo = product_impexp.SerialNo;
				this.PrivSerialNo = product_impexp.PrivSerialNo;
				this.Collection = product_impexp.Collection;
				this.Private_Collection = product_impexp.Private_Collection;
				this.FOBPoint = product_impexp.FOBPoint;
				this.Store = product_impexp.Store;
				this.FiberManf = product_impexp.FiberManf;
				this.SampleType = product_impexp.SampleType;
				this.Quality = product_impexp.Quality;
				this.Warranty = product_impexp.Warranty;
				this.ToxicityNum = product_impexp.ToxicityNum;
				this.FHANum = product_impexp.FHANum;
				this.User_Field = product_impexp.User_Field;
				this.ShippingWeight = product_impexp.ShippingWeight;
				this.ShippingUOM = product_impexp.ShippingUOM;
				this.ProductInActiveDate = product_impexp.ProductInActiveDate;
				this.RollLength = product_impexp.RollLength;
				this.RollWidth = product_impexp.RollWidth;
				this.Backing = product_impexp.Backing;
				this.PileHeight = product_impexp.PileHeight;
				this.Weight = product_impexp.Weight;
				this.StyleType = product_impexp.StyleType;
				this.FiberType = product_impexp.FiberType;
				this.AdhesiveType = product_impexp.AdhesiveType;
				this.SeamSealer = product_impexp.SeamSealer;
				this.ItemLength_RollMin = product_impexp.ItemLength_RollMin;
				this.ItemWidth = product_impexp.ItemWidth;
				this.BuyConversion = product_impexp.BuyConversion;
				this.SellConversion = product_impexp.SellConversion;
				this.PriceCode = product_impexp.PriceCode;
				this.Species = product_impexp.Species;
				this.CountryofOrigin = product_impexp.CountryofOrigin;
				this.Construction = product_impexp.Construction;
				this.Roll_ItemCost = product_impexp.Roll_ItemCost;
				this.Roll_ItemStartDate = product_impexp.Roll_ItemStartDate;
				this.Roll_ItemEndDate = product_impexp.Roll_ItemEndDate;
				this.CutCost = product_impexp.CutCost;
				this.CutStartDate = product_impexp.CutStartDate;
				this.CutEndDate = product_impexp.CutEndDate;
				this.PadCost = product_impexp.PadCost;
				this.ContractInstallation = product_impexp.ContractInstallation;
				this.RetailInstallation = product_impexp.RetailInstallation;
				this.FreightFactor = product_impexp.FreightFactor;
				this.SpecialRoll_ItemCost = product_impexp.SpecialRoll_ItemCost;
				this.SpecialCutCost = product_impexp.SpecialCutCost;
				this.PurchaseRebate = product_impexp.PurchaseRebate;
				this.AdvertisingRebate = product_impexp.AdvertisingRebate;
				this.Load = product_impexp.Load;
				this.LoadPercent = product_impexp.LoadPercent;
				this.SRP = product_impexp.SRP;
				this.Price1 = product_impexp.Price1;
				this.Price2 = product_impexp.Price2;
				this.Price3 = product_impexp.Price3;
				this.Price4 = product_impexp.Price4;
				this.Price5 = product_impexp.Price5;
				this.Price6 = product_impexp.Price6;
				this.Price7 = product_impexp.Price7;
				this.Price8 = product_impexp.Price8;
				this.Price9 = product_impexp.Price9;
				this.Price10 = product_impexp.Price10;
				this.Price11 = product_impexp.Price11;
				this.Price12 = product_impexp.Price12;
				this.Color = product_impexp.Color;
				this.PrivateColor = product_impexp.PrivateColor;
				this.ColorNum = product_impexp.ColorNum;
				this.PrivColorNum = product_impexp.PrivColorNum;
				this.ColorCategory = product_impexp.ColorCategory;
				this.InActiveColorDate = product_impexp.InActiveColorDate;
				this.ReOrderLevel = product_impexp.ReOrderLevel;
				this.ReOrderQty = product_impexp.ReOrderQty;
				this.MeasureProduct = product_impexp.MeasureProduct;
				this.EstimatingUnit = product_impexp.EstimatingUnit;
				this.PatternLength = product_impexp.PatternLength;
				this.PatternWidth = product_impexp.PatternWidth;
				this.PatternDrop = product_impexp.PatternDrop;
				this.CutGap = product_impexp.CutGap;
				this.CutSquare = product_impexp.CutSquare;
				this.CutGapType = product_impexp.CutGapType;
				this.Tseams = product_impexp.Tseams;
				this.SeamWidth = product_impexp.SeamWidth;
				this.WasteFactor = product_impexp.WasteFactor;
				this.ActualWidth = product_impexp.ActualWidth;
				this.ActualLength = product_impexp.ActualLength;
				this.NHMSProduct = product_impexp.NHMSProduct;
				this.QtyPerCarton = product_impexp.QtyPerCarton;
				this.UnitCostPerCarton = product_impexp.UnitCostPerCarton;
				this.CartonStartDate = product_impexp.CartonStartDate;
				this.CartonEndDate = product_impexp.CartonEndDate;
				this.QtyPerPallet = product_impexp.QtyPerPallet;
				this.UnitCostPerPallet = product_impexp.UnitCostPerPallet;
				this.PalletStartDate = product_impexp.PalletStartDate;
				this.PalletEndDate = product_impexp.PalletEndDate;
				this.QtyPerTruck = product_impexp.QtyPerTruck;
				this.UnitCostPerTruck = product_impexp.UnitCostPerTruck;
				this.TruckStartDate = product_impexp.TruckStartDate;
				this.TruckEndDate = product_impexp.TruckEndDate;
				this.QtyPerContainer = product_impexp.QtyPerContainer;
				this.UnitCostPerContainer = product_impexp.UnitCostPerContainer;
				this.ContainerStartDate = product_impexp.ContainerStartDate;
				this.ContainerEndDate = product_impexp.ContainerEndDate;
				this.Notes = product_impexp.Notes;
				this.UserName = product_impexp.UserName;
				this.ImportExport = product_impexp.ImportExport;
				this.DateCreated = product_impexp.DateCreated;
				// The audit properties are copied too. Of these, only LastChangedDateTime affects
				// Save, because the UPDATE's WHERE clause matches it. Merging from an object
				// loaded at a different time therefore changes which version of the row the update
				// expects to find.
				this.InsertedBy = product_impexp.InsertedBy;
				this.InsertedDateTime = product_impexp.InsertedDateTime;
				this.LastChangedBy = product_impexp.LastChangedBy;
				this.LastChangedDateTime = product_impexp.LastChangedDateTime;
				this.ItemThickness = product_impexp.ItemThickness;
				this.RecoveryFee = product_impexp.RecoveryFee;
				this.BuyConversionColor = product_impexp.BuyConversionColor;
				this.SellConversionColor = product_impexp.SellConversionColor;

			}

			// This call sits outside the null check, so it runs whether or not the argument was
			// null.
			AddOnInit(false);
		}
		#endregion
		#region AbstractBaseModel
		/// <summary>
		/// The setter is internal, so code outside the assembly cannot choose a key. Save assigns
		/// the key from the identity returned by the INSERT, and Delete sets it back to 0.
		/// </summary>
		public int Seqnum
		{
			get;
			internal set;
		}
		/// <summary>
		/// Stored here as a bool, although Init reads it from a byte column.
		/// </summary>
		public bool Tag
		{
			get;
			set;
		}
		public int GroupingSeqNum
		{
			get;
			set;
		}
		public int ProductSeqNum
		{
			get;
			set;
		}
		public int ColorSeqNum
		{
			get;
			set;
		}
		/// <summary>
		/// A string property may hold null. Init never produces one for the GetString columns, but
		/// a caller can set null, and Save still passes it through EvalSqlString when binding.
		/// </summary>
		public string ProductCode
		{
			get;
			set;
		}
		public string Manufacturer
		{
			get;
			set;
		}
		public string Supplier
		{
			get;
			set;
		}
		public string PrivLabelCo
		{
			get;
			set;
		}
		public string Supplier_Style
		{
			get;
			set;
		}
		public string Private_Style
		{
			get;
			set;
		}
		public string Style_ItemNum
		{
			get;
			set;
		}
		public string PrivStyleNum
		{
			get;
			set;
		}
		public string Units
		{
			get;
			set;
		}
		public string SerialNo
		{
			get;
			set;
		}
		public string PrivSerialNo
		{
			get;
			set;
		}
		public string Collection
		{
			get;
			set;
		}
		public string Private_Collection
		{
			get;
			set;
		}
		public string FOBPoint
		{
			get;
			set;
		}
		public int Store
		{
			get;
			set;
		}
		public string FiberManf
		{
			get;
			set;
		}
		public string SampleType
		{
			get;
			set;
		}
		public string Quality
		{
			get;
			set;
		}
		public string Warranty
		{
			get;
			set;
		}
		public string ToxicityNum
		{
			get;
			set;
		}
		public string FHANum
		{
			get;
			set;
		}
		public string User_Field
		{
			get;
			set;
		}
		public double ShippingWeight
		{
			get;
			set;
		}
		public string ShippingUOM
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date ProductInActiveDate
		{
			get;
			set;
		}
		public double RollLength
		{
			get;
			set;
		}
		public double RollWidth
		{
			get;
			set;
		}
		public string Backing
		{
			get;
			set;
		}
		public double PileHeight
		{
			get;
			set;
		}
		public double Weight
		{
			get;
			set;
		}
		public string StyleType
		{
			get;
			set;
		}
		public string FiberType
		{
			get;
			set;
		}
		public string AdhesiveType
		{
			get;
			set;
		}
		public string SeamSealer
		{
			get;
			set;
		}
		public string ItemLength_RollMin
		{
			get;
			set;
		}
		public string ItemWidth
		{
			get;
			set;
		}
		public double BuyConversion
		{
			get;
			set;
		}
		public double SellConversion
		{
			get;
			set;
		}
		public string PriceCode
		{
			get;
			set;
		}
		public string Species
		{
			get;
			set;
		}
		public string CountryofOrigin
		{
			get;
			set;
		}
		public string Construction
		{
			get;
			set;
		}
		public double Roll_ItemCost
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date Roll_ItemStartDate
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date Roll_ItemEndDate
		{
			get;
			set;
		}
		public double CutCost
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date CutStartDate
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date CutEndDate
		{
			get;
			set;
		}
		public double PadCost
		{
			get;
			set;
		}
		public double ContractInstallation
		{
			get;
			set;
		}
		public double RetailInstallation
		{
			get;
			set;
		}
		public double FreightFactor
		{
			get;
			set;
		}
		public double SpecialRoll_ItemCost
		{
			get;
			set;
		}
		public double SpecialCutCost
		{
			get;
			set;
		}
		public double PurchaseRebate
		{
			get;
			set;
		}
		public double AdvertisingRebate
		{
			get;
			set;
		}
		public double Load
		{
			get;
			set;
		}
		public double LoadPercent
		{
			get;
			set;
		}
		public double SRP
		{
			get;
			set;
		}
		public double Price1
		{
			get;
			set;
		}
		public double Price2
		{
			get;
			set;
		}
		public double Price3
		{
			get;
			set;
		}
		public double Price4
		{
			get;
			set;
		}
		public double Price5
		{
			get;
			set;
		}
		public double Price6
		{
			get;
			set;
		}
		public double Price7
		{
			get;
			set;
		}
		public double Price8
		{
			get;
			set;
		}
		public double Price9
		{
			get;
			set;
		}
		public double Price10
		{
			get;
			set;
		}
		public double Price11
		{
			get;
			set;
		}
		public double Price12
		{
			get;
			set;
		}
		public string Color
		{
			get;
			set;
		}
		public string PrivateColor
		{
			get;
			set;
		}
		public string ColorNum
		{
			get;
			set;
		}
		public string PrivColorNum
		{
			get;
			set;
		}
		public string ColorCategory
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date InActiveColorDate
		{
			get;
			set;
		}
		public double ReOrderLevel
		{
			get;
			set;
		}
		public double ReOrderQty
		{
			get;
			set;
		}
		public bool MeasureProduct
		{
			get;
			set;
		}
		public string EstimatingUnit
		{
			get;
			set;
		}
		public double PatternLength
		{
			get;
			set;
		}
		public double PatternWidth
		{
			get;
			set;
		}
		public double PatternDrop
		{
			get;
			set;
		}
		public double CutGap
		{
			get;
			set;
		}
		public bool CutSquare
		{
			get;
			set;
		}
		public string CutGapType
		{
			get;
			set;
		}
		public int Tseams
		{
			get;
			set;
		}
		public double SeamWidth
		{
			get;
			set;
		}
		public double WasteFactor
		{
			get;
			set;
		}
		public double ActualWidth
		{
			get;
			set;
		}
		public double ActualLength
		{
			get;
			set;
		}
		public bool NHMSProduct
		{
			get;
			set;
		}
		public double QtyPerCarton
		{
			get;
			set;
		}
		public double UnitCostPerCarton
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date CartonStartDate
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date CartonEndDate
		{
			get;
			set;
		}
		public double QtyPerPallet
		{
			get;
			set;
		}
		public double UnitCostPerPallet
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date PalletStartDate
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date PalletEndDate
		{
			get;
			set;
		}
		public double QtyPerTruck
		{
			get;
			set;
		}
		public double UnitCostPerTruck
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date TruckStartDate
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date TruckEndDate
		{
			get;
			set;
		}
		public double QtyPerContainer
		{
			get;
			set;
		}
		public double UnitCostPerContainer
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date ContainerStartDate
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date ContainerEndDate
		{
			get;
			set;
		}
		public string Notes
		{
			get;
			set;
		}
		public string UserName
		{
			get;
			set;
		}
		public bool ImportExport
		{
			get;
			set;
		}
		public Zenlavo.Model.Types.Date DateCreated
		{
			get;
			set;
		}
		/// <summary>
		/// The four audit properties have internal setters, and Save never sends them. They change
		/// only through Init, the copy constructor, Merge, ResetFromCached and Delete.
		/// </summary>
		public string InsertedBy
		{
			get;
			internal set;
		}
		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}
		public string LastChangedBy
		{
			get;
			internal set;
		}
		/// <summary>
		/// Also serves as the optimistic-concurrency value. The UPDATE matches the row only while
		/// the table's LastChangedDateTime still equals this value, or is NULL when this value is
		/// null.
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}
		public float? ItemThickness
		{
			get;
			set;
		}
		public double RecoveryFee
		{
			get;
			set;
		}
		public double BuyConversionColor
		{
			get;
			set;
		}
		public double SellConversionColor
		{
			get;
			set;
		}
		#endregion
		#region AbstractModel
		/// <summary>
		/// An object counts as stored exactly when its key is non-zero. Save uses this to choose
		/// between UPDATE and INSERT, and Delete's reset to 0 turns a deleted object back into one
		/// that Save would insert.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return Seqnum != 0;
			}
		}
		/// <summary>
		/// Always the opposite of ExistsInDatabase, so it too depends on Seqnum alone.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// The key as text, so an unsaved object reports "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get {
				return Seqnum.ToString();
			}
		}
		/// <summary>
		/// The table name constant, the same for every instance.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}
		/// <summary>
		/// The column list that Refresh and both Get overloads share. Its order defines the
		/// ordinals Init reads, so any change here has to be mirrored in Init. It ends with a space
		/// so callers can append a WHERE clause directly. It reads with the NOLOCK table hint, so
		/// the read does not wait on locks held by other transactions.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [Product_ImpExp].[Seqnum],[Product_ImpExp].[Tag],[Product_ImpExp].[GroupingSeqNum],[Product_ImpExp].[ProductSeqNum],[Product_ImpExp].[ColorSeqNum],[Product_ImpExp].[ProductCode],[Product_ImpExp].[Manufacturer],[Product_ImpExp].[Supplier],[Product_ImpExp].[PrivLabelCo],[Product_ImpExp].[Supplier_Style],[Product_ImpExp].[Private_Style],[Product_ImpExp].[Style_ItemNum],[Product_ImpExp].[PrivStyleNum],[Product_ImpExp].[Units],[Product_ImpExp].[SerialNo],[Product_ImpExp].[PrivSerialNo],[Product_ImpExp].[Collection],[Product_ImpExp].[Private_Collection],[Product_ImpExp].[FOBPoint],[Product_ImpExp].[Store],[Product_ImpExp].[FiberManf],[Product_ImpExp].[SampleType],[Product_ImpExp].[Quality],[Product_ImpExp].[Warranty],[Product_ImpExp].[ToxicityNum],[Product_ImpExp].[FHANum],[Product_ImpExp].[User_Field],[Product_ImpExp].[ShippingWeight],[Product_ImpExp].[ShippingUOM],[Product_ImpExp].[ProductInActiveDate],[Product_ImpExp].[RollLength],[Product_ImpExp].[RollWidth],[Product_ImpExp].[Backing],[Product_ImpExp].[PileHeight],[Product_ImpExp].[Weight],[Product_ImpExp].[StyleType],[Product_ImpExp].[FiberType],[Product_ImpExp].[AdhesiveType],[Product_ImpExp].[SeamSealer],[Product_ImpExp].[ItemLength_RollMin],[Product_ImpExp].[ItemWidth],[Product_ImpExp].[BuyConversion],[Product_ImpExp].[SellConversion],[Product_ImpExp].[PriceCode],[Product_ImpExp].[Species],[Product_ImpExp].[CountryofOrigin],[Product_ImpExp].[Construction],[Product_ImpExp].[Roll_ItemCost],[Product_ImpExp].[Roll_ItemStartDate],[Product_ImpExp].[Roll_ItemEndDate],[Product_ImpExp].[CutCost],[Product_ImpExp].[CutStartDate],[Product_ImpExp].[CutEndDate],[Product_ImpExp].[PadCost],[Product_ImpExp].[ContractInstallation],[Product_ImpExp].[RetailInstallation],[Product_ImpExp].[FreightFactor],[Product_ImpExp].[SpecialRoll_ItemCost],[Product_ImpExp].[SpecialCutCost],[Product_ImpExp].[PurchaseRebate],[Product_ImpExp].[AdvertisingRebate],[Product_ImpExp].[Load],[Product_ImpExp].[LoadPercent],[Product_ImpExp].[SRP],[Product_ImpExp].[Price1],[Product_ImpExp].[Price2],[Product_ImpExp].[Price3],[Product_ImpExp].[Price4],[Product_ImpExp].[Price5],[Product_ImpExp].[Price6],[Product_ImpExp].[Price7],[Product_ImpExp].[Price8],[Product_ImpExp].[Price9],[Product_ImpExp].[Price10],[Product_ImpExp].[Price11],[Product_ImpExp].[Price12],[Product_ImpExp].[Color],[Product_ImpExp].[PrivateColor],[Product_ImpExp].[ColorNum],[Product_ImpExp].[PrivColorNum],[Product_ImpExp].[ColorCategory],[Product_ImpExp].[InActiveColorDate],[Product_ImpExp].[ReOrderLevel],[Product_ImpExp].[ReOrderQty],[Product_ImpExp].[MeasureProduct],[Product_ImpExp].[EstimatingUnit],[Product_ImpExp].[PatternLength],[Product_ImpExp].[PatternWidth],[Product_ImpExp].[PatternDrop],[Product_ImpExp].[CutGap],[Product_ImpExp].[CutSquare],[Product_ImpExp].[CutGapType],[Product_ImpExp].[Tseams],[Product_ImpExp].[SeamWidth],[Product_ImpExp].[WasteFactor],[Product_ImpExp].[ActualWidth],[Product_ImpExp].[ActualLength],[Product_ImpExp].[NHMSProduct],[Product_ImpExp].[QtyPerCarton],[Product_ImpExp].[UnitCostPerCarton],[Product_ImpExp].[CartonStartDate],[Product_ImpExp].[CartonEndDate],[Product_ImpExp].[QtyPerPallet],[Product_ImpExp].[UnitCostPerPallet],[Product_ImpExp].[PalletStartDate],[Product_ImpExp].[PalletEndDate],[Product_ImpExp].[QtyPerTruck],[Product_ImpExp].[UnitCostPerTruck],[Product_ImpExp].[TruckStartDate],[Product_ImpExp].[TruckEndDate],[Product_ImpExp].[QtyPerContainer],[Product_ImpExp].[UnitCostPerContainer],[Product_ImpExp].[ContainerStartDate],[Product_ImpExp].[ContainerEndDate],[Product_ImpExp].[Notes],[Product_ImpExp].[UserName],[Product_ImpExp].[ImportExport],[Product_ImpExp].[DateCreated],[Product_ImpExp].[InsertedBy],[Product_ImpExp].[InsertedDateTime],[Product_ImpExp].[LastChangedBy],[Product_ImpExp].[LastChangedDateTime],[Product_ImpExp].[ItemThickness],[Product_ImpExp].[RecoveryFee],[Product_ImpExp].[BuyConversionColor],[Product_ImpExp].[SellConversionColor] FROM [dbo].[Product_ImpExp] WITH(NOLOCK) ";
		/// <summary>
		/// Writes the object to its row and returns the collected responses. An existing row gets
		/// an UPDATE that lists only the changed columns and is guarded by LastChangedDateTime; a
		/// new object gets an INSERT of every writable column and takes the generated identity as
		/// its key. In both branches PreSave runs before validation, validation is skipped when
		/// skipValidation is true, and an error recorded by then stops both the SQL and PostSave.
		/// After a successful write, Refresh reloads the row so the snapshot matches it.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until a branch builds it, which is why the catch block has to create one
			// when an exception is thrown before that point.
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidator = null;
			try
			{
				// One command serves the whole call. In the UPDATE branch its text is built up
				// piece by piece, and parameters are added only for the columns that end up in the
				// SET list.
				using (var cmd = DbLogon.SqlCommand)
				{
					// The choice depends only on Seqnum. An object built with a copied key updates
					// that row even if it was never loaded from it.
					if (this.ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation and receives the same response list on
						// which IsError is checked below.
						PreSave(operationResponseList, skipValidation);

						// When skipValidation is false, GetDataValidator supplies a validator. Its
						// result for the Update operation is attached to the response list, where
						// IsError sees it.
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						// When the list reports an error, no statement is built or run and
						// PostSave is not called. The caller gets back the list holding the
						// validation result.
						if (!operationResponseList.IsError)
						{
							// firstCol decides whether a comma comes before the next assignment,
							// and changed records whether any column made it into the SET list.
							// For example, if only Tag and Store differ from their snapshots, the
							// text becomes "UPDATE [dbo].[Product_ImpExp] SET
							// [Tag]=@Tag,[Store]=@Store" before the WHERE part is appended.
							bool firstCol = true;
							bool changed = false;
							// If no column block fires, this text stays an incomplete statement.
							// It is never executed in that case, because changed stays false.
							cmd.CommandText = "UPDATE [dbo].[Product_ImpExp] SET ";
							// Every block below follows one pattern. It compares the property with
							// its snapshot; on a difference it appends "[Column]=@Column", binds
							// the current property value, and sets both flags. When a column is
							// added, its block here, its INSERT entry and its ordinal in Init all
							// have to be added in step.
							if (this.Tag != _tag)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Tag]=@Tag";
								SqlHelper.AddWithValue(cmd, "@Tag", Tag);
								changed = true;
								firstCol = false;
							}
							if (this.GroupingSeqNum != _groupingSeqNum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[GroupingSeqNum]=@GroupingSeqNum";
								SqlHelper.AddWithValue(cmd, "@GroupingSeqNum", GroupingSeqNum);
								changed = true;
								firstCol = false;
							}
							if (this.ProductSeqNum != _productSeqNum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ProductSeqNum]=@ProductSeqNum";
								SqlHelper.AddWithValue(cmd, "@ProductSeqNum", ProductSeqNum);
								changed = true;
								firstCol = false;
							}
							if (this.ColorSeqNum != _colorSeqNum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
								SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
								changed = true;
								firstCol = false;
							}
							// String columns are compared with C# string !=, which is by value and
							// ordinal. A change of letter case alone counts as a change; two nulls
							// do not.
							if (this.ProductCode != _productCode)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ProductCode]=@ProductCode";
								// String values pass through AbstractBaseModel.EvalSqlString with
								// the flags false and true, then are bound as VarChar with their
								// size constant. The INSERT branch binds the same column the same
								// way.
								SqlHelper.AddWithValue(cmd, "@ProductCode", SqlDbType.VarChar, Product_ImpExp.PRODUCTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductCode));
								changed = true;
								firstCol = false;
							}
							if (this.Manufacturer != _manufacturer)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Manufacturer]=@Manufacturer";
								SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, Product_ImpExp.MANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Manufacturer));
								changed = true;
								firstCol = false;
							}
							if (this.Supplier != _supplier)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, Product_ImpExp.SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supplier));
								changed = true;
								firstCol = false;
							}
							if (this.PrivLabelCo != _privLabelCo)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PrivLabelCo]=@PrivLabelCo";
								SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.VarChar, Product_ImpExp.PRIVLABELCO_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivLabelCo));
								changed = true;
								firstCol = false;
							}
							if (this.Supplier_Style != _supplier_Style)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Supplier_Style]=@Supplier_Style";
								SqlHelper.AddWithValue(cmd, "@Supplier_Style", SqlDbType.VarChar, Product_ImpExp.SUPPLIER_STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supplier_Style));
								changed = true;
								firstCol = false;
							}
							if (this.Private_Style != _private_Style)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Private_Style]=@Private_Style";
								SqlHelper.AddWithValue(cmd, "@Private_Style", SqlDbType.VarChar, Product_ImpExp.PRIVATE_STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Private_Style));
								changed = true;
								firstCol = false;
							}
							if (this.Style_ItemNum != _style_ItemNum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Style_ItemNum]=@Style_ItemNum";
								SqlHelper.AddWithValue(cmd, "@Style_ItemNum", SqlDbType.VarChar, Product_ImpExp.STYLE_ITEMNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Style_ItemNum));
								changed = true;
								firstCol = false;
							}
							if (this.PrivStyleNum != _privStyleNum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PrivStyleNum]=@PrivStyleNum";
								SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, Product_ImpExp.PRIVSTYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivStyleNum));
								changed = true;
								firstCol = false;
							}
							if (this.Units != _units)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Units]=@Units";
								SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, Product_ImpExp.UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Units));
								changed = true;
								firstCol = false;
							}
							if (this.SerialNo != _serialNo)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SerialNo]=@SerialNo";
								SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, Product_ImpExp.SERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, SerialNo));
								changed = true;
								firstCol = false;
							}
							if (this.PrivSerialNo != _privSerialNo)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PrivSerialNo]=@PrivSerialNo";
								SqlHelper.AddWithValue(cmd, "@PrivSerialNo", SqlDbType.VarChar, Product_ImpExp.PRIVSERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivSerialNo));
								changed = true;
								firstCol = false;
							}
							if (this.Collection != _collection)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Collection]=@Collection";
								SqlHelper.AddWithValue(cmd, "@Collection", SqlDbType.VarChar, Product_ImpExp.COLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Collection));
								changed = true;
								firstCol = false;
							}
							if (this.Private_Collection != _private_Collection)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Private_Collection]=@Private_Collection";
								SqlHelper.AddWithValue(cmd, "@Private_Collection", SqlDbType.VarChar, Product_ImpExp.PRIVATE_COLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Private_Collection));
								changed = true;
								firstCol = false;
							}
							if (this.FOBPoint != _fOBPoint)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[FOBPoint]=@FOBPoint";
								SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, Product_ImpExp.FOBPOINT_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOBPoint));
								changed = true;
								firstCol = false;
							}
							// Integer, flag and double columns are bound with the shorter
							// AddWithValue overload, which takes no SQL type or size.
							if (this.Store != _store)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", Store);
								changed = true;
								firstCol = false;
							}
							if (this.FiberManf != _fiberManf)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[FiberManf]=@FiberManf";
								SqlHelper.AddWithValue(cmd, "@FiberManf", SqlDbType.VarChar, Product_ImpExp.FIBERMANF_SIZE, AbstractBaseModel.EvalSqlString(false, true, FiberManf));
								changed = true;
								firstCol = false;
							}
							if (this.SampleType != _sampleType)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SampleType]=@SampleType";
								SqlHelper.AddWithValue(cmd, "@SampleType", SqlDbType.VarChar, Product_ImpExp.SAMPLETYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SampleType));
								changed = true;
								firstCol = false;
							}
							if (this.Quality != _quality)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Quality]=@Quality";
								SqlHelper.AddWithValue(cmd, "@Quality", SqlDbType.VarChar, Product_ImpExp.QUALITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Quality));
								changed = true;
								firstCol = false;
							}
							if (this.Warranty != _warranty)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Warranty]=@Warranty";
								SqlHelper.AddWithValue(cmd, "@Warranty", SqlDbType.VarChar, Product_ImpExp.WARRANTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Warranty));
								changed = true;
								firstCol = false;
							}
							if (this.ToxicityNum != _toxicityNum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ToxicityNum]=@ToxicityNum";
								SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.VarChar, Product_ImpExp.TOXICITYNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ToxicityNum));
								changed = true;
								firstCol = false;
							}
							if (this.FHANum != _fHANum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[FHANum]=@FHANum";
								SqlHelper.AddWithValue(cmd, "@FHANum", SqlDbType.VarChar, Product_ImpExp.FHANUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, FHANum));
								changed = true;
								firstCol = false;
							}
							if (this.User_Field != _user_Field)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[User_Field]=@User_Field";
								SqlHelper.AddWithValue(cmd, "@User_Field", SqlDbType.VarChar, Product_ImpExp.USER_FIELD_SIZE, AbstractBaseModel.EvalSqlString(false, true, User_Field));
								changed = true;
								firstCol = false;
							}
							// Doubles are compared exactly, so any difference at all, even one
							// left by rounding in some earlier arithmetic, puts the column into
							// the SET list.
							if (this.ShippingWeight != _shippingWeight)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ShippingWeight]=@ShippingWeight";
								SqlHelper.AddWithValue(cmd, "@ShippingWeight", ShippingWeight);
								changed = true;
								firstCol = false;
							}
							if (this.ShippingUOM != _shippingUOM)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ShippingUOM]=@ShippingUOM";
								SqlHelper.AddWithValue(cmd, "@ShippingUOM", SqlDbType.VarChar, Product_ImpExp.SHIPPINGUOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShippingUOM));
								changed = true;
								firstCol = false;
							}
							// A change to a date column is detected with the != operator of the
							// library's Date type. The Date object itself is passed to
							// AddWithValue.
							if (this.ProductInActiveDate != _productInActiveDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ProductInActiveDate]=@ProductInActiveDate";
								SqlHelper.AddWithValue(cmd, "@ProductInActiveDate", ProductInActiveDate);
								changed = true;
								firstCol = false;
							}
							if (this.RollLength != _rollLength)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[RollLength]=@RollLength";
								SqlHelper.AddWithValue(cmd, "@RollLength", RollLength);
								changed = true;
								firstCol = false;
							}
							if (this.RollWidth != _rollWidth)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[RollWidth]=@RollWidth";
								SqlHelper.AddWithValue(cmd, "@RollWidth", RollWidth);
								changed = true;
								firstCol = false;
							}
							if (this.Backing != _backing)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Backing]=@Backing";
								SqlHelper.AddWithValue(cmd, "@Backing", SqlDbType.VarChar, Product_ImpExp.BACKING_SIZE, AbstractBaseModel.EvalSqlString(false, true, Backing));
								changed = true;
								firstCol = false;
							}
							if (this.PileHeight != _pileHeight)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PileHeight]=@PileHeight";
								SqlHelper.AddWithValue(cmd, "@PileHeight", PileHeight);
								changed = true;
								firstCol = false;
							}
							if (this.Weight != _weight)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Weight]=@Weight";
								SqlHelper.AddWithValue(cmd, "@Weight", Weight);
								changed = true;
								firstCol = false;
							}
							if (this.StyleType != _styleType)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[StyleType]=@StyleType";
								SqlHelper.AddWithValue(cmd, "@StyleType", SqlDbType.VarChar, Product_ImpExp.STYLETYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, StyleType));
								changed = true;
								firstCol = false;
							}
							if (this.FiberType != _fiberType)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[FiberType]=@FiberType";
								SqlHelper.AddWithValue(cmd, "@FiberType", SqlDbType.VarChar, Product_ImpExp.FIBERTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, FiberType));
								changed = true;
								firstCol = false;
							}
							if (this.AdhesiveType != _adhesiveType)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[AdhesiveType]=@AdhesiveType";
								SqlHelper.AddWithValue(cmd, "@AdhesiveType", SqlDbType.VarChar, Product_ImpExp.ADHESIVETYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, AdhesiveType));
								changed = true;
								firstCol = false;
							}
							if (this.SeamSealer != _seamSealer)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SeamSealer]=@SeamSealer";
								SqlHelper.AddWithValue(cmd, "@SeamSealer", SqlDbType.VarChar, Product_ImpExp.SEAMSEALER_SIZE, AbstractBaseModel.EvalSqlString(false, true, SeamSealer));
								changed = true;
								firstCol = false;
							}
							if (this.ItemLength_RollMin != _itemLength_RollMin)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ItemLength_RollMin]=@ItemLength_RollMin";
								SqlHelper.AddWithValue(cmd, "@ItemLength_RollMin", SqlDbType.VarChar, Product_ImpExp.ITEMLENGTH_ROLLMIN_SIZE, AbstractBaseModel.EvalSqlString(false, true, ItemLength_RollMin));
								changed = true;
								firstCol = false;
							}
							if (this.ItemWidth != _itemWidth)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ItemWidth]=@ItemWidth";
								SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, Product_ImpExp.ITEMWIDTH_SIZE, AbstractBaseModel.EvalSqlString(false, true, ItemWidth));
								changed = true;
								firstCol = false;
							}
							if (this.BuyConversion != _buyConversion)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[BuyConversion]=@BuyConversion";
								SqlHelper.AddWithValue(cmd, "@BuyConversion", BuyConversion);
								changed = true;
								firstCol = false;
							}
							if (this.SellConversion != _sellConversion)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SellConversion]=@SellConversion";
								SqlHelper.AddWithValue(cmd, "@SellConversion", SellConversion);
								changed = true;
								firstCol = false;
							}
							if (this.PriceCode != _priceCode)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PriceCode]=@PriceCode";
								SqlHelper.AddWithValue(cmd, "@PriceCode", SqlDbType.VarChar, Product_ImpExp.PRICECODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceCode));
								changed = true;
								firstCol = false;
							}
							if (this.Species != _species)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Species]=@Species";
								SqlHelper.AddWithValue(cmd, "@Species", SqlDbType.VarChar, Product_ImpExp.SPECIES_SIZE, AbstractBaseModel.EvalSqlString(false, true, Species));
								changed = true;
								firstCol = false;
							}
							if (this.CountryofOrigin != _countryofOrigin)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[CountryofOrigin]=@CountryofOrigin";
								SqlHelper.AddWithValue(cmd, "@CountryofOrigin", SqlDbType.VarChar, Product_ImpExp.COUNTRYOFORIGIN_SIZE, AbstractBaseModel.EvalSqlString(false, true, CountryofOrigin));
								changed = true;
								firstCol = false;
							}
							if (this.Construction != _construction)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Construction]=@Construction";
								SqlHelper.AddWithValue(cmd, "@Construction", SqlDbType.VarChar, Product_ImpExp.CONSTRUCTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Construction));
								changed = true;
								firstCol = false;
							}
							if (this.Roll_ItemCost != _roll_ItemCost)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Roll_ItemCost]=@Roll_ItemCost";
								SqlHelper.AddWithValue(cmd, "@Roll_ItemCost", Roll_ItemCost);
								changed = true;
								firstCol = false;
							}
							if (this.Roll_ItemStartDate != _roll_ItemStartDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Roll_ItemStartDate]=@Roll_ItemStartDate";
								SqlHelper.AddWithValue(cmd, "@Roll_ItemStartDate", Roll_ItemStartDate);
								changed = true;
								firstCol = false;
							}
							if (this.Roll_ItemEndDate != _roll_ItemEndDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Roll_ItemEndDate]=@Roll_ItemEndDate";
								SqlHelper.AddWithValue(cmd, "@Roll_ItemEndDate", Roll_ItemEndDate);
								changed = true;
								firstCol = false;
							}
							if (this.CutCost != _cutCost)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[CutCost]=@CutCost";
								SqlHelper.AddWithValue(cmd, "@CutCost", CutCost);
								changed = true;
								firstCol = false;
							}
							if (this.CutStartDate != _cutStartDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[CutStartDate]=@CutStartDate";
								SqlHelper.AddWithValue(cmd, "@CutStartDate", CutStartDate);
								changed = true;
								firstCol = false;
							}
							if (this.CutEndDate != _cutEndDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[CutEndDate]=@CutEndDate";
								SqlHelper.AddWithValue(cmd, "@CutEndDate", CutEndDate);
								changed = true;
								firstCol = false;
							}
							if (this.PadCost != _padCost)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PadCost]=@PadCost";
								SqlHelper.AddWithValue(cmd, "@PadCost", PadCost);
								changed = true;
								firstCol = false;
							}
							if (this.ContractInstallation != _contractInstallation)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ContractInstallation]=@ContractInstallation";
								SqlHelper.AddWithValue(cmd, "@ContractInstallation", ContractInstallation);
								changed = true;
								firstCol = false;
							}
							if (this.RetailInstallation != _retailInstallation)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[RetailInstallation]=@RetailInstallation";
								SqlHelper.AddWithValue(cmd, "@RetailInstallation", RetailInstallation);
								changed = true;
								firstCol = false;
							}
							if (this.FreightFactor != _freightFactor)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[FreightFactor]=@FreightFactor";
								SqlHelper.AddWithValue(cmd, "@FreightFactor", FreightFactor);
								changed = true;
								firstCol = false;
							}
							if (this.SpecialRoll_ItemCost != _specialRoll_ItemCost)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SpecialRoll_ItemCost]=@SpecialRoll_ItemCost";
								SqlHelper.AddWithValue(cmd, "@SpecialRoll_ItemCost", SpecialRoll_ItemCost);
								changed = true;
								firstCol = false;
							}
							if (this.SpecialCutCost != _specialCutCost)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SpecialCutCost]=@SpecialCutCost";
								SqlHelper.AddWithValue(cmd, "@SpecialCutCost", SpecialCutCost);
								changed = true;
								firstCol = false;
							}
							if (this.PurchaseRebate != _purchaseRebate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PurchaseRebate]=@PurchaseRebate";
								SqlHelper.AddWithValue(cmd, "@PurchaseRebate", PurchaseRebate);
								changed = true;
								firstCol = false;
							}
							if (this.AdvertisingRebate != _advertisingRebate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[AdvertisingRebate]=@AdvertisingRebate";
								SqlHelper.AddWithValue(cmd, "@AdvertisingRebate", AdvertisingRebate);
								changed = true;
								firstCol = false;
							}
							if (this.Load != _load)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Load]=@Load";
								SqlHelper.AddWithValue(cmd, "@Load", Load);
								changed = true;
								firstCol = false;
							}
							if (this.LoadPercent != _loadPercent)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[LoadPercent]=@LoadPercent";
								SqlHelper.AddWithValue(cmd, "@LoadPercent", LoadPercent);
								changed = true;
								firstCol = false;
							}
							if (this.SRP != _sRP)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SRP]=@SRP";
								SqlHelper.AddWithValue(cmd, "@SRP", SRP);
								changed = true;
								firstCol = false;
							}
							if (this.Price1 != _price1)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price1]=@Price1";
								SqlHelper.AddWithValue(cmd, "@Price1", Price1);
								changed = true;
								firstCol = false;
							}
							if (this.Price2 != _price2)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price2]=@Price2";
								SqlHelper.AddWithValue(cmd, "@Price2", Price2);
								changed = true;
								firstCol = false;
							}
							if (this.Price3 != _price3)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price3]=@Price3";
								SqlHelper.AddWithValue(cmd, "@Price3", Price3);
								changed = true;
								firstCol = false;
							}
							if (this.Price4 != _price4)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price4]=@Price4";
								SqlHelper.AddWithValue(cmd, "@Price4", Price4);
								changed = true;
								firstCol = false;
							}
							if (this.Price5 != _price5)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price5]=@Price5";
								SqlHelper.AddWithValue(cmd, "@Price5", Price5);
								changed = true;
								firstCol = false;
							}
							if (this.Price6 != _price6)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price6]=@Price6";
								SqlHelper.AddWithValue(cmd, "@Price6", Price6);
								changed = true;
								firstCol = false;
							}
							if (this.Price7 != _price7)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price7]=@Price7";
								SqlHelper.AddWithValue(cmd, "@Price7", Price7);
								changed = true;
								firstCol = false;
							}
							if (this.Price8 != _price8)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price8]=@Price8";
								SqlHelper.AddWithValue(cmd, "@Price8", Price8);
								changed = true;
								firstCol = false;
							}
							if (this.Price9 != _price9)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price9]=@Price9";
								SqlHelper.AddWithValue(cmd, "@Price9", Price9);
								changed = true;
								firstCol = false;
							}
							if (this.Price10 != _price10)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price10]=@Price10";
								SqlHelper.AddWithValue(cmd, "@Price10", Price10);
								changed = true;
								firstCol = false;
							}
							if (this.Price11 != _price11)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price11]=@Price11";
								SqlHelper.AddWithValue(cmd, "@Price11", Price11);
								changed = true;
								firstCol = false;
							}
							if (this.Price12 != _price12)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Price12]=@Price12";
								SqlHelper.AddWithValue(cmd, "@Price12", Price12);
								changed = true;
								firstCol = false;
							}
							if (this.Color != _color)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Color]=@Color";
								SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, Product_ImpExp.COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Color));
								changed = true;
								firstCol = false;
							}
							if (this.PrivateColor != _privateColor)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PrivateColor]=@PrivateColor";
								SqlHelper.AddWithValue(cmd, "@PrivateColor", SqlDbType.VarChar, Product_ImpExp.PRIVATECOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivateColor));
								changed = true;
								firstCol = false;
							}
							if (this.ColorNum != _colorNum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ColorNum]=@ColorNum";
								SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.VarChar, Product_ImpExp.COLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ColorNum));
								changed = true;
								firstCol = false;
							}
							if (this.PrivColorNum != _privColorNum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PrivColorNum]=@PrivColorNum";
								SqlHelper.AddWithValue(cmd, "@PrivColorNum", SqlDbType.VarChar, Product_ImpExp.PRIVCOLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivColorNum));
								changed = true;
								firstCol = false;
							}
							if (this.ColorCategory != _colorCategory)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ColorCategory]=@ColorCategory";
								SqlHelper.AddWithValue(cmd, "@ColorCategory", SqlDbType.VarChar, Product_ImpExp.COLORCATEGORY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ColorCategory));
								changed = true;
								firstCol = false;
							}
							if (this.InActiveColorDate != _inActiveColorDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[InActiveColorDate]=@InActiveColorDate";
								SqlHelper.AddWithValue(cmd, "@InActiveColorDate", InActiveColorDate);
								changed = true;
								firstCol = false;
							}
							if (this.ReOrderLevel != _reOrderLevel)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ReOrderLevel]=@ReOrderLevel";
								SqlHelper.AddWithValue(cmd, "@ReOrderLevel", ReOrderLevel);
								changed = true;
								firstCol = false;
							}
							if (this.ReOrderQty != _reOrderQty)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ReOrderQty]=@ReOrderQty";
								SqlHelper.AddWithValue(cmd, "@ReOrderQty", ReOrderQty);
								changed = true;
								firstCol = false;
							}
							if (this.MeasureProduct != _measureProduct)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[MeasureProduct]=@MeasureProduct";
								SqlHelper.AddWithValue(cmd, "@MeasureProduct", MeasureProduct);
								changed = true;
								firstCol = false;
							}
							if (this.EstimatingUnit != _estimatingUnit)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[EstimatingUnit]=@EstimatingUnit";
								SqlHelper.AddWithValue(cmd, "@EstimatingUnit", SqlDbType.VarChar, Product_ImpExp.ESTIMATINGUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, EstimatingUnit));
								changed = true;
								firstCol = false;
							}
							if (this.PatternLength != _patternLength)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PatternLength]=@PatternLength";
								SqlHelper.AddWithValue(cmd, "@PatternLength", PatternLength);
								changed = true;
								firstCol = false;
							}
							if (this.PatternWidth != _patternWidth)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PatternWidth]=@PatternWidth";
								SqlHelper.AddWithValue(cmd, "@PatternWidth", PatternWidth);
								changed = true;
								firstCol = false;
							}
							if (this.PatternDrop != _patternDrop)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PatternDrop]=@PatternDrop";
								SqlHelper.AddWithValue(cmd, "@PatternDrop", PatternDrop);
								changed = true;
								firstCol = false;
							}
							if (this.CutGap != _cutGap)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[CutGap]=@CutGap";
								SqlHelper.AddWithValue(cmd, "@CutGap", CutGap);
								changed = true;
								firstCol = false;
							}
							if (this.CutSquare != _cutSquare)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[CutSquare]=@CutSquare";
								SqlHelper.AddWithValue(cmd, "@CutSquare", CutSquare);
								changed = true;
								firstCol = false;
							}
							if (this.CutGapType != _cutGapType)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[CutGapType]=@CutGapType";
								SqlHelper.AddWithValue(cmd, "@CutGapType", SqlDbType.VarChar, Product_ImpExp.CUTGAPTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, CutGapType));
								changed = true;
								firstCol = false;
							}
							if (this.Tseams != _tseams)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Tseams]=@Tseams";
								SqlHelper.AddWithValue(cmd, "@Tseams", Tseams);
								changed = true;
								firstCol = false;
							}
							if (this.SeamWidth != _seamWidth)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SeamWidth]=@SeamWidth";
								SqlHelper.AddWithValue(cmd, "@SeamWidth", SeamWidth);
								changed = true;
								firstCol = false;
							}
							if (this.WasteFactor != _wasteFactor)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[WasteFactor]=@WasteFactor";
								SqlHelper.AddWithValue(cmd, "@WasteFactor", WasteFactor);
								changed = true;
								firstCol = false;
							}
							if (this.ActualWidth != _actualWidth)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ActualWidth]=@ActualWidth";
								SqlHelper.AddWithValue(cmd, "@ActualWidth", ActualWidth);
								changed = true;
								firstCol = false;
							}
							if (this.ActualLength != _actualLength)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ActualLength]=@ActualLength";
								SqlHelper.AddWithValue(cmd, "@ActualLength", ActualLength);
								changed = true;
								firstCol = false;
							}
							if (this.NHMSProduct != _nHMSProduct)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[NHMSProduct]=@NHMSProduct";
								SqlHelper.AddWithValue(cmd, "@NHMSProduct", NHMSProduct);
								changed = true;
								firstCol = false;
							}
							if (this.QtyPerCarton != _qtyPerCarton)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[QtyPerCarton]=@QtyPerCarton";
								SqlHelper.AddWithValue(cmd, "@QtyPerCarton", QtyPerCarton);
								changed = true;
								firstCol = false;
							}
							if (this.UnitCostPerCarton != _unitCostPerCarton)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[UnitCostPerCarton]=@UnitCostPerCarton";
								SqlHelper.AddWithValue(cmd, "@UnitCostPerCarton", UnitCostPerCarton);
								changed = true;
								firstCol = false;
							}
							if (this.CartonStartDate != _cartonStartDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[CartonStartDate]=@CartonStartDate";
								SqlHelper.AddWithValue(cmd, "@CartonStartDate", CartonStartDate);
								changed = true;
								firstCol = false;
							}
							if (this.CartonEndDate != _cartonEndDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[CartonEndDate]=@CartonEndDate";
								SqlHelper.AddWithValue(cmd, "@CartonEndDate", CartonEndDate);
								changed = true;
								firstCol = false;
							}
							if (this.QtyPerPallet != _qtyPerPallet)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[QtyPerPallet]=@QtyPerPallet";
								SqlHelper.AddWithValue(cmd, "@QtyPerPallet", QtyPerPallet);
								changed = true;
								firstCol = false;
							}
							if (this.UnitCostPerPallet != _unitCostPerPallet)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[UnitCostPerPallet]=@UnitCostPerPallet";
								SqlHelper.AddWithValue(cmd, "@UnitCostPerPallet", UnitCostPerPallet);
								changed = true;
								firstCol = false;
							}
							if (this.PalletStartDate != _palletStartDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PalletStartDate]=@PalletStartDate";
								SqlHelper.AddWithValue(cmd, "@PalletStartDate", PalletStartDate);
								changed = true;
								firstCol = false;
							}
							if (this.PalletEndDate != _palletEndDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[PalletEndDate]=@PalletEndDate";
								SqlHelper.AddWithValue(cmd, "@PalletEndDate", PalletEndDate);
								changed = true;
								firstCol = false;
							}
							if (this.QtyPerTruck != _qtyPerTruck)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[QtyPerTruck]=@QtyPerTruck";
								SqlHelper.AddWithValue(cmd, "@QtyPerTruck", QtyPerTruck);
								changed = true;
								firstCol = false;
							}
							if (this.UnitCostPerTruck != _unitCostPerTruck)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[UnitCostPerTruck]=@UnitCostPerTruck";
								SqlHelper.AddWithValue(cmd, "@UnitCostPerTruck", UnitCostPerTruck);
								changed = true;
								firstCol = false;
							}
							if (this.TruckStartDate != _truckStartDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[TruckStartDate]=@TruckStartDate";
								SqlHelper.AddWithValue(cmd, "@TruckStartDate", TruckStartDate);
								changed = true;
								firstCol = false;
							}
							if (this.TruckEndDate != _truckEndDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[TruckEndDate]=@TruckEndDate";
								SqlHelper.AddWithValue(cmd, "@TruckEndDate", TruckEndDate);
								changed = true;
								firstCol = false;
							}
							if (this.QtyPerContainer != _qtyPerContainer)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[QtyPerContainer]=@QtyPerContainer";
								SqlHelper.AddWithValue(cmd, "@QtyPerContainer", QtyPerContainer);
								changed = true;
								firstCol = false;
							}
							if (this.UnitCostPerContainer != _unitCostPerContainer)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[UnitCostPerContainer]=@UnitCostPerContainer";
								SqlHelper.AddWithValue(cmd, "@UnitCostPerContainer", UnitCostPerContainer);
								changed = true;
								firstCol = false;
							}
							if (this.ContainerStartDate != _containerStartDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ContainerStartDate]=@ContainerStartDate";
								SqlHelper.AddWithValue(cmd, "@ContainerStartDate", ContainerStartDate);
								changed = true;
								firstCol = false;
							}
							if (this.ContainerEndDate != _containerEndDate)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ContainerEndDate]=@ContainerEndDate";
								SqlHelper.AddWithValue(cmd, "@ContainerEndDate", ContainerEndDate);
								changed = true;
								firstCol = false;
							}
							// Notes is the only column bound with EvalSqlString(true, true, ...)
							// and the NOTES_SIZE length.
							if (this.Notes != _notes)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[Notes]=@Notes";
								SqlHelper.AddWithValue(cmd, "@Notes", SqlDbType.VarChar, Product_ImpExp.NOTES_SIZE, AbstractBaseModel.EvalSqlString(true, true, Notes));
								changed = true;
								firstCol = false;
							}
							if (this.UserName != _userName)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[UserName]=@UserName";
								SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, Product_ImpExp.USERNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, UserName));
								changed = true;
								firstCol = false;
							}
							if (this.ImportExport != _importExport)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ImportExport]=@ImportExport";
								SqlHelper.AddWithValue(cmd, "@ImportExport", ImportExport);
								changed = true;
								firstCol = false;
							}
							// After DateCreated the UPDATE skips InsertedBy, InsertedDateTime,
							// LastChangedBy and LastChangedDateTime, which follow it in
							// BASE_QUERY, and carries on with ItemThickness.
							if (this.DateCreated != _dateCreated)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[DateCreated]=@DateCreated";
								SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
								changed = true;
								firstCol = false;
							}
							// This compares two float? values. Null against null is equal, and
							// null against any number is a change. The nullable value is passed to
							// AddWithValue unchanged.
							if (this.ItemThickness != _itemThickness)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[ItemThickness]=@ItemThickness";
								SqlHelper.AddWithValue(cmd, "@ItemThickness", ItemThickness);
								changed = true;
								firstCol = false;
							}
							if (this.RecoveryFee != _recoveryFee)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[RecoveryFee]=@RecoveryFee";
								SqlHelper.AddWithValue(cmd, "@RecoveryFee", RecoveryFee);
								changed = true;
								firstCol = false;
							}
							if (this.BuyConversionColor != _buyConversionColor)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[BuyConversionColor]=@BuyConversionColor";
								SqlHelper.AddWithValue(cmd, "@BuyConversionColor", BuyConversionColor);
								changed = true;
								firstCol = false;
							}
							if (this.SellConversionColor != _sellConversionColor)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SellConversionColor]=@SellConversionColor";
								SqlHelper.AddWithValue(cmd, "@SellConversionColor", SellConversionColor);
								changed = true;
								firstCol = false;
							}
							// The key and the concurrency check are appended even when no column
							// changed; in that case the command is simply never executed. The
							// spaces around the fragment keep the pieces apart, giving "... WHERE
							// [Seqnum]=@Seqnum AND [LastChangedDateTime]=@LastChangedDateTime".
							cmd.CommandText += " WHERE [Seqnum]=@Seqnum ";
							SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
							// Optimistic concurrency guard based on the timestamp Init loaded.
							// SQL's = never matches NULL, so a null value needs IS NULL instead of
							// a parameter. If another session has changed the row's
							// LastChangedDateTime since this object was loaded, the statement
							// matches no row, and the response from SqlHelper carries that
							// outcome.
							if (!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When nothing changed there is no round trip and no Refresh, and the
							// list gets no "Save" result from SQL. PostSave still runs.
							if (changed)
							{
								// Hands the command and the value 1 to the helper. The SqlResponse
								// it returns is added to the list under "Save".
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponseList.AddResult("Save", sqlResponse);
								// A failed update leaves both the properties and the snapshot as
								// they were, so the same columns are sent again on the next Save.
								if (!sqlResponse.IsError)
								{
									// Reloads the row, which resets every snapshot to what the
									// table now holds, including the audit columns and whatever
									// LastChangedDateTime the row now has. A second Save straight
									// afterwards finds no changed columns.
									Refresh();
								}
							}

							// Called after the update attempt whatever its outcome, including when
							// nothing was written.
							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						// No key yet, so the row is inserted. PreSave and validation run in the
						// same order as for an update, with the Insert operation passed to the
						// validator.
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(operationResponseList, skipValidation);

						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!operationResponseList.IsError)
						{

							// Names every column except Seqnum and the four audit columns, in
							// BASE_QUERY order, with one parameter per column. The identity key is
							// generated by the table, and this statement does not supply the audit
							// values.
							cmd.CommandText = "INSERT INTO [dbo].[Product_ImpExp] ([Tag],[GroupingSeqNum],[ProductSeqNum],[ColorSeqNum],[ProductCode],[Manufacturer],[Supplier],[PrivLabelCo],[Supplier_Style],[Private_Style],[Style_ItemNum],[PrivStyleNum],[Units],[SerialNo],[PrivSerialNo],[Collection],[Private_Collection],[FOBPoint],[Store],[FiberManf],[SampleType],[Quality],[Warranty],[ToxicityNum],[FHANum],[User_Field],[ShippingWeight],[ShippingUOM],[ProductInActiveDate],[RollLength],[RollWidth],[Backing],[PileHeight],[Weight],[StyleType],[FiberType],[AdhesiveType],[SeamSealer],[ItemLength_RollMin],[ItemWidth],[BuyConversion],[SellConversion],[PriceCode],[Species],[CountryofOrigin],[Construction],[Roll_ItemCost],[Roll_ItemStartDate],[Roll_ItemEndDate],[CutCost],[CutStartDate],[CutEndDate],[PadCost],[ContractInstallation],[RetailInstallation],[FreightFactor],[SpecialRoll_ItemCost],[SpecialCutCost],[PurchaseRebate],[AdvertisingRebate],[Load],[LoadPercent],[SRP],[Price1],[Price2],[Price3],[Price4],[Price5],[Price6],[Price7],[Price8],[Price9],[Price10],[Price11],[Price12],[Color],[PrivateColor],[ColorNum],[PrivColorNum],[ColorCategory],[InActiveColorDate],[ReOrderLevel],[ReOrderQty],[MeasureProduct],[EstimatingUnit],[PatternLength],[PatternWidth],[PatternDrop],[CutGap],[CutSquare],[CutGapType],[Tseams],[SeamWidth],[WasteFactor],[ActualWidth],[ActualLength],[NHMSProduct],[QtyPerCarton],[UnitCostPerCarton],[CartonStartDate],[CartonEndDate],[QtyPerPallet],[UnitCostPerPallet],[PalletStartDate],[PalletEndDate],[QtyPerTruck],[UnitCostPerTruck],[TruckStartDate],[TruckEndDate],[QtyPerContainer],[UnitCostPerContainer],[ContainerStartDate],[ContainerEndDate],[Notes],[UserName],[ImportExport],[DateCreated],[ItemThickness],[RecoveryFee],[BuyConversionColor],[SellConversionColor]) VALUES (@Tag,@GroupingSeqNum,@ProductSeqNum,@ColorSeqNum,@ProductCode,@Manufacturer,@Supplier,@PrivLabelCo,@Supplier_Style,@Private_Style,@Style_ItemNum,@PrivStyleNum,@Units,@SerialNo,@PrivSerialNo,@Collection,@Private_Collection,@FOBPoint,@Store,@FiberManf,@SampleType,@Quality,@Warranty,@ToxicityNum,@FHANum,@User_Field,@ShippingWeight,@ShippingUOM,@ProductInActiveDate,@RollLength,@RollWidth,@Backing,@PileHeight,@Weight,@StyleType,@FiberType,@AdhesiveType,@SeamSealer,@ItemLength_RollMin,@ItemWidth,@BuyConversion,@SellConversion,@PriceCode,@Species,@CountryofOrigin,@Construction,@Roll_ItemCost,@Roll_ItemStartDate,@Roll_ItemEndDate,@CutCost,@CutStartDate,@CutEndDate,@PadCost,@ContractInstallation,@RetailInstallation,@FreightFactor,@SpecialRoll_ItemCost,@SpecialCutCost,@PurchaseRebate,@AdvertisingRebate,@Load,@LoadPercent,@SRP,@Price1,@Price2,@Price3,@Price4,@Price5,@Price6,@Price7,@Price8,@Price9,@Price10,@Price11,@Price12,@Color,@PrivateColor,@ColorNum,@PrivColorNum,@ColorCategory,@InActiveColorDate,@ReOrderLevel,@ReOrderQty,@MeasureProduct,@EstimatingUnit,@PatternLength,@PatternWidth,@PatternDrop,@CutGap,@CutSquare,@CutGapType,@Tseams,@SeamWidth,@WasteFactor,@ActualWidth,@ActualLength,@NHMSProduct,@QtyPerCarton,@UnitCostPerCarton,@CartonStartDate,@CartonEndDate,@QtyPerPallet,@UnitCostPerPallet,@PalletStartDate,@PalletEndDate,@QtyPerTruck,@UnitCostPerTruck,@TruckStartDate,@TruckEndDate,@QtyPerContainer,@UnitCostPerContainer,@ContainerStartDate,@ContainerEndDate,@Notes,@UserName,@ImportExport,@DateCreated,@ItemThickness,@RecoveryFee,@BuyConversionColor,@SellConversionColor)";
							// Unlike in the UPDATE branch, every parameter is added
							// unconditionally, because the INSERT text names all of them. Leaving
							// out one AddWithValue here would leave a placeholder in the statement
							// with no value bound to it.
							SqlHelper.AddWithValue(cmd, "@Tag", Tag);
							SqlHelper.AddWithValue(cmd, "@GroupingSeqNum", GroupingSeqNum);
							SqlHelper.AddWithValue(cmd, "@ProductSeqNum", ProductSeqNum);
							SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
							SqlHelper.AddWithValue(cmd, "@ProductCode", SqlDbType.VarChar, Product_ImpExp.PRODUCTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ProductCode));
							SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, Product_ImpExp.MANUFACTURER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Manufacturer));
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, Product_ImpExp.SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supplier));
							SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.VarChar, Product_ImpExp.PRIVLABELCO_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivLabelCo));
							SqlHelper.AddWithValue(cmd, "@Supplier_Style", SqlDbType.VarChar, Product_ImpExp.SUPPLIER_STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supplier_Style));
							SqlHelper.AddWithValue(cmd, "@Private_Style", SqlDbType.VarChar, Product_ImpExp.PRIVATE_STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Private_Style));
							SqlHelper.AddWithValue(cmd, "@Style_ItemNum", SqlDbType.VarChar, Product_ImpExp.STYLE_ITEMNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Style_ItemNum));
							SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, Product_ImpExp.PRIVSTYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivStyleNum));
							SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, Product_ImpExp.UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Units));
							SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, Product_ImpExp.SERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, SerialNo));
							SqlHelper.AddWithValue(cmd, "@PrivSerialNo", SqlDbType.VarChar, Product_ImpExp.PRIVSERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivSerialNo));
							SqlHelper.AddWithValue(cmd, "@Collection", SqlDbType.VarChar, Product_ImpExp.COLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Collection));
							SqlHelper.AddWithValue(cmd, "@Private_Collection", SqlDbType.VarChar, Product_ImpExp.PRIVATE_COLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Private_Collection));
							SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, Product_ImpExp.FOBPOINT_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOBPoint));
							SqlHelper.AddWithValue(cmd, "@Store", Store);
							SqlHelper.AddWithValue(cmd, "@FiberManf", SqlDbType.VarChar, Product_ImpExp.FIBERMANF_SIZE, AbstractBaseModel.EvalSqlString(false, true, FiberManf));
							SqlHelper.AddWithValue(cmd, "@SampleType", SqlDbType.VarChar, Product_ImpExp.SAMPLETYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, SampleType));
							SqlHelper.AddWithValue(cmd, "@Quality", SqlDbType.VarChar, Product_ImpExp.QUALITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Quality));
							SqlHelper.AddWithValue(cmd, "@Warranty", SqlDbType.VarChar, Product_ImpExp.WARRANTY_SIZE, AbstractBaseModel.EvalSqlString(false, true, Warranty));
							SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.VarChar, Product_ImpExp.TOXICITYNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ToxicityNum));
							SqlHelper.AddWithValue(cmd, "@FHANum", SqlDbType.VarChar, Product_ImpExp.FHANUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, FHANum));
							SqlHelper.AddWithValue(cmd, "@User_Field", SqlDbType.VarChar, Product_ImpExp.USER_FIELD_SIZE, AbstractBaseModel.EvalSqlString(false, true, User_Field));
							SqlHelper.AddWithValue(cmd, "@ShippingWeight", ShippingWeight);
							SqlHelper.AddWithValue(cmd, "@ShippingUOM", SqlDbType.VarChar, Product_ImpExp.SHIPPINGUOM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShippingUOM));
							SqlHelper.AddWithValue(cmd, "@ProductInActiveDate", ProductInActiveDate);
							SqlHelper.AddWithValue(cmd, "@RollLength", RollLength);
							SqlHelper.AddWithValue(cmd, "@RollWidth", RollWidth);
							SqlHelper.AddWithValue(cmd, "@Backing", SqlDbType.VarChar, Product_ImpExp.BACKING_SIZE, AbstractBaseModel.EvalSqlString(false, true, Backing));
							SqlHelper.AddWithValue(cmd, "@PileHeight", PileHeight);
							SqlHelper.AddWithValue(cmd, "@Weight", Weight);
							SqlHelper.AddWithValue(cmd, "@StyleType", SqlDbType.VarChar, Product_ImpExp.STYLETYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, StyleType));
							SqlHelper.AddWithValue(cmd, "@FiberType", SqlDbType.VarChar, Product_ImpExp.FIBERTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, FiberType));
							SqlHelper.AddWithValue(cmd, "@AdhesiveType", SqlDbType.VarChar, Product_ImpExp.ADHESIVETYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, AdhesiveType));
							SqlHelper.AddWithValue(cmd, "@SeamSealer", SqlDbType.VarChar, Product_ImpExp.SEAMSEALER_SIZE, AbstractBaseModel.EvalSqlString(false, true, SeamSealer));
							SqlHelper.AddWithValue(cmd, "@ItemLength_RollMin", SqlDbType.VarChar, Product_ImpExp.ITEMLENGTH_ROLLMIN_SIZE, AbstractBaseModel.EvalSqlString(false, true, ItemLength_RollMin));
							SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, Product_ImpExp.ITEMWIDTH_SIZE, AbstractBaseModel.EvalSqlString(false, true, ItemWidth));
							SqlHelper.AddWithValue(cmd, "@BuyConversion", BuyConversion);
							SqlHelper.AddWithValue(cmd, "@SellConversion", SellConversion);
							SqlHelper.AddWithValue(cmd, "@PriceCode", SqlDbType.VarChar, Product_ImpExp.PRICECODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceCode));
							SqlHelper.AddWithValue(cmd, "@Species", SqlDbType.VarChar, Product_ImpExp.SPECIES_SIZE, AbstractBaseModel.EvalSqlString(false, true, Species));
							SqlHelper.AddWithValue(cmd, "@CountryofOrigin", SqlDbType.VarChar, Product_ImpExp.COUNTRYOFORIGIN_SIZE, AbstractBaseModel.EvalSqlString(false, true, CountryofOrigin));
							SqlHelper.AddWithValue(cmd, "@Construction", SqlDbType.VarChar, Product_ImpExp.CONSTRUCTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Construction));
							SqlHelper.AddWithValue(cmd, "@Roll_ItemCost", Roll_ItemCost);
							SqlHelper.AddWithValue(cmd, "@Roll_ItemStartDate", Roll_ItemStartDate);
							SqlHelper.AddWithValue(cmd, "@Roll_ItemEndDate", Roll_ItemEndDate);
							SqlHelper.AddWithValue(cmd, "@CutCost", CutCost);
							SqlHelper.AddWithValue(cmd, "@CutStartDate", CutStartDate);
							SqlHelper.AddWithValue(cmd, "@CutEndDate", CutEndDate);
							SqlHelper.AddWithValue(cmd, "@PadCost", PadCost);
							SqlHelper.AddWithValue(cmd, "@ContractInstallation", ContractInstallation);
							SqlHelper.AddWithValue(cmd, "@RetailInstallation", RetailInstallation);
							SqlHelper.AddWithValue(cmd, "@FreightFactor", FreightFactor);
							SqlHelper.AddWithValue(cmd, "@SpecialRoll_ItemCost", SpecialRoll_ItemCost);
							SqlHelper.AddWithValue(cmd, "@SpecialCutCost", SpecialCutCost);
							SqlHelper.AddWithValue(cmd, "@PurchaseRebate", PurchaseRebate);
							SqlHelper.AddWithValue(cmd, "@AdvertisingRebate", AdvertisingRebate);
							SqlHelper.AddWithValue(cmd, "@Load", Load);
							SqlHelper.AddWithValue(cmd, "@LoadPercent", LoadPercent);
							SqlHelper.AddWithValue(cmd, "@SRP", SRP);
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
							SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, Product_ImpExp.COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Color));
							SqlHelper.AddWithValue(cmd, "@PrivateColor", SqlDbType.VarChar, Product_ImpExp.PRIVATECOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivateColor));
							SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.VarChar, Product_ImpExp.COLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ColorNum));
							SqlHelper.AddWithValue(cmd, "@PrivColorNum", SqlDbType.VarChar, Product_ImpExp.PRIVCOLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivColorNum));
							SqlHelper.AddWithValue(cmd, "@ColorCategory", SqlDbType.VarChar, Product_ImpExp.COLORCATEGORY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ColorCategory));
							SqlHelper.AddWithValue(cmd, "@InActiveColorDate", InActiveColorDate);
							SqlHelper.AddWithValue(cmd, "@ReOrderLevel", ReOrderLevel);
							SqlHelper.AddWithValue(cmd, "@ReOrderQty", ReOrderQty);
							SqlHelper.AddWithValue(cmd, "@MeasureProduct", MeasureProduct);
							SqlHelper.AddWithValue(cmd, "@EstimatingUnit", SqlDbType.VarChar, Product_ImpExp.ESTIMATINGUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, EstimatingUnit));
							SqlHelper.AddWithValue(cmd, "@PatternLength", PatternLength);
							SqlHelper.AddWithValue(cmd, "@PatternWidth", PatternWidth);
							SqlHelper.AddWithValue(cmd, "@PatternDrop", PatternDrop);
							SqlHelper.AddWithValue(cmd, "@CutGap", CutGap);
							SqlHelper.AddWithValue(cmd, "@CutSquare", CutSquare);
							SqlHelper.AddWithValue(cmd, "@CutGapType", SqlDbType.VarChar, Product_ImpExp.CUTGAPTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, CutGapType));
							SqlHelper.AddWithValue(cmd, "@Tseams", Tseams);
							SqlHelper.AddWithValue(cmd, "@SeamWidth", SeamWidth);
							SqlHelper.AddWithValue(cmd, "@WasteFactor", WasteFactor);
							SqlHelper.AddWithValue(cmd, "@ActualWidth", ActualWidth);
							SqlHelper.AddWithValue(cmd, "@ActualLength", ActualLength);
							SqlHelper.AddWithValue(cmd, "@NHMSProduct", NHMSProduct);
							SqlHelper.AddWithValue(cmd, "@QtyPerCarton", QtyPerCarton);
							SqlHelper.AddWithValue(cmd, "@UnitCostPerCarton", UnitCostPerCarton);
							SqlHelper.AddWithValue(cmd, "@CartonStartDate", CartonStartDate);
							SqlHelper.AddWithValue(cmd, "@CartonEndDate", CartonEndDate);
							SqlHelper.AddWithValue(cmd, "@QtyPerPallet", QtyPerPallet);
							SqlHelper.AddWithValue(cmd, "@UnitCostPerPallet", UnitCostPerPallet);
							SqlHelper.AddWithValue(cmd, "@PalletStartDate", PalletStartDate);
							SqlHelper.AddWithValue(cmd, "@PalletEndDate", PalletEndDate);
							SqlHelper.AddWithValue(cmd, "@QtyPerTruck", QtyPerTruck);
							SqlHelper.AddWithValue(cmd, "@UnitCostPerTruck", UnitCostPerTruck);
							SqlHelper.AddWithValue(cmd, "@TruckStartDate", TruckStartDate);
							SqlHelper.AddWithValue(cmd, "@TruckEndDate", TruckEndDate);
							SqlHelper.AddWithValue(cmd, "@QtyPerContainer", QtyPerContainer);
							SqlHelper.AddWithValue(cmd, "@UnitCostPerContainer", UnitCostPerContainer);
							SqlHelper.AddWithValue(cmd, "@ContainerStartDate", ContainerStartDate);
							SqlHelper.AddWithValue(cmd, "@ContainerEndDate", ContainerEndDate);
							// Notes is bound with EvalSqlString(true, true, ...) and NOTES_SIZE,
							// the same as in the UPDATE branch.
							SqlHelper.AddWithValue(cmd, "@Notes", SqlDbType.VarChar, Product_ImpExp.NOTES_SIZE, AbstractBaseModel.EvalSqlString(true, true, Notes));
							SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, Product_ImpExp.USERNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, UserName));
							SqlHelper.AddWithValue(cmd, "@ImportExport", ImportExport);
							SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
							SqlHelper.AddWithValue(cmd, "@ItemThickness", ItemThickness);
							SqlHelper.AddWithValue(cmd, "@RecoveryFee", RecoveryFee);
							SqlHelper.AddWithValue(cmd, "@BuyConversionColor", BuyConversionColor);
							SqlHelper.AddWithValue(cmd, "@SellConversionColor", SellConversionColor);
							// The helper runs the insert and returns a response whose Identity
							// holds the new key when the insert succeeds.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", sqlResponse);
							// The key is taken and the row reloaded only on success. After a
							// failure Seqnum stays 0, so a retry inserts again.
							if (!sqlResponse.IsError)
							{
								// Taking the key makes ExistsInDatabase true, so the next Save on
								// this object updates the row instead of inserting another. The
								// snapshot field _seqnum is not set here; Refresh sets it through
								// Init.
								Seqnum = sqlResponse.Identity;
								// Refresh queries by the key just assigned and loads every column,
								// including the audit values the INSERT did not send. If it fails
								// or finds no row, the object keeps its new key while its snapshot
								// still holds the values from before the insert.
								Refresh();
							}

							// Runs after the insert attempt whether or not it succeeded.
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// An exception from PreSave, validation, building the command or running the SQL
				// is logged and recorded here instead of being rethrown. Callers have to inspect
				// the returned list to learn of a failure.
				LOG.Error(e);
				// Builds the list when the exception came before a branch created it, choosing
				// Update or Insert from ExistsInDatabase as it stands at this moment.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", e);
			}
			// The result is never null: each branch creates the list first, and the catch block
			// creates it if an exception came earlier.
			return operationResponseList;
		}
		/// <summary>
		/// Rereads this object's row by Seqnum and runs Init on it, overwriting both the properties
		/// and the snapshot. It returns true only when a row was found and loaded; with no matching
		/// row the object is left as it was. Any exception is logged and reported as false. That
		/// includes one thrown by Init partway through a row, in which case the columns before the
		/// failing one already hold the new values.
		/// </summary>
		public override bool Refresh()
		{
			bool found = false;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so appending the WHERE clause gives valid SQL
					// without another separator.
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";

					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

					using (var rs = cmd.ExecuteReader())
					{
						// Read is called once, so only the first row returned is loaded.
						if (rs.Read())
						{
							Init(rs);
							found = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				// The exception is logged here rather than rethrown. Save ignores this method's
				// return value, so a failed reload after a save shows up only in the log.
				LOG.Error(e);
				found = false;
			}

			return found;
		}
		/// <summary>
		/// Loads one row by key into a new object. It returns null both when no row has that key
		/// and when the query or the row load throws, so a null result alone cannot tell the two
		/// cases apart; the log holds any exception.
		/// </summary>
		public static Product_ImpExp Get(int Seqnum)
		{
			Product_ImpExp product_impexp = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";

					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

					using (var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor runs the default constructor, then Init, then
							// AddOnInit(false) for this row.
							product_impexp = new Product_ImpExp(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				product_impexp = null;
			}
			return product_impexp;
		}
		public static List<Product_ImpExp> Get(List<int> Seqnum)
		{
			List<Product_ImpExp> product_impexps = new List<Product_ImpExp>();
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// Only the WHERE keyword is written here. AddSqlInClause completes the
					// condition and adds its parameters to the same command.
					cmd.CommandText = BASE_QUERY + "WHERE ";

					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[Seqnum]", Seqnum, false);

					using (var rs = cmd.ExecuteReader())
					{
						// Each row becomes a new object loaded through the reader constructor. An
						// exception on any row throws away the objects already built, because the
						// catch block replaces the list.
						while (rs.Read())
						{
							product_impexps.Add(new Product_ImpExp(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				product_impexps = new List<Product_ImpExp>();
			}
			return product_impexps;
		}
		/// <summary>
		/// Discards unsaved edits by copying every snapshot field back onto its property, including
		/// Seqnum and the audit columns. After this, Save would find no changed column and execute
		/// nothing. The snapshot comes from the last constructor, Init or Delete, not from Merge,
		/// so merged values are discarded as well.
		/// </summary>
		public void ResetFromCached()
		{
			// Restoring Seqnum from the snapshot also undoes a key assigned by Save's INSERT
			// branch when Refresh did not reload the row afterwards.
			this.Seqnum = _seqnum;
			this.Tag = _tag;
			this.GroupingSeqNum = _groupingSeqNum;
			this.ProductSeqNum = _productSeqNum;
			this.ColorSeqNum = _colorSeqNum;
			this.ProductCode = _productCode;
			this.Manufacturer = _manufacturer;
			this.Supplier = _supplier;
			this.PrivLabelCo = _privLabelCo;
			this.Supplier_Style = _supplier_Style;
			this.Private_Style = _private_Style;
			this.Style_ItemNum = _style_ItemNum;
			this.PrivStyleNum = _privStyleNum;
			this.Units = _units;
			this.SerialNo = _serialNo;
			this.PrivSerialNo = _privSerialNo;
			this.Collection = _collection;
			this.Private_Collection = _private_Collection;
			this.FOBPoint = _fOBPoint;
			this.Store = _store;
			this.FiberManf = _fiberManf;
			this.SampleType = _sampleType;
			this.Quality = _quality;
			this.Warranty = _warranty;
			this.ToxicityNum = _toxicityNum;
			this.FHANum = _fHANum;
			this.User_Field = _user_Field;
			this.ShippingWeight = _shippingWeight;
			this.ShippingUOM = _shippingUOM;
			this.ProductInActiveDate = _productInActiveDate;
			this.RollLength = _rollLength;
			this.RollWidth = _rollWidth;
			this.Backing = _backing;
			this.PileHeight = _pileHeight;
			this.Weight = _weight;
			this.StyleType = _styleType;
			this.FiberType = _fiberType;
			this.AdhesiveType = _adhesiveType;
			this.SeamSealer = _seamSealer;
			this.ItemLength_RollMin = _itemLength_RollMin;
			this.ItemWidth = _itemWidth;
			this.BuyConversion = _buyConversion;
			this.SellConversion = _sellConversion;
			this.PriceCode = _priceCode;
			this.Species = _species;
			this.CountryofOrigin = _countryofOrigin;
			this.Construction = _construction;
			this.Roll_ItemCost = _roll_ItemCost;
			this.Roll_ItemStartDate = _roll_ItemStartDate;
			this.Roll_ItemEndDate = _roll_ItemEndDate;
			this.CutCost = _cutCost;
			this.CutStartDate = _cutStartDate;
			this.CutEndDate = _cutEndDate;
			this.PadCost = _padCost;
			this.ContractInstallation = _contractInstallation;
			this.RetailInstallation = _retailInstallation;
			this.FreightFactor = _freightFactor;
			this.SpecialRoll_ItemCost = _specialRoll_ItemCost;
			this.SpecialCutCost = _specialCutCost;
			this.PurchaseRebate = _purchaseRebate;
			this.AdvertisingRebate = _advertisingRebate;
			this.Load = _load;
			this.LoadPercent = _loadPercent;
			this.SRP = _sRP;
			this.Price1 = _price1;
			this.Price2 = _price2;
			this.Price3 = _price3;
			this.Price4 = _price4;
			this.Price5 = _price5;
			this.Price6 = _price6;
			this.Price7 = _price7;
			this.Price8 = _price8;
			this.Price9 = _price9;
			this.Price10 = _price10;
			this.Price11 = _price11;
			this.Price12 = _price12;
			this.Color = _color;
			this.PrivateColor = _privateColor;
			this.ColorNum = _colorNum;
			this.PrivColorNum = _privColorNum;
			this.ColorCategory = _colorCategory;
			this.InActiveColorDate = _inActiveColorDate;
			this.ReOrderLevel = _reOrderLevel;
			this.ReOrderQty = _reOrderQty;
			this.MeasureProduct = _measureProduct;
			this.EstimatingUnit = _estimatingUnit;
			this.PatternLength = _patternLength;
			this.PatternWidth = _patternWidth;
			this.PatternDrop = _patternDrop;
			this.CutGap = _cutGap;
			this.CutSquare = _cutSquare;
			this.CutGapType = _cutGapType;
			this.Tseams = _tseams;
			this.SeamWidth = _seamWidth;
			this.WasteFactor = _wasteFactor;
			this.ActualWidth = _actualWidth;
			this.ActualLength = _actualLength;
			this.NHMSProduct = _nHMSProduct;
			this.QtyPerCarton = _qtyPerCarton;
			this.UnitCostPerCarton = _unitCostPerCarton;
			this.CartonStartDate = _cartonStartDate;
			this.CartonEndDate = _cartonEndDate;
			this.QtyPerPallet = _qtyPerPallet;
			this.UnitCostPerPallet = _unitCostPerPallet;
			this.PalletStartDate = _palletStartDate;
			this.PalletEndDate = _palletEndDate;
			this.QtyPerTruck = _qtyPerTruck;
			this.UnitCostPerTruck = _unitCostPerTruck;
			this.TruckStartDate = _truckStartDate;
			this.TruckEndDate = _truckEndDate;
			this.QtyPerContainer = _qtyPerContainer;
			this.UnitCostPerContainer = _unitCostPerContainer;
			this.ContainerStartDate = _containerStartDate;
			this.ContainerEndDate = _containerEndDate;
			this.Notes = _notes;
			this.UserName = _userName;
			this.ImportExport = _importExport;
			this.DateCreated = _dateCreated;
			// The audit columns are restored through their internal setters. That includes
			// LastChangedDateTime, which sets the value checked by the next UPDATE back to the one
			// last loaded.
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
			this.ItemThickness = _itemThickness;
			this.RecoveryFee = _recoveryFee;
			this.BuyConversionColor = _buyConversionColor;
			this.SellConversionColor = _sellConversionColor;
		}
		/// <summary>
		/// Removes this object's row by key and returns the collected responses. Unless validation
		/// is skipped, it runs first, and an error from it prevents the DELETE. On success the key
		/// and the audit values are cleared while the other columns keep their values, so a later
		/// Save inserts a new row holding them.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Created up front, unlike in Save, so the catch block can always add to it.
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// Validation is asked about the Delete operation. This method has no step that
					// corresponds to Save's PreSave.
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!operationResponseList.IsError)
					{
						// Only the key is matched. Unlike Save's UPDATE there is no
						// LastChangedDateTime condition, so the row is removed even if it changed
						// after this object loaded it.
						cmd.CommandText = "DELETE FROM [dbo].[Product_ImpExp] WHERE [Seqnum]=@Seqnum";
						SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete", sqlResponse);
						// PostDelete receives the response list after the SQL result has been
						// added to it. It runs whether or not the delete succeeded, and before the
						// object itself is reset.
						PostDelete(operationResponseList);
						if (!sqlResponse.IsError)
						{
							// Clearing both the key and its snapshot makes ExistsInDatabase false
							// and stops ResetFromCached from bringing the old key back.
							Seqnum = _seqnum = 0;
							// Audit strings are reset to the empty string and timestamps to null,
							// in both the property and the snapshot. With Seqnum at 0, the next
							// Save takes the INSERT path, which does not send these columns.
							this._insertedBy = this.InsertedBy = "";
							this._insertedDateTime = this.InsertedDateTime = null;
							this._lastChangedBy = this.LastChangedBy = "";
							this._lastChangedDateTime = this.LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				operationResponseList.AddResult("Delete", e);
			}
			return operationResponseList;
		}
		#endregion
		#region Overrides
		/// <summary>
		/// Returns only the type name, the same text for every instance, with no key or column
		/// values.
		/// </summary>
		public override string ToString()
		{
			return "Product_ImpExp";
		}
		/// <summary>
		/// Equality is by key alone. Two instances loaded from the same row are equal even when
		/// their other columns differ, and any two unsaved instances, both with Seqnum 0, are equal
		/// to each other.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is Product_ImpExp && ((Product_ImpExp)obj).Seqnum == Seqnum;
		}
		/// <summary>
		/// Hashes the key, which keeps it consistent with Equals. Save and Delete change Seqnum, so
		/// an instance's hash code changes across an insert or a delete; this matters for an
		/// instance stored as a key in a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			return Seqnum.GetHashCode();
		}
		#endregion
	}
}
