using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System.Data;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Encapsulates data of database table HRCHKXY and provides basic CRUD operations and utility methods from AbstractModel, other utility methods may be kept in separate partial class files.
	/// </summary>
	public class HRCHKXY : AbstractModel
	{
		/// <summary>
		/// Shared by all instances; Save, Refresh, Get and Delete log caught exceptions here
		/// instead of letting them reach the caller.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger( typeof( HRCHKXY ).FullName );

		/// <summary>
		/// The name of the table in the database that this class represents.
		/// </summary>
		public static readonly string TABLE = "HRCHKXY";

		/// <summary>
		/// The column SeqNum (int).
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";

		/// <summary>
		/// The column CheckNumber:X (int).
		/// </summary>
		public static readonly string CN_CheckNumberX = "CheckNumber:X";

		/// <summary>
		/// The column CheckNumber:Y (int).
		/// </summary>
		public static readonly string CN_CheckNumberY = "CheckNumber:Y";

		/// <summary>
		/// The column AlphaDollars:X (int).
		/// </summary>
		public static readonly string CN_AlphaDollarsX = "AlphaDollars:X";

		/// <summary>
		/// The column AlphaDollars:Y (int).
		/// </summary>
		public static readonly string CN_AlphaDollarsY = "AlphaDollars:Y";

		/// <summary>
		/// The column PayDate:X (int).
		/// </summary>
		public static readonly string CN_PayDateX = "PayDate:X";

		/// <summary>
		/// The column PayDate:Y (int).
		/// </summary>
		public static readonly string CN_PayDateY = "PayDate:Y";

		/// <summary>
		/// The column Amount:X (int).
		/// </summary>
		public static readonly string CN_AmountX = "Amount:X";

		/// <summary>
		/// The column Amount:Y (int).
		/// </summary>
		public static readonly string CN_AmountY = "Amount:Y";

		/// <summary>
		/// The column Address:X (int).
		/// </summary>
		public static readonly string CN_AddressX = "Address:X";

		/// <summary>
		/// The column Address:Y (int).
		/// </summary>
		public static readonly string CN_AddressY = "Address:Y";

		/// <summary>
		/// The column Dollars:X (int).
		/// </summary>
		public static readonly string CN_DollarsX = "Dollars:X";

		/// <summary>
		/// The column Dollars:Y (int).
		/// </summary>
		public static readonly string CN_DollarsY = "Dollars:Y";

		/// <summary>
		/// The column Cents:X (int).
		/// </summary>
		public static readonly string CN_CentsX = "Cents:X";

		/// <summary>
		/// The column Cents:Y (int).
		/// </summary>
		public static readonly string CN_CentsY = "Cents:Y";

		/// <summary>
		/// The column Name:X (int).
		/// </summary>
		public static readonly string CN_NameX = "Name:X";

		/// <summary>
		/// The column Name:Y (int).
		/// </summary>
		public static readonly string CN_NameY = "Name:Y";

		/// <summary>
		/// The column DateFieldIndicator (char).
		/// </summary>
		public static readonly string CN_DateFieldIndicator = "DateFieldIndicator";

		/// <summary>
		/// The column PrintDollarSign (char).
		/// </summary>
		public static readonly string CN_PrintDollarSign = "PrintDollarSign";

		/// <summary>
		/// The column InsertedBy (varchar).
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";

		/// <summary>
		/// The column InsertedDateTime (datetime).
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		/// <summary>
		/// The column LastChangedBy (varchar).
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";

		/// <summary>
		/// The column LastChangedDateTime (datetime).
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// The column PrintCoInfo (bit).
		/// </summary>
		public static readonly string CN_PrintCoInfo = "PrintCoInfo";

		/// <summary>
		/// The column PrintCoInfoX (int).
		/// </summary>
		public static readonly string CN_PrintCoInfoX = "PrintCoInfoX";

		/// <summary>
		/// The column PrintCoInfoY (int).
		/// </summary>
		public static readonly string CN_PrintCoInfoY = "PrintCoInfoY";

		/// <summary>
		/// The column PrintBankName (bit).
		/// </summary>
		public static readonly string CN_PrintBankName = "PrintBankName";

		/// <summary>
		/// The column PrintBankNameX (int).
		/// </summary>
		public static readonly string CN_PrintBankNameX = "PrintBankNameX";

		/// <summary>
		/// The column PrintBankNameY (int).
		/// </summary>
		public static readonly string CN_PrintBankNameY = "PrintBankNameY";

		/// <summary>
		/// The column PrintFR (bit).
		/// </summary>
		public static readonly string CN_PrintFR = "PrintFR";

		/// <summary>
		/// The column PrintFRX (int).
		/// </summary>
		public static readonly string CN_PrintFRX = "PrintFRX";

		/// <summary>
		/// The column PrintFRY (int).
		/// </summary>
		public static readonly string CN_PrintFRY = "PrintFRY";

		/// <summary>
		/// The column PrintMICR (bit).
		/// </summary>
		public static readonly string CN_PrintMICR = "PrintMICR";

		/// <summary>
		/// The column PrintMICRX (int).
		/// </summary>
		public static readonly string CN_PrintMICRX = "PrintMICRX";

		/// <summary>
		/// The column PrintMICRY (int).
		/// </summary>
		public static readonly string CN_PrintMICRY = "PrintMICRY";

		/// <summary>
		/// The column PrintSignature (bit).
		/// </summary>
		public static readonly string CN_PrintSignature = "PrintSignature";

		/// <summary>
		/// The column PrintSignatureX (int).
		/// </summary>
		public static readonly string CN_PrintSignatureX = "PrintSignatureX";

		/// <summary>
		/// The column PrintSignatureY (int).
		/// </summary>
		public static readonly string CN_PrintSignatureY = "PrintSignatureY";

		#region Column Sizes
		/// <summary>
		/// Column widths of the audit text columns. Neither column is written by the INSERT or
		/// UPDATE statements in this class.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion

		/// <summary>
		/// The Init method reads this SELECT list by ordinal, 0 through 37. Adding, removing or
		/// reordering a column here means shifting every rs.Get call in Init to match. Callers
		/// append their own WHERE clause, so the text must keep its trailing space. Column names
		/// such as CheckNumber:X contain a colon, which is why every name is bracketed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [HRCHKXY].[SeqNum],[HRCHKXY].[CheckNumber:X],[HRCHKXY].[CheckNumber:Y],[HRCHKXY].[AlphaDollars:X],[HRCHKXY].[AlphaDollars:Y],[HRCHKXY].[PayDate:X],[HRCHKXY].[PayDate:Y],[HRCHKXY].[Amount:X],[HRCHKXY].[Amount:Y],[HRCHKXY].[Address:X],[HRCHKXY].[Address:Y],[HRCHKXY].[Dollars:X],[HRCHKXY].[Dollars:Y],[HRCHKXY].[Cents:X],[HRCHKXY].[Cents:Y],[HRCHKXY].[Name:X],[HRCHKXY].[Name:Y],[HRCHKXY].[DateFieldIndicator],[HRCHKXY].[PrintDollarSign],[HRCHKXY].[InsertedBy],[HRCHKXY].[InsertedDateTime],[HRCHKXY].[LastChangedBy],[HRCHKXY].[LastChangedDateTime],[HRCHKXY].[PrintCoInfo],[HRCHKXY].[PrintCoInfoX],[HRCHKXY].[PrintCoInfoY],[HRCHKXY].[PrintBankName],[HRCHKXY].[PrintBankNameX],[HRCHKXY].[PrintBankNameY],[HRCHKXY].[PrintFR],[HRCHKXY].[PrintFRX],[HRCHKXY].[PrintFRY],[HRCHKXY].[PrintMICR],[HRCHKXY].[PrintMICRX],[HRCHKXY].[PrintMICRY],[HRCHKXY].[PrintSignature],[HRCHKXY].[PrintSignatureX],[HRCHKXY].[PrintSignatureY] FROM [dbo].[HRCHKXY] WITH(NOLOCK) ";

		/// <summary>
		/// Each backing field holds the value last loaded from or saved to the database, not the
		/// current value. Save compares each property with its field to decide which columns go
		/// into the UPDATE. ResetFromCached copies the fields back into the properties.
		/// </summary>
		private int _seqNum;
		private int _checkNumberX;
		private int _checkNumberY;
		private int _alphaDollarsX;
		private int _alphaDollarsY;
		private int _payDateX;
		private int _payDateY;
		private int _amountX;
		private int _amountY;
		private int _addressX;
		private int _addressY;
		private int _dollarsX;
		private int _dollarsY;
		private int _centsX;
		private int _centsY;
		private int _nameX;
		private int _nameY;
		private string _dateFieldIndicator;
		private string _printDollarSign;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private bool _printCoInfo;
		private int _printCoInfoX;
		private int _printCoInfoY;
		private bool _printBankName;
		private int _printBankNameX;
		private int _printBankNameY;
		private bool _printFR;
		private int _printFRX;
		private int _printFRY;
		private bool _printMICR;
		private int _printMICRX;
		private int _printMICRY;
		private bool _printSignature;
		private int _printSignatureX;
		private int _printSignatureY;

		/// <summary>
		/// Constructor for HRCHKXY that takes no arguments.
		/// </summary>
		public HRCHKXY()
			: base()
		{
			// The field and the property are set together so a new object starts with no pending
			// changes. SeqNum 0 marks the row as not yet inserted (see ExistsInDatabase).
			_seqNum = SeqNum = 0;
			_checkNumberX = CheckNumberX = 0;
			_checkNumberY = CheckNumberY = 0;
			_alphaDollarsX = AlphaDollarsX = 0;
			_alphaDollarsY = AlphaDollarsY = 0;
			_payDateX = PayDateX = 0;
			_payDateY = PayDateY = 0;
			_amountX = AmountX = 0;
			_amountY = AmountY = 0;
			_addressX = AddressX = 0;
			_addressY = AddressY = 0;
			_dollarsX = DollarsX = 0;
			_dollarsY = DollarsY = 0;
			_centsX = CentsX = 0;
			_centsY = CentsY = 0;
			_nameX = NameX = 0;
			_nameY = NameY = 0;
			// The text columns start as empty strings rather than null. Init and Merge keep them
			// non-null too, so the != comparisons in Save compare real values.
			_dateFieldIndicator = DateFieldIndicator = "";
			_printDollarSign = PrintDollarSign = "";
			_insertedBy = InsertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;
			_printCoInfo = PrintCoInfo = false;
			_printCoInfoX = PrintCoInfoX = 0;
			_printCoInfoY = PrintCoInfoY = 0;
			_printBankName = PrintBankName = false;
			_printBankNameX = PrintBankNameX = 0;
			_printBankNameY = PrintBankNameY = 0;
			_printFR = PrintFR = false;
			_printFRX = PrintFRX = 0;
			_printFRY = PrintFRY = 0;
			_printMICR = PrintMICR = false;
			_printMICRX = PrintMICRX = 0;
			_printMICRY = PrintMICRY = 0;
			_printSignature = PrintSignature = false;
			_printSignatureX = PrintSignatureX = 0;
			_printSignatureY = PrintSignatureY = 0;
			// The true argument tells AddOnInit this is a new object. The other constructors and
			// Merge pass false.
			AddOnInit( true );
		}

		/// <summary>
		/// Constructor for HRCHKXY that takes another HRCHKXY instance as an argument and uses it to initialize all the properties of this instance. If the clearPrimaryKey argument is true, then SeqNum on this instance is not initialized.
		/// </summary>
		/// <param name="hrchkxy">The object to initialize this instance from.</param>
		/// <param name="clearPrimaryKey">Determines whether or not to intialize SeqNum from hrchkxy.</param>
		public HRCHKXY( HRCHKXY hrchkxy, bool clearPrimaryKey = true )
			: this()
		{
			// A null source leaves the defaults from this() in place, and AddOnInit( false ) is
			// not called.
			if ( hrchkxy != null )
			{
				// With the default clearPrimaryKey = true, SeqNum stays 0. The copy then reports
				// IsInsert, and saving it adds a new row instead of overwriting the source row.
				if ( !clearPrimaryKey ) SeqNum = _seqNum = hrchkxy.SeqNum;
				CheckNumberX = _checkNumberX = hrchkxy.CheckNumberX;
				CheckNumberY = _checkNumberY = hrchkxy.CheckNumberY;
				AlphaDollarsX = _alphaDollarsX = hrchkxy.AlphaDollarsX;
				AlphaDollarsY = _alphaDollarsY = hrchkxy.AlphaDollarsY;
				PayDateX = _payDateX = hrchkxy.PayDateX;
				PayDateY = _payDateY = hrchkxy.PayDateY;
				AmountX = _amountX = hrchkxy.AmountX;
				AmountY = _amountY = hrchkxy.AmountY;
				AddressX = _addressX = hrchkxy.AddressX;
				AddressY = _addressY = hrchkxy.AddressY;
				DollarsX = _dollarsX = hrchkxy.DollarsX;
				DollarsY = _dollarsY = hrchkxy.DollarsY;
				CentsX = _centsX = hrchkxy.CentsX;
				CentsY = _centsY = hrchkxy.CentsY;
				NameX = _nameX = hrchkxy.NameX;
				NameY = _nameY = hrchkxy.NameY;
				DateFieldIndicator = _dateFieldIndicator = hrchkxy.DateFieldIndicator;
				PrintDollarSign = _printDollarSign = hrchkxy.PrintDollarSign;
				// The audit values are copied into both property and field, so the copy treats
				// them as already saved.
				InsertedBy = _insertedBy = hrchkxy.InsertedBy;
				InsertedDateTime = _insertedDateTime = hrchkxy.InsertedDateTime;
				LastChangedBy = _lastChangedBy = hrchkxy.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = hrchkxy.LastChangedDateTime;
				PrintCoInfo = _printCoInfo = hrchkxy.PrintCoInfo;
				PrintCoInfoX = _printCoInfoX = hrchkxy.PrintCoInfoX;
				PrintCoInfoY = _printCoInfoY = hrchkxy.PrintCoInfoY;
				PrintBankName = _printBankName = hrchkxy.PrintBankName;
				PrintBankNameX = _printBankNameX = hrchkxy.PrintBankNameX;
				PrintBankNameY = _printBankNameY = hrchkxy.PrintBankNameY;
				PrintFR = _printFR = hrchkxy.PrintFR;
				PrintFRX = _printFRX = hrchkxy.PrintFRX;
				PrintFRY = _printFRY = hrchkxy.PrintFRY;
				PrintMICR = _printMICR = hrchkxy.PrintMICR;
				PrintMICRX = _printMICRX = hrchkxy.PrintMICRX;
				PrintMICRY = _printMICRY = hrchkxy.PrintMICRY;
				PrintSignature = _printSignature = hrchkxy.PrintSignature;
				PrintSignatureX = _printSignatureX = hrchkxy.PrintSignatureX;
				PrintSignatureY = _printSignatureY = hrchkxy.PrintSignatureY;
				AddOnInit( false );
			}
		}

		/// <summary>
		/// Internally used constructor that takes an SqlDataReader to initialize this object. Assumes that the order of the fields in the BASE_QUERY SELECT clause.
		/// </summary>
		/// <param name="rs">An open SqlDataReader set to select from a BASE_QUERY-like query.</param>
		internal HRCHKXY( SqlDataReader rs )
			: this()
		{
			// Init sets the backing fields as well, so a freshly read object has no pending
			// changes.
			Init( rs );
			AddOnInit( false );
		}

		/// <summary>
		/// Sets all the properties of this instance from the values in the given SqlDataReader. Does not work for AbstractModel subclasses that override the non-abstract methods that depend on the object having been Init'ed from an SqlDataReader.
		/// </summary>
		/// <param name="rs">SqlDataReader to use to initialize this object.</param>
		private void Init( SqlDataReader rs )
		{
			// Ordinals follow BASE_QUERY exactly. For example, ordinal 17 is DateFieldIndicator
			// and ordinal 23 is PrintCoInfo.
			SeqNum = _seqNum = rs.GetInt32( 0 );
			CheckNumberX = _checkNumberX = rs.GetInt32( 1 );
			CheckNumberY = _checkNumberY = rs.GetInt32( 2 );
			AlphaDollarsX = _alphaDollarsX = rs.GetInt32( 3 );
			AlphaDollarsY = _alphaDollarsY = rs.GetInt32( 4 );
			PayDateX = _payDateX = rs.GetInt32( 5 );
			PayDateY = _payDateY = rs.GetInt32( 6 );
			AmountX = _amountX = rs.GetInt32( 7 );
			AmountY = _amountY = rs.GetInt32( 8 );
			AddressX = _addressX = rs.GetInt32( 9 );
			AddressY = _addressY = rs.GetInt32( 10 );
			DollarsX = _dollarsX = rs.GetInt32( 11 );
			DollarsY = _dollarsY = rs.GetInt32( 12 );
			CentsX = _centsX = rs.GetInt32( 13 );
			CentsY = _centsY = rs.GetInt32( 14 );
			NameX = _nameX = rs.GetInt32( 15 );
			NameY = _nameY = rs.GetInt32( 16 );
			// These text columns go through EvalStringIgnoreTab before being stored in both the
			// property and the field. The field therefore holds the processed text, which is what
			// Save compares against.
			DateFieldIndicator = _dateFieldIndicator = Utilities.EvalStringIgnoreTab( rs.GetString( 17 ) );
			PrintDollarSign = _printDollarSign = Utilities.EvalStringIgnoreTab( rs.GetString( 18 ) );
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 19 ) );
			// The audit dates may be NULL in the row and are read as nullable values.
			// LastChangedDateTime is the value the UPDATE's concurrency check later matches
			// against.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 20 );
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 21 ) );
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 22 );
			// The flag columns are bit columns and are read as bool.
			PrintCoInfo = _printCoInfo = rs.GetBoolean( 23 );
			PrintCoInfoX = _printCoInfoX = rs.GetInt32( 24 );
			PrintCoInfoY = _printCoInfoY = rs.GetInt32( 25 );
			PrintBankName = _printBankName = rs.GetBoolean( 26 );
			PrintBankNameX = _printBankNameX = rs.GetInt32( 27 );
			PrintBankNameY = _printBankNameY = rs.GetInt32( 28 );
			PrintFR = _printFR = rs.GetBoolean( 29 );
			PrintFRX = _printFRX = rs.GetInt32( 30 );
			PrintFRY = _printFRY = rs.GetInt32( 31 );
			PrintMICR = _printMICR = rs.GetBoolean( 32 );
			PrintMICRX = _printMICRX = rs.GetInt32( 33 );
			PrintMICRY = _printMICRY = rs.GetInt32( 34 );
			PrintSignature = _printSignature = rs.GetBoolean( 35 );
			PrintSignatureX = _printSignatureX = rs.GetInt32( 36 );
			PrintSignatureY = _printSignatureY = rs.GetInt32( 37 );
		}

		/// <summary>
		/// Update the properties of this instance with the properties of the incoming object.
		/// </summary>
		/// <param name="hrchkxy">The object from which this instance should copy it's properties.</param>
		public void Merge( HRCHKXY hrchkxy )
		{
			// Only the properties are copied, never the backing fields. Every value that differs
			// from what was last loaded therefore becomes part of the next UPDATE. SeqNum is never
			// copied, so the target keeps its own row identity.
			if ( hrchkxy != null )
			{
				CheckNumberX = hrchkxy.CheckNumberX;
				CheckNumberY = hrchkxy.CheckNumberY;
				AlphaDollarsX = hrchkxy.AlphaDollarsX;
				AlphaDollarsY = hrchkxy.AlphaDollarsY;
				PayDateX = hrchkxy.PayDateX;
				PayDateY = hrchkxy.PayDateY;
				AmountX = hrchkxy.AmountX;
				AmountY = hrchkxy.AmountY;
				AddressX = hrchkxy.AddressX;
				AddressY = hrchkxy.AddressY;
				DollarsX = hrchkxy.DollarsX;
				DollarsY = hrchkxy.DollarsY;
				CentsX = hrchkxy.CentsX;
				CentsY = hrchkxy.CentsY;
				NameX = hrchkxy.NameX;
				NameY = hrchkxy.NameY;
				DateFieldIndicator = hrchkxy.DateFieldIndicator;
				PrintDollarSign = hrchkxy.PrintDollarSign;
				// The audit properties are copied as well, so LastChangedDateTime from the source
				// becomes the value the next UPDATE's concurrency check expects.
				InsertedBy = hrchkxy.InsertedBy;
				InsertedDateTime = hrchkxy.InsertedDateTime;
				LastChangedBy = hrchkxy.LastChangedBy;
				LastChangedDateTime = hrchkxy.LastChangedDateTime;
				PrintCoInfo = hrchkxy.PrintCoInfo;
				PrintCoInfoX = hrchkxy.PrintCoInfoX;
				PrintCoInfoY = hrchkxy.PrintCoInfoY;
				PrintBankName = hrchkxy.PrintBankName;
				PrintBankNameX = hrchkxy.PrintBankNameX;
				PrintBankNameY = hrchkxy.PrintBankNameY;
				PrintFR = hrchkxy.PrintFR;
				PrintFRX = hrchkxy.PrintFRX;
				PrintFRY = hrchkxy.PrintFRY;
				PrintMICR = hrchkxy.PrintMICR;
				PrintMICRX = hrchkxy.PrintMICRX;
				PrintMICRY = hrchkxy.PrintMICRY;
				PrintSignature = hrchkxy.PrintSignature;
				PrintSignatureX = hrchkxy.PrintSignatureX;
				PrintSignatureY = hrchkxy.PrintSignatureY;
			}
			// AddOnInit( false ) runs even when the source is null.
			AddOnInit( false );
		}

		#region Properties
		/// <summary>
		/// SeqNum is the identity key. Only Init, Save (after an insert), Delete and internal code
		/// set it.
		/// </summary>
		public int SeqNum { get; internal set; }

		public int CheckNumberX { get; set; }

		public int CheckNumberY { get; set; }

		public int AlphaDollarsX { get; set; }

		public int AlphaDollarsY { get; set; }

		public int PayDateX { get; set; }

		public int PayDateY { get; set; }

		public int AmountX { get; set; }

		public int AmountY { get; set; }

		public int AddressX { get; set; }

		public int AddressY { get; set; }

		public int DollarsX { get; set; }

		public int DollarsY { get; set; }

		public int CentsX { get; set; }

		public int CentsY { get; set; }

		public int NameX { get; set; }

		public int NameY { get; set; }

		public string DateFieldIndicator { get; set; }

		public string PrintDollarSign { get; set; }

		/// <summary>
		/// The audit values have internal setters and are never included in this class's INSERT or
		/// UPDATE. After a save, Refresh reloads whatever the database holds for them.
		/// </summary>
		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		public bool PrintCoInfo { get; set; }

		public int PrintCoInfoX { get; set; }

		public int PrintCoInfoY { get; set; }

		public bool PrintBankName { get; set; }

		public int PrintBankNameX { get; set; }

		public int PrintBankNameY { get; set; }

		public bool PrintFR { get; set; }

		public int PrintFRX { get; set; }

		public int PrintFRY { get; set; }

		public bool PrintMICR { get; set; }

		public int PrintMICRX { get; set; }

		public int PrintMICRY { get; set; }

		public bool PrintSignature { get; set; }

		public int PrintSignatureX { get; set; }

		public int PrintSignatureY { get; set; }

		#endregion Properties

		#region Abstract method implementations

		/// <summary>
		/// Indicates whether or not this instance was initialized from a row in the database or whether it contains (or will contain) a new row.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// Zero means no row yet. Delete resets SeqNum to 0 after a successful delete, so a
				// following Save inserts a new row.
				return SeqNum != 0;
			}
		}

		/// <summary>
		/// Indicates whether or not calling Save will cause insert or update statement to be executed.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// Returns a human comprehensible identifier for this object that differentiates this object instance from others possibly, but not necessarily, of this same type.
		/// </summary>
		public override String DefaultFriendlyIdentity
		{
			get
			{
				// The identity is just the key. Every unsaved instance shows "0".
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Returns a human comprehensible identifier for objects of this generic type.
		/// </summary>
		public override String DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Saves this instance to the database if IsValid or if skipValidation is true. Otherwise OperationResults will indicate the failure. There is no transactional integrity, so it is possible for part of the save to succeed and part to fail. Caller should check OperationResults or catch Exception.
		/// </summary>
		public override OperationResponseList Save( bool skipValidation = false )
		{
			// Save returns an OperationResponseList. Validation and SQL failures are reported
			// there instead of being thrown.
			OperationResponseList operationResults = null;
			IDataValidator val = null;
			try
			{
				using ( SqlCommand cmd = DbLogon.SqlCommand )
				{
					// An existing row gets a partial UPDATE of only the changed columns. A new row
					// gets a full INSERT.
					if ( ExistsInDatabase )
					{
						operationResults = new OperationResponseList( ModelOperation.Update, skipValidation, this );
						// PreSave runs before validation, so changes it makes to the properties
						// are validated and can be saved.
						PreSave( operationResults, skipValidation );
						if ( !skipValidation )
						{
							val = GetDataValidator();
							operationResults.Validation = val.Validate( ModelOperation.Update );
						}
						// A validation error skips the statement and PostSave entirely, and the
						// pending changes stay on the object.
						if ( !operationResults.IsError )
						{
							// The first flag controls comma placement. For example, if only
							// AmountX and NameY changed, the statement reads SET
							// [Amount:X]=@AmountX,[Name:Y]=@NameY.
							bool first = true;
							bool changed = false;

							cmd.CommandText = "UPDATE [dbo].[" + "HRCHKXY" + "] SET ";
							{
								// Each column is added only when its property differs from the
								// value last loaded. Unchanged columns are left as they are in the
								// row, even if another user changed them.
								if ( CheckNumberX != _checkNumberX )
								{
									// The bracketed column name keeps its colon. The parameter
									// name drops it, because a colon is not allowed in a parameter
									// name.
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "CheckNumber:X" + "]=@" + "CheckNumberX";
									SqlHelper.AddWithValue( cmd, "@" + "CheckNumberX", CheckNumberX );
									changed = true;
									first = false;
								}
							}
							{
								if ( CheckNumberY != _checkNumberY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "CheckNumber:Y" + "]=@" + "CheckNumberY";
									SqlHelper.AddWithValue( cmd, "@" + "CheckNumberY", CheckNumberY );
									changed = true;
									first = false;
								}
							}
							{
								if ( AlphaDollarsX != _alphaDollarsX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "AlphaDollars:X" + "]=@" + "AlphaDollarsX";
									SqlHelper.AddWithValue( cmd, "@" + "AlphaDollarsX", AlphaDollarsX );
									changed = true;
									first = false;
								}
							}
							{
								if ( AlphaDollarsY != _alphaDollarsY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "AlphaDollars:Y" + "]=@" + "AlphaDollarsY";
									SqlHelper.AddWithValue( cmd, "@" + "AlphaDollarsY", AlphaDollarsY );
									changed = true;
									first = false;
								}
							}
							{
								if ( PayDateX != _payDateX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PayDate:X" + "]=@" + "PayDateX";
									SqlHelper.AddWithValue( cmd, "@" + "PayDateX", PayDateX );
									changed = true;
									first = false;
								}
							}
							{
								if ( PayDateY != _payDateY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PayDate:Y" + "]=@" + "PayDateY";
									SqlHelper.AddWithValue( cmd, "@" + "PayDateY", PayDateY );
									changed = true;
									first = false;
								}
							}
							{
								if ( AmountX != _amountX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Amount:X" + "]=@" + "AmountX";
									SqlHelper.AddWithValue( cmd, "@" + "AmountX", AmountX );
									changed = true;
									first = false;
								}
							}
							{
								if ( AmountY != _amountY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Amount:Y" + "]=@" + "AmountY";
									SqlHelper.AddWithValue( cmd, "@" + "AmountY", AmountY );
									changed = true;
									first = false;
								}
							}
							{
								if ( AddressX != _addressX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Address:X" + "]=@" + "AddressX";
									SqlHelper.AddWithValue( cmd, "@" + "AddressX", AddressX );
									changed = true;
									first = false;
								}
							}
							{
								if ( AddressY != _addressY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Address:Y" + "]=@" + "AddressY";
									SqlHelper.AddWithValue( cmd, "@" + "AddressY", AddressY );
									changed = true;
									first = false;
								}
							}
							{
								if ( DollarsX != _dollarsX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Dollars:X" + "]=@" + "DollarsX";
									SqlHelper.AddWithValue( cmd, "@" + "DollarsX", DollarsX );
									changed = true;
									first = false;
								}
							}
							{
								if ( DollarsY != _dollarsY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Dollars:Y" + "]=@" + "DollarsY";
									SqlHelper.AddWithValue( cmd, "@" + "DollarsY", DollarsY );
									changed = true;
									first = false;
								}
							}
							{
								if ( CentsX != _centsX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Cents:X" + "]=@" + "CentsX";
									SqlHelper.AddWithValue( cmd, "@" + "CentsX", CentsX );
									changed = true;
									first = false;
								}
							}
							{
								if ( CentsY != _centsY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Cents:Y" + "]=@" + "CentsY";
									SqlHelper.AddWithValue( cmd, "@" + "CentsY", CentsY );
									changed = true;
									first = false;
								}
							}
							{
								if ( NameX != _nameX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Name:X" + "]=@" + "NameX";
									SqlHelper.AddWithValue( cmd, "@" + "NameX", NameX );
									changed = true;
									first = false;
								}
							}
							{
								if ( NameY != _nameY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "Name:Y" + "]=@" + "NameY";
									SqlHelper.AddWithValue( cmd, "@" + "NameY", NameY );
									changed = true;
									first = false;
								}
							}
							{
								if ( DateFieldIndicator != _dateFieldIndicator )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "DateFieldIndicator" + "]=@" + "DateFieldIndicator";
									// DateFieldIndicator and PrintDollarSign are sent as
									// one-character Char parameters after EvalSqlString
									// processing.
									SqlHelper.AddWithValue( cmd, "@" + "DateFieldIndicator", SqlDbType.Char, 1, EvalSqlString( false, true, DateFieldIndicator ) );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintDollarSign != _printDollarSign )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintDollarSign" + "]=@" + "PrintDollarSign";
									SqlHelper.AddWithValue( cmd, "@" + "PrintDollarSign", SqlDbType.Char, 1, EvalSqlString( false, true, PrintDollarSign ) );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintCoInfo != _printCoInfo )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintCoInfo" + "]=@" + "PrintCoInfo";
									SqlHelper.AddWithValue( cmd, "@" + "PrintCoInfo", PrintCoInfo  );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintCoInfoX != _printCoInfoX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintCoInfoX" + "]=@" + "PrintCoInfoX";
									SqlHelper.AddWithValue( cmd, "@" + "PrintCoInfoX", PrintCoInfoX );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintCoInfoY != _printCoInfoY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintCoInfoY" + "]=@" + "PrintCoInfoY";
									SqlHelper.AddWithValue( cmd, "@" + "PrintCoInfoY", PrintCoInfoY );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintBankName != _printBankName )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintBankName" + "]=@" + "PrintBankName";
									SqlHelper.AddWithValue( cmd, "@" + "PrintBankName", PrintBankName  );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintBankNameX != _printBankNameX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintBankNameX" + "]=@" + "PrintBankNameX";
									SqlHelper.AddWithValue( cmd, "@" + "PrintBankNameX", PrintBankNameX );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintBankNameY != _printBankNameY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintBankNameY" + "]=@" + "PrintBankNameY";
									SqlHelper.AddWithValue( cmd, "@" + "PrintBankNameY", PrintBankNameY );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintFR != _printFR )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintFR" + "]=@" + "PrintFR";
									SqlHelper.AddWithValue( cmd, "@" + "PrintFR", PrintFR  );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintFRX != _printFRX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintFRX" + "]=@" + "PrintFRX";
									SqlHelper.AddWithValue( cmd, "@" + "PrintFRX", PrintFRX );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintFRY != _printFRY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintFRY" + "]=@" + "PrintFRY";
									SqlHelper.AddWithValue( cmd, "@" + "PrintFRY", PrintFRY );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintMICR != _printMICR )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintMICR" + "]=@" + "PrintMICR";
									SqlHelper.AddWithValue( cmd, "@" + "PrintMICR", PrintMICR  );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintMICRX != _printMICRX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintMICRX" + "]=@" + "PrintMICRX";
									SqlHelper.AddWithValue( cmd, "@" + "PrintMICRX", PrintMICRX );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintMICRY != _printMICRY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintMICRY" + "]=@" + "PrintMICRY";
									SqlHelper.AddWithValue( cmd, "@" + "PrintMICRY", PrintMICRY );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintSignature != _printSignature )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintSignature" + "]=@" + "PrintSignature";
									SqlHelper.AddWithValue( cmd, "@" + "PrintSignature", PrintSignature  );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintSignatureX != _printSignatureX )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintSignatureX" + "]=@" + "PrintSignatureX";
									SqlHelper.AddWithValue( cmd, "@" + "PrintSignatureX", PrintSignatureX );
									changed = true;
									first = false;
								}
							}
							{
								if ( PrintSignatureY != _printSignatureY )
								{
									cmd.CommandText += ( !first ? "," : "" ) + "[" + "PrintSignatureY" + "]=@" + "PrintSignatureY";
									SqlHelper.AddWithValue( cmd, "@" + "PrintSignatureY", PrintSignatureY );
									changed = true;
									first = false;
								}
							}

							// The WHERE clause is appended even when no column changed. It is only
							// sent if changed is true.
							cmd.CommandText += " WHERE [" + "SeqNum" + "]=@" + "SeqNum" + " ";
							SqlHelper.AddWithValue( cmd, "@" + "SeqNum", SeqNum );
							// This is optimistic concurrency. The row is updated only if its
							// LastChangedDateTime still equals the value this object loaded. A
							// NULL needs IS NULL, because =NULL never matches.
							if ( LastChangedDateTime == null )
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value );
							}

							// When nothing changed, no statement runs and no refresh happens, but
							// PostSave is still called.
							if ( changed )
							{
								// The expected row count is 1. Zero rows means the key is gone or
								// the row was changed since it was loaded, and that is reported as
								// an error in the result.
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
								operationResults.AddResult( "Save", result );
								if ( !result.IsError )
								{
									// Refresh re-runs Init, which updates the backing fields and
									// LastChangedDateTime. Without it, a second Save would send
									// the same columns again and fail the concurrency check
									// against the new timestamp.
									Refresh();
								}
							}
							PostSave( operationResults, skipValidation );
						}
					}
					else
					{
						operationResults = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
						PreSave( operationResults, skipValidation );
						if ( !skipValidation )
						{
							val = GetDataValidator();
							operationResults.Validation = val.Validate( ModelOperation.Insert );
						}
						if ( !operationResults.IsError )
						{
							

							// The column list and the VALUES list must stay in the same order.
							// SeqNum and the four audit columns are not supplied by this
							// statement.
							cmd.CommandText = "INSERT INTO [dbo].[" + "HRCHKXY" + "] (" + "[" + "CheckNumber:X" + "]," + "[" + "CheckNumber:Y" + "]," + "[" + "AlphaDollars:X" + "]," + "[" + "AlphaDollars:Y" + "]," + "[" + "PayDate:X" + "]," + "[" + "PayDate:Y" + "]," + "[" + "Amount:X" + "]," + "[" + "Amount:Y" + "]," + "[" + "Address:X" + "]," + "[" + "Address:Y" + "]," + "[" + "Dollars:X" + "]," + "[" + "Dollars:Y" + "]," + "[" + "Cents:X" + "]," + "[" + "Cents:Y" + "]," + "[" + "Name:X" + "]," + "[" + "Name:Y" + "]," + "[" + "DateFieldIndicator" + "]," + "[" + "PrintDollarSign" + "]," + "[" + "PrintCoInfo" + "]," + "[" + "PrintCoInfoX" + "]," + "[" + "PrintCoInfoY" + "]," + "[" + "PrintBankName" + "]," + "[" + "PrintBankNameX" + "]," + "[" + "PrintBankNameY" + "]," + "[" + "PrintFR" + "]," + "[" + "PrintFRX" + "]," + "[" + "PrintFRY" + "]," + "[" + "PrintMICR" + "]," + "[" + "PrintMICRX" + "]," + "[" + "PrintMICRY" + "]," + "[" + "PrintSignature" + "]," + "[" + "PrintSignatureX" + "]," + "[" + "PrintSignatureY" + "]" + ") VALUES (" + "@" + "CheckNumberX" + "," + "@" + "CheckNumberY" + "," + "@" + "AlphaDollarsX" + "," + "@" + "AlphaDollarsY" + "," + "@" + "PayDateX" + "," + "@" + "PayDateY" + "," + "@" + "AmountX" + "," + "@" + "AmountY" + "," + "@" + "AddressX" + "," + "@" + "AddressY" + "," + "@" + "DollarsX" + "," + "@" + "DollarsY" + "," + "@" + "CentsX" + "," + "@" + "CentsY" + "," + "@" + "NameX" + "," + "@" + "NameY" + "," + "@" + "DateFieldIndicator" + "," + "@" + "PrintDollarSign" + "," + "@" + "PrintCoInfo" + "," + "@" + "PrintCoInfoX" + "," + "@" + "PrintCoInfoY" + "," + "@" + "PrintBankName" + "," + "@" + "PrintBankNameX" + "," + "@" + "PrintBankNameY" + "," + "@" + "PrintFR" + "," + "@" + "PrintFRX" + "," + "@" + "PrintFRY" + "," + "@" + "PrintMICR" + "," + "@" + "PrintMICRX" + "," + "@" + "PrintMICRY" + "," + "@" + "PrintSignature" + "," + "@" + "PrintSignatureX" + "," + "@" + "PrintSignatureY" + ")";

							SqlHelper.AddWithValue( cmd, "@" + "CheckNumberX" , CheckNumberX );
							SqlHelper.AddWithValue( cmd, "@" + "CheckNumberY" , CheckNumberY );
							SqlHelper.AddWithValue( cmd, "@" + "AlphaDollarsX" , AlphaDollarsX );
							SqlHelper.AddWithValue( cmd, "@" + "AlphaDollarsY" , AlphaDollarsY );
							SqlHelper.AddWithValue( cmd, "@" + "PayDateX" , PayDateX );
							SqlHelper.AddWithValue( cmd, "@" + "PayDateY" , PayDateY );
							SqlHelper.AddWithValue( cmd, "@" + "AmountX" , AmountX );
							SqlHelper.AddWithValue( cmd, "@" + "AmountY" , AmountY );
							SqlHelper.AddWithValue( cmd, "@" + "AddressX" , AddressX );
							SqlHelper.AddWithValue( cmd, "@" + "AddressY" , AddressY );
							SqlHelper.AddWithValue( cmd, "@" + "DollarsX" , DollarsX );
							SqlHelper.AddWithValue( cmd, "@" + "DollarsY" , DollarsY );
							SqlHelper.AddWithValue( cmd, "@" + "CentsX" , CentsX );
							SqlHelper.AddWithValue( cmd, "@" + "CentsY" , CentsY );
							SqlHelper.AddWithValue( cmd, "@" + "NameX" , NameX );
							SqlHelper.AddWithValue( cmd, "@" + "NameY" , NameY );
							SqlHelper.AddWithValue( cmd, "@" + "DateFieldIndicator" , SqlDbType.Char, 1, EvalSqlString( false, true, DateFieldIndicator ) );
							SqlHelper.AddWithValue( cmd, "@" + "PrintDollarSign" , SqlDbType.Char, 1, EvalSqlString( false, true, PrintDollarSign ) );
							SqlHelper.AddWithValue( cmd, "@" + "PrintCoInfo" , PrintCoInfo );
							SqlHelper.AddWithValue( cmd, "@" + "PrintCoInfoX" , PrintCoInfoX );
							SqlHelper.AddWithValue( cmd, "@" + "PrintCoInfoY" , PrintCoInfoY );
							SqlHelper.AddWithValue( cmd, "@" + "PrintBankName" , PrintBankName );
							SqlHelper.AddWithValue( cmd, "@" + "PrintBankNameX" , PrintBankNameX );
							SqlHelper.AddWithValue( cmd, "@" + "PrintBankNameY" , PrintBankNameY );
							SqlHelper.AddWithValue( cmd, "@" + "PrintFR" , PrintFR );
							SqlHelper.AddWithValue( cmd, "@" + "PrintFRX" , PrintFRX );
							SqlHelper.AddWithValue( cmd, "@" + "PrintFRY" , PrintFRY );
							SqlHelper.AddWithValue( cmd, "@" + "PrintMICR" , PrintMICR );
							SqlHelper.AddWithValue( cmd, "@" + "PrintMICRX" , PrintMICRX );
							SqlHelper.AddWithValue( cmd, "@" + "PrintMICRY" , PrintMICRY );
							SqlHelper.AddWithValue( cmd, "@" + "PrintSignature" , PrintSignature );
							SqlHelper.AddWithValue( cmd, "@" + "PrintSignatureX" , PrintSignatureX );
							SqlHelper.AddWithValue( cmd, "@" + "PrintSignatureY" , PrintSignatureY );

							// The new identity value comes back in result.Identity.
							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
							operationResults.AddResult( "Save", result );
							if ( !result.IsError )
							{
								// SeqNum must be set before Refresh, because Refresh looks the row
								// up by SeqNum. After this the object reports ExistsInDatabase.
								SeqNum = result.Identity;
								Refresh();
							}
							PostSave( operationResults, skipValidation );
						}
					}
				}
			}
			catch ( Exception ex )
			{
				// Exceptions are logged and added to the result instead of being thrown.
				LOG.Error( ex );
				if ( operationResults == null ) operationResults = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
				operationResults.AddResult( "Save", ex );
			}
			return operationResults;
		}

		/// <summary>
		/// Sets all the properties of this instance to the values from the database.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed = false;
			try
			{
				using ( SqlCommand cmd = DbLogon.SqlCommand )
				{
					// The row is reloaded by the current SeqNum. Any unsaved property edits are
					// overwritten with database values.
					cmd.CommandText = BASE_QUERY + "WHERE [" + "SeqNum" + "]=@" + "SeqNum";
					SqlHelper.AddWithValue( cmd, "@" + "SeqNum", SeqNum );

					using ( SqlDataReader rs = cmd.ExecuteReader() )
					{
						// If no row matches, Init is not called, the object keeps its current
						// values, and the method returns false.
						if ( rs.Read() )
						{
							Init( rs );
							refreshed = true;
						}
					}
				}				
			}
			catch ( Exception ex )
			{
				LOG.Error( ex );
				// Any exception, including a connection failure, is reported only as false, and
				// the details go to the log.
				refreshed = false;
			}
			return refreshed;
		}


		#endregion Abstract method implementations

		#region get methods
	
		/// <summary>
		/// Gets a single object from the database, or null if no matching row was found.
		/// </summary>
		public static HRCHKXY Get( int SeqNum )
		{
			// The method returns null both when the row is missing and when the query fails, so
			// callers cannot tell the two apart.
			HRCHKXY obj = null;
			try
			{
				using ( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + "WHERE [" + "SeqNum" + "]=@" + "SeqNum";
					SqlHelper.AddWithValue( cmd, "@" + "SeqNum", SeqNum);

					using ( SqlDataReader rs = cmd.ExecuteReader() )
					{
						if ( rs.Read() )
						{
							obj = new HRCHKXY( rs );
						}
					}
				}
			}
			catch ( Exception ex )
			{
				LOG.Error( ex );
				obj = null;
			}
			return obj;
		}
		
		/// <summary>
		/// Gets a list of objects for the database, or an empty list if no matching rows were found.
		/// </summary>
		public static List<HRCHKXY> Get( List<int> SeqNum )
		{
			// Rows come back in whatever order the server returns them, not the order of the keys
			// passed in. Keys with no row are simply absent from the list.
			List<HRCHKXY> collection = new List<HRCHKXY>();
			try
			{
				using ( SqlCommand cmd = DbLogon.SqlCommand )
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// AddSqlInClause builds the condition on SeqNum after the WHERE text from the
					// list, using parameter names that start with @Param.
					SqlHelper.AddSqlInClause<int>( cmd, "@Param", "[" + "SeqNum" + "]", SeqNum );

					using ( SqlDataReader rs = cmd.ExecuteReader() )
					{
						while ( rs.Read() )
						{
							collection.Add( new HRCHKXY( rs ) );
						}
					}
				}
			}
			catch ( Exception ex )
			{
				LOG.Error( ex );
				// On failure any rows already read are discarded and an empty list is returned, so
				// a query error looks the same as finding no matches.
				collection = new List<HRCHKXY>();
			}
			return collection;
		}


		#endregion get methods


		/// <summary>
		/// Sets all the properties of this instance back to their original values. This returns the values to the state they were in when created, retrieved or saved last. This is useful in the case where a user modifies a number of 'volatile' values, but then decides not to move to the next page or save those changes, just to reset them back to their original states.
		/// </summary>
		public void ResetFromCached()
		{
			// This restores the last loaded or saved state, SeqNum and the audit values included.
			// It does not touch the database.
			SeqNum = _seqNum;
			CheckNumberX = _checkNumberX;
			CheckNumberY = _checkNumberY;
			AlphaDollarsX = _alphaDollarsX;
			AlphaDollarsY = _alphaDollarsY;
			PayDateX = _payDateX;
			PayDateY = _payDateY;
			AmountX = _amountX;
			AmountY = _amountY;
			AddressX = _addressX;
			AddressY = _addressY;
			DollarsX = _dollarsX;
			DollarsY = _dollarsY;
			CentsX = _centsX;
			CentsY = _centsY;
			NameX = _nameX;
			NameY = _nameY;
			DateFieldIndicator = _dateFieldIndicator;
			PrintDollarSign = _printDollarSign;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			PrintCoInfo = _printCoInfo;
			PrintCoInfoX = _printCoInfoX;
			PrintCoInfoY = _printCoInfoY;
			PrintBankName = _printBankName;
			PrintBankNameX = _printBankNameX;
			PrintBankNameY = _printBankNameY;
			PrintFR = _printFR;
			PrintFRX = _printFRX;
			PrintFRY = _printFRY;
			PrintMICR = _printMICR;
			PrintMICRX = _printMICRX;
			PrintMICRY = _printMICRY;
			PrintSignature = _printSignature;
			PrintSignatureX = _printSignatureX;
			PrintSignatureY = _printSignatureY;
		}

		/// <summary>
		/// Deletes this instance from the database if skipValidation is true, this object passes validation checks and ExistsInDatabase is true. Otherwise OperationResponseList will indicate the failure. No other checks are done. If unconditionally deleting all dependent objects is not acceptable, callers should do the dependency checks first and not call Delete unless it is safe to do so.
		/// </summary>
		public override OperationResponseList Delete( bool skipValidation = false )
		{
			// Unlike Save, the result list is created before the try block.
			OperationResponseList operationResults = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
			IDataValidator val = null;
			try
			{
				using ( SqlCommand cmd = DbLogon.SqlCommand )
				{
					// Delete does not check ExistsInDatabase itself. With SeqNum 0 the statement
					// simply matches on key 0.
					if ( !skipValidation )
					{
						val = GetDataValidator();
						operationResults.Validation = val.Validate( ModelOperation.Delete );
					}
					if ( !operationResults.IsError )
					{
						cmd.CommandText = "DELETE FROM [dbo].[" + "HRCHKXY" + "] WHERE " + "[" + "SeqNum" + "]=@" + "SeqNum";
						SqlHelper.AddWithValue( cmd, "@" + "SeqNum", SeqNum );

						// PostDelete runs whether or not the delete succeeded, and it receives the
						// result so it can tell which.
						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
						operationResults.AddResult( "Delete", result );
						PostDelete( operationResults );

						if ( !result.IsError )
						{
							// Only the key and the audit values are cleared, and in both property
							// and field. The layout values stay, so a later Save inserts them as a
							// new row.
							SeqNum = _seqNum = 0;

							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch ( Exception ex )
			{
				LOG.Error( ex );
				operationResults.AddResult( "Delete", ex );
			}
			return operationResults;
		}

		public override String ToString()
		{
			// This returns the table name only and carries no per-instance data. Use
			// DefaultFriendlyIdentity to tell instances apart.
			return "HRCHKXY";
		}

		public override bool Equals( object obj )
		{
			// Equality is by key only. Two instances of the same row with different unsaved edits
			// compare equal, and so do all unsaved instances, since each has SeqNum 0.
			return ( obj != null && obj is HRCHKXY && ( ( HRCHKXY ) obj ).SeqNum == SeqNum );
		}

		public override int GetHashCode()
		{
			// The hash code matches Equals by using only SeqNum. It changes when an insert sets
			// SeqNum or a delete clears it, so an instance held in a hash set or used as a
			// dictionary key becomes unreachable after saving or deleting.
			return SeqNum.GetHashCode();
		}

	}
}
