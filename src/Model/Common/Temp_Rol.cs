/*
 * Maps one row of the dbo.Temp_Rol table to an object and reads, inserts, updates and deletes that
 * row through SqlClient commands. Each column has a public property holding the working value and
 * a private field holding the value last loaded, copied or saved. The constructors, Init and
 * Refresh fill both copies, while callers normally change only the properties. Save compares each
 * property with its field to decide which columns an update must send, or writes every column on
 * insert, then reloads the row so the two copies agree again. SeqNum, the identity key, decides
 * whether Save inserts or updates, and it is the only value Equals and GetHashCode look at.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Model.Validation;
using NLog;
using Zenlavo.Model;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Row model for dbo.Temp_Rol built on AbstractModel. PreSave, PostSave, PostDelete, AddOnInit
	/// and GetDataValidator are not declared in this class, so they come from its base types. This
	/// class calls them at fixed points: AddOnInit at the end of each constructor and of Merge,
	/// PreSave and PostSave around a save, and PostDelete after a delete. Any change to the order
	/// of those calls changes what the base code sees at each step.
	/// </summary>
	public class Temp_Rol : AbstractModel
	{

		#region Cached Values
		/// <summary>
		/// One private field per column, holding the value last read from the row, copied from
		/// another instance or set by a constructor. The update branch of Save compares each
		/// property with its field and sends only the columns whose values differ. Writing a
		/// property without its field, or a field without its property, therefore changes what the
		/// next update sends. Save never compares _seqNum, the key's cached copy. The _seq_Num
		/// field further down belongs to a separate ordinary column.
		/// </summary>
		private int _seqNum;
		private double _amt_Avail;
		private double _amt_Resv;
		private double _amt_Used;
		private int _backing;
		private double _beg_Length;
		private string _blankSpace2;
		private string _comments;
		private string _colorNum;
		private int _colorType;
		private string _color;
		private bool _cost_Receive;
		private bool _cut_Deduct;
		private int _date_Rcvd;
		private double _disc_Rate;
		private string _dye_Lot;
		private int _fiberType;
		private int _file_SeqNum;
		private double _freight;
		private double _freight_Factor;
		private double _gross_Cost;
		private double _init_BegLength;
		private string _init_RollNum;
		private int _init_SeqNum;
		private double _init_Width;
		private string _inv_Num;
		private int _inv_Date;
		private string _inv_Type;
		private string _itemLength;
		private string _itemWidth;
		private string _ladingNum;
		private double _load;
		private string _location;
		private string _manf;
		private double _net_Cost;
		private double _pile;
		private string _pONumber;
		private string _poNum;
		private int _poLine;
		private string _pr_Code;
		private string _privLabelCo;
		private double _qty_Rcvd;
		private int _quality;
		private string _roll_Cut;
		private string _roll_Num;
		private string _runLot;
		private bool _satPO;
		private int _seq_Num;
		private string _serialNo;
		private string _sidemark;
		private bool _softReserve;
		private bool _stnMtn_Flag;
		private string _stnMtn_Group;
		private string _stnMtn_Surface;
		private string _stnMtn_Dept;
		private string _stnMtn_Quality;
		private string _style;
		private string _style_Num;
		private int _styleType;
		private string _supplier;
		private int _systemRefNum;
		private bool _tagged;
		private double _tot_Freight;
		private double _total_Value;
		private string _toxicityNum;
		private double _units;
		private double _unit_Price;
		private string _uOM;
		private double _weight;
		private double _width;
		private bool _print_Tag;
		private double _selling_Price;
		private int _num_of_Tags;
		private double _mSRP;
		private double _retail;
		private bool _dotColor;
		private string _cTN_EA;
		private string _cTN_SF;
		private double _cTN_SellPrice;
		private double _recBegLen;
		private double _recBegWid;
		private bool _specialMessage;
		private int _colorSeqNum;
		private string _sKU;
		private string _uPC;
		private int _pricelistSeqNum;
		private bool _status;
		private string _filler;
		private bool _multiRoll;
		private bool _multiMaster;
		private int _store;
		private string _insertedBy;
		/// <summary>
		/// The two audit dates are nullable because Init fills them through
		/// SqlHelper.GetNullableDate. ResetFromCached restores them like any other field. The
		/// LastChangedDateTime property, not this field, is the value Save puts into the update's
		/// WHERE condition.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion

		#region DefaultFriendly
		public override string DefaultFriendlyIdentity
		{
			get
			{
            #pragma warning disable 162
                return SeqNum.ToString();
            #pragma warning restore 162
			}
		}
		/// <summary>
		/// Returns the TABLE constant, so every instance reports the same name, "Temp_Rol",
		/// whatever its data.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
            return TABLE;
			}
		}
		#endregion

		#region FIELD NAMES
		/// <summary>
		/// TABLE and the CN_ constants give the table and column names as plain strings. The SQL
		/// text in Save, Delete and BASE_QUERY spells the same names out literally instead of
		/// reading these constants. Renaming a column therefore means editing both the constant and
		/// every statement that names it.
		/// </summary>
		public static readonly string TABLE = "Temp_Rol";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Amt_Avail = "Amt_Avail";
		public static readonly string CN_Amt_Resv = "Amt_Resv";
		public static readonly string CN_Amt_Used = "Amt_Used";
		public static readonly string CN_Backing = "Backing";
		public static readonly string CN_Beg_Length = "Beg_Length";
		public static readonly string CN_BlankSpace2 = "BlankSpace2";
		public static readonly string CN_Comments = "Comments";
		public static readonly string CN_ColorNum = "ColorNum";
		public static readonly string CN_ColorType = "ColorType";
		public static readonly string CN_Color = "Color";
		public static readonly string CN_Cost_Receive = "Cost_Receive";
		public static readonly string CN_Cut_Deduct = "Cut_Deduct";
		public static readonly string CN_Date_Rcvd = "Date_Rcvd";
		public static readonly string CN_Disc_Rate = "Disc_Rate";
		public static readonly string CN_Dye_Lot = "Dye_Lot";
		public static readonly string CN_FiberType = "FiberType";
		public static readonly string CN_File_SeqNum = "File_SeqNum";
		public static readonly string CN_Freight = "Freight";
		public static readonly string CN_Freight_Factor = "Freight_Factor";
		public static readonly string CN_Gross_Cost = "Gross_Cost";
		public static readonly string CN_Init_BegLength = "Init_BegLength";
		public static readonly string CN_Init_RollNum = "Init_RollNum";
		public static readonly string CN_Init_SeqNum = "Init_SeqNum";
		public static readonly string CN_Init_Width = "Init_Width";
		public static readonly string CN_Inv_Num = "Inv_Num";
		public static readonly string CN_Inv_Date = "Inv_Date";
		public static readonly string CN_Inv_Type = "Inv_Type";
		public static readonly string CN_ItemLength = "ItemLength";
		public static readonly string CN_ItemWidth = "ItemWidth";
		public static readonly string CN_LadingNum = "LadingNum";
		public static readonly string CN_Load = "Load";
		public static readonly string CN_Location = "Location";
		public static readonly string CN_Manf = "Manf";
		public static readonly string CN_Net_Cost = "Net_Cost";
		public static readonly string CN_Pile = "Pile";
		/// <summary>
		/// PONumber and PoNum are two different columns. Save sends PONumber as Char with a literal
		/// length of 12, and PoNum as VarChar sized by PONUM_SIZE, which is 8.
		/// </summary>
		public static readonly string CN_PONumber = "PONumber";
		public static readonly string CN_PoNum = "PoNum";
		public static readonly string CN_PoLine = "PoLine";
		public static readonly string CN_Pr_Code = "Pr_Code";
		public static readonly string CN_PrivLabelCo = "PrivLabelCo";
		public static readonly string CN_Qty_Rcvd = "Qty_Rcvd";
		public static readonly string CN_Quality = "Quality";
		public static readonly string CN_Roll_Cut = "Roll_Cut";
		public static readonly string CN_Roll_Num = "Roll_Num";
		public static readonly string CN_RunLot = "RunLot";
		public static readonly string CN_SatPO = "SatPO";
		/// <summary>
		/// CN_Seq_Num names an ordinary column that Save writes like any other. It is distinct from
		/// CN_SeqNum, the identity key that every WHERE clause uses.
		/// </summary>
		public static readonly string CN_Seq_Num = "Seq_Num";
		public static readonly string CN_SerialNo = "SerialNo";
		public static readonly string CN_Sidemark = "Sidemark";
		public static readonly string CN_SoftReserve = "SoftReserve";
		public static readonly string CN_StnMtn_Flag = "StnMtn_Flag";
		public static readonly string CN_StnMtn_Group = "StnMtn_Group";
		public static readonly string CN_StnMtn_Surface = "StnMtn_Surface";
		public static readonly string CN_StnMtn_Dept = "StnMtn_Dept";
		public static readonly string CN_StnMtn_Quality = "StnMtn_Quality";
		public static readonly string CN_Style = "Style";
		public static readonly string CN_Style_Num = "Style_Num";
		public static readonly string CN_StyleType = "StyleType";
		public static readonly string CN_Supplier = "Supplier";
		public static readonly string CN_SystemRefNum = "SystemRefNum";
		public static readonly string CN_Tagged = "Tagged";
		public static readonly string CN_Tot_Freight = "Tot_Freight";
		public static readonly string CN_Total_Value = "Total_Value";
		public static readonly string CN_ToxicityNum = "ToxicityNum";
		public static readonly string CN_Units = "Units";
		public static readonly string CN_Unit_Price = "Unit_Price";
		public static readonly string CN_UOM = "UOM";
		public static readonly string CN_Weight = "Weight";
		public static readonly string CN_Width = "Width";
		public static readonly string CN_Print_Tag = "Print_Tag";
		public static readonly string CN_Selling_Price = "Selling_Price";
		public static readonly string CN_Num_of_Tags = "Num_of_Tags";
		public static readonly string CN_MSRP = "MSRP";
		public static readonly string CN_Retail = "Retail";
		public static readonly string CN_DotColor = "DotColor";
		public static readonly string CN_CTN_EA = "CTN_EA";
		public static readonly string CN_CTN_SF = "CTN_SF";
		public static readonly string CN_CTN_SellPrice = "CTN_SellPrice";
		public static readonly string CN_RecBegLen = "RecBegLen";
		public static readonly string CN_RecBegWid = "RecBegWid";
		public static readonly string CN_SpecialMessage = "SpecialMessage";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_SKU = "SKU";
		public static readonly string CN_UPC = "UPC";
		public static readonly string CN_PricelistSeqNum = "PricelistSeqNum";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_Filler = "Filler";
		public static readonly string CN_MultiRoll = "MultiRoll";
		public static readonly string CN_MultiMaster = "MultiMaster";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Maximum lengths for some of the string columns, passed as the parameter lengths in Save.
		/// </summary>
		public static readonly int INIT_ROLLNUM_SIZE = 13;
		/// <summary>
		/// Only the VarChar parameters in Save take their lengths from these constants. The Char
		/// parameters there use literal lengths such as 30, 80 or 400. Changing a column width can
		/// therefore mean editing a constant or the literal inside both the update and the insert
		/// branch.
		/// </summary>
		public static readonly int ITEMLENGTH_SIZE = 7;
		public static readonly int ITEMWIDTH_SIZE = 7;
		public static readonly int LOCATION_SIZE = 12;
		public static readonly int PONUM_SIZE = 8;
		public static readonly int ROLL_NUM_SIZE = 48;
		public static readonly int STNMTN_GROUP_SIZE = 25;
		public static readonly int STNMTN_SURFACE_SIZE = 25;
		public static readonly int STNMTN_DEPT_SIZE = 25;
		public static readonly int STNMTN_QUALITY_SIZE = 25;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

		#region CTORs

		/// <summary>
		/// Starts an unsaved instance. The key is 0, so ExistsInDatabase is false and Save will
		/// insert. Numbers are 0, flags false, strings empty and the two audit dates null. Each
		/// property and its cached field get the same value, so nothing counts as changed.
		/// AddOnInit(true) runs last. The copy constructor and the reader constructor both chain
		/// here, so they pass through this call before making their own AddOnInit(false) call.
		/// </summary>
		public Temp_Rol() : base()
		{
				 // Each line assigns right to left: the field receives the default first and the
				 // property then receives the same value. The string lines name the property
				 // twice, which still leaves property and field equal.
				 SeqNum = _seqNum  = 0;
				 Amt_Avail = _amt_Avail  = 0;
				 Amt_Resv = _amt_Resv  = 0;
				 Amt_Used = _amt_Used  = 0;
				  this.Backing = _backing  = 0;
				 Beg_Length = _beg_Length  = 0;
				 // Strings default to "" rather than null, so the first insert sends a defined
				 // value. A property later set to null differs from a cached "" under the != test
				 // in Save, so the update branch sends it as a change.
				 BlankSpace2 = _blankSpace2 = BlankSpace2 = ""; 
				 Comments = _comments = Comments = ""; 
				 ColorNum = _colorNum = ColorNum = ""; 
				  this.ColorType = _colorType  = 0;
				 Color = _color = Color = ""; 
				 Cost_Receive = _cost_Receive  = false;
				 Cut_Deduct = _cut_Deduct  = false;
				 Date_Rcvd = _date_Rcvd  = 0;
				 Disc_Rate = _disc_Rate  = 0;
				 Dye_Lot = _dye_Lot = Dye_Lot = ""; 
				 FiberType = _fiberType  = 0;
				 File_SeqNum = _file_SeqNum  = 0;
				 Freight = _freight  = 0;
				 Freight_Factor = _freight_Factor  = 0;
				 Gross_Cost = _gross_Cost  = 0;
				 Init_BegLength = _init_BegLength  = 0;
				 Init_RollNum = _init_RollNum = Init_RollNum = ""; 
				 Init_SeqNum = _init_SeqNum  = 0;
				 Init_Width = _init_Width  = 0;
				 Inv_Num = _inv_Num = Inv_Num = ""; 
				 Inv_Date = _inv_Date  = 0;
				 Inv_Type = _inv_Type = Inv_Type = ""; 
				 ItemLength = _itemLength = ItemLength = ""; 
				 ItemWidth = _itemWidth = ItemWidth = ""; 
				 LadingNum = _ladingNum = LadingNum = ""; 
				 Load = _load  = 0;
				 Location = _location = Location = ""; 
				 Manf = _manf = Manf = ""; 
				 Net_Cost = _net_Cost  = 0;
				 Pile = _pile  = 0;
				 PONumber = _pONumber = PONumber = ""; 
				 PoNum = _poNum = PoNum = ""; 
				 PoLine = _poLine  = 0;
				 Pr_Code = _pr_Code = Pr_Code = ""; 
				 PrivLabelCo = _privLabelCo = PrivLabelCo = ""; 
				 Qty_Rcvd = _qty_Rcvd  = 0;
				  this.Quality = _quality  = 0;
				 Roll_Cut = _roll_Cut = Roll_Cut = ""; 
				 Roll_Num = _roll_Num = Roll_Num = ""; 
				 RunLot = _runLot = RunLot = ""; 
				 SatPO = _satPO  = false;
				 // Seq_Num is reset like any other column. Only SeqNum, set on the first line
				 // above, decides whether the object counts as stored.
				 Seq_Num = _seq_Num  = 0;
				 SerialNo = _serialNo = SerialNo = ""; 
				 Sidemark = _sidemark = Sidemark = ""; 
				 SoftReserve = _softReserve  = false;
				 StnMtn_Flag = _stnMtn_Flag  = false;
				 StnMtn_Group = _stnMtn_Group = StnMtn_Group = ""; 
				 StnMtn_Surface = _stnMtn_Surface = StnMtn_Surface = ""; 
				 StnMtn_Dept = _stnMtn_Dept = StnMtn_Dept = ""; 
				 StnMtn_Quality = _stnMtn_Quality = StnMtn_Quality = ""; 
				 Style = _style = Style = ""; 
				 Style_Num = _style_Num = Style_Num = ""; 
				  this.StyleType = _styleType  = 0;
				  this.Supplier = _supplier = Supplier = ""; 
				 SystemRefNum = _systemRefNum  = 0;
				 Tagged = _tagged  = false;
				 Tot_Freight = _tot_Freight  = 0;
				 Total_Value = _total_Value  = 0;
				 ToxicityNum = _toxicityNum = ToxicityNum = ""; 
				 Units = _units  = 0;
				 Unit_Price = _unit_Price  = 0;
				 UOM = _uOM = UOM = ""; 
				 Weight = _weight  = 0;
				 Width = _width  = 0;
				 Print_Tag = _print_Tag  = false;
				 Selling_Price = _selling_Price  = 0;
				 Num_of_Tags = _num_of_Tags  = 0;
				 MSRP = _mSRP  = 0;
				 Retail = _retail  = 0;
				 DotColor = _dotColor  = false;
				 CTN_EA = _cTN_EA = CTN_EA = ""; 
				 CTN_SF = _cTN_SF = CTN_SF = ""; 
				 CTN_SellPrice = _cTN_SellPrice  = 0;
				 RecBegLen = _recBegLen  = 0;
				 RecBegWid = _recBegWid  = 0;
				 SpecialMessage = _specialMessage  = false;
				 ColorSeqNum = _colorSeqNum  = 0;
				 SKU = _sKU = SKU = ""; 
				 UPC = _uPC = UPC = ""; 
				 PricelistSeqNum = _pricelistSeqNum  = 0;
				 Status = _status  = false;
				 Filler = _filler = Filler = ""; 
				 MultiRoll = _multiRoll  = false;
				 MultiMaster = _multiMaster  = false;
				  this.Store = _store  = 0;
				 InsertedBy = _insertedBy = InsertedBy = ""; 
				 // Null is also what a loaded row can carry for these dates. For
				 // LastChangedDateTime, null makes Save's update require the row's column to be
				 // NULL as well.
				 InsertedDateTime = _insertedDateTime = InsertedDateTime = null; 
				 LastChangedBy = _lastChangedBy = LastChangedBy = ""; 
				 LastChangedDateTime = _lastChangedDateTime = LastChangedDateTime = null; 

	// Runs only after every default is in place, so AddOnInit sees a fully initialised object.
	// True is passed only from here, while the other constructors and Merge pass false.
	AddOnInit(true);

		}
		/// <summary>
		/// Copy constructor.  
		/// </summary>
		/// <param name="temp_rol">The other duplicate model.</param>
		/// <param name="clearPrimaryKey">if set to <c>true</c> [clear the primary key].</param>
		public Temp_Rol( Temp_Rol temp_rol, bool clearPrimaryKey = true)  : this()
		{
			// A null source leaves the defaults from the chained constructor in place and skips
			// the second AddOnInit call. The result is an empty unsaved instance with key 0.
			if (temp_rol != null) 
			{
				// With the default clearPrimaryKey of true, SeqNum stays 0 and the copy saves as a
				// new row. Passing false keeps the source key, so the copy's Save updates the
				// source's row instead.
				if(!clearPrimaryKey) {
				 SeqNum = _seqNum  = temp_rol.SeqNum;
				}
				 // Both the property and the cached field take the source's current property
				 // value, not its cached value. Edits the source had not yet saved therefore count
				 // as already saved on the copy. Example: a source loaded with Amt_Avail 10 is
				 // changed to 12 and then copied with clearPrimaryKey false. The copy holds 12 on
				 // both sides, so its Save leaves Amt_Avail out of the UPDATE.
				 Amt_Avail = _amt_Avail  = temp_rol.Amt_Avail;
				 Amt_Resv = _amt_Resv  = temp_rol.Amt_Resv;
				 Amt_Used = _amt_Used  = temp_rol.Amt_Used;
				 this.Backing = _backing  = temp_rol.Backing;
				 Beg_Length = _beg_Length  = temp_rol.Beg_Length;
				 BlankSpace2 = _blankSpace2 = temp_rol.BlankSpace2;
				 Comments = _comments = temp_rol.Comments;
				 ColorNum = _colorNum = temp_rol.ColorNum;
				 this.ColorType = _colorType  = temp_rol.ColorType;
				 Color = _color = temp_rol.Color;
				 Cost_Receive = _cost_Receive  = temp_rol.Cost_Receive;
				 Cut_Deduct = _cut_Deduct  = temp_rol.Cut_Deduct;
				 Date_Rcvd = _date_Rcvd  = temp_rol.Date_Rcvd;
				 Disc_Rate = _disc_Rate  = temp_rol.Disc_Rate;
				 Dye_Lot = _dye_Lot = temp_rol.Dye_Lot;
				 FiberType = _fiberType  = temp_rol.FiberType;
				 File_SeqNum = _file_SeqNum  = temp_rol.File_SeqNum;
				 Freight = _freight  = temp_rol.Freight;
				 Freight_Factor = _freight_Factor  = temp_rol.Freight_Factor;
				 Gross_Cost = _gross_Cost  = temp_rol.Gross_Cost;
				 Init_BegLength = _init_BegLength  = temp_rol.Init_BegLength;
				 Init_RollNum = _init_RollNum = temp_rol.Init_RollNum;
				 Init_SeqNum = _init_SeqNum  = temp_rol.Init_SeqNum;
				 Init_Width = _init_Width  = temp_rol.Init_Width;
				 Inv_Num = _inv_Num = temp_rol.Inv_Num;
				 Inv_Date = _inv_Date  = temp_rol.Inv_Date;
				 Inv_Type = _inv_Type = temp_rol.Inv_Type;
				 ItemLength = _itemLength = temp_rol.ItemLength;
				 ItemWidth = _itemWidth = temp_rol.ItemWidth;
				 LadingNum = _ladingNum = temp_rol.LadingNum;
				 Load = _load  = temp_rol.Load;
				 Location = _location = temp_rol.Location;
				 Manf = _manf = temp_rol.Manf;
				 Net_Cost = _net_Cost  = temp_rol.Net_Cost;
				 Pile = _pile  = temp_rol.Pile;
				 PONumber = _pONumber = temp_rol.PONumber;
				 PoNum = _poNum = temp_rol.PoNum;
				 PoLine = _poLine  = temp_rol.PoLine;
				 Pr_Code = _pr_Code = temp_rol.Pr_Code;
				 PrivLabelCo = _privLabelCo = temp_rol.PrivLabelCo;
				 Qty_Rcvd = _qty_Rcvd  = temp_rol.Qty_Rcvd;
				 this.Quality = _quality  = temp_rol.Quality;
				 Roll_Cut = _roll_Cut = temp_rol.Roll_Cut;
				 Roll_Num = _roll_Num = temp_rol.Roll_Num;
				 RunLot = _runLot = temp_rol.RunLot;
				 SatPO = _satPO  = temp_rol.SatPO;
				 Seq_Num = _seq_Num  = temp_rol.Seq_Num;
				 SerialNo = _serialNo = temp_rol.SerialNo;
				 Sidemark = _sidemark = temp_rol.Sidemark;
				 SoftReserve = _softReserve  = temp_rol.SoftReserve;
				 StnMtn_Flag = _stnMtn_Flag  = temp_rol.StnMtn_Flag;
				 StnMtn_Group = _stnMtn_Group = temp_rol.StnMtn_Group;
				 StnMtn_Surface = _stnMtn_Surface = temp_rol.StnMtn_Surface;
				 StnMtn_Dept = _stnMtn_Dept = temp_rol.StnMtn_Dept;
				 StnMtn_Quality = _stnMtn_Quality = temp_rol.StnMtn_Quality;
				 Style = _style = temp_rol.Style;
				 Style_Num = _style_Num = temp_rol.Style_Num;
				 this.StyleType = _styleType  = temp_rol.StyleType;
				 this.Supplier = _supplier = temp_rol.Supplier;
				 SystemRefNum = _systemRefNum  = temp_rol.SystemRefNum;
				 Tagged = _tagged  = temp_rol.Tagged;
				 Tot_Freight = _tot_Freight  = temp_rol.Tot_Freight;
				 Total_Value = _total_Value  = temp_rol.Total_Value;
				 ToxicityNum = _toxicityNum = temp_rol.ToxicityNum;
				 Units = _units  = temp_rol.Units;
				 Unit_Price = _unit_Price  = temp_rol.Unit_Price;
				 UOM = _uOM = temp_rol.UOM;
				 Weight = _weight  = temp_rol.Weight;
				 Width = _width  = temp_rol.Width;
				 Print_Tag = _print_Tag  = temp_rol.Print_Tag;
				 Selling_Price = _selling_Price  = temp_rol.Selling_Price;
				 Num_of_Tags = _num_of_Tags  = temp_rol.Num_of_Tags;
				 MSRP = _mSRP  = temp_rol.MSRP;
				 Retail = _retail  = temp_rol.Retail;
				 DotColor = _dotColor  = temp_rol.DotColor;
				 CTN_EA = _cTN_EA = temp_rol.CTN_EA;
				 CTN_SF = _cTN_SF = temp_rol.CTN_SF;
				 CTN_SellPrice = _cTN_SellPrice  = temp_rol.CTN_SellPrice;
				 RecBegLen = _recBegLen  = temp_rol.RecBegLen;
				 RecBegWid = _recBegWid  = temp_rol.RecBegWid;
				 SpecialMessage = _specialMessage  = temp_rol.SpecialMessage;
				 ColorSeqNum = _colorSeqNum  = temp_rol.ColorSeqNum;
				 this.SKU = _sKU = temp_rol.SKU;
				 UPC = _uPC = temp_rol.UPC;
				 PricelistSeqNum = _pricelistSeqNum  = temp_rol.PricelistSeqNum;
				 Status = _status  = temp_rol.Status;
				 Filler = _filler = temp_rol.Filler;
				 MultiRoll = _multiRoll  = temp_rol.MultiRoll;
				 MultiMaster = _multiMaster  = temp_rol.MultiMaster;
				 this.Store = _store  = temp_rol.Store;
                // The audit values are copied too. A copy that keeps the key carries the source's
                // LastChangedDateTime into the update condition, so its UPDATE matches the row
                // only while the row still has that timestamp.
                InsertedBy = _insertedBy  = temp_rol.InsertedBy;
                InsertedDateTime = _insertedDateTime  = temp_rol.InsertedDateTime;
                LastChangedBy = _lastChangedBy  = temp_rol.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime  = temp_rol.LastChangedDateTime;

	// Runs after the copy only. AddOnInit has already run once with true inside the chained
	// parameterless constructor.
	AddOnInit(false);

			}
		}

		#pragma warning disable 612
		/// <summary>
		/// Builds an instance from the reader's current row, which the caller must already have
		/// positioned with Read. It chains to the parameterless constructor for defaults and that
		/// constructor's AddOnInit(true), overwrites every value through Init, and then calls
		/// AddOnInit(false). Within this class, only the two Get methods create instances this way.
		/// </summary>
		internal Temp_Rol(SqlDataReader rs)  : this()
		{
			Init(rs);

	AddOnInit(false);

		}
		#pragma warning restore 612
		
		#pragma warning disable 612

		/// <summary>
		/// Copies one reader row into both the properties and the cached fields, reading strictly
		/// by ordinal. Ordinal 0 is SeqNum and 94 is LastChangedDateTime, which must match the
		/// column order of BASE_QUERY exactly. Adding, removing or reordering a column in that
		/// query shifts every later ordinal, so the two must change together. Because both copies
		/// receive the same values, the object has no pending changes afterwards. This is how the
		/// Refresh call inside Save resets change tracking.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
				 // The typed SqlDataReader getters throw on a database NULL. Every column except
				 // the two audit dates must therefore be non-null for a row to load. A throw here
				 // is caught by the calling Refresh or Get, not by Init.
				 SeqNum = _seqNum  = rs.GetInt32(0);
				 Amt_Avail = _amt_Avail  = rs.GetDouble(1);
				 Amt_Resv = _amt_Resv  = rs.GetDouble(2);
				 Amt_Used = _amt_Used  = rs.GetDouble(3);
				 this.Backing = _backing  = rs.GetInt32(4);
				 Beg_Length = _beg_Length  = rs.GetDouble(5);
				 // Each text column passes through Utilities.EvalStringIgnoreTab before it is
				 // stored, and the same processed value goes into the cached field. Save therefore
				 // compares later edits against the processed text, not the raw column value.
				 BlankSpace2 = _blankSpace2 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
				 Comments = _comments = Utilities.EvalStringIgnoreTab(rs.GetString(7));
				 ColorNum = _colorNum = Utilities.EvalStringIgnoreTab(rs.GetString(8));
				 this.ColorType = _colorType  = rs.GetInt32(9);
				 Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(10));
				 // Flag columns are read as single bytes with GetByte and converted with
				 // Utilities.ConvertType<bool>, with false as the second argument. GetByte
				 // performs no conversion of its own, so a column returned as another SQL type
				 // makes it throw before ConvertType runs.
				 Cost_Receive = _cost_Receive  = Utilities.ConvertType<bool>(rs.GetByte(11), false);
				 Cut_Deduct = _cut_Deduct  = Utilities.ConvertType<bool>(rs.GetByte(12), false);
				 Date_Rcvd = _date_Rcvd  = rs.GetInt32(13);
				 Disc_Rate = _disc_Rate  = rs.GetDouble(14);
				 Dye_Lot = _dye_Lot = Utilities.EvalStringIgnoreTab(rs.GetString(15));
				 FiberType = _fiberType  = rs.GetInt32(16);
				 File_SeqNum = _file_SeqNum  = rs.GetInt32(17);
				 Freight = _freight  = rs.GetDouble(18);
				 Freight_Factor = _freight_Factor  = rs.GetDouble(19);
				 Gross_Cost = _gross_Cost  = rs.GetDouble(20);
				 Init_BegLength = _init_BegLength  = rs.GetDouble(21);
				 Init_RollNum = _init_RollNum = Utilities.EvalStringIgnoreTab(rs.GetString(22));
				 Init_SeqNum = _init_SeqNum  = rs.GetInt32(23);
				 Init_Width = _init_Width  = rs.GetDouble(24);
				 Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(25));
				 Inv_Date = _inv_Date  = rs.GetInt32(26);
				 Inv_Type = _inv_Type = Utilities.EvalStringIgnoreTab(rs.GetString(27));
				 ItemLength = _itemLength = Utilities.EvalStringIgnoreTab(rs.GetString(28));
				 ItemWidth = _itemWidth = Utilities.EvalStringIgnoreTab(rs.GetString(29));
				 LadingNum = _ladingNum = Utilities.EvalStringIgnoreTab(rs.GetString(30));
				 Load = _load  = rs.GetDouble(31);
				 Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(32));
				 Manf = _manf = Utilities.EvalStringIgnoreTab(rs.GetString(33));
				 Net_Cost = _net_Cost  = rs.GetDouble(34);
				 Pile = _pile  = rs.GetDouble(35);
				 PONumber = _pONumber = Utilities.EvalStringIgnoreTab(rs.GetString(36));
				 PoNum = _poNum = Utilities.EvalStringIgnoreTab(rs.GetString(37));
				 PoLine = _poLine  = rs.GetInt32(38);
				 Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(39));
				 PrivLabelCo = _privLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(40));
				 Qty_Rcvd = _qty_Rcvd  = rs.GetDouble(41);
				 this.Quality = _quality  = rs.GetInt32(42);
				 Roll_Cut = _roll_Cut = Utilities.EvalStringIgnoreTab(rs.GetString(43));
				 Roll_Num = _roll_Num = Utilities.EvalStringIgnoreTab(rs.GetString(44));
				 RunLot = _runLot = Utilities.EvalStringIgnoreTab(rs.GetString(45));
				 SatPO = _satPO  = Utilities.ConvertType<bool>(rs.GetByte(46), false);
				 Seq_Num = _seq_Num  = rs.GetInt32(47);
				 SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(48));
				 Sidemark = _sidemark = Utilities.EvalStringIgnoreTab(rs.GetString(49));
				 SoftReserve = _softReserve  = Utilities.ConvertType<bool>(rs.GetByte(50), false);
				 StnMtn_Flag = _stnMtn_Flag  = Utilities.ConvertType<bool>(rs.GetByte(51), false);
				 StnMtn_Group = _stnMtn_Group = Utilities.EvalStringIgnoreTab(rs.GetString(52));
				 StnMtn_Surface = _stnMtn_Surface = Utilities.EvalStringIgnoreTab(rs.GetString(53));
				 StnMtn_Dept = _stnMtn_Dept = Utilities.EvalStringIgnoreTab(rs.GetString(54));
				 StnMtn_Quality = _stnMtn_Quality = Utilities.EvalStringIgnoreTab(rs.GetString(55));
				 Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(56));
				 Style_Num = _style_Num = Utilities.EvalStringIgnoreTab(rs.GetString(57));
				 this.StyleType = _styleType  = rs.GetInt32(58);
				 this.Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(59));
				 SystemRefNum = _systemRefNum  = rs.GetInt32(60);
				 Tagged = _tagged  = Utilities.ConvertType<bool>(rs.GetByte(61), false);
				 Tot_Freight = _tot_Freight  = rs.GetDouble(62);
				 Total_Value = _total_Value  = rs.GetDouble(63);
				 ToxicityNum = _toxicityNum = Utilities.EvalStringIgnoreTab(rs.GetString(64));
				 Units = _units  = rs.GetDouble(65);
				 Unit_Price = _unit_Price  = rs.GetDouble(66);
				 UOM = _uOM = Utilities.EvalStringIgnoreTab(rs.GetString(67));
				 Weight = _weight  = rs.GetDouble(68);
				 Width = _width  = rs.GetDouble(69);
				 Print_Tag = _print_Tag  = Utilities.ConvertType<bool>(rs.GetByte(70), false);
				 Selling_Price = _selling_Price  = rs.GetDouble(71);
				 Num_of_Tags = _num_of_Tags  = rs.GetInt32(72);
				 MSRP = _mSRP  = rs.GetDouble(73);
				 Retail = _retail  = rs.GetDouble(74);
				 DotColor = _dotColor  = Utilities.ConvertType<bool>(rs.GetByte(75), false);
				 CTN_EA = _cTN_EA = Utilities.EvalStringIgnoreTab(rs.GetString(76));
				 CTN_SF = _cTN_SF = Utilities.EvalStringIgnoreTab(rs.GetString(77));
				 CTN_SellPrice = _cTN_SellPrice  = rs.GetDouble(78);
				 RecBegLen = _recBegLen  = rs.GetDouble(79);
				 RecBegWid = _recBegWid  = rs.GetDouble(80);
				 SpecialMessage = _specialMessage  = Utilities.ConvertType<bool>(rs.GetByte(81), false);
				 ColorSeqNum = _colorSeqNum  = rs.GetInt32(82);
				 this.SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(83));
				 UPC = _uPC = Utilities.EvalStringIgnoreTab(rs.GetString(84));
				 PricelistSeqNum = _pricelistSeqNum  = rs.GetInt32(85);
				 Status = _status  = Utilities.ConvertType<bool>(rs.GetByte(86), false);
				 Filler = _filler = Utilities.EvalStringIgnoreTab(rs.GetString(87));
				 MultiRoll = _multiRoll  = Utilities.ConvertType<bool>(rs.GetByte(88), false);
				 MultiMaster = _multiMaster  = Utilities.ConvertType<bool>(rs.GetByte(89), false);
				 this.Store = _store  = rs.GetInt32(90);
				 InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(91));
				 // The two audit dates are the only columns read through SqlHelper.GetNullableDate
				 // and stored in nullable types. Like every other column, they are read by
				 // position, so their ordinals 92 and 94 must stay aligned with BASE_QUERY.
				 InsertedDateTime = _insertedDateTime  = SqlHelper.GetNullableDate(rs, 92);
				 LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(93));
				 LastChangedDateTime = _lastChangedDateTime  = SqlHelper.GetNullableDate(rs, 94);
		}
		#pragma warning restore 612
		
		/// <summary>
		/// Copies the values of another model into this one without touching the cached values.
		/// </summary>
		/// <param name="temp_rol">The other model.</param>
		public void Merge(Temp_Rol temp_rol)
		{
			// Copies everything except SeqNum into the properties only and leaves the cached
			// fields as they were. On an existing row, the next Save therefore updates exactly the
			// columns where the merged values differ from what this object last loaded. Example:
			// cached Amt_Used is 5, the source has 7, and all other columns match the cache; Save
			// then sends only [Amt_Used]=@Amt_Used. The AddOnInit(false) call sits outside this
			// null check, so it runs even for a null source.
			if (temp_rol != null) 
			{
				 Amt_Avail = temp_rol.Amt_Avail;
				 Amt_Resv = temp_rol.Amt_Resv;
				 Amt_Used = temp_rol.Amt_Used;
				 this.Backing = temp_rol.Backing;
				 Beg_Length = temp_rol.Beg_Length;
				 BlankSpace2 = temp_rol.BlankSpace2;
				 Comments = temp_rol.Comments;
				 ColorNum = temp_rol.ColorNum;
				 this.ColorType = temp_rol.ColorType;
				 Color = temp_rol.Color;
				 Cost_Receive = temp_rol.Cost_Receive;
				 Cut_Deduct = temp_rol.Cut_Deduct;
				 Date_Rcvd = temp_rol.Date_Rcvd;
				 Disc_Rate = temp_rol.Disc_Rate;
				 Dye_Lot = temp_rol.Dye_Lot;
				 FiberType = temp_rol.FiberType;
				 File_SeqNum = temp_rol.File_SeqNum;
				 Freight = temp_rol.Freight;
				 Freight_Factor = temp_rol.Freight_Factor;
				 Gross_Cost = temp_rol.Gross_Cost;
				 Init_BegLength = temp_rol.Init_BegLength;
				 Init_RollNum = temp_rol.Init_RollNum;
				 Init_SeqNum = temp_rol.Init_SeqNum;
				 Init_Width = temp_rol.Init_Width;
				 Inv_Num = temp_rol.Inv_Num;
				 Inv_Date = temp_rol.Inv_Date;
				 Inv_Type = temp_rol.Inv_Type;
				 ItemLength = temp_rol.ItemLength;
				 ItemWidth = temp_rol.ItemWidth;
				 LadingNum = temp_rol.LadingNum;
				 Load = temp_rol.Load;
				 Location = temp_rol.Location;
				 Manf = temp_rol.Manf;
				 Net_Cost = temp_rol.Net_Cost;
				 Pile = temp_rol.Pile;
				 PONumber = temp_rol.PONumber;
				 PoNum = temp_rol.PoNum;
				 PoLine = temp_rol.PoLine;
				 Pr_Code = temp_rol.Pr_Code;
				 PrivLabelCo = temp_rol.PrivLabelCo;
				 Qty_Rcvd = temp_rol.Qty_Rcvd;
				 this.Quality = temp_rol.Quality;
				 Roll_Cut = temp_rol.Roll_Cut;
				 Roll_Num = temp_rol.Roll_Num;
				 RunLot = temp_rol.RunLot;
				 SatPO = temp_rol.SatPO;
				 Seq_Num = temp_rol.Seq_Num;
				 SerialNo = temp_rol.SerialNo;
				 Sidemark = temp_rol.Sidemark;
				 SoftReserve = temp_rol.SoftReserve;
				 StnMtn_Flag = temp_rol.StnMtn_Flag;
				 StnMtn_Group = temp_rol.StnMtn_Group;
				 StnMtn_Surface = temp_rol.StnMtn_Surface;
				 StnMtn_Dept = temp_rol.StnMtn_Dept;
				 StnMtn_Quality = temp_rol.StnMtn_Quality;
				 Style = temp_rol.Style;
				 Style_Num = temp_rol.Style_Num;
				 this.StyleType = temp_rol.StyleType;
				 this.Supplier = temp_rol.Supplier;
				 SystemRefNum = temp_rol.SystemRefNum;
				 Tagged = temp_rol.Tagged;
				 Tot_Freight = temp_rol.Tot_Freight;
				 Total_Value = temp_rol.Total_Value;
				 ToxicityNum = temp_rol.ToxicityNum;
				 Units = temp_rol.Units;
				 Unit_Price = temp_rol.Unit_Price;
				 UOM = temp_rol.UOM;
				 Weight = temp_rol.Weight;
				 Width = temp_rol.Width;
				 Print_Tag = temp_rol.Print_Tag;
				 Selling_Price = temp_rol.Selling_Price;
				 Num_of_Tags = temp_rol.Num_of_Tags;
				 MSRP = temp_rol.MSRP;
				 Retail = temp_rol.Retail;
				 DotColor = temp_rol.DotColor;
				 CTN_EA = temp_rol.CTN_EA;
				 CTN_SF = temp_rol.CTN_SF;
				 CTN_SellPrice = temp_rol.CTN_SellPrice;
				 RecBegLen = temp_rol.RecBegLen;
				 RecBegWid = temp_rol.RecBegWid;
				 SpecialMessage = temp_rol.SpecialMessage;
				 ColorSeqNum = temp_rol.ColorSeqNum;
				 this.SKU = temp_rol.SKU;
				 UPC = temp_rol.UPC;
				 PricelistSeqNum = temp_rol.PricelistSeqNum;
				 Status = temp_rol.Status;
				 Filler = temp_rol.Filler;
				 MultiRoll = temp_rol.MultiRoll;
				 MultiMaster = temp_rol.MultiMaster;
				 this.Store = temp_rol.Store;
				 // The audit properties are merged as well, although Save never writes them.
				 // Replacing LastChangedDateTime changes the timestamp that the next update
				 // requires the row to still hold.
				 InsertedBy = temp_rol.InsertedBy;
				 InsertedDateTime = temp_rol.InsertedDateTime;
				 LastChangedBy = temp_rol.LastChangedBy;
				 LastChangedDateTime = temp_rol.LastChangedDateTime;
			}

	AddOnInit(false);

		}



		#endregion CTORs



		#region Properties 

		/// <summary>
		/// Gets the seq num.
		/// </summary>
		/// <value>The seq num.</value>
		public int SeqNum { get; internal set; }
		/// <summary>
		/// Gets or sets the amt avail.
		/// </summary>
		/// <value>The amt avail.</value>
		public double Amt_Avail { get; set; }
		/// <summary>
		/// Gets or sets the amt resv.
		/// </summary>
		/// <value>The amt resv.</value>
		public double Amt_Resv { get; set; }
		/// <summary>
		/// Gets or sets the amt used.
		/// </summary>
		/// <value>The amt used.</value>
		public double Amt_Used { get; set; }
		/// <summary>
		/// Gets or sets the backing.
		/// </summary>
		/// <value>The backing.</value>
		public int Backing { get; set; }
		/// <summary>
		/// Gets or sets the beg length.
		/// </summary>
		/// <value>The beg length.</value>
		public double Beg_Length { get; set; }
		/// <summary>
		/// Gets or sets the blank space2.
		/// </summary>
		/// <value>The blank space2.</value>
		public string BlankSpace2 { get; set; }
		/// <summary>
		/// Gets or sets the comments.
		/// </summary>
		/// <value>The comments.</value>
		public string Comments { get; set; }
		/// <summary>
		/// Gets or sets the color num.
		/// </summary>
		/// <value>The color num.</value>
		public string ColorNum { get; set; }
		/// <summary>
		/// Gets or sets the color type.
		/// </summary>
		/// <value>The color type.</value>
		public int ColorType { get; set; }
		/// <summary>
		/// Gets or sets the color.
		/// </summary>
		/// <value>The color.</value>
		public string Color { get; set; }
		/// <summary>
		/// Gets or sets the cost receive.
		/// </summary>
		/// <value>The cost receive.</value>
		public bool Cost_Receive { get; set; }
		/// <summary>
		/// Gets or sets the cut deduct.
		/// </summary>
		/// <value>The cut deduct.</value>
		public bool Cut_Deduct { get; set; }
		/// <summary>
		/// Gets or sets the date rcvd.
		/// </summary>
		/// <value>The date rcvd.</value>
		public int Date_Rcvd { get; set; }
		/// <summary>
		/// Gets or sets the disc rate.
		/// </summary>
		/// <value>The disc rate.</value>
		public double Disc_Rate { get; set; }
		/// <summary>
		/// Gets or sets the dye lot.
		/// </summary>
		/// <value>The dye lot.</value>
		public string Dye_Lot { get; set; }
		/// <summary>
		/// Gets or sets the type of the fiber.
		/// </summary>
		/// <value>The type of the fiber.</value>
		public int FiberType { get; set; }
		/// <summary>
		/// Gets or sets the file seq num.
		/// </summary>
		/// <value>The file seq num.</value>
		public int File_SeqNum { get; set; }
		/// <summary>
		/// Gets or sets the freight.
		/// </summary>
		/// <value>The freight.</value>
		public double Freight { get; set; }
		/// <summary>
		/// Gets or sets the freight factor.
		/// </summary>
		/// <value>The freight factor.</value>
		public double Freight_Factor { get; set; }
		/// <summary>
		/// Gets or sets the gross cost.
		/// </summary>
		/// <value>The gross cost.</value>
		public double Gross_Cost { get; set; }
		/// <summary>
		/// Gets or sets the initialize beg length.
		/// </summary>
		/// <value>The initialize beg length.</value>
		public double Init_BegLength { get; set; }
		/// <summary>
		/// Gets or sets the initialize roll number.
		/// </summary>
		/// <value>The initialize roll number.</value>
		public string Init_RollNum { get; set; }
		/// <summary>
		/// Gets or sets the initialize seq num.
		/// </summary>
		/// <value>The initialize seq num.</value>
		public int Init_SeqNum { get; set; }
		/// <summary>
		/// Gets or sets the initialize width.
		/// </summary>
		/// <value>The initialize width.</value>
		public double Init_Width { get; set; }
		/// <summary>
		/// Gets or sets the inv num.
		/// </summary>
		/// <value>The inv num.</value>
		public string Inv_Num { get; set; }
		/// <summary>
		/// Gets or sets the inv date.
		/// </summary>
		/// <value>The inv date.</value>
		public int Inv_Date { get; set; }
		/// <summary>
		/// Gets or sets the type of the inv.
		/// </summary>
		/// <value>The type of the inv.</value>
		public string Inv_Type { get; set; }
		/// <summary>
		/// Gets or sets the length of the item.
		/// </summary>
		/// <value>The length of the item.</value>
		public string ItemLength { get; set; }
		/// <summary>
		/// Gets or sets the width of the item.
		/// </summary>
		/// <value>The width of the item.</value>
		public string ItemWidth { get; set; }
		/// <summary>
		/// Gets or sets the lading number.
		/// </summary>
		/// <value>The lading number.</value>
		public string LadingNum { get; set; }
		/// <summary>
		/// Gets or sets the load.
		/// </summary>
		/// <value>The load.</value>
		public double Load { get; set; }
		/// <summary>
		/// Gets or sets the location.
		/// </summary>
		/// <value>The location.</value>
		public string Location { get; set; }
		/// <summary>
		/// Gets or sets the manf.
		/// </summary>
		/// <value>The manf.</value>
		public string Manf { get; set; }
		/// <summary>
		/// Gets or sets the net cost.
		/// </summary>
		/// <value>The net cost.</value>
		public double Net_Cost { get; set; }
		/// <summary>
		/// Gets or sets the pile.
		/// </summary>
		/// <value>The pile.</value>
		public double Pile { get; set; }
		/// <summary>
		/// Gets or sets the po number.
		/// </summary>
		/// <value>The po number.</value>
		public string PONumber { get; set; }
		/// <summary>
		/// Gets or sets the po num.
		/// </summary>
		/// <value>The po num.</value>
		public string PoNum { get; set; }
		/// <summary>
		/// Gets or sets the po line.
		/// </summary>
		/// <value>The po line.</value>
		public int PoLine { get; set; }
		/// <summary>
		/// Gets or sets the pr code.
		/// </summary>
		/// <value>The pr code.</value>
		public string Pr_Code { get; set; }
		/// <summary>
		/// Gets or sets the priv label co.
		/// </summary>
		/// <value>The priv label co.</value>
		public string PrivLabelCo { get; set; }
		/// <summary>
		/// Gets or sets the qty rcvd.
		/// </summary>
		/// <value>The qty rcvd.</value>
		public double Qty_Rcvd { get; set; }
		/// <summary>
		/// Gets or sets the quality.
		/// </summary>
		/// <value>The quality.</value>
		public int Quality { get; set; }
		/// <summary>
		/// Gets or sets the roll cut.
		/// </summary>
		/// <value>The roll cut.</value>
		public string Roll_Cut { get; set; }
		/// <summary>
		/// Gets or sets the roll num.
		/// </summary>
		/// <value>The roll num.</value>
		public string Roll_Num { get; set; }
		/// <summary>
		/// Gets or sets the run lot.
		/// </summary>
		/// <value>The run lot.</value>
		public string RunLot { get; set; }
		/// <summary>
		/// Gets or sets the sat po.
		/// </summary>
		/// <value>The sat po.</value>
		public bool SatPO { get; set; }
		/// <summary>
		/// Gets or sets the seq num.
		/// </summary>
		/// <value>The seq num.</value>
		public int Seq_Num { get; set; }
		/// <summary>
		/// Gets or sets the serial no.
		/// </summary>
		/// <value>The serial no.</value>
		public string SerialNo { get; set; }
		/// <summary>
		/// Gets or sets the sidemark.
		/// </summary>
		/// <value>The sidemark.</value>
		public string Sidemark { get; set; }
		/// <summary>
		/// Gets or sets the soft reserve.
		/// </summary>
		/// <value>The soft reserve.</value>
		public bool SoftReserve { get; set; }
		/// <summary>
		/// Gets or sets the station MTN flag.
		/// </summary>
		/// <value>The station MTN flag.</value>
		public bool StnMtn_Flag { get; set; }
		/// <summary>
		/// Gets or sets the station MTN group.
		/// </summary>
		/// <value>The station MTN group.</value>
		public string StnMtn_Group { get; set; }
		/// <summary>
		/// Gets or sets the station MTN surface.
		/// </summary>
		/// <value>The station MTN surface.</value>
		public string StnMtn_Surface { get; set; }
		/// <summary>
		/// Gets or sets the station MTN dept.
		/// </summary>
		/// <value>The station MTN dept.</value>
		public string StnMtn_Dept { get; set; }
		/// <summary>
		/// Gets or sets the station MTN quality.
		/// </summary>
		/// <value>The station MTN quality.</value>
		public string StnMtn_Quality { get; set; }
		/// <summary>
		/// Gets or sets the style.
		/// </summary>
		/// <value>The style.</value>
		public string Style { get; set; }
		/// <summary>
		/// Gets or sets the style num.
		/// </summary>
		/// <value>The style num.</value>
		public string Style_Num { get; set; }
		/// <summary>
		/// Gets or sets the type of the style.
		/// </summary>
		/// <value>The type of the style.</value>
		public int StyleType { get; set; }
		/// <summary>
		/// Gets or sets the supplier.
		/// </summary>
		/// <value>The supplier.</value>
		public string Supplier { get; set; }
		/// <summary>
		/// Gets or sets the system reference number.
		/// </summary>
		/// <value>The system reference number.</value>
		public int SystemRefNum { get; set; }
		/// <summary>
		/// Gets or sets the tagged.
		/// </summary>
		/// <value>The tagged.</value>
		public bool Tagged { get; set; }
		/// <summary>
		/// Gets or sets the tot freight.
		/// </summary>
		/// <value>The tot freight.</value>
		public double Tot_Freight { get; set; }
		/// <summary>
		/// Gets or sets the total value.
		/// </summary>
		/// <value>The total value.</value>
		public double Total_Value { get; set; }
		/// <summary>
		/// Gets or sets the toxicity number.
		/// </summary>
		/// <value>The toxicity number.</value>
		public string ToxicityNum { get; set; }
		/// <summary>
		/// Gets or sets the units.
		/// </summary>
		/// <value>The units.</value>
		public double Units { get; set; }
		/// <summary>
		/// Gets or sets the unit price.
		/// </summary>
		/// <value>The unit price.</value>
		public double Unit_Price { get; set; }
		/// <summary>
		/// Gets or sets the uom.
		/// </summary>
		/// <value>The uom.</value>
		public string UOM { get; set; }
		/// <summary>
		/// Gets or sets the weight.
		/// </summary>
		/// <value>The weight.</value>
		public double Weight { get; set; }
		/// <summary>
		/// Gets or sets the width.
		/// </summary>
		/// <value>The width.</value>
		public double Width { get; set; }
		/// <summary>
		/// Gets or sets the print tag.
		/// </summary>
		/// <value>The print tag.</value>
		public bool Print_Tag { get; set; }
		/// <summary>
		/// Gets or sets the selling price.
		/// </summary>
		/// <value>The selling price.</value>
		public double Selling_Price { get; set; }
		/// <summary>
		/// Gets or sets the num of tags.
		/// </summary>
		/// <value>The num of tags.</value>
		public int Num_of_Tags { get; set; }
		/// <summary>
		/// Gets or sets the msrp.
		/// </summary>
		/// <value>The msrp.</value>
		public double MSRP { get; set; }
		/// <summary>
		/// Gets or sets the retail.
		/// </summary>
		/// <value>The retail.</value>
		public double Retail { get; set; }
		/// <summary>
		/// Gets or sets the dot color.
		/// </summary>
		/// <value>The dot color.</value>
		public bool DotColor { get; set; }
		/// <summary>
		/// Gets or sets the ct neaea.
		/// </summary>
		/// <value>The ct neaea.</value>
		public string CTN_EA { get; set; }
		/// <summary>
		/// Gets or sets the ct ns f.
		/// </summary>
		/// <value>The ct ns f.</value>
		public string CTN_SF { get; set; }
		/// <summary>
		/// Gets or sets the ct nsell price.
		/// </summary>
		/// <value>The ct nsell price.</value>
		public double CTN_SellPrice { get; set; }
		/// <summary>
		/// Gets or sets the rec beg len.
		/// </summary>
		/// <value>The rec beg len.</value>
		public double RecBegLen { get; set; }
		/// <summary>
		/// Gets or sets the rec beg wid.
		/// </summary>
		/// <value>The rec beg wid.</value>
		public double RecBegWid { get; set; }
		/// <summary>
		/// Gets or sets the special message.
		/// </summary>
		/// <value>The special message.</value>
		public bool SpecialMessage { get; set; }
		/// <summary>
		/// Gets or sets the color seq num.
		/// </summary>
		/// <value>The color seq num.</value>
		public int ColorSeqNum { get; set; }
		/// <summary>
		/// Gets or sets the sku.
		/// </summary>
		/// <value>The sku.</value>
		public string SKU { get; set; }
		/// <summary>
		/// Gets or sets the upc.
		/// </summary>
		/// <value>The upc.</value>
		public string UPC { get; set; }
		/// <summary>
		/// Gets or sets the pricelist seq num.
		/// </summary>
		/// <value>The pricelist seq num.</value>
		public int PricelistSeqNum { get; set; }
		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		public bool Status { get; set; }
		/// <summary>
		/// Gets or sets the filler.
		/// </summary>
		/// <value>The filler.</value>
		public string Filler { get; set; }
		/// <summary>
		/// Gets or sets the multi roll.
		/// </summary>
		/// <value>The multi roll.</value>
		public bool MultiRoll { get; set; }
		/// <summary>
		/// Gets or sets the multi master.
		/// </summary>
		/// <value>The multi master.</value>
		public bool MultiMaster { get; set; }
		/// <summary>
		/// Gets or sets the store.
		/// </summary>
		/// <value>The store.</value>
		public int Store { get; set; }
		/// <summary>
		/// Gets the inserted by.
		/// </summary>
		/// <value>The inserted by.</value>
		public string InsertedBy { get; internal set; }
		/// <summary>
		/// Gets the inserted date time.
		/// </summary>
		/// <value>The inserted date time.</value>
		public DateTime? InsertedDateTime { get; internal set; }
		/// <summary>
		/// Gets the last changed by.
		/// </summary>
		/// <value>The last changed by.</value>
		public string LastChangedBy { get; internal set; }
		/// <summary>
		/// Gets the last changed date time.
		/// </summary>
		/// <value>The last changed date time.</value>
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Zero is the unsaved marker. The constructors start at 0, a successful insert replaces it
		/// with the database identity, and a successful Delete sets it back to 0. Save branches on
		/// this value, so any non-zero key, including a negative one, makes the next Save an update
		/// of that row.
		/// </summary>
		public override bool ExistsInDatabase { get { return SeqNum != 0; } }
		/// <summary>
		/// Always the exact opposite of ExistsInDatabase, so both change together whenever SeqNum
		/// changes.
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }
        #endregion Properties


		#region Instance Methods


		#region Save and Validation


		/// <summary>
		/// Saves the specified do not use data validation before save.
		/// This is the method that should be called by outside classes.
		/// </summary>
		public override OperationResponseList Save( bool skipValidation = false)
		{
			// This stays null until one of the branches or the catch block creates it.
			OperationResponseList operationResponseList = null;
			// Save chooses update or insert from ExistsInDatabase and creates the response list
			// for that operation. It then runs PreSave, validates unless skipValidation is set,
			// and stops if the list reports an error. Otherwise it builds and runs the statement,
			// reloads the row on success, and runs PostSave. PostSave is skipped when the list
			// reports an error. Every exception ends in the catch below, so the caller always gets
			// a non-null list.
			IDataValidator dataValidator = null;

			try
			{

      // One command from DbLogon.SqlCommand serves the whole call. It is disposed when the using
      // block ends, after PostSave has already run.
      using(SqlCommand cmd = DbLogon.SqlCommand)
		  {
				// The branch is decided once, by SeqNum at entry. A non-zero key is always handled
				// as an update and never re-inserted, even if the row no longer exists. In that
				// case the UPDATE simply matches no row.
				if ( ExistsInDatabase) 
				{	
					// The list is created before PreSave and validation so both can report into
					// it. Its operation type, Update here and Insert in the other branch, is fixed
					// at this point.
					operationResponseList = new OperationResponseList( ModelOperation.Update, skipValidation, this);

	PreSave(operationResponseList, skipValidation);

					// When skipValidation is true, no validator is created and Validation keeps
					// whatever the list already holds. IsError then depends only on what the
					// constructor and PreSave put into the list.
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate( ModelOperation.Update);
					}

					// An error here ends the update branch. No SQL runs, Refresh is skipped and
					// PostSave is not called.
					if(!operationResponseList.IsError)
					{
						//Build the update statement and execute
						bool firstField = true;
						// firstField decides whether a comma goes before the next assignment.
						// finalRunNeeded records that at least one column changed. Both flip on
						// the first difference found. Without the finalRunNeeded guard further
						// down, an object with no changes would send text with an empty SET list.
						bool finalRunNeeded = false;
						// Only columns whose property differs from its cached field are appended,
						// in table order. SeqNum and the four audit columns never appear in the
						// SET list. Numbers and flags use exact != comparison, so a double that
						// differs only in its last bits still counts as changed. Strings compare
						// by value, so assigning an equal string is not a change.
						cmd.CommandText = "UPDATE [dbo].[Temp_Rol] SET ";
						// Example: after a load, changing only Amt_Resv and Comments yields
						// "UPDATE [dbo].[Temp_Rol] SET [Amt_Resv]=@Amt_Resv,[Comments]=@Comments
						// WHERE [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
						// When LastChangedDateTime is set, that gives four parameters on the
						// command.
						if (Amt_Avail != _amt_Avail) { cmd.CommandText += (firstField?"":",") + "[Amt_Avail]=@Amt_Avail"; SqlHelper.AddWithValue(cmd, "@Amt_Avail", Amt_Avail); finalRunNeeded=true; firstField=false; }
						if (Amt_Resv != _amt_Resv) { cmd.CommandText += (firstField?"":",") + "[Amt_Resv]=@Amt_Resv"; SqlHelper.AddWithValue(cmd, "@Amt_Resv", Amt_Resv); finalRunNeeded=true; firstField=false; }
						if (Amt_Used != _amt_Used) { cmd.CommandText += (firstField?"":",") + "[Amt_Used]=@Amt_Used"; SqlHelper.AddWithValue(cmd, "@Amt_Used", Amt_Used); finalRunNeeded=true; firstField=false; }
						if (this.Backing != _backing) { cmd.CommandText += (firstField?"":",") + "[Backing]=@Backing"; SqlHelper.AddWithValue(cmd, "@Backing", this.Backing); finalRunNeeded=true; firstField=false; }
						if (Beg_Length != _beg_Length) { cmd.CommandText += (firstField?"":",") + "[Beg_Length]=@Beg_Length"; SqlHelper.AddWithValue(cmd, "@Beg_Length", Beg_Length); finalRunNeeded=true; firstField=false; }
						// Text columns are sent with an explicit SqlDbType and length. Char
						// columns use a literal length: 2 for BlankSpace2, 30 for Comments, 80 for
						// ColorNum, Color, Manf, PrivLabelCo, Style and Supplier, and 400 for
						// Filler. VarChar columns use the size constants. Each value first passes
						// through EvalSqlString(false, true, ...), the same call the insert branch
						// makes, so both paths send text the same way.
						if (BlankSpace2 != _blankSpace2) { cmd.CommandText += (firstField?"":",") + "[BlankSpace2]=@BlankSpace2"; SqlHelper.AddWithValue(cmd, "@BlankSpace2", SqlDbType.Char, 2, EvalSqlString(false,true,BlankSpace2)); finalRunNeeded=true; firstField=false; }
						if (Comments != _comments) { cmd.CommandText += (firstField?"":",") + "[Comments]=@Comments"; SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.Char, 30, EvalSqlString(false,true,Comments)); finalRunNeeded=true; firstField=false; }
						if (ColorNum != _colorNum) { cmd.CommandText += (firstField?"":",") + "[ColorNum]=@ColorNum"; SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.Char, 80, EvalSqlString(false,true,ColorNum)); finalRunNeeded=true; firstField=false; }
						if (this.ColorType != _colorType) { cmd.CommandText += (firstField?"":",") + "[ColorType]=@ColorType"; SqlHelper.AddWithValue(cmd, "@ColorType", this.ColorType); finalRunNeeded=true; firstField=false; }
						if (Color != _color) { cmd.CommandText += (firstField?"":",") + "[Color]=@Color"; SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.Char, 80, EvalSqlString(false,true,Color)); finalRunNeeded=true; firstField=false; }
						// Flags and numeric columns use the SqlHelper.AddWithValue overload that
						// takes no type or length, passing the bool, int or double as it is.
						if (Cost_Receive != _cost_Receive) { cmd.CommandText += (firstField?"":",") + "[Cost_Receive]=@Cost_Receive"; SqlHelper.AddWithValue(cmd, "@Cost_Receive", Cost_Receive); finalRunNeeded=true; firstField=false; }
						if (Cut_Deduct != _cut_Deduct) { cmd.CommandText += (firstField?"":",") + "[Cut_Deduct]=@Cut_Deduct"; SqlHelper.AddWithValue(cmd, "@Cut_Deduct", Cut_Deduct); finalRunNeeded=true; firstField=false; }
						if (Date_Rcvd != _date_Rcvd) { cmd.CommandText += (firstField?"":",") + "[Date_Rcvd]=@Date_Rcvd"; SqlHelper.AddWithValue(cmd, "@Date_Rcvd", Date_Rcvd); finalRunNeeded=true; firstField=false; }
						if (Disc_Rate != _disc_Rate) { cmd.CommandText += (firstField?"":",") + "[Disc_Rate]=@Disc_Rate"; SqlHelper.AddWithValue(cmd, "@Disc_Rate", Disc_Rate); finalRunNeeded=true; firstField=false; }
						if (Dye_Lot != _dye_Lot) { cmd.CommandText += (firstField?"":",") + "[Dye_Lot]=@Dye_Lot"; SqlHelper.AddWithValue(cmd, "@Dye_Lot", SqlDbType.Char, 48, EvalSqlString(false,true,Dye_Lot)); finalRunNeeded=true; firstField=false; }
						if (FiberType != _fiberType) { cmd.CommandText += (firstField?"":",") + "[FiberType]=@FiberType"; SqlHelper.AddWithValue(cmd, "@FiberType", FiberType); finalRunNeeded=true; firstField=false; }
						if (File_SeqNum != _file_SeqNum) { cmd.CommandText += (firstField?"":",") + "[File_SeqNum]=@File_SeqNum"; SqlHelper.AddWithValue(cmd, "@File_SeqNum", File_SeqNum); finalRunNeeded=true; firstField=false; }
						if (Freight != _freight) { cmd.CommandText += (firstField?"":",") + "[Freight]=@Freight"; SqlHelper.AddWithValue(cmd, "@Freight", Freight); finalRunNeeded=true; firstField=false; }
						if (Freight_Factor != _freight_Factor) { cmd.CommandText += (firstField?"":",") + "[Freight_Factor]=@Freight_Factor"; SqlHelper.AddWithValue(cmd, "@Freight_Factor", Freight_Factor); finalRunNeeded=true; firstField=false; }
						if (Gross_Cost != _gross_Cost) { cmd.CommandText += (firstField?"":",") + "[Gross_Cost]=@Gross_Cost"; SqlHelper.AddWithValue(cmd, "@Gross_Cost", Gross_Cost); finalRunNeeded=true; firstField=false; }
						if (Init_BegLength != _init_BegLength) { cmd.CommandText += (firstField?"":",") + "[Init_BegLength]=@Init_BegLength"; SqlHelper.AddWithValue(cmd, "@Init_BegLength", Init_BegLength); finalRunNeeded=true; firstField=false; }
						// Init_RollNum is the first VarChar column in the list. Its length comes
						// from INIT_ROLLNUM_SIZE, which is 13, so editing that constant changes
						// the declared parameter length for both update and insert.
						if (Init_RollNum != _init_RollNum) { cmd.CommandText += (firstField?"":",") + "[Init_RollNum]=@Init_RollNum"; SqlHelper.AddWithValue(cmd, "@Init_RollNum", SqlDbType.VarChar, INIT_ROLLNUM_SIZE, EvalSqlString(false,true,Init_RollNum)); finalRunNeeded=true; firstField=false; }
						if (Init_SeqNum != _init_SeqNum) { cmd.CommandText += (firstField?"":",") + "[Init_SeqNum]=@Init_SeqNum"; SqlHelper.AddWithValue(cmd, "@Init_SeqNum", Init_SeqNum); finalRunNeeded=true; firstField=false; }
						if (Init_Width != _init_Width) { cmd.CommandText += (firstField?"":",") + "[Init_Width]=@Init_Width"; SqlHelper.AddWithValue(cmd, "@Init_Width", Init_Width); finalRunNeeded=true; firstField=false; }
						if (Inv_Num != _inv_Num) { cmd.CommandText += (firstField?"":",") + "[Inv_Num]=@Inv_Num"; SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.Char, 12, EvalSqlString(false,true,Inv_Num)); finalRunNeeded=true; firstField=false; }
						if (Inv_Date != _inv_Date) { cmd.CommandText += (firstField?"":",") + "[Inv_Date]=@Inv_Date"; SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date); finalRunNeeded=true; firstField=false; }
						if (Inv_Type != _inv_Type) { cmd.CommandText += (firstField?"":",") + "[Inv_Type]=@Inv_Type"; SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false,true,Inv_Type)); finalRunNeeded=true; firstField=false; }
						if (ItemLength != _itemLength) { cmd.CommandText += (firstField?"":",") + "[ItemLength]=@ItemLength"; SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false,true,ItemLength)); finalRunNeeded=true; firstField=false; }
						if (ItemWidth != _itemWidth) { cmd.CommandText += (firstField?"":",") + "[ItemWidth]=@ItemWidth"; SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false,true,ItemWidth)); finalRunNeeded=true; firstField=false; }
						if (LadingNum != _ladingNum) { cmd.CommandText += (firstField?"":",") + "[LadingNum]=@LadingNum"; SqlHelper.AddWithValue(cmd, "@LadingNum", SqlDbType.Char, 12, EvalSqlString(false,true,LadingNum)); finalRunNeeded=true; firstField=false; }
						if (Load != _load) { cmd.CommandText += (firstField?"":",") + "[Load]=@Load"; SqlHelper.AddWithValue(cmd, "@Load", Load); finalRunNeeded=true; firstField=false; }
						if (Location != _location) { cmd.CommandText += (firstField?"":",") + "[Location]=@Location"; SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false,true,Location)); finalRunNeeded=true; firstField=false; }
						if (Manf != _manf) { cmd.CommandText += (firstField?"":",") + "[Manf]=@Manf"; SqlHelper.AddWithValue(cmd, "@Manf", SqlDbType.Char, 80, EvalSqlString(false,true,Manf)); finalRunNeeded=true; firstField=false; }
						if (Net_Cost != _net_Cost) { cmd.CommandText += (firstField?"":",") + "[Net_Cost]=@Net_Cost"; SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost); finalRunNeeded=true; firstField=false; }
						if (Pile != _pile) { cmd.CommandText += (firstField?"":",") + "[Pile]=@Pile"; SqlHelper.AddWithValue(cmd, "@Pile", Pile); finalRunNeeded=true; firstField=false; }
						// PONumber goes out as Char of length 12, while PoNum on the next line
						// goes out as VarChar of PONUM_SIZE. Each is compared against its own
						// cached field, so changing one never sends the other.
						if (PONumber != _pONumber) { cmd.CommandText += (firstField?"":",") + "[PONumber]=@PONumber"; SqlHelper.AddWithValue(cmd, "@PONumber", SqlDbType.Char, 12, EvalSqlString(false,true,PONumber)); finalRunNeeded=true; firstField=false; }
						if (PoNum != _poNum) { cmd.CommandText += (firstField?"":",") + "[PoNum]=@PoNum"; SqlHelper.AddWithValue(cmd, "@PoNum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false,true,PoNum)); finalRunNeeded=true; firstField=false; }
						if (PoLine != _poLine) { cmd.CommandText += (firstField?"":",") + "[PoLine]=@PoLine"; SqlHelper.AddWithValue(cmd, "@PoLine", PoLine); finalRunNeeded=true; firstField=false; }
						if (Pr_Code != _pr_Code) { cmd.CommandText += (firstField?"":",") + "[Pr_Code]=@Pr_Code"; SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.Char, 2, EvalSqlString(false,true,Pr_Code)); finalRunNeeded=true; firstField=false; }
						if (PrivLabelCo != _privLabelCo) { cmd.CommandText += (firstField?"":",") + "[PrivLabelCo]=@PrivLabelCo"; SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.Char, 80, EvalSqlString(false,true,PrivLabelCo)); finalRunNeeded=true; firstField=false; }
						if (Qty_Rcvd != _qty_Rcvd) { cmd.CommandText += (firstField?"":",") + "[Qty_Rcvd]=@Qty_Rcvd"; SqlHelper.AddWithValue(cmd, "@Qty_Rcvd", Qty_Rcvd); finalRunNeeded=true; firstField=false; }
						if (this.Quality != _quality) { cmd.CommandText += (firstField?"":",") + "[Quality]=@Quality"; SqlHelper.AddWithValue(cmd, "@Quality", this.Quality); finalRunNeeded=true; firstField=false; }
						if (Roll_Cut != _roll_Cut) { cmd.CommandText += (firstField?"":",") + "[Roll_Cut]=@Roll_Cut"; SqlHelper.AddWithValue(cmd, "@Roll_Cut", SqlDbType.Char, 1, EvalSqlString(false,true,Roll_Cut)); finalRunNeeded=true; firstField=false; }
						if (Roll_Num != _roll_Num) { cmd.CommandText += (firstField?"":",") + "[Roll_Num]=@Roll_Num"; SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false,true,Roll_Num)); finalRunNeeded=true; firstField=false; }
						if (RunLot != _runLot) { cmd.CommandText += (firstField?"":",") + "[RunLot]=@RunLot"; SqlHelper.AddWithValue(cmd, "@RunLot", SqlDbType.Char, 48, EvalSqlString(false,true,RunLot)); finalRunNeeded=true; firstField=false; }
						if (SatPO != _satPO) { cmd.CommandText += (firstField?"":",") + "[SatPO]=@SatPO"; SqlHelper.AddWithValue(cmd, "@SatPO", SatPO); finalRunNeeded=true; firstField=false; }
						// Seq_Num is an ordinary column, compared and sent like the rest. It has
						// no link to the SeqNum key used in the WHERE clause.
						if (Seq_Num != _seq_Num) { cmd.CommandText += (firstField?"":",") + "[Seq_Num]=@Seq_Num"; SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num); finalRunNeeded=true; firstField=false; }
						if (SerialNo != _serialNo) { cmd.CommandText += (firstField?"":",") + "[SerialNo]=@SerialNo"; SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.Char, 20, EvalSqlString(false,true,SerialNo)); finalRunNeeded=true; firstField=false; }
						if (Sidemark != _sidemark) { cmd.CommandText += (firstField?"":",") + "[Sidemark]=@Sidemark"; SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.Char, 20, EvalSqlString(false,true,Sidemark)); finalRunNeeded=true; firstField=false; }
						if (SoftReserve != _softReserve) { cmd.CommandText += (firstField?"":",") + "[SoftReserve]=@SoftReserve"; SqlHelper.AddWithValue(cmd, "@SoftReserve", SoftReserve); finalRunNeeded=true; firstField=false; }
						if (StnMtn_Flag != _stnMtn_Flag) { cmd.CommandText += (firstField?"":",") + "[StnMtn_Flag]=@StnMtn_Flag"; SqlHelper.AddWithValue(cmd, "@StnMtn_Flag", StnMtn_Flag); finalRunNeeded=true; firstField=false; }
						if (StnMtn_Group != _stnMtn_Group) { cmd.CommandText += (firstField?"":",") + "[StnMtn_Group]=@StnMtn_Group"; SqlHelper.AddWithValue(cmd, "@StnMtn_Group", SqlDbType.VarChar, STNMTN_GROUP_SIZE, EvalSqlString(false,true,StnMtn_Group)); finalRunNeeded=true; firstField=false; }
						if (StnMtn_Surface != _stnMtn_Surface) { cmd.CommandText += (firstField?"":",") + "[StnMtn_Surface]=@StnMtn_Surface"; SqlHelper.AddWithValue(cmd, "@StnMtn_Surface", SqlDbType.VarChar, STNMTN_SURFACE_SIZE, EvalSqlString(false,true,StnMtn_Surface)); finalRunNeeded=true; firstField=false; }
						if (StnMtn_Dept != _stnMtn_Dept) { cmd.CommandText += (firstField?"":",") + "[StnMtn_Dept]=@StnMtn_Dept"; SqlHelper.AddWithValue(cmd, "@StnMtn_Dept", SqlDbType.VarChar, STNMTN_DEPT_SIZE, EvalSqlString(false,true,StnMtn_Dept)); finalRunNeeded=true; firstField=false; }
						if (StnMtn_Quality != _stnMtn_Quality) { cmd.CommandText += (firstField?"":",") + "[StnMtn_Quality]=@StnMtn_Quality"; SqlHelper.AddWithValue(cmd, "@StnMtn_Quality", SqlDbType.VarChar, STNMTN_QUALITY_SIZE, EvalSqlString(false,true,StnMtn_Quality)); finalRunNeeded=true; firstField=false; }
						if (Style != _style) { cmd.CommandText += (firstField?"":",") + "[Style]=@Style"; SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.Char, 80, EvalSqlString(false,true,Style)); finalRunNeeded=true; firstField=false; }
						if (Style_Num != _style_Num) { cmd.CommandText += (firstField?"":",") + "[Style_Num]=@Style_Num"; SqlHelper.AddWithValue(cmd, "@Style_Num", SqlDbType.Char, 48, EvalSqlString(false,true,Style_Num)); finalRunNeeded=true; firstField=false; }
						if (this.StyleType != _styleType) { cmd.CommandText += (firstField?"":",") + "[StyleType]=@StyleType"; SqlHelper.AddWithValue(cmd, "@StyleType", this.StyleType); finalRunNeeded=true; firstField=false; }
						if (this.Supplier != _supplier) { cmd.CommandText += (firstField?"":",") + "[Supplier]=@Supplier"; SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.Char, 80, EvalSqlString(false,true,this.Supplier)); finalRunNeeded=true; firstField=false; }
						if (SystemRefNum != _systemRefNum) { cmd.CommandText += (firstField?"":",") + "[SystemRefNum]=@SystemRefNum"; SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum); finalRunNeeded=true; firstField=false; }
						if (Tagged != _tagged) { cmd.CommandText += (firstField?"":",") + "[Tagged]=@Tagged"; SqlHelper.AddWithValue(cmd, "@Tagged", Tagged); finalRunNeeded=true; firstField=false; }
						if (Tot_Freight != _tot_Freight) { cmd.CommandText += (firstField?"":",") + "[Tot_Freight]=@Tot_Freight"; SqlHelper.AddWithValue(cmd, "@Tot_Freight", Tot_Freight); finalRunNeeded=true; firstField=false; }
						if (Total_Value != _total_Value) { cmd.CommandText += (firstField?"":",") + "[Total_Value]=@Total_Value"; SqlHelper.AddWithValue(cmd, "@Total_Value", Total_Value); finalRunNeeded=true; firstField=false; }
						if (ToxicityNum != _toxicityNum) { cmd.CommandText += (firstField?"":",") + "[ToxicityNum]=@ToxicityNum"; SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.Char, 18, EvalSqlString(false,true,ToxicityNum)); finalRunNeeded=true; firstField=false; }
						if (Units != _units) { cmd.CommandText += (firstField?"":",") + "[Units]=@Units"; SqlHelper.AddWithValue(cmd, "@Units", Units); finalRunNeeded=true; firstField=false; }
						if (Unit_Price != _unit_Price) { cmd.CommandText += (firstField?"":",") + "[Unit_Price]=@Unit_Price"; SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price); finalRunNeeded=true; firstField=false; }
						if (UOM != _uOM) { cmd.CommandText += (firstField?"":",") + "[UOM]=@UOM"; SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.Char, 4, EvalSqlString(false,true,UOM)); finalRunNeeded=true; firstField=false; }
						if (Weight != _weight) { cmd.CommandText += (firstField?"":",") + "[Weight]=@Weight"; SqlHelper.AddWithValue(cmd, "@Weight", Weight); finalRunNeeded=true; firstField=false; }
						if (Width != _width) { cmd.CommandText += (firstField?"":",") + "[Width]=@Width"; SqlHelper.AddWithValue(cmd, "@Width", Width); finalRunNeeded=true; firstField=false; }
						if (Print_Tag != _print_Tag) { cmd.CommandText += (firstField?"":",") + "[Print_Tag]=@Print_Tag"; SqlHelper.AddWithValue(cmd, "@Print_Tag", Print_Tag); finalRunNeeded=true; firstField=false; }
						if (Selling_Price != _selling_Price) { cmd.CommandText += (firstField?"":",") + "[Selling_Price]=@Selling_Price"; SqlHelper.AddWithValue(cmd, "@Selling_Price", Selling_Price); finalRunNeeded=true; firstField=false; }
						if (Num_of_Tags != _num_of_Tags) { cmd.CommandText += (firstField?"":",") + "[Num_of_Tags]=@Num_of_Tags"; SqlHelper.AddWithValue(cmd, "@Num_of_Tags", Num_of_Tags); finalRunNeeded=true; firstField=false; }
						if (MSRP != _mSRP) { cmd.CommandText += (firstField?"":",") + "[MSRP]=@MSRP"; SqlHelper.AddWithValue(cmd, "@MSRP", MSRP); finalRunNeeded=true; firstField=false; }
						if (Retail != _retail) { cmd.CommandText += (firstField?"":",") + "[Retail]=@Retail"; SqlHelper.AddWithValue(cmd, "@Retail", Retail); finalRunNeeded=true; firstField=false; }
						if (DotColor != _dotColor) { cmd.CommandText += (firstField?"":",") + "[DotColor]=@DotColor"; SqlHelper.AddWithValue(cmd, "@DotColor", DotColor); finalRunNeeded=true; firstField=false; }
						if (CTN_EA != _cTN_EA) { cmd.CommandText += (firstField?"":",") + "[CTN_EA]=@CTN_EA"; SqlHelper.AddWithValue(cmd, "@CTN_EA", SqlDbType.Char, 15, EvalSqlString(false,true,CTN_EA)); finalRunNeeded=true; firstField=false; }
						if (CTN_SF != _cTN_SF) { cmd.CommandText += (firstField?"":",") + "[CTN_SF]=@CTN_SF"; SqlHelper.AddWithValue(cmd, "@CTN_SF", SqlDbType.Char, 15, EvalSqlString(false,true,CTN_SF)); finalRunNeeded=true; firstField=false; }
						if (CTN_SellPrice != _cTN_SellPrice) { cmd.CommandText += (firstField?"":",") + "[CTN_SellPrice]=@CTN_SellPrice"; SqlHelper.AddWithValue(cmd, "@CTN_SellPrice", CTN_SellPrice); finalRunNeeded=true; firstField=false; }
						if (RecBegLen != _recBegLen) { cmd.CommandText += (firstField?"":",") + "[RecBegLen]=@RecBegLen"; SqlHelper.AddWithValue(cmd, "@RecBegLen", RecBegLen); finalRunNeeded=true; firstField=false; }
						if (RecBegWid != _recBegWid) { cmd.CommandText += (firstField?"":",") + "[RecBegWid]=@RecBegWid"; SqlHelper.AddWithValue(cmd, "@RecBegWid", RecBegWid); finalRunNeeded=true; firstField=false; }
						if (SpecialMessage != _specialMessage) { cmd.CommandText += (firstField?"":",") + "[SpecialMessage]=@SpecialMessage"; SqlHelper.AddWithValue(cmd, "@SpecialMessage", SpecialMessage); finalRunNeeded=true; firstField=false; }
						if (ColorSeqNum != _colorSeqNum) { cmd.CommandText += (firstField?"":",") + "[ColorSeqNum]=@ColorSeqNum"; SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum); finalRunNeeded=true; firstField=false; }
						if (this.SKU != _sKU) { cmd.CommandText += (firstField?"":",") + "[SKU]=@SKU"; SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.Char, 48, EvalSqlString(false,true,this.SKU)); finalRunNeeded=true; firstField=false; }
						if (UPC != _uPC) { cmd.CommandText += (firstField?"":",") + "[UPC]=@UPC"; SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.Char, 48, EvalSqlString(false,true,UPC)); finalRunNeeded=true; firstField=false; }
						if (PricelistSeqNum != _pricelistSeqNum) { cmd.CommandText += (firstField?"":",") + "[PricelistSeqNum]=@PricelistSeqNum"; SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum); finalRunNeeded=true; firstField=false; }
						if (Status != _status) { cmd.CommandText += (firstField?"":",") + "[Status]=@Status"; SqlHelper.AddWithValue(cmd, "@Status", Status); finalRunNeeded=true; firstField=false; }
						// Filler is the widest parameter, Char of length 400. A value longer than
						// the declared size will not fit the parameter.
						if (Filler != _filler) { cmd.CommandText += (firstField?"":",") + "[Filler]=@Filler"; SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.Char, 400, EvalSqlString(false,true,Filler)); finalRunNeeded=true; firstField=false; }
						if (MultiRoll != _multiRoll) { cmd.CommandText += (firstField?"":",") + "[MultiRoll]=@MultiRoll"; SqlHelper.AddWithValue(cmd, "@MultiRoll", MultiRoll); finalRunNeeded=true; firstField=false; }
						if (MultiMaster != _multiMaster) { cmd.CommandText += (firstField?"":",") + "[MultiMaster]=@MultiMaster"; SqlHelper.AddWithValue(cmd, "@MultiMaster", MultiMaster); finalRunNeeded=true; firstField=false; }
						// Store ends the changed-column checks. A new column needs its own check
						// here following the same pattern, or edits to it will never reach an
						// existing row.
						if (this.Store != _store) { cmd.CommandText += (firstField?"":",") + "[Store]=@Store"; SqlHelper.AddWithValue(cmd, "@Store", this.Store); finalRunNeeded=true; firstField=false; }

                        // The key parameter is added after all SET parameters. SqlClient binds
                        // parameters by name, so their order on the command does not matter. The
                        // spaces around this fragment separate it from the SET list and from the
                        // AND that follows.
                        cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        // The row is matched only while its LastChangedDateTime still equals the
                        // value this object holds. A null value needs IS NULL, because an =
                        // comparison with NULL never matches in SQL. If the row's timestamp
                        // differs from the one held here, the UPDATE matches zero rows.
                        if (LastChangedDateTime == null)
                        {
                            cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                        }
                        else
                        {
                            // HasValue is already known from the test above, so reading .Value
                            // here cannot throw.
                            cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                            SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                        }


                        // When no column changed, nothing is executed, no "Save" result is added
                        // and Refresh is skipped. PostSave still runs, because it sits outside
                        // this block.
                        if (finalRunNeeded)
						{
							// do the actual update
							 SqlResponse sqlResponse =  SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1); 
							// The helper's SqlResponse, including any error it reports, is
							// recorded under the key "Save". Refresh runs only when that response
							// has no error. It reloads every column into both properties and
							// fields, which clears change tracking and brings in the row's current
							// audit values. Refresh's bool result is not added to the list.
							operationResponseList.AddResult("Save", sqlResponse);

							// if success, then refresh our object
							if (!sqlResponse.IsError) Refresh();
						}
	
						//perform additional processing
	PostSave(operationResponseList, skipValidation);
					
					}

				}
				else
				{
					// The insert branch mirrors the update path up to validation, with the
					// operation recorded as Insert and SeqNum still 0 while PreSave runs.
					operationResponseList = new OperationResponseList( ModelOperation.Insert, skipValidation, this);

	PreSave(operationResponseList, skipValidation);

					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate( ModelOperation.Insert);
					}

					// A validation error ends the insert branch here. No row is written, SeqNum
					// stays 0 and PostSave is not called.
					if(!operationResponseList.IsError)
					{
					// Every column is written except SeqNum, which the database assigns, and
					// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime, which
					// are not in the statement. The refresh after the insert is what brings all
					// five values into the object. The VALUES list must keep the same order as the
					// column list, even though the parameters themselves are matched by name.
					cmd.CommandText = "INSERT INTO [dbo].[Temp_Rol] ([Amt_Avail],[Amt_Resv],[Amt_Used],[Backing],[Beg_Length],[BlankSpace2],[Comments],[ColorNum],[ColorType],[Color],[Cost_Receive],[Cut_Deduct],[Date_Rcvd],[Disc_Rate],[Dye_Lot],[FiberType],[File_SeqNum],[Freight],[Freight_Factor],[Gross_Cost],[Init_BegLength],[Init_RollNum],[Init_SeqNum],[Init_Width],[Inv_Num],[Inv_Date],[Inv_Type],[ItemLength],[ItemWidth],[LadingNum],[Load],[Location],[Manf],[Net_Cost],[Pile],[PONumber],[PoNum],[PoLine],[Pr_Code],[PrivLabelCo],[Qty_Rcvd],[Quality],[Roll_Cut],[Roll_Num],[RunLot],[SatPO],[Seq_Num],[SerialNo],[Sidemark],[SoftReserve],[StnMtn_Flag],[StnMtn_Group],[StnMtn_Surface],[StnMtn_Dept],[StnMtn_Quality],[Style],[Style_Num],[StyleType],[Supplier],[SystemRefNum],[Tagged],[Tot_Freight],[Total_Value],[ToxicityNum],[Units],[Unit_Price],[UOM],[Weight],[Width],[Print_Tag],[Selling_Price],[Num_of_Tags],[MSRP],[Retail],[DotColor],[CTN_EA],[CTN_SF],[CTN_SellPrice],[RecBegLen],[RecBegWid],[SpecialMessage],[ColorSeqNum],[SKU],[UPC],[PricelistSeqNum],[Status],[Filler],[MultiRoll],[MultiMaster],[Store]) VALUES (@Amt_Avail,@Amt_Resv,@Amt_Used,@Backing,@Beg_Length,@BlankSpace2,@Comments,@ColorNum,@ColorType,@Color,@Cost_Receive,@Cut_Deduct,@Date_Rcvd,@Disc_Rate,@Dye_Lot,@FiberType,@File_SeqNum,@Freight,@Freight_Factor,@Gross_Cost,@Init_BegLength,@Init_RollNum,@Init_SeqNum,@Init_Width,@Inv_Num,@Inv_Date,@Inv_Type,@ItemLength,@ItemWidth,@LadingNum,@Load,@Location,@Manf,@Net_Cost,@Pile,@PONumber,@PoNum,@PoLine,@Pr_Code,@PrivLabelCo,@Qty_Rcvd,@Quality,@Roll_Cut,@Roll_Num,@RunLot,@SatPO,@Seq_Num,@SerialNo,@Sidemark,@SoftReserve,@StnMtn_Flag,@StnMtn_Group,@StnMtn_Surface,@StnMtn_Dept,@StnMtn_Quality,@Style,@Style_Num,@StyleType,@Supplier,@SystemRefNum,@Tagged,@Tot_Freight,@Total_Value,@ToxicityNum,@Units,@Unit_Price,@UOM,@Weight,@Width,@Print_Tag,@Selling_Price,@Num_of_Tags,@MSRP,@Retail,@DotColor,@CTN_EA,@CTN_SF,@CTN_SellPrice,@RecBegLen,@RecBegWid,@SpecialMessage,@ColorSeqNum,@SKU,@UPC,@PricelistSeqNum,@Status,@Filler,@MultiRoll,@MultiMaster,@Store)";
					// All parameters are added unconditionally, so the cached fields play no part
					// in an insert. The new row takes every current property value, including any
					// that equal their defaults.
					SqlHelper.AddWithValue(cmd, "@Amt_Avail", Amt_Avail);
					SqlHelper.AddWithValue(cmd, "@Amt_Resv", Amt_Resv);
					SqlHelper.AddWithValue(cmd, "@Amt_Used", Amt_Used);
					SqlHelper.AddWithValue(cmd, "@Backing", this.Backing);
					SqlHelper.AddWithValue(cmd, "@Beg_Length", Beg_Length);
					SqlHelper.AddWithValue(cmd, "@BlankSpace2", SqlDbType.Char, 2, EvalSqlString(false,true,BlankSpace2));
					SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.Char, 30, EvalSqlString(false,true,Comments));
					SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.Char, 80, EvalSqlString(false,true,ColorNum));
					SqlHelper.AddWithValue(cmd, "@ColorType", this.ColorType);
					SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.Char, 80, EvalSqlString(false,true,Color));
					SqlHelper.AddWithValue(cmd, "@Cost_Receive", Cost_Receive);
					SqlHelper.AddWithValue(cmd, "@Cut_Deduct", Cut_Deduct);
					SqlHelper.AddWithValue(cmd, "@Date_Rcvd", Date_Rcvd);
					SqlHelper.AddWithValue(cmd, "@Disc_Rate", Disc_Rate);
					SqlHelper.AddWithValue(cmd, "@Dye_Lot", SqlDbType.Char, 48, EvalSqlString(false,true,Dye_Lot));
					SqlHelper.AddWithValue(cmd, "@FiberType", FiberType);
					SqlHelper.AddWithValue(cmd, "@File_SeqNum", File_SeqNum);
					SqlHelper.AddWithValue(cmd, "@Freight", Freight);
					SqlHelper.AddWithValue(cmd, "@Freight_Factor", Freight_Factor);
					SqlHelper.AddWithValue(cmd, "@Gross_Cost", Gross_Cost);
					SqlHelper.AddWithValue(cmd, "@Init_BegLength", Init_BegLength);
					SqlHelper.AddWithValue(cmd, "@Init_RollNum", SqlDbType.VarChar, INIT_ROLLNUM_SIZE, EvalSqlString(false,true,Init_RollNum));
					SqlHelper.AddWithValue(cmd, "@Init_SeqNum", Init_SeqNum);
					SqlHelper.AddWithValue(cmd, "@Init_Width", Init_Width);
					SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.Char, 12, EvalSqlString(false,true,Inv_Num));
					SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);
					SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false,true,Inv_Type));
					SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false,true,ItemLength));
					SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false,true,ItemWidth));
					SqlHelper.AddWithValue(cmd, "@LadingNum", SqlDbType.Char, 12, EvalSqlString(false,true,LadingNum));
					SqlHelper.AddWithValue(cmd, "@Load", Load);
					SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false,true,Location));
					SqlHelper.AddWithValue(cmd, "@Manf", SqlDbType.Char, 80, EvalSqlString(false,true,Manf));
					SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
					SqlHelper.AddWithValue(cmd, "@Pile", Pile);
					SqlHelper.AddWithValue(cmd, "@PONumber", SqlDbType.Char, 12, EvalSqlString(false,true,PONumber));
					SqlHelper.AddWithValue(cmd, "@PoNum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false,true,PoNum));
					SqlHelper.AddWithValue(cmd, "@PoLine", PoLine);
					SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.Char, 2, EvalSqlString(false,true,Pr_Code));
					SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.Char, 80, EvalSqlString(false,true,PrivLabelCo));
					SqlHelper.AddWithValue(cmd, "@Qty_Rcvd", Qty_Rcvd);
					SqlHelper.AddWithValue(cmd, "@Quality", this.Quality);
					SqlHelper.AddWithValue(cmd, "@Roll_Cut", SqlDbType.Char, 1, EvalSqlString(false,true,Roll_Cut));
					SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false,true,Roll_Num));
					SqlHelper.AddWithValue(cmd, "@RunLot", SqlDbType.Char, 48, EvalSqlString(false,true,RunLot));
					SqlHelper.AddWithValue(cmd, "@SatPO", SatPO);
					SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
					SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.Char, 20, EvalSqlString(false,true,SerialNo));
					SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.Char, 20, EvalSqlString(false,true,Sidemark));
					SqlHelper.AddWithValue(cmd, "@SoftReserve", SoftReserve);
					SqlHelper.AddWithValue(cmd, "@StnMtn_Flag", StnMtn_Flag);
					SqlHelper.AddWithValue(cmd, "@StnMtn_Group", SqlDbType.VarChar, STNMTN_GROUP_SIZE, EvalSqlString(false,true,StnMtn_Group));
					SqlHelper.AddWithValue(cmd, "@StnMtn_Surface", SqlDbType.VarChar, STNMTN_SURFACE_SIZE, EvalSqlString(false,true,StnMtn_Surface));
					SqlHelper.AddWithValue(cmd, "@StnMtn_Dept", SqlDbType.VarChar, STNMTN_DEPT_SIZE, EvalSqlString(false,true,StnMtn_Dept));
					SqlHelper.AddWithValue(cmd, "@StnMtn_Quality", SqlDbType.VarChar, STNMTN_QUALITY_SIZE, EvalSqlString(false,true,StnMtn_Quality));
					SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.Char, 80, EvalSqlString(false,true,Style));
					SqlHelper.AddWithValue(cmd, "@Style_Num", SqlDbType.Char, 48, EvalSqlString(false,true,Style_Num));
					SqlHelper.AddWithValue(cmd, "@StyleType", this.StyleType);
					SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.Char, 80, EvalSqlString(false,true,this.Supplier));
					SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);
					SqlHelper.AddWithValue(cmd, "@Tagged", Tagged);
					SqlHelper.AddWithValue(cmd, "@Tot_Freight", Tot_Freight);
					SqlHelper.AddWithValue(cmd, "@Total_Value", Total_Value);
					SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.Char, 18, EvalSqlString(false,true,ToxicityNum));
					SqlHelper.AddWithValue(cmd, "@Units", Units);
					SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price);
					SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.Char, 4, EvalSqlString(false,true,UOM));
					SqlHelper.AddWithValue(cmd, "@Weight", Weight);
					SqlHelper.AddWithValue(cmd, "@Width", Width);
					SqlHelper.AddWithValue(cmd, "@Print_Tag", Print_Tag);
					SqlHelper.AddWithValue(cmd, "@Selling_Price", Selling_Price);
					SqlHelper.AddWithValue(cmd, "@Num_of_Tags", Num_of_Tags);
					SqlHelper.AddWithValue(cmd, "@MSRP", MSRP);
					SqlHelper.AddWithValue(cmd, "@Retail", Retail);
					SqlHelper.AddWithValue(cmd, "@DotColor", DotColor);
					SqlHelper.AddWithValue(cmd, "@CTN_EA", SqlDbType.Char, 15, EvalSqlString(false,true,CTN_EA));
					SqlHelper.AddWithValue(cmd, "@CTN_SF", SqlDbType.Char, 15, EvalSqlString(false,true,CTN_SF));
					SqlHelper.AddWithValue(cmd, "@CTN_SellPrice", CTN_SellPrice);
					SqlHelper.AddWithValue(cmd, "@RecBegLen", RecBegLen);
					SqlHelper.AddWithValue(cmd, "@RecBegWid", RecBegWid);
					SqlHelper.AddWithValue(cmd, "@SpecialMessage", SpecialMessage);
					SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
					SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.Char, 48, EvalSqlString(false,true,this.SKU));
					SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.Char, 48, EvalSqlString(false,true,UPC));
					SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", PricelistSeqNum);
					SqlHelper.AddWithValue(cmd, "@Status", Status);
					SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.Char, 400, EvalSqlString(false,true,Filler));
					SqlHelper.AddWithValue(cmd, "@MultiRoll", MultiRoll);
					SqlHelper.AddWithValue(cmd, "@MultiMaster", MultiMaster);
					// Store is the last column in both lists. A new column must be added to the
					// column list, the VALUES list and this run of parameters. It must also go
					// into the update branch, BASE_QUERY, Init, the constructors, Merge and
					// ResetFromCached.
					SqlHelper.AddWithValue(cmd, "@Store", this.Store);

							// The helper runs the insert and reports the new key in
							// sqlResponse.Identity. The response is recorded under "Save" whether
							// it succeeded or failed.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd);
							operationResponseList.AddResult("Save", sqlResponse);

							// if success, then refresh our object
							if (!sqlResponse.IsError) {
								// SeqNum must be set before Refresh, because Refresh selects the
								// row by SeqNum and would otherwise look for key 0. After this
								// assignment ExistsInDatabase is true, so a second Save on the
								// same object updates the row instead of inserting another.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
	
						//perform additional processing
	PostSave(operationResponseList, skipValidation);
					
					}
				}
  
			} // end using 
			}

			catch (Exception ex)
			{
				// Any exception in either branch, including one from PreSave, the validator or
				// PostSave, is logged and added to the list as a "Save" result instead of
				// propagating to the caller.
				LOG.Error(ex);
				// The list is still null only when the failure came before either branch created
				// it, for example while obtaining the command. The operation type is then taken
				// from ExistsInDatabase as it stands when the exception is handled.
				if ( operationResponseList == null) operationResponseList = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save",ex);
			}

			// Never null: every path above either assigned the list or created it in the catch.
			return operationResponseList;
  
		}



		/// <summary>
		/// Refreshes the selected object to what is in the database
		/// </summary>
		public override bool Refresh()
		{
      // Reloads the row whose key equals SeqNum and returns true only when a row was read and
      // fully copied. When no row matches, including SeqNum 0 on an unsaved object, nothing
      // changes and false is returned. On an exception it logs and returns false, but any values
      // Init copied before the throw keep their new contents.
      bool retVal = false;

			try
			{
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // BASE_QUERY ends in a space, so the WHERE clause can be appended directly. Its column
          // order is what lets Init read the row by ordinal.
          cmd.CommandText = Temp_Rol.BASE_QUERY  + @"WHERE [SeqNum]=@SeqNum" ; 

          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

          using (SqlDataReader  rs = cmd.ExecuteReader()) 
          {
            // Only the first matching row is read; any further rows returned by the query are
            // ignored.
            if(rs.Read())
            {
				Init(rs);
				// retVal becomes true only after Init finishes without throwing.
				retVal = true;
			}
              }
        } // end using
      }

			catch (Exception ex)
			{
				LOG.Error(ex);
				retVal = false;
			}

     return retVal;
		}
		#endregion Save and Validation


		#region Sql Add/Update Suport
		/// <summary>
		/// Gets the specified seq num.
		/// </summary>
		/// <param name="SeqNum">The seq num.</param>
		/// <returns></returns>
		public static Temp_Rol Get(int SeqNum)
		{
		// Returns a new instance for the row with this key, or null when no row matches or any
		// error occurs. Errors are only logged, so callers cannot tell "not found" from "failed"
		// by the return value. The instance comes from the reader constructor, so it starts with
		// no pending changes.
		Temp_Rol retVal = null;
	
			try
			{
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = Temp_Rol.BASE_QUERY  + @"WHERE [SeqNum]=@SeqNum" ; 

          SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

          using (SqlDataReader  rs = cmd.ExecuteReader()) 
          {
            if(rs.Read())
            {
              // The reader constructor calls Init on the current row, so it relies on the Read
              // call above having positioned rs.
              retVal = new Temp_Rol(rs);
            }
          }
        } // end using
      }

			catch (Exception ex)
			{
				LOG.Error(ex);
				retVal = null;
			}

			return retVal;
		}

		/// <summary>
		/// Loads every row whose key is in the list with a single query. Rows come back in whatever
		/// order the database returns them, not in input order. A key listed twice yields its row
		/// once, because an IN test matches each row at most once. Keys with no row are simply
		/// absent from the result.
		/// </summary>
		public static List<Temp_Rol> Get(List<int> SeqNum)
		{
		List<Temp_Rol> retVal = new List<Temp_Rol>();

			try
			{
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = Temp_Rol.BASE_QUERY  + @"WHERE "; 
          // SqlHelper.AddSqlInClause completes the text after "WHERE " with the condition on
          // [SeqNum] built from the key list, using "@Param" as the parameter name prefix.
          SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

          using (SqlDataReader  rs = cmd.ExecuteReader()) 
          {
            while(rs.Read())
            {
              retVal.Add(new Temp_Rol(rs));
            }
          }
        } // end using
      }

			catch (Exception ex)
			{
				// On an error, any partly filled list is discarded and an empty one is returned,
				// so a failure looks the same as finding no matches.
				LOG.Error(ex);
				retVal = new List<Temp_Rol>();
			}

			return retVal;
		}

		/// <summary>
		/// Selects all 95 columns, qualified with the table name, in exactly the order Init reads
		/// them by ordinal. There is no WHERE clause, and each caller appends its own condition
		/// after the trailing space. The WITH(NOLOCK) hint makes these reads take no shared locks
		/// on the table.
		/// </summary>
		internal static string BASE_QUERY = @"SELECT [Temp_Rol].[SeqNum],[Temp_Rol].[Amt_Avail],[Temp_Rol].[Amt_Resv],[Temp_Rol].[Amt_Used],[Temp_Rol].[Backing],[Temp_Rol].[Beg_Length],[Temp_Rol].[BlankSpace2],[Temp_Rol].[Comments],[Temp_Rol].[ColorNum],[Temp_Rol].[ColorType],[Temp_Rol].[Color],[Temp_Rol].[Cost_Receive],[Temp_Rol].[Cut_Deduct],[Temp_Rol].[Date_Rcvd],[Temp_Rol].[Disc_Rate],[Temp_Rol].[Dye_Lot],[Temp_Rol].[FiberType],[Temp_Rol].[File_SeqNum],[Temp_Rol].[Freight],[Temp_Rol].[Freight_Factor],[Temp_Rol].[Gross_Cost],[Temp_Rol].[Init_BegLength],[Temp_Rol].[Init_RollNum],[Temp_Rol].[Init_SeqNum],[Temp_Rol].[Init_Width],[Temp_Rol].[Inv_Num],[Temp_Rol].[Inv_Date],[Temp_Rol].[Inv_Type],[Temp_Rol].[ItemLength],[Temp_Rol].[ItemWidth],[Temp_Rol].[LadingNum],[Temp_Rol].[Load],[Temp_Rol].[Location],[Temp_Rol].[Manf],[Temp_Rol].[Net_Cost],[Temp_Rol].[Pile],[Temp_Rol].[PONumber],[Temp_Rol].[PoNum],[Temp_Rol].[PoLine],[Temp_Rol].[Pr_Code],[Temp_Rol].[PrivLabelCo],[Temp_Rol].[Qty_Rcvd],[Temp_Rol].[Quality],[Temp_Rol].[Roll_Cut],[Temp_Rol].[Roll_Num],[Temp_Rol].[RunLot],[Temp_Rol].[SatPO],[Temp_Rol].[Seq_Num],[Temp_Rol].[SerialNo],[Temp_Rol].[Sidemark],[Temp_Rol].[SoftReserve],[Temp_Rol].[StnMtn_Flag],[Temp_Rol].[StnMtn_Group],[Temp_Rol].[StnMtn_Surface],[Temp_Rol].[StnMtn_Dept],[Temp_Rol].[StnMtn_Quality],[Temp_Rol].[Style],[Temp_Rol].[Style_Num],[Temp_Rol].[StyleType],[Temp_Rol].[Supplier],[Temp_Rol].[SystemRefNum],[Temp_Rol].[Tagged],[Temp_Rol].[Tot_Freight],[Temp_Rol].[Total_Value],[Temp_Rol].[ToxicityNum],[Temp_Rol].[Units],[Temp_Rol].[Unit_Price],[Temp_Rol].[UOM],[Temp_Rol].[Weight],[Temp_Rol].[Width],[Temp_Rol].[Print_Tag],[Temp_Rol].[Selling_Price],[Temp_Rol].[Num_of_Tags],[Temp_Rol].[MSRP],[Temp_Rol].[Retail],[Temp_Rol].[DotColor],[Temp_Rol].[CTN_EA],[Temp_Rol].[CTN_SF],[Temp_Rol].[CTN_SellPrice],[Temp_Rol].[RecBegLen],[Temp_Rol].[RecBegWid],[Temp_Rol].[SpecialMessage],[Temp_Rol].[ColorSeqNum],[Temp_Rol].[SKU],[Temp_Rol].[UPC],[Temp_Rol].[PricelistSeqNum],[Temp_Rol].[Status],[Temp_Rol].[Filler],[Temp_Rol].[MultiRoll],[Temp_Rol].[MultiMaster],[Temp_Rol].[Store],[Temp_Rol].[InsertedBy],[Temp_Rol].[InsertedDateTime],[Temp_Rol].[LastChangedBy],[Temp_Rol].[LastChangedDateTime] FROM [dbo].[Temp_Rol] WITH(NOLOCK) ";

		/// <summary>
		/// Discards unsaved edits by copying every cached field back into its property, including
		/// SeqNum and the audit values. Afterwards, Save on an existing row finds no differences
		/// and runs no UPDATE. It restores what was last loaded, copied or saved, not what is in
		/// the database now; Refresh is the call that re-reads the row.
		/// </summary>
		public void ResetFromCached()
		{
			this.SeqNum = this._seqNum;
			this.Amt_Avail = this._amt_Avail;
			this.Amt_Resv = this._amt_Resv;
			this.Amt_Used = this._amt_Used;
			this.Backing = this._backing;
			this.Beg_Length = this._beg_Length;
			this.BlankSpace2 = this._blankSpace2;
			this.Comments = this._comments;
			this.ColorNum = this._colorNum;
			this.ColorType = this._colorType;
			this.Color = this._color;
			this.Cost_Receive = this._cost_Receive;
			this.Cut_Deduct = this._cut_Deduct;
			this.Date_Rcvd = this._date_Rcvd;
			this.Disc_Rate = this._disc_Rate;
			this.Dye_Lot = this._dye_Lot;
			this.FiberType = this._fiberType;
			this.File_SeqNum = this._file_SeqNum;
			this.Freight = this._freight;
			this.Freight_Factor = this._freight_Factor;
			this.Gross_Cost = this._gross_Cost;
			this.Init_BegLength = this._init_BegLength;
			this.Init_RollNum = this._init_RollNum;
			this.Init_SeqNum = this._init_SeqNum;
			this.Init_Width = this._init_Width;
			this.Inv_Num = this._inv_Num;
			this.Inv_Date = this._inv_Date;
			this.Inv_Type = this._inv_Type;
			this.ItemLength = this._itemLength;
			this.ItemWidth = this._itemWidth;
			this.LadingNum = this._ladingNum;
			this.Load = this._load;
			this.Location = this._location;
			this.Manf = this._manf;
			this.Net_Cost = this._net_Cost;
			this.Pile = this._pile;
			this.PONumber = this._pONumber;
			this.PoNum = this._poNum;
			this.PoLine = this._poLine;
			this.Pr_Code = this._pr_Code;
			this.PrivLabelCo = this._privLabelCo;
			this.Qty_Rcvd = this._qty_Rcvd;
			this.Quality = this._quality;
			this.Roll_Cut = this._roll_Cut;
			this.Roll_Num = this._roll_Num;
			this.RunLot = this._runLot;
			this.SatPO = this._satPO;
			this.Seq_Num = this._seq_Num;
			this.SerialNo = this._serialNo;
			this.Sidemark = this._sidemark;
			this.SoftReserve = this._softReserve;
			this.StnMtn_Flag = this._stnMtn_Flag;
			this.StnMtn_Group = this._stnMtn_Group;
			this.StnMtn_Surface = this._stnMtn_Surface;
			this.StnMtn_Dept = this._stnMtn_Dept;
			this.StnMtn_Quality = this._stnMtn_Quality;
			this.Style = this._style;
			this.Style_Num = this._style_Num;
			this.StyleType = this._styleType;
			this.Supplier = this._supplier;
			this.SystemRefNum = this._systemRefNum;
			this.Tagged = this._tagged;
			this.Tot_Freight = this._tot_Freight;
			this.Total_Value = this._total_Value;
			this.ToxicityNum = this._toxicityNum;
			this.Units = this._units;
			this.Unit_Price = this._unit_Price;
			this.UOM = this._uOM;
			this.Weight = this._weight;
			this.Width = this._width;
			this.Print_Tag = this._print_Tag;
			this.Selling_Price = this._selling_Price;
			this.Num_of_Tags = this._num_of_Tags;
			this.MSRP = this._mSRP;
			this.Retail = this._retail;
			this.DotColor = this._dotColor;
			this.CTN_EA = this._cTN_EA;
			this.CTN_SF = this._cTN_SF;
			this.CTN_SellPrice = this._cTN_SellPrice;
			this.RecBegLen = this._recBegLen;
			this.RecBegWid = this._recBegWid;
			this.SpecialMessage = this._specialMessage;
			this.ColorSeqNum = this._colorSeqNum;
			this.SKU = this._sKU;
			this.UPC = this._uPC;
			this.PricelistSeqNum = this._pricelistSeqNum;
			this.Status = this._status;
			this.Filler = this._filler;
			this.MultiRoll = this._multiRoll;
			this.MultiMaster = this._multiMaster;
			this.Store = this._store;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}

		#endregion Sql Add/Update Suport


		#region Delete
		/// <summary>
		/// Delete the current item from the database.
		/// </summary>
		public override OperationResponseList Delete( bool skipValidation = false)
		{
			// The list is created up front with the Delete operation, so even an exception while
			// obtaining the command is reported through it.
			OperationResponseList operationResponseList  = new OperationResponseList( ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;

			try
			{

      using(SqlCommand cmd = DbLogon.SqlCommand)
		  {
			
				// Delete has no PreSave step. Validation runs unless skipValidation is set, and an
				// error on the list stops the delete before any SQL runs.
				if (!skipValidation)
				{
					dataValidator = GetDataValidator();
					operationResponseList.Validation = dataValidator.Validate( ModelOperation.Delete);
				}

				if(!operationResponseList.IsError)
				{
				// The row is matched by key alone, with no LastChangedDateTime condition as in
				// Save's update. On an unsaved object SeqNum is 0, so the statement targets key 0.
				cmd.CommandText = "DELETE FROM [dbo].[Temp_Rol] WHERE [SeqNum]=@SeqNum";
				SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

 					SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting( cmd);
					// PostDelete runs after the result is recorded and before the reset below. It
					// still sees the old SeqNum and audit values, and it runs whether the delete
					// succeeded or failed.
					operationResponseList.AddResult("Delete", sqlResponse);
          
          //perform additional processing
					PostDelete(operationResponseList);

        //If we successfully deleted the item, initialize with empty 
					if (!sqlResponse.IsError) 
					{
						// On success, only the key and the four audit values are cleared, in both
						// property and cached field. The other columns keep their values, so
						// ExistsInDatabase becomes false and a later Save inserts them again as a
						// new row with a new key.
						SeqNum = this._seqNum = 0; ;
						this.InsertedBy = this._insertedBy = ""; ;
						this.InsertedDateTime = this._insertedDateTime = null; ;
						this.LastChangedBy = this._lastChangedBy = ""; ;
						this.LastChangedDateTime = this._lastChangedDateTime = null; ;
					}
				}
      
			} // end using
			}

			catch (Exception ex)
			{
				// Exceptions are logged and stored as a "Delete" result. If the exception came
				// before the reset above, the object keeps its key.
				LOG.Error(ex);
				operationResponseList.AddResult("Delete", ex);
			}

			return operationResponseList;
		}


		#endregion Delete

		#region Object Method Overrides
		/// <summary>
		/// ToString
		/// </summary>
		public override string ToString()
		{
			// Returns only the table name, with no key or column values, so every instance prints
			// the same text.
			return "Temp_Rol";
		}
    /// <summary>
    /// Two objects are equal when both are Temp_Rol and share a SeqNum; no other column is
    /// compared. Unsaved instances all have key 0, so any two of them are equal. The type test uses
    /// is, so an instance of a derived type can equal a Temp_Rol with the same key.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj != null && obj is Temp_Rol && ((Temp_Rol)obj).SeqNum == SeqNum;
    }

    /// <summary>
    /// Hashes the key alone, matching Equals. The hash changes when an insert assigns SeqNum or a
    /// successful delete resets it. An instance held in a hash-based collection across Save or
    /// Delete will then no longer be found by lookups.
    /// </summary>
    public override int GetHashCode()
    {
      return SeqNum.GetHashCode();
    }

		#endregion Object Method Overrides

		#endregion Instance Methods

		#region CLASS VARIABLES
		/// <summary>
		/// One NLog logger for the class, named by its full type name. Every catch block here
		/// writes the caught exception to it at error level before turning it into a result or a
		/// default return value.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(Temp_Rol).FullName);

		#endregion CLASS VARIABLES


	} // End class
} // End name space
