/*
 * Maps one row of the dbo.ECInvExD table to an object and runs its select, insert, update and
 * delete statements through SqlCommand objects from DbLogon. Each column has a public property
 * with the current value and a private field with the value last loaded, and Save compares the two
 * so that an update sends only the columns that differ. Rows enter through Get, Refresh or the
 * reader constructor, which all fill both sets from one reader row via Init, in the column order
 * of BASE_QUERY. Whether Save inserts or updates, and how two objects compare as equal, turns on
 * SeqNum alone, with zero meaning not yet stored.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common {
	/// <summary>
	/// One instance stands for one row keyed by SeqNum. The property values are what callers edit,
	/// and the underscore fields are the last known database state that Save, Merge and
	/// ResetFromCached measure against.
	/// </summary>
	public class ECInvExD : AbstractModel {

		/// <summary>
		/// Common Logger for all objects of this class
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ECInvExD).FullName);

		/// <summary>
		/// Returned by DefaultFriendlyName. The SQL strings in this class spell the table name out
		/// literally rather than building it from this value.
		/// </summary>
		public static readonly String TABLE = "ECInvExD";

		/// <summary>
		/// Column name constants, in the same order as BASE_QUERY. The statements in this class
		/// write the names inline, so renaming a column means changing both the constant and every
		/// SQL string that names it.
		/// </summary>
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_Detail = "Detail";
		public static readonly String CN_POLine_Num = "POLine_Num";
		public static readonly String CN_Qty = "Qty";
		public static readonly String CN_UOM = "UOM";
		public static readonly String CN_Unit_Price = "Unit_Price";
		public static readonly String CN_SuppStyleNum = "SuppStyleNum";
		public static readonly String CN_SuppStyleName = "SuppStyleName";
		public static readonly String CN_SuppColorNum = "SuppColorNum";
		public static readonly String CN_SuppColorName = "SuppColorName";
		public static readonly String CN_Resv_Num = "Resv_Num";
		public static readonly String CN_SideMark = "SideMark";
		public static readonly String CN_Manf = "Manf";
		public static readonly String CN_SuppRoll_Num = "SuppRoll_Num";
		public static readonly String CN_Dye_Lot = "Dye_Lot";
		public static readonly String CN_Prod_Type = "Prod_Type";
		public static readonly String CN_Item_Desc = "Item_Desc";
		public static readonly String CN_Add_Item_Info = "Add_Item_Info";
		public static readonly String CN_Ship_Charge = "Ship_Charge";
		public static readonly String CN_Delivery_Charge = "Delivery_Charge";
		public static readonly String CN_Sales_Material = "Sales_Material";
		public static readonly String CN_Cutting_Charge = "Cutting_Charge";
		public static readonly String CN_Material_Charge = "Material_Charge";
		public static readonly String CN_Labor_Charge = "Labor_Charge";
		public static readonly String CN_Pallet_Charge = "Pallet_Charge";
		public static readonly String CN_Discount = "Discount";
		public static readonly String CN_Misc_Charge = "Misc_Charge";
		public static readonly String CN_Header_Seq_Num = "Header_Seq_Num";
		public static readonly String CN_Seq_Num = "Seq_Num";
		public static readonly String CN_Status = "Status";
		public static readonly String CN_Matched_PO_Num = "Matched_PO_Num";
		public static readonly String CN_Matched_PO_Line = "Matched_PO_Line";
		public static readonly String CN_Paid_Unit_Price = "Paid_Unit_Price";
		public static readonly String CN_Paid_Qty = "Paid_Qty";
		public static readonly String CN_Detail_Note = "Detail_Note";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Selects all 39 columns in a fixed order, and Init reads them back by ordinal 0 to 38, so
		/// a column added or moved here must be matched in Init. The trailing space lets callers
		/// append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ECInvExD].[SeqNum],[ECInvExD].[Detail],[ECInvExD].[POLine_Num],[ECInvExD].[Qty],[ECInvExD].[UOM],[ECInvExD].[Unit_Price],[ECInvExD].[SuppStyleNum],[ECInvExD].[SuppStyleName],[ECInvExD].[SuppColorNum],[ECInvExD].[SuppColorName],[ECInvExD].[Resv_Num],[ECInvExD].[SideMark],[ECInvExD].[Manf],[ECInvExD].[SuppRoll_Num],[ECInvExD].[Dye_Lot],[ECInvExD].[Prod_Type],[ECInvExD].[Item_Desc],[ECInvExD].[Add_Item_Info],[ECInvExD].[Ship_Charge],[ECInvExD].[Delivery_Charge],[ECInvExD].[Sales_Material],[ECInvExD].[Cutting_Charge],[ECInvExD].[Material_Charge],[ECInvExD].[Labor_Charge],[ECInvExD].[Pallet_Charge],[ECInvExD].[Discount],[ECInvExD].[Misc_Charge],[ECInvExD].[Header_Seq_Num],[ECInvExD].[Seq_Num],[ECInvExD].[Status],[ECInvExD].[Matched_PO_Num],[ECInvExD].[Matched_PO_Line],[ECInvExD].[Paid_Unit_Price],[ECInvExD].[Paid_Qty],[ECInvExD].[Detail_Note],[ECInvExD].[InsertedBy],[ECInvExD].[InsertedDateTime],[ECInvExD].[LastChangedBy],[ECInvExD].[LastChangedDateTime] FROM [dbo].[ECInvExD] WITH(NOLOCK) ";

		// columns START

		private int _seqNum = 0;
		/// <summary>
		/// Snapshot fields. After a load each one equals its property, and Save's update path
		/// treats any property that no longer equals its field as a changed column. Only the
		/// constructors, Init and Delete write to them.
		/// </summary>
		private string _detail = string.Empty;
		private string _pOLine_Num = string.Empty;
		private string _qty = string.Empty;
		private string _uOM = string.Empty;
		private string _unit_Price = string.Empty;
		private string _suppStyleNum = string.Empty;
		private string _suppStyleName = string.Empty;
		private string _suppColorNum = string.Empty;
		private string _suppColorName = string.Empty;
		private string _resv_Num = string.Empty;
		private string _sideMark = string.Empty;
		private string _manf = string.Empty;
		private string _suppRoll_Num = string.Empty;
		private string _dye_Lot = string.Empty;
		private string _prod_Type = string.Empty;
		private string _item_Desc = string.Empty;
		private string _add_Item_Info = string.Empty;
		private string _ship_Charge = string.Empty;
		private string _delivery_Charge = string.Empty;
		private string _sales_Material = string.Empty;
		private string _cutting_Charge = string.Empty;
		private string _material_Charge = string.Empty;
		private string _labor_Charge = string.Empty;
		private string _pallet_Charge = string.Empty;
		private string _discount = string.Empty;
		private string _misc_Charge = string.Empty;
		private int _header_Seq_Num = 0;
		private int _seq_Num = 0;
		private string _status = string.Empty;
		private string _matched_PO_Num = string.Empty;
		private int _matched_PO_Line = 0;
		private double _paid_Unit_Price = 0;
		private double _paid_Qty = 0;
		private string _detail_Note = string.Empty;
		private string _insertedBy = string.Empty;
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy = string.Empty;
		private DateTime? _lastChangedDateTime = null;

		// columns END

        public ECInvExD() : base() {
            // columns START
            this.SeqNum = _seqNum = 0;
            // Property and field get the same value, so a fresh object starts with no pending
            // differences. SeqNum of 0 makes ExistsInDatabase false, so the first Save inserts.
            this.Detail = _detail = string.Empty;
            this.POLine_Num = _pOLine_Num = string.Empty;
            this.Qty = _qty = string.Empty;
            this.UOM = _uOM = string.Empty;
            this.Unit_Price = _unit_Price = string.Empty;
            this.SuppStyleNum = _suppStyleNum = string.Empty;
            this.SuppStyleName = _suppStyleName = string.Empty;
            this.SuppColorNum = _suppColorNum = string.Empty;
            this.SuppColorName = _suppColorName = string.Empty;
            this.Resv_Num = _resv_Num = string.Empty;
            this.SideMark = _sideMark = string.Empty;
            this.Manf = _manf = string.Empty;
            this.SuppRoll_Num = _suppRoll_Num = string.Empty;
            this.Dye_Lot = _dye_Lot = string.Empty;
            this.Prod_Type = _prod_Type = string.Empty;
            this.Item_Desc = _item_Desc = string.Empty;
            this.Add_Item_Info = _add_Item_Info = string.Empty;
            this.Ship_Charge = _ship_Charge = string.Empty;
            this.Delivery_Charge = _delivery_Charge = string.Empty;
            this.Sales_Material = _sales_Material = string.Empty;
            this.Cutting_Charge = _cutting_Charge = string.Empty;
            this.Material_Charge = _material_Charge = string.Empty;
            this.Labor_Charge = _labor_Charge = string.Empty;
            this.Pallet_Charge = _pallet_Charge = string.Empty;
            this.Discount = _discount = string.Empty;
            this.Misc_Charge = _misc_Charge = string.Empty;
            this.Header_Seq_Num = _header_Seq_Num = 0;
            this.Seq_Num = _seq_Num = 0;
            this.Status = _status = string.Empty;
            this.Matched_PO_Num = _matched_PO_Num = string.Empty;
            this.Matched_PO_Line = _matched_PO_Line = 0;
            this.Paid_Unit_Price = _paid_Unit_Price = 0;
            this.Paid_Qty = _paid_Qty = 0;
            this.Detail_Note = _detail_Note = string.Empty;
            this.InsertedBy = _insertedBy = string.Empty;
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = string.Empty;
            this.LastChangedDateTime = _lastChangedDateTime = null;
            // columns END

            AddOnInit(true);
        }

        /// <summary>
        /// Copies another object's values. With the default clearPrimaryKey of true, SeqNum stays 0
        /// from this(), so saving the copy inserts a new row rather than updating the source. When
        /// the source is null, the object stays as this() left it, and AddOnInit runs only once,
        /// with true.
        /// </summary>
        public ECInvExD(ECInvExD ecinvexd, bool clearPrimaryKey = true) : this() {
            if (ecinvexd != null) {
                // columns START
                if (!clearPrimaryKey) {
                    // Keeping the key makes the copy update the same row on Save. Both copies then
                    // compare equal through Equals.
                    this.SeqNum = _seqNum = ecinvexd.SeqNum;
                }
                // Snapshot fields receive the copied values too, so right after copying the copy
                // reports no differences from its source.
                this.Detail = _detail = ecinvexd.Detail;
                this.POLine_Num = _pOLine_Num = ecinvexd.POLine_Num;
                this.Qty = _qty = ecinvexd.Qty;
                this.UOM = _uOM = ecinvexd.UOM;
                this.Unit_Price = _unit_Price = ecinvexd.Unit_Price;
                this.SuppStyleNum = _suppStyleNum = ecinvexd.SuppStyleNum;
                this.SuppStyleName = _suppStyleName = ecinvexd.SuppStyleName;
                this.SuppColorNum = _suppColorNum = ecinvexd.SuppColorNum;
                this.SuppColorName = _suppColorName = ecinvexd.SuppColorName;
                this.Resv_Num = _resv_Num = ecinvexd.Resv_Num;
                this.SideMark = _sideMark = ecinvexd.SideMark;
                this.Manf = _manf = ecinvexd.Manf;
                this.SuppRoll_Num = _suppRoll_Num = ecinvexd.SuppRoll_Num;
                this.Dye_Lot = _dye_Lot = ecinvexd.Dye_Lot;
                this.Prod_Type = _prod_Type = ecinvexd.Prod_Type;
                this.Item_Desc = _item_Desc = ecinvexd.Item_Desc;
                this.Add_Item_Info = _add_Item_Info = ecinvexd.Add_Item_Info;
                this.Ship_Charge = _ship_Charge = ecinvexd.Ship_Charge;
                this.Delivery_Charge = _delivery_Charge = ecinvexd.Delivery_Charge;
                this.Sales_Material = _sales_Material = ecinvexd.Sales_Material;
                this.Cutting_Charge = _cutting_Charge = ecinvexd.Cutting_Charge;
                this.Material_Charge = _material_Charge = ecinvexd.Material_Charge;
                this.Labor_Charge = _labor_Charge = ecinvexd.Labor_Charge;
                this.Pallet_Charge = _pallet_Charge = ecinvexd.Pallet_Charge;
                this.Discount = _discount = ecinvexd.Discount;
                this.Misc_Charge = _misc_Charge = ecinvexd.Misc_Charge;
                this.Header_Seq_Num = _header_Seq_Num = ecinvexd.Header_Seq_Num;
                this.Seq_Num = _seq_Num = ecinvexd.Seq_Num;
                this.Status = _status = ecinvexd.Status;
                this.Matched_PO_Num = _matched_PO_Num = ecinvexd.Matched_PO_Num;
                this.Matched_PO_Line = _matched_PO_Line = ecinvexd.Matched_PO_Line;
                this.Paid_Unit_Price = _paid_Unit_Price = ecinvexd.Paid_Unit_Price;
                this.Paid_Qty = _paid_Qty = ecinvexd.Paid_Qty;
                this.Detail_Note = _detail_Note = ecinvexd.Detail_Note;
                // Audit values are carried over, but neither the INSERT nor the UPDATE in Save
                // writes these four columns. On a copy they only matter for the
                // LastChangedDateTime check in an update.
                this.InsertedBy = _insertedBy = ecinvexd.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = ecinvexd.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = ecinvexd.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = ecinvexd.LastChangedDateTime;
                // columns END

                AddOnInit(false);
            }
        }

		/// <summary>
		/// Expects a reader already positioned on a row whose columns follow BASE_QUERY's order.
		/// Get and Get(List) call it for each row they read.
		/// </summary>
		internal ECInvExD(SqlDataReader rs) : this() {
			Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// Loads properties and snapshot fields together from the current reader row, which
		/// discards any unsaved edits. Refresh calls this after Save succeeds, so the snapshot
		/// matches the stored row again.
		/// </summary>
		private void Init(SqlDataReader rs) {
			// columns START
			this.SeqNum = _seqNum = rs.GetInt32(0);
			// SqlDataReader.GetString and GetInt32 throw on a NULL column, so a NULL in any of
			// these columns fails the whole load. Only the two date columns, at ordinals 36 and
			// 38, are read through SqlHelper.GetNullableDate.
			this.Detail = _detail = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.POLine_Num = _pOLine_Num = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.Qty = _qty = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.UOM = _uOM = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.Unit_Price = _unit_Price = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.SuppStyleNum = _suppStyleNum = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.SuppStyleName = _suppStyleName = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.SuppColorNum = _suppColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.SuppColorName = _suppColorName = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.Resv_Num = _resv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.SideMark = _sideMark = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.Manf = _manf = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			this.SuppRoll_Num = _suppRoll_Num = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			this.Dye_Lot = _dye_Lot = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			this.Prod_Type = _prod_Type = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			this.Item_Desc = _item_Desc = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			this.Add_Item_Info = _add_Item_Info = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			this.Ship_Charge = _ship_Charge = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			this.Delivery_Charge = _delivery_Charge = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			this.Sales_Material = _sales_Material = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			this.Cutting_Charge = _cutting_Charge = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			this.Material_Charge = _material_Charge = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			this.Labor_Charge = _labor_Charge = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			this.Pallet_Charge = _pallet_Charge = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			this.Discount = _discount = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			this.Misc_Charge = _misc_Charge = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			// Ordinals 27, 28 and 31 are read as 32-bit integers. The typed getters of
			// SqlDataReader do no conversion, so the column types must match exactly.
			this.Header_Seq_Num = _header_Seq_Num = rs.GetInt32(27);
			this.Seq_Num = _seq_Num = rs.GetInt32(28);
			this.Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			this.Matched_PO_Num = _matched_PO_Num = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			this.Matched_PO_Line = _matched_PO_Line = rs.GetInt32(31);
			// GetDouble needs a SQL float column at ordinals 32 and 33. A decimal or real column
			// would throw here rather than convert.
			this.Paid_Unit_Price = _paid_Unit_Price = rs.GetDouble(32);
			this.Paid_Qty = _paid_Qty = rs.GetDouble(33);
			this.Detail_Note = _detail_Note = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 36);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 38);
			// columns END
		}

		/// <summary>
		/// Copies every value except SeqNum into the properties only, leaving the snapshot fields
		/// untouched. A later Save on a stored row therefore updates exactly the columns whose
		/// merged value differs from what was loaded.
		/// </summary>
		public void Merge(ECInvExD ecinvexd) {
			if (ecinvexd != null) {
				// columns START
				this.Detail = ecinvexd.Detail;
				// Each property is overwritten unconditionally, empty strings and zeros included,
				// so Merge is a full replace of the non-key values rather than a fill of blanks.
				this.POLine_Num = ecinvexd.POLine_Num;
				this.Qty = ecinvexd.Qty;
				this.UOM = ecinvexd.UOM;
				this.Unit_Price = ecinvexd.Unit_Price;
				this.SuppStyleNum = ecinvexd.SuppStyleNum;
				this.SuppStyleName = ecinvexd.SuppStyleName;
				this.SuppColorNum = ecinvexd.SuppColorNum;
				this.SuppColorName = ecinvexd.SuppColorName;
				this.Resv_Num = ecinvexd.Resv_Num;
				this.SideMark = ecinvexd.SideMark;
				this.Manf = ecinvexd.Manf;
				this.SuppRoll_Num = ecinvexd.SuppRoll_Num;
				this.Dye_Lot = ecinvexd.Dye_Lot;
				this.Prod_Type = ecinvexd.Prod_Type;
				this.Item_Desc = ecinvexd.Item_Desc;
				this.Add_Item_Info = ecinvexd.Add_Item_Info;
				this.Ship_Charge = ecinvexd.Ship_Charge;
				this.Delivery_Charge = ecinvexd.Delivery_Charge;
				this.Sales_Material = ecinvexd.Sales_Material;
				this.Cutting_Charge = ecinvexd.Cutting_Charge;
				this.Material_Charge = ecinvexd.Material_Charge;
				this.Labor_Charge = ecinvexd.Labor_Charge;
				this.Pallet_Charge = ecinvexd.Pallet_Charge;
				this.Discount = ecinvexd.Discount;
				this.Misc_Charge = ecinvexd.Misc_Charge;
				this.Header_Seq_Num = ecinvexd.Header_Seq_Num;
				this.Seq_Num = ecinvexd.Seq_Num;
				this.Status = ecinvexd.Status;
				this.Matched_PO_Num = ecinvexd.Matched_PO_Num;
				this.Matched_PO_Line = ecinvexd.Matched_PO_Line;
				this.Paid_Unit_Price = ecinvexd.Paid_Unit_Price;
				this.Paid_Qty = ecinvexd.Paid_Qty;
				this.Detail_Note = ecinvexd.Detail_Note;
				// The audit properties change here as well. Since LastChangedDateTime feeds the
				// WHERE clause of an update, merging from an object loaded at a different time
				// changes which row version Save will match.
				this.InsertedBy = ecinvexd.InsertedBy;
				this.InsertedDateTime = ecinvexd.InsertedDateTime;
				this.LastChangedBy = ecinvexd.LastChangedBy;
				this.LastChangedDateTime = ecinvexd.LastChangedDateTime;
				// columns END
			}

			// Runs even when the argument is null and nothing was copied.
			AddOnInit(false);
		}

		/// <summary>
		/// The Primary Keys  START
		/// </summary>

		public int SeqNum {
			// The key is settable only inside the assembly. Save sets it from GetNextIdentity on
			// insert, and Delete and a failed insert put it back to 0.
			get; internal set;
		}

		/// <summary>
		/// The Primary Keys END
		/// </summary>

		/// <summary>
		/// The properties START
		/// </summary>

		public string Detail {
			get; set;
		}

		public string POLine_Num {
			get; set;
		}

		/// <summary>
		/// Qty and the price and charge columns below are held as text and sent as fixed-length
		/// Char parameters, so no numeric parsing or rounding happens in this class.
		/// </summary>
		public string Qty {
			get; set;
		}

		public string UOM {
			get; set;
		}

		public string Unit_Price {
			get; set;
		}

		public string SuppStyleNum {
			get; set;
		}

		public string SuppStyleName {
			get; set;
		}

		public string SuppColorNum {
			get; set;
		}

		public string SuppColorName {
			get; set;
		}

		public string Resv_Num {
			get; set;
		}

		public string SideMark {
			get; set;
		}

		public string Manf {
			get; set;
		}

		public string SuppRoll_Num {
			get; set;
		}

		public string Dye_Lot {
			get; set;
		}

		public string Prod_Type {
			get; set;
		}

		public string Item_Desc {
			get; set;
		}

		public string Add_Item_Info {
			get; set;
		}

		public string Ship_Charge {
			get; set;
		}

		public string Delivery_Charge {
			get; set;
		}

		public string Sales_Material {
			get; set;
		}

		public string Cutting_Charge {
			get; set;
		}

		public string Material_Charge {
			get; set;
		}

		public string Labor_Charge {
			get; set;
		}

		public string Pallet_Charge {
			get; set;
		}

		public string Discount {
			get; set;
		}

		public string Misc_Charge {
			get; set;
		}

		public int Header_Seq_Num {
			get; set;
		}

		public int Seq_Num {
			get; set;
		}

		public string Status {
			get; set;
		}

		public string Matched_PO_Num {
			get; set;
		}

		public int Matched_PO_Line {
			get; set;
		}

		/// <summary>
		/// Paid_Unit_Price and Paid_Qty are doubles, and Save detects a change with exact
		/// inequality, so any bit-level difference from the loaded value counts as an edit.
		/// </summary>
		public double Paid_Unit_Price {
			get; set;
		}

		public double Paid_Qty {
			get; set;
		}

		public string Detail_Note {
			get; set;
		}

		public string InsertedBy {
			// The four audit properties have internal setters and are filled from the database,
			// and no statement in this class writes them.
			get; internal set;
		}

		public DateTime? InsertedDateTime {
			get; internal set;
		}

		public string LastChangedBy {
			get; internal set;
		}

		public DateTime? LastChangedDateTime {
			get; internal set;
		}

        /// <summary>
        /// The properties END
        /// </summary>

#region AbstractModel
        /// <summary>
        /// Gets a value indicating whether this instance is an instance of the record existing in the database, regardless of any
        /// changes that have been made since the last save.
        /// </summary>
        public override bool ExistsInDatabase {
            // A key of 0 means the object has not been stored. A row that really had SeqNum 0
            // would be treated as new and inserted again.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert {
            get {
                // Save branches on ExistsInDatabase directly, and this property gives the same
                // answer in its inverted form.
                return (!ExistsInDatabase);
            }
        }

        public override string DefaultFriendlyIdentity {
            get {
                // Yields "0" for an object not yet saved.
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName {
            get {
                return TABLE;
            }
        }

#endregion
        /// <summary>
        /// Updates when SeqNum is nonzero and inserts otherwise. PreSave runs before validation,
        /// and PostSave runs only when validation reported no error. Failures end up in the
        /// returned list rather than being thrown, so callers must check it.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {
			// Stays null until a branch creates it. The catch block relies on this to tell whether
			// an exception happened before any response existed.
			OperationResponseList opResp = null;

			IDataValidator validator = null;

			try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					// The choice is made once, before PreSave, so a PreSave hook that changes
					// SeqNum does not switch between update and insert.
					if (ExistsInDatabase) {
						opResp = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(opResp, skipValidation);

						// With skipValidation set, no validator is built and Validation stays
						// unset, so IsError then reflects only what PreSave may have added.
						if (!skipValidation) {
							validator = GetDataValidator();
							opResp.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!opResp.IsError) {
							// firstSet controls comma placement in the SET list, and hasChanges
							// records whether any column was appended at all.
							bool firstSet = true;

							bool hasChanges = false;

							// The SET list is built from the columns that changed. For example, if
							// only Qty and UOM differ from their snapshot, the text becomes
							// "UPDATE [dbo].[ECInvExD] SET [Qty]=@Qty,[UOM]=@UOM" before the WHERE
							// clause is added.
							sqlComm.CommandText = "UPDATE [dbo].[ECInvExD] SET ";

							// columns START

							if (this.Detail != _detail) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Detail]=@Detail";
								// Each string parameter is typed Char with the width given here.
								// The INSERT branch uses the same widths, so a width change has to
								// be made in both places.
								SqlHelper.AddWithValue(sqlComm, "@Detail", SqlDbType.Char, 1, (object)AbstractBaseModel.EvalSqlString(false, true, this.Detail));
								hasChanges = true;
								firstSet = false;
							}
							if (this.POLine_Num != _pOLine_Num) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[POLine_Num]=@POLine_Num";
								SqlHelper.AddWithValue(sqlComm, "@POLine_Num", SqlDbType.Char, 11, (object)AbstractBaseModel.EvalSqlString(false, true, this.POLine_Num));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Qty != _qty) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Qty]=@Qty";
								SqlHelper.AddWithValue(sqlComm, "@Qty", SqlDbType.Char, 10, (object)AbstractBaseModel.EvalSqlString(false, true, this.Qty));
								hasChanges = true;
								firstSet = false;
							}
							if (this.UOM != _uOM) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[UOM]=@UOM";
								SqlHelper.AddWithValue(sqlComm, "@UOM", SqlDbType.Char, 2, (object)AbstractBaseModel.EvalSqlString(false, true, this.UOM));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Unit_Price != _unit_Price) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Unit_Price]=@Unit_Price";
								SqlHelper.AddWithValue(sqlComm, "@Unit_Price", SqlDbType.Char, 17, (object)AbstractBaseModel.EvalSqlString(false, true, this.Unit_Price));
								hasChanges = true;
								firstSet = false;
							}
							if (this.SuppStyleNum != _suppStyleNum) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[SuppStyleNum]=@SuppStyleNum";
								SqlHelper.AddWithValue(sqlComm, "@SuppStyleNum", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppStyleNum));
								hasChanges = true;
								firstSet = false;
							}
							if (this.SuppStyleName != _suppStyleName) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[SuppStyleName]=@SuppStyleName";
								SqlHelper.AddWithValue(sqlComm, "@SuppStyleName", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppStyleName));
								hasChanges = true;
								firstSet = false;
							}
							if (this.SuppColorNum != _suppColorNum) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[SuppColorNum]=@SuppColorNum";
								SqlHelper.AddWithValue(sqlComm, "@SuppColorNum", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppColorNum));
								hasChanges = true;
								firstSet = false;
							}
							if (this.SuppColorName != _suppColorName) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[SuppColorName]=@SuppColorName";
								SqlHelper.AddWithValue(sqlComm, "@SuppColorName", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppColorName));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Resv_Num != _resv_Num) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Resv_Num]=@Resv_Num";
								SqlHelper.AddWithValue(sqlComm, "@Resv_Num", SqlDbType.Char, 30, (object)AbstractBaseModel.EvalSqlString(false, true, this.Resv_Num));
								hasChanges = true;
								firstSet = false;
							}
							if (this.SideMark != _sideMark) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[SideMark]=@SideMark";
								SqlHelper.AddWithValue(sqlComm, "@SideMark", SqlDbType.Char, 30, (object)AbstractBaseModel.EvalSqlString(false, true, this.SideMark));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Manf != _manf) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Manf]=@Manf";
								SqlHelper.AddWithValue(sqlComm, "@Manf", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.Manf));
								hasChanges = true;
								firstSet = false;
							}
							if (this.SuppRoll_Num != _suppRoll_Num) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[SuppRoll_Num]=@SuppRoll_Num";
								SqlHelper.AddWithValue(sqlComm, "@SuppRoll_Num", SqlDbType.Char, 48, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppRoll_Num));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Dye_Lot != _dye_Lot) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Dye_Lot]=@Dye_Lot";
								SqlHelper.AddWithValue(sqlComm, "@Dye_Lot", SqlDbType.Char, 48, (object)AbstractBaseModel.EvalSqlString(false, true, this.Dye_Lot));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Prod_Type != _prod_Type) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Prod_Type]=@Prod_Type";
								SqlHelper.AddWithValue(sqlComm, "@Prod_Type", SqlDbType.Char, 1, (object)AbstractBaseModel.EvalSqlString(false, true, this.Prod_Type));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Item_Desc != _item_Desc) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Item_Desc]=@Item_Desc";
								SqlHelper.AddWithValue(sqlComm, "@Item_Desc", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.Item_Desc));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Add_Item_Info != _add_Item_Info) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Add_Item_Info]=@Add_Item_Info";
								SqlHelper.AddWithValue(sqlComm, "@Add_Item_Info", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.Add_Item_Info));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Ship_Charge != _ship_Charge) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Ship_Charge]=@Ship_Charge";
								SqlHelper.AddWithValue(sqlComm, "@Ship_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Ship_Charge));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Delivery_Charge != _delivery_Charge) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Delivery_Charge]=@Delivery_Charge";
								SqlHelper.AddWithValue(sqlComm, "@Delivery_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Delivery_Charge));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Sales_Material != _sales_Material) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Sales_Material]=@Sales_Material";
								SqlHelper.AddWithValue(sqlComm, "@Sales_Material", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Sales_Material));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Cutting_Charge != _cutting_Charge) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Cutting_Charge]=@Cutting_Charge";
								SqlHelper.AddWithValue(sqlComm, "@Cutting_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Cutting_Charge));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Material_Charge != _material_Charge) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Material_Charge]=@Material_Charge";
								SqlHelper.AddWithValue(sqlComm, "@Material_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Material_Charge));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Labor_Charge != _labor_Charge) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Labor_Charge]=@Labor_Charge";
								SqlHelper.AddWithValue(sqlComm, "@Labor_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Labor_Charge));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Pallet_Charge != _pallet_Charge) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Pallet_Charge]=@Pallet_Charge";
								SqlHelper.AddWithValue(sqlComm, "@Pallet_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Pallet_Charge));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Discount != _discount) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Discount]=@Discount";
								SqlHelper.AddWithValue(sqlComm, "@Discount", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Discount));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Misc_Charge != _misc_Charge) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Misc_Charge]=@Misc_Charge";
								SqlHelper.AddWithValue(sqlComm, "@Misc_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Misc_Charge));
								hasChanges = true;
								firstSet = false;
							}
							// Integer and double columns go through the untyped AddWithValue
							// overload, so their SQL type comes from the CLR value rather than an
							// explicit SqlDbType.
							if (this.Header_Seq_Num != _header_Seq_Num) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Header_Seq_Num]=@Header_Seq_Num";
								SqlHelper.AddWithValue(sqlComm, "@Header_Seq_Num", this.Header_Seq_Num);
								hasChanges = true;
								firstSet = false;
							}
							if (this.Seq_Num != _seq_Num) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Seq_Num]=@Seq_Num";
								SqlHelper.AddWithValue(sqlComm, "@Seq_Num", this.Seq_Num);
								hasChanges = true;
								firstSet = false;
							}
							if (this.Status != _status) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Status]=@Status";
								SqlHelper.AddWithValue(sqlComm, "@Status", SqlDbType.Char, 1, (object)AbstractBaseModel.EvalSqlString(false, true, this.Status));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Matched_PO_Num != _matched_PO_Num) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Matched_PO_Num]=@Matched_PO_Num";
								SqlHelper.AddWithValue(sqlComm, "@Matched_PO_Num", SqlDbType.Char, 8, (object)AbstractBaseModel.EvalSqlString(false, true, this.Matched_PO_Num));
								hasChanges = true;
								firstSet = false;
							}
							if (this.Matched_PO_Line != _matched_PO_Line) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Matched_PO_Line]=@Matched_PO_Line";
								SqlHelper.AddWithValue(sqlComm, "@Matched_PO_Line", this.Matched_PO_Line);
								hasChanges = true;
								firstSet = false;
							}
							// A change is detected with exact double inequality against the loaded
							// value, as described on the property.
							if (this.Paid_Unit_Price != _paid_Unit_Price) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Paid_Unit_Price]=@Paid_Unit_Price";
								SqlHelper.AddWithValue(sqlComm, "@Paid_Unit_Price", this.Paid_Unit_Price);
								hasChanges = true;
								firstSet = false;
							}
							if (this.Paid_Qty != _paid_Qty) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Paid_Qty]=@Paid_Qty";
								SqlHelper.AddWithValue(sqlComm, "@Paid_Qty", this.Paid_Qty);
								hasChanges = true;
								firstSet = false;
							}
							if (this.Detail_Note != _detail_Note) {
								sqlComm.CommandText += ((firstSet) ? "" : ",") + "[Detail_Note]=@Detail_Note";
								SqlHelper.AddWithValue(sqlComm, "@Detail_Note", SqlDbType.Char, 200, (object)AbstractBaseModel.EvalSqlString(false, true, this.Detail_Note));
								hasChanges = true;
								firstSet = false;
							}

							// columns END

							sqlComm.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// The row is picked by key. The LastChangedDateTime condition that
							// follows makes the update match nothing if another writer has changed
							// that column since this object loaded it.
							SqlHelper.AddWithValue(sqlComm, "@SeqNum", this.SeqNum);

							// The C# property is compared, not the snapshot field. A null value
							// must be matched with IS NULL, because "= NULL" is never true in SQL.
							if (LastChangedDateTime == null) {
								sqlComm.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								sqlComm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlComm, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no column differs, no statement runs, no result is added and
							// Refresh is skipped. PostSave is still called with the response as it
							// stands.
							if (hasChanges) {
								SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(sqlComm, 1);
								opResp.AddResult("Save", resp);

								if (!resp.IsError) {
									// Re-reads the row so the snapshot fields and the
									// database-maintained audit columns reflect what was stored.
									// If the refresh fails, its false result is ignored here.
									Refresh();
                                }
							}

							// Called whether or not the update statement reported an error, once
							// validation has passed.
							PostSave(opResp, skipValidation);
						}
					} else {
						// The insert path follows the same PreSave and validation order as the
						// update path, using the Insert operation.
						opResp = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(opResp, skipValidation);

						if (!skipValidation) {
							validator = GetDataValidator();
							opResp.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!opResp.IsError) {
							// The column list omits the four audit columns, so their values come
							// from the database, and Refresh after the insert reads them back.
							sqlComm.CommandText = "INSERT INTO [dbo].[ECInvExD] ([SeqNum],[Detail],[POLine_Num],[Qty],[UOM],[Unit_Price],[SuppStyleNum],[SuppStyleName],[SuppColorNum],[SuppColorName],[Resv_Num],[SideMark],[Manf],[SuppRoll_Num],[Dye_Lot],[Prod_Type],[Item_Desc],[Add_Item_Info],[Ship_Charge],[Delivery_Charge],[Sales_Material],[Cutting_Charge],[Material_Charge],[Labor_Charge],[Pallet_Charge],[Discount],[Misc_Charge],[Header_Seq_Num],[Seq_Num],[Status],[Matched_PO_Num],[Matched_PO_Line],[Paid_Unit_Price],[Paid_Qty],[Detail_Note]) VALUES (@SeqNum,@Detail,@POLine_Num,@Qty,@UOM,@Unit_Price,@SuppStyleNum,@SuppStyleName,@SuppColorNum,@SuppColorName,@Resv_Num,@SideMark,@Manf,@SuppRoll_Num,@Dye_Lot,@Prod_Type,@Item_Desc,@Add_Item_Info,@Ship_Charge,@Delivery_Charge,@Sales_Material,@Cutting_Charge,@Material_Charge,@Labor_Charge,@Pallet_Charge,@Discount,@Misc_Charge,@Header_Seq_Num,@Seq_Num,@Status,@Matched_PO_Num,@Matched_PO_Line,@Paid_Unit_Price,@Paid_Qty,@Detail_Note)";
							// The key is taken as one more than the current maximum, then sent
							// explicitly in the INSERT. From this point ExistsInDatabase is true;
							// the key is cleared again if the insert below does not succeed. The key
							// is read and inserted in one transaction, so a second insert waits and
							// reads the next key.
							DbLogon.BeginTransation(sqlComm);
							// GetNextIdentity returns an object, and the cast assumes it holds a
							// boxed int, which ExecuteScalar<int> provides. ExistsInDatabase turns
							// true from here on.
							this.SeqNum = (int)GetNextIdentity();
							SqlHelper.AddWithValue(sqlComm, "@SeqNum", SeqNum);
							// columns START

							SqlHelper.AddWithValue(sqlComm, "@Detail", SqlDbType.Char, 1, (object)AbstractBaseModel.EvalSqlString(false, true, this.Detail));
							SqlHelper.AddWithValue(sqlComm, "@POLine_Num", SqlDbType.Char, 11, (object)AbstractBaseModel.EvalSqlString(false, true, this.POLine_Num));
							SqlHelper.AddWithValue(sqlComm, "@Qty", SqlDbType.Char, 10, (object)AbstractBaseModel.EvalSqlString(false, true, this.Qty));
							SqlHelper.AddWithValue(sqlComm, "@UOM", SqlDbType.Char, 2, (object)AbstractBaseModel.EvalSqlString(false, true, this.UOM));
							SqlHelper.AddWithValue(sqlComm, "@Unit_Price", SqlDbType.Char, 17, (object)AbstractBaseModel.EvalSqlString(false, true, this.Unit_Price));
							SqlHelper.AddWithValue(sqlComm, "@SuppStyleNum", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppStyleNum));
							SqlHelper.AddWithValue(sqlComm, "@SuppStyleName", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppStyleName));
							SqlHelper.AddWithValue(sqlComm, "@SuppColorNum", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppColorNum));
							SqlHelper.AddWithValue(sqlComm, "@SuppColorName", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppColorName));
							SqlHelper.AddWithValue(sqlComm, "@Resv_Num", SqlDbType.Char, 30, (object)AbstractBaseModel.EvalSqlString(false, true, this.Resv_Num));
							SqlHelper.AddWithValue(sqlComm, "@SideMark", SqlDbType.Char, 30, (object)AbstractBaseModel.EvalSqlString(false, true, this.SideMark));
							SqlHelper.AddWithValue(sqlComm, "@Manf", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.Manf));
							SqlHelper.AddWithValue(sqlComm, "@SuppRoll_Num", SqlDbType.Char, 48, (object)AbstractBaseModel.EvalSqlString(false, true, this.SuppRoll_Num));
							SqlHelper.AddWithValue(sqlComm, "@Dye_Lot", SqlDbType.Char, 48, (object)AbstractBaseModel.EvalSqlString(false, true, this.Dye_Lot));
							SqlHelper.AddWithValue(sqlComm, "@Prod_Type", SqlDbType.Char, 1, (object)AbstractBaseModel.EvalSqlString(false, true, this.Prod_Type));
							SqlHelper.AddWithValue(sqlComm, "@Item_Desc", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.Item_Desc));
							SqlHelper.AddWithValue(sqlComm, "@Add_Item_Info", SqlDbType.Char, 80, (object)AbstractBaseModel.EvalSqlString(false, true, this.Add_Item_Info));
							SqlHelper.AddWithValue(sqlComm, "@Ship_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Ship_Charge));
							SqlHelper.AddWithValue(sqlComm, "@Delivery_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Delivery_Charge));
							SqlHelper.AddWithValue(sqlComm, "@Sales_Material", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Sales_Material));
							SqlHelper.AddWithValue(sqlComm, "@Cutting_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Cutting_Charge));
							SqlHelper.AddWithValue(sqlComm, "@Material_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Material_Charge));
							SqlHelper.AddWithValue(sqlComm, "@Labor_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Labor_Charge));
							SqlHelper.AddWithValue(sqlComm, "@Pallet_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Pallet_Charge));
							SqlHelper.AddWithValue(sqlComm, "@Discount", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Discount));
							SqlHelper.AddWithValue(sqlComm, "@Misc_Charge", SqlDbType.Char, 15, (object)AbstractBaseModel.EvalSqlString(false, true, this.Misc_Charge));
							SqlHelper.AddWithValue(sqlComm, "@Header_Seq_Num", this.Header_Seq_Num);
							SqlHelper.AddWithValue(sqlComm, "@Seq_Num", this.Seq_Num);
							SqlHelper.AddWithValue(sqlComm, "@Status", SqlDbType.Char, 1, (object)AbstractBaseModel.EvalSqlString(false, true, this.Status));
							SqlHelper.AddWithValue(sqlComm, "@Matched_PO_Num", SqlDbType.Char, 8, (object)AbstractBaseModel.EvalSqlString(false, true, this.Matched_PO_Num));
							SqlHelper.AddWithValue(sqlComm, "@Matched_PO_Line", this.Matched_PO_Line);
							SqlHelper.AddWithValue(sqlComm, "@Paid_Unit_Price", this.Paid_Unit_Price);
							SqlHelper.AddWithValue(sqlComm, "@Paid_Qty", this.Paid_Qty);
							SqlHelper.AddWithValue(sqlComm, "@Detail_Note", SqlDbType.Char, 200, (object)AbstractBaseModel.EvalSqlString(false, true, this.Detail_Note));

							// columns END

							SqlResponse resp = SqlHelper.ExecuteInsertWithErrorReporting(sqlComm);
							// The transaction is committed right after the insert runs, whatever
							// the insert reported, and the response is recorded after that.
							DbLogon.Commit(sqlComm);
							opResp.AddResult("Save", resp);

							// On success, Refresh replaces the snapshot with the stored row. On
							// failure, only the SeqNum property goes back to 0, so the next Save
							// takes the insert path and draws a new key.
							if (!resp.IsError) {
								Refresh();
							} else {
								this.SeqNum = 0;
							}

							// Runs after either outcome of the insert, once validation has passed.
							PostSave(opResp, skipValidation);
						}
					}
				}
			} catch (Exception ex) {
				// Any exception is logged and returned inside the response list, so Save does not
				// throw to its caller.
				LOG.Error(ex);
				if (opResp == null) {
					// Reached only when the exception came before either branch built a response.
					// The operation recorded then depends on SeqNum at the moment of the catch.
					opResp = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				opResp.AddResult("Save", ex);
			}

			return opResp;
		}

		/// <summary>
		/// Refreshes this instance from the database.
		/// </summary>
		/// <returns>true if the refresh succeeds, false otherwise</returns>
		public override bool Refresh() {
			// Loads the row for the current SeqNum through Init, which overwrites properties and
			// snapshot and so discards unsaved edits. Returns false when no row matches, including
			// SeqNum 0, and also on any exception, leaving the object unchanged in both cases.
			bool retVal = false;

			try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					// Uses BASE_QUERY's trailing space to join the WHERE clause.
					sqlComm.CommandText = ECInvExD.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlComm, "@SeqNum", this.SeqNum);

					using(SqlDataReader rs = sqlComm.ExecuteReader()) {
						// Reads at most one row. SeqNum is the key, so a second row is not
						// expected.
						if (rs.Read()) {
							Init(rs);
							retVal = true;
						}
					}
				}
			} catch (Exception ex) {
				// Errors are logged and reported only through the false return value.
				LOG.Error(ex);
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Loads the object from the specified record.  Returns null if not found.
		/// </summary>
		public static ECInvExD Get(int SeqNum) {
			// Returns null both when no row has the key and when the query throws, and callers
			// cannot tell the two apart.
			ECInvExD retVal = null;

			try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					sqlComm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlComm, "@SeqNum", SeqNum);

					using(SqlDataReader rs = sqlComm.ExecuteReader()) {
						if (rs.Read()) {
							// The object is built with the reader constructor, so its snapshot
							// matches the row and it has no pending changes.
							retVal = new ECInvExD(rs);
						}
					}
				}
			} catch (Exception ex) {
				// The exception is logged here and not rethrown.
				LOG.Error(ex);
				retVal = null;
			}

			return retVal;
		}
		
		/// <summary>
		/// Fetches all rows whose key is in the list, with one object per row found. Missing keys
		/// are simply absent, and with no ORDER BY the result order is not tied to the order of the
		/// input list.
		/// </summary>
		public static List<ECInvExD> Get(List<int> SeqNum) {
			List<ECInvExD> retVal = new List<ECInvExD>();

			try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					sqlComm.CommandText = ECInvExD.BASE_QUERY + "WHERE ";
					// SqlHelper.AddSqlInClause appends the key condition after "WHERE " and adds
					// parameters whose names use the "@Param" prefix.
					SqlHelper.AddSqlInClause(sqlComm, "@Param", "[SeqNum]", SeqNum, false, false);

					using(SqlDataReader rs = sqlComm.ExecuteReader()) {
						// Objects are added in the order the reader returns the rows.
						while (rs.Read()) {
							retVal.Add(new ECInvExD(rs));
						}
					}
				}
			} catch (Exception ex) {
				// On any exception the caller receives an empty list, even if some rows had
				// already been read, so an error looks like no matches.
				LOG.Error(ex);
				retVal = new List<ECInvExD>();
			}

			return retVal;
		}

        /// <summary>
        /// Restore the property values to the way they were when the object was first loaded.
        /// </summary>
        public void ResetFromCached() {
            // columns START
            this.SeqNum = _seqNum;
            // Copies every snapshot field, including SeqNum, back into its property. This undoes
            // edits and Merge calls made since the last load, so a Save right after it finds no
            // changed columns.
            this.Detail = _detail;
            this.POLine_Num = _pOLine_Num;
            this.Qty = _qty;
            this.UOM = _uOM;
            this.Unit_Price = _unit_Price;
            this.SuppStyleNum = _suppStyleNum;
            this.SuppStyleName = _suppStyleName;
            this.SuppColorNum = _suppColorNum;
            this.SuppColorName = _suppColorName;
            this.Resv_Num = _resv_Num;
            this.SideMark = _sideMark;
            this.Manf = _manf;
            this.SuppRoll_Num = _suppRoll_Num;
            this.Dye_Lot = _dye_Lot;
            this.Prod_Type = _prod_Type;
            this.Item_Desc = _item_Desc;
            this.Add_Item_Info = _add_Item_Info;
            this.Ship_Charge = _ship_Charge;
            this.Delivery_Charge = _delivery_Charge;
            this.Sales_Material = _sales_Material;
            this.Cutting_Charge = _cutting_Charge;
            this.Material_Charge = _material_Charge;
            this.Labor_Charge = _labor_Charge;
            this.Pallet_Charge = _pallet_Charge;
            this.Discount = _discount;
            this.Misc_Charge = _misc_Charge;
            this.Header_Seq_Num = _header_Seq_Num;
            this.Seq_Num = _seq_Num;
            this.Status = _status;
            this.Matched_PO_Num = _matched_PO_Num;
            this.Matched_PO_Line = _matched_PO_Line;
            this.Paid_Unit_Price = _paid_Unit_Price;
            this.Paid_Qty = _paid_Qty;
            this.Detail_Note = _detail_Note;
            // Audit values go back to their loaded state as well, which also restores the
            // LastChangedDateTime that the update's WHERE clause compares against.
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
            // columns END
        }
        /// <summary>
        /// Deletes by key alone, with no LastChangedDateTime check, after optional validation.
        /// Exceptions are logged and returned inside the response list rather than thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
			OperationResponseList opResp = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator validator = null;

			try {
				using (SqlCommand sqlComm = DbLogon.SqlCommand) {
					// Without validation, IsError can only come from an earlier step, so in that
					// case the delete statement runs.
					if (!skipValidation) {
						validator = GetDataValidator();
						opResp.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!opResp.IsError) {
						// With SeqNum 0 the statement matches no row. What the error reporting
						// does with a zero row count is up to SqlHelper.
						sqlComm.CommandText = "DELETE FROM [dbo].[ECInvExD] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlComm, "@SeqNum", this.SeqNum);

						SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(sqlComm);
						opResp.AddResult("Delete", resp);

						// Runs before the result is checked, so it sees failed deletes as well as
						// successful ones.
						PostDelete(opResp);

						if (!resp.IsError) {
                            // On success the key and audit values are cleared in both property and
                            // snapshot, while the data columns are kept. A later Save therefore
                            // inserts those values again under a new key.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = string.Empty;
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = string.Empty;
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				opResp.AddResult("Delete", ex);
			}

			return opResp;
		}

		/// <summary>
		/// Returns the fixed table name for every instance, without the key.
		/// </summary>
		public override String ToString() {
			return "ECInvExD";
		}

		/// <summary>
		/// ECInvExD objects are considered equal if they share the same class and SeqNum.
		/// </summary>
		public override bool Equals(Object obj) {
			// Only the key is compared, so two unsaved objects, both with SeqNum 0, are equal even
			// when all their other values differ.
			return (obj != null
				&& (obj is ECInvExD)
				&& ((ECInvExD)obj).SeqNum == this.SeqNum
			);
		}

		/// <summary>
		/// Matches Equals by hashing only SeqNum. The key changes on insert and on delete, so an
		/// object's hash changes too, and it should not stay in a hash-based collection across Save
		/// or Delete.
		/// </summary>
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}
		
		/// <summary>
		/// Called only from Save's insert branch, after the transaction has begun on that command.
		/// This method runs on a separate command from DbLogon, so the lock it takes belongs to
		/// Save's transaction only if DbLogon enlists it there.
		/// </summary>
		protected override object GetNextIdentity() {
			using (SqlCommand sqlComm = DbLogon.SqlCommand) {
				// On an empty table MAX is NULL, and the scalar falls back to the default of 1.
				// Otherwise, with a highest key of 41, the next key is 42. The locks are held to
				// the end of Save's transaction, so no other insert reads the same maximum.
				sqlComm.CommandText = "SELECT MAX([SEQNUM])+1 FROM [dbo].[ECInvExD] WITH(UPDLOCK, HOLDLOCK)";
				// The second argument is the value returned when the query yields no usable
				// result.
				return SqlHelper.ExecuteScalar<int>(sqlComm, 1); // Default to 1
			}
		}
	}
}
