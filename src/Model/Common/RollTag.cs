#region Using

using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Common;

#endregion Using

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Stores all data related to a RollTag.
	/// 
	/// <para>
	/// Warning: This is an automatically generated file for the <c>RollTag</c> tables.
	/// Modifications to this file are discouraged, as they
	/// will be overwritten the next time this file is generated.
	/// </para>
	/// </summary>
	public class RollTag : AbstractModel
	{
		#region Private Fields
		/// <summary>
		/// One logger is shared by all RollTag instances; every database method logs caught
		/// exceptions here and then reports failure through its return value.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RollTag).FullName);

		/// <summary>
		/// Each underscore field holds the value last loaded from or written to the database. The
		/// matching public property holds the current, possibly edited value. Save compares the two
		/// to build an UPDATE of only the changed columns, and ResetFromCached copies the fields
		/// back into the properties.
		/// </summary>
		private int _seqNum;
		private string _pr_Code;
		private string _manf;
		private string _supplier;
		private string _style_Num;
		private string _style;
		private string _colorNum;
		private string _color;
		private int _backing;
		private string _blankSpace2;
		private string _roll_Num;
		private string _dye_Lot;
		private int _quality;
		private double _width;
		private double _beg_Length;
		private double _amt_Used;
		private double _amt_Resv;
		private double _amt_Avail;
		private double _grs_Cost;
		private double _net_Cost;
		private double _freight;
		private string _frt_Code;
		private Types.Date _inv_Date;
		private string _sidemark;
		private Types.Date _date_Rcvd;
		private string _inv_Num;
		private string _roll_Cut;
		private int _fiberType;
		private int _styleType;
		private string _blankSpace1;
		private string _location;
		private string _privLabelCo;
		private string _pONumber;
		private bool _softReserve;
		private double _unit_Price;
		private int _colorType;
		private double _weight;
		private double _pile;
		private string _toxicityNum;
		private double _load;
		private int _store;
		private string _serialNo;
		private string _userName;
		private bool _receiving;
		private string _insertedBy;
		private System.DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private System.DateTime? _lastChangedDateTime;

		/// <summary>
		/// Init reads this result by position, so the column order here must match the ordinals
		/// used in Init. WITH(NOLOCK) lets reads see uncommitted rows from other transactions.
		/// </summary>
		internal static string BASE_QUERY =
			@"SELECT [RollTag].[SeqNum],
				[RollTag].[Pr_Code],
				[RollTag].[Manf],
				[RollTag].[Supplier],
				[RollTag].[Style_Num],
				[RollTag].[Style],
				[RollTag].[ColorNum],
				[RollTag].[Color],
				[RollTag].[Backing],
				[RollTag].[BlankSpace2],
				[RollTag].[Roll_Num],
				[RollTag].[Dye_Lot],
				[RollTag].[Quality],
				[RollTag].[Width],
				[RollTag].[Beg_Length],
				[RollTag].[Amt_Used],
				[RollTag].[Amt_Resv],
				[RollTag].[Amt_Avail],
				[RollTag].[Grs_Cost],
				[RollTag].[Net_Cost],
				[RollTag].[Freight],
				[RollTag].[Frt_Code],
				[RollTag].[Inv_Date],
				[RollTag].[Sidemark],
				[RollTag].[Date_Rcvd],
				[RollTag].[Inv_Num],
				[RollTag].[Roll_Cut],
				[RollTag].[FiberType],
				[RollTag].[StyleType],
				[RollTag].[BlankSpace1],
				[RollTag].[Location],
				[RollTag].[PrivLabelCo],
				[RollTag].[PONumber],
				[RollTag].[SoftReserve],
				[RollTag].[Unit_Price],
				[RollTag].[ColorType],
				[RollTag].[Weight],
				[RollTag].[Pile],
				[RollTag].[ToxicityNum],
				[RollTag].[Load],
				[RollTag].[Store],
				[RollTag].[SerialNo],
				[RollTag].[UserName],
				[RollTag].[Receiving],
				[RollTag].[InsertedBy],
				[RollTag].[InsertedDateTime],
				[RollTag].[LastChangedBy],
				[RollTag].[LastChangedDateTime]
				FROM [dbo].[RollTag] WITH(NOLOCK) ";
		#endregion Private Fields

		#region Generated Constructors

		/// <summary>
		/// For internal use only.
		/// <para>
		/// End users should always use Create() or Get() methods instead.
		/// </para>
		/// </summary>
		public RollTag()
		{
			// Each field and its property get the same default, so a new object shows no pending
			// changes. SeqNum 0 marks it as not yet stored, which makes Save insert it.
			SeqNum = 0;

			_seqNum = 0;
			_pr_Code = "";
			Pr_Code = "";
			_manf = "";
			Manf = "";
			_supplier = "";
			Supplier = "";
			_style_Num = "";
			Style_Num = "";
			_style = "";
			Style = "";
			_colorNum = "";
			ColorNum = "";
			_color = "";
			Color = "";
			Backing = _backing = 0;
			_blankSpace2 = "";
			BlankSpace2 = "";
			_roll_Num = "";
			Roll_Num = "";
			_dye_Lot = "";
			Dye_Lot = "";
			Quality = _quality = 0;
			Width = _width = 0;
			Beg_Length = _beg_Length = 0;
			Amt_Used = _amt_Used = 0;
			Amt_Resv = _amt_Resv = 0;
			Amt_Avail = _amt_Avail = 0;
			Grs_Cost = _grs_Cost = 0;
			Net_Cost = _net_Cost = 0;
			Freight = _freight = 0;
			_frt_Code = "";
			Frt_Code = "";
			_inv_Date = null;
			Inv_Date = null;
			_sidemark = "";
			Sidemark = "";
			_date_Rcvd = null;
			Date_Rcvd = null;
			_inv_Num = "";
			Inv_Num = "";
			_roll_Cut = "";
			Roll_Cut = "";
			FiberType = _fiberType = 0;
			StyleType = _styleType = 0;
			_blankSpace1 = "";
			BlankSpace1 = "";
			_location = "";
			Location = "";
			_privLabelCo = "";
			PrivLabelCo = "";
			_pONumber = "";
			PONumber = "";
			SoftReserve = _softReserve = false;
			Unit_Price = _unit_Price = 0;
			ColorType = _colorType = 0;
			Weight = _weight = 0;
			Pile = _pile = 0;
			_toxicityNum = "";
			ToxicityNum = "";
			Load = _load = 0;
			Store = _store = 0;
			_serialNo = "";
			SerialNo = "";
			_userName = "";
			UserName = "";
			Receiving = _receiving = false;
			_insertedBy = "";
			InsertedBy = "";
			_insertedDateTime = null;
			InsertedDateTime = null;
			_lastChangedBy = "";
			LastChangedBy = "";
			_lastChangedDateTime = null;
			LastChangedDateTime = null;

			// true is passed only from this parameterless constructor; every other construction
			// path calls it again with false.
			AddOnInit(true);
		}

		/// <summary>
		/// This function should generally not be used.
		/// <para>
		/// This function creates a new RollTag, copying the values from
		/// the <paramref name="rolltag"/> object.  If copyPrimaryKey is
		/// set to <c>false</c>, the new RollTag object will have a <c>null</c> PrimaryKey,
		/// which means that calling <c>Save()</c> on the new object will perform an
		/// Insert instead of an Update.
		/// </para>
		/// </summary>
		public RollTag(RollTag rolltag, bool clearPrimaryKey = true)
				: this()
		{
			// A null source leaves the defaults from this() in place and skips the second
			// AddOnInit call.
			if (rolltag != null)
			{
				// With the default clearPrimaryKey = true, SeqNum stays 0 and Save inserts a new
				// row rather than updating the source's row.
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = rolltag.SeqNum;
				}
				// Both the property and the cached field are set, so the copy starts with no
				// pending changes relative to the source's current values.
				Pr_Code = _pr_Code = rolltag.Pr_Code;
				Manf = _manf = rolltag.Manf;
				Supplier = _supplier = rolltag.Supplier;
				Style_Num = _style_Num = rolltag.Style_Num;
				Style = _style = rolltag.Style;
				ColorNum = _colorNum = rolltag.ColorNum;
				Color = _color = rolltag.Color;
				Backing = _backing = rolltag.Backing;
				BlankSpace2 = _blankSpace2 = rolltag.BlankSpace2;
				Roll_Num = _roll_Num = rolltag.Roll_Num;
				Dye_Lot = _dye_Lot = rolltag.Dye_Lot;
				Quality = _quality = rolltag.Quality;
				Width = _width = rolltag.Width;
				Beg_Length = _beg_Length = rolltag.Beg_Length;
				Amt_Used = _amt_Used = rolltag.Amt_Used;
				Amt_Resv = _amt_Resv = rolltag.Amt_Resv;
				Amt_Avail = _amt_Avail = rolltag.Amt_Avail;
				Grs_Cost = _grs_Cost = rolltag.Grs_Cost;
				Net_Cost = _net_Cost = rolltag.Net_Cost;
				Freight = _freight = rolltag.Freight;
				Frt_Code = _frt_Code = rolltag.Frt_Code;
				Inv_Date = _inv_Date = rolltag.Inv_Date;
				Sidemark = _sidemark = rolltag.Sidemark;
				Date_Rcvd = _date_Rcvd = rolltag.Date_Rcvd;
				Inv_Num = _inv_Num = rolltag.Inv_Num;
				Roll_Cut = _roll_Cut = rolltag.Roll_Cut;
				FiberType = _fiberType = rolltag.FiberType;
				StyleType = _styleType = rolltag.StyleType;
				BlankSpace1 = _blankSpace1 = rolltag.BlankSpace1;
				Location = _location = rolltag.Location;
				PrivLabelCo = _privLabelCo = rolltag.PrivLabelCo;
				PONumber = _pONumber = rolltag.PONumber;
				SoftReserve = _softReserve = rolltag.SoftReserve;
				Unit_Price = _unit_Price = rolltag.Unit_Price;
				ColorType = _colorType = rolltag.ColorType;
				Weight = _weight = rolltag.Weight;
				Pile = _pile = rolltag.Pile;
				ToxicityNum = _toxicityNum = rolltag.ToxicityNum;
				Load = _load = rolltag.Load;
				Store = _store = rolltag.Store;
				SerialNo = _serialNo = rolltag.SerialNo;
				UserName = _userName = rolltag.UserName;
				Receiving = _receiving = rolltag.Receiving;
				InsertedBy = _insertedBy = rolltag.InsertedBy;
				InsertedDateTime = _insertedDateTime = rolltag.InsertedDateTime;
				LastChangedBy = _lastChangedBy = rolltag.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = rolltag.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by Get to build a tag from the current row of an open reader; the reader must
		/// already be positioned on a row.
		/// </summary>
		internal RollTag(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal in BASE_QUERY column order; adding or reordering a column there
		/// requires changing every index below. SqlDataReader.GetString and GetInt32 throw on a
		/// database NULL, so these columns must not hold NULL. Setting both property and field
		/// clears any pending changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Manf = _manf = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Style_Num = _style_Num = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			ColorNum = _colorNum = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			Backing = _backing = rs.GetInt32(8);
			BlankSpace2 = _blankSpace2 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			Roll_Num = _roll_Num = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			Dye_Lot = _dye_Lot = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			Quality = _quality = rs.GetInt32(12);
			Width = _width = rs.GetDouble(13);
			Beg_Length = _beg_Length = rs.GetDouble(14);
			Amt_Used = _amt_Used = rs.GetDouble(15);
			Amt_Resv = _amt_Resv = rs.GetDouble(16);
			Amt_Avail = _amt_Avail = rs.GetDouble(17);
			Grs_Cost = _grs_Cost = rs.GetDouble(18);
			Net_Cost = _net_Cost = rs.GetDouble(19);
			Freight = _freight = rs.GetDouble(20);
			Frt_Code = _frt_Code = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			Inv_Date = _inv_Date = Types.Date.DateFromString(rs.GetString(22));
			Sidemark = _sidemark = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			Date_Rcvd = _date_Rcvd = Types.Date.DateFromString(rs.GetString(24));
			Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			Roll_Cut = _roll_Cut = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			FiberType = _fiberType = rs.GetInt32(27);
			StyleType = _styleType = rs.GetInt32(28);
			BlankSpace1 = _blankSpace1 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			PrivLabelCo = _privLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			PONumber = _pONumber = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			SoftReserve = _softReserve = Utilities.ConvertType<bool>(rs.GetByte(33), false);
			Unit_Price = _unit_Price = rs.GetDouble(34);
			ColorType = _colorType = rs.GetInt32(35);
			Weight = _weight = rs.GetDouble(36);
			Pile = _pile = rs.GetDouble(37);
			ToxicityNum = _toxicityNum = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			Load = _load = rs.GetDouble(39);
			Store = _store = rs.GetInt32(40);
			SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			Receiving = _receiving = Utilities.ConvertType<bool>(rs.GetByte(43), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(44));
			// The audit columns are read through a nullable helper, so a row that has never been
			// stamped loads as null rather than throwing.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 45);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 47);
		}

		/// <summary>
		/// This function should generally not be used.
		/// <para>
		/// This function updates the current RollTag object with the
		/// values from the <paramref name="rolltag"/> object.  The primary
		/// key of the current object is not overwritten.
		/// </para>
		/// </summary>
		public void Merge(RollTag rolltag)
		{
			// Only the properties are assigned and the cached fields stay as loaded, so the next
			// Save writes every merged value that differs from the stored row. SeqNum is never
			// copied, so this object keeps its own identity.
			if (rolltag != null)
			{
				Pr_Code = rolltag.Pr_Code;
				Manf = rolltag.Manf;
				Supplier = rolltag.Supplier;
				Style_Num = rolltag.Style_Num;
				Style = rolltag.Style;
				ColorNum = rolltag.ColorNum;
				Color = rolltag.Color;
				Backing = rolltag.Backing;
				BlankSpace2 = rolltag.BlankSpace2;
				Roll_Num = rolltag.Roll_Num;
				Dye_Lot = rolltag.Dye_Lot;
				Quality = rolltag.Quality;
				Width = rolltag.Width;
				Beg_Length = rolltag.Beg_Length;
				Amt_Used = rolltag.Amt_Used;
				Amt_Resv = rolltag.Amt_Resv;
				Amt_Avail = rolltag.Amt_Avail;
				Grs_Cost = rolltag.Grs_Cost;
				Net_Cost = rolltag.Net_Cost;
				Freight = rolltag.Freight;
				Frt_Code = rolltag.Frt_Code;
				Inv_Date = rolltag.Inv_Date;
				Sidemark = rolltag.Sidemark;
				Date_Rcvd = rolltag.Date_Rcvd;
				Inv_Num = rolltag.Inv_Num;
				Roll_Cut = rolltag.Roll_Cut;
				FiberType = rolltag.FiberType;
				StyleType = rolltag.StyleType;
				BlankSpace1 = rolltag.BlankSpace1;
				Location = rolltag.Location;
				PrivLabelCo = rolltag.PrivLabelCo;
				PONumber = rolltag.PONumber;
				SoftReserve = rolltag.SoftReserve;
				Unit_Price = rolltag.Unit_Price;
				ColorType = rolltag.ColorType;
				Weight = rolltag.Weight;
				Pile = rolltag.Pile;
				ToxicityNum = rolltag.ToxicityNum;
				Load = rolltag.Load;
				Store = rolltag.Store;
				SerialNo = rolltag.SerialNo;
				UserName = rolltag.UserName;
				Receiving = rolltag.Receiving;
				InsertedBy = rolltag.InsertedBy;
				InsertedDateTime = rolltag.InsertedDateTime;
				LastChangedBy = rolltag.LastChangedBy;
				LastChangedDateTime = rolltag.LastChangedDateTime;
			}
			// Runs even when rolltag is null.
			AddOnInit(false);
		}
		#endregion Generated Constructors

		#region Table Metadata

		#region Column Names
		/// <summary>
		/// Represents the name of the database table.
		/// </summary>
		public static readonly string TABLE = "RollTag";

		/// <summary>
		/// Represents the SeqNum column name.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		/// <summary>
		/// Represents the Pr_Code column name.
		/// </summary>
		public static readonly string CN_Pr_Code = "Pr_Code";
		/// <summary>
		/// Represents the Manf column name.
		/// </summary>
		public static readonly string CN_Manf = "Manf";
		/// <summary>
		/// Represents the Supplier column name.
		/// </summary>
		public static readonly string CN_Supplier = "Supplier";
		/// <summary>
		/// Represents the Style_Num column name.
		/// </summary>
		public static readonly string CN_Style_Num = "Style_Num";
		/// <summary>
		/// Represents the Style column name.
		/// </summary>
		public static readonly string CN_Style = "Style";
		/// <summary>
		/// Represents the ColorNum column name.
		/// </summary>
		public static readonly string CN_ColorNum = "ColorNum";
		/// <summary>
		/// Represents the Color column name.
		/// </summary>
		public static readonly string CN_Color = "Color";
		/// <summary>
		/// Represents the Backing column name.
		/// </summary>
		public static readonly string CN_Backing = "Backing";
		/// <summary>
		/// Represents the BlankSpace2 column name.
		/// </summary>
		public static readonly string CN_BlankSpace2 = "BlankSpace2";
		/// <summary>
		/// Represents the Roll_Num column name.
		/// </summary>
		public static readonly string CN_Roll_Num = "Roll_Num";
		/// <summary>
		/// Represents the Dye_Lot column name.
		/// </summary>
		public static readonly string CN_Dye_Lot = "Dye_Lot";
		/// <summary>
		/// Represents the Quality column name.
		/// </summary>
		public static readonly string CN_Quality = "Quality";
		/// <summary>
		/// Represents the Width column name.
		/// </summary>
		public static readonly string CN_Width = "Width";
		/// <summary>
		/// Represents the Beg_Length column name.
		/// </summary>
		public static readonly string CN_Beg_Length = "Beg_Length";
		/// <summary>
		/// Represents the Amt_Used column name.
		/// </summary>
		public static readonly string CN_Amt_Used = "Amt_Used";
		/// <summary>
		/// Represents the Amt_Resv column name.
		/// </summary>
		public static readonly string CN_Amt_Resv = "Amt_Resv";
		/// <summary>
		/// Represents the Amt_Avail column name.
		/// </summary>
		public static readonly string CN_Amt_Avail = "Amt_Avail";
		/// <summary>
		/// Represents the Grs_Cost column name.
		/// </summary>
		public static readonly string CN_Grs_Cost = "Grs_Cost";
		/// <summary>
		/// Represents the Net_Cost column name.
		/// </summary>
		public static readonly string CN_Net_Cost = "Net_Cost";
		/// <summary>
		/// Represents the Freight column name.
		/// </summary>
		public static readonly string CN_Freight = "Freight";
		/// <summary>
		/// Represents the Frt_Code column name.
		/// </summary>
		public static readonly string CN_Frt_Code = "Frt_Code";
		/// <summary>
		/// Represents the Inv_Date column name.
		/// </summary>
		public static readonly string CN_Inv_Date = "Inv_Date";
		/// <summary>
		/// Represents the Sidemark column name.
		/// </summary>
		public static readonly string CN_Sidemark = "Sidemark";
		/// <summary>
		/// Represents the Date_Rcvd column name.
		/// </summary>
		public static readonly string CN_Date_Rcvd = "Date_Rcvd";
		/// <summary>
		/// Represents the Inv_Num column name.
		/// </summary>
		public static readonly string CN_Inv_Num = "Inv_Num";
		/// <summary>
		/// Represents the Roll_Cut column name.
		/// </summary>
		public static readonly string CN_Roll_Cut = "Roll_Cut";
		/// <summary>
		/// Represents the FiberType column name.
		/// </summary>
		public static readonly string CN_FiberType = "FiberType";
		/// <summary>
		/// Represents the StyleType column name.
		/// </summary>
		public static readonly string CN_StyleType = "StyleType";
		/// <summary>
		/// Represents the BlankSpace1 column name.
		/// </summary>
		public static readonly string CN_BlankSpace1 = "BlankSpace1";
		/// <summary>
		/// Represents the Location column name.
		/// </summary>
		public static readonly string CN_Location = "Location";
		/// <summary>
		/// Represents the PrivLabelCo column name.
		/// </summary>
		public static readonly string CN_PrivLabelCo = "PrivLabelCo";
		/// <summary>
		/// Represents the PONumber column name.
		/// </summary>
		public static readonly string CN_PONumber = "PONumber";
		/// <summary>
		/// Represents the SoftReserve column name.
		/// </summary>
		public static readonly string CN_SoftReserve = "SoftReserve";
		/// <summary>
		/// Represents the Unit_Price column name.
		/// </summary>
		public static readonly string CN_Unit_Price = "Unit_Price";
		/// <summary>
		/// Represents the ColorType column name.
		/// </summary>
		public static readonly string CN_ColorType = "ColorType";
		/// <summary>
		/// Represents the Weight column name.
		/// </summary>
		public static readonly string CN_Weight = "Weight";
		/// <summary>
		/// Represents the Pile column name.
		/// </summary>
		public static readonly string CN_Pile = "Pile";
		/// <summary>
		/// Represents the ToxicityNum column name.
		/// </summary>
		public static readonly string CN_ToxicityNum = "ToxicityNum";
		/// <summary>
		/// Represents the Load column name.
		/// </summary>
		public static readonly string CN_Load = "Load";
		/// <summary>
		/// Represents the Store column name.
		/// </summary>
		public static readonly string CN_Store = "Store";
		/// <summary>
		/// Represents the SerialNo column name.
		/// </summary>
		public static readonly string CN_SerialNo = "SerialNo";
		/// <summary>
		/// Represents the UserName column name.
		/// </summary>
		public static readonly string CN_UserName = "UserName";
		/// <summary>
		/// Represents the Receiving column name.
		/// </summary>
		public static readonly string CN_Receiving = "Receiving";
		/// <summary>
		/// Represents the InsertedBy column name.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// Represents the InsertedDateTime column name.
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// Represents the LastChangedBy column name.
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// Represents the LastChangedDateTime column name.
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		#endregion Column Names

		#region Column Size Static Field
		/// <summary>
		/// Represents the <c>Pr_Code</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int PR_CODE_SIZE = 3;
		/// <summary>
		/// Represents the <c>Manf</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int MANF_SIZE = 80;
		/// <summary>
		/// Represents the <c>Supplier</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int SUPPLIER_SIZE = 80;
		/// <summary>
		/// Represents the <c>Style_Num</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int STYLE_NUM_SIZE = 48;
		/// <summary>
		/// Represents the <c>Style</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int STYLE_SIZE = 80;
		/// <summary>
		/// Represents the <c>ColorNum</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int COLORNUM_SIZE = 80;
		/// <summary>
		/// Represents the <c>Color</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int COLOR_SIZE = 80;
		/// <summary>
		/// Represents the <c>Roll_Num</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int ROLL_NUM_SIZE = 12;
		/// <summary>
		/// Represents the <c>Dye_Lot</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int DYE_LOT_SIZE = 48;
		/// <summary>
		/// Represents the <c>Frt_Code</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int FRT_CODE_SIZE = 2;
		/// <summary>
		/// Represents the <c>Inv_Date</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int INV_DATE_SIZE = 9;
		/// <summary>
		/// Represents the <c>Sidemark</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int SIDEMARK_SIZE = 20;
		/// <summary>
		/// Represents the <c>Date_Rcvd</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int DATE_RCVD_SIZE = 9;
		/// <summary>
		/// Represents the <c>Inv_Num</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int INV_NUM_SIZE = 22;
		/// <summary>
		/// Represents the <c>Location</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int LOCATION_SIZE = 12;
		/// <summary>
		/// Represents the <c>PrivLabelCo</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int PRIVLABELCO_SIZE = 80;
		/// <summary>
		/// Represents the <c>PONumber</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int PONUMBER_SIZE = 12;
		/// <summary>
		/// Represents the <c>ToxicityNum</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int TOXICITYNUM_SIZE = 18;
		/// <summary>
		/// Represents the <c>SerialNo</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int SERIALNO_SIZE = 40;
		/// <summary>
		/// Represents the <c>UserName</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int USERNAME_SIZE = 100;
		/// <summary>
		/// Represents the <c>InsertedBy</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// Represents the <c>LastChangedBy</c> maximum allowable length in the database.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion Column Size Static Field

		#endregion  Table Metadata

		#region Generated Properties

		/// <summary>
		/// Represents the Primary Key for this RollTag.
		/// <para>
		/// Corresponds to the Identity column <c>SeqNum</c> in the database.
		/// </para>
		/// </summary>
		public int SeqNum { get; internal set; }
		/// <summary>
		/// Maps to the <c>Pr_Code</c> column in the database.
		/// <para>
		/// Corresponds to a <c>CHAR(3)</c> column in the database.
		/// </para>
		/// </summary>
		public string Pr_Code { get; set; }
		/// <summary>
		/// Maps to the <c>Manf</c> column in the database.
		/// <para>
		/// Corresponds to a <c>CHAR(80)</c> column in the database.
		/// </para>
		/// </summary>
		public string Manf { get; set; }
		/// <summary>
		/// Maps to the <c>Supplier</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(80)</c> column in the database.
		/// </para>
		/// </summary>
		public string Supplier { get; set; }
		/// <summary>
		/// Maps to the <c>Style_Num</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(48)</c> column in the database.
		/// </para>
		/// </summary>
		public string Style_Num { get; set; }
		/// <summary>
		/// Maps to the <c>Style</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(80)</c> column in the database.
		/// </para>
		/// </summary>
		public string Style { get; set; }
		/// <summary>
		/// Maps to the <c>ColorNum</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(80)</c> column in the database.
		/// </para>
		/// </summary>
		public string ColorNum { get; set; }
		/// <summary>
		/// Maps to the <c>Color</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(80)</c> column in the database.
		/// </para>
		/// </summary>
		public string Color { get; set; }
		/// <summary>
		/// Maps to the <c>Backing</c> column in the database.
		/// <para>
		/// Corresponds to a <c>TINYINT</c> column in the database.
		/// </para>
		/// </summary>
		public int Backing { get; set; }
		/// <summary>
		/// Maps to the <c>BlankSpace2</c> column in the database.
		/// <para>
		/// Corresponds to a <c>CHAR(2)</c> column in the database.
		/// </para>
		/// </summary>
		public string BlankSpace2 { get; set; }
		/// <summary>
		/// Maps to the <c>Roll_Num</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(12)</c> column in the database.
		/// </para>
		/// </summary>
		public string Roll_Num { get; set; }
		/// <summary>
		/// Maps to the <c>Dye_Lot</c> column in the database.
		/// <para>
		/// Corresponds to a <c>CHAR(48)</c> column in the database.
		/// </para>
		/// </summary>
		public string Dye_Lot { get; set; }
		/// <summary>
		/// Maps to the <c>Quality</c> column in the database.
		/// <para>
		/// Corresponds to a <c>TINYINT</c> column in the database.
		/// </para>
		/// </summary>
		public int Quality { get; set; }
		/// <summary>
		/// Maps to the <c>Width</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Width { get; set; }
		/// <summary>
		/// Maps to the <c>Beg_Length</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Beg_Length { get; set; }
		/// <summary>
		/// Maps to the <c>Amt_Used</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Amt_Used { get; set; }
		/// <summary>
		/// Maps to the <c>Amt_Resv</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Amt_Resv { get; set; }
		/// <summary>
		/// Maps to the <c>Amt_Avail</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Amt_Avail { get; set; }
		/// <summary>
		/// Maps to the <c>Grs_Cost</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Grs_Cost { get; set; }
		/// <summary>
		/// Maps to the <c>Net_Cost</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Net_Cost { get; set; }
		/// <summary>
		/// Maps to the <c>Freight</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Freight { get; set; }
		/// <summary>
		/// Maps to the <c>Frt_Code</c> column in the database.
		/// <para>
		/// Corresponds to a <c>CHAR(2)</c> column in the database.
		/// </para>
		/// </summary>
		public string Frt_Code { get; set; }
		/// <summary>
		/// Maps to the <c>Inv_Date</c> column in the database.
		/// <para>
		/// Corresponds to a <c>DATETIME</c> column in the database.
		/// </para>
		/// </summary>
		public Types.Date Inv_Date { get; set; }
		/// <summary>
		/// Maps to the <c>Sidemark</c> column in the database.
		/// <para>
		/// Corresponds to a <c>CHAR(20)</c> column in the database.
		/// </para>
		/// </summary>
		public string Sidemark { get; set; }
		/// <summary>
		/// Maps to the <c>Date_Rcvd</c> column in the database.
		/// <para>
		/// Corresponds to a <c>DATETIME</c> column in the database.
		/// </para>
		/// </summary>
		public Types.Date Date_Rcvd { get; set; }
		/// <summary>
		/// Maps to the <c>Inv_Num</c> column in the database.
		/// <para>
		/// Corresponds to a <c>CHAR(22)</c> column in the database.
		/// </para>
		/// </summary>
		public string Inv_Num { get; set; }
		/// <summary>
		/// Maps to the <c>Roll_Cut</c> column in the database.
		/// <para>
		/// Corresponds to a <c>CHAR(1)</c> column in the database.
		/// </para>
		/// </summary>
		public string Roll_Cut { get; set; }
		/// <summary>
		/// Maps to the <c>FiberType</c> column in the database.
		/// <para>
		/// Corresponds to a <c>TINYINT</c> column in the database.
		/// </para>
		/// </summary>
		public int FiberType { get; set; }
		/// <summary>
		/// Maps to the <c>StyleType</c> column in the database.
		/// <para>
		/// Corresponds to a <c>TINYINT</c> column in the database.
		/// </para>
		/// </summary>
		public int StyleType { get; set; }
		/// <summary>
		/// Maps to the <c>BlankSpace1</c> column in the database.
		/// <para>
		/// Corresponds to a <c>CHAR(3)</c> column in the database.
		/// </para>
		/// </summary>
		public string BlankSpace1 { get; set; }
		/// <summary>
		/// Maps to the <c>Location</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(12)</c> column in the database.
		/// </para>
		/// </summary>
		public string Location { get; set; }
		/// <summary>
		/// Maps to the <c>PrivLabelCo</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(80)</c> column in the database.
		/// </para>
		/// </summary>
		public string PrivLabelCo { get; set; }
		/// <summary>
		/// Maps to the <c>PONumber</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(12)</c> column in the database.
		/// </para>
		/// </summary>
		public string PONumber { get; set; }
		/// <summary>
		/// Maps to the <c>SoftReserve</c> column in the database.
		/// <para>
		/// Corresponds to a <c>BIT</c> column in the database.
		/// </para>
		/// </summary>
		public bool SoftReserve { get; set; }
		/// <summary>
		/// Maps to the <c>Unit_Price</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Unit_Price { get; set; }
		/// <summary>
		/// Maps to the <c>ColorType</c> column in the database.
		/// <para>
		/// Corresponds to a <c>TINYINT</c> column in the database.
		/// </para>
		/// </summary>
		public int ColorType { get; set; }
		/// <summary>
		/// Maps to the <c>Weight</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Weight { get; set; }
		/// <summary>
		/// Maps to the <c>Pile</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Pile { get; set; }
		/// <summary>
		/// Maps to the <c>ToxicityNum</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(18)</c> column in the database.
		/// </para>
		/// </summary>
		public string ToxicityNum { get; set; }
		/// <summary>
		/// Maps to the <c>Load</c> column in the database.
		/// <para>
		/// Corresponds to a <c>REAL</c> column in the database.
		/// </para>
		/// </summary>
		public double Load { get; set; }
		/// <summary>
		/// Maps to the <c>Store</c> column in the database.
		/// <para>
		/// Corresponds to a <c>TINYINT</c> column in the database.
		/// </para>
		/// </summary>
		public int Store { get; set; }
		/// <summary>
		/// Maps to the <c>SerialNo</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(40)</c> column in the database.
		/// </para>
		/// </summary>
		public string SerialNo { get; set; }
		/// <summary>
		/// Maps to the <c>UserName</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(100)</c> column in the database.
		/// </para>
		/// </summary>
		public string UserName { get; set; }
		/// <summary>
		/// Maps to the <c>Receiving</c> column in the database.
		/// <para>
		/// Corresponds to a <c>BIT</c> column in the database.
		/// </para>
		/// </summary>
		public bool Receiving { get; set; }
		/// <summary>
		/// Maps to the <c>InsertedBy</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(100)</c> column in the database.
		/// </para>
		/// </summary>
		public string InsertedBy { get; internal set; }
		/// <summary>
		/// Maps to the <c>InsertedDateTime</c> column in the database.
		/// <para>
		/// Corresponds to a <c>DATETIME2(7)</c> column in the database.
		/// </para>
		/// </summary>
		public System.DateTime? InsertedDateTime { get; internal set; }
		/// <summary>
		/// Maps to the <c>LastChangedBy</c> column in the database.
		/// <para>
		/// Corresponds to a <c>VARCHAR(100)</c> column in the database.
		/// </para>
		/// </summary>
		public string LastChangedBy { get; internal set; }
		/// <summary>
		/// Maps to the <c>LastChangedDateTime</c> column in the database.
		/// <para>
		/// Corresponds to a <c>DATETIME2(7)</c> column in the database.
		/// </para>
		/// </summary>
		public System.DateTime? LastChangedDateTime { get; internal set; }

		#endregion Generated Properties

		#region Behavior Overrides

		/// <summary>
		/// Determines whether or not this object exists in the database.
		/// <para>
		/// Useful for determining whether or not Save() will invoke an insert or an update operation.
		/// </para>
		/// </summary>
		public override bool ExistsInDatabase
		{
			// Relies on the identity column never producing 0; a row stored with SeqNum 0 would be
			// treated as new, and Save would insert a duplicate.
			get { return SeqNum != 0; }
		}

		/// <summary>
		/// Determines whether or not this object is set to perform an Insert on the next call to Save().
		/// </summary>
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// Used in a default implementation of ToString(), and other display situations to uniquely identify the object.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Used in a default implementation of ToString(), and other display situations to uniquely identify
		/// the type of object, to the end user in a friendly, consumable manner.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		#endregion Behavior Overrides

		#region Database Methods

		/// <summary>
		/// Saves this RollTag, performing an INSERT or an UPDATE on the database, depending on the value of RollTag.ExistsInDatabase.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// responseList is created inside the try once a command has been obtained, or in the catch if that fails first.
			OperationResponseList responseList = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// SeqNum alone selects update or insert. Insert writes every column; update
					// writes only the columns whose property differs from the cached field.
					if (ExistsInDatabase)
					{
						// 1) PreSave
						responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(responseList, skipValidation);

						// 2) Validate
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Update);
						}

						// Only save if everything is OK
						if (!responseList.IsError)
						{
							// isFirstParameter decides whether a comma goes before each
							// assignment, so any subset of changed columns still yields valid SQL.
							// hasChanges lets the statement be skipped entirely when nothing
							// differs.
							bool isFirstParameter = true;
							bool hasChanges = false;

							cmd.CommandText = @"UPDATE [dbo].[RollTag] SET ";

							// The audit columns InsertedBy, InsertedDateTime, LastChangedBy and
							// LastChangedDateTime are never added to SET here, nor to the INSERT
							// below; their values reach this object only through Refresh.
							if (Pr_Code != _pr_Code)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, false, Pr_Code));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Manf != _manf)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Manf]=@Manf";
								SqlHelper.AddWithValue(cmd, "@Manf", SqlDbType.VarChar, MANF_SIZE, EvalSqlString(false, false, Manf));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Supplier != _supplier)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, false, Supplier));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Style_Num != _style_Num)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Style_Num]=@Style_Num";
								SqlHelper.AddWithValue(cmd, "@Style_Num", SqlDbType.VarChar, STYLE_NUM_SIZE, EvalSqlString(false, false, Style_Num));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Style != _style)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Style]=@Style";
								SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, false, Style));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (ColorNum != _colorNum)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[ColorNum]=@ColorNum";
								SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, EvalSqlString(false, false, ColorNum));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Color != _color)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Color]=@Color";
								SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, false, Color));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Backing != _backing)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Backing]=@Backing";
								SqlHelper.AddWithValue(cmd, "@Backing", Backing);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (BlankSpace2 != _blankSpace2)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[BlankSpace2]=@BlankSpace2";
								SqlHelper.AddWithValue(cmd, "@BlankSpace2", SqlDbType.Char, 2, EvalSqlString(false, false, BlankSpace2));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Roll_Num != _roll_Num)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Roll_Num]=@Roll_Num";
								SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, false, Roll_Num));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Dye_Lot != _dye_Lot)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Dye_Lot]=@Dye_Lot";
								SqlHelper.AddWithValue(cmd, "@Dye_Lot", SqlDbType.VarChar, DYE_LOT_SIZE, EvalSqlString(false, false, Dye_Lot));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Quality != _quality)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Quality]=@Quality";
								SqlHelper.AddWithValue(cmd, "@Quality", Quality);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Width != _width)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Width]=@Width";
								SqlHelper.AddWithValue(cmd, "@Width", Width);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Beg_Length != _beg_Length)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Beg_Length]=@Beg_Length";
								SqlHelper.AddWithValue(cmd, "@Beg_Length", Beg_Length);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Amt_Used != _amt_Used)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Amt_Used]=@Amt_Used";
								SqlHelper.AddWithValue(cmd, "@Amt_Used", Amt_Used);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Amt_Resv != _amt_Resv)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Amt_Resv]=@Amt_Resv";
								SqlHelper.AddWithValue(cmd, "@Amt_Resv", Amt_Resv);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Amt_Avail != _amt_Avail)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Amt_Avail]=@Amt_Avail";
								SqlHelper.AddWithValue(cmd, "@Amt_Avail", Amt_Avail);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Grs_Cost != _grs_Cost)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Grs_Cost]=@Grs_Cost";
								SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Net_Cost != _net_Cost)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Net_Cost]=@Net_Cost";
								SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Freight != _freight)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Freight]=@Freight";
								SqlHelper.AddWithValue(cmd, "@Freight", Freight);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Frt_Code != _frt_Code)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Frt_Code]=@Frt_Code";
								SqlHelper.AddWithValue(cmd, "@Frt_Code", SqlDbType.VarChar, FRT_CODE_SIZE, EvalSqlString(false, false, Frt_Code));
								hasChanges = true;
								isFirstParameter = false;
							}
							// Types.Date is compared with != as written; whether equal dates held
							// in different instances count as a change depends on that type's
							// operator.
							if (Inv_Date != _inv_Date)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Inv_Date]=@Inv_Date";
								SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Sidemark != _sidemark)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Sidemark]=@Sidemark";
								SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, false, Sidemark));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Date_Rcvd != _date_Rcvd)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Date_Rcvd]=@Date_Rcvd";
								SqlHelper.AddWithValue(cmd, "@Date_Rcvd", Date_Rcvd);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Inv_Num != _inv_Num)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Inv_Num]=@Inv_Num";
								SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, false, Inv_Num));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Roll_Cut != _roll_Cut)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Roll_Cut]=@Roll_Cut";
								SqlHelper.AddWithValue(cmd, "@Roll_Cut", SqlDbType.Char, 1, EvalSqlString(false, false, Roll_Cut));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (FiberType != _fiberType)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[FiberType]=@FiberType";
								SqlHelper.AddWithValue(cmd, "@FiberType", FiberType);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (StyleType != _styleType)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[StyleType]=@StyleType";
								SqlHelper.AddWithValue(cmd, "@StyleType", StyleType);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (BlankSpace1 != _blankSpace1)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[BlankSpace1]=@BlankSpace1";
								SqlHelper.AddWithValue(cmd, "@BlankSpace1", SqlDbType.Char, 3, EvalSqlString(false, false, BlankSpace1));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Location != _location)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Location]=@Location";
								SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, false, Location));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (PrivLabelCo != _privLabelCo)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[PrivLabelCo]=@PrivLabelCo";
								SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, false, PrivLabelCo));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (PONumber != _pONumber)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[PONumber]=@PONumber";
								SqlHelper.AddWithValue(cmd, "@PONumber", SqlDbType.VarChar, PONUMBER_SIZE, EvalSqlString(false, false, PONumber));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (SoftReserve != _softReserve)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[SoftReserve]=@SoftReserve";
								SqlHelper.AddWithValue(cmd, "@SoftReserve", SoftReserve);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Unit_Price != _unit_Price)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Unit_Price]=@Unit_Price";
								SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (ColorType != _colorType)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[ColorType]=@ColorType";
								SqlHelper.AddWithValue(cmd, "@ColorType", ColorType);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Weight != _weight)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Weight]=@Weight";
								SqlHelper.AddWithValue(cmd, "@Weight", Weight);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Pile != _pile)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Pile]=@Pile";
								SqlHelper.AddWithValue(cmd, "@Pile", Pile);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (ToxicityNum != _toxicityNum)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[ToxicityNum]=@ToxicityNum";
								SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.VarChar, TOXICITYNUM_SIZE, EvalSqlString(false, false, ToxicityNum));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Load != _load)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Load]=@Load";
								SqlHelper.AddWithValue(cmd, "@Load", Load);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Store != _store)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", Store);
								hasChanges = true;
								isFirstParameter = false;
							}
							if (SerialNo != _serialNo)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[SerialNo]=@SerialNo";
								SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, false, SerialNo));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (UserName != _userName)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[UserName]=@UserName";
								SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, false, UserName));
								hasChanges = true;
								isFirstParameter = false;
							}
							if (Receiving != _receiving)
							{
								cmd.CommandText += (isFirstParameter ? "" : ",") + "[Receiving]=@Receiving";
								SqlHelper.AddWithValue(cmd, "@Receiving", Receiving);
								hasChanges = true;
								isFirstParameter = false;
							}

							// Matching on LastChangedDateTime as well as SeqNum makes the update
							// hit no row if the stored row was changed since this object loaded
							// it. The expected count of 1 passed below then lets that case be
							// reported as an error rather than silently overwriting the newer row.
							cmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// SQL's = never matches NULL, so a row that has never been stamped
							// needs IS NULL instead of a parameter.
							if (LastChangedDateTime == null)
								cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// 3) Execute
							if (hasChanges)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								responseList.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloading resets the cached fields to what was stored, so
									// later change detection is relative to this save. It also
									// picks up any audit values stored with the row.
									Refresh();
								} // End IsError
							}
							PostSave(responseList, skipValidation);
						}//End error check - update
					}//End exists in the database - update
					else
					{
						// 1) PreSave
						responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(responseList, skipValidation);

						// 2) Validate
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Insert);
						}

						// Only save if everything is OK
						if (!responseList.IsError)
						{
							cmd.CommandText = @"INSERT INTO [dbo].[RollTag] ([Pr_Code],[Manf],[Supplier],[Style_Num],[Style],[ColorNum],[Color],[Backing],[BlankSpace2],[Roll_Num],[Dye_Lot],[Quality],[Width],[Beg_Length],[Amt_Used],[Amt_Resv],[Amt_Avail],[Grs_Cost],[Net_Cost],[Freight],[Frt_Code],[Inv_Date],[Sidemark],[Date_Rcvd],[Inv_Num],[Roll_Cut],[FiberType],[StyleType],[BlankSpace1],[Location],[PrivLabelCo],[PONumber],[SoftReserve],[Unit_Price],[ColorType],[Weight],[Pile],[ToxicityNum],[Load],[Store],[SerialNo],[UserName],[Receiving]) 
								VALUES (@Pr_Code,@Manf,@Supplier,@Style_Num,@Style,@ColorNum,@Color,@Backing,@BlankSpace2,@Roll_Num,@Dye_Lot,@Quality,@Width,@Beg_Length,@Amt_Used,@Amt_Resv,@Amt_Avail,@Grs_Cost,@Net_Cost,@Freight,@Frt_Code,@Inv_Date,@Sidemark,@Date_Rcvd,@Inv_Num,@Roll_Cut,@FiberType,@StyleType,@BlankSpace1,@Location,@PrivLabelCo,@PONumber,@SoftReserve,@Unit_Price,@ColorType,@Weight,@Pile,@ToxicityNum,@Load,@Store,@SerialNo,@UserName,@Receiving)";

							SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, false, Pr_Code));
							SqlHelper.AddWithValue(cmd, "@Manf", SqlDbType.VarChar, MANF_SIZE, EvalSqlString(false, false, Manf));
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, false, Supplier));
							SqlHelper.AddWithValue(cmd, "@Style_Num", SqlDbType.VarChar, STYLE_NUM_SIZE, EvalSqlString(false, false, Style_Num));
							SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, false, Style));
							SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, EvalSqlString(false, false, ColorNum));
							SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, false, Color));
							SqlHelper.AddWithValue(cmd, "@Backing", Backing);
							SqlHelper.AddWithValue(cmd, "@BlankSpace2", SqlDbType.Char, 2, EvalSqlString(false, false, BlankSpace2));
							SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, false, Roll_Num));
							SqlHelper.AddWithValue(cmd, "@Dye_Lot", SqlDbType.VarChar, DYE_LOT_SIZE, EvalSqlString(false, false, Dye_Lot));
							SqlHelper.AddWithValue(cmd, "@Quality", Quality);
							SqlHelper.AddWithValue(cmd, "@Width", Width);
							SqlHelper.AddWithValue(cmd, "@Beg_Length", Beg_Length);
							SqlHelper.AddWithValue(cmd, "@Amt_Used", Amt_Used);
							SqlHelper.AddWithValue(cmd, "@Amt_Resv", Amt_Resv);
							SqlHelper.AddWithValue(cmd, "@Amt_Avail", Amt_Avail);
							SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
							SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
							SqlHelper.AddWithValue(cmd, "@Freight", Freight);
							SqlHelper.AddWithValue(cmd, "@Frt_Code", SqlDbType.VarChar, FRT_CODE_SIZE, EvalSqlString(false, false, Frt_Code));
							SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);
							SqlHelper.AddWithValue(cmd, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, false, Sidemark));
							SqlHelper.AddWithValue(cmd, "@Date_Rcvd", Date_Rcvd);
							SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, false, Inv_Num));
							SqlHelper.AddWithValue(cmd, "@Roll_Cut", SqlDbType.Char, 1, EvalSqlString(false, false, Roll_Cut));
							SqlHelper.AddWithValue(cmd, "@FiberType", FiberType);
							SqlHelper.AddWithValue(cmd, "@StyleType", StyleType);
							SqlHelper.AddWithValue(cmd, "@BlankSpace1", SqlDbType.Char, 3, EvalSqlString(false, false, BlankSpace1));
							SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, false, Location));
							SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, false, PrivLabelCo));
							SqlHelper.AddWithValue(cmd, "@PONumber", SqlDbType.VarChar, PONUMBER_SIZE, EvalSqlString(false, false, PONumber));
							SqlHelper.AddWithValue(cmd, "@SoftReserve", SoftReserve);
							SqlHelper.AddWithValue(cmd, "@Unit_Price", Unit_Price);
							SqlHelper.AddWithValue(cmd, "@ColorType", ColorType);
							SqlHelper.AddWithValue(cmd, "@Weight", Weight);
							SqlHelper.AddWithValue(cmd, "@Pile", Pile);
							SqlHelper.AddWithValue(cmd, "@ToxicityNum", SqlDbType.VarChar, TOXICITYNUM_SIZE, EvalSqlString(false, false, ToxicityNum));
							SqlHelper.AddWithValue(cmd, "@Load", Load);
							SqlHelper.AddWithValue(cmd, "@Store", Store);
							SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, false, SerialNo));
							SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, false, UserName));
							SqlHelper.AddWithValue(cmd, "@Receiving", Receiving);

							// 3) Execute
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							responseList.AddResult("Save", response);
							if (!response.IsError)
							{
								// The new identity must be assigned before Refresh, which selects
								// by SeqNum. Once it is set, ExistsInDatabase becomes true and
								// later saves update this row.
								SeqNum = response.Identity;
								Refresh();
							}
							PostSave(responseList, skipValidation);
						}//End error check - insert
					}//End does not exist in database - insert
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// Errors are returned in the list, not rethrown; the caller must check it.
				if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				responseList.AddResult("Save", e);
			}
			return responseList;
		}

		/// <summary>
		/// Forces the data for this RollTag object to refresh from the database.
		/// <para>
		/// Returns true if the refresh was successful; returns false otherwise.
		/// </para>
		/// </summary>
		public override bool Refresh()
		{
			// Returns false both when no row matches and on an exception. In either case the
			// properties and cached fields keep their previous values.
			bool successful = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Reads by SeqNum only; after Delete resets it to 0 this finds no row.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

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
			catch (Exception e)
			{
				LOG.Error(e);
				successful = false;
			}
			return successful;
		}

		/// <summary>
		/// Gets a RollTag object by the specified SeqNum in the database.
		/// </summary>
		public static RollTag Get(int SeqNum)
		{
			// Returns null both when no row has this SeqNum and when the query fails, so callers
			// cannot tell the two apart.
			RollTag item = null;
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
							item = new RollTag(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				item = null;
			}
			return item;
		}

		/// <summary>
		/// Gets a List of RollTag objects by the specified SeqNums in the database.
		/// </summary>
		public static List<RollTag> Get(List<int> SeqNum)
		{
			// On failure any tags already read are discarded and an empty list is returned. The
			// query has no ORDER BY, so results need not follow the order of the SeqNum list, and
			// ids with no row are simply absent.
			List<RollTag> items = new List<RollTag>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";

					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							items.Add(new RollTag(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				items = new List<RollTag>();
			}
			return items;
		}

		/// <summary>
		/// This function should generally not be used.
		/// <para>
		/// This function refreshes this RollTag object with
		/// the data currently stored in the database, while
		/// preserving any non-persistent data.  Most users
		/// should use Refresh() instead.
		/// </para>
		/// </summary>
		public void ResetFromCached()
		{
			// Reads nothing from the database: every property, SeqNum included, is restored from
			// the cached fields, discarding unsaved edits.
			SeqNum = _seqNum;
			Pr_Code = _pr_Code;
			Manf = _manf;
			Supplier = _supplier;
			Style_Num = _style_Num;
			Style = _style;
			ColorNum = _colorNum;
			Color = _color;
			Backing = _backing;
			BlankSpace2 = _blankSpace2;
			Roll_Num = _roll_Num;
			Dye_Lot = _dye_Lot;
			Quality = _quality;
			Width = _width;
			Beg_Length = _beg_Length;
			Amt_Used = _amt_Used;
			Amt_Resv = _amt_Resv;
			Amt_Avail = _amt_Avail;
			Grs_Cost = _grs_Cost;
			Net_Cost = _net_Cost;
			Freight = _freight;
			Frt_Code = _frt_Code;
			Inv_Date = _inv_Date;
			Sidemark = _sidemark;
			Date_Rcvd = _date_Rcvd;
			Inv_Num = _inv_Num;
			Roll_Cut = _roll_Cut;
			FiberType = _fiberType;
			StyleType = _styleType;
			BlankSpace1 = _blankSpace1;
			Location = _location;
			PrivLabelCo = _privLabelCo;
			PONumber = _pONumber;
			SoftReserve = _softReserve;
			Unit_Price = _unit_Price;
			ColorType = _colorType;
			Weight = _weight;
			Pile = _pile;
			ToxicityNum = _toxicityNum;
			Load = _load;
			Store = _store;
			SerialNo = _serialNo;
			UserName = _userName;
			Receiving = _receiving;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes this RollTag from the database.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Created before the try, unlike Save, so the catch below always has a list to add to.
			OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Validate
					if (!skipValidation)
					{
						validator = GetDataValidator();
						responseList.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!responseList.IsError)
					{
						cmd.CommandText = @"DELETE FROM [dbo].[RollTag] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responseList.AddResult("Delete", response);
						// PostDelete runs before the key is cleared, so it still sees the deleted
						// row's SeqNum, and it runs whether or not the delete reported an error.
						PostDelete(responseList);
						if (!response.IsError)
						{
							// With SeqNum back at 0 the object counts as new; calling Save
							// afterwards inserts the remaining values as a new row. Only the key
							// and audit values are cleared.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						} // End IsError
					}//End error check
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				responseList.AddResult("Delete", e);
			}
			return responseList;
		}

		/// <summary>
		/// Returns a textual representation of this RollTag object.
		/// </summary>
		public override string ToString()
		{
			return "RollTag";
		}

		/// <summary>
		/// Determines whether a given RollTag object is equal to this RollTag object.
		/// <para>
		/// RollTags are equal if and only if their Primary Keys are equal.
		/// </para>
		/// </summary>
		public override bool Equals(Object obj)
		{
			// Equality uses SeqNum only, so any two unsaved tags (both 0) compare equal and
			// collapse into one entry in hash sets or dictionary keys.
			return obj != null && obj is RollTag && ((RollTag)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Serves as a hash function for this RollTag type.
		/// <para>
		/// RollTags are equal if and only if their Primary Keys are equal.
		/// </para>
		/// </summary>
		public override int GetHashCode()
		{
			// Kept consistent with Equals. An unsaved tag's hash changes when Save assigns its
			// identity, so it should not be used as a hash key before saving.
			return SeqNum.GetHashCode();
		}
		#endregion Database Methods

		/// <summary>
		/// This constructor builds a new roll tag object
		/// out of a completed roll inventory object.
		/// <para>
		/// Note that the new roll tag is not saved to the database
		/// during this process.
		/// </para>
		/// </summary>
		public RollTag(RollInventory rollInventory, bool printTagAfterReceiving)
            : this()
        {
			// Set before the null check, so it applies even when rollInventory is null.
			Receiving = printTagAfterReceiving;
			if (rollInventory != null)
			{
				// Only properties are set; the cached fields keep their defaults, and SeqNum stays
				// 0, so Save inserts all columns. BlankSpace1 and BlankSpace2 are not taken from
				// the inventory and stay empty.
				Pr_Code = rollInventory.Pr_Code;
				Manf = rollInventory.Manf;
				Supplier = rollInventory.Supplier;
				Style_Num = rollInventory.Style_Num;
				Style = rollInventory.Style;
				ColorNum = rollInventory.ColorNum;
				Color = rollInventory.Color;
				Backing = rollInventory.Backing;
				Roll_Num = rollInventory.Roll_Num;
				Dye_Lot = rollInventory.Dye_Lot;
				Quality = rollInventory.Quality;
				Width = rollInventory.Width;
				Beg_Length = rollInventory.Beg_Length;
				Amt_Used = rollInventory.Amt_Used;
				Amt_Resv = rollInventory.Amt_Resv;
				Amt_Avail = rollInventory.Amt_Avail;
				Grs_Cost = rollInventory.Grs_Cost;
				Net_Cost = rollInventory.Net_Cost;
				Freight = rollInventory.Freight;
				Frt_Code = rollInventory.Frt_Code;
				Inv_Date = rollInventory.Inv_Date;
				Sidemark = rollInventory.Sidemark;
				Date_Rcvd = rollInventory.Date_Rcvd;
				Inv_Num = rollInventory.Inv_Num;
				Roll_Cut = rollInventory.Roll_Cut;
				FiberType = rollInventory.FiberType;
				StyleType = rollInventory.StyleType;
				Location = rollInventory.Location;
				PrivLabelCo = rollInventory.PrivLabelCo;
				PONumber = rollInventory.PONumber;
				SoftReserve = rollInventory.SoftReserve;
				Unit_Price = rollInventory.Unit_Price;
				ColorType = rollInventory.ColorType;
				Weight = rollInventory.Weight;
				Pile = rollInventory.Pile;
				ToxicityNum = rollInventory.ToxicityNum;
				Load = rollInventory.Load;
				Store = rollInventory.Store;
				SerialNo = rollInventory.SerialNo;
				// The user comes from the current logon, not from the inventory record.
				UserName = DbLogon.Username;
            }
        }
	}//End Class
}//End Namespace
