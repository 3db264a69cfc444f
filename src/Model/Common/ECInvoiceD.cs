/*
 * Maps one row of the dbo.ECInvoiceD table to an object and reads, inserts, updates and deletes
 * that row through parameterized SQL commands. Each column has a public property plus a private
 * underscored field that holds the value as last loaded or constructed. Save compares the two. It
 * emits an UPDATE of only the changed columns, or an INSERT of all writable columns when Seq_Num
 * is 0. Loading runs BASE_QUERY, and Init copies each reader column by ordinal into both the
 * property and the field, so the Refresh after a successful write leaves the object unchanged
 * again. Updates are guarded by the LastChangedDateTime held on the object, and Delete zeroes
 * Seq_Num so that the next Save inserts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Instances are identified by Seq_Num alone (see ExistsInDatabase and Equals). The rest of the
    /// state is a pair of values per column: the editable property and its baseline field.
    /// AddOnInit, PreSave, PostSave, PostDelete, GetDataValidator and EvalSqlString come from
    /// AbstractModel and run at the points where this class calls them.
    /// </summary>
    public class ECInvoiceD : AbstractModel
    {
		#region statics

		/// <summary>
		/// Shared by all instances. Every catch block in this class logs its exception here before
		/// turning it into a response entry, a null, a false or an empty list.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ECInvoiceD).FullName);
		/// <summary>
		/// Table name returned by DefaultFriendlyName. The SQL strings below spell the table name
		/// out themselves and do not read this field.
		/// </summary>
		public static readonly string TABLE = "ECInvoiceD";
		/// <summary>
		/// Column-name constants, one per table column and spelled as in the SQL below, so that
		/// callers can refer to columns without literal strings.
		/// </summary>
		public static readonly string CN_Detail = "Detail";
		public static readonly string CN_POLine_Num = "POLine_Num";
		public static readonly string CN_Qty = "Qty";
		public static readonly string CN_UOM = "UOM";
		public static readonly string CN_Unit_Price = "Unit_Price";
		public static readonly string CN_SuppStyleNum = "SuppStyleNum";
		public static readonly string CN_SuppStyleName = "SuppStyleName";
		public static readonly string CN_SuppColorNum = "SuppColorNum";
		public static readonly string CN_SuppColorName = "SuppColorName";
		public static readonly string CN_Store_ItemNum = "Store_ItemNum";
		public static readonly string CN_Length = "Length";
		public static readonly string CN_Width = "Width";
		public static readonly string CN_UOM_Roll = "UOM_Roll";
		public static readonly string CN_UPC = "UPC";
		public static readonly string CN_Rebate_Amt = "Rebate_Amt";
		public static readonly string CN_Rebate_Perc = "Rebate_Perc";
		public static readonly string CN_Margin_Amt = "Margin_Amt";
		public static readonly string CN_Margin_Perc = "Margin_Perc";
		public static readonly string CN_Sales_Rep = "Sales_Rep";
		public static readonly string CN_Resv_Num = "Resv_Num";
		public static readonly string CN_SideMark = "SideMark";
		public static readonly string CN_Manf = "Manf";
		public static readonly string CN_SuppRoll_Num = "SuppRoll_Num";
		public static readonly string CN_Dye_Lot = "Dye_Lot";
		public static readonly string CN_Prod_Type = "Prod_Type";
		public static readonly string CN_Item_Desc = "Item_Desc";
		public static readonly string CN_SCAC = "SCAC";
		public static readonly string CN_Carrier_Name = "Carrier_Name";
		public static readonly string CN_BOL_Num = "BOL_Num";
		public static readonly string CN_Add_Item_Info = "Add_Item_Info";
		public static readonly string CN_Ship_Charge = "Ship_Charge";
		public static readonly string CN_Delivery_Charge = "Delivery_Charge";
		public static readonly string CN_Sales_Material = "Sales_Material";
		public static readonly string CN_Cutting_Charge = "Cutting_Charge";
		public static readonly string CN_Material_Charge = "Material_Charge";
		public static readonly string CN_Labor_Charge = "Labor_Charge";
		public static readonly string CN_Pallet_Charge = "Pallet_Charge";
		public static readonly string CN_Discount = "Discount";
		public static readonly string CN_Misc_Charge = "Misc_Charge";
		public static readonly string CN_Header_Seq_Num = "Header_Seq_Num";
		public static readonly string CN_Seq_Num = "Seq_Num";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_Matched_PO_Num = "Matched_PO_Num";
		public static readonly string CN_Matched_PO_Line = "Matched_PO_Line";
		public static readonly string CN_Paid_Unit_Price = "Paid_Unit_Price";
		public static readonly string CN_Paid_Qty = "Paid_Qty";
		public static readonly string CN_Detail_Note = "Detail_Note";
		public static readonly string CN_SKU = "SKU";
		public static readonly string CN_Filler = "Filler";
		public static readonly string CN_Add_SideMark = "Add_SideMark";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_Recycle_Charge = "Recycle_Charge";

		/// <summary>
		/// Column sizes exposed for callers.
		/// </summary>
		public static readonly int ADD_SIDEMARK_SIZE = 30;
		/// <summary>
		/// Size limits for the two audit name columns. This class does not use them itself, because
		/// Save never writes those columns. ADD_SIDEMARK_SIZE, by contrast, sizes the VarChar
		/// parameter in both the INSERT and the UPDATE.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;


		#endregion

		#region Cached values

		/// <summary>
		/// Baseline values: what the row held when last loaded, or what a constructor set. Save
		/// treats a column as changed when its property differs from the matching field here, and
		/// ResetFromCached copies these back. Only the constructors, Init and Delete write them;
		/// the property setters do not.
		/// </summary>
		private string _detail;
		private string _pOLine_Num;
		private double _qty;
		private string _uOM;
		private double _unit_Price;
		private string _suppStyleNum;
		private string _suppStyleName;
		private string _suppColorNum;
		private string _suppColorName;
		private string _store_ItemNum;
		private double _length;
		private double _width;
		private string _uOM_Roll;
		private string _uPC;
		private double _rebate_Amt;
		private double _rebate_Perc;
		private double _margin_Amt;
		private double _margin_Perc;
		private string _sales_Rep;
		private string _resv_Num;
		private string _sideMark;
		private string _manf;
		private string _suppRoll_Num;
		private string _dye_Lot;
		private string _prod_Type;
		private string _item_Desc;
		private string _sCAC;
		private string _carrier_Name;
		private string _bOL_Num;
		private string _add_Item_Info;
		private double _ship_Charge;
		private double _delivery_Charge;
		private double _sales_Material;
		private double _cutting_Charge;
		private double _material_Charge;
		private double _labor_Charge;
		private double _pallet_Charge;
		private double _discount;
		private double _misc_Charge;
		private int _header_Seq_Num;
		private int _seq_Num;
		private string _status;
		private string _matched_PO_Num;
		private int _matched_PO_Line;
		private double _paid_Unit_Price;
		private double _paid_Qty;
		private string _detail_Note;
		private string _sKU;
		private string _filler;
		private string _add_SideMark;
		private string _insertedBy;
		/// <summary>
		/// Nullable because the column can hold NULL, which GetNullableDate in Init keeps as null.
		/// A null LastChangedDateTime makes Save's WHERE test IS NULL instead of equality.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private double _recycle_Charge;

		#endregion

		#region Construction and Init

		/// <summary>
		/// Produces a blank, unsaved line: strings empty, numbers zero, dates null, and Seq_Num 0,
		/// so ExistsInDatabase is false. Property and baseline are set equal, so nothing counts as
		/// changed until a caller assigns. An INSERT still sends every writable column, so these
		/// defaults do reach the database.
		/// </summary>
		public ECInvoiceD() : base()
		{
			Detail = _detail = "";
			POLine_Num = _pOLine_Num = "";
			Qty = _qty = 0;
			UOM = _uOM = "";
			Unit_Price = _unit_Price = 0;
			SuppStyleNum = _suppStyleNum = "";
			SuppStyleName = _suppStyleName = "";
			SuppColorNum = _suppColorNum = "";
			SuppColorName = _suppColorName = "";
			Store_ItemNum = _store_ItemNum = "";
			Length = _length = 0;
			Width = _width = 0;
			UOM_Roll = _uOM_Roll = "";
			UPC = _uPC = "";
			Rebate_Amt = _rebate_Amt = 0;
			Rebate_Perc = _rebate_Perc = 0;
			Margin_Amt = _margin_Amt = 0;
			Margin_Perc = _margin_Perc = 0;
			Sales_Rep = _sales_Rep = "";
			Resv_Num = _resv_Num = "";
			SideMark = _sideMark = "";
			Manf = _manf = "";
			SuppRoll_Num = _suppRoll_Num = "";
			Dye_Lot = _dye_Lot = "";
			Prod_Type = _prod_Type = "";
			Item_Desc = _item_Desc = "";
			SCAC = _sCAC = "";
			Carrier_Name = _carrier_Name = "";
			BOL_Num = _bOL_Num = "";
			Add_Item_Info = _add_Item_Info = "";
			Ship_Charge = _ship_Charge = 0;
			Delivery_Charge = _delivery_Charge = 0;
			Sales_Material = _sales_Material = 0;
			Cutting_Charge = _cutting_Charge = 0;
			Material_Charge = _material_Charge = 0;
			Labor_Charge = _labor_Charge = 0;
			Pallet_Charge = _pallet_Charge = 0;
			Discount = _discount = 0;
			Misc_Charge = _misc_Charge = 0;
			Header_Seq_Num = _header_Seq_Num = 0;
			Seq_Num = _seq_Num = 0;
			Status = _status = "";
			Matched_PO_Num = _matched_PO_Num = "";
			Matched_PO_Line = _matched_PO_Line = 0;
			Paid_Unit_Price = _paid_Unit_Price = 0;
			Paid_Qty = _paid_Qty = 0;
			Detail_Note = _detail_Note = "";
			SKU = _sKU = "";
			Filler = _filler = "";
			Add_SideMark = _add_SideMark = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			Recycle_Charge = _recycle_Charge = 0;

			// Passes true only from this constructor. The copy constructor, the reader constructor
			// and Merge pass false after their own assignments, so the two constructors that chain
			// here trigger AddOnInit twice.
			AddOnInit(true);
		}
		
		/// <summary>
		/// Copies another line's current property values into both the properties and the
		/// baselines, so the copy starts unchanged relative to the source's in-memory state, not
		/// relative to the database. With the default clearPrimaryKey=true, Seq_Num stays 0 and
		/// Save inserts a new row; with false, Save updates the source's row. A null source leaves
		/// the blank object built by the chained constructor.
		/// </summary>
		public ECInvoiceD(ECInvoiceD ecinvoiced, bool clearPrimaryKey = true) : this()
		{
            if (ecinvoiced != null)
            {
				Detail = _detail = ecinvoiced.Detail;
				POLine_Num = _pOLine_Num = ecinvoiced.POLine_Num;
				Qty = _qty = ecinvoiced.Qty;
				UOM = _uOM = ecinvoiced.UOM;
				Unit_Price = _unit_Price = ecinvoiced.Unit_Price;
				SuppStyleNum = _suppStyleNum = ecinvoiced.SuppStyleNum;
				SuppStyleName = _suppStyleName = ecinvoiced.SuppStyleName;
				SuppColorNum = _suppColorNum = ecinvoiced.SuppColorNum;
				SuppColorName = _suppColorName = ecinvoiced.SuppColorName;
				Store_ItemNum = _store_ItemNum = ecinvoiced.Store_ItemNum;
				Length = _length = ecinvoiced.Length;
				Width = _width = ecinvoiced.Width;
				UOM_Roll = _uOM_Roll = ecinvoiced.UOM_Roll;
				UPC = _uPC = ecinvoiced.UPC;
				Rebate_Amt = _rebate_Amt = ecinvoiced.Rebate_Amt;
				Rebate_Perc = _rebate_Perc = ecinvoiced.Rebate_Perc;
				Margin_Amt = _margin_Amt = ecinvoiced.Margin_Amt;
				Margin_Perc = _margin_Perc = ecinvoiced.Margin_Perc;
				Sales_Rep = _sales_Rep = ecinvoiced.Sales_Rep;
				Resv_Num = _resv_Num = ecinvoiced.Resv_Num;
				SideMark = _sideMark = ecinvoiced.SideMark;
				Manf = _manf = ecinvoiced.Manf;
				SuppRoll_Num = _suppRoll_Num = ecinvoiced.SuppRoll_Num;
				Dye_Lot = _dye_Lot = ecinvoiced.Dye_Lot;
				Prod_Type = _prod_Type = ecinvoiced.Prod_Type;
				Item_Desc = _item_Desc = ecinvoiced.Item_Desc;
				SCAC = _sCAC = ecinvoiced.SCAC;
				Carrier_Name = _carrier_Name = ecinvoiced.Carrier_Name;
				BOL_Num = _bOL_Num = ecinvoiced.BOL_Num;
				Add_Item_Info = _add_Item_Info = ecinvoiced.Add_Item_Info;
				Ship_Charge = _ship_Charge = ecinvoiced.Ship_Charge;
				Delivery_Charge = _delivery_Charge = ecinvoiced.Delivery_Charge;
				Sales_Material = _sales_Material = ecinvoiced.Sales_Material;
				Cutting_Charge = _cutting_Charge = ecinvoiced.Cutting_Charge;
				Material_Charge = _material_Charge = ecinvoiced.Material_Charge;
				Labor_Charge = _labor_Charge = ecinvoiced.Labor_Charge;
				Pallet_Charge = _pallet_Charge = ecinvoiced.Pallet_Charge;
				Discount = _discount = ecinvoiced.Discount;
				Misc_Charge = _misc_Charge = ecinvoiced.Misc_Charge;
				Header_Seq_Num = _header_Seq_Num = ecinvoiced.Header_Seq_Num;
				// Skipping this assignment keeps Seq_Num at the 0 set by this(), which is what
				// makes the copy an insert candidate. Example: source Seq_Num 57 with
				// clearPrimaryKey true gives copy.Seq_Num 0 and ExistsInDatabase false.
				if(!clearPrimaryKey)
				{
					Seq_Num = _seq_Num = ecinvoiced.Seq_Num;
				}
				Status = _status = ecinvoiced.Status;
				Matched_PO_Num = _matched_PO_Num = ecinvoiced.Matched_PO_Num;
				Matched_PO_Line = _matched_PO_Line = ecinvoiced.Matched_PO_Line;
				Paid_Unit_Price = _paid_Unit_Price = ecinvoiced.Paid_Unit_Price;
				Paid_Qty = _paid_Qty = ecinvoiced.Paid_Qty;
				Detail_Note = _detail_Note = ecinvoiced.Detail_Note;
				SKU = _sKU = ecinvoiced.SKU;
				Filler = _filler = ecinvoiced.Filler;
				Add_SideMark = _add_SideMark = ecinvoiced.Add_SideMark;
				// Audit values are copied even when the key is cleared. Save does not write them,
				// and the Refresh after a successful insert replaces them with whatever the new
				// row holds.
				InsertedBy = _insertedBy = ecinvoiced.InsertedBy;
				InsertedDateTime = _insertedDateTime = ecinvoiced.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ecinvoiced.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ecinvoiced.LastChangedDateTime;
				Recycle_Charge = _recycle_Charge = ecinvoiced.Recycle_Charge;

				// Runs only for a non-null source. AddOnInit(true) has already run inside the
				// chained default constructor.
				AddOnInit(false);
			}
		}
		
		/// <summary>
		/// Used by both Get methods. The reader must be positioned on a row whose columns follow
		/// BASE_QUERY's order, and the resulting object starts with properties equal to baselines.
		/// </summary>
		internal ECInvoiceD(SqlDataReader rs) : this() 
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads purely by ordinal, so the position of each column in BASE_QUERY is a contract:
		/// index 0 is Detail, 40 is Seq_Num and 54 is Recycle_Charge. Reordering the SELECT without
		/// shifting these indexes misassigns values or throws on a type mismatch. Every assignment
		/// sets both the property and its baseline, discarding unsaved edits. GetString, GetDouble
		/// and GetInt32 throw on a database NULL, so every column except the two dates must be
		/// non-null for a read to succeed. The callers catch and log that exception.
		/// </summary>
		private void Init(SqlDataReader rs) 
		{
			// Each string column passes through Utilities.EvalStringIgnoreTab before becoming both
			// value and baseline, so a later Save compares against the processed text, not the raw
			// column.
			Detail = _detail = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			POLine_Num = _pOLine_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Qty = _qty = rs.GetDouble(2);
			UOM = _uOM = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Unit_Price = _unit_Price = rs.GetDouble(4);
			SuppStyleNum = _suppStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			SuppStyleName = _suppStyleName = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			SuppColorNum = _suppColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			SuppColorName = _suppColorName = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			Store_ItemNum = _store_ItemNum = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			Length = _length = rs.GetDouble(10);
			Width = _width = rs.GetDouble(11);
			UOM_Roll = _uOM_Roll = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			UPC = _uPC = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			Rebate_Amt = _rebate_Amt = rs.GetDouble(14);
			Rebate_Perc = _rebate_Perc = rs.GetDouble(15);
			Margin_Amt = _margin_Amt = rs.GetDouble(16);
			Margin_Perc = _margin_Perc = rs.GetDouble(17);
			Sales_Rep = _sales_Rep = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			Resv_Num = _resv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			SideMark = _sideMark = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			Manf = _manf = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			SuppRoll_Num = _suppRoll_Num = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			Dye_Lot = _dye_Lot = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			Prod_Type = _prod_Type = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			Item_Desc = _item_Desc = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			SCAC = _sCAC = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			Carrier_Name = _carrier_Name = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			BOL_Num = _bOL_Num = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			Add_Item_Info = _add_Item_Info = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			Ship_Charge = _ship_Charge = rs.GetDouble(30);
			Delivery_Charge = _delivery_Charge = rs.GetDouble(31);
			Sales_Material = _sales_Material = rs.GetDouble(32);
			Cutting_Charge = _cutting_Charge = rs.GetDouble(33);
			Material_Charge = _material_Charge = rs.GetDouble(34);
			Labor_Charge = _labor_Charge = rs.GetDouble(35);
			Pallet_Charge = _pallet_Charge = rs.GetDouble(36);
			Discount = _discount = rs.GetDouble(37);
			Misc_Charge = _misc_Charge = rs.GetDouble(38);
			Header_Seq_Num = _header_Seq_Num = rs.GetInt32(39);
			// The primary key, written back on each Refresh. After an insert, this re-reads the
			// identity that Save has already assigned.
			Seq_Num = _seq_Num = rs.GetInt32(40);
			Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			Matched_PO_Num = _matched_PO_Num = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			Matched_PO_Line = _matched_PO_Line = rs.GetInt32(43);
			Paid_Unit_Price = _paid_Unit_Price = rs.GetDouble(44);
			Paid_Qty = _paid_Qty = rs.GetDouble(45);
			Detail_Note = _detail_Note = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(47));
			Filler = _filler = Utilities.EvalStringIgnoreTab(rs.GetString(48));
			Add_SideMark = _add_SideMark = Utilities.EvalStringIgnoreTab(rs.GetString(49));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(50));
			// Only the two timestamp columns are read through a null-aware helper, so they can
			// stay null.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 51);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 53);
			Recycle_Charge = _recycle_Charge = rs.GetDouble(54);
		}

		/// <summary>
		/// Overwrites this object's properties with another's but leaves the baselines alone, so
		/// every value that now differs from a baseline is written by the next Save. Seq_Num is not
		/// copied, so the target row stays this object's own. LastChangedDateTime is copied, so the
		/// next Save's concurrency check uses the other object's timestamp. AddOnInit(false) runs
		/// even when the argument is null.
		/// </summary>
		public void Merge(ECInvoiceD ecinvoiced)
		{
            if (ecinvoiced != null)
            {
				Detail = ecinvoiced.Detail;
				POLine_Num = ecinvoiced.POLine_Num;
				Qty = ecinvoiced.Qty;
				UOM = ecinvoiced.UOM;
				Unit_Price = ecinvoiced.Unit_Price;
				SuppStyleNum = ecinvoiced.SuppStyleNum;
				SuppStyleName = ecinvoiced.SuppStyleName;
				SuppColorNum = ecinvoiced.SuppColorNum;
				SuppColorName = ecinvoiced.SuppColorName;
				Store_ItemNum = ecinvoiced.Store_ItemNum;
				Length = ecinvoiced.Length;
				Width = ecinvoiced.Width;
				UOM_Roll = ecinvoiced.UOM_Roll;
				UPC = ecinvoiced.UPC;
				Rebate_Amt = ecinvoiced.Rebate_Amt;
				Rebate_Perc = ecinvoiced.Rebate_Perc;
				Margin_Amt = ecinvoiced.Margin_Amt;
				Margin_Perc = ecinvoiced.Margin_Perc;
				Sales_Rep = ecinvoiced.Sales_Rep;
				Resv_Num = ecinvoiced.Resv_Num;
				SideMark = ecinvoiced.SideMark;
				Manf = ecinvoiced.Manf;
				SuppRoll_Num = ecinvoiced.SuppRoll_Num;
				Dye_Lot = ecinvoiced.Dye_Lot;
				Prod_Type = ecinvoiced.Prod_Type;
				Item_Desc = ecinvoiced.Item_Desc;
				SCAC = ecinvoiced.SCAC;
				Carrier_Name = ecinvoiced.Carrier_Name;
				BOL_Num = ecinvoiced.BOL_Num;
				Add_Item_Info = ecinvoiced.Add_Item_Info;
				Ship_Charge = ecinvoiced.Ship_Charge;
				Delivery_Charge = ecinvoiced.Delivery_Charge;
				Sales_Material = ecinvoiced.Sales_Material;
				Cutting_Charge = ecinvoiced.Cutting_Charge;
				Material_Charge = ecinvoiced.Material_Charge;
				Labor_Charge = ecinvoiced.Labor_Charge;
				Pallet_Charge = ecinvoiced.Pallet_Charge;
				Discount = ecinvoiced.Discount;
				Misc_Charge = ecinvoiced.Misc_Charge;
				Header_Seq_Num = ecinvoiced.Header_Seq_Num;
				Status = ecinvoiced.Status;
				Matched_PO_Num = ecinvoiced.Matched_PO_Num;
				Matched_PO_Line = ecinvoiced.Matched_PO_Line;
				Paid_Unit_Price = ecinvoiced.Paid_Unit_Price;
				Paid_Qty = ecinvoiced.Paid_Qty;
				Detail_Note = ecinvoiced.Detail_Note;
				SKU = ecinvoiced.SKU;
				Filler = ecinvoiced.Filler;
				Add_SideMark = ecinvoiced.Add_SideMark;
				// Audit properties are merged too. They never appear in the UPDATE, but
				// LastChangedDateTime feeds its WHERE clause.
				InsertedBy = ecinvoiced.InsertedBy;
				InsertedDateTime = ecinvoiced.InsertedDateTime;
				LastChangedBy = ecinvoiced.LastChangedBy;
				LastChangedDateTime = ecinvoiced.LastChangedDateTime;
				Recycle_Charge = ecinvoiced.Recycle_Charge;
			}

			AddOnInit(false);
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Plain auto-properties with no change tracking of their own. Whether a column has changed
		/// exists only as the difference from the underscored fields, evaluated when Save runs.
		/// </summary>
		public string Detail { get; set; } 
		public string POLine_Num { get; set; } 
		public double Qty { get; set; } 
		public string UOM { get; set; } 
		public double Unit_Price { get; set; } 
		public string SuppStyleNum { get; set; } 
		public string SuppStyleName { get; set; } 
		public string SuppColorNum { get; set; } 
		public string SuppColorName { get; set; } 
		public string Store_ItemNum { get; set; } 
		public double Length { get; set; } 
		public double Width { get; set; } 
		public string UOM_Roll { get; set; } 
		public string UPC { get; set; } 
		public double Rebate_Amt { get; set; } 
		public double Rebate_Perc { get; set; } 
		public double Margin_Amt { get; set; } 
		public double Margin_Perc { get; set; } 
		public string Sales_Rep { get; set; } 
		public string Resv_Num { get; set; } 
		public string SideMark { get; set; } 
		public string Manf { get; set; } 
		public string SuppRoll_Num { get; set; } 
		public string Dye_Lot { get; set; } 
		public string Prod_Type { get; set; } 
		public string Item_Desc { get; set; } 
		public string SCAC { get; set; } 
		public string Carrier_Name { get; set; } 
		public string BOL_Num { get; set; } 
		public string Add_Item_Info { get; set; } 
		public double Ship_Charge { get; set; } 
		public double Delivery_Charge { get; set; } 
		public double Sales_Material { get; set; } 
		public double Cutting_Charge { get; set; } 
		public double Material_Charge { get; set; } 
		public double Labor_Charge { get; set; } 
		public double Pallet_Charge { get; set; } 
		public double Discount { get; set; } 
		public double Misc_Charge { get; set; } 
		public int Header_Seq_Num { get; set; } 
		/// <summary>
		/// The setter is internal. Outside the assembly the key comes only from the database
		/// through Init, or from the identity that Save receives after an insert.
		/// </summary>
		public int Seq_Num { get; internal set; } 
		public string Status { get; set; } 
		public string Matched_PO_Num { get; set; } 
		public int Matched_PO_Line { get; set; } 
		public double Paid_Unit_Price { get; set; } 
		public double Paid_Qty { get; set; } 
		public string Detail_Note { get; set; } 
		public string SKU { get; set; } 
		public string Filler { get; set; } 
		public string Add_SideMark { get; set; } 
		/// <summary>
		/// Audit columns with internal setters. No SQL in this class writes them. Values stored by
		/// the database appear on the object after the Refresh that follows a successful write.
		/// </summary>
		public string InsertedBy { get; internal set; } 
		public DateTime? InsertedDateTime { get; internal set; } 
		public string LastChangedBy { get; internal set; } 
		public DateTime? LastChangedDateTime { get; internal set; } 
		public double Recycle_Charge { get; set; } 

		#endregion

		#region Methods
		
		/// <summary>
		/// Treats 0 as not yet inserted, which relies on the identity never being 0. This is what
		/// decides between INSERT and UPDATE in Save.
		/// </summary>
		public override bool ExistsInDatabase { get { return Seq_Num != 0; } }
		public override bool IsInsert { get { return !ExistsInDatabase; } }
		/// <summary>
		/// Seq_Num as text, for example "0" before the first insert.
		/// </summary>
		public override string DefaultFriendlyIdentity { get { return Seq_Num.ToString(); } }
		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// Chooses UPDATE or INSERT from ExistsInDatabase. In both cases it runs PreSave, then
		/// validation unless skipValidation is set, and stops before any SQL if the response list
		/// already holds an error. After a successful write it calls Refresh so that properties and
		/// baselines match the stored row. PostSave runs whenever that error check passes, even if
		/// nothing was written or the write failed. Exceptions are logged and returned as a result
		/// entry instead of being thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList responses = null;
			IDataValidator dv = null;
			try
			{
				// The command comes from DbLogon and is disposed at the end of the block. Each
				// branch adds all its parameters to this one command, so one Save builds exactly
				// one statement.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation and before the IsError check, so anything
						// it records in responses counts toward that check.
						PreSave(responses, skipValidation);
						if (!skipValidation)
						{
							dv = GetDataValidator();
							responses.Validation = dv.Validate(ModelOperation.Update);
						}
						// Validation errors, or errors recorded by PreSave, skip both the SQL and
						// PostSave. The caller gets back the response list holding those errors.
						if (!responses.IsError)
						{
							// first controls the comma: the first changed column appends no
							// separator, and each later one appends a leading comma. needUpdate
							// records whether any column changed at all.
							bool first = true;
							bool needUpdate = false;
							cmd.CommandText = "UPDATE [dbo].[ECInvoiceD] SET ";
							// Each line adds one column only when its property differs from its
							// baseline. Example: a line loaded with Qty 2 and Unit_Price 5 gets
							// Qty = 3; only the Qty test passes, producing "UPDATE
							// [dbo].[ECInvoiceD] SET [Qty]=@Qty WHERE ...". String columns go as
							// Char parameters with the sizes given here; numbers go through the
							// untyped AddWithValue overload.
							if (Detail != _detail){cmd.CommandText += (first ? "" : ",") + "[Detail]=@Detail"; SqlHelper.AddWithValue(cmd, "@Detail", SqlDbType.Char, 1, EvalSqlString(false, true, Detail)); needUpdate = true; first = false;}
							if (POLine_Num != _pOLine_Num){cmd.CommandText += (first ? "" : ",") + "[POLine_Num]=@POLine_Num"; SqlHelper.AddWithValue(cmd, "@POLine_Num", SqlDbType.Char, 11, EvalSqlString(false, true, POLine_Num)); needUpdate = true; first = false;}
							// Doubles are compared exactly. Assigning an equal value does not mark
							// the column, while any difference, however small, does.
							if (Qty != _qty){cmd.CommandText += (first ? "" : ",") + "[Qty]=@Qty"; SqlHelper.AddWithValue(cmd, "@Qty", Qty);needUpdate = true; first = false;}
							if (UOM != _uOM){cmd.CommandText += (first ? "" : ",") + "[UOM]=@UOM"; SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.Char, 2, EvalSqlString(false, true, UOM)); needUpdate = true; first = false;}
							if (Unit_Price != _unit_Price){cmd.CommandText += (first ? "" : ",") + "[Unit_Price]=@Unit_Price"; SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price);needUpdate = true; first = false;}
							if (SuppStyleNum != _suppStyleNum){cmd.CommandText += (first ? "" : ",") + "[SuppStyleNum]=@SuppStyleNum"; SqlHelper.AddWithValue(cmd, "@SuppStyleNum", SqlDbType.Char, 48, EvalSqlString(false, true, SuppStyleNum)); needUpdate = true; first = false;}
							if (SuppStyleName != _suppStyleName){cmd.CommandText += (first ? "" : ",") + "[SuppStyleName]=@SuppStyleName"; SqlHelper.AddWithValue(cmd, "@SuppStyleName", SqlDbType.Char, 80, EvalSqlString(false, true, SuppStyleName)); needUpdate = true; first = false;}
							if (SuppColorNum != _suppColorNum){cmd.CommandText += (first ? "" : ",") + "[SuppColorNum]=@SuppColorNum"; SqlHelper.AddWithValue(cmd, "@SuppColorNum", SqlDbType.Char, 80, EvalSqlString(false, true, SuppColorNum)); needUpdate = true; first = false;}
							if (SuppColorName != _suppColorName){cmd.CommandText += (first ? "" : ",") + "[SuppColorName]=@SuppColorName"; SqlHelper.AddWithValue(cmd, "@SuppColorName", SqlDbType.Char, 80, EvalSqlString(false, true, SuppColorName)); needUpdate = true; first = false;}
							if (Store_ItemNum != _store_ItemNum){cmd.CommandText += (first ? "" : ",") + "[Store_ItemNum]=@Store_ItemNum"; SqlHelper.AddWithValue(cmd, "@Store_ItemNum", SqlDbType.Char, 30, EvalSqlString(false, true, Store_ItemNum)); needUpdate = true; first = false;}
							if (Length != _length){cmd.CommandText += (first ? "" : ",") + "[Length]=@Length"; SqlHelper.AddWithValue(cmd, "@Length", Length);needUpdate = true; first = false;}
							if (Width != _width){cmd.CommandText += (first ? "" : ",") + "[Width]=@Width"; SqlHelper.AddWithValue(cmd, "@Width", Width);needUpdate = true; first = false;}
							if (UOM_Roll != _uOM_Roll){cmd.CommandText += (first ? "" : ",") + "[UOM_Roll]=@UOM_Roll"; SqlHelper.AddWithValue(cmd, "@UOM_Roll", SqlDbType.Char, 2, EvalSqlString(false, true, UOM_Roll)); needUpdate = true; first = false;}
							if (UPC != _uPC){cmd.CommandText += (first ? "" : ",") + "[UPC]=@UPC"; SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.Char, 48, EvalSqlString(false, true, UPC)); needUpdate = true; first = false;}
							if (Rebate_Amt != _rebate_Amt){cmd.CommandText += (first ? "" : ",") + "[Rebate_Amt]=@Rebate_Amt"; SqlHelper.AddWithValue(cmd, "@Rebate_Amt", Rebate_Amt);needUpdate = true; first = false;}
							if (Rebate_Perc != _rebate_Perc){cmd.CommandText += (first ? "" : ",") + "[Rebate_Perc]=@Rebate_Perc"; SqlHelper.AddWithValue(cmd, "@Rebate_Perc", Rebate_Perc);needUpdate = true; first = false;}
							if (Margin_Amt != _margin_Amt){cmd.CommandText += (first ? "" : ",") + "[Margin_Amt]=@Margin_Amt"; SqlHelper.AddWithValue(cmd, "@Margin_Amt", Margin_Amt);needUpdate = true; first = false;}
							if (Margin_Perc != _margin_Perc){cmd.CommandText += (first ? "" : ",") + "[Margin_Perc]=@Margin_Perc"; SqlHelper.AddWithValue(cmd, "@Margin_Perc", Margin_Perc);needUpdate = true; first = false;}
							if (Sales_Rep != _sales_Rep){cmd.CommandText += (first ? "" : ",") + "[Sales_Rep]=@Sales_Rep"; SqlHelper.AddWithValue(cmd, "@Sales_Rep", SqlDbType.Char, 30, EvalSqlString(false, true, Sales_Rep)); needUpdate = true; first = false;}
							if (Resv_Num != _resv_Num){cmd.CommandText += (first ? "" : ",") + "[Resv_Num]=@Resv_Num"; SqlHelper.AddWithValue(cmd, "@Resv_Num", SqlDbType.Char, 30, EvalSqlString(false, true, Resv_Num)); needUpdate = true; first = false;}
							if (SideMark != _sideMark){cmd.CommandText += (first ? "" : ",") + "[SideMark]=@SideMark"; SqlHelper.AddWithValue(cmd, "@SideMark", SqlDbType.Char, 30, EvalSqlString(false, true, SideMark)); needUpdate = true; first = false;}
							if (Manf != _manf){cmd.CommandText += (first ? "" : ",") + "[Manf]=@Manf"; SqlHelper.AddWithValue(cmd, "@Manf", SqlDbType.Char, 80, EvalSqlString(false, true, Manf)); needUpdate = true; first = false;}
							if (SuppRoll_Num != _suppRoll_Num){cmd.CommandText += (first ? "" : ",") + "[SuppRoll_Num]=@SuppRoll_Num"; SqlHelper.AddWithValue(cmd, "@SuppRoll_Num", SqlDbType.Char, 48, EvalSqlString(false, true, SuppRoll_Num)); needUpdate = true; first = false;}
							if (Dye_Lot != _dye_Lot){cmd.CommandText += (first ? "" : ",") + "[Dye_Lot]=@Dye_Lot"; SqlHelper.AddWithValue(cmd, "@Dye_Lot", SqlDbType.Char, 48, EvalSqlString(false, true, Dye_Lot)); needUpdate = true; first = false;}
							if (Prod_Type != _prod_Type){cmd.CommandText += (first ? "" : ",") + "[Prod_Type]=@Prod_Type"; SqlHelper.AddWithValue(cmd, "@Prod_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Prod_Type)); needUpdate = true; first = false;}
							if (Item_Desc != _item_Desc){cmd.CommandText += (first ? "" : ",") + "[Item_Desc]=@Item_Desc"; SqlHelper.AddWithValue(cmd, "@Item_Desc", SqlDbType.Char, 80, EvalSqlString(false, true, Item_Desc)); needUpdate = true; first = false;}
							if (SCAC != _sCAC){cmd.CommandText += (first ? "" : ",") + "[SCAC]=@SCAC"; SqlHelper.AddWithValue(cmd, "@SCAC", SqlDbType.Char, 4, EvalSqlString(false, true, SCAC)); needUpdate = true; first = false;}
							if (Carrier_Name != _carrier_Name){cmd.CommandText += (first ? "" : ",") + "[Carrier_Name]=@Carrier_Name"; SqlHelper.AddWithValue(cmd, "@Carrier_Name", SqlDbType.Char, 35, EvalSqlString(false, true, Carrier_Name)); needUpdate = true; first = false;}
							if (BOL_Num != _bOL_Num){cmd.CommandText += (first ? "" : ",") + "[BOL_Num]=@BOL_Num"; SqlHelper.AddWithValue(cmd, "@BOL_Num", SqlDbType.Char, 30, EvalSqlString(false, true, BOL_Num)); needUpdate = true; first = false;}
							if (Add_Item_Info != _add_Item_Info){cmd.CommandText += (first ? "" : ",") + "[Add_Item_Info]=@Add_Item_Info"; SqlHelper.AddWithValue(cmd, "@Add_Item_Info", SqlDbType.Char, 80, EvalSqlString(false, true, Add_Item_Info)); needUpdate = true; first = false;}
							if (Ship_Charge != _ship_Charge){cmd.CommandText += (first ? "" : ",") + "[Ship_Charge]=@Ship_Charge"; SqlHelper.AddWithValue(cmd, "@Ship_Charge", Ship_Charge);needUpdate = true; first = false;}
							if (Delivery_Charge != _delivery_Charge){cmd.CommandText += (first ? "" : ",") + "[Delivery_Charge]=@Delivery_Charge"; SqlHelper.AddWithValue(cmd, "@Delivery_Charge", Delivery_Charge);needUpdate = true; first = false;}
							if (Sales_Material != _sales_Material){cmd.CommandText += (first ? "" : ",") + "[Sales_Material]=@Sales_Material"; SqlHelper.AddWithValue(cmd, "@Sales_Material", Sales_Material);needUpdate = true; first = false;}
							if (Cutting_Charge != _cutting_Charge){cmd.CommandText += (first ? "" : ",") + "[Cutting_Charge]=@Cutting_Charge"; SqlHelper.AddWithValue(cmd, "@Cutting_Charge", Cutting_Charge);needUpdate = true; first = false;}
							if (Material_Charge != _material_Charge){cmd.CommandText += (first ? "" : ",") + "[Material_Charge]=@Material_Charge"; SqlHelper.AddWithValue(cmd, "@Material_Charge", Material_Charge);needUpdate = true; first = false;}
							if (Labor_Charge != _labor_Charge){cmd.CommandText += (first ? "" : ",") + "[Labor_Charge]=@Labor_Charge"; SqlHelper.AddWithValue(cmd, "@Labor_Charge", Labor_Charge);needUpdate = true; first = false;}
							if (Pallet_Charge != _pallet_Charge){cmd.CommandText += (first ? "" : ",") + "[Pallet_Charge]=@Pallet_Charge"; SqlHelper.AddWithValue(cmd, "@Pallet_Charge", Pallet_Charge);needUpdate = true; first = false;}
							if (Discount != _discount){cmd.CommandText += (first ? "" : ",") + "[Discount]=@Discount"; SqlHelper.AddWithValue(cmd, "@Discount", Discount);needUpdate = true; first = false;}
							if (Misc_Charge != _misc_Charge){cmd.CommandText += (first ? "" : ",") + "[Misc_Charge]=@Misc_Charge"; SqlHelper.AddWithValue(cmd, "@Misc_Charge", Misc_Charge);needUpdate = true; first = false;}
							// Seq_Num and the four audit columns have no line here, so an update
							// never sends edits to them.
							if (Header_Seq_Num != _header_Seq_Num){cmd.CommandText += (first ? "" : ",") + "[Header_Seq_Num]=@Header_Seq_Num"; SqlHelper.AddWithValue(cmd, "@Header_Seq_Num", Header_Seq_Num);needUpdate = true; first = false;}
							if (Status != _status){cmd.CommandText += (first ? "" : ",") + "[Status]=@Status"; SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, Status)); needUpdate = true; first = false;}
							if (Matched_PO_Num != _matched_PO_Num){cmd.CommandText += (first ? "" : ",") + "[Matched_PO_Num]=@Matched_PO_Num"; SqlHelper.AddWithValue(cmd, "@Matched_PO_Num", SqlDbType.Char, 8, EvalSqlString(false, true, Matched_PO_Num)); needUpdate = true; first = false;}
							if (Matched_PO_Line != _matched_PO_Line){cmd.CommandText += (first ? "" : ",") + "[Matched_PO_Line]=@Matched_PO_Line"; SqlHelper.AddWithValue(cmd, "@Matched_PO_Line", Matched_PO_Line);needUpdate = true; first = false;}
							if (Paid_Unit_Price != _paid_Unit_Price){cmd.CommandText += (first ? "" : ",") + "[Paid_Unit_Price]=@Paid_Unit_Price"; SqlHelper.AddWithValue(cmd, "@Paid_Unit_Price", Paid_Unit_Price);needUpdate = true; first = false;}
							if (Paid_Qty != _paid_Qty){cmd.CommandText += (first ? "" : ",") + "[Paid_Qty]=@Paid_Qty"; SqlHelper.AddWithValue(cmd, "@Paid_Qty", Paid_Qty);needUpdate = true; first = false;}
							if (Detail_Note != _detail_Note){cmd.CommandText += (first ? "" : ",") + "[Detail_Note]=@Detail_Note"; SqlHelper.AddWithValue(cmd, "@Detail_Note", SqlDbType.Char, 200, EvalSqlString(false, true, Detail_Note)); needUpdate = true; first = false;}
							if (SKU != _sKU){cmd.CommandText += (first ? "" : ",") + "[SKU]=@SKU"; SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.Char, 48, EvalSqlString(false, true, SKU)); needUpdate = true; first = false;}
							if (Filler != _filler){cmd.CommandText += (first ? "" : ",") + "[Filler]=@Filler"; SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.Char, 152, EvalSqlString(false, true, Filler)); needUpdate = true; first = false;}
							// The only VarChar column. Its size comes from ADD_SIDEMARK_SIZE
							// rather than a literal, here and in the INSERT.
							if (Add_SideMark != _add_SideMark){cmd.CommandText += (first ? "" : ",") + "[Add_SideMark]=@Add_SideMark"; SqlHelper.AddWithValue(cmd, "@Add_SideMark", SqlDbType.VarChar, ADD_SIDEMARK_SIZE, EvalSqlString(false, true, Add_SideMark)); needUpdate = true; first = false;}
							if (Recycle_Charge != _recycle_Charge){cmd.CommandText += (first ? "" : ",") + "[Recycle_Charge]=@Recycle_Charge"; SqlHelper.AddWithValue(cmd, "@Recycle_Charge", Recycle_Charge);needUpdate = true; first = false;}
							// The leading space separates WHERE from the SET list, and the
							// trailing space lets the AND below append directly.
							cmd.CommandText += " WHERE [Seq_Num]=@Seq_Num ";
							SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
							// Optimistic concurrency: the row must still hold the
							// LastChangedDateTime that this object carries. If the stored value
							// differs from it, no row matches and nothing is updated. A null value
							// needs IS NULL, because = NULL never matches in SQL.
							if(LastChangedDateTime == null)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed columns the statement is not executed, no Refresh
							// happens, and the response list holds no "Save" result. PostSave
							// still runs.
							if(needUpdate)
							{
								// The outcome is recorded under "Save" whether or not it is an
								// error. Only a non-error result leads to the Refresh below.
								SqlResponse r = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								responses.AddResult("Save", r);
								if (!r.IsError)
								{
									// Reloads every column, including the audit values, and resets
									// the baselines so that the object reads as unchanged.
									// Refresh's return value is ignored here. If it fails, the
									// edited properties stay against the old baselines and would
									// be sent again by the next Save.
									Refresh();
								}
							}

							PostSave(responses, skipValidation);
						}
					}
					else
					{
						// Insert path for Seq_Num 0. It uses the same PreSave, validation and
						// error gate as the update path, labeled ModelOperation.Insert.
						responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(responses, skipValidation);
						if (!skipValidation)
						{
							dv = GetDataValidator();
							responses.Validation = dv.Validate(ModelOperation.Insert);
						}
						if (!responses.IsError)
						{							
							// Every writable column is sent regardless of the baselines. Seq_Num
							// and the four audit columns are absent from the column list, so the
							// database supplies whatever they hold.
							cmd.CommandText = "INSERT INTO [dbo].[ECInvoiceD] ([Detail],[POLine_Num],[Qty],[UOM],[Unit_Price],[SuppStyleNum],[SuppStyleName],[SuppColorNum],[SuppColorName],[Store_ItemNum],[Length],[Width],[UOM_Roll],[UPC],[Rebate_Amt],[Rebate_Perc],[Margin_Amt],[Margin_Perc],[Sales_Rep],[Resv_Num],[SideMark],[Manf],[SuppRoll_Num],[Dye_Lot],[Prod_Type],[Item_Desc],[SCAC],[Carrier_Name],[BOL_Num],[Add_Item_Info],[Ship_Charge],[Delivery_Charge],[Sales_Material],[Cutting_Charge],[Material_Charge],[Labor_Charge],[Pallet_Charge],[Discount],[Misc_Charge],[Header_Seq_Num],[Status],[Matched_PO_Num],[Matched_PO_Line],[Paid_Unit_Price],[Paid_Qty],[Detail_Note],[SKU],[Filler],[Add_SideMark],[Recycle_Charge]) VALUES (@Detail,@POLine_Num,@Qty,@UOM,@Unit_Price,@SuppStyleNum,@SuppStyleName,@SuppColorNum,@SuppColorName,@Store_ItemNum,@Length,@Width,@UOM_Roll,@UPC,@Rebate_Amt,@Rebate_Perc,@Margin_Amt,@Margin_Perc,@Sales_Rep,@Resv_Num,@SideMark,@Manf,@SuppRoll_Num,@Dye_Lot,@Prod_Type,@Item_Desc,@SCAC,@Carrier_Name,@BOL_Num,@Add_Item_Info,@Ship_Charge,@Delivery_Charge,@Sales_Material,@Cutting_Charge,@Material_Charge,@Labor_Charge,@Pallet_Charge,@Discount,@Misc_Charge,@Header_Seq_Num,@Status,@Matched_PO_Num,@Matched_PO_Line,@Paid_Unit_Price,@Paid_Qty,@Detail_Note,@SKU,@Filler,@Add_SideMark,@Recycle_Charge)";
							// Parameter names, types and sizes match the UPDATE branch, so a
							// change to a column width has to be made in both places.
							SqlHelper.AddWithValue(cmd, "@Detail", SqlDbType.Char, 1, EvalSqlString(false, true, Detail));
							SqlHelper.AddWithValue(cmd, "@POLine_Num", SqlDbType.Char, 11, EvalSqlString(false, true, POLine_Num));
							SqlHelper.AddWithValue(cmd, "@Qty", Qty);
							SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.Char, 2, EvalSqlString(false, true, UOM));
							SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price);
							SqlHelper.AddWithValue(cmd, "@SuppStyleNum", SqlDbType.Char, 48, EvalSqlString(false, true, SuppStyleNum));
							SqlHelper.AddWithValue(cmd, "@SuppStyleName", SqlDbType.Char, 80, EvalSqlString(false, true, SuppStyleName));
							SqlHelper.AddWithValue(cmd, "@SuppColorNum", SqlDbType.Char, 80, EvalSqlString(false, true, SuppColorNum));
							SqlHelper.AddWithValue(cmd, "@SuppColorName", SqlDbType.Char, 80, EvalSqlString(false, true, SuppColorName));
							SqlHelper.AddWithValue(cmd, "@Store_ItemNum", SqlDbType.Char, 30, EvalSqlString(false, true, Store_ItemNum));
							SqlHelper.AddWithValue(cmd, "@Length", Length);
							SqlHelper.AddWithValue(cmd, "@Width", Width);
							SqlHelper.AddWithValue(cmd, "@UOM_Roll", SqlDbType.Char, 2, EvalSqlString(false, true, UOM_Roll));
							SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.Char, 48, EvalSqlString(false, true, UPC));
							SqlHelper.AddWithValue(cmd, "@Rebate_Amt", Rebate_Amt);
							SqlHelper.AddWithValue(cmd, "@Rebate_Perc", Rebate_Perc);
							SqlHelper.AddWithValue(cmd, "@Margin_Amt", Margin_Amt);
							SqlHelper.AddWithValue(cmd, "@Margin_Perc", Margin_Perc);
							SqlHelper.AddWithValue(cmd, "@Sales_Rep", SqlDbType.Char, 30, EvalSqlString(false, true, Sales_Rep));
							SqlHelper.AddWithValue(cmd, "@Resv_Num", SqlDbType.Char, 30, EvalSqlString(false, true, Resv_Num));
							SqlHelper.AddWithValue(cmd, "@SideMark", SqlDbType.Char, 30, EvalSqlString(false, true, SideMark));
							SqlHelper.AddWithValue(cmd, "@Manf", SqlDbType.Char, 80, EvalSqlString(false, true, Manf));
							SqlHelper.AddWithValue(cmd, "@SuppRoll_Num", SqlDbType.Char, 48, EvalSqlString(false, true, SuppRoll_Num));
							SqlHelper.AddWithValue(cmd, "@Dye_Lot", SqlDbType.Char, 48, EvalSqlString(false, true, Dye_Lot));
							SqlHelper.AddWithValue(cmd, "@Prod_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Prod_Type));
							SqlHelper.AddWithValue(cmd, "@Item_Desc", SqlDbType.Char, 80, EvalSqlString(false, true, Item_Desc));
							SqlHelper.AddWithValue(cmd, "@SCAC", SqlDbType.Char, 4, EvalSqlString(false, true, SCAC));
							SqlHelper.AddWithValue(cmd, "@Carrier_Name", SqlDbType.Char, 35, EvalSqlString(false, true, Carrier_Name));
							SqlHelper.AddWithValue(cmd, "@BOL_Num", SqlDbType.Char, 30, EvalSqlString(false, true, BOL_Num));
							SqlHelper.AddWithValue(cmd, "@Add_Item_Info", SqlDbType.Char, 80, EvalSqlString(false, true, Add_Item_Info));
							SqlHelper.AddWithValue(cmd, "@Ship_Charge", Ship_Charge);
							SqlHelper.AddWithValue(cmd, "@Delivery_Charge", Delivery_Charge);
							SqlHelper.AddWithValue(cmd, "@Sales_Material", Sales_Material);
							SqlHelper.AddWithValue(cmd, "@Cutting_Charge", Cutting_Charge);
							SqlHelper.AddWithValue(cmd, "@Material_Charge", Material_Charge);
							SqlHelper.AddWithValue(cmd, "@Labor_Charge", Labor_Charge);
							SqlHelper.AddWithValue(cmd, "@Pallet_Charge", Pallet_Charge);
							SqlHelper.AddWithValue(cmd, "@Discount", Discount);
							SqlHelper.AddWithValue(cmd, "@Misc_Charge", Misc_Charge);
							SqlHelper.AddWithValue(cmd, "@Header_Seq_Num", Header_Seq_Num);
							SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, Status));
							SqlHelper.AddWithValue(cmd, "@Matched_PO_Num", SqlDbType.Char, 8, EvalSqlString(false, true, Matched_PO_Num));
							SqlHelper.AddWithValue(cmd, "@Matched_PO_Line", Matched_PO_Line);
							SqlHelper.AddWithValue(cmd, "@Paid_Unit_Price", Paid_Unit_Price);
							SqlHelper.AddWithValue(cmd, "@Paid_Qty", Paid_Qty);
							SqlHelper.AddWithValue(cmd, "@Detail_Note", SqlDbType.Char, 200, EvalSqlString(false, true, Detail_Note));
							SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.Char, 48, EvalSqlString(false, true, SKU));
							SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.Char, 152, EvalSqlString(false, true, Filler));
							SqlHelper.AddWithValue(cmd, "@Add_SideMark", SqlDbType.VarChar, ADD_SIDEMARK_SIZE, EvalSqlString(false, true, Add_SideMark));
							SqlHelper.AddWithValue(cmd, "@Recycle_Charge", Recycle_Charge);
							// The response carries the identity value that the next lines store as
							// Seq_Num. The result is recorded under "Save" whether or not it is an
							// error.
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							responses.AddResult("Save", response);
							if (!response.IsError)
							{
								// The key must be assigned before Refresh, because Refresh selects
								// by Seq_Num and would otherwise look for 0. Example: identity
								// 1042 sets Seq_Num to 1042, and the row with Seq_Num 1042 is then
								// read back, which also sets the _seq_Num baseline.
								Seq_Num = response.Identity;
								Refresh();
							}

							PostSave(responses, skipValidation);
						}
					}
				}
			}
			catch (Exception x)
			{
				// Any exception in either branch lands here, including one thrown while obtaining
				// the command.
				LOG.Error(x);
				// responses is still null if the exception came before a branch created it.
				// ExistsInDatabase then picks the same operation label that branch would have
				// used.
				if (responses == null)
					responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				responses.AddResult("Save", x);
			}

			return responses;
		}

		/// <summary>
		/// Re-reads this object's row by Seq_Num and overwrites both the properties and the
		/// baselines, discarding unsaved edits. Returns false when no row matches, for example
		/// after the row was deleted, and also when any exception occurs, which is logged. In the
		/// not-found case the object is left as it was.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE can be appended directly, and its
					// NOLOCK hint applies here too.
					cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num";
					SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception x)
			{
				// An exception thrown inside Init part-way through still returns false. By then
				// some properties and baselines may already hold values from the new row.
				LOG.Error(x);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Loads one line by key. Returns null both when no row has that Seq_Num and when the query
		/// throws, so the result alone does not tell the two cases apart; the error goes only to
		/// the log.
		/// </summary>
		public static ECInvoiceD Get(int Seq_Num)
		{
			ECInvoiceD result = null;
			
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Seq_Num]=@Seq_Num";
					SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor copies the row into the properties and
							// baselines, so the returned object starts unchanged.
							result = new ECInvoiceD(rs);
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				result = null;
			}

			return result;       
		}

		

		/// <summary>
		/// Loads several lines in one query. Rows come back in whatever order the server returns,
		/// since BASE_QUERY has no ORDER BY. A key with no row is simply absent, so the result can
		/// be shorter than the input. Any exception, including one part-way through reading,
		/// replaces the partial list with an empty one.
		/// </summary>
		public static List<ECInvoiceD> Get(List<Int32> Seq_Num)
		{
			List<ECInvoiceD> result = new List<ECInvoiceD>();
			
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The rest of the WHERE, a condition on [Seq_Num] built from the key list, is
					// added to this same command by AddSqlInClause.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[Seq_Num]", Seq_Num, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new ECInvoiceD(rs));
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				result = new List<ECInvoiceD>();
			}

			return result;       
		}

		
        /// <summary>
        /// Discards unsaved edits by copying every baseline back into its property, including
        /// Seq_Num and the audit fields. Afterwards every comparison in Save is equal, so an update
        /// would send nothing.
        /// </summary>
        public void ResetFromCached()
        {
			Detail = _detail;
			POLine_Num = _pOLine_Num;
			Qty = _qty;
			UOM = _uOM;
			Unit_Price = _unit_Price;
			SuppStyleNum = _suppStyleNum;
			SuppStyleName = _suppStyleName;
			SuppColorNum = _suppColorNum;
			SuppColorName = _suppColorName;
			Store_ItemNum = _store_ItemNum;
			Length = _length;
			Width = _width;
			UOM_Roll = _uOM_Roll;
			UPC = _uPC;
			Rebate_Amt = _rebate_Amt;
			Rebate_Perc = _rebate_Perc;
			Margin_Amt = _margin_Amt;
			Margin_Perc = _margin_Perc;
			Sales_Rep = _sales_Rep;
			Resv_Num = _resv_Num;
			SideMark = _sideMark;
			Manf = _manf;
			SuppRoll_Num = _suppRoll_Num;
			Dye_Lot = _dye_Lot;
			Prod_Type = _prod_Type;
			Item_Desc = _item_Desc;
			SCAC = _sCAC;
			Carrier_Name = _carrier_Name;
			BOL_Num = _bOL_Num;
			Add_Item_Info = _add_Item_Info;
			Ship_Charge = _ship_Charge;
			Delivery_Charge = _delivery_Charge;
			Sales_Material = _sales_Material;
			Cutting_Charge = _cutting_Charge;
			Material_Charge = _material_Charge;
			Labor_Charge = _labor_Charge;
			Pallet_Charge = _pallet_Charge;
			Discount = _discount;
			Misc_Charge = _misc_Charge;
			Header_Seq_Num = _header_Seq_Num;
			// The key is restored too. After a Delete has zeroed _seq_Num, this keeps the object
			// an insert candidate rather than bringing the old key back.
			Seq_Num = _seq_Num;
			Status = _status;
			Matched_PO_Num = _matched_PO_Num;
			Matched_PO_Line = _matched_PO_Line;
			Paid_Unit_Price = _paid_Unit_Price;
			Paid_Qty = _paid_Qty;
			Detail_Note = _detail_Note;
			SKU = _sKU;
			Filler = _filler;
			Add_SideMark = _add_SideMark;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			Recycle_Charge = _recycle_Charge;
        }

		/// <summary>
		/// Validates unless skipValidation is set, then deletes the row by Seq_Num. Failures are
		/// returned in the response list instead of being thrown.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Created before the try, so the catch block can add to it.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dv = null;
			
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Unlike Save, no hook runs before validation; the only hook is PostDelete
					// after the statement.
					if (!skipValidation)
					{
						dv = GetDataValidator();
						response.Validation = dv.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						// The delete is keyed only by Seq_Num, with no LastChangedDateTime
						// condition, so it removes the row whatever its current values.
						cmd.CommandText = "DELETE FROM [dbo].[ECInvoiceD] WHERE [Seq_Num]=@Seq_Num";
						SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
						SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", r);
						// Runs after the delete executes and before the success check, so it sees
						// failed deletes as well as successful ones.
						PostDelete(response);
						if(!r.IsError)
						{
							// On success only the key and the audit fields are reset, in both
							// property and baseline; the other columns keep their values.
							// ExistsInDatabase becomes false, so a following Save inserts those
							// values as a new row with a new Seq_Num.
							Seq_Num = _seq_Num = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception x)
			{
				LOG.Error(x);
				response.AddResult("Delete", x);
			}

			return response;
		}
		
		#endregion

		#region Standards
		
		/// <summary>
		/// Returns the fixed type name, not any field value.
		/// </summary>
		public override string ToString(){return "ECInvoiceD";}
		/// <summary>
		/// Equality is by Seq_Num alone. Two unsaved lines, both with key 0, compare equal, and a
		/// loaded line equals any other instance with the same key whatever its other values.
		/// </summary>
		public override bool Equals(object obj){return obj == null ? false : obj is ECInvoiceD && ((ECInvoiceD)obj).Seq_Num == Seq_Num;}
		/// <summary>
		/// Hashes the key only, consistent with Equals. The hash changes when Save assigns a
		/// Seq_Num or when Delete resets it to 0.
		/// </summary>
		public override int GetHashCode(){return Seq_Num.GetHashCode();}
		/// <summary>
		/// Column order here defines the ordinals that Init reads, from Detail at 0 to
		/// Recycle_Charge at 54, so the two must be kept in step. WITH(NOLOCK) reads without taking
		/// shared locks, so a load can see uncommitted changes from other transactions. The
		/// trailing space lets callers append WHERE directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ECInvoiceD].[Detail],[ECInvoiceD].[POLine_Num],[ECInvoiceD].[Qty],[ECInvoiceD].[UOM],[ECInvoiceD].[Unit_Price],[ECInvoiceD].[SuppStyleNum],[ECInvoiceD].[SuppStyleName],[ECInvoiceD].[SuppColorNum],[ECInvoiceD].[SuppColorName],[ECInvoiceD].[Store_ItemNum],[ECInvoiceD].[Length],[ECInvoiceD].[Width],[ECInvoiceD].[UOM_Roll],[ECInvoiceD].[UPC],[ECInvoiceD].[Rebate_Amt],[ECInvoiceD].[Rebate_Perc],[ECInvoiceD].[Margin_Amt],[ECInvoiceD].[Margin_Perc],[ECInvoiceD].[Sales_Rep],[ECInvoiceD].[Resv_Num],[ECInvoiceD].[SideMark],[ECInvoiceD].[Manf],[ECInvoiceD].[SuppRoll_Num],[ECInvoiceD].[Dye_Lot],[ECInvoiceD].[Prod_Type],[ECInvoiceD].[Item_Desc],[ECInvoiceD].[SCAC],[ECInvoiceD].[Carrier_Name],[ECInvoiceD].[BOL_Num],[ECInvoiceD].[Add_Item_Info],[ECInvoiceD].[Ship_Charge],[ECInvoiceD].[Delivery_Charge],[ECInvoiceD].[Sales_Material],[ECInvoiceD].[Cutting_Charge],[ECInvoiceD].[Material_Charge],[ECInvoiceD].[Labor_Charge],[ECInvoiceD].[Pallet_Charge],[ECInvoiceD].[Discount],[ECInvoiceD].[Misc_Charge],[ECInvoiceD].[Header_Seq_Num],[ECInvoiceD].[Seq_Num],[ECInvoiceD].[Status],[ECInvoiceD].[Matched_PO_Num],[ECInvoiceD].[Matched_PO_Line],[ECInvoiceD].[Paid_Unit_Price],[ECInvoiceD].[Paid_Qty],[ECInvoiceD].[Detail_Note],[ECInvoiceD].[SKU],[ECInvoiceD].[Filler],[ECInvoiceD].[Add_SideMark],[ECInvoiceD].[InsertedBy],[ECInvoiceD].[InsertedDateTime],[ECInvoiceD].[LastChangedBy],[ECInvoiceD].[LastChangedDateTime],[ECInvoiceD].[Recycle_Charge] FROM [dbo].[ECInvoiceD] WITH(NOLOCK) ";
		
		#endregion
    }
}
