/*
 * Maps one row of the dbo.RecurAP table to an editable object and reads and writes it with
 * hand-built SQL. Each column is held twice: a public property that callers edit, and a private
 * field that holds the value last read from or written to the row. Save compares the two copies.
 * It issues an UPDATE that sets only the changed columns, or an INSERT when SeqNum is zero. Loads
 * go through BASE_QUERY and Init, which fill both copies, and each successful write ends in
 * Refresh so both copies match the row again. The object also supplies SeqNum-based keys to the
 * comment, attachment and locking services.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace Zenlavo.Model.Common
{
	/// <summary>
	/// One recurring payable row. SeqNum is the identity key. While SeqNum is zero the object is
	/// treated as not yet saved, so Save inserts it.
	/// </summary>
	public class RecurAP : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, ILockable
	{
		/// <summary>
		/// The underscore fields are the snapshot of the row as last loaded, saved or reset. Save
		/// and KeyHasChanged compare properties against them, and ResetFromCached copies them back.
		/// Any code that sets a property without the field makes that column count as changed.
		/// </summary>
		private int _seqNum;
		private bool _tagged;
		private string _inv_Num;
		private Date _inv_Date;
		private string _supplier;
		/// <summary>
		/// DayOfMonth, MaxRecurrance, TimesPosted and NumberRemaining are stored in the Due_Date,
		/// Date_Paid, Chk_Num and Chk_Act columns, as the CN_ constants, Init and Save all show.
		/// </summary>
		private string _dayOfMonth;
		private double _disc_Rate;
		private double _discountable;
		private double _inv_Tot;
		private double _non_Disc;
		private string _maxRecurrance;
		private string _timesPosted;
		private string _status;
		private string _numberRemaining;
		private Date _trans_Date;
		private bool _source;
		private bool _eRRM;
		private int _origin;
		private bool _editedAfterCosting;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private bool _gSTIncluded;
		private string _gSTTaxActCode;
		private double _gSTTaxRate;
		/// <summary>
		/// Column order here is the ordinal order Init reads with GetInt32(0) through
		/// GetDouble(25). Adding, removing or reordering a column means changing Init to match.
		/// WITH(NOLOCK) reads without shared locks, so rows from uncommitted transactions can be
		/// returned. The text ends with a space so callers can append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " + "[RecurAP].[SeqNum]" + "," + "[RecurAP].[Tagged]" + "," + "[RecurAP].[Inv_Num]" + "," + "[RecurAP].[Inv_Date]" + "," + "[RecurAP].[Supplier]" + "," + "[RecurAP].[Due_Date]" + "," + "[RecurAP].[Disc_Rate]" + "," + "[RecurAP].[Discountable]" + "," + "[RecurAP].[Inv_Tot]" + "," + "[RecurAP].[Non_Disc]" + "," + "[RecurAP].[Date_Paid]" + "," + "[RecurAP].[Chk_Num]" + "," + "[RecurAP].[Status]" + "," + "[RecurAP].[Chk_Act]" + "," + "[RecurAP].[Trans_Date]" + "," + "[RecurAP].[Source]" + "," + "[RecurAP].[ERRM]" + "," + "[RecurAP].[Origin]" + "," + "[RecurAP].[EditedAfterCosting]" + "," + "[RecurAP].[InsertedBy]" + "," + "[RecurAP].[InsertedDateTime]" + "," + "[RecurAP].[LastChangedBy]" + "," + "[RecurAP].[LastChangedDateTime]" + "," + "[RecurAP].[GSTIncluded]" + "," + "[RecurAP].[GSTTaxActCode]" + "," + "[RecurAP].[GSTTaxRate]" + " " + "FROM [dbo].[RecurAP] WITH(NOLOCK) ";
		private static readonly Logger LOG = LogManager.GetLogger(typeof(RecurAP).FullName);
		public static readonly string TABLE = "RecurAP";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Tagged = "Tagged";
		public static readonly string CN_Inv_Num = "Inv_Num";
		public static readonly string CN_Inv_Date = "Inv_Date";
		public static readonly string CN_Supplier = "Supplier";
		/// <summary>
		/// The CN_ constant names follow the property names, but the values are the real column
		/// names. CN_DayOfMonth, for example, resolves to Due_Date.
		/// </summary>
		public static readonly string CN_DayOfMonth = "Due_Date";
		public static readonly string CN_Disc_Rate = "Disc_Rate";
		public static readonly string CN_Discountable = "Discountable";
		public static readonly string CN_Inv_Tot = "Inv_Tot";
		public static readonly string CN_Non_Disc = "Non_Disc";
		public static readonly string CN_MaxRecurrance = "Date_Paid";
		public static readonly string CN_TimesPosted = "Chk_Num";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_NumberRemaining = "Chk_Act";
		public static readonly string CN_Trans_Date = "Trans_Date";
		public static readonly string CN_Source = "Source";
		public static readonly string CN_ERRM = "ERRM";
		public static readonly string CN_Origin = "Origin";
		public static readonly string CN_EditedAfterCosting = "EditedAfterCosting";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_GSTIncluded = "GSTIncluded";
		public static readonly string CN_GSTTaxActCode = "GSTTaxActCode";
		public static readonly string CN_GSTTaxRate = "GSTTaxRate";
		/// <summary>
		/// Maximum lengths of the text columns. Save passes the same lengths as literal numbers,
		/// such as 22 for Inv_Num and 80 for Supplier, so a width change must be made in both
		/// places.
		/// </summary>
		public static readonly int INV_NUM_SIZE = 22;
		public static readonly int INV_DATE_SIZE = 8;
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int DUE_DATE_SIZE = 8;
		public static readonly int DATE_PAID_SIZE = 8;
		public static readonly int CHK_NUM_SIZE = 6;
		public static readonly int CHK_ACT_SIZE = 6;
		public static readonly int TRANS_DATE_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly int GSTTAXACTCODE_SIZE = 6;
		/// <summary>
		/// Comments attached to this record are keyed by SeqNum, so an unsaved object reports 0
		/// here.
		/// </summary>
		public int CommentRecordSeqNum
		{
			get
			{
				return this.SeqNum;
			}
		}
		public PictureGroups AttachmentPictureGroup
		{
			get
			{
				return PictureGroups.RecurAPPictures;
			}
		}
		/// <summary>
		/// Attachments are usable only once the row has a positive SeqNum. ExistsInDatabase instead
		/// tests SeqNum != 0, so a negative SeqNum would count as saved but not valid for
		/// attachments.
		/// </summary>
		public bool HasValidParams
		{
			get
			{
				return this.SeqNum > 0;
			}
		}
		/// <summary>
		/// The only attachment key is SeqNum as text. For SeqNum 57 it yields "57", and the other
		/// two parameters are null.
		/// </summary>
		public string AttachmentParam1
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}
		public string AttachmentParam2
		{
			get
			{
				return null;
			}
		}
		public string AttachmentParam3
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// The lock is taken in the AP lock group and is keyed by SeqNum alone. LockValue2 and
		/// LockValue3 are always null.
		/// </summary>
		public LockType LockType
		{
			get
			{
				return LockType.AP;
			}
		}
		public object LockValue1
		{
			get
			{
				return this.SeqNum;
			}
		}
		public object LockValue2
		{
			get
			{
				return null;
			}
		}
		public object LockValue3
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// A new validator wraps this instance on every call. Save and Delete call it only when
		/// skipValidation is false.
		/// </summary>
		public override IDataValidator GetDataValidator()
		{
			return new RecurAPValidator(this);
		}
		/// <summary>
		/// Typed view over the integer Origin column. Reading converts the stored int through
		/// PayableOriginHelper, and writing stores the converted int back, so both views stay in
		/// step.
		/// </summary>
		public PayableOrigin OriginFlag
		{
			get
			{
				return PayableOriginHelper.Get(this.Origin);
			}
			set
			{
				this.Origin = PayableOriginHelper.Get(value);
			}
		}
		/// <summary>
		/// Looks up one row by Supplier or by Inv_Num and returns the first row the reader yields.
		/// </summary>
		private static RecurAP Get(string parameter, SearchParameter parameterType)
		{
			// Starts as a blank new object, so a search with no match returns an unsaved RecurAP
			// with SeqNum 0 rather than null. Only an exception yields null.
			RecurAP result = new RecurAP();
			string commandText;
			string parameterName;
			// Any SearchParameter value other than Supplier falls through to the Inv_Num search.
			if (parameterType == SearchParameter.Supplier)
			{
				commandText = RecurAP.BASE_QUERY + "WHERE [Supplier]=@Supplier";
				parameterName = "@Supplier";
			}
			else
			{
				commandText = RecurAP.BASE_QUERY + "WHERE [Inv_Num]=@Inv_Num";
				parameterName = "@Inv_Num";
			}
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = commandText;
					sqlCommand.AddWithValue(parameterName, parameter);
					using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
					{
						if (sqlDataReader.Read())
						{
							result = new RecurAP(sqlDataReader);
						}
					}
				}
			}
			catch (Exception exception)
			{
				RecurAP.LOG.Error(exception);
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Looks up by the Supplier and Inv_Num pair. Unlike the other lookups it has no try/catch,
		/// so database errors reach the caller. It returns null when no row matches.
		/// </summary>
		public static RecurAP Get(string supplier, string invNum)
		{
			RecurAP result = null;
			using (SqlCommand sqlCommand = DbLogon.SqlCommand)
			{
				sqlCommand.CommandText = RecurAP.BASE_QUERY + " WHERE [Supplier]=@Supplier AND [Inv_Num]=@Inv_Num ";
				sqlCommand.AddWithValue("@Supplier", supplier);
				sqlCommand.AddWithValue("@Inv_Num", invNum);
				using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
				{
					// Each matching row replaces the previous result, so if the pair matches
					// several rows the last one the reader returns is kept.
					while (sqlDataReader.Read())
					{
						result = new RecurAP(sqlDataReader);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Reports whether Supplier or Inv_Num differ from the values last loaded or saved.
		/// Example: a row loaded with Inv_Num "A1" and then edited to "A2" returns true until
		/// Save's Refresh or ResetFromCached brings the two copies back together.
		/// </summary>
		public bool KeyHasChanged()
		{
			bool result = false;
			if (this.Supplier != this._supplier || this.Inv_Num != this._inv_Num)
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Sets every property and its snapshot field to the same default, so a fresh object has no
		/// pending changes and Save would insert it.
		/// </summary>
		public RecurAP()
		{
			this.SeqNum = this._seqNum = 0;
			this.Tagged = this._tagged = false;
			this.Inv_Num = this._inv_Num = "";
			this.Inv_Date = this._inv_Date = null;
			this.Supplier = this._supplier = "";
			this.DayOfMonth = this._dayOfMonth = "";
			this.Disc_Rate = this._disc_Rate = 0.0;
			this.Discountable = this._discountable = 0.0;
			this.Inv_Tot = this._inv_Tot = 0.0;
			this.Non_Disc = this._non_Disc = 0.0;
			this.MaxRecurrance = this._maxRecurrance = "";
			this.TimesPosted = this._timesPosted = "";
			this.Status = this._status = "";
			this.NumberRemaining = this._numberRemaining = "";
			this.Trans_Date = this._trans_Date = null;
			this.Source = this._source = false;
			this.ERRM = this._eRRM = false;
			this.Origin = this._origin = 0;
			this.EditedAfterCosting = this._editedAfterCosting = false;
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;
			this.GSTIncluded = this._gSTIncluded = false;
			this.GSTTaxActCode = this._gSTTaxActCode = "";
			this.GSTTaxRate = this._gSTTaxRate = 0.0;
			// true tells the base class this is a new, unloaded instance. The copy and reader
			// constructors pass false after filling in values.
			this.AddOnInit(true);
		}
		/// <summary>
		/// Copies every column from another instance into both the properties and the snapshot. By
		/// default SeqNum stays 0, so saving the copy inserts a new row. A null source leaves the
		/// defaults from this().
		/// </summary>
		public RecurAP(RecurAP recurap, bool clearPrimaryKey = true) : this()
		{
			if (recurap != null)
			{
				// Keeping the key (clearPrimaryKey false) makes the copy point at the same row, so
				// Save updates it. Because the snapshot was copied too, only later edits would be
				// written.
				if (!clearPrimaryKey)
				{
					this.SeqNum = this._seqNum = recurap.SeqNum;
				}
				this.Tagged = this._tagged = recurap.Tagged;
				this.Inv_Num = this._inv_Num = recurap.Inv_Num;
				this.Inv_Date = this._inv_Date = recurap.Inv_Date;
				this.Supplier = this._supplier = recurap.Supplier;
				this.DayOfMonth = this._dayOfMonth = recurap.DayOfMonth;
				this.Disc_Rate = this._disc_Rate = recurap.Disc_Rate;
				this.Discountable = this._discountable = recurap.Discountable;
				this.Inv_Tot = this._inv_Tot = recurap.Inv_Tot;
				this.Non_Disc = this._non_Disc = recurap.Non_Disc;
				this.MaxRecurrance = this._maxRecurrance = recurap.MaxRecurrance;
				this.TimesPosted = this._timesPosted = recurap.TimesPosted;
				this.Status = this._status = recurap.Status;
				this.NumberRemaining = this._numberRemaining = recurap.NumberRemaining;
				this.Trans_Date = this._trans_Date = recurap.Trans_Date;
				this.Source = this._source = recurap.Source;
				this.ERRM = this._eRRM = recurap.ERRM;
				this.Origin = this._origin = recurap.Origin;
				this.EditedAfterCosting = this._editedAfterCosting = recurap.EditedAfterCosting;
				this.InsertedBy = this._insertedBy = recurap.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = recurap.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = recurap.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = recurap.LastChangedDateTime;
				this.GSTIncluded = this._gSTIncluded = recurap.GSTIncluded;
				this.GSTTaxActCode = this._gSTTaxActCode = recurap.GSTTaxActCode;
				this.GSTTaxRate = this._gSTTaxRate = recurap.GSTTaxRate;
				// Called only when a source was given. A null source keeps the AddOnInit(true)
				// made by the chained constructor.
				this.AddOnInit(false);
			}
		}
		/// <summary>
		/// Builds an object from the reader's current row. The caller must already have called
		/// Read, and the row must have the BASE_QUERY column layout.
		/// </summary>
		internal RecurAP(SqlDataReader rs) : this()
		{
			this.Init(rs);
			this.AddOnInit(false);
		}
		/// <summary>
		/// Overwrites both properties and snapshot fields from the current reader row, which
		/// discards any unsaved edits. Refresh relies on this to resync after a save.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// GetString and GetInt32 are read without null checks, so these text and number
			// columns must be non-null in the table. Only the two audit timestamps are read as
			// nullable.
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			// Flag columns are read as bytes and converted to bool. Text columns pass through
			// EvalStringIgnoreTab before being stored.
			this.Tagged = this._tagged = rs.GetByte(1).ConvertType(false);
			this.Inv_Num = this._inv_Num = rs.GetString(2).EvalStringIgnoreTab();
			// Inv_Date and Trans_Date are held as strings in the table and parsed into the Date
			// type here. On save they are passed back as Date parameters.
			this.Inv_Date = this._inv_Date = Date.DateFromString(rs.GetString(3));
			this.Supplier = this._supplier = rs.GetString(4).EvalStringIgnoreTab();
			this.DayOfMonth = this._dayOfMonth = rs.GetString(5).EvalStringIgnoreTab();
			this.Disc_Rate = this._disc_Rate = rs.GetDouble(6);
			this.Discountable = this._discountable = rs.GetDouble(7);
			this.Inv_Tot = this._inv_Tot = rs.GetDouble(8);
			this.Non_Disc = this._non_Disc = rs.GetDouble(9);
			this.MaxRecurrance = this._maxRecurrance = rs.GetString(10).EvalStringIgnoreTab();
			this.TimesPosted = this._timesPosted = rs.GetString(11).EvalStringIgnoreTab();
			this.Status = this._status = rs.GetString(12).EvalStringIgnoreTab();
			this.NumberRemaining = this._numberRemaining = rs.GetString(13).EvalStringIgnoreTab();
			this.Trans_Date = this._trans_Date = Date.DateFromString(rs.GetString(14));
			this.Source = this._source = rs.GetByte(15).ConvertType(false);
			this.ERRM = this._eRRM = rs.GetByte(16).ConvertType(false);
			this.Origin = this._origin = rs.GetInt32(17);
			this.EditedAfterCosting = this._editedAfterCosting = rs.GetByte(18).ConvertType(false);
			this.InsertedBy = this._insertedBy = rs.GetString(19).EvalStringIgnoreTab();
			this.InsertedDateTime = this._insertedDateTime = rs.GetNullableDate(20);
			this.LastChangedBy = this._lastChangedBy = rs.GetString(21).EvalStringIgnoreTab();
			this.LastChangedDateTime = this._lastChangedDateTime = rs.GetNullableDate(22);
			this.GSTIncluded = this._gSTIncluded = rs.GetByte(23).ConvertType(false);
			this.GSTTaxActCode = this._gSTTaxActCode = rs.GetString(24).EvalStringIgnoreTab();
			this.GSTTaxRate = this._gSTTaxRate = rs.GetDouble(25);
		}
		/// <summary>
		/// Copies every property except SeqNum from another instance, but leaves the snapshot
		/// fields alone. A later Save therefore updates this object's own row and writes each
		/// column that now differs from what was loaded.
		/// </summary>
		public void Merge(RecurAP recurap)
		{
			if (recurap != null)
			{
				this.Tagged = recurap.Tagged;
				this.Inv_Num = recurap.Inv_Num;
				this.Inv_Date = recurap.Inv_Date;
				this.Supplier = recurap.Supplier;
				this.DayOfMonth = recurap.DayOfMonth;
				this.Disc_Rate = recurap.Disc_Rate;
				this.Discountable = recurap.Discountable;
				this.Inv_Tot = recurap.Inv_Tot;
				this.Non_Disc = recurap.Non_Disc;
				this.MaxRecurrance = recurap.MaxRecurrance;
				this.TimesPosted = recurap.TimesPosted;
				this.Status = recurap.Status;
				this.NumberRemaining = recurap.NumberRemaining;
				this.Trans_Date = recurap.Trans_Date;
				this.Source = recurap.Source;
				this.ERRM = recurap.ERRM;
				this.Origin = recurap.Origin;
				this.EditedAfterCosting = recurap.EditedAfterCosting;
				this.InsertedBy = recurap.InsertedBy;
				this.InsertedDateTime = recurap.InsertedDateTime;
				this.LastChangedBy = recurap.LastChangedBy;
				this.LastChangedDateTime = recurap.LastChangedDateTime;
				this.GSTIncluded = recurap.GSTIncluded;
				this.GSTTaxActCode = recurap.GSTTaxActCode;
				this.GSTTaxRate = recurap.GSTTaxRate;
			}
			// Runs even when the argument is null, so the base class is told of a merge either
			// way.
			this.AddOnInit(false);
		}
		/// <summary>
		/// Set only inside the assembly. Save assigns it from the identity of an inserted row, and
		/// Delete resets it to 0.
		/// </summary>
		public int SeqNum
		{
			get;
			internal set;
		}
		public bool Tagged
		{
			get;
			set;
		}
		public string Inv_Num
		{
			get;
			set;
		}
		public Date Inv_Date
		{
			get;
			set;
		}
		public string Supplier
		{
			get;
			set;
		}
		public string DayOfMonth
		{
			get;
			set;
		}
		public double Disc_Rate
		{
			get;
			set;
		}
		public double Discountable
		{
			get;
			set;
		}
		public double Inv_Tot
		{
			get;
			set;
		}
		public double Non_Disc
		{
			get;
			set;
		}
		public string MaxRecurrance
		{
			get;
			set;
		}
		public string TimesPosted
		{
			get;
			set;
		}
		public string Status
		{
			get;
			set;
		}
		public string NumberRemaining
		{
			get;
			set;
		}
		public Date Trans_Date
		{
			get;
			set;
		}
		public bool Source
		{
			get;
			set;
		}
		public bool ERRM
		{
			get;
			set;
		}
		public int Origin
		{
			get;
			set;
		}
		public bool EditedAfterCosting
		{
			get;
			set;
		}
		/// <summary>
		/// The four audit properties have internal setters and are never written by Save. Their
		/// values come only from the row through Init.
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
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}
		public bool GSTIncluded
		{
			get;
			set;
		}
		public string GSTTaxActCode
		{
			get;
			set;
		}
		public double GSTTaxRate
		{
			get;
			set;
		}
		/// <summary>
		/// 0 is the marker for a row that has not been inserted. Save chooses between UPDATE and
		/// INSERT on this test, and Delete resets SeqNum to 0 so the object becomes insertable
		/// again.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return this.SeqNum != 0;
			}
		}
		public override bool IsInsert
		{
			get
			{
				return !this.ExistsInDatabase;
			}
		}
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}
		public override string DefaultFriendlyName
		{
			get
			{
				return RecurAP.TABLE;
			}
		}
		/// <summary>
		/// Returns a response list instead of throwing. Validation errors, SQL errors and caught
		/// exceptions are all recorded in it. For an update it runs PreSave, optional validation,
		/// the changed-column UPDATE, Refresh and then PostSave. An insert follows the same steps
		/// with an INSERT.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so any values it sets are validated and
						// also take part in the change comparison below.
						this.PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							dataValidator = this.GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						// If validation fails, no SQL runs and PostSave is skipped. The caller
						// sees only the validation result.
						if (!operationResponseList.IsError)
						{
							// first is true until the first column is written, so no leading comma
							// is emitted. changed records that at least one SET clause exists.
							bool first = true;
							bool changed = false;
							sqlCommand.CommandText = "UPDATE [dbo].[RecurAP] SET ";
							// Each column is added to the SET list only when its property differs
							// from the snapshot. Example: if only Inv_Tot and Status changed, the
							// text becomes SET [Inv_Tot]=@Inv_Tot,[Status]=@Status.
							if (this.Tagged != this._tagged)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Tagged]=@Tagged";
								sqlCommand.AddWithValue("@Tagged", this.Tagged);
								changed = true;
								first = false;
							}
							if (this.Inv_Num != this._inv_Num)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Inv_Num]=@Inv_Num";
								// Text values are sent as typed VarChar parameters with the column
								// width, and the same lengths are used in the INSERT branch.
								sqlCommand.AddWithValue("@Inv_Num", SqlDbType.VarChar, 22, AbstractModel.EvalSqlString(false, true, this.Inv_Num));
								changed = true;
								first = false;
							}
							if (this.Inv_Date != this._inv_Date)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Inv_Date]=@Inv_Date";
								sqlCommand.AddWithValue("@Inv_Date", this.Inv_Date);
								changed = true;
								first = false;
							}
							if (this.Supplier != this._supplier)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Supplier]=@Supplier";
								sqlCommand.AddWithValue("@Supplier", SqlDbType.VarChar, 80, AbstractModel.EvalSqlString(false, true, this.Supplier));
								changed = true;
								first = false;
							}
							if (this.DayOfMonth != this._dayOfMonth)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Due_Date]=@Due_Date";
								sqlCommand.AddWithValue("@Due_Date", SqlDbType.VarChar, 8, AbstractModel.EvalSqlString(false, true, this.DayOfMonth));
								changed = true;
								first = false;
							}
							if (this.Disc_Rate != this._disc_Rate)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Disc_Rate]=@Disc_Rate";
								sqlCommand.AddWithValue("@Disc_Rate", this.Disc_Rate);
								changed = true;
								first = false;
							}
							if (this.Discountable != this._discountable)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Discountable]=@Discountable";
								sqlCommand.AddWithValue("@Discountable", this.Discountable);
								changed = true;
								first = false;
							}
							if (this.Inv_Tot != this._inv_Tot)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Inv_Tot]=@Inv_Tot";
								sqlCommand.AddWithValue("@Inv_Tot", this.Inv_Tot);
								changed = true;
								first = false;
							}
							if (this.Non_Disc != this._non_Disc)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Non_Disc]=@Non_Disc";
								sqlCommand.AddWithValue("@Non_Disc", this.Non_Disc);
								changed = true;
								first = false;
							}
							if (this.MaxRecurrance != this._maxRecurrance)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Date_Paid]=@Date_Paid";
								sqlCommand.AddWithValue("@Date_Paid", SqlDbType.VarChar, 8, AbstractModel.EvalSqlString(false, true, this.MaxRecurrance));
								changed = true;
								first = false;
							}
							if (this.TimesPosted != this._timesPosted)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Chk_Num]=@Chk_Num";
								sqlCommand.AddWithValue("@Chk_Num", SqlDbType.VarChar, 6, AbstractModel.EvalSqlString(false, true, this.TimesPosted));
								changed = true;
								first = false;
							}
							if (this.Status != this._status)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Status]=@Status";
								// Status is sent as a one-character Char parameter, unlike the
								// VarChar text columns.
								sqlCommand.AddWithValue("@Status", SqlDbType.Char, 1, AbstractModel.EvalSqlString(false, true, this.Status));
								changed = true;
								first = false;
							}
							if (this.NumberRemaining != this._numberRemaining)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Chk_Act]=@Chk_Act";
								sqlCommand.AddWithValue("@Chk_Act", SqlDbType.VarChar, 6, AbstractModel.EvalSqlString(false, true, this.NumberRemaining));
								changed = true;
								first = false;
							}
							if (this.Trans_Date != this._trans_Date)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Trans_Date]=@Trans_Date";
								sqlCommand.AddWithValue("@Trans_Date", this.Trans_Date);
								changed = true;
								first = false;
							}
							if (this.Source != this._source)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Source]=@Source";
								sqlCommand.AddWithValue("@Source", this.Source);
								changed = true;
								first = false;
							}
							if (this.ERRM != this._eRRM)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[ERRM]=@ERRM";
								sqlCommand.AddWithValue("@ERRM", this.ERRM);
								changed = true;
								first = false;
							}
							if (this.Origin != this._origin)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[Origin]=@Origin";
								sqlCommand.AddWithValue("@Origin", this.Origin);
								changed = true;
								first = false;
							}
							if (this.EditedAfterCosting != this._editedAfterCosting)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[EditedAfterCosting]=@EditedAfterCosting";
								sqlCommand.AddWithValue("@EditedAfterCosting", this.EditedAfterCosting);
								changed = true;
								first = false;
							}
							if (this.GSTIncluded != this._gSTIncluded)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[GSTIncluded]=@GSTIncluded";
								sqlCommand.AddWithValue("@GSTIncluded", this.GSTIncluded);
								changed = true;
								first = false;
							}
							if (this.GSTTaxActCode != this._gSTTaxActCode)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[GSTTaxActCode]=@GSTTaxActCode";
								sqlCommand.AddWithValue("@GSTTaxActCode", SqlDbType.VarChar, 6, AbstractModel.EvalSqlString(false, true, this.GSTTaxActCode));
								changed = true;
								first = false;
							}
							if (this.GSTTaxRate != this._gSTTaxRate)
							{
								sqlCommand.CommandText += (first ? "" : ",");
								sqlCommand.CommandText += "[GSTTaxRate]=@GSTTaxRate";
								sqlCommand.AddWithValue("@GSTTaxRate", this.GSTTaxRate);
								changed = true;
								first = false;
							}
							// The UPDATE matches SeqNum and also the LastChangedDateTime this
							// object holds. If the row's timestamp has changed since it was
							// loaded, no row matches and nothing is updated. A null timestamp
							// needs IS NULL because = NULL never matches in SQL.
							sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							sqlCommand.AddWithValue("@SeqNum", this.SeqNum);
							if (!this.LastChangedDateTime.HasValue)
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								sqlCommand.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							// If nothing changed, the UPDATE is not sent and Refresh is not
							// called, but PostSave still runs.
							if (changed)
							{
								SqlResponse response = sqlCommand.ExecuteUpdateWithErrorReporting(1);
								operationResponseList.AddResult("Save", response);
								if (!response.IsError)
								{
									// The reload brings back values that Save does not write
									// itself, such as LastChangedDateTime. This keeps the next
									// update's timestamp match using the row's current value.
									this.Refresh();
								}
							}
							this.PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							dataValidator = this.GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (!operationResponseList.IsError)
						{
							// The INSERT lists every editable column but neither SeqNum nor the
							// audit columns. SeqNum comes back as the new identity.
							sqlCommand.CommandText = "INSERT INTO [dbo].[RecurAP] (" + "[Tagged]" + "," + "[Inv_Num]" + "," + "[Inv_Date]" + "," + "[Supplier]" + "," + "[Due_Date]" + "," + "[Disc_Rate]" + "," + "[Discountable]" + "," + "[Inv_Tot]" + "," + "[Non_Disc]" + "," + "[Date_Paid]" + "," + "[Chk_Num]" + "," + "[Status]" + "," + "[Chk_Act]" + "," + "[Trans_Date]" + "," + "[Source]" + "," + "[ERRM]" + "," + "[Origin]" + "," + "[EditedAfterCosting]" + "," + "[GSTIncluded]" + "," + "[GSTTaxActCode]" + "," + "[GSTTaxRate]" + ") VALUES (" + "@Tagged" + "," + "@Inv_Num" + "," + "@Inv_Date" + "," + "@Supplier" + "," + "@Due_Date" + "," + "@Disc_Rate" + "," + "@Discountable" + "," + "@Inv_Tot" + "," + "@Non_Disc" + "," + "@Date_Paid" + "," + "@Chk_Num" + "," + "@Status" + "," + "@Chk_Act" + "," + "@Trans_Date" + "," + "@Source" + "," + "@ERRM" + "," + "@Origin" + "," + "@EditedAfterCosting" + "," + "@GSTIncluded" + "," + "@GSTTaxActCode" + "," + "@GSTTaxRate" + ")";
							sqlCommand.AddWithValue("@Tagged", this.Tagged);
							sqlCommand.AddWithValue("@Inv_Num", SqlDbType.VarChar, 22, AbstractModel.EvalSqlString(false, true, this.Inv_Num));
							sqlCommand.AddWithValue("@Inv_Date", this.Inv_Date);
							sqlCommand.AddWithValue("@Supplier", SqlDbType.VarChar, 80, AbstractModel.EvalSqlString(false, true, this.Supplier));
							sqlCommand.AddWithValue("@Due_Date", SqlDbType.VarChar, 8, AbstractModel.EvalSqlString(false, true, this.DayOfMonth));
							sqlCommand.AddWithValue("@Disc_Rate", this.Disc_Rate);
							sqlCommand.AddWithValue("@Discountable", this.Discountable);
							sqlCommand.AddWithValue("@Inv_Tot", this.Inv_Tot);
							sqlCommand.AddWithValue("@Non_Disc", this.Non_Disc);
							sqlCommand.AddWithValue("@Date_Paid", SqlDbType.VarChar, 8, AbstractModel.EvalSqlString(false, true, this.MaxRecurrance));
							sqlCommand.AddWithValue("@Chk_Num", SqlDbType.VarChar, 6, AbstractModel.EvalSqlString(false, true, this.TimesPosted));
							sqlCommand.AddWithValue("@Status", SqlDbType.Char, 1, AbstractModel.EvalSqlString(false, true, this.Status));
							sqlCommand.AddWithValue("@Chk_Act", SqlDbType.VarChar, 6, AbstractModel.EvalSqlString(false, true, this.NumberRemaining));
							sqlCommand.AddWithValue("@Trans_Date", this.Trans_Date);
							sqlCommand.AddWithValue("@Source", this.Source);
							sqlCommand.AddWithValue("@ERRM", this.ERRM);
							sqlCommand.AddWithValue("@Origin", this.Origin);
							sqlCommand.AddWithValue("@EditedAfterCosting", this.EditedAfterCosting);
							sqlCommand.AddWithValue("@GSTIncluded", this.GSTIncluded);
							sqlCommand.AddWithValue("@GSTTaxActCode", SqlDbType.VarChar, 6, AbstractModel.EvalSqlString(false, true, this.GSTTaxActCode));
							sqlCommand.AddWithValue("@GSTTaxRate", this.GSTTaxRate);
							SqlResponse response = sqlCommand.ExecuteInsertWithIdentityWithErrorReporting();
							operationResponseList.AddResult("Save", response);
							if (!response.IsError)
							{
								// The new identity must be set before Refresh, which selects by
								// SeqNum. Without it Refresh would look for SeqNum 0.
								this.SeqNum = response.Identity;
								this.Refresh();
							}
							this.PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception exception)
			{
				RecurAP.LOG.Error(exception);
				// If the failure came before the response list was built, one is created here. Its
				// operation is chosen by whether SeqNum is set at that moment.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", exception);
			}
			return operationResponseList;
		}
		/// <summary>
		/// Reloads this object from its row by SeqNum, replacing both properties and snapshot. It
		/// returns false and leaves every value as it was if the row is missing or the query fails.
		/// </summary>
		public override bool Refresh()
		{
			bool result = false;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = RecurAP.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					sqlCommand.AddWithValue("@SeqNum", this.SeqNum);
					using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
					{
						if (sqlDataReader.Read())
						{
							this.Init(sqlDataReader);
							result = true;
						}
					}
				}
			}
			catch (Exception exception)
			{
				RecurAP.LOG.Error(exception);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query fails. Only the failure
		/// is logged.
		/// </summary>
		public static RecurAP Get(int SeqNum)
		{
			RecurAP result = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = RecurAP.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					sqlCommand.AddWithValue("@SeqNum", SeqNum);
					using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
					{
						if (sqlDataReader.Read())
						{
							result = new RecurAP(sqlDataReader);
						}
					}
				}
			}
			catch (Exception exception)
			{
				RecurAP.LOG.Error(exception);
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Loads every row whose SeqNum is in the list. Row order follows the database, and ids
		/// with no row are skipped.
		/// </summary>
		public static List<RecurAP> Get(List<int> SeqNum)
		{
			List<RecurAP> list = new List<RecurAP>();
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = RecurAP.BASE_QUERY + "WHERE ";
					// AddSqlInClause builds the [SeqNum] condition from the list using parameters
					// prefixed @Param, completing the WHERE that the text ends with.
					sqlCommand.AddSqlInClause("@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
					{
						while (sqlDataReader.Read())
						{
							list.Add(new RecurAP(sqlDataReader));
						}
					}
				}
			}
			catch (Exception exception)
			{
				RecurAP.LOG.Error(exception);
				// On failure an empty list is returned, the same as when nothing matched. Only the
				// log tells the two apart.
				list = new List<RecurAP>();
			}
			return list;
		}
		/// <summary>
		/// Discards unsaved edits by copying the snapshot back into every property, including
		/// SeqNum and the audit values. Afterwards KeyHasChanged is false and Save would send no
		/// UPDATE.
		/// </summary>
		public void ResetFromCached()
		{
			this.SeqNum = this._seqNum;
			this.Tagged = this._tagged;
			this.Inv_Num = this._inv_Num;
			this.Inv_Date = this._inv_Date;
			this.Supplier = this._supplier;
			this.DayOfMonth = this._dayOfMonth;
			this.Disc_Rate = this._disc_Rate;
			this.Discountable = this._discountable;
			this.Inv_Tot = this._inv_Tot;
			this.Non_Disc = this._non_Disc;
			this.MaxRecurrance = this._maxRecurrance;
			this.TimesPosted = this._timesPosted;
			this.Status = this._status;
			this.NumberRemaining = this._numberRemaining;
			this.Trans_Date = this._trans_Date;
			this.Source = this._source;
			this.ERRM = this._eRRM;
			this.Origin = this._origin;
			this.EditedAfterCosting = this._editedAfterCosting;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
			this.GSTIncluded = this._gSTIncluded;
			this.GSTTaxActCode = this._gSTTaxActCode;
			this.GSTTaxRate = this._gSTTaxRate;
		}
		/// <summary>
		/// Validates unless skipped, then deletes the row by SeqNum. An unsaved object (SeqNum 0)
		/// matches no row with a positive SeqNum.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = this.GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if (!operationResponseList.IsError)
					{
						sqlCommand.CommandText = "DELETE FROM [dbo].[RecurAP] WHERE [SeqNum]=@SeqNum";
						sqlCommand.AddWithValue("@SeqNum", this.SeqNum);
						SqlResponse response = sqlCommand.ExecuteDeleteWithErrorReporting();
						operationResponseList.AddResult("Delete", response);
						// PostDelete runs whether or not the DELETE succeeded, so it must check
						// the response itself.
						this.PostDelete(operationResponseList);
						if (!response.IsError)
						{
							// After a successful delete, the key and audit values are cleared but
							// the other columns are kept. A following Save therefore inserts them
							// as a new row with a new SeqNum.
							this.SeqNum = this._seqNum = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception exception)
			{
				RecurAP.LOG.Error(exception);
				operationResponseList.AddResult("Delete", exception);
			}
			return operationResponseList;
		}
		public override string ToString()
		{
			return "RecurAP";
		}
		/// <summary>
		/// Identity is SeqNum alone, so two different unsaved objects (both SeqNum 0) compare
		/// equal. Two loads of row 12 are equal even if their other values differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is RecurAP && ((RecurAP)obj).SeqNum == this.SeqNum;
		}
		/// <summary>
		/// Consistent with Equals: the hash is SeqNum's hash. Saving a new object changes it, so an
		/// unsaved object placed in a hash set or dictionary key becomes hard to find once it is
		/// inserted.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
	}
}
