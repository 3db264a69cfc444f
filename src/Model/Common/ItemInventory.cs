/*
 * Maps one row of the dbo.ItemInventory table to an object, loads it, and writes it back with
 * parameterized SQL. Each column has a public property holding the current value and a private
 * field holding the value as last loaded or saved. Save compares the two to build an UPDATE of
 * only the changed columns, while a zero SystemRefNum sends it down the INSERT path instead. Rows
 * are read through BASE_QUERY, whose column order must match the ordinals Init reads, and a
 * successful write calls Refresh so both copies match the stored row again. Static helpers run
 * narrower queries and single-column updates, and two members build new records from a purchase
 * order or an order line.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;
using Zenlavo.Model.Validation;
using System.Security;
using System.IO;
using System.Text;
using Zenlavo.Model.Find;
using Zenlavo.Locking;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Inventory record keyed by the identity column SystemRefNum. It exposes SeqNum as its comment
	/// record number, SystemRefNum as its attachment parameter, and the Item_Num and SeqNum pair as
	/// its lock values.
	/// </summary>
	public class ItemInventory : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, ILockable
	{
		/// <summary>
		/// Logs exceptions caught in Save, Refresh, Delete and the two SystemRefNum lookups; the
		/// other static queries either return a fallback without logging or let exceptions reach
		/// the caller.
		/// </summary>
		private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(ItemInventory).FullName);

		#region Constants

		/// <summary>
		/// Table and column names of the mapped table. The SQL in this class spells the names out
		/// literally rather than reading these constants, so renaming a column means changing both
		/// the constant and every statement.
		/// </summary>
		public static readonly string TABLE = "ItemInventory";
		public static readonly string CN_SystemRefNum = "SystemRefNum";
		public static readonly string CN_Item_Num = "Item_Num";
		public static readonly string CN_Pr_Code = "Pr_Code";
		public static readonly string CN_Manf = "Manf";
		public static readonly string CN_Units = "Units";
		public static readonly string CN_Style = "Style";
		public static readonly string CN_Color = "Color";
		public static readonly string CN_Qty_Used = "Qty_Used";
		public static readonly string CN_Qty_Rcvd = "Qty_Rcvd";
		public static readonly string CN_Qty_Resv = "Qty_Resv";
		public static readonly string CN_Qty_Avail = "Qty_Avail";
		public static readonly string CN_Unit_Price = "Unit_Price";
		public static readonly string CN_Inv_Date = "Inv_Date";
		public static readonly string CN_Supplier = "Supplier";
		public static readonly string CN_Date_Rcvd = "Date_Rcvd";
		public static readonly string CN_Freight = "Freight";
		public static readonly string CN_Net_Cost = "Net_Cost";
		public static readonly string CN_Grs_Cost = "Grs_Cost";
		public static readonly string CN_Inv_Num = "Inv_Num";
		public static readonly string CN_Comments = "Comments";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_LadingNum = "LadingNum";
		public static readonly string CN_SerialNo = "SerialNo";
		public static readonly string CN_RunLot = "RunLot";
		public static readonly string CN_Location = "Location";
		public static readonly string CN_PrivLabelCo = "PrivLabelCo";
		public static readonly string CN_PONumber = "PONumber";
		public static readonly string CN_SoftReserve = "SoftReserve";
		public static readonly string CN_Load = "Load";
		public static readonly string CN_Sidemark = "Sidemark";
		public static readonly string CN_ItemLength = "ItemLength";
		public static readonly string CN_ItemWidth = "ItemWidth";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_Stock = "Stock";
		public static readonly string CN_ERRM = "ERRM";
		public static readonly string CN_ColorNum = "ColorNum";
		public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_Source = "Source";
		public static readonly string CN_AP_Voided = "AP_Voided";
		public static readonly string CN_UserReal1 = "UserReal1";
		public static readonly string CN_BuyQty = "BuyQty";
		public static readonly string CN_BuyQtyUnit = "BuyQtyUnit";
		public static readonly string CN_BatchNum = "BatchNum";
		public static readonly string CN_Trans_Date = "Trans_Date";
		public static readonly string CN_UseExtendedHistory = "UseExtendedHistory";
		public static readonly string CN_Collection = "Collection";
		public static readonly string CN_PriceCode = "PriceCode";
		public static readonly string CN_Construction = "Construction";
		public static readonly string CN_CountryofOrigin = "CountryofOrigin";
		public static readonly string CN_FiberType = "FiberType";
		public static readonly string CN_PrivCollection = "PrivCollection";
		public static readonly string CN_InitalValue = "InitalValue";
		public static readonly string CN_Instate = "Instate";
		public static readonly string CN_UseTotalValueEntered = "UseTotalValueEntered";
		public static readonly string CN_ReceivedBy = "ReceivedBy";
		public static readonly string CN_Received_Cost = "Received_Cost";
		#region maxlengths

		/// <summary>
		/// Passed as the parameter size alongside the VarChar type whenever Save sends the matching
		/// string column, in both the UPDATE and the INSERT branch.
		/// </summary>
		public static readonly int ITEM_NUM_SIZE = 48;
		public static readonly int PR_CODE_SIZE = 2;
		public static readonly int MANF_SIZE = 80;
		public static readonly int UNITS_SIZE = 4;
		public static readonly int STYLE_SIZE = 80;
		public static readonly int COLOR_SIZE = 80;
		public static readonly int INV_DATE_SIZE = 9;
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int DATE_RCVD_SIZE = 9;
		public static readonly int INV_NUM_SIZE = 22;
		public static readonly int COMMENTS_SIZE = 30;
		public static readonly int LADINGNUM_SIZE = 12;
		public static readonly int SERIALNO_SIZE = 40;
		public static readonly int RUNLOT_SIZE = 48;
		public static readonly int LOCATION_SIZE = 12;
		public static readonly int PRIVLABELCO_SIZE = 80;
		public static readonly int PONUMBER_SIZE = 12;
		public static readonly int SIDEMARK_SIZE = 20;
		public static readonly int ITEMLENGTH_SIZE = 7;
		public static readonly int ITEMWIDTH_SIZE = 7;
		public static readonly int COLORNUM_SIZE = 80;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly int BUYQTYUNIT_SIZE = 6;
		public static readonly int COLLECTION_SIZE = 80;
		public static readonly int PRICECODE_SIZE = 10;
		public static readonly int CONSTRUCTION_SIZE = 30;
		public static readonly int PRIVCOLLECTION_SIZE = 80;
		public static readonly int RECEIVEDBY_SIZE = 100;
		#endregion maxlengths

		#endregion Constants

		#region Members

		/// <summary>
		/// Cached column values as last read from or written to the database, one per column. Save
		/// treats a property as changed only when it differs from its field here. Init overwrites
		/// both copies, and ResetFromCached copies these back into the properties to discard edits.
		/// </summary>
		private int _systemRefNum;
		private string _item_Num;
		private string _pr_Code;
		private string _manf;
		private string _units;
		private string _style;
		private string _color;
		private double _qty_Used;
		private double _qty_Rcvd;
		private double _qty_Resv;
		private double _qty_Avail;
		private double _unit_Price;
		private Date _inv_Date;
		private string _supplier;
		private Date _date_Rcvd;
		private double _freight;
		private double _net_Cost;
		private double _grs_Cost;
		private string _inv_Num;
		private string _comments;
		private int _seqNum;
		private string _ladingNum;
		private string _serialNo;
		private string _runLot;
		private string _location;
		private string _privLabelCo;
		private string _pONumber;
		private bool _softReserve;
		private double _load;
		private string _sidemark;
		private string _itemLength;
		private string _itemWidth;
		private int _store;
		private bool _stock;
		private bool _eRRM;
		private string _colorNum;
		private int _priceListSeqNum;
		private int _colorSeqNum;
		private string _insertedBy;
		/// <summary>
		/// The audit timestamps are nullable and read with GetNullableDate, unlike Inv_Date and
		/// Date_Rcvd, which use the model's own Date type parsed from a string column.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private string _source;
		private bool _aP_Voided;
		private double _userReal1;
		private double _buyQty;
		private string _buyQtyUnit;
		private int _batchNum;
		private DateTime? _trans_Date;
		private bool _useExtendedHistory;
		private string _collection;
		private string _priceCode;
		private string _construction;
		private int _countryofOrigin;
		private int _fiberType;
		private string _privCollection;
		private double _initalValue;
		private bool _instate;
		private bool _useTotalValueEntered;
		private string _receivedBy;
		private double _received_Cost;
		#endregion Members

		#region Constructors

		/// <summary>
		/// Sets every property and its cached field to the same default, so a new instance reports
		/// no pending changes and, with SystemRefNum zero, counts as not yet in the database.
		/// Strings start empty rather than null, and the two Date values and the nullable DateTimes
		/// start as null.
		/// </summary>
		public ItemInventory() : base()
		{
			_systemRefNum = SystemRefNum = 0;
			_item_Num = Item_Num = "";
			_pr_Code = Pr_Code = "";
			_manf = Manf = "";
			_units = Units = "";
			_style = Style = "";
			_color = Color = "";
			_qty_Used = Qty_Used = 0;
			_qty_Rcvd = Qty_Rcvd = 0;
			_qty_Resv = Qty_Resv = 0;
			_qty_Avail = Qty_Avail = 0;
			_unit_Price = Unit_Price = 0;
			_inv_Date = Inv_Date = null;
			_supplier = Supplier = "";
			_date_Rcvd = Date_Rcvd = null;
			_freight = Freight = 0;
			_net_Cost = Net_Cost = 0;
			_grs_Cost = Grs_Cost = 0;
			_inv_Num = Inv_Num = "";
			_comments = Comments = "";
			_seqNum = SeqNum = 0;
			_ladingNum = LadingNum = "";
			_serialNo = SerialNo = "";
			_runLot = RunLot = "";
			_location = Location = "";
			_privLabelCo = PrivLabelCo = "";
			_pONumber = PONumber = "";
			_softReserve = SoftReserve = false;
			_load = Load = 0;
			_sidemark = Sidemark = "";
			_itemLength = ItemLength = "";
			_itemWidth = ItemWidth = "";
			_store = Store = 0;
			_stock = Stock = false;
			_eRRM = ERRM = false;
			_colorNum = ColorNum = "";
			_priceListSeqNum = PriceListSeqNum = 0;
			_colorSeqNum = ColorSeqNum = 0;
			_insertedBy = InsertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;
			_source = Source = "";
			_aP_Voided = AP_Voided = false;
			_userReal1 = UserReal1 = 0;
			_buyQty = BuyQty = 0;
			_buyQtyUnit = BuyQtyUnit = "";
			_batchNum = BatchNum = 0;
			_trans_Date = Trans_Date = null;
			_useExtendedHistory = UseExtendedHistory = false;
			_collection = Collection = "";
			_priceCode = PriceCode = "";
			_construction = Construction = "";
			_countryofOrigin = CountryofOrigin = 0;
			_fiberType = FiberType = 0;
			_privCollection = PrivCollection = "";
			_initalValue = InitalValue = 0;
			_instate = Instate = false;
			_useTotalValueEntered = UseTotalValueEntered = false;
			_receivedBy = ReceivedBy = "";
			_received_Cost = Received_Cost = 0;
			// AddOnInit receives true only here. The copy and reader constructors chain through
			// this one and then call it again with false, so they reach AddOnInit twice.
			AddOnInit(true);
		}

		/// <summary>
		/// Copies every column from another instance into both the property and its cached field,
		/// so the copy starts with no pending changes. With clearPrimaryKey left true, SystemRefNum
		/// stays zero, making the copy an unsaved record whose Save inserts a new row with every
		/// column. Pass false to keep the key so that Save updates the source's row instead.
		/// </summary>
		public ItemInventory(ItemInventory iteminventory, bool clearPrimaryKey = true) : this()
		{
			// A null source keeps the defaults, and this early return skips AddOnInit(false), so
			// only the default constructor's call with true is made.
			if (iteminventory == null) return;

			if (!clearPrimaryKey)
				SystemRefNum = _systemRefNum = iteminventory.SystemRefNum;
			Item_Num = _item_Num = iteminventory.Item_Num;
			Pr_Code = _pr_Code = iteminventory.Pr_Code;
			Manf = _manf = iteminventory.Manf;
			Units = _units = iteminventory.Units;
			Style = _style = iteminventory.Style;
			Color = _color = iteminventory.Color;
			Qty_Used = _qty_Used = iteminventory.Qty_Used;
			Qty_Rcvd = _qty_Rcvd = iteminventory.Qty_Rcvd;
			Qty_Resv = _qty_Resv = iteminventory.Qty_Resv;
			Qty_Avail = _qty_Avail = iteminventory.Qty_Avail;
			Unit_Price = _unit_Price = iteminventory.Unit_Price;
			Inv_Date = _inv_Date = iteminventory.Inv_Date;
			Supplier = _supplier = iteminventory.Supplier;
			Date_Rcvd = _date_Rcvd = iteminventory.Date_Rcvd;
			Freight = _freight = iteminventory.Freight;
			Net_Cost = _net_Cost = iteminventory.Net_Cost;
			Grs_Cost = _grs_Cost = iteminventory.Grs_Cost;
			Inv_Num = _inv_Num = iteminventory.Inv_Num;
			Comments = _comments = iteminventory.Comments;
			SeqNum = _seqNum = iteminventory.SeqNum;
			LadingNum = _ladingNum = iteminventory.LadingNum;
			SerialNo = _serialNo = iteminventory.SerialNo;
			RunLot = _runLot = iteminventory.RunLot;
			Location = _location = iteminventory.Location;
			PrivLabelCo = _privLabelCo = iteminventory.PrivLabelCo;
			PONumber = _pONumber = iteminventory.PONumber;
			SoftReserve = _softReserve = iteminventory.SoftReserve;
			Load = _load = iteminventory.Load;
			Sidemark = _sidemark = iteminventory.Sidemark;
			ItemLength = _itemLength = iteminventory.ItemLength;
			ItemWidth = _itemWidth = iteminventory.ItemWidth;
			Store = _store = iteminventory.Store;
			Stock = _stock = iteminventory.Stock;
			ERRM = _eRRM = iteminventory.ERRM;
			ColorNum = _colorNum = iteminventory.ColorNum;
			PriceListSeqNum = _priceListSeqNum = iteminventory.PriceListSeqNum;
			ColorSeqNum = _colorSeqNum = iteminventory.ColorSeqNum;
			// The audit values are copied as well. However, the INSERT statement in Save does not
			// send them, so on a cleared-key copy they are replaced when Refresh reloads the new
			// row.
			InsertedBy = _insertedBy = iteminventory.InsertedBy;
			InsertedDateTime = _insertedDateTime = iteminventory.InsertedDateTime;
			LastChangedBy = _lastChangedBy = iteminventory.LastChangedBy;
			LastChangedDateTime = _lastChangedDateTime = iteminventory.LastChangedDateTime;
			Source = _source = iteminventory.Source;
			AP_Voided = _aP_Voided = iteminventory.AP_Voided;
			UserReal1 = _userReal1 = iteminventory.UserReal1;
			BuyQty = _buyQty = iteminventory.BuyQty;
			BuyQtyUnit = _buyQtyUnit = iteminventory.BuyQtyUnit;
			BatchNum = _batchNum = iteminventory.BatchNum;
			Trans_Date = _trans_Date = iteminventory.Trans_Date;
			UseExtendedHistory = _useExtendedHistory = iteminventory.UseExtendedHistory;
			Collection = _collection = iteminventory.Collection;
			PriceCode = _priceCode = iteminventory.PriceCode;
			Construction = _construction = iteminventory.Construction;
			CountryofOrigin = _countryofOrigin = iteminventory.CountryofOrigin;
			FiberType = _fiberType = iteminventory.FiberType;
			PrivCollection = _privCollection = iteminventory.PrivCollection;
			InitalValue = _initalValue = iteminventory.InitalValue;
			Instate = _instate = iteminventory.Instate;
			UseTotalValueEntered = _useTotalValueEntered = iteminventory.UseTotalValueEntered;
			ReceivedBy = _receivedBy = iteminventory.ReceivedBy;
			Received_Cost = _received_Cost = iteminventory.Received_Cost;
			AddOnInit(false);
		}

		// internal for the database!!! Should not be exposed for general public consumption. That would break the session, and allow the client to manually create a model.
		internal ItemInventory(SqlDataReader rs) : this()
		{
			// Fills the instance from the reader's current row. The reader must already be
			// positioned by Read and must come from a query with BASE_QUERY's column order.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads the current row by ordinal, in BASE_QUERY's column order, into each property and
		/// its cached field, so afterwards nothing counts as changed. Adding, removing or
		/// reordering a column in BASE_QUERY shifts every later ordinal here. Typed getters such as
		/// GetString and GetDouble throw on a database NULL, so those columns must hold values.
		/// Only InsertedDateTime, LastChangedDateTime and Trans_Date go through GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SystemRefNum = _systemRefNum = rs.GetInt32(0);
			// EvalStringIgnoreTab is applied to every string column read here. Its result, not the
			// raw column text, becomes both the current and the cached value.
			Item_Num = _item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Manf = _manf = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Qty_Used = _qty_Used = rs.GetDouble(7);
			Qty_Rcvd = _qty_Rcvd = rs.GetDouble(8);
			Qty_Resv = _qty_Resv = rs.GetDouble(9);
			Qty_Avail = _qty_Avail = rs.GetDouble(10);
			Unit_Price = _unit_Price = rs.GetDouble(11);
			// Inv_Date and Date_Rcvd are stored as strings and turned into the model's Date type
			// here. IsOnOrder and CreateTagFile treat a null value as no date.
			Inv_Date = _inv_Date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(12));
			Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			Date_Rcvd = _date_Rcvd = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(14));
			Freight = _freight = rs.GetDouble(15);
			Net_Cost = _net_Cost = rs.GetDouble(16);
			Grs_Cost = _grs_Cost = rs.GetDouble(17);
			Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			Comments = _comments = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			SeqNum = _seqNum = rs.GetInt32(20);
			LadingNum = _ladingNum = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			RunLot = _runLot = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			PrivLabelCo = _privLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			PONumber = _pONumber = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			// Flag columns are read as single bytes and converted to bool, with false passed as
			// the fallback to ConvertType. GetByte throws if the column is not a byte-sized type,
			// so the table's flag columns must keep that type.
			SoftReserve = _softReserve = Utilities.ConvertType<bool>(rs.GetByte(27), false);
			Load = _load = rs.GetDouble(28);
			Sidemark = _sidemark = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			ItemLength = _itemLength = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			ItemWidth = _itemWidth = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			Store = _store = rs.GetInt32(32);
			Stock = _stock = Utilities.ConvertType<bool>(rs.GetByte(33), false);
			ERRM = _eRRM = Utilities.ConvertType<bool>(rs.GetByte(34), false);
			ColorNum = _colorNum = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			PriceListSeqNum = _priceListSeqNum = rs.GetInt32(36);
			ColorSeqNum = _colorSeqNum = rs.GetInt32(37);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(39);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(41);
			Source = _source = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			AP_Voided = _aP_Voided = Utilities.ConvertType<bool>(rs.GetByte(43), false);
			UserReal1 = _userReal1 = rs.GetDouble(44);
			BuyQty = _buyQty = rs.GetDouble(45);
			BuyQtyUnit = _buyQtyUnit = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			BatchNum = _batchNum = rs.GetInt32(47);
			Trans_Date = _trans_Date = rs.GetNullableDate(48);
			UseExtendedHistory = _useExtendedHistory = Utilities.ConvertType<bool>(rs.GetByte(49), false);
			Collection = _collection = Utilities.EvalStringIgnoreTab(rs.GetString(50));
			PriceCode = _priceCode = Utilities.EvalStringIgnoreTab(rs.GetString(51));
			Construction = _construction = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			CountryofOrigin = _countryofOrigin = rs.GetInt32(53);
			FiberType = _fiberType = rs.GetInt32(54);
			PrivCollection = _privCollection = Utilities.EvalStringIgnoreTab(rs.GetString(55));
			InitalValue = _initalValue = rs.GetDouble(56);
			Instate = _instate = Utilities.ConvertType<bool>(rs.GetByte(57), false);
			UseTotalValueEntered = _useTotalValueEntered = Utilities.ConvertType<bool>(rs.GetByte(58), false);
			ReceivedBy = _receivedBy = Utilities.EvalStringIgnoreTab(rs.GetString(59));
			Received_Cost = _received_Cost = rs.GetDouble(60);
		}

		/// <summary>
		/// Copies the values from the specified ItemInventory, except for [SystemRefNum]
		/// </summary>
		public void Merge(ItemInventory iteminventory)
		{
			// Copies every column except SystemRefNum into the properties only, leaving the cached
			// fields untouched. Each copied value that differs therefore becomes a pending change
			// for the next Save on this row. The audit values are copied too, and since
			// LastChangedDateTime feeds the UPDATE's WHERE clause, the merged timestamp is the one
			// the next update checks against. A null source copies nothing but still calls
			// AddOnInit(false).
			if (iteminventory != null)
			{
				Item_Num = iteminventory.Item_Num;
				Pr_Code = iteminventory.Pr_Code;
				Manf = iteminventory.Manf;
				Units = iteminventory.Units;
				Style = iteminventory.Style;
				Color = iteminventory.Color;
				Qty_Used = iteminventory.Qty_Used;
				Qty_Rcvd = iteminventory.Qty_Rcvd;
				Qty_Resv = iteminventory.Qty_Resv;
				Qty_Avail = iteminventory.Qty_Avail;
				Unit_Price = iteminventory.Unit_Price;
				Inv_Date = iteminventory.Inv_Date;
				Supplier = iteminventory.Supplier;
				Date_Rcvd = iteminventory.Date_Rcvd;
				Freight = iteminventory.Freight;
				Net_Cost = iteminventory.Net_Cost;
				Grs_Cost = iteminventory.Grs_Cost;
				Inv_Num = iteminventory.Inv_Num;
				Comments = iteminventory.Comments;
				SeqNum = iteminventory.SeqNum;
				LadingNum = iteminventory.LadingNum;
				SerialNo = iteminventory.SerialNo;
				RunLot = iteminventory.RunLot;
				Location = iteminventory.Location;
				PrivLabelCo = iteminventory.PrivLabelCo;
				PONumber = iteminventory.PONumber;
				SoftReserve = iteminventory.SoftReserve;
				Load = iteminventory.Load;
				Sidemark = iteminventory.Sidemark;
				ItemLength = iteminventory.ItemLength;
				ItemWidth = iteminventory.ItemWidth;
				Store = iteminventory.Store;
				Stock = iteminventory.Stock;
				ERRM = iteminventory.ERRM;
				ColorNum = iteminventory.ColorNum;
				PriceListSeqNum = iteminventory.PriceListSeqNum;
				ColorSeqNum = iteminventory.ColorSeqNum;
				InsertedBy = iteminventory.InsertedBy;
				InsertedDateTime = iteminventory.InsertedDateTime;
				LastChangedBy = iteminventory.LastChangedBy;
				LastChangedDateTime = iteminventory.LastChangedDateTime;
				Source = iteminventory.Source;
				AP_Voided = iteminventory.AP_Voided;
				UserReal1 = iteminventory.UserReal1;
				BuyQty = iteminventory.BuyQty;
				BuyQtyUnit = iteminventory.BuyQtyUnit;
				BatchNum = iteminventory.BatchNum;
				Trans_Date = iteminventory.Trans_Date;
				UseExtendedHistory = iteminventory.UseExtendedHistory;
				Collection = iteminventory.Collection;
				PriceCode = iteminventory.PriceCode;
				Construction = iteminventory.Construction;
				CountryofOrigin = iteminventory.CountryofOrigin;
				FiberType = iteminventory.FiberType;
				PrivCollection = iteminventory.PrivCollection;
				InitalValue = iteminventory.InitalValue;
				Instate = iteminventory.Instate;
				UseTotalValueEntered = iteminventory.UseTotalValueEntered;
				ReceivedBy = iteminventory.ReceivedBy;
				Received_Cost = iteminventory.Received_Cost;
			}
			AddOnInit(false);
		}
		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Settable only within the assembly, because Save assigns it from the inserted identity
		/// and Delete resets it to zero. ExistsInDatabase, Equals, GetHashCode and the attachment
		/// parameters all depend on it.
		/// </summary>
		public int SystemRefNum { get; internal set; }
		public string Item_Num { get; set; }
		public string Pr_Code { get; set; }
		public string Manf { get; set; }
		public string Units { get; set; }
		public string Style { get; set; }
		public string Color { get; set; }
		public double Qty_Used { get; set; }
		public double Qty_Rcvd { get; set; }
		public double Qty_Resv { get; set; }
		public double Qty_Avail { get; set; }
		public double Unit_Price { get; set; }
		public Date Inv_Date { get; set; }
		public string Supplier { get; set; }
		public Date Date_Rcvd { get; set; }
		public double Freight { get; set; }
		public double Net_Cost { get; set; }
		public double Grs_Cost { get; set; }
		public string Inv_Num { get; set; }
		public string Comments { get; set; }
		public int SeqNum { get; set; }
		public string LadingNum { get; set; }
		public string SerialNo { get; set; }
		public string RunLot { get; set; }
		public string Location { get; set; }
		public string PrivLabelCo { get; set; }
		public string PONumber { get; set; }
		public bool SoftReserve { get; set; }
		public double Load { get; set; }
		public string Sidemark { get; set; }
		public string ItemLength { get; set; }
		public string ItemWidth { get; set; }
		public int Store { get; set; }
		public bool Stock { get; set; }
		public bool ERRM { get; set; }
		public string ColorNum { get; set; }
		public int PriceListSeqNum { get; set; }
		public int ColorSeqNum { get; set; }
		/// <summary>
		/// The audit properties are also internal to set. Save never writes them to the table, and
		/// the Refresh after a save reloads whatever the row holds.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		public string Source { get; set; }
		public bool AP_Voided { get; set; }
		public double UserReal1 { get; set; }
		public double BuyQty { get; set; }
		public string BuyQtyUnit { get; set; }
		public int BatchNum { get; set; }
		public DateTime? Trans_Date { get; set; }
		public bool UseExtendedHistory { get; set; }
		public string Collection { get; set; }
		public string PriceCode { get; set; }
		public string Construction { get; set; }
		public int CountryofOrigin { get; set; }
		public int FiberType { get; set; }
		public string PrivCollection { get; set; }
		public double InitalValue { get; set; }
		public bool Instate { get; set; }
		public bool UseTotalValueEntered { get; set; }
		public string ReceivedBy { get; set; }
		public double Received_Cost { get; set; }
		#endregion Public Properties

		#region Model Interface Methods

		/// <summary>
		/// Persistence is judged solely by a nonzero key. Save uses this to choose UPDATE over
		/// INSERT, and Delete sets the key back to zero on success.
		/// </summary>
		public override bool ExistsInDatabase { get { return SystemRefNum != 0; } }
		public override bool IsInsert { get { return !ExistsInDatabase; } }
		/// <summary>
		/// Overrided by the instance, in cases where only the default is suitable for the view
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Shows the key as text, so an unsaved record displays "0".
				return SystemRefNum.ToString();
			}
		}
		/// <summary>
		/// Overrided by the instance, in cases where only the default is suitable for the view
		/// </summary>
		public override string DefaultFriendlyName { get { return "ItemInventory"; } }
		/// <summary>
		/// Validates and writes the record, returning an OperationResponseList that holds the
		/// validation result plus either the SQL outcome or the caught exception. For an existing
		/// row, PreSave runs first, then validation unless skipped, then an UPDATE listing only
		/// changed columns. For a new row, the same steps lead to an INSERT of every column except
		/// the key and the audit columns. A successful write is followed by Refresh, and PostSave
		/// runs after the SQL attempt whether or not it reported an error.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList saveResponse = null;
			IDataValidator validator = null;
			try
			{

				// The command comes from DbLogon and is disposed when this using block ends, after
				// whichever branch ran.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						saveResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave receives the response before validation results are attached to
						// it.
						PreSave(saveResponse, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							saveResponse.Validation = validator.Validate(ModelOperation.Update);
						}
						// A validation error stops here: no SQL is built or run, and PostSave is
						// skipped, so the caller gets back only the validation result.
						if (!saveResponse.IsError)
						{
							// first controls the comma before each assignment, and changed records
							// whether any column differs from its cached field. For example, if
							// only Freight and Location were edited, the statement becomes UPDATE
							// [dbo].[ItemInventory] SET [Freight]=@Freight,[Location]=@Location
							// followed by the WHERE clause, with two value parameters plus the key
							// and possibly the timestamp.
							bool first = true;
							bool changed = false;
							cmd.CommandText = "UPDATE [dbo].[ItemInventory] SET ";
							// For strings, != compares contents, so assigning an equal string does
							// not mark the column changed. Doubles are compared exactly, so a
							// recomputed value that differs only in its last bits is still sent.
							if (Item_Num != _item_Num)
							{
								cmd.CommandText += (first ? "" : ",") + "[Item_Num]=@Item_Num";
								SqlHelper.AddWithValue(cmd, "@Item_Num", System.Data.SqlDbType.VarChar, ITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Item_Num));
								changed = true;
								first = false;
							}
							if (Pr_Code != _pr_Code)
							{
								cmd.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", System.Data.SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pr_Code));
								changed = true;
								first = false;
							}
							if (Manf != _manf)
							{
								cmd.CommandText += (first ? "" : ",") + "[Manf]=@Manf";
								SqlHelper.AddWithValue(cmd, "@Manf", System.Data.SqlDbType.VarChar, MANF_SIZE, AbstractBaseModel.EvalSqlString(false, true, Manf));
								changed = true;
								first = false;
							}
							if (Units != _units)
							{
								cmd.CommandText += (first ? "" : ",") + "[Units]=@Units";
								SqlHelper.AddWithValue(cmd, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Units));
								changed = true;
								first = false;
							}
							if (Style != _style)
							{
								cmd.CommandText += (first ? "" : ",") + "[Style]=@Style";
								SqlHelper.AddWithValue(cmd, "@Style", System.Data.SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Style));
								changed = true;
								first = false;
							}
							if (Color != _color)
							{
								cmd.CommandText += (first ? "" : ",") + "[Color]=@Color";
								SqlHelper.AddWithValue(cmd, "@Color", System.Data.SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Color));
								changed = true;
								first = false;
							}
							// Numeric, bool and date values use the shorter AddWithValue overload
							// with no explicit type or size, while strings are sent as VarChar
							// with their size constant.
							if (Qty_Used != _qty_Used)
							{
								cmd.CommandText += (first ? "" : ",") + "[Qty_Used]=@Qty_Used";
								SqlHelper.AddWithValue(cmd, "@Qty_Used", Qty_Used);
								changed = true;
								first = false;
							}
							if (Qty_Rcvd != _qty_Rcvd)
							{
								cmd.CommandText += (first ? "" : ",") + "[Qty_Rcvd]=@Qty_Rcvd";
								SqlHelper.AddWithValue(cmd, "@Qty_Rcvd", Qty_Rcvd);
								changed = true;
								first = false;
							}
							if (Qty_Resv != _qty_Resv)
							{
								cmd.CommandText += (first ? "" : ",") + "[Qty_Resv]=@Qty_Resv";
								SqlHelper.AddWithValue(cmd, "@Qty_Resv", Qty_Resv);
								changed = true;
								first = false;
							}
							if (Qty_Avail != _qty_Avail)
							{
								cmd.CommandText += (first ? "" : ",") + "[Qty_Avail]=@Qty_Avail";
								SqlHelper.AddWithValue(cmd, "@Qty_Avail", Qty_Avail);
								changed = true;
								first = false;
							}


							if (Unit_Price != _unit_Price)
							{
								cmd.CommandText += (first ? "" : ",") + "[Unit_Price]=@Unit_Price";
								SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price);
								changed = true;
								first = false;
							}

							if (Inv_Date != _inv_Date)
							{
								cmd.CommandText += (first ? "" : ",") + "[Inv_Date]=@Inv_Date";
								SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);
								changed = true;
								first = false;
							}

							if (Supplier != _supplier)
							{
								cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supplier));
								changed = true;
								first = false;
							}

							if (Date_Rcvd != _date_Rcvd)
							{
								cmd.CommandText += (first ? "" : ",") + "[Date_Rcvd]=@Date_Rcvd";
								SqlHelper.AddWithValue(cmd, "@Date_Rcvd", Date_Rcvd);
								changed = true;
								first = false;
							}

							if (Freight != _freight)
							{
								cmd.CommandText += (first ? "" : ",") + "[Freight]=@Freight";
								SqlHelper.AddWithValue(cmd, "@Freight", Freight);
								changed = true;
								first = false;
							}

							if (Net_Cost != _net_Cost)
							{
								cmd.CommandText += (first ? "" : ",") + "[Net_Cost]=@Net_Cost";
								SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
								changed = true;
								first = false;
							}

							if (Grs_Cost != _grs_Cost)
							{
								cmd.CommandText += (first ? "" : ",") + "[Grs_Cost]=@Grs_Cost";
								SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
								changed = true;
								first = false;
							}

							if (Inv_Num != _inv_Num)
							{
								cmd.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
								SqlHelper.AddWithValue(cmd, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
								changed = true;
								first = false;
							}

							if (Comments != _comments)
							{
								cmd.CommandText += (first ? "" : ",") + "[Comments]=@Comments";
								SqlHelper.AddWithValue(cmd, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Comments));
								changed = true;
								first = false;
							}

							if (SeqNum != _seqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[SeqNum]=@SeqNum";
								SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
								changed = true;
								first = false;
							}

							if (LadingNum != _ladingNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[LadingNum]=@LadingNum";
								SqlHelper.AddWithValue(cmd, "@LadingNum", System.Data.SqlDbType.VarChar, LADINGNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, LadingNum));
								changed = true;
								first = false;
							}

							if (SerialNo != _serialNo)
							{
								cmd.CommandText += (first ? "" : ",") + "[SerialNo]=@SerialNo";
								SqlHelper.AddWithValue(cmd, "@SerialNo", System.Data.SqlDbType.VarChar, SERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, SerialNo));
								changed = true;
								first = false;
							}

							if (RunLot != _runLot)
							{
								cmd.CommandText += (first ? "" : ",") + "[RunLot]=@RunLot";
								SqlHelper.AddWithValue(cmd, "@RunLot", System.Data.SqlDbType.VarChar, RUNLOT_SIZE, AbstractBaseModel.EvalSqlString(false, true, RunLot));
								changed = true;
								first = false;
							}

							if (Location != _location)
							{
								cmd.CommandText += (first ? "" : ",") + "[Location]=@Location";
								SqlHelper.AddWithValue(cmd, "@Location", System.Data.SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Location));
								changed = true;
								first = false;
							}

							if (PrivLabelCo != _privLabelCo)
							{
								cmd.CommandText += (first ? "" : ",") + "[PrivLabelCo]=@PrivLabelCo";
								SqlHelper.AddWithValue(cmd, "@PrivLabelCo", System.Data.SqlDbType.VarChar, PRIVLABELCO_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivLabelCo));
								changed = true;
								first = false;
							}

							if (PONumber != _pONumber)
							{
								cmd.CommandText += (first ? "" : ",") + "[PONumber]=@PONumber";
								SqlHelper.AddWithValue(cmd, "@PONumber", System.Data.SqlDbType.VarChar, PONUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, PONumber));
								changed = true;
								first = false;
							}

							if (SoftReserve != _softReserve)
							{
								cmd.CommandText += (first ? "" : ",") + "[SoftReserve]=@SoftReserve";
								SqlHelper.AddWithValue(cmd, "@SoftReserve", SoftReserve);
								changed = true;
								first = false;
							}

							if (Load != _load)
							{
								cmd.CommandText += (first ? "" : ",") + "[Load]=@Load";
								SqlHelper.AddWithValue(cmd, "@Load", Load);
								changed = true;
								first = false;
							}

							if (Sidemark != _sidemark)
							{
								cmd.CommandText += (first ? "" : ",") + "[Sidemark]=@Sidemark";
								SqlHelper.AddWithValue(cmd, "@Sidemark", System.Data.SqlDbType.VarChar, SIDEMARK_SIZE, AbstractBaseModel.EvalSqlString(false, true, Sidemark));
								changed = true;
								first = false;
							}

							if (ItemLength != _itemLength)
							{
								cmd.CommandText += (first ? "" : ",") + "[ItemLength]=@ItemLength";
								SqlHelper.AddWithValue(cmd, "@ItemLength", System.Data.SqlDbType.VarChar, ITEMLENGTH_SIZE, AbstractBaseModel.EvalSqlString(false, true, ItemLength));
								changed = true;
								first = false;
							}

							if (ItemWidth != _itemWidth)
							{
								cmd.CommandText += (first ? "" : ",") + "[ItemWidth]=@ItemWidth";
								SqlHelper.AddWithValue(cmd, "@ItemWidth", System.Data.SqlDbType.VarChar, ITEMWIDTH_SIZE, AbstractBaseModel.EvalSqlString(false, true, ItemWidth));
								changed = true;
								first = false;
							}

							if (Store != _store)
							{
								cmd.CommandText += (first ? "" : ",") + "[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", Store);
								changed = true;
								first = false;
							}

							if (Stock != _stock)
							{
								cmd.CommandText += (first ? "" : ",") + "[Stock]=@Stock";
								SqlHelper.AddWithValue(cmd, "@Stock", Stock);
								changed = true;
								first = false;
							}

							if (ERRM != _eRRM)
							{
								cmd.CommandText += (first ? "" : ",") + "[ERRM]=@ERRM";
								SqlHelper.AddWithValue(cmd, "@ERRM", ERRM);
								changed = true;
								first = false;
							}

							if (ColorNum != _colorNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[ColorNum]=@ColorNum";
								SqlHelper.AddWithValue(cmd, "@ColorNum", System.Data.SqlDbType.VarChar, COLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ColorNum));
								changed = true;
								first = false;
							}

							if (PriceListSeqNum != _priceListSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
								SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
								changed = true;
								first = false;
							}

							if (ColorSeqNum != _colorSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
								SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
								changed = true;
								first = false;
							}

							// Source is sent as a one-character Char parameter rather than VarChar
							// with a size constant, and the INSERT branch does the same.
							if (Source != _source)
							{
								cmd.CommandText += (first ? "" : ",") + "[Source]=@Source";
								SqlHelper.AddWithValue(cmd, "@Source", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Source));
								changed = true;
								first = false;
							}

							if (AP_Voided != _aP_Voided)
							{
								cmd.CommandText += (first ? "" : ",") + "[AP_Voided]=@AP_Voided";
								SqlHelper.AddWithValue(cmd, "@AP_Voided", AP_Voided);
								changed = true;
								first = false;
							}

							if (UserReal1 != _userReal1)
							{
								cmd.CommandText += (first ? "" : ",") + "[UserReal1]=@UserReal1";
								SqlHelper.AddWithValue(cmd, "@UserReal1", UserReal1);
								changed = true;
								first = false;
							}

							if (BuyQty != _buyQty)
							{
								cmd.CommandText += (first ? "" : ",") + "[BuyQty]=@BuyQty";
								SqlHelper.AddWithValue(cmd, "@BuyQty", BuyQty);
								changed = true;
								first = false;
							}

							if (BuyQtyUnit != _buyQtyUnit)
							{
								cmd.CommandText += (first ? "" : ",") + "[BuyQtyUnit]=@BuyQtyUnit";
								SqlHelper.AddWithValue(cmd, "@BuyQtyUnit", System.Data.SqlDbType.VarChar, BUYQTYUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, BuyQtyUnit));
								changed = true;
								first = false;
							}

							if (BatchNum != _batchNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[BatchNum]=@BatchNum";
								SqlHelper.AddWithValue(cmd, "@BatchNum", BatchNum);
								changed = true;
								first = false;
							}
							if (Trans_Date != _trans_Date)
							{
								cmd.CommandText += (first ? "" : ",") + "[Trans_Date]=@Trans_Date";
								SqlHelper.AddWithValue(cmd, "@Trans_Date", Trans_Date);
								changed = true;
								first = false;
							}

							if (UseExtendedHistory != _useExtendedHistory)
							{
								cmd.CommandText += (first ? "" : ",") + "[UseExtendedHistory]=@UseExtendedHistory";
								SqlHelper.AddWithValue(cmd, "@UseExtendedHistory", UseExtendedHistory);
								changed = true;
								first = false;
							}

							if (Collection != _collection)
							{
								cmd.CommandText += (first ? "" : ",") + "[Collection]=@Collection";
								SqlHelper.AddWithValue(cmd, "@Collection", System.Data.SqlDbType.VarChar, COLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Collection));
								changed = true;
								first = false;
							}

							if (PriceCode != _priceCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[PriceCode]=@PriceCode";
								SqlHelper.AddWithValue(cmd, "@PriceCode", System.Data.SqlDbType.VarChar, PRICECODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceCode));
								changed = true;
								first = false;
							}

							if (Construction != _construction)
							{
								cmd.CommandText += (first ? "" : ",") + "[Construction]=@Construction";
								SqlHelper.AddWithValue(cmd, "@Construction", System.Data.SqlDbType.VarChar, CONSTRUCTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Construction));
								changed = true;
								first = false;
							}

							if (CountryofOrigin != _countryofOrigin)
							{
								cmd.CommandText += (first ? "" : ",") + "[CountryofOrigin]=@CountryofOrigin";
								SqlHelper.AddWithValue(cmd, "@CountryofOrigin", CountryofOrigin);
								changed = true;
								first = false;
							}

							if (FiberType != _fiberType)
							{
								cmd.CommandText += (first ? "" : ",") + "[FiberType]=@FiberType";
								SqlHelper.AddWithValue(cmd, "@FiberType", FiberType);
								changed = true;
								first = false;
							}

							if (PrivCollection != _privCollection)
							{
								cmd.CommandText += (first ? "" : ",") + "[PrivCollection]=@PrivCollection";
								SqlHelper.AddWithValue(cmd, "@PrivCollection", System.Data.SqlDbType.VarChar, PRIVCOLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivCollection));
								changed = true;
								first = false;
							}

							if (InitalValue != _initalValue)
							{
								cmd.CommandText += (first ? "" : ",") + "[InitalValue]=@InitalValue";
								SqlHelper.AddWithValue(cmd, "@InitalValue", InitalValue);
								changed = true;
								first = false;
							}

							if (Instate != _instate)
							{
								cmd.CommandText += (first ? "" : ",") + "[Instate]=@Instate";
								SqlHelper.AddWithValue(cmd, "@Instate", Instate);
								changed = true;
								first = false;
							}

							if (UseTotalValueEntered != _useTotalValueEntered)
							{
								cmd.CommandText += (first ? "" : ",") + "[UseTotalValueEntered]=@UseTotalValueEntered";
								SqlHelper.AddWithValue(cmd, "@UseTotalValueEntered", UseTotalValueEntered);
								changed = true;
								first = false;
							}

							if (ReceivedBy != _receivedBy)
							{
								cmd.CommandText += (first ? "" : ",") + "[ReceivedBy]=@ReceivedBy";
								SqlHelper.AddWithValue(cmd, "@ReceivedBy", System.Data.SqlDbType.VarChar, RECEIVEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ReceivedBy));
								changed = true;
								first = false;
							}

							if (Received_Cost != _received_Cost)
							{
								cmd.CommandText += (first ? "" : ",") + "[Received_Cost]=@Received_Cost";
								SqlHelper.AddWithValue(cmd, "@Received_Cost", Received_Cost);
								changed = true;
								first = false;
							}

							// The WHERE clause ends with a space so the concurrency condition
							// appended next can start directly with AND.
							cmd.CommandText += " WHERE [SystemRefNum]=@SystemRefNum ";
							SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);
							// Optimistic concurrency: the row is updated only if its stored
							// LastChangedDateTime equals the value on this instance. IS NULL is
							// used when that value is null, because = never matches NULL. If the
							// stored timestamp differs, the WHERE matches no row and no column is
							// written.
							if (LastChangedDateTime == null)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
							// When no column differs, no statement runs and no "Save" result is
							// added. PostSave is still called, so the response carries only the
							// validation result.
							if (changed)
							{
								// The update runs through the reporting helper with 1 as its
								// second argument, and its result goes into the response under
								// "Save". Only a non-error result triggers Refresh, which
								// overwrites the cached fields so the saved values stop counting
								// as changes.
								var result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								saveResponse.AddResult("Save", result);
								if (!result.IsError)
									Refresh();
							}
							// PostSave runs after the SQL attempt whether the update failed or
							// not, and also when no column changed.
							PostSave(saveResponse, skipValidation);
						}
					}
					else
					{
						// Insert path, taken while SystemRefNum is still zero.
						saveResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(saveResponse, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							saveResponse.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!saveResponse.IsError)
						{
							// Every column is inserted regardless of cached values, except
							// SystemRefNum and the four audit columns. The column list and the
							// VALUES list must stay in the same order, and each placeholder needs
							// a matching parameter added below.
							cmd.CommandText = "INSERT INTO [dbo].[ItemInventory] ([Item_Num],[Pr_Code],[Manf],[Units],[Style],[Color],[Qty_Used],[Qty_Rcvd],[Qty_Resv],[Qty_Avail],[Unit_Price],[Inv_Date],[Supplier],[Date_Rcvd],[Freight],[Net_Cost],[Grs_Cost],[Inv_Num],[Comments],[SeqNum],[LadingNum],[SerialNo],[RunLot],[Location],[PrivLabelCo],[PONumber],[SoftReserve],[Load],[Sidemark],[ItemLength],[ItemWidth],[Store],[Stock],[ERRM],[ColorNum],[PriceListSeqNum],[ColorSeqNum],[Source],[AP_Voided],[UserReal1],[BuyQty],[BuyQtyUnit],[BatchNum],[Trans_Date],[UseExtendedHistory],[Collection],[PriceCode],[Construction],[CountryofOrigin],[FiberType],[PrivCollection],[InitalValue],[Instate],[UseTotalValueEntered],[ReceivedBy],[Received_Cost]) " +
															 "VALUES (@Item_Num,@Pr_Code,@Manf,@Units,@Style,@Color,@Qty_Used,@Qty_Rcvd,@Qty_Resv,@Qty_Avail,@Unit_Price,@Inv_Date,@Supplier,@Date_Rcvd,@Freight,@Net_Cost,@Grs_Cost,@Inv_Num,@Comments,@SeqNum,@LadingNum,@SerialNo,@RunLot,@Location,@PrivLabelCo,@PONumber,@SoftReserve,@Load,@Sidemark,@ItemLength,@ItemWidth,@Store,@Stock,@ERRM,@ColorNum,@PriceListSeqNum,@ColorSeqNum,@Source,@AP_Voided,@UserReal1,@BuyQty,@BuyQtyUnit,@BatchNum,@Trans_Date,@UseExtendedHistory,@Collection,@PriceCode,@Construction,@CountryofOrigin,@FiberType,@PrivCollection,@InitalValue,@Instate,@UseTotalValueEntered,@ReceivedBy,@Received_Cost)";
							SqlHelper.AddWithValue(cmd, "@Item_Num", System.Data.SqlDbType.VarChar, ITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Item_Num));
							SqlHelper.AddWithValue(cmd, "@Pr_Code", System.Data.SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pr_Code));
							SqlHelper.AddWithValue(cmd, "@Manf", System.Data.SqlDbType.VarChar, MANF_SIZE, AbstractBaseModel.EvalSqlString(false, true, Manf));
							SqlHelper.AddWithValue(cmd, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Units));
							SqlHelper.AddWithValue(cmd, "@Style", System.Data.SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Style));
							SqlHelper.AddWithValue(cmd, "@Color", System.Data.SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Color));
							SqlHelper.AddWithValue(cmd, "@Qty_Used", Qty_Used);
							SqlHelper.AddWithValue(cmd, "@Qty_Rcvd", Qty_Rcvd);
							SqlHelper.AddWithValue(cmd, "@Qty_Resv", Qty_Resv);
							SqlHelper.AddWithValue(cmd, "@Qty_Avail", Qty_Avail);
							SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price);
							SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);
							SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supplier));
							SqlHelper.AddWithValue(cmd, "@Date_Rcvd", Date_Rcvd);
							SqlHelper.AddWithValue(cmd, "@Freight", Freight);
							SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
							SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
							SqlHelper.AddWithValue(cmd, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
							SqlHelper.AddWithValue(cmd, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Comments));
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							SqlHelper.AddWithValue(cmd, "@LadingNum", System.Data.SqlDbType.VarChar, LADINGNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, LadingNum));
							SqlHelper.AddWithValue(cmd, "@SerialNo", System.Data.SqlDbType.VarChar, SERIALNO_SIZE, AbstractBaseModel.EvalSqlString(false, true, SerialNo));
							SqlHelper.AddWithValue(cmd, "@RunLot", System.Data.SqlDbType.VarChar, RUNLOT_SIZE, AbstractBaseModel.EvalSqlString(false, true, RunLot));
							SqlHelper.AddWithValue(cmd, "@Location", System.Data.SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Location));
							SqlHelper.AddWithValue(cmd, "@PrivLabelCo", System.Data.SqlDbType.VarChar, PRIVLABELCO_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivLabelCo));
							SqlHelper.AddWithValue(cmd, "@PONumber", System.Data.SqlDbType.VarChar, PONUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, PONumber));
							SqlHelper.AddWithValue(cmd, "@SoftReserve", SoftReserve);
							SqlHelper.AddWithValue(cmd, "@Load", Load);
							SqlHelper.AddWithValue(cmd, "@Sidemark", System.Data.SqlDbType.VarChar, SIDEMARK_SIZE, AbstractBaseModel.EvalSqlString(false, true, Sidemark));
							SqlHelper.AddWithValue(cmd, "@ItemLength", System.Data.SqlDbType.VarChar, ITEMLENGTH_SIZE, AbstractBaseModel.EvalSqlString(false, true, ItemLength));
							SqlHelper.AddWithValue(cmd, "@ItemWidth", System.Data.SqlDbType.VarChar, ITEMWIDTH_SIZE, AbstractBaseModel.EvalSqlString(false, true, ItemWidth));
							SqlHelper.AddWithValue(cmd, "@Store", Store);
							SqlHelper.AddWithValue(cmd, "@Stock", Stock);
							SqlHelper.AddWithValue(cmd, "@ERRM", ERRM);
							SqlHelper.AddWithValue(cmd, "@ColorNum", System.Data.SqlDbType.VarChar, COLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ColorNum));
							SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
							SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
							SqlHelper.AddWithValue(cmd, "@Source", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Source));
							SqlHelper.AddWithValue(cmd, "@AP_Voided", AP_Voided);
							SqlHelper.AddWithValue(cmd, "@UserReal1", UserReal1);
							SqlHelper.AddWithValue(cmd, "@BuyQty", BuyQty);
							SqlHelper.AddWithValue(cmd, "@BuyQtyUnit", System.Data.SqlDbType.VarChar, BUYQTYUNIT_SIZE, AbstractBaseModel.EvalSqlString(false, true, BuyQtyUnit));
							SqlHelper.AddWithValue(cmd, "@BatchNum", BatchNum);
							SqlHelper.AddWithValue(cmd, "@Trans_Date", Trans_Date);
							SqlHelper.AddWithValue(cmd, "@UseExtendedHistory", UseExtendedHistory);
							SqlHelper.AddWithValue(cmd, "@Collection", System.Data.SqlDbType.VarChar, COLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Collection));
							SqlHelper.AddWithValue(cmd, "@PriceCode", System.Data.SqlDbType.VarChar, PRICECODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PriceCode));
							SqlHelper.AddWithValue(cmd, "@Construction", System.Data.SqlDbType.VarChar, CONSTRUCTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Construction));
							SqlHelper.AddWithValue(cmd, "@CountryofOrigin", CountryofOrigin);
							SqlHelper.AddWithValue(cmd, "@FiberType", FiberType);
							SqlHelper.AddWithValue(cmd, "@PrivCollection", System.Data.SqlDbType.VarChar, PRIVCOLLECTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivCollection));
							SqlHelper.AddWithValue(cmd, "@InitalValue", InitalValue);
							SqlHelper.AddWithValue(cmd, "@Instate", Instate);
							SqlHelper.AddWithValue(cmd, "@UseTotalValueEntered", UseTotalValueEntered);
							SqlHelper.AddWithValue(cmd, "@ReceivedBy", System.Data.SqlDbType.VarChar, RECEIVEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, ReceivedBy));
							SqlHelper.AddWithValue(cmd, "@Received_Cost", Received_Cost);
							// The helper returns the identity of the new row. On success it
							// becomes SystemRefNum, so ExistsInDatabase turns true and the next
							// Save takes the UPDATE path.
							var result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							saveResponse.AddResult("Save", result);
							if (!result.IsError)
							{
								SystemRefNum = result.Identity;
								// Refresh reads the new row back by its key, filling the cached
								// fields and the audit columns the INSERT did not send.
								Refresh();
							}
							PostSave(saveResponse, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// Any exception, including one from DbLogon.SqlCommand before a response exists,
				// is logged and recorded under "Save". A response created here takes its operation
				// type from ExistsInDatabase at that moment.
				if (saveResponse == null) saveResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				saveResponse.AddResult("Save", ex);
			}
			return saveResponse;
		}

		/// <summary>
		/// Reloads the row for the current SystemRefNum into both properties and cached fields,
		/// discarding unsaved edits. It returns false when no row matches, leaving the instance as
		/// it was. It also returns false when an exception occurs, which is logged.
		/// </summary>
		public override bool Refresh()
		{
			var successful = false;
			try
			{

				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so WHERE can be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [SystemRefNum]=@SystemRefNum";
					SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							successful = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				successful = false;
			}
			return successful;
		}

		/// <summary>
		/// Loads one record by key. It returns null both when no row matches and when the query
		/// throws, logging the exception in the latter case.
		/// </summary>
		public static ItemInventory Get(int SystemRefNum)
		{
			ItemInventory iteminventory = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SystemRefNum]=@SystemRefNum";
					SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
							iteminventory = new ItemInventory(rs);
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				iteminventory = null;
			}
			return iteminventory;
		}

		/// <summary>
		/// Gets all the specified ItemInventorys
		/// </summary>
		public static List<ItemInventory> Get(List<int> SystemRefNum)
		{
			// AddSqlInClause appends an IN condition over the given keys after the WHERE. Rows
			// come back in whatever order the server returns, not the list's order, and a key with
			// no row is simply absent. An exception is logged and yields an empty list.
			List<ItemInventory> iteminventorys = new List<ItemInventory>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SystemRefNum]", SystemRefNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
							iteminventorys.Add(new ItemInventory(rs));
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				iteminventorys = new List<ItemInventory>();
			}
			return iteminventorys;
		}
		/// <summary>
		/// Resets database Members using cached
		/// </summary>
		public void ResetFromCached()
		{
			// Copies every cached field back into its property, SystemRefNum included. All edits
			// since the last load, save or copy are discarded, and the next Save sees no changes.
			// A record built by the PurOrder constructor or RecreateItem that has not yet been
			// saved returns to the defaults, since those members set only the properties.
			SystemRefNum = _systemRefNum;
			Item_Num = _item_Num;
			Pr_Code = _pr_Code;
			Manf = _manf;
			Units = _units;
			Style = _style;
			Color = _color;
			Qty_Used = _qty_Used;
			Qty_Rcvd = _qty_Rcvd;
			Qty_Resv = _qty_Resv;
			Qty_Avail = _qty_Avail;
			Unit_Price = _unit_Price;
			Inv_Date = _inv_Date;
			Supplier = _supplier;
			Date_Rcvd = _date_Rcvd;
			Freight = _freight;
			Net_Cost = _net_Cost;
			Grs_Cost = _grs_Cost;
			Inv_Num = _inv_Num;
			Comments = _comments;
			SeqNum = _seqNum;
			LadingNum = _ladingNum;
			SerialNo = _serialNo;
			RunLot = _runLot;
			Location = _location;
			PrivLabelCo = _privLabelCo;
			PONumber = _pONumber;
			SoftReserve = _softReserve;
			Load = _load;
			Sidemark = _sidemark;
			ItemLength = _itemLength;
			ItemWidth = _itemWidth;
			Store = _store;
			Stock = _stock;
			ERRM = _eRRM;
			ColorNum = _colorNum;
			PriceListSeqNum = _priceListSeqNum;
			ColorSeqNum = _colorSeqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			Source = _source;
			AP_Voided = _aP_Voided;
			UserReal1 = _userReal1;
			BuyQty = _buyQty;
			BuyQtyUnit = _buyQtyUnit;
			BatchNum = _batchNum;
			Trans_Date = _trans_Date;
			UseExtendedHistory = _useExtendedHistory;
			Collection = _collection;
			PriceCode = _priceCode;
			Construction = _construction;
			CountryofOrigin = _countryofOrigin;
			FiberType = _fiberType;
			PrivCollection = _privCollection;
			InitalValue = _initalValue;
			Instate = _instate;
			UseTotalValueEntered = _useTotalValueEntered;
			ReceivedBy = _receivedBy;
			Received_Cost = _received_Cost;
		}

		/// <summary>
		/// Validates unless skipped, deletes the row by key, and records the result under "Delete".
		/// A validation error skips both the DELETE and PostDelete; otherwise PostDelete runs after
		/// the DELETE whether or not it reported an error. The response is created before the try,
		/// so the catch always has one to record the exception in.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = this.GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[ItemInventory] WHERE [SystemRefNum]=@SystemRefNum";
						SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);
						var result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", result);
						PostDelete(response);
						if (!result.IsError)
						{
							// Clearing the key and both copies of the audit values makes
							// ExistsInDatabase false. The other columns keep their values, so a
							// later Save inserts them as a new row.
							SystemRefNum = _systemRefNum = 0;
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
				response.AddResult("Delete", ex);
			}
			return response;
		}

		public override string ToString()
		{
			// Returns a constant label, not any column value.
			return "ItemInventory";
		}
		#endregion Model Interface Methods

		#region Object Interface Methods
		/// <summary>
		/// Two records are equal when their SystemRefNum values match, whatever their other columns
		/// hold. Two unsaved records both have key zero and so compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is ItemInventory)) 
				return false;
			var other = (ItemInventory)obj;
			return other.SystemRefNum == SystemRefNum;
		}
		/// <summary>
		/// Matches Equals by hashing the key alone. Save and Delete change SystemRefNum, so a
		/// record's hash changes across those calls and it should not sit in a hash-based
		/// collection while being inserted or deleted.
		/// </summary>
		public override int GetHashCode()
		{
			return SystemRefNum.GetHashCode();
		}
		#endregion Object Interface Methods

		#region Specific Collection

		/// <summary>
		/// Column list shared by every loading query. Init reads these by position from 0,
		/// SystemRefNum, to 60, Received_Cost, so the order here and there must match. NOLOCK lets
		/// reads see uncommitted data from other transactions, and the trailing space lets callers
		/// append WHERE directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ItemInventory].[SystemRefNum],[ItemInventory].[Item_Num],[ItemInventory].[Pr_Code],[ItemInventory].[Manf],[ItemInventory].[Units],[ItemInventory].[Style],[ItemInventory].[Color],[ItemInventory].[Qty_Used],[ItemInventory].[Qty_Rcvd],[ItemInventory].[Qty_Resv],[ItemInventory].[Qty_Avail],[ItemInventory].[Unit_Price],[ItemInventory].[Inv_Date],[ItemInventory].[Supplier],[ItemInventory].[Date_Rcvd],[ItemInventory].[Freight],[ItemInventory].[Net_Cost],[ItemInventory].[Grs_Cost],[ItemInventory].[Inv_Num],[ItemInventory].[Comments],[ItemInventory].[SeqNum],[ItemInventory].[LadingNum],[ItemInventory].[SerialNo],[ItemInventory].[RunLot],[ItemInventory].[Location],[ItemInventory].[PrivLabelCo],[ItemInventory].[PONumber],[ItemInventory].[SoftReserve],[ItemInventory].[Load],[ItemInventory].[Sidemark],[ItemInventory].[ItemLength],[ItemInventory].[ItemWidth],[ItemInventory].[Store],[ItemInventory].[Stock],[ItemInventory].[ERRM],[ItemInventory].[ColorNum],[ItemInventory].[PriceListSeqNum],[ItemInventory].[ColorSeqNum],[ItemInventory].[InsertedBy],[ItemInventory].[InsertedDateTime],[ItemInventory].[LastChangedBy],[ItemInventory].[LastChangedDateTime],[ItemInventory].[Source],[ItemInventory].[AP_Voided],[ItemInventory].[UserReal1],[ItemInventory].[BuyQty],[ItemInventory].[BuyQtyUnit],[ItemInventory].[BatchNum],[ItemInventory].[Trans_Date],[ItemInventory].[UseExtendedHistory],[ItemInventory].[Collection],[ItemInventory].[PriceCode],[ItemInventory].[Construction],[ItemInventory].[CountryofOrigin],[ItemInventory].[FiberType],[ItemInventory].[PrivCollection],[ItemInventory].[InitalValue],[ItemInventory].[Instate],[ItemInventory].[UseTotalValueEntered],[ItemInventory].[ReceivedBy],[ItemInventory].[Received_Cost] FROM [dbo].[ItemInventory] WITH(NOLOCK) ";

		/// <summary>
		/// Builds an unsaved record from a purchase order line, setting properties only, so
		/// SystemRefNum stays zero and Save inserts it. With forOrder true, the ordered amount
		/// counts as received and reserved, none is available, and Received_Cost takes the quoted
		/// price; otherwise the amount counts as received and available. With AmtOrdered 10,
		/// forOrder gives Qty_Rcvd 10, Qty_Resv 10 and Qty_Avail 0, and the other case gives
		/// Qty_Rcvd 10, Qty_Avail 10 and Qty_Resv 0. A null purOrder leaves the defaults.
		/// </summary>
		internal ItemInventory(PurOrder purOrder, Product product, bool forOrder)
			: this()
		{
			if (purOrder != null)
			{
				Item_Num = purOrder.ItemNum;
				Pr_Code = purOrder.Pr_Code;
				Manf = purOrder.Manufacturer;
				Units = purOrder.Units;
				Style = purOrder.PrivateStyle;
				Color = purOrder.ColorDesc;
				if (forOrder)
				{
					Qty_Rcvd = purOrder.AmtOrdered;
					Qty_Resv = purOrder.AmtOrdered;
					Qty_Avail = 0;
					Received_Cost = purOrder.QuotedPrice;
				}
				else
				{
					Qty_Rcvd = purOrder.AmtOrdered;
					Qty_Avail = purOrder.AmtOrdered;
				}
				Supplier = purOrder.Supplier;
				// Freight and FiberType come from the product when one is given and are zero
				// otherwise. Every other value comes from the purchase order alone.
				Freight = product == null ? 0 : product.Freight_Factor;
				Net_Cost = purOrder.QuotedPrice;
				Grs_Cost = purOrder.QuotedPrice;
				Comments = purOrder.Comments;
				SeqNum = purOrder.ItemSeqNum;
				SerialNo = purOrder.SerialNo;
				PrivLabelCo = purOrder.PrivLabelCo;
				// PONumber is built from the PO number and line by FormatPurchaseOrderNumber.
				// GetByPONumber matches against this stored text, and IsOnOrder tests whether it
				// is empty.
				PONumber = PurOrder.FormatPurchaseOrderNumber(purOrder.PoNum, purOrder.PoLine);
				Sidemark = purOrder.SideMark;
				ItemLength = purOrder.ItemLength;
				ItemWidth = purOrder.ItemWidth;
				Store = purOrder.Store_Loc;
				Stock = purOrder.Stock;
				ColorNum = purOrder.SupColorNum;
				PriceListSeqNum = purOrder.PriceListSeqNum;
				ColorSeqNum = purOrder.ColorSeqNum;
				// Trans_Date takes the local clock time when the object is built, not the time of
				// the later Save.
				Trans_Date = DateTime.Now;
				UseExtendedHistory = false;
				Collection = purOrder.Collection;
				FiberType = product == null ? 0 : product.FiberType;
				PrivCollection = purOrder.PrivCollection;
			}
		}
		#endregion Specific Collection

		#region ICommentRecSeqnumProvider - useful for UDFControl
		/// <summary>
		/// Exposes SeqNum, not SystemRefNum, as the comment record number.
		/// </summary>
		public int CommentRecordSeqNum { get { return SeqNum; } }
		#endregion ICommentRecSeqnumProvider - useful for UDFControl

		#region Attachments and Pictures

		public PictureGroups AttachmentPictureGroup { get { return PictureGroups.ItemInventory; } }
		/// <summary>
		/// Attachments require a saved row: the key must be positive. It is the only parameter,
		/// passed as text, and the other two parameters are empty.
		/// </summary>
		public bool HasValidParams { get { return SystemRefNum > 0; } }
		public string AttachmentParam1 { get { return SystemRefNum.ToString(); } }
		public string AttachmentParam2 { get { return ""; } }
		public string AttachmentParam3 { get { return ""; } }

		#endregion Attachments and Pictures

		#region ILockable

		/// <summary>
		/// Locks use the item lock type with Item_Num and SeqNum as the two values and no third.
		/// Records sharing that pair share a lock regardless of SystemRefNum.
		/// </summary>
		public LockType LockType
		{
			get { return LockType.Item; }
		}
		public object LockValue1
		{
			get { return Item_Num; }
		}
		public object LockValue2
		{
			get { return SeqNum; }
		}
		public object LockValue3
		{
			get { return null; }
		}
		#endregion ILockable

		#region Specific Methods

		/// <summary>
		/// Updates this inventory from the given purchase order.
		/// </summary>
		public void UpdateFromPurchaseOrder(PurOrder purOrder)
		{
			// Overwrites the purchase-order-derived properties in place, treating the whole
			// ordered amount as received and available. Unlike the constructor, it leaves Freight,
			// FiberType, Qty_Resv and Received_Cost as they are. Only properties change, so the
			// new values become pending edits that reach the database on the next Save. A null
			// purOrder changes nothing.
			if (purOrder != null)
			{
				Item_Num = purOrder.ItemNum;
				Pr_Code = purOrder.Pr_Code;
				Manf = purOrder.Manufacturer;
				Units = purOrder.Units;
				Style = purOrder.PrivateStyle;
				Color = purOrder.ColorDesc;
				Qty_Rcvd = purOrder.AmtOrdered;
				Qty_Avail = purOrder.AmtOrdered;
				Supplier = purOrder.Supplier;
				Net_Cost = purOrder.QuotedPrice;
				Grs_Cost = purOrder.QuotedPrice;
				Comments = purOrder.Comments;
				SeqNum = purOrder.ItemSeqNum;
				SerialNo = purOrder.SerialNo;
				PrivLabelCo = purOrder.PrivLabelCo;
				PONumber = PurOrder.FormatPurchaseOrderNumber(purOrder.PoNum, purOrder.PoLine);
				Sidemark = purOrder.SideMark;
				ItemLength = purOrder.ItemLength;
				ItemWidth = purOrder.ItemWidth;
				Store = purOrder.Store_Loc;
				Stock = purOrder.Stock;
				ColorNum = purOrder.SupColorNum;
				PriceListSeqNum = purOrder.PriceListSeqNum;
				ColorSeqNum = purOrder.ColorSeqNum;
				Trans_Date = DateTime.Now;
				UseExtendedHistory = false;
				Collection = purOrder.Collection;
				PrivCollection = purOrder.PrivCollection;
			}
		}
		/// <summary>
		/// Returns true if this item is on order.
		/// The item is on order if the integrate PO system flag is true and the item has never been received.
		///		i.e. there is a PO number, and no received date, in other words this item is "on order"
		/// </summary>
		public bool IsOnOrder
		{
			get
			{
				bool onOrder = false;
				// True only when purchase order integration is switched on in the system
				// configuration, the record has a PONumber other than "", and Date_Rcvd is null.
				// The configuration is read on every access, so the result can change without any
				// edit to the record.
				if (Database.DbLogon.SystemConfiguration.InventorySettings.IntegratePO && PONumber != "" && Date_Rcvd == null)
					onOrder = true;
				return onOrder;
			}
		}

		/// <summary>
		/// Sets ERRM to the specified value for all records with this item number. Only ERRM will be updated and saved (no other unsaved changes will be saved)
		/// </summary>
		public void SetErrm(bool errm)
		{
			// Writes ERRM directly for every row sharing this Item_Num, not just this record's
			// row, bypassing validation, PreSave and the concurrency check. On success, both the
			// property and the cached field take the new value so the next Save does not resend
			// it. Other pending edits stay pending. If ExecuteUpdate reports failure, nothing on
			// the instance changes.
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "UPDATE [dbo].[ItemInventory] SET [ERRM]=@Errm WHERE [Item_Num]=@ItemNum";
				// The flag is sent as 1 or 0, matching the byte the loader reads back.
				cmd.Parameters.AddWithValue("@Errm", errm ? 1 : 0);
				cmd.Parameters.AddWithValue("@ItemNum", Item_Num);
				if (SqlHelper.ExecuteUpdate(cmd))
				{
					_eRRM = errm;
					ERRM = errm;
				}
			}
		}

		/// <summary>
		/// Creates a CSV field for the given file name and parameters. Returns true if successful.
		/// </summary>
		public bool CreateTagFile(string fileName, int numberOfTags, double sellingPrice)
		{
			// Writes a CSV with one header row and numberOfTags identical data rows for this
			// record, using sellingPrice in place of any stored price. With numberOfTags 3 the
			// file has four lines, each ending in Environment.NewLine. Zero or a negative count
			// writes no file and returns false. Any exception also returns false, and the finally
			// block closes the stream if it was opened.
			bool successful = false;
			FileStream wout = null;

			try
			{
				// The header names 27 columns, and each data row must emit the same 27 in the same
				// order. Text fields and Store are wrapped in double quotes, while the quantities,
				// costs, SeqNum and Load are written bare.
				StringBuilder build = new StringBuilder("\"Store\",\"Item_Num\"," + "\"PrCode\",\"Manf\",\"Units\",\"Style\"," +
					"\"Color\",\"QtyUsed\",\"QtyRcvd\",\"QtyResv\",\"QtyAvail\"," + "\"SellingPrice\",\"ApDate\",\"Supplier\",\"DateRcvd\"," +
					"\"Freight\",\"NetCost\",\"GrsCost\",\"ApInvoice\"," + "\"SeqNum\",\"Lading#\",\"Serial#\",\"RunLot\"," +
					"\"Location\",\"PrivateCo\",\"PoNumber\",\"Load\"" + System.Environment.NewLine);

				if (numberOfTags > 0)
				{
					for (int index = 0; index < numberOfTags; index++)
					{
						// Inv_Date and Date_Rcvd are written as short date strings, or as an empty
						// quoted field when null.
						build.Append("\"" + Store.ToString() + "\",\"" + Item_Num + "\"," + "\"" + Pr_Code + "\",\"" + Manf + "\"," +
							"\"" + Units + "\",\"" + Style + "\",\"" + Color + "\"," +
							Qty_Used.ToString() + "," + Qty_Rcvd.ToString() + "," + Qty_Resv.ToString() + "," + Qty_Avail.ToString() + "," +
							sellingPrice.ToString() + ",\"" + (Inv_Date != null ? Inv_Date.ToShortDateString() : "") + "\",\"" + Supplier + "\",\"" +
							(Date_Rcvd != null ? Date_Rcvd.ToShortDateString() : "") + "\"," + Freight.ToString() + "," +
							Net_Cost.ToString() + "," + Grs_Cost.ToString() + ",\"" + Inv_Num + "\"," +
							SeqNum.ToString() + ",\"" + LadingNum + "\",\"" + SerialNo + "\",\"" + RunLot + "\"," +
							"\"" + Location + "\",\"" + PrivLabelCo + "\",\"" + PONumber + "\"," + Load.ToString() + System.Environment.NewLine);
					}
					// FileMode.Create makes the file or empties one that is there.
					wout = new FileStream(fileName, FileMode.Create);
					// Encoding.UTF8.GetBytes emits no byte order mark, so the file starts directly
					// with the header text.
					byte[] writeOut = Encoding.UTF8.GetBytes(build.ToString());
					wout.Write(writeOut, 0, writeOut.Length);
					wout.Flush();
					successful = true;
				}
			}
			catch (Exception ex)
			{
				successful = false;
			}
			finally
			{
				if (wout != null)
				{
					wout.Close();
				}
			}
			return successful;
		}

		/// <summary>
		/// Sets the Item location for the specified system ref num
		/// </summary>
		public static bool SetLocation(int systemRefNum, string location)
		{
			// Updates the Location column of one row directly, with no validation or concurrency
			// check, and returns what ExecuteUpdate reports. A key of zero or less returns false
			// without touching the database. Loaded instances of that row keep their old Location
			// until refreshed.
			bool successful = false;
			if (systemRefNum > 0)
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "UPDATE [dbo].[ItemInventory] SET [Location]=@Location WHERE [SystemRefNum]=@SystemRefNum";
					cmd.AddWithValue("@SystemRefNum", systemRefNum);
					SqlHelper.AddWithValue(cmd, "@Location", System.Data.SqlDbType.VarChar, 13, location);
					successful = SqlHelper.ExecuteUpdate(cmd);
				}
			}
			return successful;
		}

		public static bool Exists(string itemNum, int seqnum)
		{
			// True when at least one row has this Item_Num and SeqNum. A query error also yields
			// false, so false does not by itself show the pair is unused.
			bool item = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE [Item_Num]=@ItemNum AND [SeqNum]=@SeqNum";
					cmd.AddWithValue("@ItemNum", itemNum);
					cmd.AddWithValue("@SeqNum", seqnum);
					item = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
				}
			}
			catch (Exception ex)
			{
				item = false;
			}
			return item;
		}

		/// <summary>
		/// Finds the next seq num to use for a new color of an item.
		/// </summary>
		public static int GetNextItemSeqNumber(string itemNumber)
		{
			// Returns one more than the highest SeqNum stored for the item, read with NOLOCK. With
			// stored SeqNums 1, 2 and 5 it returns 6. With no rows, MAX yields NULL, the helper's
			// default 0 is used, and the result is 1. Gaps below the maximum are not reused.
			int nextSeqNo = 1;
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "SELECT MAX([SeqNum]) FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE [Item_Num]=@ItemNum";
				cmd.AddWithValue("@ItemNum", itemNumber);
				nextSeqNo = SqlHelper.ExecuteScalar<int>(cmd, 0) + 1;
			}
			return nextSeqNo;
		}

		/// <summary>
		/// Attempts to find the specified ItemInventory based on its [ItemNumber] and [SeqNum]. Returns its SystemRefNum or 0 if not found
		/// </summary>
		public static int GetSystemRefNum(string itemNumber, int seqnum)
		{
			// Looks up the key for an Item_Num and SeqNum pair. No match gives the default 0, the
			// same value ExistsInDatabase treats as unsaved. If several rows share the pair, the
			// scalar comes from the first row returned.
			int systemRefNum = 0;
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "SELECT [SystemRefNum] FROM [dbo].[ItemInventory] WITH(NOLOCK) WHERE [Item_Num]=@ItemNum AND [SeqNum]=@SeqNum";
				cmd.AddWithValue("@ItemNum", itemNumber);
				cmd.AddWithValue("@SeqNum", seqnum);
				systemRefNum = SqlHelper.ExecuteScalar<int>(cmd, 0);
			}
			return systemRefNum;
		}

		public static string GetNextCGBOLNumber()
		{
			// Derives the next lading number from the largest LadingNum starting with "BL". The
			// query takes the six characters after the prefix, converts them to an integer, adds
			// one and left-pads with zeros to six digits, so a maximum of "BL000041" gives
			// "BL000042". MAX compares strings, so the lexically largest value wins, and a
			// matching value whose six characters are not numeric makes the cast raise an error.
			string CGNo = "";
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "Select 'BL' + Right('000000' + Cast(Cast(SUBSTRING(Max(LadingNum),3,6) as Int) + 1 As VarChar(6)),6) From ItemInventory with (NOLOCK) where LadingNum Like @P1";
				cmd.AddWithValue("@P1", "BL%");
				// When no row matches, the query yields NULL and the default "BL000001" is
				// returned.
				CGNo = SqlHelper.ExecuteScalar<string>(cmd, "BL000001");
			}
			return CGNo;
		}

		public static ItemInventory RecreateItem(OrderLine inLine)
		{
			// Rebuilds an inventory record from an order line. The item number, sequence,
			// description and costs come from the line, four text fields get the placeholder
			// "RECREATED RECORD", both dates are today, and the whole line quantity is available.
			// After the insert succeeds, any ItemHst rows for the same Item_Num and SeqNum are
			// deleted, and one new history row with the quantity negated and a Returned status is
			// saved. Null is returned when either save reports an error.
			ItemInventory TheItem = new ItemInventory();

			using (var cmd = DbLogon.SqlCommand)
			{
				TheItem.Store = inLine.OwningOrder.Store;
				TheItem.Item_Num = inLine.Roll_Item_Num;
				TheItem.Pr_Code = inLine.Pr_Code;
				TheItem.Inv_Num = TheItem.PrivLabelCo = TheItem.Supplier = TheItem.Manf = "RECREATED RECORD";
				TheItem.Style = inLine.Style;
				TheItem.Color = inLine.Color;
				TheItem.Comments = "CUST. INV. " + inLine.Inv_Num;
				TheItem.Units = inLine.Units;
				// Because Date_Rcvd is set, the recreated record counts as received, and IsOnOrder
				// is false for it.
				TheItem.Inv_Date = TheItem.Date_Rcvd = Date.Now;
				TheItem.Qty_Avail = inLine.Qty;
				TheItem.Grs_Cost = inLine.Grs_Cost;
				TheItem.Net_Cost = inLine.Net_Cost;
				TheItem.Freight = inLine.Freight;
				TheItem.SeqNum = inLine.ItemSeqNum;
				TheItem.Trans_Date = DateTime.Now;
				// The lading number is the next BL number with "0001" appended, so "BL000042"
				// becomes "BL0000420001".
				TheItem.LadingNum = GetNextCGBOLNumber() + "0001";

				// TheItem still has a zero key, so this Save takes the INSERT path and then
				// reloads the row.
				var saveResponse = TheItem.Save();
				if (!saveResponse.IsError)
				{
					ItemHst oldie = new ItemHst();
					// Must recreate the ItemHst record from scratch if there is one.
					cmd.CommandText = "Delete ItemHst Where Item_Num = @P1 AND SeqNum = @P2";

					cmd.AddWithValue("@P1", TheItem.Item_Num);
					cmd.AddWithValue("@P2", TheItem.SeqNum);
					SqlHelper.ExecuteNonQuery(cmd);

					oldie.Item_Num = TheItem.Item_Num;
					oldie.SeqNum = TheItem.SeqNum;
					oldie.Inv_Number = TheItem.Inv_Num;
					oldie.Supplier = inLine.OwningOrder.Cust_Name;
					oldie.Trans_Date = Date.Now;
					oldie.Trans_TypeFlag = ItemHistoryStatusFlag.Returned;
					// The history quantities are the line quantity negated, and CurrentValue is
					// that negative quantity times Grs_Cost, rounded to two places. A quantity of
					// 4 at a gross cost of 12.5 gives Qty -4 and CurrentValue -50.
					oldie.Qty_Avail = oldie.Qty = inLine.Qty * -1;
					oldie.Grs_Cost = TheItem.Grs_Cost;
					oldie.CurrentValue = Zenlavo.Utility.MathHelper.Round((oldie.Qty_Avail * oldie.Grs_Cost), 2);
					oldie.DelTktDate = inLine.DelTktDate;
					if (oldie.Save().IsError)
					{
						TheItem = null;
					}
				}
				else
					TheItem = null;
			}


			return TheItem;
		}

		public static ItemInventory Get(string inItem_Num, int inSeqNum)
		{
			// Loads the record with this Item_Num and SeqNum, or returns null when none matches;
			// if several match, only the first row read is used. Unlike the key-based Get,
			// exceptions are not caught here.
			ItemInventory theInven = null;
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + " WHERE [Item_Num]=@P1 AND [SeqNum]=@P2";
				cmd.AddWithValue("@P1", inItem_Num);
				cmd.AddWithValue("@P2", inSeqNum);
				using (var reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						theInven = new ItemInventory(reader);
					}
				}
			}

			return theInven;
		}

		public static ItemInventory Get(int seqNum, int systemRefNum)
		{
			// Loads by key but also requires SeqNum to match, returning null otherwise. The
			// sequence number comes first and both arguments are int, so swapped arguments still
			// compile and match a different row or none.
			ItemInventory theInven = null;
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + " WHERE [SeqNum]=@SeqNum AND [SystemRefNum]=@SystemRefNum ";
				cmd.AddWithValue("@SeqNum", seqNum);
				cmd.AddWithValue("@SystemRefNum", systemRefNum);
				using (var reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						theInven = new ItemInventory(reader);
					}
				}
			}

			return theInven;
		}

		/// <summary>
		/// Returns the number of items and the number of rolls with a quantity reserved or available for the given seq num.
		/// PriceListSeqNum if pricelistOrColorSeqnum is true; ColorSeqNum otherwise
		/// </summary>
		public static Tuple<int, double> Get(int seqNum, bool pricelistOrColorSeqnum)
		{
			// Counts ItemInventory rows whose reserved plus available quantity is positive, and
			// RollInventory rows whose reserved plus available amount is positive, for the given
			// sequence number in the chosen column. A true flag filters on PriceListSeqNum, false
			// on ColorSeqNum. The -1 starting values never reach the caller, because each is
			// overwritten by the count or the query throws. The roll count is an int widened to
			// double in the tuple's second item.
			int itemsAvailable = -1;
			double rollsAvailable = -1;
			string queryColumn="";
			// The column name is concatenated into the SQL, but it can only be one of these two
			// literals; the sequence number itself stays a parameter.
			if (pricelistOrColorSeqnum)
				queryColumn = "PriceListSeqNum";
			else
				queryColumn = "ColorSeqNum";

			using (var cmd = DbLogon.SqlCommand)
			{
				// A row with Qty_Resv 2 and Qty_Avail 0 counts, as does one with Qty_Resv 0 and
				// Qty_Avail 0.5; a row with both zero does not.
				cmd.CommandText = " Select Count(*) From ItemInventory with (NoLock) Where (Qty_Resv + Qty_Avail) > 0 and " + queryColumn + " = @SeqNum ";
				cmd.AddWithValue("@SeqNum", seqNum);
				itemsAvailable = SqlHelper.ExecuteScalar<int>(cmd, 0);
			}
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = " Select Count(*) From RollInventory with(NoLock) Where(Amt_Resv + Amt_Avail) > 0 and " + queryColumn + "  = @SeqNum";
				cmd.AddWithValue("@SeqNum", seqNum);
				rollsAvailable = SqlHelper.ExecuteScalar<int>(cmd, 0);
			}

			return new Tuple<int, double>(itemsAvailable, rollsAvailable);
		}
		public static List<ItemInventory> Get(string supplier, string invNum)
		{
			// Returns all records matching both the supplier and the supplier invoice number, in
			// no specified order. No match gives an empty list, and exceptions reach the caller.
			// The filter is the same one GetItemsOnPayable uses.
			List<ItemInventory> theInven = new List<ItemInventory>();
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + " WHERE [Supplier]=@Supplier AND [Inv_Num]=@Inv_Num ";
				cmd.AddWithValue("@Supplier", supplier);
				cmd.AddWithValue("@Inv_Num", invNum);

				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						theInven.Add(new ItemInventory(reader));
					}
				}
			}

			return theInven;
		}

		public static List<ItemInventory> SmartSearch(string smartSearchString)
		{
			return new List<ItemInventory>();
		}

		public static List<ItemInventory> Find(ItemInventoryFind itemInventoryFind)
		{
			// Runs BASE_QUERY with filters added by the finder object. The command is stored in
			// the finder's SqlCommand and disposed by the using block once reading ends. "WHERE
			// 1=1" is always true, so every row matches unless BuildFilter adds to the command. A
			// null finder and any exception both give an empty list.
			List<ItemInventory> itemInventorys = new List<ItemInventory>();

			try
			{
				if (itemInventoryFind != null)
				{
					using (itemInventoryFind.SqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
					{
						itemInventoryFind.SqlCommand.CommandText = BASE_QUERY + " WHERE 1=1 ";
						itemInventoryFind.BuildFilter(false);
						using (var rs = itemInventoryFind.SqlCommand.ExecuteReader())
						{
							while (rs.Read())
								itemInventorys.Add(new ItemInventory(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				itemInventorys = new List<ItemInventory>();
			}
			return itemInventorys;
		}


		public static List<ItemInventory> GetItemsOnPayable(string inSupplier, string inInvoiceNumber)
		{

			// Returns records whose Supplier and Inv_Num equal the given values, in no specified
			// order; exceptions reach the caller.
			List<ItemInventory> theInven = new List<ItemInventory>();
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + " Where [Supplier] = @Supplier AND [Inv_Num] = @inv_Num";

				cmd.AddWithValue("@Supplier", inSupplier);
				cmd.AddWithValue("@inv_Num", inInvoiceNumber);
				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						theInven.Add(new ItemInventory(reader));
					}
				}
			}
			return theInven;
		}
		public static List<ItemInventory> GetByPONumber(string poNumber)
		{

			// Returns all records carrying this exact PONumber text, which the PurOrder
			// constructor and UpdateFromPurchaseOrder build with FormatPurchaseOrderNumber. Rows
			// come back ordered by Item_Num and then SeqNum.
			List<ItemInventory> theInven = new List<ItemInventory>();
			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + " WHERE [PONumber]=@PONumber";

				cmd.AddWithValue("@PONumber", poNumber);
				// The ORDER BY is appended after the WHERE clause, so any further filter must be
				// added before it.
				cmd.CommandText += " ORDER BY [Item_Num],[SeqNum]";
				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						theInven.Add(new ItemInventory(reader));
					}
				}
			}
			return theInven;
		}
		#endregion Specific Methods
	}
}
