/*
 * Maps one row of the BTRProducts SQL Server table to an object and reads, inserts, updates and
 * deletes that row. Each column has a public property and a private field that holds the value
 * last loaded or saved. Init fills both from a reader whose column order is fixed by BASE_QUERY,
 * and Save compares the two so that an UPDATE sends only the changed columns. A SeqNum of 0 marks
 * a row not yet inserted, so Save inserts it, takes the new identity and reloads the row through
 * Refresh; any other SeqNum updates, guarded by a matching LastChangedDateTime. Delete clears the
 * key and audit fields, and ResetFromCached drops unsaved edits by copying the private fields back
 * into the properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Model;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Equality, hashing and the insert-or-update choice all depend only on SeqNum. PreSave,
	/// PostSave, PostDelete, GetDataValidator, EvalSqlString and AddOnInit are not declared in this
	/// class, so they come through the AbstractModel base.
	/// </summary>
	public class BTRProducts : AbstractModel
	{
		/// <summary>
		/// Each catch block in this class logs its exception here and then turns it into a return
		/// value. Callers therefore get null, false, an empty list or an error response, never a
		/// thrown exception.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(BTRProducts).FullName);

		/// <summary>
		/// DefaultFriendlyName returns this name. The SQL strings in this class write
		/// [dbo].[BTRProducts] out literally and do not use this constant, so renaming the table
		/// means editing those strings as well.
		/// </summary>
		public static readonly string TABLE = "BTRProducts";

		/// <summary>
		/// There is one column-name constant per column, in the same order as the BASE_QUERY select
		/// list and the Init ordinals, from SeqNum at ordinal 0 to LastChangedDateTime at ordinal
		/// 56. The SQL in this class writes the names literally and does not use these constants.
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
		public static readonly string CN_MergeFlag = "MergeFlag";
		public static readonly string CN_EffectiveDate = "EffectiveDate";
		public static readonly string CN_UnitsinCarton = "UnitsinCarton";
		public static readonly string CN_CartonUOM = "CartonUOM";
		public static readonly string CN_Xtra = "Xtra";
		public static readonly string CN_InsertDateTime = "InsertDateTime";
		public static readonly string CN_DLFileName = "DLFileName";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Both the UPDATE and the INSERT pass this value as the size of the VarChar DLFileName
		/// parameter. DLFileName is the only column bound as VarChar; every other string column is
		/// bound as fixed-width Char.
		/// </summary>
		public static readonly int DLFILENAME_SIZE = 15;

		public static readonly int INSERTEDBY_SIZE = 100;

		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// These private fields are the cache. Each holds its column's value as last loaded, saved
		/// or constructed. Save compares every property with its field to decide which columns go
		/// into the UPDATE, and ResetFromCached copies the fields back. Only the constructors, Init
		/// and Delete write these fields, and Merge and property setters never do, so an edit stays
		/// pending until a Refresh or reload.
		/// </summary>
		private int _seqNum;
		private string _prCode;
		private string _manufacturer;
		private string _supplier;
		private string _privLabelCo;
		private string _supplier_Style;
		private string _private_Style;
		private string _fiberManf;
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
		private bool _mergeFlag;
		private Date _effectiveDate;
		private double _unitsinCarton;
		private string _cartonUOM;
		private string _xtra;
		private DateTime? _insertDateTime;
		private string _dLFileName;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;


		/* Default Constructor. Set defaults here. */
		public BTRProducts()
		{
			// Each property and its cached field get the same default, so a new object has no
			// pending differences. Strings become empty, numbers 0, both Date columns and the
			// nullable datetimes null, and MergeFlag false. SeqNum 0 makes ExistsInDatabase false,
			// so the first Save inserts.
			SeqNum = _seqNum = 0;		PrCode = _prCode = "";		Manufacturer = _manufacturer = "";		Supplier = _supplier = "";		PrivLabelCo = _privLabelCo = "";		Supplier_Style = _supplier_Style = "";		Private_Style = _private_Style = "";		FiberManf = _fiberManf = "";		RollCost = _rollCost = 0.0;		CutCost = _cutCost = 0.0;		PadCost = _padCost = 0.0;		ContractLabor = _contractLabor = 0.0;		RetailLabor = _retailLabor = 0.0;		FreightFactor = _freightFactor = 0.0;		SpecialRollCost = _specialRollCost = 0.0;		SpecialCutCost = _specialCutCost = 0.0;		PurchaseRebate = _purchaseRebate = 0.0;		AdvertisingRebate = _advertisingRebate = 0.0;		StyleType = _styleType = "";		SampleType = _sampleType = "";		FiberType = _fiberType = "";		AdhesiveType = _adhesiveType = "";		SeamSealer = _seamSealer = "";		Quality = _quality = "";		Warranty = _warranty = "";		StyleNum = _styleNum = "";		Units = _units = "";		SerialNo = _serialNo = "";		FOBPoint = _fOBPoint = "";		PrivStyleNum = _privStyleNum = "";		PrivSerialNo = _privSerialNo = "";		InActiveDate = _inActiveDate = null;		Collection = _collection = "";		RollLength = _rollLength = 0.0;		RollWidth = _rollWidth = 0.0;		Backing = _backing = "";		PileHeight = _pileHeight = 0.0;		Weight = _weight = 0.0;		ToxicityNum = _toxicityNum = "";		ItemLength = _itemLength = "";		ItemWidth = _itemWidth = "";		FHANum = _fHANum = "";		MSRP = _mSRP = 0.0;		UserField = _userField = "";		SenderID = _senderID = "";		AcctNum = _acctNum = "";		MergeFlag = _mergeFlag = false;		EffectiveDate = _effectiveDate = null;		UnitsinCarton = _unitsinCarton = 0.0;		CartonUOM = _cartonUOM = "";		Xtra = _xtra = "";		InsertDateTime = _insertDateTime = null;		DLFileName = _dLFileName = "";		InsertedBy = _insertedBy = "";		InsertedDateTime = _insertedDateTime = null;		LastChangedBy = _lastChangedBy = "";		LastChangedDateTime = _lastChangedDateTime = null;


			// Every construction runs this with true. The copy and reader constructors chain here
			// through this() and then call AddOnInit again with false, so on those paths it runs
			// twice, with true first.
			AddOnInit(true);
		}

		/* Copy Constructor. Copies from argument and ignores cached fields. */
		public BTRProducts(BTRProducts btrproducts, bool clearPrimaryKey = true)
			: this()
		{
			// A null source keeps the defaults set by this() and skips the second AddOnInit call.
			if (btrproducts != null)
			{
			// Each property and its cached field take the source's current property value, not the
			// source's cached field. The copy therefore starts with no pending changes, even if
			// the source has unsaved edits. With clearPrimaryKey true, the default, SeqNum stays 0
			// and Save on the copy inserts a new row. With false, the copy keeps SeqNum and the
			// source's LastChangedDateTime, so its Save updates the same row under the same
			// concurrency check. The audit fields are copied in both cases.
			if (!clearPrimaryKey) { SeqNum = _seqNum = btrproducts.SeqNum; };		PrCode = _prCode = btrproducts.PrCode;		Manufacturer = _manufacturer = btrproducts.Manufacturer;		Supplier = _supplier = btrproducts.Supplier;		PrivLabelCo = _privLabelCo = btrproducts.PrivLabelCo;		Supplier_Style = _supplier_Style = btrproducts.Supplier_Style;		Private_Style = _private_Style = btrproducts.Private_Style;		FiberManf = _fiberManf = btrproducts.FiberManf;		RollCost = _rollCost = btrproducts.RollCost;		CutCost = _cutCost = btrproducts.CutCost;		PadCost = _padCost = btrproducts.PadCost;		ContractLabor = _contractLabor = btrproducts.ContractLabor;		RetailLabor = _retailLabor = btrproducts.RetailLabor;		FreightFactor = _freightFactor = btrproducts.FreightFactor;		SpecialRollCost = _specialRollCost = btrproducts.SpecialRollCost;		SpecialCutCost = _specialCutCost = btrproducts.SpecialCutCost;		PurchaseRebate = _purchaseRebate = btrproducts.PurchaseRebate;		AdvertisingRebate = _advertisingRebate = btrproducts.AdvertisingRebate;		StyleType = _styleType = btrproducts.StyleType;		SampleType = _sampleType = btrproducts.SampleType;		FiberType = _fiberType = btrproducts.FiberType;		AdhesiveType = _adhesiveType = btrproducts.AdhesiveType;		SeamSealer = _seamSealer = btrproducts.SeamSealer;		Quality = _quality = btrproducts.Quality;		Warranty = _warranty = btrproducts.Warranty;		StyleNum = _styleNum = btrproducts.StyleNum;		Units = _units = btrproducts.Units;		SerialNo = _serialNo = btrproducts.SerialNo;		FOBPoint = _fOBPoint = btrproducts.FOBPoint;		PrivStyleNum = _privStyleNum = btrproducts.PrivStyleNum;		PrivSerialNo = _privSerialNo = btrproducts.PrivSerialNo;		InActiveDate = _inActiveDate = btrproducts.InActiveDate;		Collection = _collection = btrproducts.Collection;		RollLength = _rollLength = btrproducts.RollLength;		RollWidth = _rollWidth = btrproducts.RollWidth;		Backing = _backing = btrproducts.Backing;		PileHeight = _pileHeight = btrproducts.PileHeight;		Weight = _weight = btrproducts.Weight;		ToxicityNum = _toxicityNum = btrproducts.ToxicityNum;		ItemLength = _itemLength = btrproducts.ItemLength;		ItemWidth = _itemWidth = btrproducts.ItemWidth;		FHANum = _fHANum = btrproducts.FHANum;		MSRP = _mSRP = btrproducts.MSRP;		UserField = _userField = btrproducts.UserField;		SenderID = _senderID = btrproducts.SenderID;		AcctNum = _acctNum = btrproducts.AcctNum;		MergeFlag = _mergeFlag = btrproducts.MergeFlag;		EffectiveDate = _effectiveDate = btrproducts.EffectiveDate;		UnitsinCarton = _unitsinCarton = btrproducts.UnitsinCarton;		CartonUOM = _cartonUOM = btrproducts.CartonUOM;		Xtra = _xtra = btrproducts.Xtra;		InsertDateTime = _insertDateTime = btrproducts.InsertDateTime;		DLFileName = _dLFileName = btrproducts.DLFileName;		InsertedBy = _insertedBy = btrproducts.InsertedBy;		InsertedDateTime = _insertedDateTime = btrproducts.InsertedDateTime;		LastChangedBy = _lastChangedBy = btrproducts.LastChangedBy;		LastChangedDateTime = _lastChangedDateTime = btrproducts.LastChangedDateTime;

				// This runs after all the copied values are in place, so AddOnInit sees the copy's
				// values rather than the defaults.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an object from the row an open reader is positioned on; both Get overloads use
		/// it. The row must come from BASE_QUERY, because Init reads the columns by ordinal, not by
		/// name.
		/// </summary>
		internal BTRProducts(SqlDataReader rs) : this()
		{
			Init(rs);
			// AddOnInit runs after Init, so it sees the loaded values, with properties and cache
			// already equal.
			AddOnInit(false);			
		}

		/// <summary>
		/// Reads all 57 columns by ordinal, so this order must match BASE_QUERY exactly: adding a
		/// column in the middle of the select list shifts every later ordinal. Each value goes into
		/// both the property and its cached field, which clears all pending changes. InActiveDate
		/// and EffectiveDate are read as strings and parsed by Date.DateFromString. MergeFlag is
		/// read as a byte and converted, with false as the fallback. Only the three nullable
		/// datetimes go through GetNullableDate, and SqlDataReader throws on a NULL read with
		/// GetString, GetDouble, GetByte or GetInt32.
		/// </summary>
		private void Init(SqlDataReader rs) 
		{  SeqNum = _seqNum = rs.GetInt32(0);  PrCode = _prCode = Utilities.EvalStringIgnoreTab(rs.GetString(1));  Manufacturer = _manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(2));  Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(3));  PrivLabelCo = _privLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(4));  Supplier_Style = _supplier_Style = Utilities.EvalStringIgnoreTab(rs.GetString(5));  Private_Style = _private_Style = Utilities.EvalStringIgnoreTab(rs.GetString(6));  FiberManf = _fiberManf = Utilities.EvalStringIgnoreTab(rs.GetString(7));  RollCost = _rollCost = rs.GetDouble(8);  CutCost = _cutCost = rs.GetDouble(9);  PadCost = _padCost = rs.GetDouble(10);  ContractLabor = _contractLabor = rs.GetDouble(11);  RetailLabor = _retailLabor = rs.GetDouble(12);  FreightFactor = _freightFactor = rs.GetDouble(13);  SpecialRollCost = _specialRollCost = rs.GetDouble(14);  SpecialCutCost = _specialCutCost = rs.GetDouble(15);  PurchaseRebate = _purchaseRebate = rs.GetDouble(16);  AdvertisingRebate = _advertisingRebate = rs.GetDouble(17);  StyleType = _styleType = Utilities.EvalStringIgnoreTab(rs.GetString(18));  SampleType = _sampleType = Utilities.EvalStringIgnoreTab(rs.GetString(19));  FiberType = _fiberType = Utilities.EvalStringIgnoreTab(rs.GetString(20));  AdhesiveType = _adhesiveType = Utilities.EvalStringIgnoreTab(rs.GetString(21));  SeamSealer = _seamSealer = Utilities.EvalStringIgnoreTab(rs.GetString(22));  Quality = _quality = Utilities.EvalStringIgnoreTab(rs.GetString(23));  Warranty = _warranty = Utilities.EvalStringIgnoreTab(rs.GetString(24));  StyleNum = _styleNum = Utilities.EvalStringIgnoreTab(rs.GetString(25));  Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(26));  SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(27));  FOBPoint = _fOBPoint = Utilities.EvalStringIgnoreTab(rs.GetString(28));  PrivStyleNum = _privStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(29));  PrivSerialNo = _privSerialNo = Utilities.EvalStringIgnoreTab(rs.GetString(30));  InActiveDate = _inActiveDate = Date.DateFromString(rs.GetString(31));  Collection = _collection = Utilities.EvalStringIgnoreTab(rs.GetString(32));  RollLength = _rollLength = rs.GetDouble(33);  RollWidth = _rollWidth = rs.GetDouble(34);  Backing = _backing = Utilities.EvalStringIgnoreTab(rs.GetString(35));  PileHeight = _pileHeight = rs.GetDouble(36);  Weight = _weight = rs.GetDouble(37);  ToxicityNum = _toxicityNum = Utilities.EvalStringIgnoreTab(rs.GetString(38));  ItemLength = _itemLength = Utilities.EvalStringIgnoreTab(rs.GetString(39));  ItemWidth = _itemWidth = Utilities.EvalStringIgnoreTab(rs.GetString(40));  FHANum = _fHANum = Utilities.EvalStringIgnoreTab(rs.GetString(41));  MSRP = _mSRP = rs.GetDouble(42);  UserField = _userField = Utilities.EvalStringIgnoreTab(rs.GetString(43));  SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(44));  AcctNum = _acctNum = Utilities.EvalStringIgnoreTab(rs.GetString(45));  MergeFlag = _mergeFlag = Utilities.ConvertType<bool>(rs.GetByte(46), false);  EffectiveDate = _effectiveDate = Date.DateFromString(rs.GetString(47));  UnitsinCarton = _unitsinCarton = rs.GetDouble(48);  CartonUOM = _cartonUOM = Utilities.EvalStringIgnoreTab(rs.GetString(49));  Xtra = _xtra = Utilities.EvalStringIgnoreTab(rs.GetString(50));  InsertDateTime = _insertDateTime = SqlHelper.GetNullableDate(rs, 51);  DLFileName = _dLFileName = Utilities.EvalStringIgnoreTab(rs.GetString(52));  InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(53));  InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 54);  LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(55));  LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 56); 		}

		/// <summary>
		/// Copies every column except SeqNum from another object into the properties only, leaving
		/// the cached fields as they were. The copied values become pending changes, and the next
		/// Save on an existing row sends every column that now differs. The audit properties are
		/// copied too, and copying LastChangedDateTime changes the value the UPDATE's WHERE clause
		/// checks against.
		/// </summary>
		public void Merge(BTRProducts btrproducts)
		{
			if (btrproducts != null)
			{
			PrCode = btrproducts.PrCode;		Manufacturer = btrproducts.Manufacturer;		Supplier = btrproducts.Supplier;		PrivLabelCo = btrproducts.PrivLabelCo;		Supplier_Style = btrproducts.Supplier_Style;		Private_Style = btrproducts.Private_Style;		FiberManf = btrproducts.FiberManf;		RollCost = btrproducts.RollCost;		CutCost = btrproducts.CutCost;		PadCost = btrproducts.PadCost;		ContractLabor = btrproducts.ContractLabor;		RetailLabor = btrproducts.RetailLabor;		FreightFactor = btrproducts.FreightFactor;		SpecialRollCost = btrproducts.SpecialRollCost;		SpecialCutCost = btrproducts.SpecialCutCost;		PurchaseRebate = btrproducts.PurchaseRebate;		AdvertisingRebate = btrproducts.AdvertisingRebate;		StyleType = btrproducts.StyleType;		SampleType = btrproducts.SampleType;		FiberType = btrproducts.FiberType;		AdhesiveType = btrproducts.AdhesiveType;		SeamSealer = btrproducts.SeamSealer;		Quality = btrproducts.Quality;		Warranty = btrproducts.Warranty;		StyleNum = btrproducts.StyleNum;		Units = btrproducts.Units;		SerialNo = btrproducts.SerialNo;		FOBPoint = btrproducts.FOBPoint;		PrivStyleNum = btrproducts.PrivStyleNum;		PrivSerialNo = btrproducts.PrivSerialNo;		InActiveDate = btrproducts.InActiveDate;		Collection = btrproducts.Collection;		RollLength = btrproducts.RollLength;		RollWidth = btrproducts.RollWidth;		Backing = btrproducts.Backing;		PileHeight = btrproducts.PileHeight;		Weight = btrproducts.Weight;		ToxicityNum = btrproducts.ToxicityNum;		ItemLength = btrproducts.ItemLength;		ItemWidth = btrproducts.ItemWidth;		FHANum = btrproducts.FHANum;		MSRP = btrproducts.MSRP;		UserField = btrproducts.UserField;		SenderID = btrproducts.SenderID;		AcctNum = btrproducts.AcctNum;		MergeFlag = btrproducts.MergeFlag;		EffectiveDate = btrproducts.EffectiveDate;		UnitsinCarton = btrproducts.UnitsinCarton;		CartonUOM = btrproducts.CartonUOM;		Xtra = btrproducts.Xtra;		InsertDateTime = btrproducts.InsertDateTime;		DLFileName = btrproducts.DLFileName;		InsertedBy = btrproducts.InsertedBy;		InsertedDateTime = btrproducts.InsertedDateTime;		LastChangedBy = btrproducts.LastChangedBy;		LastChangedDateTime = btrproducts.LastChangedDateTime;
				
			}
		
			// This runs even when the argument is null, in which case nothing was copied.
			AddOnInit(false);
		}
		
		/// <summary>
		/// SeqNum is the identity key, and 0 means not inserted. Only this assembly can set it. In
		/// this class, Save sets it from the returned identity, Delete resets it to 0, and the copy
		/// constructor keeps it only when asked.
		/// </summary>
		public int SeqNum { get; internal set; }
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
		public bool MergeFlag { get; set; }
		public Date EffectiveDate { get; set; }
		public double UnitsinCarton { get; set; }
		public string CartonUOM { get; set; }
		public string Xtra { get; set; }
		/// <summary>
		/// InsertDateTime is an ordinary settable column that both INSERT and UPDATE write.
		/// InsertedDateTime, further down, is not written by either.
		/// </summary>
		public DateTime? InsertDateTime { get; set; }
		public string DLFileName { get; set; }
		/// <summary>
		/// The four audit properties have internal setters and never appear in Save's INSERT or
		/// UPDATE column lists. They change only when Init reads them back, when Merge or the copy
		/// constructor copies them, or when Delete clears them.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		/// <summary>
		/// Any nonzero SeqNum counts as existing, including one kept by the copy constructor. The
		/// database is not queried to confirm that the row is there.
		/// </summary>
		public override bool ExistsInDatabase { get { return SeqNum != 0; } }
		/// <summary>
		/// Save uses this to choose its branch: true sends an INSERT, false an UPDATE.
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		public override string DefaultFriendlyIdentity
		{
			get
			{
				// The identity is the number as text, "0" for an unsaved row.
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Every instance returns the same table name, whatever its column values.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// Writes this object to the database, updating the existing record or inserting a new one.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// This stays null until one of the two branches creates it, so the catch block can
			// tell whether the exception came before that point.
			OperationResponseList responses = null;
			IDataValidator validator = null;

			try
			{
				// One command serves the whole call and is disposed when the using block ends.
				// Parameters accumulate on it, so each branch sets CommandText once and adds every
				// parameter its text refers to.
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so any value it changes is the value the
						// validator sees. With skipValidation true, only errors recorded by
						// PreSave can stop the save.
						PreSave(responses, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							responses.Validation = validator.Validate(ModelOperation.Update);
						}
	
						// If PreSave or validation reported an error, neither the SQL nor PostSave
						// runs, and the responses carry the errors back to the caller.
						if (!responses.IsError)
						{

							// first controls the comma before each SET item, and updated records
							// whether any item was added. Example: if only Manufacturer and
							// RollCost differ from their cached fields, the text becomes UPDATE
							// [dbo].[BTRProducts] SET
							// [Manufacturer]=@Manufacturer,[RollCost]=@RollCost, followed by the
							// WHERE clause built below.
							bool first = true;
							bool updated = false;
							cmd.CommandText = "UPDATE [dbo].[BTRProducts] SET ";
	
							// Each block compares a property with its cached field. String !=
							// compares values, so assigning an equal string sends nothing. String
							// columns are bound as fixed-width Char at the column's size, which is
							// 2 for PrCode.
							if (PrCode != _prCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[PrCode]=@PrCode";
								SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.Char, 2, EvalSqlString(false, true, PrCode));
								updated = true;
								first = false;
							}
							if (Manufacturer != _manufacturer)
							{
								cmd.CommandText += (first ? "" : ",") + "[Manufacturer]=@Manufacturer";
								SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.Char, 80, EvalSqlString(false, true, this.Manufacturer));
								updated = true;
								first = false;
							}
							if (Supplier != _supplier)
							{
								cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.Char, 80, EvalSqlString(false, true, this.Supplier));
								updated = true;
								first = false;
							}
							if (PrivLabelCo != _privLabelCo)
							{
								cmd.CommandText += (first ? "" : ",") + "[PrivLabelCo]=@PrivLabelCo";
								SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.Char, 80, EvalSqlString(false, true, PrivLabelCo));
								updated = true;
								first = false;
							}
							if (Supplier_Style != _supplier_Style)
							{
								cmd.CommandText += (first ? "" : ",") + "[Supplier_Style]=@Supplier_Style";
								SqlHelper.AddWithValue(cmd, "@Supplier_Style", SqlDbType.Char, 80, EvalSqlString(false, true, Supplier_Style));
								updated = true;
								first = false;
							}
							if (Private_Style != _private_Style)
							{
								cmd.CommandText += (first ? "" : ",") + "[Private_Style]=@Private_Style";
								SqlHelper.AddWithValue(cmd, "@Private_Style", SqlDbType.Char, 80, EvalSqlString(false, true, Private_Style));
								updated = true;
								first = false;
							}
							if (FiberManf != _fiberManf)
							{
								cmd.CommandText += (first ? "" : ",") + "[FiberManf]=@FiberManf";
								SqlHelper.AddWithValue(cmd, "@FiberManf", SqlDbType.Char, 80, EvalSqlString(false, true, this.FiberManf));
								updated = true;
								first = false;
							}
							// Double columns are compared exactly and bound without an explicit
							// type or size. Example: if RollCost was loaded as 0.3 and is set to
							// 0.1 + 0.2, the two differ in the last bit, so the column is sent.
							if (RollCost != _rollCost)
							{
								cmd.CommandText += (first ? "" : ",") + "[RollCost]=@RollCost";
								SqlHelper.AddWithValue(cmd, "@RollCost", RollCost);
								updated = true;
								first = false;
							}
							if (CutCost != _cutCost)
							{
								cmd.CommandText += (first ? "" : ",") + "[CutCost]=@CutCost";
								SqlHelper.AddWithValue(cmd, "@CutCost", CutCost);
								updated = true;
								first = false;
							}
							if (PadCost != _padCost)
							{
								cmd.CommandText += (first ? "" : ",") + "[PadCost]=@PadCost";
								SqlHelper.AddWithValue(cmd, "@PadCost", PadCost);
								updated = true;
								first = false;
							}
							if (ContractLabor != _contractLabor)
							{
								cmd.CommandText += (first ? "" : ",") + "[ContractLabor]=@ContractLabor";
								SqlHelper.AddWithValue(cmd, "@ContractLabor", ContractLabor);
								updated = true;
								first = false;
							}
							if (RetailLabor != _retailLabor)
							{
								cmd.CommandText += (first ? "" : ",") + "[RetailLabor]=@RetailLabor";
								SqlHelper.AddWithValue(cmd, "@RetailLabor", RetailLabor);
								updated = true;
								first = false;
							}
							if (FreightFactor != _freightFactor)
							{
								cmd.CommandText += (first ? "" : ",") + "[FreightFactor]=@FreightFactor";
								SqlHelper.AddWithValue(cmd, "@FreightFactor", FreightFactor);
								updated = true;
								first = false;
							}
							if (SpecialRollCost != _specialRollCost)
							{
								cmd.CommandText += (first ? "" : ",") + "[SpecialRollCost]=@SpecialRollCost";
								SqlHelper.AddWithValue(cmd, "@SpecialRollCost", SpecialRollCost);
								updated = true;
								first = false;
							}
							if (SpecialCutCost != _specialCutCost)
							{
								cmd.CommandText += (first ? "" : ",") + "[SpecialCutCost]=@SpecialCutCost";
								SqlHelper.AddWithValue(cmd, "@SpecialCutCost", SpecialCutCost);
								updated = true;
								first = false;
							}
							if (PurchaseRebate != _purchaseRebate)
							{
								cmd.CommandText += (first ? "" : ",") + "[PurchaseRebate]=@PurchaseRebate";
								SqlHelper.AddWithValue(cmd, "@PurchaseRebate", PurchaseRebate);
								updated = true;
								first = false;
							}
							if (AdvertisingRebate != _advertisingRebate)
							{
								cmd.CommandText += (first ? "" : ",") + "[AdvertisingRebate]=@AdvertisingRebate";
								SqlHelper.AddWithValue(cmd, "@AdvertisingRebate", AdvertisingRebate);
								updated = true;
								first = false;
							}
							// StyleType is bound at width 80. SampleType, FiberType, AdhesiveType,
							// SeamSealer and Quality use 15, and Warranty is also 15.
							if (StyleType != _styleType)
							{
								cmd.CommandText += (first ? "" : ",") + "[StyleType]=@StyleType";
								SqlHelper.AddWithValue(cmd, "@StyleType", SqlDbType.Char, 80, EvalSqlString(false, true, this.StyleType));
								updated = true;
								first = false;
							}
							if (SampleType != _sampleType)
							{
								cmd.CommandText += (first ? "" : ",") + "[SampleType]=@SampleType";
								SqlHelper.AddWithValue(cmd, "@SampleType", SqlDbType.Char, 15, EvalSqlString(false, true, this.SampleType));
								updated = true;
								first = false;
							}
							if (FiberType != _fiberType)
							{
								cmd.CommandText += (first ? "" : ",") + "[FiberType]=@FiberType";
								SqlHelper.AddWithValue(cmd, "@FiberType", SqlDbType.Char, 15, EvalSqlString(false, true, FiberType));
								updated = true;
								first = false;
							}
							if (AdhesiveType != _adhesiveType)
							{
								cmd.CommandText += (first ? "" : ",") + "[AdhesiveType]=@AdhesiveType";
								SqlHelper.AddWithValue(cmd, "@AdhesiveType", SqlDbType.Char, 15, EvalSqlString(false, true, AdhesiveType));
								updated = true;
								first = false;
							}
							if (SeamSealer != _seamSealer)
							{
								cmd.CommandText += (first ? "" : ",") + "[SeamSealer]=@SeamSealer";
								SqlHelper.AddWithValue(cmd, "@SeamSealer", SqlDbType.Char, 15, EvalSqlString(false, true, this.SeamSealer));
								updated = true;
								first = false;
							}
							if (Quality != _quality)
							{
								cmd.CommandText += (first ? "" : ",") + "[Quality]=@Quality";
								SqlHelper.AddWithValue(cmd, "@Quality", SqlDbType.Char, 15, EvalSqlString(false, true, this.Quality));
								updated = true;
								first = false;
							}
							if (Warranty != _warranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[Warranty]=@Warranty";
								SqlHelper.AddWithValue(cmd, "@Warranty", SqlDbType.Char, 15, EvalSqlString(false, true, this.Warranty));
								updated = true;
								first = false;
							}
							// StyleNum and PrivStyleNum are bound at width 48, SerialNo and
							// PrivSerialNo at 40, and Units at 5.
							if (StyleNum != _styleNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[StyleNum]=@StyleNum";
								SqlHelper.AddWithValue(cmd, "@StyleNum", SqlDbType.Char, 48, EvalSqlString(false, true, StyleNum));
								updated = true;
								first = false;
							}
							if (Units != _units)
							{
								cmd.CommandText += (first ? "" : ",") + "[Units]=@Units";
								SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.Char, 5, EvalSqlString(false, true, Units));
								updated = true;
								first = false;
							}
							if (SerialNo != _serialNo)
							{
								cmd.CommandText += (first ? "" : ",") + "[SerialNo]=@SerialNo";
								SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.Char, 40, EvalSqlString(false, true, SerialNo));
								updated = true;
								first = false;
							}
							if (FOBPoint != _fOBPoint)
							{
								cmd.CommandText += (first ? "" : ",") + "[FOBPoint]=@FOBPoint";
								SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.Char, 80, EvalSqlString(false, true, FOBPoint));
								updated = true;
								first = false;
							}
							if (PrivStyleNum != _privStyleNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[PrivStyleNum]=@PrivStyleNum";
								SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.Char, 48, EvalSqlString(false, true, PrivStyleNum));
								updated = true;
								first = false;
							}
							if (PrivSerialNo != _privSerialNo)
							{
								cmd.CommandText += (first ? "" : ",") + "[PrivSerialNo]=@PrivSerialNo";
								SqlHelper.AddWithValue(cmd, "@PrivSerialNo", SqlDbType.Char, 40, EvalSqlString(false, true, PrivSerialNo));
								updated = true;
								first = false;
							}
							// InActiveDate and EffectiveDate hold the project's Date type and are
							// passed straight to the helper. Either one can be null, which is what
							// the constructors set by default.
							if (InActiveDate != _inActiveDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[InActiveDate]=@InActiveDate";
								SqlHelper.AddWithValue(cmd, "@InActiveDate", InActiveDate);
								updated = true;
								first = false;
							}
							if (Collection != _collection)
							{
								cmd.CommandText += (first ? "" : ",") + "[Collection]=@Collection";
								SqlHelper.AddWithValue(cmd, "@Collection", SqlDbType.Char, 80, EvalSqlString(false, true, Collection));
								updated = true;
								first = false;
							}
							if (RollLength != _rollLength)
							{
								cmd.CommandText += (first ? "" : ",") + "[RollLength]=@RollLength";
								SqlHelper.AddWithValue(cmd, "@RollLength", RollLength);
								updated = true;
								first = false;
							}
							if (RollWidth != _rollWidth)
							{
								cmd.CommandText += (first ? "" : ",") + "[RollWidth]=@RollWidth";
								SqlHelper.AddWithValue(cmd, "@RollWidth", RollWidth);
								updated = true;
								first = false;
							}
							if (Backing != _backing)
							{
								cmd.CommandText += (first ? "" : ",") + "[Backing]=@Backing";
								SqlHelper.AddWithValue(cmd, "@Backing", SqlDbType.Char, 80, EvalSqlString(false, true, this.Backing));
								updated = true;
								first = false;
							}
							if (PileHeight != _pileHeight)
							{
								cmd.CommandText += (first ? "" : ",") + "[PileHeight]=@PileHeight";
								SqlHelper.AddWithValue(cmd, "@PileHeight", PileHeight);
								updated = true;
								first = false;
							}
							if (Weight != _weight)
							{
								cmd.CommandText += (first ? "" : ",") + "[Weight]=@Weight";
								SqlHelper.AddWithValue(cmd, "@Weight", Weight);
								updated = true;
								first = false;
							}
							if (ToxicityNum != _toxicityNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[ToxicityNum]=@ToxicityNum";
								SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.Char, 20, EvalSqlString(false, true, ToxicityNum));
								updated = true;
								first = false;
							}
							// ItemLength and ItemWidth are 7-character strings, while RollLength
							// and RollWidth are doubles. The two pairs are stored and compared
							// differently.
							if (ItemLength != _itemLength)
							{
								cmd.CommandText += (first ? "" : ",") + "[ItemLength]=@ItemLength";
								SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.Char, 7, EvalSqlString(false, true, ItemLength));
								updated = true;
								first = false;
							}
							if (ItemWidth != _itemWidth)
							{
								cmd.CommandText += (first ? "" : ",") + "[ItemWidth]=@ItemWidth";
								SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.Char, 7, EvalSqlString(false, true, ItemWidth));
								updated = true;
								first = false;
							}
							if (FHANum != _fHANum)
							{
								cmd.CommandText += (first ? "" : ",") + "[FHANum]=@FHANum";
								SqlHelper.AddWithValue(cmd, "@FHANum", SqlDbType.Char, 15, EvalSqlString(false, true, FHANum));
								updated = true;
								first = false;
							}
							if (MSRP != _mSRP)
							{
								cmd.CommandText += (first ? "" : ",") + "[MSRP]=@MSRP";
								SqlHelper.AddWithValue(cmd, "@MSRP", MSRP);
								updated = true;
								first = false;
							}
							if (UserField != _userField)
							{
								cmd.CommandText += (first ? "" : ",") + "[UserField]=@UserField";
								SqlHelper.AddWithValue(cmd, "@UserField", SqlDbType.Char, 15, EvalSqlString(false, true, UserField));
								updated = true;
								first = false;
							}
							if (SenderID != _senderID)
							{
								cmd.CommandText += (first ? "" : ",") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.Char, 15, EvalSqlString(false, true, SenderID));
								updated = true;
								first = false;
							}
							if (AcctNum != _acctNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[AcctNum]=@AcctNum";
								SqlHelper.AddWithValue(cmd, "@AcctNum", SqlDbType.Char, 30, EvalSqlString(false, true, AcctNum));
								updated = true;
								first = false;
							}
							// Init reads MergeFlag as a byte and converts it, but this block binds
							// it as a bool.
							if (MergeFlag != _mergeFlag)
							{
								cmd.CommandText += (first ? "" : ",") + "[MergeFlag]=@MergeFlag";
								SqlHelper.AddWithValue(cmd, "@MergeFlag", MergeFlag);
								updated = true;
								first = false;
							}
							if (EffectiveDate != _effectiveDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[EffectiveDate]=@EffectiveDate";
								SqlHelper.AddWithValue(cmd, "@EffectiveDate", EffectiveDate);
								updated = true;
								first = false;
							}
							if (UnitsinCarton != _unitsinCarton)
							{
								cmd.CommandText += (first ? "" : ",") + "[UnitsinCarton]=@UnitsinCarton";
								SqlHelper.AddWithValue(cmd, "@UnitsinCarton", UnitsinCarton);
								updated = true;
								first = false;
							}
							// CartonUOM has the same 2-character width as PrCode, and Xtra below
							// is the widest Char column at 192.
							if (CartonUOM != _cartonUOM)
							{
								cmd.CommandText += (first ? "" : ",") + "[CartonUOM]=@CartonUOM";
								SqlHelper.AddWithValue(cmd, "@CartonUOM", SqlDbType.Char, 2, EvalSqlString(false, true, CartonUOM));
								updated = true;
								first = false;
							}
							if (Xtra != _xtra)
							{
								cmd.CommandText += (first ? "" : ",") + "[Xtra]=@Xtra";
								SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.Char, 192, EvalSqlString(false, true, Xtra));
								updated = true;
								first = false;
							}
							// InsertDateTime is nullable. The lifted != treats null versus a value
							// as a change and two nulls as equal.
							if (InsertDateTime != _insertDateTime)
							{
								cmd.CommandText += (first ? "" : ",") + "[InsertDateTime]=@InsertDateTime";
								SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
								updated = true;
								first = false;
							}
							// DLFileName is the last column the UPDATE can set. The four audit
							// columns after it never enter the SET list.
							if (DLFileName != _dLFileName)
							{
								cmd.CommandText += (first ? "" : ",") + "[DLFileName]=@DLFileName";
								SqlHelper.AddWithValue(cmd, "@DLFileName", SqlDbType.VarChar, DLFILENAME_SIZE, EvalSqlString(false, true, DLFileName));
								updated = true;
								first = false;
							}

							// The leading space separates this clause from the last SET item, and
							// the trailing space separates it from the AND added next.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
				
							// The WHERE parameters are added even when no column changed and the
							// command is never run.
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// In SQL, = never matches NULL, so a null timestamp needs IS NULL. In
							// either case the row is only updated if its stored
							// LastChangedDateTime still equals the value this object holds. If
							// another save has changed it since, the WHERE clause matches no row.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
		
							// With no changed columns, nothing is sent and Refresh is skipped, but
							// PostSave still runs.
							if (updated)
							{
								// Execute update.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								// The helper receives 1 along with the command. Its result is
								// recorded under "Save" whether it succeeded or failed.
								responses.AddResult("Save", response);

								// Refresh reloads every column, including audit values the UPDATE
								// did not write, and resets the cache so nothing is pending. Its
								// boolean result is not checked, so a failed reload does not show
								// up in the responses.
								if (!response.IsError)
								{
									// Refresh our object from the database.
									Refresh();
								}
							}

							PostSave(responses, skipValidation);
						}
					}
					else
					{
						// The insert branch follows the same order as the update: create the
						// responses, run PreSave, then validate unless skipValidation is set.
						responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(responses, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							responses.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!responses.IsError)
						{
							// Lists 52 columns, PrCode through DLFileName. SeqNum and the four
							// audit columns are left out, so the statement sends no value for
							// them, and Refresh picks up whatever the new row holds.
							cmd.CommandText = "INSERT INTO [dbo].[BTRProducts] ([PrCode],[Manufacturer],[Supplier],[PrivLabelCo],[Supplier_Style],[Private_Style],[FiberManf],[RollCost],[CutCost],[PadCost],[ContractLabor],[RetailLabor],[FreightFactor],[SpecialRollCost],[SpecialCutCost],[PurchaseRebate],[AdvertisingRebate],[StyleType],[SampleType],[FiberType],[AdhesiveType],[SeamSealer],[Quality],[Warranty],[StyleNum],[Units],[SerialNo],[FOBPoint],[PrivStyleNum],[PrivSerialNo],[InActiveDate],[Collection],[RollLength],[RollWidth],[Backing],[PileHeight],[Weight],[ToxicityNum],[ItemLength],[ItemWidth],[FHANum],[MSRP],[UserField],[SenderID],[AcctNum],[MergeFlag],[EffectiveDate],[UnitsinCarton],[CartonUOM],[Xtra],[InsertDateTime],[DLFileName]) VALUES (@PrCode,@Manufacturer,@Supplier,@PrivLabelCo,@Supplier_Style,@Private_Style,@FiberManf,@RollCost,@CutCost,@PadCost,@ContractLabor,@RetailLabor,@FreightFactor,@SpecialRollCost,@SpecialCutCost,@PurchaseRebate,@AdvertisingRebate,@StyleType,@SampleType,@FiberType,@AdhesiveType,@SeamSealer,@Quality,@Warranty,@StyleNum,@Units,@SerialNo,@FOBPoint,@PrivStyleNum,@PrivSerialNo,@InActiveDate,@Collection,@RollLength,@RollWidth,@Backing,@PileHeight,@Weight,@ToxicityNum,@ItemLength,@ItemWidth,@FHANum,@MSRP,@UserField,@SenderID,@AcctNum,@MergeFlag,@EffectiveDate,@UnitsinCarton,@CartonUOM,@Xtra,@InsertDateTime,@DLFileName)";

							// Every listed column gets a parameter whether or not it was edited,
							// using the same types and widths as the update path. The parameter
							// names must match the VALUES list one for one.
							SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.Char, 2, EvalSqlString(false, true, PrCode));
							SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.Char, 80, EvalSqlString(false, true, this.Manufacturer));
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.Char, 80, EvalSqlString(false, true, this.Supplier));
							SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.Char, 80, EvalSqlString(false, true, PrivLabelCo));
							SqlHelper.AddWithValue(cmd, "@Supplier_Style", SqlDbType.Char, 80, EvalSqlString(false, true, Supplier_Style));
							SqlHelper.AddWithValue(cmd, "@Private_Style", SqlDbType.Char, 80, EvalSqlString(false, true, Private_Style));
							SqlHelper.AddWithValue(cmd, "@FiberManf", SqlDbType.Char, 80, EvalSqlString(false, true, this.FiberManf));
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
							SqlHelper.AddWithValue(cmd, "@StyleType", SqlDbType.Char, 80, EvalSqlString(false, true, this.StyleType));
							SqlHelper.AddWithValue(cmd, "@SampleType", SqlDbType.Char, 15, EvalSqlString(false, true, this.SampleType));
							SqlHelper.AddWithValue(cmd, "@FiberType", SqlDbType.Char, 15, EvalSqlString(false, true, FiberType));
							SqlHelper.AddWithValue(cmd, "@AdhesiveType", SqlDbType.Char, 15, EvalSqlString(false, true, AdhesiveType));
							SqlHelper.AddWithValue(cmd, "@SeamSealer", SqlDbType.Char, 15, EvalSqlString(false, true, this.SeamSealer));
							SqlHelper.AddWithValue(cmd, "@Quality", SqlDbType.Char, 15, EvalSqlString(false, true, this.Quality));
							SqlHelper.AddWithValue(cmd, "@Warranty", SqlDbType.Char, 15, EvalSqlString(false, true, this.Warranty));
							SqlHelper.AddWithValue(cmd, "@StyleNum", SqlDbType.Char, 48, EvalSqlString(false, true, StyleNum));
							SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.Char, 5, EvalSqlString(false, true, Units));
							SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.Char, 40, EvalSqlString(false, true, SerialNo));
							SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.Char, 80, EvalSqlString(false, true, FOBPoint));
							SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.Char, 48, EvalSqlString(false, true, PrivStyleNum));
							SqlHelper.AddWithValue(cmd, "@PrivSerialNo", SqlDbType.Char, 40, EvalSqlString(false, true, PrivSerialNo));
							SqlHelper.AddWithValue(cmd, "@InActiveDate", InActiveDate);
							SqlHelper.AddWithValue(cmd, "@Collection", SqlDbType.Char, 80, EvalSqlString(false, true, Collection));
							SqlHelper.AddWithValue(cmd, "@RollLength", RollLength);
							SqlHelper.AddWithValue(cmd, "@RollWidth", RollWidth);
							SqlHelper.AddWithValue(cmd, "@Backing", SqlDbType.Char, 80, EvalSqlString(false, true, this.Backing));
							SqlHelper.AddWithValue(cmd, "@PileHeight", PileHeight);
							SqlHelper.AddWithValue(cmd, "@Weight", Weight);
							SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.Char, 20, EvalSqlString(false, true, ToxicityNum));
							SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.Char, 7, EvalSqlString(false, true, ItemLength));
							SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.Char, 7, EvalSqlString(false, true, ItemWidth));
							SqlHelper.AddWithValue(cmd, "@FHANum", SqlDbType.Char, 15, EvalSqlString(false, true, FHANum));
							SqlHelper.AddWithValue(cmd, "@MSRP", MSRP);
							SqlHelper.AddWithValue(cmd, "@UserField", SqlDbType.Char, 15, EvalSqlString(false, true, UserField));
							SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.Char, 15, EvalSqlString(false, true, SenderID));
							SqlHelper.AddWithValue(cmd, "@AcctNum", SqlDbType.Char, 30, EvalSqlString(false, true, AcctNum));
							SqlHelper.AddWithValue(cmd, "@MergeFlag", MergeFlag);
							SqlHelper.AddWithValue(cmd, "@EffectiveDate", EffectiveDate);
							SqlHelper.AddWithValue(cmd, "@UnitsinCarton", UnitsinCarton);
							SqlHelper.AddWithValue(cmd, "@CartonUOM", SqlDbType.Char, 2, EvalSqlString(false, true, CartonUOM));
							SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.Char, 192, EvalSqlString(false, true, Xtra));
							SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
							SqlHelper.AddWithValue(cmd, "@DLFileName", SqlDbType.VarChar, DLFILENAME_SIZE, EvalSqlString(false, true, DLFileName));

							// Execute insert.
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							// This response carries the identity that the success branch below
							// copies into SeqNum.
							responses.AddResult("Save", response);

				
							// SeqNum must take the returned identity before Refresh runs, because
							// Refresh selects by SeqNum and would otherwise look for 0. From then
							// on the object counts as existing, so a second Save updates instead
							// of inserting again.
							if (!response.IsError)
							{
								// Refresh AutoNumber.
								SeqNum = response.Identity;

								// Refresh our object from the database.
								Refresh();
							}

							// PostSave runs whether or not the insert reported an error, as long
							// as PreSave and validation passed.
							PostSave(responses, skipValidation);
						}
					}
				} // using
			}
			catch (Exception exception)
			{
				// The exception is logged and turned into a "Save" error entry instead of being
				// rethrown.
				LOG.Error(exception);
				if (responses == null)
				{
					// Built here when the exception came before either branch created its list,
					// for example while obtaining the command. ExistsInDatabase chooses the
					// operation label.
					responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				responses.AddResult("Save", exception);
			}
			return responses;
		}

		/// <summary>
		/// Reloads this object by SeqNum, overwriting every property and cached field, so unsaved
		/// edits are lost. It returns false and changes nothing when no row matches, for example
		/// when SeqNum is 0. It also returns false after logging an exception, but if Init throws
		/// partway through, the columns before the failing one are already overwritten.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshSucceeded = false;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
					cmd.CommandText = BTRProducts.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
	
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// SeqNum is the identity key, so at most one row is read.
						if (rs.Read())
						{
							Init(rs);
							refreshSucceeded = true;
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				refreshSucceeded = false;
			}
			return refreshSucceeded;
		}

		/// <summary>
		/// Selects all 57 columns in the order Init reads them; Refresh and both Get overloads
		/// append their own WHERE clause. The WITH(NOLOCK) hint reads without taking shared locks,
		/// so a read can see another session's uncommitted changes.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [BTRProducts].[SeqNum],[BTRProducts].[PrCode],[BTRProducts].[Manufacturer],[BTRProducts].[Supplier],[BTRProducts].[PrivLabelCo],[BTRProducts].[Supplier_Style],[BTRProducts].[Private_Style],[BTRProducts].[FiberManf],[BTRProducts].[RollCost],[BTRProducts].[CutCost],[BTRProducts].[PadCost],[BTRProducts].[ContractLabor],[BTRProducts].[RetailLabor],[BTRProducts].[FreightFactor],[BTRProducts].[SpecialRollCost],[BTRProducts].[SpecialCutCost],[BTRProducts].[PurchaseRebate],[BTRProducts].[AdvertisingRebate],[BTRProducts].[StyleType],[BTRProducts].[SampleType],[BTRProducts].[FiberType],[BTRProducts].[AdhesiveType],[BTRProducts].[SeamSealer],[BTRProducts].[Quality],[BTRProducts].[Warranty],[BTRProducts].[StyleNum],[BTRProducts].[Units],[BTRProducts].[SerialNo],[BTRProducts].[FOBPoint],[BTRProducts].[PrivStyleNum],[BTRProducts].[PrivSerialNo],[BTRProducts].[InActiveDate],[BTRProducts].[Collection],[BTRProducts].[RollLength],[BTRProducts].[RollWidth],[BTRProducts].[Backing],[BTRProducts].[PileHeight],[BTRProducts].[Weight],[BTRProducts].[ToxicityNum],[BTRProducts].[ItemLength],[BTRProducts].[ItemWidth],[BTRProducts].[FHANum],[BTRProducts].[MSRP],[BTRProducts].[UserField],[BTRProducts].[SenderID],[BTRProducts].[AcctNum],[BTRProducts].[MergeFlag],[BTRProducts].[EffectiveDate],[BTRProducts].[UnitsinCarton],[BTRProducts].[CartonUOM],[BTRProducts].[Xtra],[BTRProducts].[InsertDateTime],[BTRProducts].[DLFileName],[BTRProducts].[InsertedBy],[BTRProducts].[InsertedDateTime],[BTRProducts].[LastChangedBy],[BTRProducts].[LastChangedDateTime] FROM [dbo].[BTRProducts] WITH(NOLOCK) ";

		/// <summary>
		/// Loads one row by key. It returns null both when no row matches and when an exception was
		/// logged, so callers cannot tell the two cases apart.
		/// </summary>
		public static BTRProducts Get(int SeqNum)
		{
			BTRProducts btrproducts = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BTRProducts.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor runs Init, so the returned object has no
							// pending changes.
							btrproducts = new BTRProducts(rs);
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				btrproducts = null;
			}

			return btrproducts;
		}

		public static List<BTRProducts> Get(List<int> SeqNum)
		{
			List<BTRProducts> btrproductss = new List<BTRProducts>();

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BTRProducts.BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{ 
							btrproductss.Add(new BTRProducts(rs));
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				btrproductss = new List<BTRProducts>();
			}
			return btrproductss;
		}


		/// <summary>
		/// Drops unsaved edits by copying every cached field back into its property, SeqNum and the
		/// audit fields included. After Merge or direct property changes, this restores the last
		/// loaded or saved state. After a successful Delete it keeps the cleared key, because
		/// Delete wrote both the properties and the cache.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;	PrCode = _prCode;	Manufacturer = _manufacturer;	Supplier = _supplier;	PrivLabelCo = _privLabelCo;	Supplier_Style = _supplier_Style;	Private_Style = _private_Style;	FiberManf = _fiberManf;	RollCost = _rollCost;	CutCost = _cutCost;	PadCost = _padCost;	ContractLabor = _contractLabor;	RetailLabor = _retailLabor;	FreightFactor = _freightFactor;	SpecialRollCost = _specialRollCost;	SpecialCutCost = _specialCutCost;	PurchaseRebate = _purchaseRebate;	AdvertisingRebate = _advertisingRebate;	StyleType = _styleType;	SampleType = _sampleType;	FiberType = _fiberType;	AdhesiveType = _adhesiveType;	SeamSealer = _seamSealer;	Quality = _quality;	Warranty = _warranty;	StyleNum = _styleNum;	Units = _units;	SerialNo = _serialNo;	FOBPoint = _fOBPoint;	PrivStyleNum = _privStyleNum;	PrivSerialNo = _privSerialNo;	InActiveDate = _inActiveDate;	Collection = _collection;	RollLength = _rollLength;	RollWidth = _rollWidth;	Backing = _backing;	PileHeight = _pileHeight;	Weight = _weight;	ToxicityNum = _toxicityNum;	ItemLength = _itemLength;	ItemWidth = _itemWidth;	FHANum = _fHANum;	MSRP = _mSRP;	UserField = _userField;	SenderID = _senderID;	AcctNum = _acctNum;	MergeFlag = _mergeFlag;	EffectiveDate = _effectiveDate;	UnitsinCarton = _unitsinCarton;	CartonUOM = _cartonUOM;	Xtra = _xtra;	InsertDateTime = _insertDateTime;	DLFileName = _dLFileName;	InsertedBy = _insertedBy;	InsertedDateTime = _insertedDateTime;	LastChangedBy = _lastChangedBy;	LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the row by SeqNum. Unlike Save there is no PreSave step; validation runs first
		/// unless skipped, and a validation error stops the delete.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The responses are created up front, unlike in Save, so the catch block always has a
			// list to add to.
			OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{			
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						responses.Validation = validator.Validate(ModelOperation.Delete);
					}
	
					if (!responses.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[BTRProducts] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						// The helper's result is recorded under "Delete", and PostDelete then runs
						// whether or not the delete reported an error.
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responses.AddResult("Delete", response);
		
						PostDelete(responses);
		
						// On success, the key and audit fields are cleared in both property and
						// cache, so ExistsInDatabase becomes false. The other columns keep their
						// values and cache, so a later Save inserts them as a new row with a new
						// SeqNum.
						if (!response.IsError)
						{
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;

						}
					}
				} // using
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				// The exception is logged and recorded as a "Delete" error, and SeqNum and the
				// audit fields keep their values.
				responses.AddResult("Delete", exception);
			}
			return responses;
		}

		public override string ToString()
		{
			// Returns only the type name, the same for every instance, never any column value.
			return "BTRProducts";
		}

		public override bool Equals(object obj)
		{
			// Two instances are equal when their SeqNum matches, whatever their other values. As a
			// result, all unsaved objects with SeqNum 0 are equal to one another. Because the
			// check uses is, an instance of a derived type can also compare equal.
			return obj != null
				&& obj is BTRProducts
				&& ((BTRProducts) obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			// The hash follows SeqNum, so it changes when an insert assigns the key or Delete
			// clears it. An instance placed in a hash-based collection before that change will not
			// be found under its new hash.
			return SeqNum.GetHashCode();
		}

	}
}
