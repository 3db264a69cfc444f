/*
 * Maps one row of the Recur_AR_Line table to an object and writes it back. Each column is held
 * twice: a public property that callers edit, and a private cached field holding the value last
 * read from or written to the database. Save compares the two copies to build an UPDATE that sends
 * only changed columns, and ResetFromCached copies the cached values back to discard edits. Every
 * read goes through BASE_QUERY and Init, whose column positions must stay in step. After a
 * successful insert or update, Save calls Refresh, which reloads the row and so brings both copies
 * back in line with the stored values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using NLog;
using Newtonsoft.Json;

using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Database;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// A SeqNum of zero marks an instance that has not been stored, and ExistsInDatabase, Save,
	/// Equals and GetHashCode all key off that one value. Two unsaved instances therefore compare
	/// equal and share a hash code.
	/// </summary>
	public class Recur_AR_Line : AbstractModel
	{
		#region Cached values

		/// <summary>
		/// These fields are the baseline for change detection. Only the constructors, Init and
		/// Delete write them, while Merge and ordinary property sets leave them alone. That is why
		/// an edited property shows up as a difference in Save until a reload resets the baseline.
		/// </summary>
		private int _seqNum;
		private int _headSeqNum;
		private string _status;
		private byte _pr_Code;
		private string _units;
		private string _roll_Num;
		private string _style;
		private string _color;
		private int _line_Num;
		private double _qty;
		private double _net_Cost;
		private double _grs_Cost;
		private double _freight;
		private double _price;
		private double _line_Tot;
		private double _width;
		private double _length;
		private double _prof_Perc;
		private double _commission_Perc;
		private int _pBSeqNum;
		private int _itemSeqNum;
		/// <summary>
		/// Date columns are held as Date objects, and null stands for no date; Init fills them by
		/// parsing a string column with Date.DateFromString.
		/// </summary>
		private Zenlavo.Model.Types.Date _jobCostDate;
		private Zenlavo.Model.Types.Date _cutDate;
		private string _supplier;
		private string _serialNo;
		private bool _useTaxLine;
		private double _change;
		private Zenlavo.Model.Types.Date _installDate;
		private int _colorSeqNum;
		private int _priceListSeqNum;
		private double _userReal1;
		private bool _totalLocked;
		private bool _priceLocked;
		private string _insertedBy;
		/// <summary>
		/// Null until a row has been read whose InsertedDateTime column holds a value.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		/// <summary>
		/// Snapshot of the row's last-change time; ResetFromCached restores LastChangedDateTime
		/// from it, and Save uses that property in its WHERE clause.
		/// </summary>
		private DateTime? _lastChangedDateTime;

		#endregion Cached values

		#region Initializers and deserializers

		/// <summary>
		/// Every property starts equal to its cached field, so a fresh object has no pending
		/// differences; a new object takes the insert path in Save anyway, because SeqNum is zero.
		/// </summary>
		public Recur_AR_Line() : base()
		{
			SeqNum = _seqNum = 0;
			HeadSeqNum = _headSeqNum = 0;
			Status = _status = "";
			Pr_Code = _pr_Code = 0;
			Units = _units = "";
			Roll_Num = _roll_Num = "";
			Style = _style = "";
			Color = _color = "";
			Line_Num = _line_Num = 0;
			Qty = _qty = 0;
			Net_Cost = _net_Cost = 0;
			Grs_Cost = _grs_Cost = 0;
			Freight = _freight = 0;
			Price = _price = 0;
			Line_Tot = _line_Tot = 0;
			Width = _width = 0;
			Length = _length = 0;
			Prof_Perc = _prof_Perc = 0;
			Commission_Perc = _commission_Perc = 0;
			PBSeqNum = _pBSeqNum = 0;
			ItemSeqNum = _itemSeqNum = 0;
			JobCostDate = _jobCostDate = null;
			CutDate = _cutDate = null;
			Supplier = _supplier = "";
			SerialNo = _serialNo = "";
			UseTaxLine = _useTaxLine = false;
			Change = _change = 0;
			InstallDate = _installDate = null;
			ColorSeqNum = _colorSeqNum = 0;
			PriceListSeqNum = _priceListSeqNum = 0;
			UserReal1 = _userReal1 = 0;
			TotalLocked = _totalLocked = false;
			PriceLocked = _priceLocked = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			// AddOnInit receives true only from this constructor; every other path into the object
			// passes false.
			AddOnInit(true); // Load defaults
		}

		/// <summary>
		/// Clone constructor.
		/// Creates an exact replica except leaves off the primary key, if instructed
		/// </summary>
		/// <param name="recur_ar_line">The existing instance to clone.</param>
		/// <param name="clearPrimaryKey">
		/// Omit the primary key from the clone.  
		/// This is useful when the clone will be used to create a new entry in the database.
		/// WARNING!  If you create an instance that is a clone of another,
		/// and then execute .Save() on that instance to create a db entry,
		/// and then clearPrimaryKey is false, it could very well create a duplicate
		/// reference by primary key in the database.
		/// </param>
		public Recur_AR_Line(Recur_AR_Line recur_ar_line, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the defaults from this() in place and skips AddOnInit(false).
			if (recur_ar_line != null)
			{
				// With clearPrimaryKey true, SeqNum stays 0, so ExistsInDatabase is false and Save
				// will insert a new row rather than update the source's row.
				if (!clearPrimaryKey) { SeqNum = _seqNum = recur_ar_line.SeqNum; }
				// Both the property and the cached field take the source's current property
				// values, not its cached ones. Any unsaved edits on the source therefore become
				// the clone's baseline, and a later update from the clone does not send them.
				HeadSeqNum = _headSeqNum = recur_ar_line.HeadSeqNum;
				Status = _status = recur_ar_line.Status;
				Pr_Code = _pr_Code = recur_ar_line.Pr_Code;
				Units = _units = recur_ar_line.Units;
				Roll_Num = _roll_Num = recur_ar_line.Roll_Num;
				Style = _style = recur_ar_line.Style;
				Color = _color = recur_ar_line.Color;
				Line_Num = _line_Num = recur_ar_line.Line_Num;
				Qty = _qty = recur_ar_line.Qty;
				Net_Cost = _net_Cost = recur_ar_line.Net_Cost;
				Grs_Cost = _grs_Cost = recur_ar_line.Grs_Cost;
				Freight = _freight = recur_ar_line.Freight;
				Price = _price = recur_ar_line.Price;
				Line_Tot = _line_Tot = recur_ar_line.Line_Tot;
				Width = _width = recur_ar_line.Width;
				Length = _length = recur_ar_line.Length;
				Prof_Perc = _prof_Perc = recur_ar_line.Prof_Perc;
				Commission_Perc = _commission_Perc = recur_ar_line.Commission_Perc;
				PBSeqNum = _pBSeqNum = recur_ar_line.PBSeqNum;
				ItemSeqNum = _itemSeqNum = recur_ar_line.ItemSeqNum;
				JobCostDate = _jobCostDate = recur_ar_line.JobCostDate;
				CutDate = _cutDate = recur_ar_line.CutDate;
				Supplier = _supplier = recur_ar_line.Supplier;
				SerialNo = _serialNo = recur_ar_line.SerialNo;
				UseTaxLine = _useTaxLine = recur_ar_line.UseTaxLine;
				Change = _change = recur_ar_line.Change;
				InstallDate = _installDate = recur_ar_line.InstallDate;
				ColorSeqNum = _colorSeqNum = recur_ar_line.ColorSeqNum;
				PriceListSeqNum = _priceListSeqNum = recur_ar_line.PriceListSeqNum;
				UserReal1 = _userReal1 = recur_ar_line.UserReal1;
				TotalLocked = _totalLocked = recur_ar_line.TotalLocked;
				PriceLocked = _priceLocked = recur_ar_line.PriceLocked;
				InsertedBy = _insertedBy = recur_ar_line.InsertedBy;
				InsertedDateTime = _insertedDateTime = recur_ar_line.InsertedDateTime;
				LastChangedBy = _lastChangedBy = recur_ar_line.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = recur_ar_line.LastChangedDateTime;
				// Runs after all values are copied, so AddOnInit sees the full cloned state.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be positioned on a row by Read(). this() runs first, setting
		/// defaults and calling AddOnInit(true), and then Init overwrites every column from the
		/// row.
		/// </summary>
		internal Recur_AR_Line(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		
		/// <summary>
		/// Reads columns by position 0 through 36, so BASE_QUERY must list them in exactly this
		/// order; adding or reordering a column means changing both places. Only positions 34 and
		/// 36 go through SqlHelper.GetNullableDate. The rest use typed getters such as GetString
		/// and GetDouble, which require a non-NULL value. Any exception propagates to the caller,
		/// whose catch logs it.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Sets SeqNum in both copies, so after a reload a later Save diffs against exactly
			// what was stored.
			SeqNum = _seqNum = rs.GetInt32(0);
			HeadSeqNum = _headSeqNum = rs.GetInt32(1);
			Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			// Pr_Code is read with GetByte, so the column must be a tinyint-sized value to match
			// the byte property.
			Pr_Code = _pr_Code = rs.GetByte(3);
			Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Roll_Num = _roll_Num = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			Line_Num = _line_Num = rs.GetInt32(8);
			Qty = _qty = rs.GetDouble(9);
			Net_Cost = _net_Cost = rs.GetDouble(10);
			Grs_Cost = _grs_Cost = rs.GetDouble(11);
			Freight = _freight = rs.GetDouble(12);
			Price = _price = rs.GetDouble(13);
			Line_Tot = _line_Tot = rs.GetDouble(14);
			Width = _width = rs.GetDouble(15);
			Length = _length = rs.GetDouble(16);
			Prof_Perc = _prof_Perc = rs.GetDouble(17);
			Commission_Perc = _commission_Perc = rs.GetDouble(18);
			PBSeqNum = _pBSeqNum = rs.GetInt32(19);
			ItemSeqNum = _itemSeqNum = rs.GetInt32(20);
			// The three date columns are stored as strings and parsed here; their declared size is
			// 9 characters.
			JobCostDate = _jobCostDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(21));
			CutDate = _cutDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(22));
			Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			// UseTaxLine, TotalLocked and PriceLocked are stored as bytes and converted to bool,
			// with false passed as the fallback value.
			UseTaxLine = _useTaxLine = Utilities.ConvertType<bool>(rs.GetByte(25), false);
			Change = _change = rs.GetDouble(26);
			InstallDate = _installDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(27));
			ColorSeqNum = _colorSeqNum = rs.GetInt32(28);
			PriceListSeqNum = _priceListSeqNum = rs.GetInt32(29);
			UserReal1 = _userReal1 = rs.GetDouble(30);
			TotalLocked = _totalLocked = Utilities.ConvertType<bool>(rs.GetByte(31), false);
			PriceLocked = _priceLocked = Utilities.ConvertType<bool>(rs.GetByte(32), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			// Audit timestamps are nullable; the helper is given the reader and column position
			// instead of a typed getter.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 34);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 36);
		}

	
		#endregion Initializers and deserializers

		#region Instance methods

		/// <summary>
		/// Copies every property except SeqNum from the other instance and leaves the cached fields
		/// alone. A following Save therefore sends the merged values as an UPDATE against this
		/// object's own row. The audit properties are copied too. Save never writes them, but the
		/// copied LastChangedDateTime becomes the value Save's WHERE clause checks.
		/// </summary>
		public void Merge(Recur_AR_Line recur_ar_line)
		{
			if (recur_ar_line != null)
			{
				HeadSeqNum = recur_ar_line.HeadSeqNum;
				Status = recur_ar_line.Status;
				Pr_Code = recur_ar_line.Pr_Code;
				Units = recur_ar_line.Units;
				Roll_Num = recur_ar_line.Roll_Num;
				Style = recur_ar_line.Style;
				Color = recur_ar_line.Color;
				Line_Num = recur_ar_line.Line_Num;
				Qty = recur_ar_line.Qty;
				Net_Cost = recur_ar_line.Net_Cost;
				Grs_Cost = recur_ar_line.Grs_Cost;
				Freight = recur_ar_line.Freight;
				Price = recur_ar_line.Price;
				Line_Tot = recur_ar_line.Line_Tot;
				Width = recur_ar_line.Width;
				Length = recur_ar_line.Length;
				Prof_Perc = recur_ar_line.Prof_Perc;
				Commission_Perc = recur_ar_line.Commission_Perc;
				PBSeqNum = recur_ar_line.PBSeqNum;
				ItemSeqNum = recur_ar_line.ItemSeqNum;
				JobCostDate = recur_ar_line.JobCostDate;
				CutDate = recur_ar_line.CutDate;
				Supplier = recur_ar_line.Supplier;
				SerialNo = recur_ar_line.SerialNo;
				UseTaxLine = recur_ar_line.UseTaxLine;
				Change = recur_ar_line.Change;
				InstallDate = recur_ar_line.InstallDate;
				ColorSeqNum = recur_ar_line.ColorSeqNum;
				PriceListSeqNum = recur_ar_line.PriceListSeqNum;
				UserReal1 = recur_ar_line.UserReal1;
				TotalLocked = recur_ar_line.TotalLocked;
				PriceLocked = recur_ar_line.PriceLocked;
				InsertedBy = recur_ar_line.InsertedBy;
				InsertedDateTime = recur_ar_line.InsertedDateTime;
				LastChangedBy = recur_ar_line.LastChangedBy;
				LastChangedDateTime = recur_ar_line.LastChangedDateTime;
			}
			// Sits outside the null check, so AddOnInit(false) runs even when the argument is null
			// and nothing was merged.
			AddOnInit(false);
		}

		#endregion Instance methods

		#region Properties

		/// <summary>
		/// Primary key, settable only inside the assembly. Save assigns it from the identity after
		/// an insert, and Delete sets it back to 0 on success.
		/// </summary>
		public int SeqNum { get; internal set; }
		public int HeadSeqNum { get; set; }
		public string Status { get; set; }
		public byte Pr_Code { get; set; }
		public string Units { get; set; }
		public string Roll_Num { get; set; }
		public string Style { get; set; }
		public string Color { get; set; }
		public int Line_Num { get; set; }
		public double Qty { get; set; }
		public double Net_Cost { get; set; }
		public double Grs_Cost { get; set; }
		public double Freight { get; set; }
		public double Price { get; set; }
		public double Line_Tot { get; set; }
		public double Width { get; set; }
		public double Length { get; set; }
		public double Prof_Perc { get; set; }
		public double Commission_Perc { get; set; }
		public int PBSeqNum { get; set; }
		public int ItemSeqNum { get; set; }
		public Zenlavo.Model.Types.Date JobCostDate { get; set; }
		public Zenlavo.Model.Types.Date CutDate { get; set; }
		public string Supplier { get; set; }
		public string SerialNo { get; set; }
		public bool UseTaxLine { get; set; }
		public double Change { get; set; }
		public Zenlavo.Model.Types.Date InstallDate { get; set; }
		public int ColorSeqNum { get; set; }
		public int PriceListSeqNum { get; set; }
		public double UserReal1 { get; set; }
		public bool TotalLocked { get; set; }
		public bool PriceLocked { get; set; }
		/// <summary>
		/// The four audit properties are never sent by Save's INSERT or UPDATE. Their values come
		/// from reads, clones, merges or the reset in Delete.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		/// <summary>
		/// Save compares this value with the stored column in its WHERE clause, so changing it
		/// before an update changes which row state the update will match.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion Properties

		#region Interface implementations

		private static readonly Logger LOG = LogManager.GetLogger(typeof(Recur_AR_Line).FullName);

		public static readonly string TABLE = "Recur_AR_Line";
		public static readonly string CN_SeqNum					= "SeqNum";
		public static readonly string CN_HeadSeqNum				= "HeadSeqNum";
		public static readonly string CN_Status					= "Status";
		public static readonly string CN_Pr_Code				= "Pr_Code";
		public static readonly string CN_Units					= "Units";
		public static readonly string CN_Roll_Num				= "Roll_Num";
		public static readonly string CN_Style					= "Style";
		public static readonly string CN_Color					= "Color";
		public static readonly string CN_Line_Num				= "Line_Num";
		public static readonly string CN_Qty					= "Qty";
		public static readonly string CN_Net_Cost				= "Net_Cost";
		public static readonly string CN_Grs_Cost				= "Grs_Cost";
		public static readonly string CN_Freight				= "Freight";
		public static readonly string CN_Price					= "Price";
		public static readonly string CN_Line_Tot				= "Line_Tot";
		public static readonly string CN_Width					= "Width";
		public static readonly string CN_Length					= "Length";
		public static readonly string CN_Prof_Perc				= "Prof_Perc";
		public static readonly string CN_Commission_Perc		= "Commission_Perc";
		public static readonly string CN_PBSeqNum				= "PBSeqNum";
		public static readonly string CN_ItemSeqNum				= "ItemSeqNum";
		public static readonly string CN_JobCostDate			= "JobCostDate";
		public static readonly string CN_CutDate				= "CutDate";
		public static readonly string CN_Supplier				= "Supplier";
		public static readonly string CN_SerialNo				= "SerialNo";
		public static readonly string CN_UseTaxLine				= "UseTaxLine";
		public static readonly string CN_Change					= "Change";
		public static readonly string CN_InstallDate			= "InstallDate";
		public static readonly string CN_ColorSeqNum			= "ColorSeqNum";
		public static readonly string CN_PriceListSeqNum		= "PriceListSeqNum";
		public static readonly string CN_UserReal1				= "UserReal1";
		public static readonly string CN_TotalLocked			= "TotalLocked";
		public static readonly string CN_PriceLocked			= "PriceLocked";
		public static readonly string CN_InsertedBy				= "InsertedBy";
		public static readonly string CN_InsertedDateTime		= "InsertedDateTime";
		public static readonly string CN_LastChangedBy			= "LastChangedBy";
		public static readonly string CN_LastChangedDateTime	= "LastChangedDateTime";

		/// <summary>
		/// Decided from SeqNum alone, without a database query: for example, SeqNum 42 means an
		/// update and SeqNum 0 means an insert.
		/// </summary>
		public override bool ExistsInDatabase { get { return (SeqNum != 0); } }
		public override bool IsInsert { get { return !ExistsInDatabase; } }
		public override string DefaultFriendlyIdentity
		{ 
			// Builds the identity by appending the integer to an empty string, for example "42",
			// or "0" for an unsaved row.
			get { string friendlyIdentity = ""; friendlyIdentity += SeqNum; return friendlyIdentity; }
		}
		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// The string lengths sent with VarChar parameters in Save; for example, Units goes out as
		/// VarChar(6) and Supplier as VarChar(80). Status uses a fixed Char(1) written inline.
		/// </summary>
		public static readonly int UNITS_SIZE = 6;
		public static readonly int ROLL_NUM_SIZE = 48;
		public static readonly int STYLE_SIZE = 80;
		public static readonly int COLOR_SIZE = 80;
		public static readonly int JOBCOSTDATE_SIZE = 9;
		public static readonly int CUTDATE_SIZE = 9;
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int SERIALNO_SIZE = 40;
		public static readonly int INSTALLDATE_SIZE = 9;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion Interface implementations

		#region Override methods

		/// <summary>
		/// Chooses update or insert from ExistsInDatabase. Each path runs PreSave, then validation
		/// unless skipValidation is true, then builds and runs SQL only if the response reports no
		/// error. Any exception is logged and attached to the response rather than thrown. The
		/// returned response is never null, because the catch creates one if none exists yet.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponse = null;
			IDataValidator validator = null;
			try
			{
				// One command serves the whole call and is disposed at the end of the using block,
				// whichever branch ran.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase) // Update
					{
						operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						
						// PreSave runs before validation and before the SET list is built, so any
						// property it changes is both validated and included in the diff.
						PreSave(operationResponse, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResponse.Validation = validator.Validate(ModelOperation.Update);
						}

						// If validation or PreSave left an error on the response, no SQL is sent
						// and PostSave is not called.
						if (!operationResponse.IsError)
						{
							// firstClause decides whether a comma goes before each SET item, and
							// changesExist records whether any item was added. For example, if
							// only Qty and Price changed, the text becomes: UPDATE
							// [dbo].[Recur_AR_Line] SET [Qty]=@Qty,[Price]=@Price WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
							bool firstClause = true;
							bool changesExist = false;


							cmd.CommandText = @"UPDATE [dbo].[Recur_AR_Line] SET ";
							// Each block compares a property with its cached field and adds a SET
							// item and parameter only on a difference. Unchanged columns are left
							// out of the statement entirely.
							if (HeadSeqNum != _headSeqNum)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[HeadSeqNum]=@HeadSeqNum";
								SqlHelper.AddWithValue(cmd, "@HeadSeqNum", HeadSeqNum);
								changesExist |= true;
								firstClause = false;
							}
							// String != in C# compares by value, so reassigning an equal string
							// does not count as a change.
							if (Status != _status)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Status]=@Status";
								// Strings are sent with an explicit type and length.
								SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, Status));
								changesExist |= true;
								firstClause = false;
							}
							if (Pr_Code != _pr_Code)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", Pr_Code);
								changesExist |= true;
								firstClause = false;
							}
							if (Units != _units)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Units]=@Units";
								// Passing the explicit type and UNITS_SIZE ties the parameter to
								// the column's declared length.
								SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
								changesExist |= true;
								firstClause = false;
							}
							if (Roll_Num != _roll_Num)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Roll_Num]=@Roll_Num";
								SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, Roll_Num));
								changesExist |= true;
								firstClause = false;
							}
							if (Style != _style)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Style]=@Style";
								SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
								changesExist |= true;
								firstClause = false;
							}
							if (Color != _color)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Color]=@Color";
								SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
								changesExist |= true;
								firstClause = false;
							}
							if (Line_Num != _line_Num)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Line_Num]=@Line_Num";
								SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
								changesExist |= true;
								firstClause = false;
							}
							// Doubles are compared exactly, so any difference in the stored bits,
							// even one from rounding, counts as a change and is sent.
							if (Qty != _qty)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Qty]=@Qty";
								SqlHelper.AddWithValue(cmd, "@Qty", Qty);
								changesExist |= true;
								firstClause = false;
							}
							if (Net_Cost != _net_Cost)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Net_Cost]=@Net_Cost";
								SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
								changesExist |= true;
								firstClause = false;
							}
							if (Grs_Cost != _grs_Cost)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Grs_Cost]=@Grs_Cost";
								SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
								changesExist |= true;
								firstClause = false;
							}
							if (Freight != _freight)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Freight]=@Freight";
								SqlHelper.AddWithValue(cmd, "@Freight", Freight);
								changesExist |= true;
								firstClause = false;
							}
							if (Price != _price)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Price]=@Price";
								SqlHelper.AddWithValue(cmd, "@Price", Price);
								changesExist |= true;
								firstClause = false;
							}
							if (Line_Tot != _line_Tot)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Line_Tot]=@Line_Tot";
								SqlHelper.AddWithValue(cmd, "@Line_Tot", Line_Tot);
								changesExist |= true;
								firstClause = false;
							}
							if (Width != _width)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Width]=@Width";
								SqlHelper.AddWithValue(cmd, "@Width", Width);
								changesExist |= true;
								firstClause = false;
							}
							if (Length != _length)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Length]=@Length";
								SqlHelper.AddWithValue(cmd, "@Length", Length);
								changesExist |= true;
								firstClause = false;
							}
							if (Prof_Perc != _prof_Perc)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Prof_Perc]=@Prof_Perc";
								SqlHelper.AddWithValue(cmd, "@Prof_Perc", Prof_Perc);
								changesExist |= true;
								firstClause = false;
							}
							if (Commission_Perc != _commission_Perc)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Commission_Perc]=@Commission_Perc";
								SqlHelper.AddWithValue(cmd, "@Commission_Perc", Commission_Perc);
								changesExist |= true;
								firstClause = false;
							}
							if (PBSeqNum != _pBSeqNum)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[PBSeqNum]=@PBSeqNum";
								SqlHelper.AddWithValue(cmd, "@PBSeqNum", PBSeqNum);
								changesExist |= true;
								firstClause = false;
							}
							if (ItemSeqNum != _itemSeqNum)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[ItemSeqNum]=@ItemSeqNum";
								SqlHelper.AddWithValue(cmd, "@ItemSeqNum", ItemSeqNum);
								changesExist |= true;
								firstClause = false;
							}
							// Date values go through the same comparison and are passed without an
							// explicit SQL type, unlike the strings.
							if (JobCostDate != _jobCostDate)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[JobCostDate]=@JobCostDate";
								SqlHelper.AddWithValue(cmd, "@JobCostDate", JobCostDate);
								changesExist |= true;
								firstClause = false;
							}
							if (CutDate != _cutDate)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[CutDate]=@CutDate";
								SqlHelper.AddWithValue(cmd, "@CutDate", CutDate);
								changesExist |= true;
								firstClause = false;
							}
							if (Supplier != _supplier)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
								changesExist |= true;
								firstClause = false;
							}
							if (SerialNo != _serialNo)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[SerialNo]=@SerialNo";
								SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, SerialNo));
								changesExist |= true;
								firstClause = false;
							}
							if (UseTaxLine != _useTaxLine)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[UseTaxLine]=@UseTaxLine";
								// Booleans go out as typed parameters; the read path in Init takes
								// these columns back as bytes.
								SqlHelper.AddWithValue(cmd, "@UseTaxLine", UseTaxLine);
								changesExist |= true;
								firstClause = false;
							}
							if (Change != _change)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[Change]=@Change";
								SqlHelper.AddWithValue(cmd, "@Change", Change);
								changesExist |= true;
								firstClause = false;
							}
							if (InstallDate != _installDate)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[InstallDate]=@InstallDate";
								SqlHelper.AddWithValue(cmd, "@InstallDate", InstallDate);
								changesExist |= true;
								firstClause = false;
							}
							if (ColorSeqNum != _colorSeqNum)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
								SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
								changesExist |= true;
								firstClause = false;
							}
							if (PriceListSeqNum != _priceListSeqNum)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
								SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
								changesExist |= true;
								firstClause = false;
							}
							if (UserReal1 != _userReal1)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[UserReal1]=@UserReal1";
								SqlHelper.AddWithValue(cmd, "@UserReal1", UserReal1);
								changesExist |= true;
								firstClause = false;
							}
							if (TotalLocked != _totalLocked)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[TotalLocked]=@TotalLocked";
								SqlHelper.AddWithValue(cmd, "@TotalLocked", TotalLocked);
								changesExist |= true;
								firstClause = false;
							}
							if (PriceLocked != _priceLocked)
							{
								cmd.CommandText += (firstClause ? "" : ",") + "[PriceLocked]=@PriceLocked";
								SqlHelper.AddWithValue(cmd, "@PriceLocked", PriceLocked);
								changesExist |= true;
								// The list of compared columns ends here; SeqNum and the four
								// audit columns are never part of the SET list.
								firstClause = false;
							}


							// WHERE clause

							cmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
							// The key parameter is added even when no SET item was, but the
							// command only runs if changesExist is true.
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The row matches only if its stored LastChangedDateTime still equals
							// this object's value; if another write has stored a different value,
							// no row matches. SQL never treats = NULL as true, so the null case
							// has to be written as IS NULL.
							if (LastChangedDateTime == null) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); 
							}

							// Execute update
							if (changesExist)
							{
								// Runs only when at least one column differed, so saving an
								// unchanged object makes no round trip. The 1 is passed along with
								// the command to the helper.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponse.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloads the row so that every cached field, including the
									// audit columns that this class never writes itself, matches
									// what was stored. The next Save then starts with no
									// differences.
									Refresh();
								}
							}
							
							// Called whether or not anything was sent and whether or not the
							// update reported an error, provided the earlier validation passed.
							PostSave(operationResponse, skipValidation);
						}
					}
					else // Insert
					{
						// Insert path for SeqNum 0. It runs PreSave and validation in the same
						// order as the update path.
						operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						
						PreSave(operationResponse, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResponse.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!operationResponse.IsError)
						{
							// Inserts all 32 data columns in every case; SeqNum and the four audit
							// columns are not listed. The key comes back as the identity value.
							cmd.CommandText = @"INSERT INTO [dbo].[Recur_AR_Line] ([HeadSeqNum],[Status],[Pr_Code],[Units],[Roll_Num],[Style],[Color],[Line_Num],[Qty],[Net_Cost],[Grs_Cost],[Freight],[Price],[Line_Tot],[Width],[Length],[Prof_Perc],[Commission_Perc],[PBSeqNum],[ItemSeqNum],[JobCostDate],[CutDate],[Supplier],[SerialNo],[UseTaxLine],[Change],[InstallDate],[ColorSeqNum],[PriceListSeqNum],[UserReal1],[TotalLocked],[PriceLocked]) VALUES (@HeadSeqNum,@Status,@Pr_Code,@Units,@Roll_Num,@Style,@Color,@Line_Num,@Qty,@Net_Cost,@Grs_Cost,@Freight,@Price,@Line_Tot,@Width,@Length,@Prof_Perc,@Commission_Perc,@PBSeqNum,@ItemSeqNum,@JobCostDate,@CutDate,@Supplier,@SerialNo,@UseTaxLine,@Change,@InstallDate,@ColorSeqNum,@PriceListSeqNum,@UserReal1,@TotalLocked,@PriceLocked)";

							// Parameter names must match the VALUES list above one for one; a
							// missing parameter makes the command fail when it is executed.
							SqlHelper.AddWithValue(cmd, "@HeadSeqNum", HeadSeqNum);
							SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, Status));
							SqlHelper.AddWithValue(cmd, "@Pr_Code", Pr_Code);
							SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
							SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, Roll_Num));
							SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
							SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
							SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
							SqlHelper.AddWithValue(cmd, "@Qty", Qty);
							SqlHelper.AddWithValue(cmd, "@Net_Cost", Net_Cost);
							SqlHelper.AddWithValue(cmd, "@Grs_Cost", Grs_Cost);
							SqlHelper.AddWithValue(cmd, "@Freight", Freight);
							SqlHelper.AddWithValue(cmd, "@Price", Price);
							SqlHelper.AddWithValue(cmd, "@Line_Tot", Line_Tot);
							SqlHelper.AddWithValue(cmd, "@Width", Width);
							SqlHelper.AddWithValue(cmd, "@Length", Length);
							SqlHelper.AddWithValue(cmd, "@Prof_Perc", Prof_Perc);
							SqlHelper.AddWithValue(cmd, "@Commission_Perc", Commission_Perc);
							SqlHelper.AddWithValue(cmd, "@PBSeqNum", PBSeqNum);
							SqlHelper.AddWithValue(cmd, "@ItemSeqNum", ItemSeqNum);
							SqlHelper.AddWithValue(cmd, "@JobCostDate", JobCostDate);
							SqlHelper.AddWithValue(cmd, "@CutDate", CutDate);
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
							SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, SerialNo));
							SqlHelper.AddWithValue(cmd, "@UseTaxLine", UseTaxLine);
							SqlHelper.AddWithValue(cmd, "@Change", Change);
							SqlHelper.AddWithValue(cmd, "@InstallDate", InstallDate);
							SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
							SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
							SqlHelper.AddWithValue(cmd, "@UserReal1", UserReal1);
							SqlHelper.AddWithValue(cmd, "@TotalLocked", TotalLocked);
							SqlHelper.AddWithValue(cmd, "@PriceLocked", PriceLocked);

							// Execute insert

							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							// The result is recorded under "Save" whether or not it is an error,
							// so callers inspect the response rather than catch exceptions.
							operationResponse.AddResult("Save", response);
							if (!response.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh looks the row
								// up by SeqNum. If Refresh finds no row, SeqNum keeps the identity
								// while the cached fields keep their old values.
								SeqNum = response.Identity;
								Refresh();
							}

							// As on the update path, PostSave runs even if the insert itself
							// reported an error.
							PostSave(operationResponse, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions from any step end up here: the command, the SQL, Refresh, PreSave,
				// PostSave or the validator.
				LOG.Error(e);
				if (operationResponse == null)
				{
					// Needed when the failure came before a response existed. The operation is
					// chosen from SeqNum at that moment, so a failure after a successful insert is
					// labelled Update.
					operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operationResponse.AddResult("Save", e);
			}
			return operationResponse;
		}

		/// <summary>
		/// Re-reads this object's row by SeqNum and overwrites both copies of every column through
		/// Init. It returns true only when a row was found. It returns false, with no exception,
		/// when no row matches or anything throws. An exception inside Init can leave the columns
		/// read before it already overwritten.
		/// </summary>
		public override bool Refresh()
		{
			bool found = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY lists the columns in Init's order, reads with WITH(NOLOCK), which
					// lets SQL Server return uncommitted data, and ends with a space so a WHERE
					// clause can be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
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
				LOG.Error(e);
				found = false;
			}
			return found;
		}

		/// <summary>
		/// Returns a new instance for the key, or null both when no row matches and when an error
		/// occurred; the two cases are told apart only through the log.
		/// </summary>
		public static Recur_AR_Line Get(int SeqNum)
		{
			Recur_AR_Line instance = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read()) { instance = new Recur_AR_Line(rs); }
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				instance = null;
			}
			return instance;
		}

		/// <summary>
		/// The helper appends the condition on [SeqNum] for the given values after "WHERE ". Rows
		/// come back in whatever order the server chooses, not the order of the input list. On any
		/// error the result is an empty list, the same as when nothing matches.
		/// </summary>
		public static List<Recur_AR_Line> Get(List<int> SeqNum)
		{
			List<Recur_AR_Line> list = new List<Recur_AR_Line>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum); ;

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read()) { list.Add(new Recur_AR_Line(rs)); }
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// Discards any rows read before the failure, so callers never get a partial list.
				list = new List<Recur_AR_Line>();
			}
			return list;
		}

		/// <summary>
		/// Copies every cached field back into its property, undoing edits made since the last
		/// load, save or clone without touching the database. Afterwards Save finds no differences,
		/// and SeqNum returns to its cached value.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			HeadSeqNum = _headSeqNum;
			Status = _status;
			Pr_Code = _pr_Code;
			Units = _units;
			Roll_Num = _roll_Num;
			Style = _style;
			Color = _color;
			Line_Num = _line_Num;
			Qty = _qty;
			Net_Cost = _net_Cost;
			Grs_Cost = _grs_Cost;
			Freight = _freight;
			Price = _price;
			Line_Tot = _line_Tot;
			Width = _width;
			Length = _length;
			Prof_Perc = _prof_Perc;
			Commission_Perc = _commission_Perc;
			PBSeqNum = _pBSeqNum;
			ItemSeqNum = _itemSeqNum;
			JobCostDate = _jobCostDate;
			CutDate = _cutDate;
			Supplier = _supplier;
			SerialNo = _serialNo;
			UseTaxLine = _useTaxLine;
			Change = _change;
			InstallDate = _installDate;
			ColorSeqNum = _colorSeqNum;
			PriceListSeqNum = _priceListSeqNum;
			UserReal1 = _userReal1;
			TotalLocked = _totalLocked;
			PriceLocked = _priceLocked;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the row by SeqNum alone, with no LastChangedDateTime check and no PreSave. It
		/// runs validation first unless skipValidation is true, and, like Save, it reports
		/// exceptions through the response instead of throwing.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						operationResponse.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!operationResponse.IsError)
					{
						// Execute delete
						cmd.CommandText = "DELETE FROM [dbo].[Recur_AR_Line] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						// Any row state is deleted here, because unlike the update this WHERE
						// clause does not compare timestamps.
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponse.AddResult("Delete", response);
						// PostDelete runs before the result is checked, so it also sees failed
						// deletes.
						PostDelete(operationResponse);

						if (!response.IsError)
						{
							// On success the key and the audit fields are cleared in both copies,
							// so the object looks unsaved and a later Save inserts a new row from
							// the remaining property values.
							SeqNum = _seqNum = 0;
							_insertedBy = "";
							InsertedBy = _insertedBy;
							_insertedDateTime = null;
							InsertedDateTime = _insertedDateTime;
							_lastChangedBy = "";
							LastChangedBy = _lastChangedBy;
							_lastChangedDateTime = null;
							LastChangedDateTime = _lastChangedDateTime;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				operationResponse.AddResult("Delete", e);
			}
			return operationResponse;
		}

		/// <summary>
		/// Returns the table name only, with no key or values.
		/// </summary>
		public override string ToString()
		{
			return "Recur_AR_Line";
		}

		/// <summary>
		/// Identity is the key alone: two instances loaded for the same row are equal even if their
		/// other properties differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null) && (obj is Recur_AR_Line) && ((Recur_AR_Line)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Hashes the same single value Equals compares, keeping the two consistent; changing
		/// SeqNum after adding the object to a hash set or dictionary changes its hash.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion Override methods

		// SUPPLEMENTAL

		internal static string BASE_QUERY = "SELECT [Recur_AR_Line].[SeqNum],[Recur_AR_Line].[HeadSeqNum],[Recur_AR_Line].[Status],[Recur_AR_Line].[Pr_Code],[Recur_AR_Line].[Units],[Recur_AR_Line].[Roll_Num],[Recur_AR_Line].[Style],[Recur_AR_Line].[Color],[Recur_AR_Line].[Line_Num],[Recur_AR_Line].[Qty],[Recur_AR_Line].[Net_Cost],[Recur_AR_Line].[Grs_Cost],[Recur_AR_Line].[Freight],[Recur_AR_Line].[Price],[Recur_AR_Line].[Line_Tot],[Recur_AR_Line].[Width],[Recur_AR_Line].[Length],[Recur_AR_Line].[Prof_Perc],[Recur_AR_Line].[Commission_Perc],[Recur_AR_Line].[PBSeqNum],[Recur_AR_Line].[ItemSeqNum],[Recur_AR_Line].[JobCostDate],[Recur_AR_Line].[CutDate],[Recur_AR_Line].[Supplier],[Recur_AR_Line].[SerialNo],[Recur_AR_Line].[UseTaxLine],[Recur_AR_Line].[Change],[Recur_AR_Line].[InstallDate],[Recur_AR_Line].[ColorSeqNum],[Recur_AR_Line].[PriceListSeqNum],[Recur_AR_Line].[UserReal1],[Recur_AR_Line].[TotalLocked],[Recur_AR_Line].[PriceLocked],[Recur_AR_Line].[InsertedBy],[Recur_AR_Line].[InsertedDateTime],[Recur_AR_Line].[LastChangedBy],[Recur_AR_Line].[LastChangedDateTime] FROM [dbo].[Recur_AR_Line] WITH(NOLOCK) ";
		/// <summary>
		/// Returns every line whose HeadSeqNum equals the argument, or an empty list when none
		/// match or an error occurs. The query has no ORDER BY, so the lines are not guaranteed to
		/// come back in Line_Num order.
		/// </summary>
		public static List<Recur_AR_Line> GetFromRecurHeader(int inRecurHeadSeqNum)
		{
			List<Recur_AR_Line> list = new List<Recur_AR_Line>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY already ends in a space, so the leading space here only doubles
					// it, and the filter is passed as a parameter.
					cmd.CommandText = BASE_QUERY + " Where HeadSeqNum = @P1";
					SqlHelper.AddWithValue(cmd, "@P1", inRecurHeadSeqNum); ;

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read()) { list.Add(new Recur_AR_Line(rs)); }
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<Recur_AR_Line>();
			}
			return list;
		}

	}
}
