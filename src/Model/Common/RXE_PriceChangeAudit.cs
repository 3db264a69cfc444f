/*
 * Maps one row of the RXE_PriceChangeAudit table to an object whose public properties hold working
 * values and whose private fields hold the values last read from or written to the database. The
 * static Get methods and Refresh load rows through Init, which reads columns by ordinal in
 * BASE_QUERY order and sets both copies. Save inserts when SeqNum is 0. Otherwise it builds an
 * UPDATE naming only the columns whose property differs from its field, guarded by the row's
 * LastChangedDateTime, and on success calls Refresh so both copies match the stored row.
 * ResetFromCached discards edits, and Delete removes the row and zeroes the key.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// One instance stands for one table row, keyed by SeqNum. Every data column has a public
	/// auto-property and a private backing field of the same type. The two are kept apart on
	/// purpose: Save decides what to write by comparing them, so code that changes a value through
	/// the property marks that column as pending, while code that sets both marks it as already
	/// stored.
	/// </summary>
	public class RXE_PriceChangeAudit : AbstractModel
	{
		/// <summary>
		/// Each CN_ value is spelled exactly as the bracketed column name in the SQL text of this
		/// class, including CentsHight. Code elsewhere that builds queries from these constants
		/// depends on that match.
		/// </summary>
		public static readonly string TABLE = "RXE_PriceChangeAudit";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
		public static readonly string CN_PricelevelMapSeqNum = "PricelevelMapSeqNum";
		public static readonly string CN_PriceDate = "PriceDate";
		public static readonly string CN_Margin = "Margin";
		public static readonly string CN_FrtAmt = "FrtAmt";
		public static readonly string CN_FtrPlacement = "FtrPlacement";
		public static readonly string CN_FtrType = "FtrType";
		public static readonly string CN_OverHeadAmt = "OverHeadAmt";
		public static readonly string CN_OverHeadPlacement = "OverHeadPlacement";
		public static readonly string CN_OverHeadType = "OverHeadType";
		public static readonly string CN_EverGuardAmt = "EverGuardAmt";
		public static readonly string CN_EverGuardPlacement = "EverGuardPlacement";
		public static readonly string CN_EverGuardType = "EverGuardType";
		public static readonly string CN_PadAmt = "PadAmt";
		public static readonly string CN_PadPlacement = "PadPlacement";
		public static readonly string CN_PadType = "PadType";
		public static readonly string CN_LaborAmt = "LaborAmt";
		public static readonly string CN_LaborPlacement = "LaborPlacement";
		public static readonly string CN_LaborType = "LaborType";
		public static readonly string CN_User1Amt = "User1Amt";
		public static readonly string CN_User1Placement = "User1Placement";
		public static readonly string CN_User1Type = "User1Type";
		public static readonly string CN_User2Amt = "User2Amt";
		public static readonly string CN_User2Placement = "User2Placement";
		public static readonly string CN_User2Type = "User2Type";
		public static readonly string CN_User3Amt = "User3Amt";
		public static readonly string CN_User3Placement = "User3Placement";
		public static readonly string CN_User3Type = "User3Type";
		public static readonly string CN_User4Amt = "User4Amt";
		public static readonly string CN_User4Placement = "User4Placement";
		public static readonly string CN_User4Type = "User4Type";
		public static readonly string CN_User5Amt = "User5Amt";
		public static readonly string CN_User5Placement = "User5Placement";
		public static readonly string CN_User5Type = "User5Type";
		public static readonly string CN_User6Amt = "User6Amt";
		public static readonly string CN_User6Placement = "User6Placement";
		public static readonly string CN_User6Type = "User6Type";
		public static readonly string CN_RoundMethod = "RoundMethod";
		public static readonly string CN_DollarHigh = "DollarHigh";
		public static readonly string CN_DollarLow = "DollarLow";
		public static readonly string CN_CentsHight = "CentsHight";
		public static readonly string CN_CentsLow = "CentsLow";
		public static readonly string CN_CostUsed = "CostUsed";
		public static readonly string CN_CostDate = "CostDate";
		public static readonly string CN_Cents3 = "Cents3";
		public static readonly string CN_Cents4 = "Cents4";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Declared lengths for the string-backed columns. PriceDate and CostDate are stored as
		/// text, which is why Init reads them with GetString and converts them through
		/// Date.DateFromString instead of reading a date type.
		/// </summary>
		public static readonly int PRICEDATE_SIZE = 8;
		public static readonly int COSTDATE_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Select list shared by Refresh and both Get overloads. The column order here fixes the
		/// ordinals 0 to 50 that Init reads, so any column added, removed or moved here must be
		/// matched in Init. The string ends with a space so callers can append "WHERE ..."
		/// directly. WITH(NOLOCK) makes SQL Server read without taking shared locks, so a read may
		/// see changes from other transactions that are not yet committed.
		/// </summary>
		static internal string BASE_QUERY = "SELECT [RXE_PriceChangeAudit].[SeqNum],"+
												"[RXE_PriceChangeAudit].[PriceListSeqNum],"+
												"[RXE_PriceChangeAudit].[PricelevelMapSeqNum],"+
												"[RXE_PriceChangeAudit].[PriceDate],"+
												"[RXE_PriceChangeAudit].[Margin],"+
												"[RXE_PriceChangeAudit].[FrtAmt],"+
												"[RXE_PriceChangeAudit].[FtrPlacement],"+
												"[RXE_PriceChangeAudit].[FtrType],"+
												"[RXE_PriceChangeAudit].[OverHeadAmt],"+
												"[RXE_PriceChangeAudit].[OverHeadPlacement],"+
												"[RXE_PriceChangeAudit].[OverHeadType],"+
												"[RXE_PriceChangeAudit].[EverGuardAmt],"+
												"[RXE_PriceChangeAudit].[EverGuardPlacement],"+
												"[RXE_PriceChangeAudit].[EverGuardType],"+
												"[RXE_PriceChangeAudit].[PadAmt],"+
												"[RXE_PriceChangeAudit].[PadPlacement],"+
												"[RXE_PriceChangeAudit].[PadType],"+
												"[RXE_PriceChangeAudit].[LaborAmt],"+
												"[RXE_PriceChangeAudit].[LaborPlacement],"+
												"[RXE_PriceChangeAudit].[LaborType],"+
												"[RXE_PriceChangeAudit].[User1Amt],"+
												"[RXE_PriceChangeAudit].[User1Placement],"+
												"[RXE_PriceChangeAudit].[User1Type],"+
												"[RXE_PriceChangeAudit].[User2Amt],"+
												"[RXE_PriceChangeAudit].[User2Placement],"+
												"[RXE_PriceChangeAudit].[User2Type],"+
												"[RXE_PriceChangeAudit].[User3Amt],"+
												"[RXE_PriceChangeAudit].[User3Placement],"+
												"[RXE_PriceChangeAudit].[User3Type],"+
												"[RXE_PriceChangeAudit].[User4Amt],"+
												"[RXE_PriceChangeAudit].[User4Placement],"+
												"[RXE_PriceChangeAudit].[User4Type],"+
												"[RXE_PriceChangeAudit].[User5Amt],"+
												"[RXE_PriceChangeAudit].[User5Placement],"+
												"[RXE_PriceChangeAudit].[User5Type],"+
												"[RXE_PriceChangeAudit].[User6Amt],"+
												"[RXE_PriceChangeAudit].[User6Placement],"+
												"[RXE_PriceChangeAudit].[User6Type],"+
												"[RXE_PriceChangeAudit].[RoundMethod],"+
												"[RXE_PriceChangeAudit].[DollarHigh],"+
												"[RXE_PriceChangeAudit].[DollarLow],"+
												"[RXE_PriceChangeAudit].[CentsHight],"+
												"[RXE_PriceChangeAudit].[CentsLow],"+
												"[RXE_PriceChangeAudit].[CostUsed],"+
												"[RXE_PriceChangeAudit].[CostDate],"+
												"[RXE_PriceChangeAudit].[Cents3],"+
												"[RXE_PriceChangeAudit].[Cents4],"+
												"[RXE_PriceChangeAudit].[InsertedBy],"+
												"[RXE_PriceChangeAudit].[InsertedDateTime],"+
												"[RXE_PriceChangeAudit].[LastChangedBy],"+
												"[RXE_PriceChangeAudit].[LastChangedDateTime] "+
												"FROM [dbo].[RXE_PriceChangeAudit] WITH(NOLOCK) ";

		/// <summary>
		/// Every catch block in this class logs the exception here before turning it into a null, a
		/// false, an empty list or an error entry in the response.
		/// </summary>
		static private readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_PriceChangeAudit).FullName);

		#region Backing Fields
		/// <summary>
		/// Snapshot of the stored row. These fields change only when a row is read (Init), when a
		/// constructor sets them, or when Delete clears the key and audit fields. Save compares
		/// each property against its field here to find the columns to update, and ResetFromCached
		/// copies these values back into the properties.
		/// </summary>
		private int _seqNum;
		private int _priceListSeqNum;
		private int _pricelevelMapSeqNum;
		/// <summary>
		/// Reference to a Date object. It is null until a row is read or a value is assigned.
		/// </summary>
		private Zenlavo.Model.Types.Date _priceDate;
		private double _margin;
		private double _frtAmt;
		private int _ftrPlacement;
		private int _ftrType;
		private double _overHeadAmt;
		private int _overHeadPlacement;
		private int _overHeadType;
		private double _everGuardAmt;
		private int _everGuardPlacement;
		private int _everGuardType;
		private double _padAmt;
		private int _padPlacement;
		private int _padType;
		private double _laborAmt;
		private int _laborPlacement;
		private int _laborType;
		private double _user1Amt;
		private int _user1Placement;
		private int _user1Type;
		private double _user2Amt;
		private int _user2Placement;
		private int _user2Type;
		private double _user3Amt;
		private int _user3Placement;
		private int _user3Type;
		private double _user4Amt;
		private int _user4Placement;
		private int _user4Type;
		private double _user5Amt;
		private int _user5Placement;
		private int _user5Type;
		private double _user6Amt;
		private int _user6Placement;
		private int _user6Type;
		private int _roundMethod;
		private int _dollarHigh;
		private int _dollarLow;
		private int _centsHight;
		private int _centsLow;
		private double _costUsed;
		private Zenlavo.Model.Types.Date _costDate;
		private int _cents3;
		private int _cents4;
		/// <summary>
		/// The two user-name fields start as an empty string, not null. After a read they hold
		/// whatever EvalStringIgnoreTab returns for the stored text.
		/// </summary>
		private string _insertedBy;
		private System.DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private System.DateTime? _lastChangedDateTime;
		#endregion


		#region Constructors
		/// <summary>
		/// Sets each property and its backing field to the same default, so a new instance has no
		/// pending changes and a SeqNum of 0, which makes ExistsInDatabase false and sends the
		/// first Save down the insert path. AddOnInit receives true only from this constructor.
		/// Every other construction path runs this one first and then calls AddOnInit again with
		/// false.
		/// </summary>
		public RXE_PriceChangeAudit()
		{
			this.SeqNum = _seqNum = 0;
			this.PriceListSeqNum = _priceListSeqNum = 0;
			this.PricelevelMapSeqNum = _pricelevelMapSeqNum = 0;
			this.PriceDate = _priceDate = null;
			this.Margin = _margin = 0.0;
			this.FrtAmt = _frtAmt = 0.0;
			this.FtrPlacement = _ftrPlacement = 0;
			this.FtrType = _ftrType = 0;
			this.OverHeadAmt = _overHeadAmt = 0.0;
			this.OverHeadPlacement = _overHeadPlacement = 0;
			this.OverHeadType = _overHeadType = 0;
			this.EverGuardAmt = _everGuardAmt = 0.0;
			this.EverGuardPlacement = _everGuardPlacement = 0;
			this.EverGuardType = _everGuardType = 0;
			this.PadAmt = _padAmt = 0.0;
			this.PadPlacement = _padPlacement = 0;
			this.PadType = _padType = 0;
			this.LaborAmt = _laborAmt = 0.0;
			this.LaborPlacement = _laborPlacement = 0;
			this.LaborType = _laborType = 0;
			this.User1Amt = _user1Amt = 0.0;
			this.User1Placement = _user1Placement = 0;
			this.User1Type = _user1Type = 0;
			this.User2Amt = _user2Amt = 0.0;
			this.User2Placement = _user2Placement = 0;
			this.User2Type = _user2Type = 0;
			this.User3Amt = _user3Amt = 0.0;
			this.User3Placement = _user3Placement = 0;
			this.User3Type = _user3Type = 0;
			this.User4Amt = _user4Amt = 0.0;
			this.User4Placement = _user4Placement = 0;
			this.User4Type = _user4Type = 0;
			this.User5Amt = _user5Amt = 0.0;
			this.User5Placement = _user5Placement = 0;
			this.User5Type = _user5Type = 0;
			this.User6Amt = _user6Amt = 0.0;
			this.User6Placement = _user6Placement = 0;
			this.User6Type = _user6Type = 0;
			this.RoundMethod = _roundMethod = 0;
			this.DollarHigh = _dollarHigh = 0;
			this.DollarLow = _dollarLow = 0;
			this.CentsHight = _centsHight = 0;
			this.CentsLow = _centsLow = 0;
			this.CostUsed = _costUsed = 0.0;
			this.CostDate = _costDate = null;
			this.Cents3 = _cents3 = 0;
			this.Cents4 = _cents4 = 0;
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;
			// Runs after all defaults are in place, so any base-class hook sees a fully
			// initialised object.
			AddOnInit(true);
		}

		/// <summary>
		/// Copies the source's current property values, including any unsaved edits, into both the
		/// properties and the backing fields of the new object. The copy therefore starts with no
		/// pending changes relative to those values. With the default clearPrimaryKey of true,
		/// SeqNum stays 0, so saving the copy inserts a new row with the same contents. Passing
		/// false keeps the source's key, so the copy would update the source's row instead.
		/// </summary>
		public RXE_PriceChangeAudit(RXE_PriceChangeAudit rxe_pricechangeaudit, bool clearPrimaryKey = true) : this()
		{
			// If the source is null, the object keeps the defaults from this() and AddOnInit is
			// called only once, with true. If the source is not null, AddOnInit runs twice: true
			// from this(), then false below.
			if (rxe_pricechangeaudit != null)		{
				// The key is copied only when asked for. Leaving it at 0 is what routes the copy's
				// Save to INSERT.
				if(!clearPrimaryKey) { this.SeqNum = _seqNum = rxe_pricechangeaudit.SeqNum; }
				this.PriceListSeqNum = _priceListSeqNum = rxe_pricechangeaudit.PriceListSeqNum;
				this.PricelevelMapSeqNum = _pricelevelMapSeqNum = rxe_pricechangeaudit.PricelevelMapSeqNum;
				this.PriceDate = _priceDate = rxe_pricechangeaudit.PriceDate;
				this.Margin = _margin = rxe_pricechangeaudit.Margin;
				this.FrtAmt = _frtAmt = rxe_pricechangeaudit.FrtAmt;
				this.FtrPlacement = _ftrPlacement = rxe_pricechangeaudit.FtrPlacement;
				this.FtrType = _ftrType = rxe_pricechangeaudit.FtrType;
				this.OverHeadAmt = _overHeadAmt = rxe_pricechangeaudit.OverHeadAmt;
				this.OverHeadPlacement = _overHeadPlacement = rxe_pricechangeaudit.OverHeadPlacement;
				this.OverHeadType = _overHeadType = rxe_pricechangeaudit.OverHeadType;
				this.EverGuardAmt = _everGuardAmt = rxe_pricechangeaudit.EverGuardAmt;
				this.EverGuardPlacement = _everGuardPlacement = rxe_pricechangeaudit.EverGuardPlacement;
				this.EverGuardType = _everGuardType = rxe_pricechangeaudit.EverGuardType;
				this.PadAmt = _padAmt = rxe_pricechangeaudit.PadAmt;
				this.PadPlacement = _padPlacement = rxe_pricechangeaudit.PadPlacement;
				this.PadType = _padType = rxe_pricechangeaudit.PadType;
				this.LaborAmt = _laborAmt = rxe_pricechangeaudit.LaborAmt;
				this.LaborPlacement = _laborPlacement = rxe_pricechangeaudit.LaborPlacement;
				this.LaborType = _laborType = rxe_pricechangeaudit.LaborType;
				this.User1Amt = _user1Amt = rxe_pricechangeaudit.User1Amt;
				this.User1Placement = _user1Placement = rxe_pricechangeaudit.User1Placement;
				this.User1Type = _user1Type = rxe_pricechangeaudit.User1Type;
				this.User2Amt = _user2Amt = rxe_pricechangeaudit.User2Amt;
				this.User2Placement = _user2Placement = rxe_pricechangeaudit.User2Placement;
				this.User2Type = _user2Type = rxe_pricechangeaudit.User2Type;
				this.User3Amt = _user3Amt = rxe_pricechangeaudit.User3Amt;
				this.User3Placement = _user3Placement = rxe_pricechangeaudit.User3Placement;
				this.User3Type = _user3Type = rxe_pricechangeaudit.User3Type;
				this.User4Amt = _user4Amt = rxe_pricechangeaudit.User4Amt;
				this.User4Placement = _user4Placement = rxe_pricechangeaudit.User4Placement;
				this.User4Type = _user4Type = rxe_pricechangeaudit.User4Type;
				this.User5Amt = _user5Amt = rxe_pricechangeaudit.User5Amt;
				this.User5Placement = _user5Placement = rxe_pricechangeaudit.User5Placement;
				this.User5Type = _user5Type = rxe_pricechangeaudit.User5Type;
				this.User6Amt = _user6Amt = rxe_pricechangeaudit.User6Amt;
				this.User6Placement = _user6Placement = rxe_pricechangeaudit.User6Placement;
				this.User6Type = _user6Type = rxe_pricechangeaudit.User6Type;
				this.RoundMethod = _roundMethod = rxe_pricechangeaudit.RoundMethod;
				this.DollarHigh = _dollarHigh = rxe_pricechangeaudit.DollarHigh;
				this.DollarLow = _dollarLow = rxe_pricechangeaudit.DollarLow;
				this.CentsHight = _centsHight = rxe_pricechangeaudit.CentsHight;
				this.CentsLow = _centsLow = rxe_pricechangeaudit.CentsLow;
				this.CostUsed = _costUsed = rxe_pricechangeaudit.CostUsed;
				this.CostDate = _costDate = rxe_pricechangeaudit.CostDate;
				this.Cents3 = _cents3 = rxe_pricechangeaudit.Cents3;
				this.Cents4 = _cents4 = rxe_pricechangeaudit.Cents4;
				// The audit columns have internal setters, so only code in this assembly can copy
				// them like this. Save never writes them, so copied values matter only until the
				// next Refresh replaces them.
				this.InsertedBy = _insertedBy = rxe_pricechangeaudit.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = rxe_pricechangeaudit.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = rxe_pricechangeaudit.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = rxe_pricechangeaudit.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by the Get methods to build an object from the current row of an open reader. The
		/// reader must already be positioned on a row by Read() and must come from a query whose
		/// select list is BASE_QUERY, because Init reads columns by position.
		/// </summary>
		internal RXE_PriceChangeAudit(SqlDataReader rs) : this()
		{
			// Init overwrites the defaults that this() set, in both the properties and the backing
			// fields.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads ordinals 0 to 50 in the order of BASE_QUERY and writes each value to both the
		/// property and its backing field. This makes the object match the stored row and discards
		/// any unsaved edits. Refresh relies on that after a save. The typed getters such as
		/// GetInt32, GetDouble and GetString are called with no null check, so those columns are
		/// expected to hold values. Only the two DateTime columns go through GetNullableDate and
		/// can come back as null.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.PriceListSeqNum = _priceListSeqNum = rs.GetInt32(1);
			this.PricelevelMapSeqNum = _pricelevelMapSeqNum = rs.GetInt32(2);
			// The stored text for the date goes through Date.DateFromString. Ordinal 44 for
			// CostDate is handled the same way.
			this.PriceDate = _priceDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(3));
			this.Margin = _margin = rs.GetDouble(4);
			this.FrtAmt = _frtAmt = rs.GetDouble(5);
			this.FtrPlacement = _ftrPlacement = rs.GetInt32(6);
			this.FtrType = _ftrType = rs.GetInt32(7);
			this.OverHeadAmt = _overHeadAmt = rs.GetDouble(8);
			this.OverHeadPlacement = _overHeadPlacement = rs.GetInt32(9);
			this.OverHeadType = _overHeadType = rs.GetInt32(10);
			this.EverGuardAmt = _everGuardAmt = rs.GetDouble(11);
			this.EverGuardPlacement = _everGuardPlacement = rs.GetInt32(12);
			this.EverGuardType = _everGuardType = rs.GetInt32(13);
			this.PadAmt = _padAmt = rs.GetDouble(14);
			this.PadPlacement = _padPlacement = rs.GetInt32(15);
			this.PadType = _padType = rs.GetInt32(16);
			this.LaborAmt = _laborAmt = rs.GetDouble(17);
			this.LaborPlacement = _laborPlacement = rs.GetInt32(18);
			this.LaborType = _laborType = rs.GetInt32(19);
			this.User1Amt = _user1Amt = rs.GetDouble(20);
			this.User1Placement = _user1Placement = rs.GetInt32(21);
			this.User1Type = _user1Type = rs.GetInt32(22);
			this.User2Amt = _user2Amt = rs.GetDouble(23);
			this.User2Placement = _user2Placement = rs.GetInt32(24);
			this.User2Type = _user2Type = rs.GetInt32(25);
			this.User3Amt = _user3Amt = rs.GetDouble(26);
			this.User3Placement = _user3Placement = rs.GetInt32(27);
			this.User3Type = _user3Type = rs.GetInt32(28);
			this.User4Amt = _user4Amt = rs.GetDouble(29);
			this.User4Placement = _user4Placement = rs.GetInt32(30);
			this.User4Type = _user4Type = rs.GetInt32(31);
			this.User5Amt = _user5Amt = rs.GetDouble(32);
			this.User5Placement = _user5Placement = rs.GetInt32(33);
			this.User5Type = _user5Type = rs.GetInt32(34);
			this.User6Amt = _user6Amt = rs.GetDouble(35);
			this.User6Placement = _user6Placement = rs.GetInt32(36);
			this.User6Type = _user6Type = rs.GetInt32(37);
			this.RoundMethod = _roundMethod = rs.GetInt32(38);
			this.DollarHigh = _dollarHigh = rs.GetInt32(39);
			this.DollarLow = _dollarLow = rs.GetInt32(40);
			this.CentsHight = _centsHight = rs.GetInt32(41);
			this.CentsLow = _centsLow = rs.GetInt32(42);
			this.CostUsed = _costUsed = rs.GetDouble(43);
			this.CostDate = _costDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(44));
			this.Cents3 = _cents3 = rs.GetInt32(45);
			this.Cents4 = _cents4 = rs.GetInt32(46);
			// User-name text passes through EvalStringIgnoreTab before being stored, so the
			// property may differ from the raw column text. These values are never written back by
			// Save, so the difference cannot produce an update.
			this.InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(47));
			// Ordinal 48 is passed to GetNullableDate together with the reader. The result is
			// assigned to a DateTime?, so a missing value arrives here as null.
			this.InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 48);
			this.LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(49));
			this.LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 50);
		}

		public void Merge(RXE_PriceChangeAudit rxe_pricechangeaudit)
		{
			if(rxe_pricechangeaudit != null)
			{
				this.PriceListSeqNum = rxe_pricechangeaudit.PriceListSeqNum;
				this.PricelevelMapSeqNum = rxe_pricechangeaudit.PricelevelMapSeqNum;
				this.PriceDate = rxe_pricechangeaudit.PriceDate;
				this.Margin = rxe_pricechangeaudit.Margin;
				this.FrtAmt = rxe_pricechangeaudit.FrtAmt;
				this.FtrPlacement = rxe_pricechangeaudit.FtrPlacement;
				this.FtrType = rxe_pricechangeaudit.FtrType;
				this.OverHeadAmt = rxe_pricechangeaudit.OverHeadAmt;
				this.OverHeadPlacement = rxe_pricechangeaudit.OverHeadPlacement;
				this.OverHeadType = rxe_pricechangeaudit.OverHeadType;
				this.EverGuardAmt = rxe_pricechangeaudit.EverGuardAmt;
				this.EverGuardPlacement = rxe_pricechangeaudit.EverGuardPlacement;
				this.EverGuardType = rxe_pricechangeaudit.EverGuardType;
				this.PadAmt = rxe_pricechangeaudit.PadAmt;
				this.PadPlacement = rxe_pricechangeaudit.PadPlacement;
				this.PadType = rxe_pricechangeaudit.PadType;
				this.LaborAmt = rxe_pricechangeaudit.LaborAmt;
				this.LaborPlacement = rxe_pricechangeaudit.LaborPlacement;
				this.LaborType = rxe_pricechangeaudit.LaborType;
				this.User1Amt = rxe_pricechangeaudit.User1Amt;
				this.User1Placement = rxe_pricechangeaudit.User1Placement;
				this.User1Type = rxe_pricechangeaudit.User1Type;
				this.User2Amt = rxe_pricechangeaudit.User2Amt;
				this.User2Placement = rxe_pricechangeaudit.User2Placement;
				this.User2Type = rxe_pricechangeaudit.User2Type;
				this.User3Amt = rxe_pricechangeaudit.User3Amt;
				this.User3Placement = rxe_pricechangeaudit.User3Placement;
				this.User3Type = rxe_pricechangeaudit.User3Type;
				this.User4Amt = rxe_pricechangeaudit.User4Amt;
				this.User4Placement = rxe_pricechangeaudit.User4Placement;
				this.User4Type = rxe_pricechangeaudit.User4Type;
				this.User5Amt = rxe_pricechangeaudit.User5Amt;
				this.User5Placement = rxe_pricechangeaudit.User5Placement;
				this.User5Type = rxe_pricechangeaudit.User5Type;
				this.User6Amt = rxe_pricechangeaudit.User6Amt;
				this.User6Placement = rxe_pricechangeaudit.User6Placement;
				this.User6Type = rxe_pricechangeaudit.User6Type;
				this.RoundMethod = rxe_pricechangeaudit.RoundMethod;
				this.DollarHigh = rxe_pricechangeaudit.DollarHigh;
				this.DollarLow = rxe_pricechangeaudit.DollarLow;
				this.CentsHight = rxe_pricechangeaudit.CentsHight;
				this.CentsLow = rxe_pricechangeaudit.CentsLow;
				this.CostUsed = rxe_pricechangeaudit.CostUsed;
				this.CostDate = rxe_pricechangeaudit.CostDate;
				this.Cents3 = rxe_pricechangeaudit.Cents3;
				this.Cents4 = rxe_pricechangeaudit.Cents4;
				// The audit values are copied into the properties too. Save never sends them to
				// the database, and Refresh or Init replaces them.
				this.InsertedBy = rxe_pricechangeaudit.InsertedBy;
				this.InsertedDateTime = rxe_pricechangeaudit.InsertedDateTime;
				this.LastChangedBy = rxe_pricechangeaudit.LastChangedBy;
				this.LastChangedDateTime = rxe_pricechangeaudit.LastChangedDateTime;
			}
			// AddOnInit(false) runs even when the argument is null and nothing was merged.
			AddOnInit(false);
		}
		#endregion


		#region Properties
		/// <summary>
		/// Identity of the row, assigned from the insert result in Save and cleared to 0 by Delete.
		/// Its setter is internal, so outside code cannot point an instance at a different row.
		/// Zero means the object is not stored, and ExistsInDatabase, Equals and GetHashCode all
		/// depend on it.
		/// </summary>
		public int SeqNum
		{
			get;
			internal set;
		}

		public int PriceListSeqNum
		{
			get;
			set;
		}

		public int PricelevelMapSeqNum
		{
			get;
			set;
		}

		/// <summary>
		/// Stored as text in the table. Save detects a change here with the != operator on the Date
		/// type, so whether an equal date held in a new Date instance counts as a change depends on
		/// how that type defines the operator.
		/// </summary>
		public Zenlavo.Model.Types.Date PriceDate
		{
			get;
			set;
		}

		/// <summary>
		/// The amount columns are doubles compared with exact != in Save. A value that differs from
		/// the stored one only by rounding, for example 0.1 + 0.2 against 0.3, counts as changed
		/// and is written.
		/// </summary>
		public double Margin
		{
			get;
			set;
		}

		public double FrtAmt
		{
			get;
			set;
		}

		public int FtrPlacement
		{
			get;
			set;
		}

		public int FtrType
		{
			get;
			set;
		}

		public double OverHeadAmt
		{
			get;
			set;
		}

		public int OverHeadPlacement
		{
			get;
			set;
		}

		public int OverHeadType
		{
			get;
			set;
		}

		public double EverGuardAmt
		{
			get;
			set;
		}

		public int EverGuardPlacement
		{
			get;
			set;
		}

		public int EverGuardType
		{
			get;
			set;
		}

		public double PadAmt
		{
			get;
			set;
		}

		public int PadPlacement
		{
			get;
			set;
		}

		public int PadType
		{
			get;
			set;
		}

		public double LaborAmt
		{
			get;
			set;
		}

		public int LaborPlacement
		{
			get;
			set;
		}

		public int LaborType
		{
			get;
			set;
		}

		public double User1Amt
		{
			get;
			set;
		}

		public int User1Placement
		{
			get;
			set;
		}

		public int User1Type
		{
			get;
			set;
		}

		public double User2Amt
		{
			get;
			set;
		}

		public int User2Placement
		{
			get;
			set;
		}

		public int User2Type
		{
			get;
			set;
		}

		public double User3Amt
		{
			get;
			set;
		}

		public int User3Placement
		{
			get;
			set;
		}

		public int User3Type
		{
			get;
			set;
		}

		public double User4Amt
		{
			get;
			set;
		}

		public int User4Placement
		{
			get;
			set;
		}

		public int User4Type
		{
			get;
			set;
		}

		public double User5Amt
		{
			get;
			set;
		}

		public int User5Placement
		{
			get;
			set;
		}

		public int User5Type
		{
			get;
			set;
		}

		public double User6Amt
		{
			get;
			set;
		}

		public int User6Placement
		{
			get;
			set;
		}

		public int User6Type
		{
			get;
			set;
		}

		/// <summary>
		/// RoundMethod and the Dollar and Cents columns below are plain integers. Nothing in this
		/// class checks their range, so any limits must come from the validator that Save and
		/// Delete call.
		/// </summary>
		public int RoundMethod
		{
			get;
			set;
		}

		public int DollarHigh
		{
			get;
			set;
		}

		public int DollarLow
		{
			get;
			set;
		}

		public int CentsHight
		{
			get;
			set;
		}

		public int CentsLow
		{
			get;
			set;
		}

		public double CostUsed
		{
			get;
			set;
		}

		public Zenlavo.Model.Types.Date CostDate
		{
			get;
			set;
		}

		public int Cents3
		{
			get;
			set;
		}

		public int Cents4
		{
			get;
			set;
		}

		/// <summary>
		/// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime have internal
		/// setters and appear in neither the INSERT nor the UPDATE text. Their values come only
		/// from reads through Init, so they reflect whatever the database holds for the row.
		/// </summary>
		public string InsertedBy
		{
			get;
			internal set;
		}

		public System.DateTime? InsertedDateTime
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
		/// Save's UPDATE requires the stored LastChangedDateTime to equal this value. Code that
		/// edits it in the same assembly changes which row version an update will match.
		/// </summary>
		public System.DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		/// <summary>
		/// Relies on SeqNum staying 0 for any object that has not been inserted or has been
		/// deleted, so it assumes the table never holds a row with key 0.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return SeqNum!=0;
			}
		}

		/// <summary>
		/// Exact inverse of ExistsInDatabase. It is true both for new objects and for objects
		/// cleared by a successful Delete.
		/// </summary>
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// Returns "0" for an object that has not been saved yet.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Returns the table name constant, so every instance has the same friendly name.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return RXE_PriceChangeAudit.TABLE;
			}
		}
		#endregion


		#region Database Methods
		/// <summary>
		/// Inserts when SeqNum is 0 and updates otherwise. Both paths run PreSave first, then the
		/// validator (unless skipValidation is set), then the SQL, then PostSave. They touch the
		/// database only if the response holds no error by then. On success, each path calls
		/// Refresh so the properties and backing fields both equal the stored row. Errors are not
		/// thrown: a failure from PreSave, the validator or the SQL ends up in the returned
		/// OperationResponseList, and exceptions are caught and added to it as well.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList retval = null;
			IDataValidator validator = null;
			try
			{
				// The command comes from DbLogon.SqlCommand and is disposed when this block ends.
				// Parameters are added to it one by one below, so each parameter name must appear
				// in the command text exactly once.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The branch is chosen once, before anything runs. An insert that sets SeqNum
					// does not switch this call onto the update path.
					if(ExistsInDatabase)
					{
						retval = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(retval, skipValidation);
						if(!skipValidation)
						{
							validator = this.GetDataValidator();
							// The validator result is stored on the response, and the IsError
							// check just below is what lets it block the write.
							retval.Validation = validator.Validate(ModelOperation.Update);
						}

						// The check also covers errors that PreSave placed on the response. If it
						// fails, no SQL runs and PostSave is not called.
						if(!retval.IsError)
						{
							bool first=true;
							// When nothing differs from the snapshot, the SET list stays empty and
							// the text would read "SET  WHERE", so this flag also keeps that
							// incomplete statement from running.
							bool saveRequired = false; //Don't execute update command unless we have to
							cmd.CommandText = "UPDATE [dbo].[RXE_PriceChangeAudit] SET ";
							// first starts true and is set false once a column has been
							// appended. A comma is emitted only when first is already false,
							// so the first changed column gets none. For example, changing Margin
							// and PadAmt yields "SET [Margin]=@Margin,[PadAmt]=@PadAmt".
							if(this.PriceListSeqNum!=_priceListSeqNum) { cmd.CommandText += (!first ? "," : "")+"[PriceListSeqNum]=@PriceListSeqNum"; SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", this.PriceListSeqNum); saveRequired=true; first = false; };
							// Each column below follows the same pattern as the line above. The
							// column goes into the SET list only when its property differs from
							// its backing field. For example, with PriceListSeqNum loaded as 12
							// and set to 15, the list gains [PriceListSeqNum]=@PriceListSeqNum
							// with value 15. SeqNum and the four audit columns are never compared,
							// so this statement never changes them.
							if(this.PricelevelMapSeqNum!=_pricelevelMapSeqNum) { cmd.CommandText += (!first ? "," : "")+"[PricelevelMapSeqNum]=@PricelevelMapSeqNum"; SqlHelper.AddWithValue(cmd, "@PricelevelMapSeqNum", this.PricelevelMapSeqNum); saveRequired=true; first = false; };
							if(this.PriceDate!=_priceDate) { cmd.CommandText += (!first ? "," : "")+"[PriceDate]=@PriceDate"; SqlHelper.AddWithValue(cmd, "@PriceDate", this.PriceDate); saveRequired=true; first = false; };
							if(this.Margin!=_margin) { cmd.CommandText += (!first ? "," : "")+"[Margin]=@Margin"; SqlHelper.AddWithValue(cmd, "@Margin", this.Margin); saveRequired=true; first = false; };
							if(this.FrtAmt!=_frtAmt) { cmd.CommandText += (!first ? "," : "")+"[FrtAmt]=@FrtAmt"; SqlHelper.AddWithValue(cmd, "@FrtAmt", this.FrtAmt); saveRequired=true; first = false; };
							if(this.FtrPlacement!=_ftrPlacement) { cmd.CommandText += (!first ? "," : "")+"[FtrPlacement]=@FtrPlacement"; SqlHelper.AddWithValue(cmd, "@FtrPlacement", this.FtrPlacement); saveRequired=true; first = false; };
							if(this.FtrType!=_ftrType) { cmd.CommandText += (!first ? "," : "")+"[FtrType]=@FtrType"; SqlHelper.AddWithValue(cmd, "@FtrType", this.FtrType); saveRequired=true; first = false; };
							if(this.OverHeadAmt!=_overHeadAmt) { cmd.CommandText += (!first ? "," : "")+"[OverHeadAmt]=@OverHeadAmt"; SqlHelper.AddWithValue(cmd, "@OverHeadAmt", this.OverHeadAmt); saveRequired=true; first = false; };
							if(this.OverHeadPlacement!=_overHeadPlacement) { cmd.CommandText += (!first ? "," : "")+"[OverHeadPlacement]=@OverHeadPlacement"; SqlHelper.AddWithValue(cmd, "@OverHeadPlacement", this.OverHeadPlacement); saveRequired=true; first = false; };
							if(this.OverHeadType!=_overHeadType) { cmd.CommandText += (!first ? "," : "")+"[OverHeadType]=@OverHeadType"; SqlHelper.AddWithValue(cmd, "@OverHeadType", this.OverHeadType); saveRequired=true; first = false; };
							if(this.EverGuardAmt!=_everGuardAmt) { cmd.CommandText += (!first ? "," : "")+"[EverGuardAmt]=@EverGuardAmt"; SqlHelper.AddWithValue(cmd, "@EverGuardAmt", this.EverGuardAmt); saveRequired=true; first = false; };
							if(this.EverGuardPlacement!=_everGuardPlacement) { cmd.CommandText += (!first ? "," : "")+"[EverGuardPlacement]=@EverGuardPlacement"; SqlHelper.AddWithValue(cmd, "@EverGuardPlacement", this.EverGuardPlacement); saveRequired=true; first = false; };
							if(this.EverGuardType!=_everGuardType) { cmd.CommandText += (!first ? "," : "")+"[EverGuardType]=@EverGuardType"; SqlHelper.AddWithValue(cmd, "@EverGuardType", this.EverGuardType); saveRequired=true; first = false; };
							if(this.PadAmt!=_padAmt) { cmd.CommandText += (!first ? "," : "")+"[PadAmt]=@PadAmt"; SqlHelper.AddWithValue(cmd, "@PadAmt", this.PadAmt); saveRequired=true; first = false; };
							if(this.PadPlacement!=_padPlacement) { cmd.CommandText += (!first ? "," : "")+"[PadPlacement]=@PadPlacement"; SqlHelper.AddWithValue(cmd, "@PadPlacement", this.PadPlacement); saveRequired=true; first = false; };
							if(this.PadType!=_padType) { cmd.CommandText += (!first ? "," : "")+"[PadType]=@PadType"; SqlHelper.AddWithValue(cmd, "@PadType", this.PadType); saveRequired=true; first = false; };
							if(this.LaborAmt!=_laborAmt) { cmd.CommandText += (!first ? "," : "")+"[LaborAmt]=@LaborAmt"; SqlHelper.AddWithValue(cmd, "@LaborAmt", this.LaborAmt); saveRequired=true; first = false; };
							if(this.LaborPlacement!=_laborPlacement) { cmd.CommandText += (!first ? "," : "")+"[LaborPlacement]=@LaborPlacement"; SqlHelper.AddWithValue(cmd, "@LaborPlacement", this.LaborPlacement); saveRequired=true; first = false; };
							if(this.LaborType!=_laborType) { cmd.CommandText += (!first ? "," : "")+"[LaborType]=@LaborType"; SqlHelper.AddWithValue(cmd, "@LaborType", this.LaborType); saveRequired=true; first = false; };
							if(this.User1Amt!=_user1Amt) { cmd.CommandText += (!first ? "," : "")+"[User1Amt]=@User1Amt"; SqlHelper.AddWithValue(cmd, "@User1Amt", this.User1Amt); saveRequired=true; first = false; };
							if(this.User1Placement!=_user1Placement) { cmd.CommandText += (!first ? "," : "")+"[User1Placement]=@User1Placement"; SqlHelper.AddWithValue(cmd, "@User1Placement", this.User1Placement); saveRequired=true; first = false; };
							if(this.User1Type!=_user1Type) { cmd.CommandText += (!first ? "," : "")+"[User1Type]=@User1Type"; SqlHelper.AddWithValue(cmd, "@User1Type", this.User1Type); saveRequired=true; first = false; };
							if(this.User2Amt!=_user2Amt) { cmd.CommandText += (!first ? "," : "")+"[User2Amt]=@User2Amt"; SqlHelper.AddWithValue(cmd, "@User2Amt", this.User2Amt); saveRequired=true; first = false; };
							if(this.User2Placement!=_user2Placement) { cmd.CommandText += (!first ? "," : "")+"[User2Placement]=@User2Placement"; SqlHelper.AddWithValue(cmd, "@User2Placement", this.User2Placement); saveRequired=true; first = false; };
							if(this.User2Type!=_user2Type) { cmd.CommandText += (!first ? "," : "")+"[User2Type]=@User2Type"; SqlHelper.AddWithValue(cmd, "@User2Type", this.User2Type); saveRequired=true; first = false; };
							if(this.User3Amt!=_user3Amt) { cmd.CommandText += (!first ? "," : "")+"[User3Amt]=@User3Amt"; SqlHelper.AddWithValue(cmd, "@User3Amt", this.User3Amt); saveRequired=true; first = false; };
							if(this.User3Placement!=_user3Placement) { cmd.CommandText += (!first ? "," : "")+"[User3Placement]=@User3Placement"; SqlHelper.AddWithValue(cmd, "@User3Placement", this.User3Placement); saveRequired=true; first = false; };
							if(this.User3Type!=_user3Type) { cmd.CommandText += (!first ? "," : "")+"[User3Type]=@User3Type"; SqlHelper.AddWithValue(cmd, "@User3Type", this.User3Type); saveRequired=true; first = false; };
							if(this.User4Amt!=_user4Amt) { cmd.CommandText += (!first ? "," : "")+"[User4Amt]=@User4Amt"; SqlHelper.AddWithValue(cmd, "@User4Amt", this.User4Amt); saveRequired=true; first = false; };
							if(this.User4Placement!=_user4Placement) { cmd.CommandText += (!first ? "," : "")+"[User4Placement]=@User4Placement"; SqlHelper.AddWithValue(cmd, "@User4Placement", this.User4Placement); saveRequired=true; first = false; };
							if(this.User4Type!=_user4Type) { cmd.CommandText += (!first ? "," : "")+"[User4Type]=@User4Type"; SqlHelper.AddWithValue(cmd, "@User4Type", this.User4Type); saveRequired=true; first = false; };
							if(this.User5Amt!=_user5Amt) { cmd.CommandText += (!first ? "," : "")+"[User5Amt]=@User5Amt"; SqlHelper.AddWithValue(cmd, "@User5Amt", this.User5Amt); saveRequired=true; first = false; };
							if(this.User5Placement!=_user5Placement) { cmd.CommandText += (!first ? "," : "")+"[User5Placement]=@User5Placement"; SqlHelper.AddWithValue(cmd, "@User5Placement", this.User5Placement); saveRequired=true; first = false; };
							if(this.User5Type!=_user5Type) { cmd.CommandText += (!first ? "," : "")+"[User5Type]=@User5Type"; SqlHelper.AddWithValue(cmd, "@User5Type", this.User5Type); saveRequired=true; first = false; };
							if(this.User6Amt!=_user6Amt) { cmd.CommandText += (!first ? "," : "")+"[User6Amt]=@User6Amt"; SqlHelper.AddWithValue(cmd, "@User6Amt", this.User6Amt); saveRequired=true; first = false; };
							if(this.User6Placement!=_user6Placement) { cmd.CommandText += (!first ? "," : "")+"[User6Placement]=@User6Placement"; SqlHelper.AddWithValue(cmd, "@User6Placement", this.User6Placement); saveRequired=true; first = false; };
							if(this.User6Type!=_user6Type) { cmd.CommandText += (!first ? "," : "")+"[User6Type]=@User6Type"; SqlHelper.AddWithValue(cmd, "@User6Type", this.User6Type); saveRequired=true; first = false; };
							if(this.RoundMethod!=_roundMethod) { cmd.CommandText += (!first ? "," : "")+"[RoundMethod]=@RoundMethod"; SqlHelper.AddWithValue(cmd, "@RoundMethod", this.RoundMethod); saveRequired=true; first = false; };
							if(this.DollarHigh!=_dollarHigh) { cmd.CommandText += (!first ? "," : "")+"[DollarHigh]=@DollarHigh"; SqlHelper.AddWithValue(cmd, "@DollarHigh", this.DollarHigh); saveRequired=true; first = false; };
							if(this.DollarLow!=_dollarLow) { cmd.CommandText += (!first ? "," : "")+"[DollarLow]=@DollarLow"; SqlHelper.AddWithValue(cmd, "@DollarLow", this.DollarLow); saveRequired=true; first = false; };
							if(this.CentsHight!=_centsHight) { cmd.CommandText += (!first ? "," : "")+"[CentsHight]=@CentsHight"; SqlHelper.AddWithValue(cmd, "@CentsHight", this.CentsHight); saveRequired=true; first = false; };
							if(this.CentsLow!=_centsLow) { cmd.CommandText += (!first ? "," : "")+"[CentsLow]=@CentsLow"; SqlHelper.AddWithValue(cmd, "@CentsLow", this.CentsLow); saveRequired=true; first = false; };
							if(this.CostUsed!=_costUsed) { cmd.CommandText += (!first ? "," : "")+"[CostUsed]=@CostUsed"; SqlHelper.AddWithValue(cmd, "@CostUsed", this.CostUsed); saveRequired=true; first = false; };
							if(this.CostDate!=_costDate) { cmd.CommandText += (!first ? "," : "")+"[CostDate]=@CostDate"; SqlHelper.AddWithValue(cmd, "@CostDate", this.CostDate); saveRequired=true; first = false; };
							if(this.Cents3!=_cents3) { cmd.CommandText += (!first ? "," : "")+"[Cents3]=@Cents3"; SqlHelper.AddWithValue(cmd, "@Cents3", this.Cents3); saveRequired=true; first = false; };
							if(this.Cents4!=_cents4) { cmd.CommandText += (!first ? "," : "")+"[Cents4]=@Cents4"; SqlHelper.AddWithValue(cmd, "@Cents4", this.Cents4); saveRequired=true; first = false; };
							// The key condition is added even when no column changed, because the
							// text is only executed when saveRequired is set.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// Uses the current SeqNum. Because its setter is internal, this
							// normally equals the stored key.
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							//Add optimistic condition if timestamp field maintained
							if(this.LastChangedDateTime == null)
							{
								// The row matches only if its timestamp is still what this object
								// last read. A null needs IS NULL, because an equality test
								// against a NULL parameter never matches in SQL. For example, with
								// Margin the only change and no stored timestamp, the final text
								// is "UPDATE [dbo].[RXE_PriceChangeAudit] SET [Margin]=@Margin
								// WHERE [SeqNum]=@SeqNum AND [LastChangedDateTime] IS NULL".
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// Compares against the timestamp loaded by the last Init. If
								// another writer has changed the row since then, the WHERE clause
								// matches no row and the helper's result reports the outcome.
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							// When nothing changed, no statement runs and no "Save" result is
							// added, but PostSave still runs below.
							if(saveRequired)
							{
								// The second argument is passed to the helper along with the
								// command. The SqlResponse it returns decides whether the object
								// is reloaded.
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd,1);
								retval.AddResult("Save", result);
								if(!result.IsError)
								{
									// Reloads the row so that the backing fields take on the
									// just-written values and LastChangedDateTime takes on the
									// stored timestamp, which the next update's condition needs.
									// Without this step, the same columns would be sent again on
									// the next Save and the timestamp check could fail. Refresh
									// returns a bool that is not checked here.
									Refresh();
								}
							}

							// PostSave runs whether the update succeeded, failed or was skipped,
							// as long as validation passed.
							PostSave(retval, skipValidation);
						}
					}
					else
					{
						// Insert path, taken when SeqNum is 0. That covers new objects, copies
						// made with clearPrimaryKey, and objects cleared by Delete.
						retval = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(retval, skipValidation);
						if(!skipValidation)
						{
							validator = this.GetDataValidator();
							retval.Validation = validator.Validate(ModelOperation.Insert);
						}

						if(!retval.IsError)
						{
							// Writes all 46 editable columns regardless of the backing fields.
							// SeqNum is left to the database identity, and the four audit columns
							// are not listed, so the table supplies their values.
							cmd.CommandText = "INSERT INTO [dbo].[RXE_PriceChangeAudit] ([PriceListSeqNum],[PricelevelMapSeqNum],[PriceDate],[Margin],[FrtAmt],[FtrPlacement],[FtrType],[OverHeadAmt],[OverHeadPlacement],[OverHeadType],[EverGuardAmt],[EverGuardPlacement],[EverGuardType],[PadAmt],[PadPlacement],[PadType],[LaborAmt],[LaborPlacement],[LaborType],[User1Amt],[User1Placement],[User1Type],[User2Amt],[User2Placement],[User2Type],[User3Amt],[User3Placement],[User3Type],[User4Amt],[User4Placement],[User4Type],[User5Amt],[User5Placement],[User5Type],[User6Amt],[User6Placement],[User6Type],[RoundMethod],[DollarHigh],[DollarLow],[CentsHight],[CentsLow],[CostUsed],[CostDate],[Cents3],[Cents4]) VALUES (@PriceListSeqNum,@PricelevelMapSeqNum,@PriceDate,@Margin,@FrtAmt,@FtrPlacement,@FtrType,@OverHeadAmt,@OverHeadPlacement,@OverHeadType,@EverGuardAmt,@EverGuardPlacement,@EverGuardType,@PadAmt,@PadPlacement,@PadType,@LaborAmt,@LaborPlacement,@LaborType,@User1Amt,@User1Placement,@User1Type,@User2Amt,@User2Placement,@User2Type,@User3Amt,@User3Placement,@User3Type,@User4Amt,@User4Placement,@User4Type,@User5Amt,@User5Placement,@User5Type,@User6Amt,@User6Placement,@User6Type,@RoundMethod,@DollarHigh,@DollarLow,@CentsHight,@CentsLow,@CostUsed,@CostDate,@Cents3,@Cents4)";
							// Parameter names must match the @ placeholders in the VALUES list
							// above. The order of these calls does not matter, because SQL Server
							// binds parameters by name.
							SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", this.PriceListSeqNum);
							SqlHelper.AddWithValue(cmd, "@PricelevelMapSeqNum", this.PricelevelMapSeqNum);
							SqlHelper.AddWithValue(cmd, "@PriceDate", this.PriceDate);
							SqlHelper.AddWithValue(cmd, "@Margin", this.Margin);
							SqlHelper.AddWithValue(cmd, "@FrtAmt", this.FrtAmt);
							SqlHelper.AddWithValue(cmd, "@FtrPlacement", this.FtrPlacement);
							SqlHelper.AddWithValue(cmd, "@FtrType", this.FtrType);
							SqlHelper.AddWithValue(cmd, "@OverHeadAmt", this.OverHeadAmt);
							SqlHelper.AddWithValue(cmd, "@OverHeadPlacement", this.OverHeadPlacement);
							SqlHelper.AddWithValue(cmd, "@OverHeadType", this.OverHeadType);
							SqlHelper.AddWithValue(cmd, "@EverGuardAmt", this.EverGuardAmt);
							SqlHelper.AddWithValue(cmd, "@EverGuardPlacement", this.EverGuardPlacement);
							SqlHelper.AddWithValue(cmd, "@EverGuardType", this.EverGuardType);
							SqlHelper.AddWithValue(cmd, "@PadAmt", this.PadAmt);
							SqlHelper.AddWithValue(cmd, "@PadPlacement", this.PadPlacement);
							SqlHelper.AddWithValue(cmd, "@PadType", this.PadType);
							SqlHelper.AddWithValue(cmd, "@LaborAmt", this.LaborAmt);
							SqlHelper.AddWithValue(cmd, "@LaborPlacement", this.LaborPlacement);
							SqlHelper.AddWithValue(cmd, "@LaborType", this.LaborType);
							SqlHelper.AddWithValue(cmd, "@User1Amt", this.User1Amt);
							SqlHelper.AddWithValue(cmd, "@User1Placement", this.User1Placement);
							SqlHelper.AddWithValue(cmd, "@User1Type", this.User1Type);
							SqlHelper.AddWithValue(cmd, "@User2Amt", this.User2Amt);
							SqlHelper.AddWithValue(cmd, "@User2Placement", this.User2Placement);
							SqlHelper.AddWithValue(cmd, "@User2Type", this.User2Type);
							SqlHelper.AddWithValue(cmd, "@User3Amt", this.User3Amt);
							SqlHelper.AddWithValue(cmd, "@User3Placement", this.User3Placement);
							SqlHelper.AddWithValue(cmd, "@User3Type", this.User3Type);
							SqlHelper.AddWithValue(cmd, "@User4Amt", this.User4Amt);
							SqlHelper.AddWithValue(cmd, "@User4Placement", this.User4Placement);
							SqlHelper.AddWithValue(cmd, "@User4Type", this.User4Type);
							SqlHelper.AddWithValue(cmd, "@User5Amt", this.User5Amt);
							SqlHelper.AddWithValue(cmd, "@User5Placement", this.User5Placement);
							SqlHelper.AddWithValue(cmd, "@User5Type", this.User5Type);
							SqlHelper.AddWithValue(cmd, "@User6Amt", this.User6Amt);
							SqlHelper.AddWithValue(cmd, "@User6Placement", this.User6Placement);
							SqlHelper.AddWithValue(cmd, "@User6Type", this.User6Type);
							SqlHelper.AddWithValue(cmd, "@RoundMethod", this.RoundMethod);
							SqlHelper.AddWithValue(cmd, "@DollarHigh", this.DollarHigh);
							SqlHelper.AddWithValue(cmd, "@DollarLow", this.DollarLow);
							SqlHelper.AddWithValue(cmd, "@CentsHight", this.CentsHight);
							SqlHelper.AddWithValue(cmd, "@CentsLow", this.CentsLow);
							SqlHelper.AddWithValue(cmd, "@CostUsed", this.CostUsed);
							SqlHelper.AddWithValue(cmd, "@CostDate", this.CostDate);
							SqlHelper.AddWithValue(cmd, "@Cents3", this.Cents3);
							SqlHelper.AddWithValue(cmd, "@Cents4", this.Cents4);

							// The helper runs the insert and reports the new identity on the
							// result. That identity becomes the object's key when there is no
							// error.
							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							retval.AddResult("Save", result);
							if(!result.IsError)
							{
								// Assigning the key first is needed because Refresh selects by
								// SeqNum. It also flips ExistsInDatabase, so the next Save on this
								// object updates instead of inserting again.
								SeqNum = result.Identity;
								// Fills the backing fields and the audit columns from the new row,
								// so the object has no pending changes afterwards. If the insert
								// fails, SeqNum stays 0 and a later Save tries the insert again.
								Refresh();
							}
							// Same rule as the update path: PostSave runs after the attempt,
							// whatever its outcome, once validation has passed.
							PostSave(retval, skipValidation);
						}
					}
				}
			}
			catch(System.Exception e)
			{
				LOG.Error(e);
				// The response is created here only when the exception came before either branch
				// built one. ExistsInDatabase is read at catch time, so an exception raised after
				// an insert assigned SeqNum is recorded as an Update.
				if(retval == null) retval = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				retval.AddResult("Save", e);
			}
			return retval;
		}

		/// <summary>
		/// Re-reads the row for the current SeqNum and, if one is found, overwrites every property
		/// and backing field through Init, discarding unsaved edits. It returns false when no row
		/// has that key (including SeqNum 0 on an unsaved object) or when an exception is logged.
		/// In either of those cases the object is left as it was.
		/// </summary>
		public override bool Refresh()
		{
			bool success = true;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The same key filter is used by Get, so both return the same column layout
					// for Init.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum"; 
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Only the first row is read. Since SeqNum is the key, at most one row
							// is expected.
							Init(rs);
						}
						else
						{
							success = false;
						}
					}
				}
			}
			catch(System.Exception e)
			{
				LOG.Error(e);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Returns a new object built from the row with this key. It returns null both when no row
		/// matches and when an exception is logged, so the caller cannot tell those two cases
		/// apart.
		/// </summary>
		static public RXE_PriceChangeAudit Get(int SeqNum)
		{
			RXE_PriceChangeAudit retval = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum"; SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor runs the defaults, Init and AddOnInit(false),
							// so the returned object has no pending changes.
							retval = new RXE_PriceChangeAudit(rs);
						}
					}
				}
			}
			catch(System.Exception e)
			{
				LOG.Error(e);
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Loads every row whose key appears in the list, one object per row returned. The query
		/// has no ORDER BY, so results need not follow the order of the input list, and a key with
		/// no matching row is simply absent from the result. On any exception the result is an
		/// empty list rather than a partial one.
		/// </summary>
		static public List<RXE_PriceChangeAudit> Get(List<int> SeqNum)
		{
			List<RXE_PriceChangeAudit> retval = new List<RXE_PriceChangeAudit>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// Appends the IN condition on [SeqNum] to the text ending in "WHERE " and adds
					// the parameters, named from the "@Param" prefix, to the same command.
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							retval.Add(new RXE_PriceChangeAudit(rs));
						}
					}
				}
			}
			catch(System.Exception e)
			{
				LOG.Error(e);
				// Replaces any rows already read, so a failure partway through the reader still
				// returns an empty list.
				retval = new List<RXE_PriceChangeAudit>();
			}
			return retval;
		}

		/// <summary>
		/// Copies every backing field back into its property, undoing all edits made since the last
		/// read, save or construction. The object then has no pending changes. No database call is
		/// made.
		/// </summary>
		public void ResetFromCached()
		{
			// Restoring SeqNum also undoes any key change made through the internal setter, so
			// ExistsInDatabase once again reflects the snapshot.
			this.SeqNum = _seqNum;
			this.PriceListSeqNum = _priceListSeqNum;
			this.PricelevelMapSeqNum = _pricelevelMapSeqNum;
			this.PriceDate = _priceDate;
			this.Margin = _margin;
			this.FrtAmt = _frtAmt;
			this.FtrPlacement = _ftrPlacement;
			this.FtrType = _ftrType;
			this.OverHeadAmt = _overHeadAmt;
			this.OverHeadPlacement = _overHeadPlacement;
			this.OverHeadType = _overHeadType;
			this.EverGuardAmt = _everGuardAmt;
			this.EverGuardPlacement = _everGuardPlacement;
			this.EverGuardType = _everGuardType;
			this.PadAmt = _padAmt;
			this.PadPlacement = _padPlacement;
			this.PadType = _padType;
			this.LaborAmt = _laborAmt;
			this.LaborPlacement = _laborPlacement;
			this.LaborType = _laborType;
			this.User1Amt = _user1Amt;
			this.User1Placement = _user1Placement;
			this.User1Type = _user1Type;
			this.User2Amt = _user2Amt;
			this.User2Placement = _user2Placement;
			this.User2Type = _user2Type;
			this.User3Amt = _user3Amt;
			this.User3Placement = _user3Placement;
			this.User3Type = _user3Type;
			this.User4Amt = _user4Amt;
			this.User4Placement = _user4Placement;
			this.User4Type = _user4Type;
			this.User5Amt = _user5Amt;
			this.User5Placement = _user5Placement;
			this.User5Type = _user5Type;
			this.User6Amt = _user6Amt;
			this.User6Placement = _user6Placement;
			this.User6Type = _user6Type;
			this.RoundMethod = _roundMethod;
			this.DollarHigh = _dollarHigh;
			this.DollarLow = _dollarLow;
			this.CentsHight = _centsHight;
			this.CentsLow = _centsLow;
			this.CostUsed = _costUsed;
			this.CostDate = _costDate;
			this.Cents3 = _cents3;
			this.Cents4 = _cents4;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the row by SeqNum after optional validation. Unlike Save, it creates the
		/// response first and has no pre-delete hook. Exceptions are logged and added to the
		/// response rather than thrown.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList retval = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						validator = this.GetDataValidator();
						retval.Validation = validator.Validate(ModelOperation.Delete);
					}

					// Validation errors stop the delete, and in that case PostDelete is not
					// called.
					if(!retval.IsError)
					{
						// Only the key is matched; LastChangedDateTime is not checked, so the row
						// is removed even if it changed since it was read.
						cmd.CommandText = "DELETE FROM [dbo].[RXE_PriceChangeAudit] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						retval.AddResult("Delete", result);
						// Called before the result is checked, so PostDelete sees both successful
						// and failed deletes.
						PostDelete(retval);

						// On success, the key and audit values are cleared in both the properties
						// and the snapshot. The other column values stay on the object, so a later
						// Save takes the insert path and writes them as a new row with a new
						// SeqNum.
						if(!result.IsError)
						{
							this.SeqNum = _seqNum = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch(System.Exception e)
			{
				LOG.Error(e);
				retval.AddResult("Delete", e);
			}
			return retval;
		}
		#endregion


		/// <summary>
		/// Returns the table name for every instance, with no key or values, so it cannot tell two
		/// instances apart.
		/// </summary>
		public override string ToString()
		{
			return "RXE_PriceChangeAudit";
		}

		/// <summary>
		/// Equality depends only on SeqNum: two objects with different column values but the same
		/// key are equal. All unsaved objects have SeqNum 0, so they all equal one another. The is
		/// check also accepts subclasses.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is RXE_PriceChangeAudit && (((RXE_PriceChangeAudit)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		/// Consistent with Equals because both use only SeqNum. The hash changes when Save assigns
		/// the identity or Delete resets the key to 0.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
	}
}
