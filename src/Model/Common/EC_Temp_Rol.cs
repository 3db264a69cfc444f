/*
 * Maps one row of the dbo.EC_Temp_Rol SQL Server table onto an object and reads, inserts, updates
 * and deletes that row. Each column has a public property that callers edit and a private
 * underscore field holding the value last stored by Init or a constructor. Save compares each
 * editable property with its field and sends only the differing columns in an UPDATE keyed by
 * SysID and guarded by LastChangedDateTime. An object whose SysID is 0 is inserted instead, takes
 * the new identity and is reread through Refresh, which makes property and field equal again. Get
 * loads rows by key, ResetFromCached drops unsaved edits, and Delete removes the row and clears
 * the key.
 */
namespace Zenlavo.Model.Common
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using NLog = NLog.Logger;
	using LogManager = NLog.LogManager;

	/// <summary>
	/// Builds on AbstractModel, which supplies the members called here without being defined here:
	/// AddOnInit, PreSave, PostSave, PostDelete, GetDataValidator and EvalSqlString. The overrides
	/// below (ExistsInDatabase, IsInsert, the two friendly strings, Save, Refresh and Delete) carry
	/// the table-specific behaviour for that base type.
	/// </summary>
	public class EC_Temp_Rol : AbstractModel
	{

		/// <summary>
		/// One logger per class, named after the full type name. Every catch block in this class
		/// writes its exception here and then turns it into a return value. Apart from this log,
		/// failures are visible only through those returned results, null objects or empty lists.
		/// </summary>
		private static readonly NLog LOG = LogManager.GetLogger(typeof(EC_Temp_Rol).FullName);

		/// <summary>
		/// Table name returned by DefaultFriendlyName and ToString. The SQL strings below spell out
		/// [dbo].[EC_Temp_Rol] literally rather than building on this constant, so renaming the
		/// table means editing those strings as well.
		/// </summary>
		public static readonly string TABLE = "EC_Temp_Rol";

		//Field name constants
		public static readonly string CN_SysID = "SysID";
		/// <summary>
		/// Each value equals the literal column name used in BASE_QUERY, the INSERT column list and
		/// the UPDATE SET items. A column rename has to change the constant and every one of those
		/// literals together, because the SQL text does not read these constants.
		/// </summary>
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
		public static readonly string CN_Manf_SKU = "Manf_SKU";
		public static readonly string CN_Filler = "Filler";
		public static readonly string CN_Store = "Store";
		/// <summary>
		/// The four audit column names. Init reads these columns, and the constructors, Merge and
		/// ResetFromCached copy them, but they are absent from the SQL that Save writes. Whatever
		/// values the table holds for them reach the object only when Init reads the row.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		//Field size constants
		public static readonly int INIT_ROLLNUM_SIZE = 13;
		/// <summary>
		/// Lengths for the VarChar columns, passed when Save binds those strings as parameters. The
		/// Char columns use literal lengths in Save instead, for example 80 for Color, 30 for
		/// Comments and 2 for Pr_Code, so a change to a column width has to be made wherever that
		/// column is bound.
		/// </summary>
		public static readonly int ITEMLENGTH_SIZE = 8;
		public static readonly int ITEMWIDTH_SIZE = 8;
		public static readonly int LOCATION_SIZE = 13;
		public static readonly int PONUM_SIZE = 9;
		public static readonly int ROLL_NUM_SIZE = 48;
		public static readonly int STNMTN_GROUP_SIZE = 26;
		public static readonly int STNMTN_SURFACE_SIZE = 26;
		public static readonly int STNMTN_DEPT_SIZE = 26;
		public static readonly int STNMTN_QUALITY_SIZE = 26;
		public static readonly int FILLER_SIZE = 352;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Lists all 94 columns in a fixed order and ends with a space so callers can append "WHERE
		/// ..." directly. Init reads the result by ordinal: 0 is SysID, 6 is BlankSpace2 and 93 is
		/// LastChangedDateTime. Inserting or reordering a column here without shifting every later
		/// Init ordinal would put values into the wrong properties or make a typed getter throw.
		/// WITH(NOLOCK) reads without shared locks, so Get and Refresh can return values written by
		/// transactions that have not yet committed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " + "[EC_Temp_Rol].[SysID]," + "[EC_Temp_Rol].[Amt_Avail]," + "[EC_Temp_Rol].[Amt_Resv]," + "[EC_Temp_Rol].[Amt_Used]," + "[EC_Temp_Rol].[Backing]," + "[EC_Temp_Rol].[Beg_Length]," + "[EC_Temp_Rol].[BlankSpace2]," + "[EC_Temp_Rol].[Comments]," + "[EC_Temp_Rol].[ColorNum]," + "[EC_Temp_Rol].[ColorType]," + "[EC_Temp_Rol].[Color]," + "[EC_Temp_Rol].[Cost_Receive]," + "[EC_Temp_Rol].[Cut_Deduct]," + "[EC_Temp_Rol].[Date_Rcvd]," + "[EC_Temp_Rol].[Disc_Rate]," + "[EC_Temp_Rol].[Dye_Lot]," + "[EC_Temp_Rol].[FiberType]," + "[EC_Temp_Rol].[File_SeqNum]," + "[EC_Temp_Rol].[Freight]," + "[EC_Temp_Rol].[Freight_Factor]," + "[EC_Temp_Rol].[Gross_Cost]," + "[EC_Temp_Rol].[Init_BegLength]," + "[EC_Temp_Rol].[Init_RollNum]," + "[EC_Temp_Rol].[Init_SeqNum]," + "[EC_Temp_Rol].[Init_Width]," + "[EC_Temp_Rol].[Inv_Num]," + "[EC_Temp_Rol].[Inv_Date]," + "[EC_Temp_Rol].[Inv_Type]," + "[EC_Temp_Rol].[ItemLength]," + "[EC_Temp_Rol].[ItemWidth]," + "[EC_Temp_Rol].[LadingNum]," + "[EC_Temp_Rol].[Load]," + "[EC_Temp_Rol].[Location]," + "[EC_Temp_Rol].[Manf]," + "[EC_Temp_Rol].[Net_Cost]," + "[EC_Temp_Rol].[Pile]," + "[EC_Temp_Rol].[PONumber]," + "[EC_Temp_Rol].[PoNum]," + "[EC_Temp_Rol].[PoLine]," + "[EC_Temp_Rol].[Pr_Code]," + "[EC_Temp_Rol].[PrivLabelCo]," + "[EC_Temp_Rol].[Qty_Rcvd]," + "[EC_Temp_Rol].[Quality]," + "[EC_Temp_Rol].[Roll_Cut]," + "[EC_Temp_Rol].[Roll_Num]," + "[EC_Temp_Rol].[RunLot]," + "[EC_Temp_Rol].[SatPO]," + "[EC_Temp_Rol].[Seq_Num]," + "[EC_Temp_Rol].[SerialNo]," + "[EC_Temp_Rol].[Sidemark]," + "[EC_Temp_Rol].[SoftReserve]," + "[EC_Temp_Rol].[StnMtn_Flag]," + "[EC_Temp_Rol].[StnMtn_Group]," + "[EC_Temp_Rol].[StnMtn_Surface]," + "[EC_Temp_Rol].[StnMtn_Dept]," + "[EC_Temp_Rol].[StnMtn_Quality]," + "[EC_Temp_Rol].[Style]," + "[EC_Temp_Rol].[Style_Num]," + "[EC_Temp_Rol].[StyleType]," + "[EC_Temp_Rol].[Supplier]," + "[EC_Temp_Rol].[SystemRefNum]," + "[EC_Temp_Rol].[Tagged]," + "[EC_Temp_Rol].[Tot_Freight]," + "[EC_Temp_Rol].[Total_Value]," + "[EC_Temp_Rol].[ToxicityNum]," + "[EC_Temp_Rol].[Units]," + "[EC_Temp_Rol].[Unit_Price]," + "[EC_Temp_Rol].[UOM]," + "[EC_Temp_Rol].[Weight]," + "[EC_Temp_Rol].[Width]," + "[EC_Temp_Rol].[Print_Tag]," + "[EC_Temp_Rol].[Selling_Price]," + "[EC_Temp_Rol].[Num_of_Tags]," + "[EC_Temp_Rol].[MSRP]," + "[EC_Temp_Rol].[Retail]," + "[EC_Temp_Rol].[DotColor]," + "[EC_Temp_Rol].[CTN_EA]," + "[EC_Temp_Rol].[CTN_SF]," + "[EC_Temp_Rol].[CTN_SellPrice]," + "[EC_Temp_Rol].[RecBegLen]," + "[EC_Temp_Rol].[RecBegWid]," + "[EC_Temp_Rol].[SpecialMessage]," + "[EC_Temp_Rol].[ColorSeqNum]," + "[EC_Temp_Rol].[SKU]," + "[EC_Temp_Rol].[UPC]," + "[EC_Temp_Rol].[PricelistSeqNum]," + "[EC_Temp_Rol].[Status]," + "[EC_Temp_Rol].[Manf_SKU]," + "[EC_Temp_Rol].[Filler]," + "[EC_Temp_Rol].[Store]," + "[EC_Temp_Rol].[InsertedBy]," + "[EC_Temp_Rol].[InsertedDateTime]," + "[EC_Temp_Rol].[LastChangedBy]," + "[EC_Temp_Rol].[LastChangedDateTime]" + " FROM [dbo].[EC_Temp_Rol] WITH(NOLOCK) ";

		/// <summary>
		/// Gives every property and its snapshot the same starting value: 0 for numbers, false for
		/// flags, "" for strings and null for the two audit dates. As a result a fresh object has
		/// no pending differences, and ExistsInDatabase is false because SysID is 0.
		/// </summary>
		public EC_Temp_Rol()
		{
			this.SysID = this._sysID = 0;
			this.Amt_Avail = this._amt_Avail = 0;
			this.Amt_Resv = this._amt_Resv = 0;
			this.Amt_Used = this._amt_Used = 0;
			this.Backing = this._backing = 0;
			this.Beg_Length = this._beg_Length = 0;
			// Strings start as "" rather than null. The string comparisons in Save and the
			// EvalSqlString calls therefore see an empty string for any text column the caller
			// never sets.
			this.BlankSpace2 = this._blankSpace2 = ""; this.BlankSpace2 = this._blankSpace2;
			this.Comments = this._comments = ""; this.Comments = this._comments;
			this.ColorNum = this._colorNum = ""; this.ColorNum = this._colorNum;
			this.ColorType = this._colorType = 0;
			this.Color = this._color = ""; this.Color = this._color;
			this.Cost_Receive = this._cost_Receive = false;
			this.Cut_Deduct = this._cut_Deduct = false;
			this.Date_Rcvd = this._date_Rcvd = 0;
			this.Disc_Rate = this._disc_Rate = 0;
			this.Dye_Lot = this._dye_Lot = ""; this.Dye_Lot = this._dye_Lot;
			this.FiberType = this._fiberType = 0;
			this.File_SeqNum = this._file_SeqNum = 0;
			this.Freight = this._freight = 0;
			this.Freight_Factor = this._freight_Factor = 0;
			this.Gross_Cost = this._gross_Cost = 0;
			this.Init_BegLength = this._init_BegLength = 0;
			this.Init_RollNum = this._init_RollNum = ""; this.Init_RollNum = this._init_RollNum;
			this.Init_SeqNum = this._init_SeqNum = 0;
			this.Init_Width = this._init_Width = 0;
			this.Inv_Num = this._inv_Num = ""; this.Inv_Num = this._inv_Num;
			this.Inv_Date = this._inv_Date = 0;
			this.Inv_Type = this._inv_Type = ""; this.Inv_Type = this._inv_Type;
			this.ItemLength = this._itemLength = ""; this.ItemLength = this._itemLength;
			this.ItemWidth = this._itemWidth = ""; this.ItemWidth = this._itemWidth;
			this.LadingNum = this._ladingNum = ""; this.LadingNum = this._ladingNum;
			this.Load = this._load = 0;
			this.Location = this._location = ""; this.Location = this._location;
			this.Manf = this._manf = ""; this.Manf = this._manf;
			this.Net_Cost = this._net_Cost = 0;
			this.Pile = this._pile = 0;
			this.PONumber = this._pONumber = ""; this.PONumber = this._pONumber;
			this.PoNum = this._poNum = ""; this.PoNum = this._poNum;
			this.PoLine = this._poLine = 0;
			this.Pr_Code = this._pr_Code = ""; this.Pr_Code = this._pr_Code;
			this.PrivLabelCo = this._privLabelCo = ""; this.PrivLabelCo = this._privLabelCo;
			this.Qty_Rcvd = this._qty_Rcvd = 0;
			this.Quality = this._quality = 0;
			this.Roll_Cut = this._roll_Cut = ""; this.Roll_Cut = this._roll_Cut;
			this.Roll_Num = this._roll_Num = ""; this.Roll_Num = this._roll_Num;
			this.RunLot = this._runLot = ""; this.RunLot = this._runLot;
			this.SatPO = this._satPO = false;
			this.Seq_Num = this._seq_Num = 0;
			this.SerialNo = this._serialNo = ""; this.SerialNo = this._serialNo;
			this.Sidemark = this._sidemark = ""; this.Sidemark = this._sidemark;
			this.SoftReserve = this._softReserve = false;
			this.StnMtn_Flag = this._stnMtn_Flag = false;
			this.StnMtn_Group = this._stnMtn_Group = ""; this.StnMtn_Group = this._stnMtn_Group;
			this.StnMtn_Surface = this._stnMtn_Surface = ""; this.StnMtn_Surface = this._stnMtn_Surface;
			this.StnMtn_Dept = this._stnMtn_Dept = ""; this.StnMtn_Dept = this._stnMtn_Dept;
			this.StnMtn_Quality = this._stnMtn_Quality = ""; this.StnMtn_Quality = this._stnMtn_Quality;
			this.Style = this._style = ""; this.Style = this._style;
			this.Style_Num = this._style_Num = ""; this.Style_Num = this._style_Num;
			this.StyleType = this._styleType = 0;
			this.Supplier = this._supplier = ""; this.Supplier = this._supplier;
			this.SystemRefNum = this._systemRefNum = 0;
			this.Tagged = this._tagged = false;
			this.Tot_Freight = this._tot_Freight = 0;
			this.Total_Value = this._total_Value = 0;
			this.ToxicityNum = this._toxicityNum = ""; this.ToxicityNum = this._toxicityNum;
			this.Units = this._units = 0;
			this.Unit_Price = this._unit_Price = 0;
			this.UOM = this._uOM = ""; this.UOM = this._uOM;
			this.Weight = this._weight = 0;
			this.Width = this._width = 0;
			this.Print_Tag = this._print_Tag = false;
			this.Selling_Price = this._selling_Price = 0;
			this.Num_of_Tags = this._num_of_Tags = 0;
			this.MSRP = this._mSRP = 0;
			this.Retail = this._retail = 0;
			this.DotColor = this._dotColor = false;
			this.CTN_EA = this._cTN_EA = ""; this.CTN_EA = this._cTN_EA;
			this.CTN_SF = this._cTN_SF = ""; this.CTN_SF = this._cTN_SF;
			this.CTN_SellPrice = this._cTN_SellPrice = 0;
			this.RecBegLen = this._recBegLen = 0;
			this.RecBegWid = this._recBegWid = 0;
			this.SpecialMessage = this._specialMessage = false;
			this.ColorSeqNum = this._colorSeqNum = 0;
			this.SKU = this._sKU = ""; this.SKU = this._sKU;
			this.UPC = this._uPC = ""; this.UPC = this._uPC;
			this.PricelistSeqNum = this._pricelistSeqNum = 0;
			this.Status = this._status = false;
			this.Manf_SKU = this._manf_SKU = ""; this.Manf_SKU = this._manf_SKU;
			this.Filler = this._filler = ""; this.Filler = this._filler;
			this.Store = this._store = 0;
			this.InsertedBy = this._insertedBy = ""; this.InsertedBy = this._insertedBy;
			// The two audit dates are the only members that start as null. Save tests
			// LastChangedDateTime.HasValue to choose between an IS NULL test and an equality test
			// when it builds the UPDATE.
			this.InsertedDateTime = this._insertedDateTime = null; this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy = ""; this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime = null; this.LastChangedDateTime = this._lastChangedDateTime;

			// Runs after every field is assigned, so the hook in AbstractModel sees the default
			// values. It receives true only from this constructor. The reader constructor and the
			// copy constructor chain to this one and then call it again with false after loading
			// their values; the copy constructor does so only when its source is not null.
			this.AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public EC_Temp_Rol(EC_Temp_Rol ec_temp_rol, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the defaults from the chained constructor in place and skips
			// the second AddOnInit call. Each copied value goes into both the property and the
			// snapshot. The copy therefore treats the source's current property values as its
			// loaded state, including any edits the source had not saved.
			if (ec_temp_rol != null)
			{
				// copy generated code
				if (!clearPrimaryKey)
				{
					// With the default clearPrimaryKey of true, SysID stays 0, ExistsInDatabase is
					// false and the copy's first Save inserts a new row. Passing false keeps the
					// source's key, so Save takes the UPDATE path. Because every snapshot equals
					// its property, that UPDATE sends no SQL until a property is changed.
					this.SysID = this._sysID = ec_temp_rol.SysID;
				}
				this.Amt_Avail = this._amt_Avail = ec_temp_rol.Amt_Avail;
				this.Amt_Resv = this._amt_Resv = ec_temp_rol.Amt_Resv;
				this.Amt_Used = this._amt_Used = ec_temp_rol.Amt_Used;
				this.Backing = this._backing = ec_temp_rol.Backing;
				this.Beg_Length = this._beg_Length = ec_temp_rol.Beg_Length;
				this.BlankSpace2 = this._blankSpace2 = ec_temp_rol.BlankSpace2;
				this.Comments = this._comments = ec_temp_rol.Comments;
				this.ColorNum = this._colorNum = ec_temp_rol.ColorNum;
				this.ColorType = this._colorType = ec_temp_rol.ColorType;
				this.Color = this._color = ec_temp_rol.Color;
				this.Cost_Receive = this._cost_Receive = ec_temp_rol.Cost_Receive;
				this.Cut_Deduct = this._cut_Deduct = ec_temp_rol.Cut_Deduct;
				this.Date_Rcvd = this._date_Rcvd = ec_temp_rol.Date_Rcvd;
				this.Disc_Rate = this._disc_Rate = ec_temp_rol.Disc_Rate;
				this.Dye_Lot = this._dye_Lot = ec_temp_rol.Dye_Lot;
				this.FiberType = this._fiberType = ec_temp_rol.FiberType;
				this.File_SeqNum = this._file_SeqNum = ec_temp_rol.File_SeqNum;
				this.Freight = this._freight = ec_temp_rol.Freight;
				this.Freight_Factor = this._freight_Factor = ec_temp_rol.Freight_Factor;
				this.Gross_Cost = this._gross_Cost = ec_temp_rol.Gross_Cost;
				this.Init_BegLength = this._init_BegLength = ec_temp_rol.Init_BegLength;
				this.Init_RollNum = this._init_RollNum = ec_temp_rol.Init_RollNum;
				this.Init_SeqNum = this._init_SeqNum = ec_temp_rol.Init_SeqNum;
				this.Init_Width = this._init_Width = ec_temp_rol.Init_Width;
				this.Inv_Num = this._inv_Num = ec_temp_rol.Inv_Num;
				this.Inv_Date = this._inv_Date = ec_temp_rol.Inv_Date;
				this.Inv_Type = this._inv_Type = ec_temp_rol.Inv_Type;
				this.ItemLength = this._itemLength = ec_temp_rol.ItemLength;
				this.ItemWidth = this._itemWidth = ec_temp_rol.ItemWidth;
				this.LadingNum = this._ladingNum = ec_temp_rol.LadingNum;
				this.Load = this._load = ec_temp_rol.Load;
				this.Location = this._location = ec_temp_rol.Location;
				this.Manf = this._manf = ec_temp_rol.Manf;
				this.Net_Cost = this._net_Cost = ec_temp_rol.Net_Cost;
				this.Pile = this._pile = ec_temp_rol.Pile;
				this.PONumber = this._pONumber = ec_temp_rol.PONumber;
				this.PoNum = this._poNum = ec_temp_rol.PoNum;
				this.PoLine = this._poLine = ec_temp_rol.PoLine;
				this.Pr_Code = this._pr_Code = ec_temp_rol.Pr_Code;
				this.PrivLabelCo = this._privLabelCo = ec_temp_rol.PrivLabelCo;
				this.Qty_Rcvd = this._qty_Rcvd = ec_temp_rol.Qty_Rcvd;
				this.Quality = this._quality = ec_temp_rol.Quality;
				this.Roll_Cut = this._roll_Cut = ec_temp_rol.Roll_Cut;
				this.Roll_Num = this._roll_Num = ec_temp_rol.Roll_Num;
				this.RunLot = this._runLot = ec_temp_rol.RunLot;
				this.SatPO = this._satPO = ec_temp_rol.SatPO;
				this.Seq_Num = this._seq_Num = ec_temp_rol.Seq_Num;
				this.SerialNo = this._serialNo = ec_temp_rol.SerialNo;
				this.Sidemark = this._sidemark = ec_temp_rol.Sidemark;
				this.SoftReserve = this._softReserve = ec_temp_rol.SoftReserve;
				this.StnMtn_Flag = this._stnMtn_Flag = ec_temp_rol.StnMtn_Flag;
				this.StnMtn_Group = this._stnMtn_Group = ec_temp_rol.StnMtn_Group;
				this.StnMtn_Surface = this._stnMtn_Surface = ec_temp_rol.StnMtn_Surface;
				this.StnMtn_Dept = this._stnMtn_Dept = ec_temp_rol.StnMtn_Dept;
				this.StnMtn_Quality = this._stnMtn_Quality = ec_temp_rol.StnMtn_Quality;
				this.Style = this._style = ec_temp_rol.Style;
				this.Style_Num = this._style_Num = ec_temp_rol.Style_Num;
				this.StyleType = this._styleType = ec_temp_rol.StyleType;
				this.Supplier = this._supplier = ec_temp_rol.Supplier;
				this.SystemRefNum = this._systemRefNum = ec_temp_rol.SystemRefNum;
				this.Tagged = this._tagged = ec_temp_rol.Tagged;
				this.Tot_Freight = this._tot_Freight = ec_temp_rol.Tot_Freight;
				this.Total_Value = this._total_Value = ec_temp_rol.Total_Value;
				this.ToxicityNum = this._toxicityNum = ec_temp_rol.ToxicityNum;
				this.Units = this._units = ec_temp_rol.Units;
				this.Unit_Price = this._unit_Price = ec_temp_rol.Unit_Price;
				this.UOM = this._uOM = ec_temp_rol.UOM;
				this.Weight = this._weight = ec_temp_rol.Weight;
				this.Width = this._width = ec_temp_rol.Width;
				this.Print_Tag = this._print_Tag = ec_temp_rol.Print_Tag;
				this.Selling_Price = this._selling_Price = ec_temp_rol.Selling_Price;
				this.Num_of_Tags = this._num_of_Tags = ec_temp_rol.Num_of_Tags;
				this.MSRP = this._mSRP = ec_temp_rol.MSRP;
				this.Retail = this._retail = ec_temp_rol.Retail;
				this.DotColor = this._dotColor = ec_temp_rol.DotColor;
				this.CTN_EA = this._cTN_EA = ec_temp_rol.CTN_EA;
				this.CTN_SF = this._cTN_SF = ec_temp_rol.CTN_SF;
				this.CTN_SellPrice = this._cTN_SellPrice = ec_temp_rol.CTN_SellPrice;
				this.RecBegLen = this._recBegLen = ec_temp_rol.RecBegLen;
				this.RecBegWid = this._recBegWid = ec_temp_rol.RecBegWid;
				this.SpecialMessage = this._specialMessage = ec_temp_rol.SpecialMessage;
				this.ColorSeqNum = this._colorSeqNum = ec_temp_rol.ColorSeqNum;
				this.SKU = this._sKU = ec_temp_rol.SKU;
				this.UPC = this._uPC = ec_temp_rol.UPC;
				this.PricelistSeqNum = this._pricelistSeqNum = ec_temp_rol.PricelistSeqNum;
				this.Status = this._status = ec_temp_rol.Status;
				this.Manf_SKU = this._manf_SKU = ec_temp_rol.Manf_SKU;
				this.Filler = this._filler = ec_temp_rol.Filler;
				this.Store = this._store = ec_temp_rol.Store;
				// The audit values are copied as well, including LastChangedDateTime. With
				// clearPrimaryKey false, this copied timestamp is the value the copy's UPDATE will
				// require the row to still hold.
				this.InsertedBy = this._insertedBy = ec_temp_rol.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = ec_temp_rol.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = ec_temp_rol.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = ec_temp_rol.LastChangedDateTime;
				this.AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by the Get methods on a reader already advanced with Read(). Init pulls columns by
		/// ordinal, so the reader must come from a query that selects columns in BASE_QUERY's
		/// order.
		/// </summary>
		internal EC_Temp_Rol(SqlDataReader rs) : this()
		{
			this.Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Loads the current reader row into both each property and its snapshot; this is why a
		/// freshly loaded or refreshed object shows no pending changes. GetInt32, GetDouble,
		/// GetString and GetByte throw on a NULL column and do not convert between SQL types, so
		/// each column must be non-null and of the matching type (int, float, a character type or
		/// tinyint). A NULL or mismatched column makes Init throw, and Refresh and the Get methods
		/// catch and log that exception.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SysID = this._sysID = rs.GetInt32(0);
			this.Amt_Avail = this._amt_Avail = rs.GetDouble(1);
			this.Amt_Resv = this._amt_Resv = rs.GetDouble(2);
			this.Amt_Used = this._amt_Used = rs.GetDouble(3);
			this.Backing = this._backing = rs.GetInt32(4);
			this.Beg_Length = this._beg_Length = rs.GetDouble(5);
			this.BlankSpace2 = this._blankSpace2 = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6)); // remove extraneous whitespace (tabs and carraige returns)
			this.Comments = this._comments = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7)); // remove extraneous whitespace (tabs and carraige returns)
			this.ColorNum = this._colorNum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8)); // remove extraneous whitespace (tabs and carraige returns)
			this.ColorType = this._colorType = rs.GetInt32(9);
			this.Color = this._color = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10)); // remove extraneous whitespace (tabs and carraige returns)
			// Flag columns are read as bytes and turned into the bool properties by ConvertType.
			// Save later binds these bools without naming a SQL type.
			this.Cost_Receive = this._cost_Receive = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(11), false);
			this.Cut_Deduct = this._cut_Deduct = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(12), false);
			this.Date_Rcvd = this._date_Rcvd = rs.GetInt32(13);
			this.Disc_Rate = this._disc_Rate = rs.GetDouble(14);
			this.Dye_Lot = this._dye_Lot = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(15)); // remove extraneous whitespace (tabs and carraige returns)
			this.FiberType = this._fiberType = rs.GetInt32(16);
			this.File_SeqNum = this._file_SeqNum = rs.GetInt32(17);
			this.Freight = this._freight = rs.GetDouble(18);
			this.Freight_Factor = this._freight_Factor = rs.GetDouble(19);
			this.Gross_Cost = this._gross_Cost = rs.GetDouble(20);
			this.Init_BegLength = this._init_BegLength = rs.GetDouble(21);
			this.Init_RollNum = this._init_RollNum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(22)); // remove extraneous whitespace (tabs and carraige returns)
			this.Init_SeqNum = this._init_SeqNum = rs.GetInt32(23);
			this.Init_Width = this._init_Width = rs.GetDouble(24);
			this.Inv_Num = this._inv_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(25)); // remove extraneous whitespace (tabs and carraige returns)
			this.Inv_Date = this._inv_Date = rs.GetInt32(26);
			this.Inv_Type = this._inv_Type = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(27)); // remove extraneous whitespace (tabs and carraige returns)
			this.ItemLength = this._itemLength = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(28)); // remove extraneous whitespace (tabs and carraige returns)
			this.ItemWidth = this._itemWidth = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(29)); // remove extraneous whitespace (tabs and carraige returns)
			this.LadingNum = this._ladingNum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(30)); // remove extraneous whitespace (tabs and carraige returns)
			this.Load = this._load = rs.GetDouble(31);
			this.Location = this._location = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(32)); // remove extraneous whitespace (tabs and carraige returns)
			this.Manf = this._manf = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(33)); // remove extraneous whitespace (tabs and carraige returns)
			this.Net_Cost = this._net_Cost = rs.GetDouble(34);
			this.Pile = this._pile = rs.GetDouble(35);
			this.PONumber = this._pONumber = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(36)); // remove extraneous whitespace (tabs and carraige returns)
			this.PoNum = this._poNum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(37)); // remove extraneous whitespace (tabs and carraige returns)
			this.PoLine = this._poLine = rs.GetInt32(38);
			this.Pr_Code = this._pr_Code = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(39)); // remove extraneous whitespace (tabs and carraige returns)
			this.PrivLabelCo = this._privLabelCo = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(40)); // remove extraneous whitespace (tabs and carraige returns)
			this.Qty_Rcvd = this._qty_Rcvd = rs.GetDouble(41);
			this.Quality = this._quality = rs.GetInt32(42);
			this.Roll_Cut = this._roll_Cut = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(43)); // remove extraneous whitespace (tabs and carraige returns)
			this.Roll_Num = this._roll_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(44)); // remove extraneous whitespace (tabs and carraige returns)
			this.RunLot = this._runLot = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(45)); // remove extraneous whitespace (tabs and carraige returns)
			this.SatPO = this._satPO = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(46), false);
			this.Seq_Num = this._seq_Num = rs.GetInt32(47);
			this.SerialNo = this._serialNo = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(48)); // remove extraneous whitespace (tabs and carraige returns)
			this.Sidemark = this._sidemark = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(49)); // remove extraneous whitespace (tabs and carraige returns)
			this.SoftReserve = this._softReserve = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(50), false);
			this.StnMtn_Flag = this._stnMtn_Flag = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(51), false);
			this.StnMtn_Group = this._stnMtn_Group = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(52)); // remove extraneous whitespace (tabs and carraige returns)
			this.StnMtn_Surface = this._stnMtn_Surface = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(53)); // remove extraneous whitespace (tabs and carraige returns)
			this.StnMtn_Dept = this._stnMtn_Dept = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(54)); // remove extraneous whitespace (tabs and carraige returns)
			this.StnMtn_Quality = this._stnMtn_Quality = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(55)); // remove extraneous whitespace (tabs and carraige returns)
			this.Style = this._style = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(56)); // remove extraneous whitespace (tabs and carraige returns)
			this.Style_Num = this._style_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(57)); // remove extraneous whitespace (tabs and carraige returns)
			this.StyleType = this._styleType = rs.GetInt32(58);
			this.Supplier = this._supplier = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(59)); // remove extraneous whitespace (tabs and carraige returns)
			this.SystemRefNum = this._systemRefNum = rs.GetInt32(60);
			this.Tagged = this._tagged = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(61), false);
			this.Tot_Freight = this._tot_Freight = rs.GetDouble(62);
			this.Total_Value = this._total_Value = rs.GetDouble(63);
			this.ToxicityNum = this._toxicityNum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(64)); // remove extraneous whitespace (tabs and carraige returns)
			this.Units = this._units = rs.GetDouble(65);
			this.Unit_Price = this._unit_Price = rs.GetDouble(66);
			this.UOM = this._uOM = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(67)); // remove extraneous whitespace (tabs and carraige returns)
			this.Weight = this._weight = rs.GetDouble(68);
			this.Width = this._width = rs.GetDouble(69);
			this.Print_Tag = this._print_Tag = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(70), false);
			this.Selling_Price = this._selling_Price = rs.GetDouble(71);
			this.Num_of_Tags = this._num_of_Tags = rs.GetInt32(72);
			this.MSRP = this._mSRP = rs.GetDouble(73);
			this.Retail = this._retail = rs.GetDouble(74);
			this.DotColor = this._dotColor = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(75), false);
			this.CTN_EA = this._cTN_EA = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(76)); // remove extraneous whitespace (tabs and carraige returns)
			this.CTN_SF = this._cTN_SF = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(77)); // remove extraneous whitespace (tabs and carraige returns)
			this.CTN_SellPrice = this._cTN_SellPrice = rs.GetDouble(78);
			this.RecBegLen = this._recBegLen = rs.GetDouble(79);
			this.RecBegWid = this._recBegWid = rs.GetDouble(80);
			this.SpecialMessage = this._specialMessage = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(81), false);
			this.ColorSeqNum = this._colorSeqNum = rs.GetInt32(82);
			this.SKU = this._sKU = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(83)); // remove extraneous whitespace (tabs and carraige returns)
			this.UPC = this._uPC = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(84)); // remove extraneous whitespace (tabs and carraige returns)
			this.PricelistSeqNum = this._pricelistSeqNum = rs.GetInt32(85);
			this.Status = this._status = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(86), false);
			this.Manf_SKU = this._manf_SKU = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(87)); // remove extraneous whitespace (tabs and carraige returns)
			this.Filler = this._filler = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(88)); // remove extraneous whitespace (tabs and carraige returns)
			this.Store = this._store = rs.GetInt32(89);
			this.InsertedBy = this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(90)); // remove extraneous whitespace (tabs and carraige returns)
			this.InsertedDateTime = this._insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 91);
			this.LastChangedBy = this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(92)); // remove extraneous whitespace (tabs and carraige returns)
			this.LastChangedDateTime = this._lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 93);
		}

		/// <summary>
		/// Copies values
		/// </summary>
		public void Merge(EC_Temp_Rol ec_temp_rol)
		{
			// Copies the source's current property values onto this object's properties only. The
			// snapshots keep their earlier values, so every column that differs from what this
			// object last loaded counts as changed on the next Save. Merging into a loaded object
			// yields an UPDATE of just the differing columns. Merging into an unsaved object
			// yields an insert, as before.
			if (ec_temp_rol != null)
			{
				// note: sysId is unchanged here

				this.Amt_Avail = ec_temp_rol.Amt_Avail;
				this.Amt_Resv = ec_temp_rol.Amt_Resv;
				this.Amt_Used = ec_temp_rol.Amt_Used;
				this.Backing = ec_temp_rol.Backing;
				this.Beg_Length = ec_temp_rol.Beg_Length;
				this.BlankSpace2 = ec_temp_rol.BlankSpace2;
				this.Comments = ec_temp_rol.Comments;
				this.ColorNum = ec_temp_rol.ColorNum;
				this.ColorType = ec_temp_rol.ColorType;
				this.Color = ec_temp_rol.Color;
				this.Cost_Receive = ec_temp_rol.Cost_Receive;
				this.Cut_Deduct = ec_temp_rol.Cut_Deduct;
				this.Date_Rcvd = ec_temp_rol.Date_Rcvd;
				this.Disc_Rate = ec_temp_rol.Disc_Rate;
				this.Dye_Lot = ec_temp_rol.Dye_Lot;
				this.FiberType = ec_temp_rol.FiberType;
				this.File_SeqNum = ec_temp_rol.File_SeqNum;
				this.Freight = ec_temp_rol.Freight;
				this.Freight_Factor = ec_temp_rol.Freight_Factor;
				this.Gross_Cost = ec_temp_rol.Gross_Cost;
				this.Init_BegLength = ec_temp_rol.Init_BegLength;
				this.Init_RollNum = ec_temp_rol.Init_RollNum;
				this.Init_SeqNum = ec_temp_rol.Init_SeqNum;
				this.Init_Width = ec_temp_rol.Init_Width;
				this.Inv_Num = ec_temp_rol.Inv_Num;
				this.Inv_Date = ec_temp_rol.Inv_Date;
				this.Inv_Type = ec_temp_rol.Inv_Type;
				this.ItemLength = ec_temp_rol.ItemLength;
				this.ItemWidth = ec_temp_rol.ItemWidth;
				this.LadingNum = ec_temp_rol.LadingNum;
				this.Load = ec_temp_rol.Load;
				this.Location = ec_temp_rol.Location;
				this.Manf = ec_temp_rol.Manf;
				this.Net_Cost = ec_temp_rol.Net_Cost;
				this.Pile = ec_temp_rol.Pile;
				this.PONumber = ec_temp_rol.PONumber;
				this.PoNum = ec_temp_rol.PoNum;
				this.PoLine = ec_temp_rol.PoLine;
				this.Pr_Code = ec_temp_rol.Pr_Code;
				this.PrivLabelCo = ec_temp_rol.PrivLabelCo;
				this.Qty_Rcvd = ec_temp_rol.Qty_Rcvd;
				this.Quality = ec_temp_rol.Quality;
				this.Roll_Cut = ec_temp_rol.Roll_Cut;
				this.Roll_Num = ec_temp_rol.Roll_Num;
				this.RunLot = ec_temp_rol.RunLot;
				this.SatPO = ec_temp_rol.SatPO;
				this.Seq_Num = ec_temp_rol.Seq_Num;
				this.SerialNo = ec_temp_rol.SerialNo;
				this.Sidemark = ec_temp_rol.Sidemark;
				this.SoftReserve = ec_temp_rol.SoftReserve;
				this.StnMtn_Flag = ec_temp_rol.StnMtn_Flag;
				this.StnMtn_Group = ec_temp_rol.StnMtn_Group;
				this.StnMtn_Surface = ec_temp_rol.StnMtn_Surface;
				this.StnMtn_Dept = ec_temp_rol.StnMtn_Dept;
				this.StnMtn_Quality = ec_temp_rol.StnMtn_Quality;
				this.Style = ec_temp_rol.Style;
				this.Style_Num = ec_temp_rol.Style_Num;
				this.StyleType = ec_temp_rol.StyleType;
				this.Supplier = ec_temp_rol.Supplier;
				this.SystemRefNum = ec_temp_rol.SystemRefNum;
				this.Tagged = ec_temp_rol.Tagged;
				this.Tot_Freight = ec_temp_rol.Tot_Freight;
				this.Total_Value = ec_temp_rol.Total_Value;
				this.ToxicityNum = ec_temp_rol.ToxicityNum;
				this.Units = ec_temp_rol.Units;
				this.Unit_Price = ec_temp_rol.Unit_Price;
				this.UOM = ec_temp_rol.UOM;
				this.Weight = ec_temp_rol.Weight;
				this.Width = ec_temp_rol.Width;
				this.Print_Tag = ec_temp_rol.Print_Tag;
				this.Selling_Price = ec_temp_rol.Selling_Price;
				this.Num_of_Tags = ec_temp_rol.Num_of_Tags;
				this.MSRP = ec_temp_rol.MSRP;
				this.Retail = ec_temp_rol.Retail;
				this.DotColor = ec_temp_rol.DotColor;
				this.CTN_EA = ec_temp_rol.CTN_EA;
				this.CTN_SF = ec_temp_rol.CTN_SF;
				this.CTN_SellPrice = ec_temp_rol.CTN_SellPrice;
				this.RecBegLen = ec_temp_rol.RecBegLen;
				this.RecBegWid = ec_temp_rol.RecBegWid;
				this.SpecialMessage = ec_temp_rol.SpecialMessage;
				this.ColorSeqNum = ec_temp_rol.ColorSeqNum;
				this.SKU = ec_temp_rol.SKU;
				this.UPC = ec_temp_rol.UPC;
				this.PricelistSeqNum = ec_temp_rol.PricelistSeqNum;
				this.Status = ec_temp_rol.Status;
				this.Manf_SKU = ec_temp_rol.Manf_SKU;
				this.Filler = ec_temp_rol.Filler;
				this.Store = ec_temp_rol.Store;
				// The audit properties are copied too, even though Save writes none of them.
				// LastChangedDateTime matters here: the UPDATE's WHERE clause binds this property,
				// so after Merge the concurrency check compares against the source's timestamp
				// rather than the one this object loaded.
				this.InsertedBy = ec_temp_rol.InsertedBy;
				this.InsertedDateTime = ec_temp_rol.InsertedDateTime;
				this.LastChangedBy = ec_temp_rol.LastChangedBy;
				this.LastChangedDateTime = ec_temp_rol.LastChangedDateTime;
			}

			// Sits outside the null check, so AddOnInit(false) runs even when ec_temp_rol is null
			// and nothing was copied.
			this.AddOnInit(false);
		}

		/// <summary>
		/// Identity key generated by the table. It is 0 until Save inserts the row and is set back
		/// to 0 by a successful Delete. The setter is internal, so code outside the assembly gets a
		/// nonzero key only from Get, Save or the copy constructor with clearPrimaryKey false.
		/// </summary>
		public int SysID {get; internal set;}
		/// <summary>
		/// Snapshot of SysID from the last load, restored by ResetFromCached. After an insert it
		/// stays 0 until Refresh succeeds, while the SysID property already holds the new identity.
		/// </summary>
		private int _sysID;

		/// <summary>
		/// Each property below pairs with the underscore field that follows it. The property is the
		/// working value; the field is the value last stored by Init or a constructor. Save
		/// compares the two with == to choose the UPDATE columns. For doubles the comparison is
		/// exact: writing back a result computed as 0.1 + 0.2 over a snapshot of 0.3 counts as a
		/// change, because the two doubles differ in their last bit.
		/// </summary>
		public double Amt_Avail {get; set;}
		private double _amt_Avail;

		public double Amt_Resv {get; set;}
		private double _amt_Resv;

		public double Amt_Used {get; set;}
		private double _amt_Used;

		public int Backing {get; set;}
		private int _backing;

		public double Beg_Length {get; set;}
		private double _beg_Length;

		/// <summary>
		/// For string columns, == compares content, so assigning an equal string is not a change.
		/// However, null and "" differ, so a property set to null while its snapshot is "" is
		/// included in the UPDATE.
		/// </summary>
		public string BlankSpace2 {get; set;}
		private string _blankSpace2;

		public string Comments {get; set;}
		private string _comments;

		public string ColorNum {get; set;}
		private string _colorNum;

		public int ColorType {get; set;}
		private int _colorType;

		public string Color {get; set;}
		private string _color;

		public bool Cost_Receive {get; set;}
		private bool _cost_Receive;

		public bool Cut_Deduct {get; set;}
		private bool _cut_Deduct;

		/// <summary>
		/// Date_Rcvd and Inv_Date are int columns read with GetInt32 and bound as ints. This class
		/// applies no date conversion to them.
		/// </summary>
		public int Date_Rcvd {get; set;}
		private int _date_Rcvd;

		public double Disc_Rate {get; set;}
		private double _disc_Rate;

		public string Dye_Lot {get; set;}
		private string _dye_Lot;

		public int FiberType {get; set;}
		private int _fiberType;

		public int File_SeqNum {get; set;}
		private int _file_SeqNum;

		public double Freight {get; set;}
		private double _freight;

		public double Freight_Factor {get; set;}
		private double _freight_Factor;

		public double Gross_Cost {get; set;}
		private double _gross_Cost;

		public double Init_BegLength {get; set;}
		private double _init_BegLength;

		public string Init_RollNum {get; set;}
		private string _init_RollNum;

		public int Init_SeqNum {get; set;}
		private int _init_SeqNum;

		public double Init_Width {get; set;}
		private double _init_Width;

		public string Inv_Num {get; set;}
		private string _inv_Num;

		public int Inv_Date {get; set;}
		private int _inv_Date;

		public string Inv_Type {get; set;}
		private string _inv_Type;

		public string ItemLength {get; set;}
		private string _itemLength;

		public string ItemWidth {get; set;}
		private string _itemWidth;

		public string LadingNum {get; set;}
		private string _ladingNum;

		public double Load {get; set;}
		private double _load;

		public string Location {get; set;}
		private string _location;

		public string Manf {get; set;}
		private string _manf;

		public double Net_Cost {get; set;}
		private double _net_Cost;

		public double Pile {get; set;}
		private double _pile;

		public string PONumber {get; set;}
		private string _pONumber;

		public string PoNum {get; set;}
		private string _poNum;

		public int PoLine {get; set;}
		private int _poLine;

		public string Pr_Code {get; set;}
		private string _pr_Code;

		public string PrivLabelCo {get; set;}
		private string _privLabelCo;

		public double Qty_Rcvd {get; set;}
		private double _qty_Rcvd;

		public int Quality {get; set;}
		private int _quality;

		public string Roll_Cut {get; set;}
		private string _roll_Cut;

		public string Roll_Num {get; set;}
		private string _roll_Num;

		public string RunLot {get; set;}
		private string _runLot;

		public bool SatPO {get; set;}
		private bool _satPO;

		public int Seq_Num {get; set;}
		private int _seq_Num;

		public string SerialNo {get; set;}
		private string _serialNo;

		public string Sidemark {get; set;}
		private string _sidemark;

		public bool SoftReserve {get; set;}
		private bool _softReserve;

		public bool StnMtn_Flag {get; set;}
		private bool _stnMtn_Flag;

		public string StnMtn_Group {get; set;}
		private string _stnMtn_Group;

		public string StnMtn_Surface {get; set;}
		private string _stnMtn_Surface;

		public string StnMtn_Dept {get; set;}
		private string _stnMtn_Dept;

		public string StnMtn_Quality {get; set;}
		private string _stnMtn_Quality;

		public string Style {get; set;}
		private string _style;

		public string Style_Num {get; set;}
		private string _style_Num;

		public int StyleType {get; set;}
		private int _styleType;

		public string Supplier {get; set;}
		private string _supplier;

		public int SystemRefNum {get; set;}
		private int _systemRefNum;

		public bool Tagged {get; set;}
		private bool _tagged;

		public double Tot_Freight {get; set;}
		private double _tot_Freight;

		public double Total_Value {get; set;}
		private double _total_Value;

		public string ToxicityNum {get; set;}
		private string _toxicityNum;

		public double Units {get; set;}
		private double _units;

		public double Unit_Price {get; set;}
		private double _unit_Price;

		public string UOM {get; set;}
		private string _uOM;

		public double Weight {get; set;}
		private double _weight;

		public double Width {get; set;}
		private double _width;

		public bool Print_Tag {get; set;}
		private bool _print_Tag;

		public double Selling_Price {get; set;}
		private double _selling_Price;

		public int Num_of_Tags {get; set;}
		private int _num_of_Tags;

		public double MSRP {get; set;}
		private double _mSRP;

		public double Retail {get; set;}
		private double _retail;

		public bool DotColor {get; set;}
		private bool _dotColor;

		public string CTN_EA {get; set;}
		private string _cTN_EA;

		public string CTN_SF {get; set;}
		private string _cTN_SF;

		public double CTN_SellPrice {get; set;}
		private double _cTN_SellPrice;

		public double RecBegLen {get; set;}
		private double _recBegLen;

		public double RecBegWid {get; set;}
		private double _recBegWid;

		public bool SpecialMessage {get; set;}
		private bool _specialMessage;

		public int ColorSeqNum {get; set;}
		private int _colorSeqNum;

		public string SKU {get; set;}
		private string _sKU;

		public string UPC {get; set;}
		private string _uPC;

		public int PricelistSeqNum {get; set;}
		private int _pricelistSeqNum;

		public bool Status {get; set;}
		private bool _status;

		public string Manf_SKU {get; set;}
		private string _manf_SKU;

		public string Filler {get; set;}
		private string _filler;

		public int Store {get; set;}
		private int _store;

		/// <summary>
		/// The audit properties have internal setters. They are filled from the row (Init), from
		/// another object (copy constructor, Merge) or from their snapshots (ResetFromCached), and
		/// cleared by Delete. Save binds none of them as a column value.
		/// </summary>
		public string InsertedBy {get; internal set;}
		private string _insertedBy;

		public System.Nullable<System.DateTime> InsertedDateTime {get; internal set;}
		private System.Nullable<System.DateTime> _insertedDateTime;

		public string LastChangedBy {get; internal set;}
		private string _lastChangedBy;

		/// <summary>
		/// Drives the concurrency guard in Save's UPDATE. The row matches only if its
		/// LastChangedDateTime still equals this value, or is NULL when this value is null.
		/// </summary>
		public System.Nullable<System.DateTime> LastChangedDateTime {get; internal set;}
		private System.Nullable<System.DateTime> _lastChangedDateTime;

		//////////////////////////////////////////////////////////////////
		// OPERATION METHODS START HERE ....
		//////////////////////////////////////////////////////////////////

		public override bool ExistsInDatabase
		{
			get
			{
				// Decided from SysID alone, without querying the table. Any nonzero value,
				// including one copied from a row that has since been deleted, sends Save down the
				// UPDATE path; 0 sends it down the INSERT path.
				return SysID != 0;
			}
		}

		public override bool IsInsert
		{
			get
			{
				// The exact opposite of ExistsInDatabase, so it is true exactly when SysID is 0.
				return !ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Uses the key alone, so every unsaved object reports "0".
				return SysID.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				// Returns the table name, the same text as ToString, rather than anything about
				// the particular row.
				return TABLE;
			}
		}

		/// <summary>
		/// Chooses UPDATE or INSERT from ExistsInDatabase. Both paths call PreSave, validate unless
		/// skipValidation is true, and touch the database only when opResults holds no error.
		/// PostSave runs after the SQL attempt whether or not that attempt succeeded, but not when
		/// PreSave or validation left an error and not after an exception. A successful write is
		/// followed by Refresh. Exceptions are caught and returned inside the result list rather
		/// than rethrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until one of the branches creates it. The catch block checks for null
			// because DbLogon.SqlCommand can throw before either branch runs.
			OperationResponseList opResults = null;
			Zenlavo.Model.Validation.IDataValidator validator = null;
			try
			{
				// The using block disposes the command when Save leaves it, including when an
				// exception is then handled by the catch below.
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						opResults = new OperationResponseList(Zenlavo.Model.ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation. Anything it changes on the object is
						// what the validator sees and what the column comparisons below pick up.
						this.PreSave(opResults, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							opResults.Validation = validator.Validate(Zenlavo.Model.ModelOperation.Update);
						}

						// The UPDATE text is composed only when PreSave and validation left no
						// error. Otherwise Save returns that list without sending any SQL and
						// without calling PostSave.
						if (!opResults.IsError)
						{
							// Stays true while no SET item has been appended. Each appended item
							// sets it to false, so every later item gets a leading comma. For
							// example, if only Backing and Color differ, the text becomes UPDATE
							// [dbo].[EC_Temp_Rol] SET [Backing]=@Backing,[Color]=@Color WHERE
							// [SysID]=@SysID AND [LastChangedDateTime]=@LastChangedDateTime, with
							// four parameters bound.
							bool firstFieldDone = true;
							// Records whether any column differs from its snapshot. When it stays
							// false, the half-built text, which would have SET followed directly
							// by WHERE, is never executed.
							bool updateSetChanged = false;
							cmd.CommandText = "UPDATE [dbo].[EC_Temp_Rol] SET ";
							// Every block below follows one pattern: compare the property with its
							// snapshot and, only on a difference, append the assignment and bind
							// its parameter. The parameter name appears once in the text and once
							// in AddWithValue, so the two spellings must match.
							if (!(this.Amt_Avail == this._amt_Avail))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Amt_Avail]=@Amt_Avail";
								// Numeric and bool values use the AddWithValue overload that takes
								// no SQL type, unlike the strings, which name their type and
								// length.
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Amt_Avail", this.Amt_Avail);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Amt_Resv == this._amt_Resv))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Amt_Resv]=@Amt_Resv";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Amt_Resv", this.Amt_Resv);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Amt_Used == this._amt_Used))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Amt_Used]=@Amt_Used";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Amt_Used", this.Amt_Used);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Backing == this._backing))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Backing]=@Backing";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Backing", this.Backing);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Beg_Length == this._beg_Length))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Beg_Length]=@Beg_Length";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Beg_Length", this.Beg_Length);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.BlankSpace2 == this._blankSpace2))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[BlankSpace2]=@BlankSpace2";
								// String columns are bound with an explicit SQL type and length
								// matching the column, here Char of 2, after passing through
								// EvalSqlString. The INSERT branch repeats the same type and
								// length for each string, so a width change must be made in both
								// branches.
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@BlankSpace2", SqlDbType.Char, 2, EvalSqlString(false, true, this.BlankSpace2));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Comments == this._comments))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Comments]=@Comments";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.Char, 30, EvalSqlString(false, true, this.Comments));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.ColorNum == this._colorNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[ColorNum]=@ColorNum";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.Char, 80, EvalSqlString(false, true, this.ColorNum));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.ColorType == this._colorType))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[ColorType]=@ColorType";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ColorType", this.ColorType);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Color == this._color))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Color]=@Color";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.Char, 80, EvalSqlString(false, true, this.Color));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Cost_Receive == this._cost_Receive))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Cost_Receive]=@Cost_Receive";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Cost_Receive", this.Cost_Receive);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Cut_Deduct == this._cut_Deduct))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Cut_Deduct]=@Cut_Deduct";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Cut_Deduct", this.Cut_Deduct);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Date_Rcvd == this._date_Rcvd))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Date_Rcvd]=@Date_Rcvd";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Date_Rcvd", this.Date_Rcvd);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Disc_Rate == this._disc_Rate))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Disc_Rate]=@Disc_Rate";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Disc_Rate", this.Disc_Rate);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Dye_Lot == this._dye_Lot))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Dye_Lot]=@Dye_Lot";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Dye_Lot", SqlDbType.Char, 48, EvalSqlString(false, true, this.Dye_Lot));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.FiberType == this._fiberType))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[FiberType]=@FiberType";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@FiberType", this.FiberType);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.File_SeqNum == this._file_SeqNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[File_SeqNum]=@File_SeqNum";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@File_SeqNum", this.File_SeqNum);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Freight == this._freight))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Freight]=@Freight";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Freight", this.Freight);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Freight_Factor == this._freight_Factor))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Freight_Factor]=@Freight_Factor";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Freight_Factor", this.Freight_Factor);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Gross_Cost == this._gross_Cost))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Gross_Cost]=@Gross_Cost";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Gross_Cost", this.Gross_Cost);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Init_BegLength == this._init_BegLength))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Init_BegLength]=@Init_BegLength";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Init_BegLength", this.Init_BegLength);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Init_RollNum == this._init_RollNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Init_RollNum]=@Init_RollNum";
								// VarChar columns take their length from the size constants
								// declared at the top instead of from a literal.
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Init_RollNum", SqlDbType.VarChar, INIT_ROLLNUM_SIZE, EvalSqlString(false, true, this.Init_RollNum));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Init_SeqNum == this._init_SeqNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Init_SeqNum]=@Init_SeqNum";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Init_SeqNum", this.Init_SeqNum);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Init_Width == this._init_Width))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Init_Width]=@Init_Width";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Init_Width", this.Init_Width);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Inv_Num == this._inv_Num))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Inv_Num]=@Inv_Num";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.Char, 12, EvalSqlString(false, true, this.Inv_Num));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Inv_Date == this._inv_Date))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Inv_Date]=@Inv_Date";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Inv_Date", this.Inv_Date);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Inv_Type == this._inv_Type))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Inv_Type]=@Inv_Type";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, this.Inv_Type));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.ItemLength == this._itemLength))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[ItemLength]=@ItemLength";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false, true, this.ItemLength));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.ItemWidth == this._itemWidth))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[ItemWidth]=@ItemWidth";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false, true, this.ItemWidth));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.LadingNum == this._ladingNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[LadingNum]=@LadingNum";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@LadingNum", SqlDbType.Char, 12, EvalSqlString(false, true, this.LadingNum));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Load == this._load))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Load]=@Load";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Load", this.Load);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Location == this._location))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Location]=@Location";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, this.Location));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Manf == this._manf))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Manf]=@Manf";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Manf", SqlDbType.Char, 80, EvalSqlString(false, true, this.Manf));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Net_Cost == this._net_Cost))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Net_Cost]=@Net_Cost";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Net_Cost", this.Net_Cost);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Pile == this._pile))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Pile]=@Pile";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Pile", this.Pile);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.PONumber == this._pONumber))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[PONumber]=@PONumber";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PONumber", SqlDbType.Char, 12, EvalSqlString(false, true, this.PONumber));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.PoNum == this._poNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[PoNum]=@PoNum";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PoNum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, this.PoNum));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.PoLine == this._poLine))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[PoLine]=@PoLine";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PoLine", this.PoLine);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Pr_Code == this._pr_Code))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Pr_Code]=@Pr_Code";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.Char, 2, EvalSqlString(false, true, this.Pr_Code));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.PrivLabelCo == this._privLabelCo))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[PrivLabelCo]=@PrivLabelCo";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.Char, 80, EvalSqlString(false, true, this.PrivLabelCo));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Qty_Rcvd == this._qty_Rcvd))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Qty_Rcvd]=@Qty_Rcvd";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Qty_Rcvd", this.Qty_Rcvd);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Quality == this._quality))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Quality]=@Quality";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Quality", this.Quality);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Roll_Cut == this._roll_Cut))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Roll_Cut]=@Roll_Cut";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Roll_Cut", SqlDbType.Char, 1, EvalSqlString(false, true, this.Roll_Cut));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Roll_Num == this._roll_Num))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Roll_Num]=@Roll_Num";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, this.Roll_Num));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.RunLot == this._runLot))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[RunLot]=@RunLot";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RunLot", SqlDbType.Char, 48, EvalSqlString(false, true, this.RunLot));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.SatPO == this._satPO))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[SatPO]=@SatPO";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SatPO", this.SatPO);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Seq_Num == this._seq_Num))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Seq_Num]=@Seq_Num";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Seq_Num", this.Seq_Num);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.SerialNo == this._serialNo))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[SerialNo]=@SerialNo";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.Char, 41, EvalSqlString(false, true, this.SerialNo));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Sidemark == this._sidemark))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Sidemark]=@Sidemark";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.Char, 20, EvalSqlString(false, true, this.Sidemark));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.SoftReserve == this._softReserve))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[SoftReserve]=@SoftReserve";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SoftReserve", this.SoftReserve);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.StnMtn_Flag == this._stnMtn_Flag))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[StnMtn_Flag]=@StnMtn_Flag";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Flag", this.StnMtn_Flag);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.StnMtn_Group == this._stnMtn_Group))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[StnMtn_Group]=@StnMtn_Group";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Group", SqlDbType.VarChar, STNMTN_GROUP_SIZE, EvalSqlString(false, true, this.StnMtn_Group));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.StnMtn_Surface == this._stnMtn_Surface))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[StnMtn_Surface]=@StnMtn_Surface";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Surface", SqlDbType.VarChar, STNMTN_SURFACE_SIZE, EvalSqlString(false, true, this.StnMtn_Surface));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.StnMtn_Dept == this._stnMtn_Dept))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[StnMtn_Dept]=@StnMtn_Dept";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Dept", SqlDbType.VarChar, STNMTN_DEPT_SIZE, EvalSqlString(false, true, this.StnMtn_Dept));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.StnMtn_Quality == this._stnMtn_Quality))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[StnMtn_Quality]=@StnMtn_Quality";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Quality", SqlDbType.VarChar, STNMTN_QUALITY_SIZE, EvalSqlString(false, true, this.StnMtn_Quality));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Style == this._style))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Style]=@Style";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.Char, 80, EvalSqlString(false, true, this.Style));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Style_Num == this._style_Num))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Style_Num]=@Style_Num";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Style_Num", SqlDbType.Char, 48, EvalSqlString(false, true, this.Style_Num));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.StyleType == this._styleType))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[StyleType]=@StyleType";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StyleType", this.StyleType);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Supplier == this._supplier))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Supplier]=@Supplier";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.Char, 80, EvalSqlString(false, true, this.Supplier));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.SystemRefNum == this._systemRefNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[SystemRefNum]=@SystemRefNum";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SystemRefNum", this.SystemRefNum);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Tagged == this._tagged))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Tagged]=@Tagged";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Tagged", this.Tagged);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Tot_Freight == this._tot_Freight))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Tot_Freight]=@Tot_Freight";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Tot_Freight", this.Tot_Freight);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Total_Value == this._total_Value))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Total_Value]=@Total_Value";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Total_Value", this.Total_Value);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.ToxicityNum == this._toxicityNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[ToxicityNum]=@ToxicityNum";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.Char, 18, EvalSqlString(false, true, this.ToxicityNum));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Units == this._units))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Units]=@Units";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Units", this.Units);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Unit_Price == this._unit_Price))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Unit_Price]=@Unit_Price";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Unit_Price", this.Unit_Price);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.UOM == this._uOM))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[UOM]=@UOM";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.Char, 4, EvalSqlString(false, true, this.UOM));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Weight == this._weight))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Weight]=@Weight";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Weight", this.Weight);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Width == this._width))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Width]=@Width";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Width", this.Width);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Print_Tag == this._print_Tag))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Print_Tag]=@Print_Tag";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Print_Tag", this.Print_Tag);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Selling_Price == this._selling_Price))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Selling_Price]=@Selling_Price";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Selling_Price", this.Selling_Price);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Num_of_Tags == this._num_of_Tags))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Num_of_Tags]=@Num_of_Tags";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Num_of_Tags", this.Num_of_Tags);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.MSRP == this._mSRP))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[MSRP]=@MSRP";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@MSRP", this.MSRP);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Retail == this._retail))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Retail]=@Retail";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Retail", this.Retail);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.DotColor == this._dotColor))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[DotColor]=@DotColor";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@DotColor", this.DotColor);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.CTN_EA == this._cTN_EA))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[CTN_EA]=@CTN_EA";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CTN_EA", SqlDbType.Char, 15, EvalSqlString(false, true, this.CTN_EA));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.CTN_SF == this._cTN_SF))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[CTN_SF]=@CTN_SF";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CTN_SF", SqlDbType.Char, 15, EvalSqlString(false, true, this.CTN_SF));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.CTN_SellPrice == this._cTN_SellPrice))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[CTN_SellPrice]=@CTN_SellPrice";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CTN_SellPrice", this.CTN_SellPrice);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.RecBegLen == this._recBegLen))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[RecBegLen]=@RecBegLen";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RecBegLen", this.RecBegLen);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.RecBegWid == this._recBegWid))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[RecBegWid]=@RecBegWid";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RecBegWid", this.RecBegWid);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.SpecialMessage == this._specialMessage))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[SpecialMessage]=@SpecialMessage";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SpecialMessage", this.SpecialMessage);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.ColorSeqNum == this._colorSeqNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.SKU == this._sKU))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[SKU]=@SKU";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.Char, 48, EvalSqlString(false, true, this.SKU));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.UPC == this._uPC))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[UPC]=@UPC";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.Char, 48, EvalSqlString(false, true, this.UPC));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.PricelistSeqNum == this._pricelistSeqNum))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[PricelistSeqNum]=@PricelistSeqNum";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", this.PricelistSeqNum);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Status == this._status))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Status]=@Status";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Status", this.Status);
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Manf_SKU == this._manf_SKU))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Manf_SKU]=@Manf_SKU";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Manf_SKU", SqlDbType.Char, 48, EvalSqlString(false, true, this.Manf_SKU));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Filler == this._filler))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Filler]=@Filler";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.VarChar, FILLER_SIZE, EvalSqlString(false, true, this.Filler));
								updateSetChanged = true;
								firstFieldDone = false;
							}
							if (!(this.Store == this._store))
							{
								cmd.CommandText += (firstFieldDone ? "" : ",") + "[Store]=@Store";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Store", this.Store);
								updateSetChanged = true;
								firstFieldDone = false;
							}

							// note: we don't update inserted/changed fields here
							// Also, do not allow the use to overwrite the insert/changed fields 'cause that would stink

							cmd.CommandText = cmd.CommandText + " WHERE [SysID]=@SysID ";
							// The key test is appended after all SET items. SysID never appears
							// among the SET items, so an UPDATE cannot move a row to a different
							// key.
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SysID", this.SysID);
							// Concurrency guard: the row is updated only if its
							// LastChangedDateTime still holds the value this object carries. A
							// null value needs IS NULL because an = comparison with NULL is never
							// true in SQL, so binding null as a parameter would match no row.
							if (!LastChangedDateTime.HasValue)
							{
								// No parameter is added in this form, so the command carries one
								// parameter fewer than in the equality form.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								// Binds the property's current value, last set by Init, a
								// constructor, Merge or ResetFromCached. Callers outside the
								// assembly cannot set it directly.
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When nothing changed, no SQL is sent, no "Save" result is added and
							// Refresh is skipped. PostSave still runs below.
							if (updateSetChanged)
							{
								// The helper's response, error or not, is added to opResults under
								// "Save". Only a response without an error leads to Refresh.
								Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								opResults.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// Rereads the row so the stored values, audit columns
									// included, land in both properties and snapshots. Without
									// this step the snapshots would keep the pre-update values and
									// the next Save would send the same columns again. The boolean
									// result is not examined here.
									this.Refresh();
								}
							}
							this.PostSave(opResults, skipValidation);
						}
					}
					else
					{
						// Insert path for SysID 0. It follows the same PreSave, validation and
						// IsError sequence as the update path, with ModelOperation.Insert.
						opResults = new OperationResponseList(Zenlavo.Model.ModelOperation.Insert, skipValidation, this);
						this.PreSave(opResults, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							opResults.Validation = validator.Validate(Zenlavo.Model.ModelOperation.Insert);
						}
						if (!opResults.IsError)
						{
							// Inserts every editable column from the current properties, whatever
							// the snapshots hold. The VALUES list must match the column list in
							// order and in count, 89 entries each, because SQL Server pairs them
							// by position.
							cmd.CommandText = "INSERT INTO [dbo].[EC_Temp_Rol] " + "(" + "[Amt_Avail]," + "[Amt_Resv]," + "[Amt_Used]," + "[Backing]," + "[Beg_Length]," + "[BlankSpace2]," + "[Comments]," + "[ColorNum]," + "[ColorType]," + "[Color]," + "[Cost_Receive]," + "[Cut_Deduct]," + "[Date_Rcvd]," + "[Disc_Rate]," + "[Dye_Lot]," + "[FiberType]," + "[File_SeqNum]," + "[Freight]," + "[Freight_Factor]," + "[Gross_Cost]," + "[Init_BegLength]," + "[Init_RollNum]," + "[Init_SeqNum]," + "[Init_Width]," + "[Inv_Num]," + "[Inv_Date]," + "[Inv_Type]," + "[ItemLength]," + "[ItemWidth]," + "[LadingNum]," + "[Load]," + "[Location]," + "[Manf]," + "[Net_Cost]," + "[Pile]," + "[PONumber]," + "[PoNum]," + "[PoLine]," + "[Pr_Code]," + "[PrivLabelCo]," + "[Qty_Rcvd]," + "[Quality]," + "[Roll_Cut]," + "[Roll_Num]," + "[RunLot]," + "[SatPO]," + "[Seq_Num]," + "[SerialNo]," + "[Sidemark]," + "[SoftReserve]," + "[StnMtn_Flag]," + "[StnMtn_Group]," + "[StnMtn_Surface]," + "[StnMtn_Dept]," + "[StnMtn_Quality]," + "[Style]," + "[Style_Num]," + "[StyleType]," + "[Supplier]," + "[SystemRefNum]," + "[Tagged]," + "[Tot_Freight]," + "[Total_Value]," + "[ToxicityNum]," + "[Units]," + "[Unit_Price]," + "[UOM]," + "[Weight]," + "[Width]," + "[Print_Tag]," + "[Selling_Price]," + "[Num_of_Tags]," + "[MSRP]," + "[Retail]," + "[DotColor]," + "[CTN_EA]," + "[CTN_SF]," + "[CTN_SellPrice]," + "[RecBegLen]," + "[RecBegWid]," + "[SpecialMessage]," + "[ColorSeqNum]," + "[SKU]," + "[UPC]," + "[PricelistSeqNum]," + "[Status]," + "[Manf_SKU]," + "[Filler]," + "[Store]" + ") " + "VALUES " + "(" + "@Amt_Avail," + "@Amt_Resv," + "@Amt_Used," + "@Backing," + "@Beg_Length," + "@BlankSpace2," + "@Comments," + "@ColorNum," + "@ColorType," + "@Color," + "@Cost_Receive," + "@Cut_Deduct," + "@Date_Rcvd," + "@Disc_Rate," + "@Dye_Lot," + "@FiberType," + "@File_SeqNum," + "@Freight," + "@Freight_Factor," + "@Gross_Cost," + "@Init_BegLength," + "@Init_RollNum," + "@Init_SeqNum," + "@Init_Width," + "@Inv_Num," + "@Inv_Date," + "@Inv_Type," + "@ItemLength," + "@ItemWidth," + "@LadingNum," + "@Load," + "@Location," + "@Manf," + "@Net_Cost," + "@Pile," + "@PONumber," + "@PoNum," + "@PoLine," + "@Pr_Code," + "@PrivLabelCo," + "@Qty_Rcvd," + "@Quality," + "@Roll_Cut," + "@Roll_Num," + "@RunLot," + "@SatPO," + "@Seq_Num," + "@SerialNo," + "@Sidemark," + "@SoftReserve," + "@StnMtn_Flag," + "@StnMtn_Group," + "@StnMtn_Surface," + "@StnMtn_Dept," + "@StnMtn_Quality," + "@Style," + "@Style_Num," + "@StyleType," + "@Supplier," + "@SystemRefNum," + "@Tagged," + "@Tot_Freight," + "@Total_Value," + "@ToxicityNum," + "@Units," + "@Unit_Price," + "@UOM," + "@Weight," + "@Width," + "@Print_Tag," + "@Selling_Price," + "@Num_of_Tags," + "@MSRP," + "@Retail," + "@DotColor," + "@CTN_EA," + "@CTN_SF," + "@CTN_SellPrice," + "@RecBegLen," + "@RecBegWid," + "@SpecialMessage," + "@ColorSeqNum," + "@SKU," + "@UPC," + "@PricelistSeqNum," + "@Status," + "@Manf_SKU," + "@Filler," + "@Store" + ")";

							// Every @name used in VALUES needs a binding here. If one is missing,
							// SQL Server rejects the statement because the variable is undeclared.
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Amt_Avail", this.Amt_Avail);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Amt_Resv", this.Amt_Resv);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Amt_Used", this.Amt_Used);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Backing", this.Backing);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Beg_Length", this.Beg_Length);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@BlankSpace2", SqlDbType.Char, 2, EvalSqlString(false, true, this.BlankSpace2));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Comments", SqlDbType.Char, 30, EvalSqlString(false, true, this.Comments));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.Char, 80, EvalSqlString(false, true, this.ColorNum));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ColorType", this.ColorType);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.Char, 80, EvalSqlString(false, true, this.Color));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Cost_Receive", this.Cost_Receive);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Cut_Deduct", this.Cut_Deduct);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Date_Rcvd", this.Date_Rcvd);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Disc_Rate", this.Disc_Rate);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Dye_Lot", SqlDbType.Char, 48, EvalSqlString(false, true, this.Dye_Lot));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@FiberType", this.FiberType);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@File_SeqNum", this.File_SeqNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Freight", this.Freight);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Freight_Factor", this.Freight_Factor);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Gross_Cost", this.Gross_Cost);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Init_BegLength", this.Init_BegLength);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Init_RollNum", SqlDbType.VarChar, INIT_ROLLNUM_SIZE, EvalSqlString(false, true, this.Init_RollNum));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Init_SeqNum", this.Init_SeqNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Init_Width", this.Init_Width);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.Char, 12, EvalSqlString(false, true, this.Inv_Num));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Inv_Date", this.Inv_Date);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, this.Inv_Type));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false, true, this.ItemLength));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false, true, this.ItemWidth));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@LadingNum", SqlDbType.Char, 12, EvalSqlString(false, true, this.LadingNum));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Load", this.Load);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, this.Location));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Manf", SqlDbType.Char, 80, EvalSqlString(false, true, this.Manf));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Net_Cost", this.Net_Cost);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Pile", this.Pile);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PONumber", SqlDbType.Char, 12, EvalSqlString(false, true, this.PONumber));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PoNum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, this.PoNum));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PoLine", this.PoLine);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.Char, 2, EvalSqlString(false, true, this.Pr_Code));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.Char, 80, EvalSqlString(false, true, this.PrivLabelCo));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Qty_Rcvd", this.Qty_Rcvd);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Quality", this.Quality);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Roll_Cut", SqlDbType.Char, 1, EvalSqlString(false, true, this.Roll_Cut));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, this.Roll_Num));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RunLot", SqlDbType.Char, 48, EvalSqlString(false, true, this.RunLot));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SatPO", this.SatPO);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Seq_Num", this.Seq_Num);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.Char, 41, EvalSqlString(false, true, this.SerialNo));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.Char, 20, EvalSqlString(false, true, this.Sidemark));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SoftReserve", this.SoftReserve);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Flag", this.StnMtn_Flag);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Group", SqlDbType.VarChar, STNMTN_GROUP_SIZE, EvalSqlString(false, true, this.StnMtn_Group));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Surface", SqlDbType.VarChar, STNMTN_SURFACE_SIZE, EvalSqlString(false, true, this.StnMtn_Surface));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Dept", SqlDbType.VarChar, STNMTN_DEPT_SIZE, EvalSqlString(false, true, this.StnMtn_Dept));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StnMtn_Quality", SqlDbType.VarChar, STNMTN_QUALITY_SIZE, EvalSqlString(false, true, this.StnMtn_Quality));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.Char, 80, EvalSqlString(false, true, this.Style));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Style_Num", SqlDbType.Char, 48, EvalSqlString(false, true, this.Style_Num));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StyleType", this.StyleType);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.Char, 80, EvalSqlString(false, true, this.Supplier));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SystemRefNum", this.SystemRefNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Tagged", this.Tagged);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Tot_Freight", this.Tot_Freight);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Total_Value", this.Total_Value);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.Char, 18, EvalSqlString(false, true, this.ToxicityNum));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Units", this.Units);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Unit_Price", this.Unit_Price);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@UOM", SqlDbType.Char, 4, EvalSqlString(false, true, this.UOM));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Weight", this.Weight);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Width", this.Width);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Print_Tag", this.Print_Tag);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Selling_Price", this.Selling_Price);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Num_of_Tags", this.Num_of_Tags);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@MSRP", this.MSRP);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Retail", this.Retail);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@DotColor", this.DotColor);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CTN_EA", SqlDbType.Char, 15, EvalSqlString(false, true, this.CTN_EA));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CTN_SF", SqlDbType.Char, 15, EvalSqlString(false, true, this.CTN_SF));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CTN_SellPrice", this.CTN_SellPrice);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RecBegLen", this.RecBegLen);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RecBegWid", this.RecBegWid);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SpecialMessage", this.SpecialMessage);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ColorSeqNum", this.ColorSeqNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.Char, 48, EvalSqlString(false, true, this.SKU));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.Char, 48, EvalSqlString(false, true, this.UPC));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PricelistSeqNum", this.PricelistSeqNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Status", this.Status);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Manf_SKU", SqlDbType.Char, 48, EvalSqlString(false, true, this.Manf_SKU));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.VarChar, FILLER_SIZE, EvalSqlString(false, true, this.Filler));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Store", this.Store);

							// note: we don't insert inserted/changed fields and primary keys here ....
							//       Identity keys are set after the insert has occurred
							// note: two global fields are not updated here ... date added, and added by
							// Also, TimeStamps are not updated here.

							Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							opResults.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// Only the property is set from the returned identity, so _sysID
								// is still 0 at this point. Refresh depends on this assignment
								// because it looks the row up by the SysID property.
								this.SysID = sqlResponse.Identity;
								// Brings in the audit values and anything else the table stored
								// for the new row, and makes every snapshot equal to its property.
								// If Refresh returns false, SysID stays nonzero while _sysID is
								// still 0, so a later ResetFromCached would set SysID back to 0.
								this.Refresh();
							}
							this.PostSave(opResults, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Catches exceptions from obtaining the command, the hooks, validation, the SQL
				// helpers or Refresh. Each is logged, and the caller sees it only as a "Save"
				// entry in the returned list.
				LOG.Error(e);
				// opResults is null only when the exception came before either branch created it,
				// for instance while obtaining the command. The operation type is then inferred
				// from ExistsInDatabase.
				if (opResults == null) opResults = new OperationResponseList(this.ExistsInDatabase ? Zenlavo.Model.ModelOperation.Update : Zenlavo.Model.ModelOperation.Insert, skipValidation, this);
				opResults.AddResult("Save", e);
			}

			// Never null here, since either a branch or the catch block has created the list.
			return opResults;
		}

		/// <summary>
		/// All fields in the this object are refreshed from the database ....
		/// so any changes made to this object might be lost.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// Looks the row up by the current SysID property, not by the snapshot; after
					// an insert this is the new identity. When no row has that key, the result is
					// false and every field is left untouched.
					cmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
					Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SysID", this.SysID);
					using (var rsTemp = cmd.ExecuteReader())
					{
						// Only the first row returned is loaded.
						if (rsTemp.Read())
						{
							// Overwrites properties and snapshots together, which clears the
							// pending differences that Save would otherwise detect.
							Init(rsTemp);
							success = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				// Init assigns column by column. An exception partway through can leave some
				// properties and snapshots holding the new row's values while the rest keep their
				// earlier ones.
				LOG.Error(e);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Static method here!
		/// </summary>
		public static Zenlavo.Model.Common.EC_Temp_Rol Get(int SysID)
		{
			// Returns null both when no row has that SysID and when the query or Init throws. Only
			// the log distinguishes a missing row from a failure.
			EC_Temp_Rol ec_temp_rol = null;
			try
			{
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
					Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SysID", SysID);
					using (var rsTemp = cmd.ExecuteReader())
					{
						if (rsTemp.Read())
						{
							// The reader constructor runs the parameterless one first, so
							// AddOnInit is called with true and then with false for each loaded
							// object.
							ec_temp_rol = new EC_Temp_Rol(rsTemp);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ec_temp_rol = null;
			}
			return ec_temp_rol;
		}

		/// <summary>
		/// Loads every row whose SysID is in the list with one query. Rows come back in whatever
		/// order the server returns, since there is no ORDER BY, so the result need not follow the
		/// input order. Ids with no row are simply absent from the result.
		/// </summary>
		public static System.Collections.Generic.List<EC_Temp_Rol> Get(System.Collections.Generic.List<int> SysID)
		{
			System.Collections.Generic.List<EC_Temp_Rol> ec_temp_rolList = new System.Collections.Generic.List<EC_Temp_Rol>();
			try
			{
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// BASE_QUERY ends in a space, so "WHERE " joins cleanly, and AddSqlInClause
					// appends the [SysID] condition and binds its parameters after it.
					cmd.CommandText = BASE_QUERY + "WHERE ";
					Zenlavo.Utility.SqlHelper.AddSqlInClause<Int32>(cmd, "@Param", "[SysID]", SysID, false, false);
					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							ec_temp_rolList.Add(new EC_Temp_Rol(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// On any error, the rows already read are discarded and an empty list is returned,
				// the same result as when no id matched.
				ec_temp_rolList = new System.Collections.Generic.List<EC_Temp_Rol>();
			}
			return ec_temp_rolList;
		}

		/// <summary>
		/// Restores the cached original fields ....
		/// This would only make a difference if a field was changed
		/// but not saved yet since the last refresh of this object
		/// </summary>
		public void ResetFromCached()
		{
			// Copies each snapshot back onto its property, including SysID and the audit fields,
			// after which Save finds no changed column and sends no UPDATE. The database is not
			// read; the snapshots hold what Init or a constructor last stored, which may differ
			// from the row's current content.
			this.SysID = this._sysID;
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
			this.Manf_SKU = this._manf_SKU;
			this.Filler = this._filler;
			this.Store = this._store;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}

		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Created before the try block so that the catch can always add the exception to it.
			OperationResponseList opResults = new OperationResponseList(Zenlavo.Model.ModelOperation.Delete, skipValidation, this);
			Zenlavo.Model.Validation.IDataValidator validator = null;
			try
			{
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// Validation runs with ModelOperation.Delete. A resulting error stops the
					// DELETE, and PostDelete is then not called either.
					if (!skipValidation)
					{
						validator = this.GetDataValidator();
						opResults.Validation = validator.Validate(Zenlavo.Model.ModelOperation.Delete);
					}
					if (!opResults.IsError)
					{
						// Deletes by the current SysID property, so the row removed is the one
						// with the key this object holds now.
						cmd.CommandText = "DELETE FROM [dbo].[EC_Temp_Rol] WHERE [SysID]=@SysID";
						Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SysID", this.SysID);
						Zenlavo.Utility.SqlResponse sqlResponse = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						opResults.AddResult("Delete", sqlResponse);
						// PostDelete receives the results before the key is cleared. It is called
						// whether or not the DELETE reported an error, so the outcome has to be
						// read from opResults.
						PostDelete(opResults);
						if (!sqlResponse.IsError)
						{
							// On success, the key and the audit fields are cleared in both
							// property and snapshot, which turns ExistsInDatabase false. A later
							// Save then inserts the remaining field values as a new row with a new
							// identity; the other properties and snapshots keep their values.
							this.SysID = this._sysID = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				opResults.AddResult("Delete", e);
			}

			return opResults;
		}

		public override string ToString()
		{
			// Returns the table name for every instance; the key is available from
			// DefaultFriendlyIdentity.
			return TABLE;
		}

		public override bool Equals(Object obj)
		{
			// Equality depends on SysID alone. Two objects loaded from the same row are equal even
			// when their other properties differ, and any two unsaved objects, both with SysID 0,
			// are equal as well.
			return obj != null && (obj is EC_Temp_Rol) && ((EC_Temp_Rol)obj).SysID == this.SysID;
		}

		public override int GetHashCode()
		{
			// Hashes SysID, matching Equals. Because Save and Delete change SysID, an instance's
			// hash code changes when it is inserted or deleted.
			return SysID.GetHashCode();
		}
	}
}
