/*
 * Maps rows of the dbo.ChkPrt table to objects. Each instance keeps its public property values
 * next to private cached copies of the values it last read or wrote. Save compares the two: for a
 * saved row it updates only the columns that differ, and for a new row it inserts every editable
 * column and stores the returned identity in SeqNum. After either write succeeds, Refresh re-reads
 * the row through Init so that properties and caches match the database again. The static lookups
 * build instances from BASE_QUERY, and CreateFromTaggedList fills the table in bulk from ActsPay
 * rows. Errors are logged and returned as null, false, empty lists or OperationResponseList
 * entries, except in CreateFromTaggedList, which has no catch and lets exceptions pass to its
 * caller.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using NLog;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Validation;

using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	/// <summary> 
	/// This object represents the properties and methods of a ChkPrt.
	/// </summary>
	public class ChkPrt : AbstractModel
	{

		/// <summary>
		/// Returned by DefaultFriendlyName.
		/// </summary>
		public static readonly string TABLE = "ChkPrt";
		public static readonly string CN_SUPPLIER = "SUPPLIER";
		public static readonly string CN_INV_NUM = "INV_NUM";
		public static readonly string CN_PAY_TO = "PAY_TO";
		public static readonly string CN_CHK_NUM = "CHK_NUM";
		public static readonly string CN_DISCAMT = "DISCAMT";
		public static readonly string CN_AMTTOPAY = "AMTTOPAY";
		public static readonly string CN_DUE_DATE = "DUE_DATE";
		public static readonly string CN_INV_DATE = "INV_DATE";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_APSeqNum = "APSeqNum";
		/// <summary>
		/// Save passes SUPPLIER_SIZE through CHK_NUM_SIZE as the VarChar parameter lengths for the
		/// matching columns.
		/// </summary>
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int INV_NUM_SIZE = 22;
		public static readonly int PAY_TO_SIZE = 80;
		public static readonly int CHK_NUM_SIZE = 6;
		public static readonly int DUE_DATE_SIZE = 8;
		public static readonly int INV_DATE_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Init reads columns by ordinal 0 to 13, so this select list must keep exactly this order.
		/// The trailing space lets callers append a WHERE clause directly. NOLOCK makes these reads
		/// run without taking shared locks.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ChkPrt].[SUPPLIER],[ChkPrt].[INV_NUM],[ChkPrt].[PAY_TO],[ChkPrt].[CHK_NUM],[ChkPrt].[DISCAMT],[ChkPrt].[AMTTOPAY],[ChkPrt].[DUE_DATE],[ChkPrt].[INV_DATE],[ChkPrt].[InsertedBy],[ChkPrt].[InsertedDateTime],[ChkPrt].[LastChangedBy],[ChkPrt].[LastChangedDateTime],[ChkPrt].[SeqNum],[ChkPrt].[APSeqNum] FROM [dbo].[ChkPrt] WITH(NOLOCK) ";

		#region Private variables

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ChkPrt).FullName);

		/// <summary>
		/// These underscore fields cache the values last loaded from or written to the database.
		/// Save compares each property with its cache to decide which columns to update, and
		/// ResetFromCached copies the caches back into the properties.
		/// </summary>
		private string _sUPPLIER = "";
		private string _iNV_NUM = "";
		private string _pAY_TO = null;
		private string _cHK_NUM = null;
		private double? _dISCAMT = null;
		private double? _aMTTOPAY = null;
		private Date _dUE_DATE = null;
		private Date _iNV_DATE = null;
		private string _insertedBy = "";
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy = "";
		private DateTime? _lastChangedDateTime = null;
		private int _seqNum = 0;
		private int _aPSeqNum = 0;

		#endregion Private variables
		#region Constructors

		/// <summary> 
		/// Constructs a new instance of the <see cref="ChkPrt"/> object.
		/// </summary>
		public ChkPrt() : base()
		{
			// Properties and caches start equal, so a new object has no pending changes. SUPPLIER
			// and INV_NUM start as empty strings, while PAY_TO and CHK_NUM start as null.
			SUPPLIER = _sUPPLIER = "";
			INV_NUM = _iNV_NUM = "";
			PAY_TO = _pAY_TO = null;
			CHK_NUM = _cHK_NUM = null;
			DISCAMT = _dISCAMT = null;
			AMTTOPAY = _aMTTOPAY = null;
			DUE_DATE = _dUE_DATE = null;
			INV_DATE = _iNV_DATE = null;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			SeqNum = _seqNum = 0;
			APSeqNum = _aPSeqNum = 0;

			AddOnInit(true);
		}

		/// <summary>
		///  Constructor to allow copying of DB record.
		/// </summary>
		public ChkPrt(ChkPrt chkprt, bool clearPrimaryKey = true)
			: this()
		{
			// If the source is null, the object keeps the defaults set by this() and
			// AddOnInit(false) is not called.
			if ( chkprt != null ) {
				SUPPLIER = _sUPPLIER = chkprt.SUPPLIER;
				INV_NUM = _iNV_NUM = chkprt.INV_NUM;
				PAY_TO = _pAY_TO = chkprt.PAY_TO;
				CHK_NUM = _cHK_NUM = chkprt.CHK_NUM;
				DISCAMT = _dISCAMT = chkprt.DISCAMT;
				AMTTOPAY = _aMTTOPAY = chkprt.AMTTOPAY;
				DUE_DATE = _dUE_DATE = chkprt.DUE_DATE;
				INV_DATE = _iNV_DATE = chkprt.INV_DATE;
				InsertedBy = _insertedBy = chkprt.InsertedBy;
				InsertedDateTime = _insertedDateTime = chkprt.InsertedDateTime;
				LastChangedBy = _lastChangedBy = chkprt.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = chkprt.LastChangedDateTime;
				// With the default clearPrimaryKey of true, SeqNum stays 0, so ExistsInDatabase is
				// false and Save on the copy inserts a new row. With false, the copy carries the
				// same SeqNum and LastChangedDateTime, so its Save updates the original row under
				// the same concurrency check.
				if ( !clearPrimaryKey ) {
					SeqNum = _seqNum = chkprt.SeqNum;
				}
				APSeqNum = _aPSeqNum = chkprt.APSeqNum;
				AddOnInit(false);
			}
		}

		/// <summary> 
		/// Constructs a new instance of the <see cref="ChkPrt"/> populated
		/// from the passed data reader.  Internal constructor prevents 
		/// external construction.
		/// </summary>
		internal ChkPrt(SqlDataReader rs)
			: this()
		{
			// The parameterless constructor has already set the defaults, and Init then overwrites
			// every field from the current reader row.
			Init(rs);

			AddOnInit(false);
		}

		#endregion Constructors

		#region Public methods

		/// <summary>
		/// Initializes a ChkPrt object from the passed DataReader.
		/// </summary>
		/// <param name="rs">
		/// The DataReader object created from a database query or stored procedure.
		/// </param>
		/// <returns>
		/// void
		/// </returns>
		private void Init(SqlDataReader rs)
		{
			// Ordinals 0, 1, 6, 7, 8 and 10 are read with GetString, which throws on a database
			// NULL. Any such exception reaches the catch block of whichever method is reading.
			SUPPLIER = _sUPPLIER = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			INV_NUM = _iNV_NUM = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			PAY_TO = _pAY_TO = SqlHelper.GetNullableString(rs, 2);
			CHK_NUM = _cHK_NUM = SqlHelper.GetNullableString(rs, 3);
			DISCAMT = _dISCAMT = SqlHelper.GetNullableDouble(rs, 4);
			AMTTOPAY = _aMTTOPAY = SqlHelper.GetNullableDouble(rs, 5);
			// DUE_DATE and INV_DATE are stored as text columns and parsed into Date values by
			// Date.DateFromString.
			DUE_DATE = _dUE_DATE = Date.DateFromString(rs.GetString(6));
			INV_DATE = _iNV_DATE = Date.DateFromString(rs.GetString(7));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
			// Setting SeqNum and its cache together is what lets ExistsInDatabase report true
			// after a load.
			SeqNum = _seqNum = rs.GetInt32(12);
			APSeqNum = _aPSeqNum = rs.GetInt32(13);
		}

		/// <summary>
		/// Merges a ChkPrt object into this one.  The merge favors the object
		/// being merged into this one, assuming it is not null.
		/// </summary>
		/// <param name="chkprt">
		/// </param>
		/// <returns>
		/// void
		/// </returns>
		public void Merge(ChkPrt chkprt)
		{
			// Only the properties are overwritten, not the caches, so every merged value that
			// differs from the cache is written by the next Save. Null values in the source are
			// copied as well. SeqNum is not merged, so the row being updated stays the same.
			if ( chkprt != null ) {
				SUPPLIER = chkprt.SUPPLIER;
				INV_NUM = chkprt.INV_NUM;
				PAY_TO = chkprt.PAY_TO;
				CHK_NUM = chkprt.CHK_NUM;
				DISCAMT = chkprt.DISCAMT;
				AMTTOPAY = chkprt.AMTTOPAY;
				DUE_DATE = chkprt.DUE_DATE;
				INV_DATE = chkprt.INV_DATE;
				InsertedBy = chkprt.InsertedBy;
				InsertedDateTime = chkprt.InsertedDateTime;
				LastChangedBy = chkprt.LastChangedBy;
				LastChangedDateTime = chkprt.LastChangedDateTime;
				APSeqNum = chkprt.APSeqNum;
			}

			AddOnInit(false);
		}

		#endregion Public methods

		#region Accessor methods

		/// <summary>
		/// Gets the value of the SUPPLIER.
		/// </summary>
		public string SUPPLIER
		{
			get; set;
		}

		/// <summary>
		/// Gets the value of the INV_NUM.
		/// </summary>
		public string INV_NUM
		{
			get; set;
		}

		/// <summary>
		/// Gets the value of the PAY_TO.
		/// </summary>
		public string PAY_TO
		{
			get; set;
		}

		/// <summary>
		/// Gets the value of the CHK_NUM.
		/// </summary>
		public string CHK_NUM
		{
			get; set;
		}

		/// <summary>
		/// Gets the value of the DISCAMT.
		/// </summary>
		public double? DISCAMT
		{
			get; set;
		}

		/// <summary>
		/// Gets the value of the AMTTOPAY.
		/// </summary>
		public double? AMTTOPAY
		{
			get; set;
		}

		/// <summary>
		/// Gets the value of the DUE_DATE.
		/// </summary>
		public Date DUE_DATE
		{
			get; set;
		}

		/// <summary>
		/// Gets the value of the INV_DATE.
		/// </summary>
		public Date INV_DATE
		{
			get; set;
		}

		/// <summary>
		/// Gets the value of the InsertedBy.
		/// </summary>
		public string InsertedBy
		{
			// Save never sends InsertedBy, InsertedDateTime, LastChangedBy or LastChangedDateTime.
			// These four values change only when Init reads the row.
			get; internal set;
		}

		/// <summary>
		/// Gets the value of the InsertedDateTime.
		/// </summary>
		public DateTime? InsertedDateTime
		{
			get; internal set;
		}

		/// <summary>
		/// Gets the value of the LastChangedBy.
		/// </summary>
		public string LastChangedBy
		{
			get; internal set;
		}

		/// <summary>
		/// Gets the value of the LastChangedDateTime.
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get; internal set;
		}

		/// <summary>
		/// Gets the value of the SeqNum.
		/// </summary>
		public int SeqNum
		{
			// Zero means the row has not been saved; any other value is the row's identity.
			get; internal set;
		}
		/// <summary>
		/// Gets the value of the APSeqNum.
		/// </summary>
		public int APSeqNum
		{
			get; set;
		}

		#endregion Accessor methods

		#region Logical methods

		/// <summary>
		/// Save uses this to choose UPDATE or INSERT, and Delete resets SeqNum to 0 so that the
		/// next Save inserts.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get {
				return SeqNum != 0;
			}
		}

		/// <summary>
		/// Returns true if this instance represents a new record in the database.
		/// </summary>
		public override bool IsInsert
		{
			get {
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// For example, a SeqNum of 42 gives "42", and an unsaved object gives "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get {
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get {
				return TABLE;
			}
		}

		#endregion Logical methods

		#region Database methods

		/// <summary>
		/// Returns a response list that collects the validation result, the SQL result and any
		/// exception. The SQL runs only when PreSave and validation recorded no error.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList opr = null;

			IDataValidator val = null;

			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					if ( ExistsInDatabase ) {
						// Update code path
						opr = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(opr, skipValidation);

						// With skipValidation set to true, no validator runs, so opr.IsError then
						// reflects only what PreSave added.
						if ( !skipValidation ) {
							val = GetDataValidator();
							opr.Validation = val.Validate(ModelOperation.Update);
						}
						if ( !opr.IsError ) {
							// first decides whether a comma goes before each assignment. For
							// example, if only PAY_TO and DISCAMT changed, the text becomes
							// "UPDATE [dbo].[ChkPrt] SET [PAY_TO]=@PAY_TO,[DISCAMT]=@DISCAMT WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
							bool first = true;
							bool needsUpdate = false;
							cmd.CommandText = "UPDATE [dbo].[ChkPrt] SET ";
							// String != compares values in C#, so a text that was reassigned but
							// is unchanged does not trigger a write.
							if ( SUPPLIER != _sUPPLIER ) {   // String Case varchar,nullable
								cmd.CommandText += ( first ? "" : "," ) + "[SUPPLIER]=@SUPPLIER";
								SqlHelper.AddWithValue(cmd, "@SUPPLIER", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, SUPPLIER));
								needsUpdate = true;
								first = false;
							}
							if ( INV_NUM != _iNV_NUM ) {   // String Case varchar,nullable
								cmd.CommandText += ( first ? "" : "," ) + "[INV_NUM]=@INV_NUM";
								SqlHelper.AddWithValue(cmd, "@INV_NUM", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, INV_NUM));
								needsUpdate = true;
								first = false;
							}
							if ( PAY_TO != _pAY_TO ) {   // String Case varchar,nullable
								cmd.CommandText += ( first ? "" : "," ) + "[PAY_TO]=@PAY_TO";
								SqlHelper.AddWithValue(cmd, "@PAY_TO", System.Data.SqlDbType.VarChar, PAY_TO_SIZE, EvalSqlString(true, true, PAY_TO));
								needsUpdate = true;
								first = false;
							}
							if ( CHK_NUM != _cHK_NUM ) {   // String Case varchar,nullable
								cmd.CommandText += ( first ? "" : "," ) + "[CHK_NUM]=@CHK_NUM";
								SqlHelper.AddWithValue(cmd, "@CHK_NUM", System.Data.SqlDbType.VarChar, CHK_NUM_SIZE, EvalSqlString(true, true, CHK_NUM));
								needsUpdate = true;
								first = false;
							}
							// Nullable comparison treats null against a number as a change, so
							// clearing DISCAMT writes a NULL.
							if ( DISCAMT != _dISCAMT ) {   // Nullable numeric, Double and float
								cmd.CommandText += ( first ? "" : "," ) + "[DISCAMT]=@DISCAMT";
								SqlHelper.AddWithValue(cmd, "@DISCAMT", DISCAMT);
								needsUpdate = true;
								first = false;
							}
							if ( AMTTOPAY != _aMTTOPAY ) {   // Nullable numeric, Double and float
								cmd.CommandText += ( first ? "" : "," ) + "[AMTTOPAY]=@AMTTOPAY";
								SqlHelper.AddWithValue(cmd, "@AMTTOPAY", AMTTOPAY);
								needsUpdate = true;
								first = false;
							}
							if ( DUE_DATE != _dUE_DATE ) {
								cmd.CommandText += ( first ? "" : "," ) + "[DUE_DATE]=@DUE_DATE";
								SqlHelper.AddWithValue(cmd, "@DUE_DATE", DUE_DATE);
								needsUpdate = true;
								first = false;
							}
							if ( INV_DATE != _iNV_DATE ) {
								cmd.CommandText += ( first ? "" : "," ) + "[INV_DATE]=@INV_DATE";
								SqlHelper.AddWithValue(cmd, "@INV_DATE", INV_DATE);
								needsUpdate = true;
								first = false;
							}
							if ( APSeqNum != _aPSeqNum ) {   // Numeric, Integer and int
								cmd.CommandText += ( first ? "" : "," ) + "[APSeqNum]=@APSeqNum";
								SqlHelper.AddWithValue(cmd, "@APSeqNum", APSeqNum);
								needsUpdate = true;
								first = false;
							}

							// The WHERE clause is appended even when nothing changed; in that case
							// the command is built but never executed.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// For concurrency handling
							if ( LastChangedDateTime == null ) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no column changed, no SQL runs and no "Save" result is added,
							// but PostSave still runs.
							if ( needsUpdate ) {
								SqlResponse rsp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								opr.AddResult("Save", rsp);
								if ( !rsp.IsError ) {
									// Refresh reloads the caches, so saving again without further
									// edits sends nothing.
									Refresh();
								}
							}

							// PostSave runs whether or not the statement succeeded, as long as no
							// error was recorded before the SQL ran.
							PostSave(opr, skipValidation);
						}
					}
					else {
						// Insert code path
						opr = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(opr, skipValidation);

						if ( !skipValidation ) {
							val = GetDataValidator();
							opr.Validation = val.Validate(ModelOperation.Insert);
						}
						if ( !opr.IsError ) {
							// SeqNum is the identity column and the four audit columns are left to
							// the database, so this INSERT lists only the nine editable columns.
							cmd.CommandText = "INSERT INTO [dbo].[ChkPrt] ([SUPPLIER],[INV_NUM],[PAY_TO],[CHK_NUM],[DISCAMT],[AMTTOPAY],[DUE_DATE],[INV_DATE],[APSeqNum]) VALUES (@SUPPLIER,@INV_NUM,@PAY_TO,@CHK_NUM,@DISCAMT,@AMTTOPAY,@DUE_DATE,@INV_DATE,@APSeqNum)";

							SqlHelper.AddWithValue(cmd, "@SUPPLIER", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, SUPPLIER));
							SqlHelper.AddWithValue(cmd, "@INV_NUM", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, INV_NUM));
							SqlHelper.AddWithValue(cmd, "@PAY_TO", System.Data.SqlDbType.VarChar, PAY_TO_SIZE, EvalSqlString(true, true, PAY_TO));
							SqlHelper.AddWithValue(cmd, "@CHK_NUM", System.Data.SqlDbType.VarChar, CHK_NUM_SIZE, EvalSqlString(true, true, CHK_NUM));
							SqlHelper.AddWithValue(cmd, "@DISCAMT", DISCAMT);
							SqlHelper.AddWithValue(cmd, "@AMTTOPAY", AMTTOPAY);
							SqlHelper.AddWithValue(cmd, "@DUE_DATE", DUE_DATE);
							SqlHelper.AddWithValue(cmd, "@INV_DATE", INV_DATE);
							SqlHelper.AddWithValue(cmd, "@APSeqNum", APSeqNum);

							SqlResponse rsp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							opr.AddResult("Save", rsp);
							if ( !rsp.IsError ) {
								// SeqNum must be set before Refresh because Refresh queries by
								// SeqNum. Only the property is set here; the _seqNum cache is
								// updated by Init inside Refresh, and it stays 0 if that refresh
								// finds no row.
								SeqNum =  rsp.Identity;

								Refresh();
							}

							PostSave(opr, skipValidation);
						}
					}
				}
			}
			catch ( Exception ex ) {
				// If the exception is thrown before opr is assigned, while getting the command,
				// a response list is created here so the error is still returned.
				LOG.Error(ex);
				if ( opr == null ) {
					opr = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				opr.AddResult("Save", ex);
			}

			return opr;
		}

		/// <summary>
		/// Refreshes the contents of the current instance with values
		/// from the database, using the primary key of the instance
		/// for the query.
		/// </summary>
		/// <returns>
		/// bool - True if the refresh succeeds, false otherwise.
		/// </returns>
		public override bool Refresh()
		{
			// Returns false when no row has this SeqNum, for example 0 for an unsaved object, and
			// leaves the object unchanged. On success it replaces both caches and properties, so
			// any unsaved edits are lost.
			bool retValue = false;
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						if ( rs.Read() ) {
							Init(rs);
							retValue = true;
						}
					}
				}
			}
			catch ( Exception ex ) {
				LOG.Error(ex);
				retValue = false;
			}
			return retValue;
		}

		/// <summary>
		/// Returns null both when no row matches and when the query fails; the two cases can only
		/// be told apart through the log.
		/// </summary>
		public static ChkPrt Get(int SeqNum)
		{
			ChkPrt item = null;
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						if ( rs.Read() ) {
							item = new ChkPrt(rs);
						}
					}
				}
			}
			catch ( Exception ex ) {
				LOG.Error(ex);
				item = null;
			}
			return item;
		}


		public static List<ChkPrt> Get(List<int> SeqNum)
		{
			List<ChkPrt> items = new List<ChkPrt>();
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						while ( rs.Read() ) {
							items.Add(new ChkPrt(rs));
						}
					}
				}
			}
			catch ( Exception ex ) {
				LOG.Error(ex);
				// On an error, any rows already read are discarded and an empty list is returned.
				items = new List<ChkPrt>();
			}
			return items;
		}

		/// <summary>
		/// Discards unsaved edits by restoring the values last read or written, including SeqNum.
		/// </summary>
		public void ResetFromCached()
		{
			SUPPLIER = _sUPPLIER;
			INV_NUM = _iNV_NUM;
			PAY_TO = _pAY_TO;
			CHK_NUM = _cHK_NUM;
			DISCAMT = _dISCAMT;
			AMTTOPAY = _aMTTOPAY;
			DUE_DATE = _dUE_DATE;
			INV_DATE = _iNV_DATE;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			SeqNum = _seqNum;
			APSeqNum = _aPSeqNum;
		}

		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Delete has no PreDelete step and no LastChangedDateTime check; it removes the row
			// matching SeqNum whatever its current contents.
			OperationResponseList opr = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator val = null;
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {

					if ( !skipValidation ) {
						val = GetDataValidator();
						opr.Validation = val.Validate(ModelOperation.Delete);
					}
					if ( !opr.IsError ) {


						cmd.CommandText = "DELETE FROM [dbo].[ChkPrt] WHERE [SeqNum]=@SeqNum";

						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse rsp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						opr.AddResult("Delete", rsp);
						// PostDelete runs after the statement whether or not it succeeded.
						PostDelete(opr);
						if ( !rsp.IsError ) {
							// Clearing the key and the audit fields in both properties and caches
							// makes ExistsInDatabase false. The other values are kept, so a later
							// Save inserts them as a new row.
							SeqNum = _seqNum = 0;

							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch ( Exception ex ) {
				LOG.Error(ex);
				opr.AddResult("Delete", ex);
			}
			return opr;
		}

		public override string ToString()
		{
			return "ChkPrt";
		}

		#endregion Database methods

		/// <summary>
		/// Equality depends on SeqNum alone, so two unsaved instances, both with SeqNum 0, are
		/// equal. Because Save and Delete change SeqNum, the equality and hash of an instance can
		/// change across those calls.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null &&
				   obj is ChkPrt &&
				   ((ChkPrt)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Returns the first row the reader yields for this pair, or null when nothing matches or
		/// the query throws. The query has no ORDER BY, so if several rows match, which one comes
		/// first is not fixed.
		/// </summary>
		public static ChkPrt Get(string Supplier, string InvNum)
		{
			ChkPrt cp = null;
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE [Supplier] = @Supplier AND [Inv_Num] = @Inv_Num";
					SqlHelper.AddWithValue(cmd, "@Supplier", Supplier);
					SqlHelper.AddWithValue(cmd, "@Inv_Num", InvNum);
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						if ( rs.Read() ) {
							cp = new ChkPrt(rs);
						}
					}
				}
			}
			catch ( Exception ex ) {
				LOG.Error(ex);
			}
			return cp;
		}

		/// <summary>
		/// CreateFromTaggedList sets APSeqNum to the ActsPay row's SeqNum, so this looks up the
		/// ChkPrt row built from a given ActsPay row. It returns the first match or null.
		/// </summary>
		public static ChkPrt GetFromAPSeqnum(int aPSeqNum)
		{
			ChkPrt cp = null;
			try {
				using ( SqlCommand cmd = DbLogon.SqlCommand ) {
					cmd.CommandText = BASE_QUERY + "WHERE [APSeqNum] = @APSeqNum";
					SqlHelper.AddWithValue(cmd, "@APSeqNum", aPSeqNum);
					using ( SqlDataReader rs = cmd.ExecuteReader() ) {
						if ( rs.Read() ) {
							cp = new ChkPrt(rs);
						}
					}
				}
			}
			catch ( Exception ex ) {
				LOG.Error(ex);
			}
			return cp;
		}

		/// <summary>
		/// Copies the ActsPay rows whose SeqNum is in the list, joined to Supplier, into ChkPrt
		/// with Chk_Num set to ''. DiscAmt is Round(Discountable * Disc_Rate, 2), and AmtToPay is
		/// Discountable + Non_Disc minus that discount. For example, Discountable 100.00, Disc_Rate
		/// 0.02 and Non_Disc 15.50 give DiscAmt 2.00 and AmtToPay 113.50.
		/// </summary>
		public static bool CreateFromTaggedList(List<int> inApSeqnums)
		{
			bool ret = false;
			using ( SqlCommand cmd = DbLogon.SqlCommand ) {

				//This insert builds a record for adding to ChkPrt waiting to be processed
				cmd.CommandText = "Insert [ChkPrt] ([Supplier],[Inv_Num],[Pay_To],[Chk_Num],[DiscAmt],[AmtToPay],[Due_Date],[Inv_Date],[APSeqNum])(Select[ActsPay].[Supplier],[Inv_Num],[Pay_To], '', Round([Discountable] *[Disc_Rate], 2),Round(([Discountable] + [Non_Disc]) - Round([Discountable] *[Disc_Rate], 2),2),[Due_Date],[Inv_Date],[ActsPay].[SeqNum] From[ActsPay] Join[Supplier] On[ActsPay].[Supplier] = [Supplier].[Supplier] Where 1 = 1 ";

				// The list items are ints, so the joined text holds only digits, minus signs and
				// commas; for example, [5, 9, 12] gives "5,9,12". The appended text also closes
				// the SELECT's opening parenthesis. An empty list joins to "", so no SQL runs and
				// false is returned.
				string seqNumsClause = string.Join(",", inApSeqnums);
				if ( !string.IsNullOrWhiteSpace(seqNumsClause) ) {
					cmd.CommandText += " AND [ActsPay].[SeqNum] in (" + seqNumsClause + "))";
					ret = SqlHelper.ExecuteNonQuery(cmd);

				}
			}
			return ret;
		}

	}
}
