/*
 * Maps one row of the HD_MeasureComp SQL Server table to an object and back. Each column has a
 * public property holding the current value and a private cached field holding the value last
 * loaded from the database or set by a constructor. Constructors and Init set both, while callers
 * and Merge change only the properties. On an existing row, Save compares each property with its
 * cache and writes just the changed columns; on a new one it inserts every non-audit column and
 * takes the returned identity as SeqNum, then reloads the row through Refresh. Get, Refresh and
 * the reader constructor all read through BASE_QUERY and Init, so that query's column order and
 * Init's ordinals must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Security.Cryptography;
using System.Web.SessionState;
using System.Net.Mail;
using System.Linq;

using NLog;

using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model;

namespace Zenlavo.Model.Common {
	/// <summary>
	/// C#	Class representing the	HD_MeasureComp Table.
	/// Table [HD_MeasureComp] Definition:
	/// 	[SeqNum]	int NOT NULL 
	/// 	[Process]	int NOT NULL 
	///	descr:	Process (1=Get Calc On Measurement, 2=Set Install PO, 3=Complete Install)
	/// 	[MethodToCall]	varchar(100) NULL 
	/// 	[INV_NUM]	varchar(9) NULL 
	///	descr:	INVOICE NUMBER
	/// 	[UserID]	varchar(100) NULL 
	/// 	[Password]	varchar(100) NULL 
	/// 	[InstallPO]	varchar(100) NULL 
	///	descr:	Installation P.O. 
	/// 	[InstallOrderNumber]	varchar(100) NULL 
	///	descr:	Order number assigned by Comp/Install
	/// 	[MeasureNumber]	varchar(100) NULL 
	/// 	[PhoneNumber]	varchar(100) NULL 
	/// 	[StoreNumber]	int NULL 
	/// 	[CalcDateTime]	char(8) NULL ('')
	///	descr:	yyyyMMdd date of calc generation.
	/// 	[Style]	int NULL 
	///	descr:	enumerated religion Flooring=0, Window=1 Window=2
	/// 	[ResetZero]	int NULL ((0))
	///	descr:	normally pass thru -- pass thru variable
	/// 	[ExpectedInstallDate]	char(8) NULL ('')
	///	descr:	yyyyMMdd
	/// 	[InstallCompletedDate]	char(8) NULL ('')
	///	descr:	yyyyMMdd -- inst completion date
	/// 	[ErrorCode]	int NULL ((0))
	///	descr:	Error code to assist with summary error
	/// 	[ErrorMessage]	varchar(100) NULL 
	///	descr:	if an API error is issued by comp/install (a summary error -- per process 
	/// 	[XMLResult]	varchar(-1) NULL 
	///	descr:	complete comp/inst xml message
	/// 	[XMLRtnDateTime]	datetime NULL 
	///	descr:	datetime of when xml was logged.
	/// 	[InsertedBy]	varchar(100) NULL 
	/// 	[InsertedDateTime]	datetime NULL 
	/// 	[LastChangedBy]	varchar(100) NULL 
	/// 	[LastChangedDateTime]	datetime NULL 
	/// </summary>
	public class HD_MeasureComp : AbstractModel {
		/// <summary>
		/// Logger used by the catch blocks of Save, Refresh, both Get overloads and Delete, which
		/// log the exception and then turn it into a return value instead of rethrowing it.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(HD_MeasureComp).FullName); 
		/// <summary>
		/// Table name, also returned by DefaultFriendlyName. The SQL text in this class spells the
		/// table out literally, so changing this value does not change the queries.
		/// </summary>
		public static readonly String TABLE = "HD_MeasureComp";
		/// <summary>
		/// Column-name constants matching the bracketed names in BASE_QUERY and the INSERT and
		/// UPDATE text; the SQL in this class writes the names literally rather than building it
		/// from these.
		/// </summary>
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_Process = "Process";
		public static readonly String CN_MethodToCall = "MethodToCall";
		public static readonly String CN_INV_NUM = "INV_NUM";
		public static readonly String CN_UserID = "UserID";
		public static readonly String CN_Password = "Password";
		public static readonly String CN_InstallPO = "InstallPO";
		public static readonly String CN_InstallOrderNumber = "InstallOrderNumber";
		public static readonly String CN_MeasureNumber = "MeasureNumber";
		public static readonly String CN_PhoneNumber = "PhoneNumber";
		public static readonly String CN_StoreNumber = "StoreNumber";
		public static readonly String CN_CalcDateTime = "CalcDateTime";
		public static readonly String CN_Style = "Style";
		public static readonly String CN_ResetZero = "ResetZero";
		public static readonly String CN_ExpectedInstallDate = "ExpectedInstallDate";
		public static readonly String CN_InstallCompletedDate = "InstallCompletedDate";
		public static readonly String CN_ErrorCode = "ErrorCode";
		public static readonly String CN_ErrorMessage = "ErrorMessage";
		public static readonly String CN_XMLResult = "XMLResult";
		public static readonly String CN_XMLRtnDateTime = "XMLRtnDateTime";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Lengths for the string columns; several are passed as the declared size of the VarChar
		/// parameters in Save, e.g. INV_NUM_SIZE 9 for the varchar(9) invoice column.
		/// </summary>
		public static readonly int METHODTOCALL_SIZE = 100;
		public static readonly int INV_NUM_SIZE = 9;
		public static readonly int USERID_SIZE = 100;
		public static readonly int PASSWORD_SIZE = 100;
		public static readonly int INSTALLPO_SIZE = 100;
		public static readonly int INSTALLORDERNUMBER_SIZE = 100;
		public static readonly int MEASURENUMBER_SIZE = 100;
		public static readonly int PHONENUMBER_SIZE = 100;
		public static readonly int CALCDATETIME_SIZE = 100;
		public static readonly int EXPECTEDINSTALLDATE_SIZE = 8;
		public static readonly int INSTALLCOMPLETEDDATE_SIZE = 8;
		public static readonly int ERRORMESSAGE_SIZE = 100;
		/// <summary>
		/// A size of -1 is how SqlClient declares a varchar(max) parameter, matching the
		/// varchar(-1) XMLResult column; Save passes the literal -1 rather than this constant.
		/// </summary>
		public static readonly int XMLRESULT_SIZE = -1;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/* Cached values */
		private int _seqNum;
		/// <summary>
		/// Each underscore field keeps the value its property had when last read by Init or set by
		/// a constructor; Save treats any property that differs from its field as a changed column,
		/// and ResetFromCached copies the fields back.
		/// </summary>
		private int _process;
		private string _methodToCall;
		private string _iNV_NUM;
		private string _userID;
		private string _password;
		private string _installPO;
		private string _installOrderNumber;
		private string _measureNumber;
		private string _phoneNumber;
		private int _storeNumber;
		private Zenlavo.Model.Types.Date _calcDateTime;
		private int _style;
		private int _resetZero;
		private Zenlavo.Model.Types.Date _expectedInstallDate;
		private Zenlavo.Model.Types.Date _installCompletedDate;
		private int _errorCode;
		private string _errorMessage;
		private string _xMLResult;
		private DateTime? _xMLRtnDateTime;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Default constructor
		/// </summary>
		public HD_MeasureComp() : base() {
			// Property and cached field start equal, so a new instance has no pending differences,
			// and SeqNum 0 marks it as not yet in the database, which routes its first Save to the
			// insert branch. XMLResult and the date values start null while strings start empty.
			SeqNum = _seqNum = 0;
			Process = _process = 0;
			MethodToCall = _methodToCall = "";
			INV_NUM = _iNV_NUM = "";
			UserID = _userID = "";
			Password = _password = "";
			InstallPO = _installPO = "";
			InstallOrderNumber = _installOrderNumber = "";
			MeasureNumber = _measureNumber = "";
			PhoneNumber = _phoneNumber = "";
			StoreNumber = _storeNumber = 0;
			CalcDateTime = _calcDateTime = null;
			Style = _style = 0;
			ResetZero = _resetZero = 0;
			ExpectedInstallDate = _expectedInstallDate = null;
			InstallCompletedDate = _installCompletedDate = null;
			ErrorCode = _errorCode = 0;
			ErrorMessage = _errorMessage = "";
			XMLResult = _xMLResult = null;
			XMLRtnDateTime = _xMLRtnDateTime = null;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			// True is passed only here; the copy constructor, the reader constructor and Merge
			// pass false after their own assignments.
			AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public HD_MeasureComp(HD_MeasureComp hd_measurecomp, Boolean clearPrimaryKey = true) : this() {
			// A null source leaves the defaults from this() in place and skips the
			// AddOnInit(false) call below, so only the default constructor's AddOnInit(true) runs.
			if (hd_measurecomp != null) {
				// With the default clearPrimaryKey of true, SeqNum stays 0, so Save on the copy
				// inserts a new row. With false, the copy names the same row and Equals treats it
				// as equal to the source.
				if (!clearPrimaryKey) {
					SeqNum = _seqNum = hd_measurecomp.SeqNum;
				}
				// Property and cache both take the source's property values, not its cached ones,
				// so a copy made with clearPrimaryKey false starts with no differences and its
				// first Save updates nothing until a property is changed. Audit values are copied
				// too, though the insert statement does not write them.
				Process = _process = hd_measurecomp.Process;
				MethodToCall = _methodToCall = hd_measurecomp.MethodToCall;
				INV_NUM = _iNV_NUM = hd_measurecomp.INV_NUM;
				UserID = _userID = hd_measurecomp.UserID;
				Password = _password = hd_measurecomp.Password;
				InstallPO = _installPO = hd_measurecomp.InstallPO;
				InstallOrderNumber = _installOrderNumber = hd_measurecomp.InstallOrderNumber;
				MeasureNumber = _measureNumber = hd_measurecomp.MeasureNumber;
				PhoneNumber = _phoneNumber = hd_measurecomp.PhoneNumber;
				StoreNumber = _storeNumber = hd_measurecomp.StoreNumber;
				CalcDateTime = _calcDateTime = hd_measurecomp.CalcDateTime;
				Style = _style = hd_measurecomp.Style;
				ResetZero = _resetZero = hd_measurecomp.ResetZero;
				ExpectedInstallDate = _expectedInstallDate = hd_measurecomp.ExpectedInstallDate;
				InstallCompletedDate = _installCompletedDate = hd_measurecomp.InstallCompletedDate;
				ErrorCode = _errorCode = hd_measurecomp.ErrorCode;
				ErrorMessage = _errorMessage = hd_measurecomp.ErrorMessage;
				XMLResult = _xMLResult = hd_measurecomp.XMLResult;
				XMLRtnDateTime = _xMLRtnDateTime = hd_measurecomp.XMLRtnDateTime;
				InsertedBy = _insertedBy = hd_measurecomp.InsertedBy;
				InsertedDateTime = _insertedDateTime = hd_measurecomp.InsertedDateTime;
				LastChangedBy = _lastChangedBy = hd_measurecomp.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = hd_measurecomp.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Returns new instance of HD_MeasureComp based on results of current SqlDataReader row.
		/// </summary>
		internal HD_MeasureComp(SqlDataReader rs) : this() {
			// Reads the reader's current row, so the caller must already have called Read and had
			// it return true.
			Init(rs);
			AddOnInit(false);
		}
	
		/// <summary>
		/// initialize based on record set results of sql query.
		/// </summary>
		private void Init(SqlDataReader rs) {
			// Ordinals 0 to 23 follow the column order of BASE_QUERY exactly; adding or moving a
			// column there means renumbering every read here. Property and cache get the same
			// value, so any pending edits on this instance are discarded.
			SeqNum = _seqNum = rs.GetInt32(0);
			Process = _process = rs.GetInt32(1);
			// GetString throws on DBNull, so the nullable varchar columns read with plain GetString
			// must hold non-null values for a row to load. XMLResult, the datetime columns,
			// CalcDateTime and the audit names are read with the nullable helpers.
			MethodToCall = _methodToCall = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			INV_NUM = _iNV_NUM = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			UserID = _userID = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Password = _password = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InstallPO = _installPO = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			InstallOrderNumber = _installOrderNumber = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			MeasureNumber = _measureNumber = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			PhoneNumber = _phoneNumber = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			StoreNumber = _storeNumber = rs.GetInt32(10);
			CalcDateTime = _calcDateTime = Zenlavo.Model.Types.Date.DateFromString(rs.GetNullableString(11));
			Style = _style = rs.GetInt32(12);
			ResetZero = _resetZero = rs.GetInt32(13);
			ExpectedInstallDate = _expectedInstallDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(14));
			InstallCompletedDate = _installCompletedDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(15));
			ErrorCode = _errorCode = rs.GetInt32(16);
			ErrorMessage = _errorMessage = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			XMLResult = _xMLResult = SqlHelper.GetNullableString(rs, 18);
			XMLRtnDateTime = _xMLRtnDateTime = SqlHelper.GetNullableDate(rs, 19);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(20, ""));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 21);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(22, ""));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 23);
		}

		/// <summary>
		/// Merge data from argument with current record set.
		/// </summary>
		public void Merge(HD_MeasureComp hd_measurecomp) {
			// Copies every property except SeqNum but leaves the cached fields untouched, so on an
			// existing row any merged value that differs from what was loaded becomes a SET column
			// in the next Save. LastChangedDateTime is copied as well, and Save uses it in its
			// concurrency check, so the source's value decides which row version the update
			// matches.
			if (hd_measurecomp != null) {
				Process = hd_measurecomp.Process;
				MethodToCall = hd_measurecomp.MethodToCall;
				INV_NUM = hd_measurecomp.INV_NUM;
				UserID = hd_measurecomp.UserID;
				Password = hd_measurecomp.Password;
				InstallPO = hd_measurecomp.InstallPO;
				InstallOrderNumber = hd_measurecomp.InstallOrderNumber;
				MeasureNumber = hd_measurecomp.MeasureNumber;
				PhoneNumber = hd_measurecomp.PhoneNumber;
				StoreNumber = hd_measurecomp.StoreNumber;
				CalcDateTime = hd_measurecomp.CalcDateTime;
				Style = hd_measurecomp.Style;
				ResetZero = hd_measurecomp.ResetZero;
				ExpectedInstallDate = hd_measurecomp.ExpectedInstallDate;
				InstallCompletedDate = hd_measurecomp.InstallCompletedDate;
				ErrorCode = hd_measurecomp.ErrorCode;
				ErrorMessage = hd_measurecomp.ErrorMessage;
				XMLResult = hd_measurecomp.XMLResult;
				XMLRtnDateTime = hd_measurecomp.XMLRtnDateTime;
				InsertedBy = hd_measurecomp.InsertedBy;
				InsertedDateTime = hd_measurecomp.InsertedDateTime;
				LastChangedBy = hd_measurecomp.LastChangedBy;
				LastChangedDateTime = hd_measurecomp.LastChangedDateTime;
			}
			// Runs even when the argument is null.
			AddOnInit(false);
		}




		/* Start Member Variables */
		public int SeqNum { get; internal set; }
		public int Process { get; set; }
		public string MethodToCall { get; set; }
		public string INV_NUM { get; set; }
		public string UserID { get; set; }
		public string Password { get; set; }
		public string InstallPO { get; set; }
		public string InstallOrderNumber { get; set; }
		public string MeasureNumber { get; set; }
		public string PhoneNumber { get; set; }
		public int StoreNumber { get; set; }
		public Zenlavo.Model.Types.Date CalcDateTime { get; set; }
		public int Style { get; set; }
		public int ResetZero { get; set; }
		public Zenlavo.Model.Types.Date ExpectedInstallDate { get; set; }
		public Zenlavo.Model.Types.Date InstallCompletedDate { get; set; }
		public int ErrorCode { get; set; }
		public string ErrorMessage { get; set; }
		public string XMLResult { get; set; }
		public DateTime? XMLRtnDateTime { get; set; }
		/// <summary>
		/// Audit properties have internal setters and Save never writes them. Within this class
		/// they change only through Init, the constructors, Merge, ResetFromCached and Delete.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		/* End Member Variables */



		/* Start AbstractModel Members */
		public override bool ExistsInDatabase {
			get {
				// A key of 0 counts as not yet saved, e.g. a fresh instance or one after a
				// successful Delete. Any other value counts as existing, even if no row has it.
				return SeqNum != 0;
			}
		}

		public override bool IsInsert {
			get {
				// True exactly when SeqNum is 0.
				return !ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyIdentity {
			get {
				// Gives "0" for an unsaved instance.
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName {
			get {
				return TABLE;
			}
		}

		/// <summary>
		/// Saves current instance of HD_MeasureComp.
		/// </summary>
		public override OperationResponseList Save(Boolean skipValidation = false) {
			OperationResponseList ret = null;
			IDataValidator validator = null;
			try {
				// Each call takes a new command from DbLogon, and the using disposes it when Save
				// ends, whether it returns normally or throws.
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					if (ExistsInDatabase) {
						// SQL Update
						ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so anything it changes on this instance
						// is what gets validated and compared. If ret reports an error after these
						// steps, no SQL runs and PostSave is skipped.
						PreSave(ret, skipValidation);

						if (!skipValidation) {
							validator = GetDataValidator();
							ret.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!ret.IsError) {
							// isFirst decides whether a comma precedes the next assignment, and
							// hasUpdateColumns records whether any column differed. If only Style
							// changed, the text becomes UPDATE [dbo].[HD_MeasureComp] SET
							// [Style]=@Style WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime.
							Boolean isFirst = true;
							Boolean hasUpdateColumns = false;
							cmd.CommandText = "UPDATE [dbo].[HD_MeasureComp] SET ";
							// For the int, string and DateTime? columns these comparisons are by
							// value, so a property not edited since load adds nothing and its
							// column is not rewritten.
							if (Process != _process) {
								cmd.CommandText += (!isFirst ? "," : "") + "[Process]=@Process";
								SqlHelper.AddWithValue(cmd, "@Process", Process);
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (MethodToCall != _methodToCall) {
								cmd.CommandText += (!isFirst ? "," : "") + "[MethodToCall]=@MethodToCall";
								SqlHelper.AddWithValue(cmd, "@MethodToCall", SqlDbType.VarChar, METHODTOCALL_SIZE, EvalSqlString(false, true, MethodToCall));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (INV_NUM != _iNV_NUM) {
								cmd.CommandText += (!isFirst ? "," : "") + "[INV_NUM]=@INV_NUM";
								SqlHelper.AddWithValue(cmd, "@INV_NUM", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, INV_NUM));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (UserID != _userID) {
								cmd.CommandText += (!isFirst ? "," : "") + "[UserID]=@UserID";
								SqlHelper.AddWithValue(cmd, "@UserID", SqlDbType.VarChar, USERID_SIZE, EvalSqlString(false, true, UserID));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (Password != _password) {
								cmd.CommandText += (!isFirst ? "," : "") + "[Password]=@Password";
								SqlHelper.AddWithValue(cmd, "@Password", SqlDbType.VarChar, PASSWORD_SIZE, EvalSqlString(false, true, Password));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (InstallPO != _installPO) {
								cmd.CommandText += (!isFirst ? "," : "") + "[InstallPO]=@InstallPO";
								SqlHelper.AddWithValue(cmd, "@InstallPO", SqlDbType.VarChar, INSTALLPO_SIZE, EvalSqlString(false, true, InstallPO));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (InstallOrderNumber != _installOrderNumber) {
								cmd.CommandText += (!isFirst ? "," : "") + "[InstallOrderNumber]=@InstallOrderNumber";
								SqlHelper.AddWithValue(cmd, "@InstallOrderNumber", SqlDbType.VarChar, INSTALLORDERNUMBER_SIZE, EvalSqlString(false, true, InstallOrderNumber));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (MeasureNumber != _measureNumber) {
								cmd.CommandText += (!isFirst ? "," : "") + "[MeasureNumber]=@MeasureNumber";
								SqlHelper.AddWithValue(cmd, "@MeasureNumber", SqlDbType.VarChar, MEASURENUMBER_SIZE, EvalSqlString(false, true, MeasureNumber));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (PhoneNumber != _phoneNumber) {
								cmd.CommandText += (!isFirst ? "," : "") + "[PhoneNumber]=@PhoneNumber";
								SqlHelper.AddWithValue(cmd, "@PhoneNumber", SqlDbType.VarChar, PHONENUMBER_SIZE, EvalSqlString(false, true, PhoneNumber));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (StoreNumber != _storeNumber) {
								cmd.CommandText += (!isFirst ? "," : "") + "[StoreNumber]=@StoreNumber";
								SqlHelper.AddWithValue(cmd, "@StoreNumber", StoreNumber);
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (CalcDateTime != _calcDateTime) {
								cmd.CommandText += (!isFirst ? "," : "") + "[CalcDateTime]=@CalcDateTime";
								SqlHelper.AddWithValue(cmd, "@CalcDateTime", CalcDateTime);
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (Style != _style) {
								cmd.CommandText += (!isFirst ? "," : "") + "[Style]=@Style";
								SqlHelper.AddWithValue(cmd, "@Style", Style);
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (ResetZero != _resetZero) {
								cmd.CommandText += (!isFirst ? "," : "") + "[ResetZero]=@ResetZero";
								SqlHelper.AddWithValue(cmd, "@ResetZero", ResetZero);
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (ExpectedInstallDate != _expectedInstallDate) {
								cmd.CommandText += (!isFirst ? "," : "") + "[ExpectedInstallDate]=@ExpectedInstallDate";
								SqlHelper.AddWithValue(cmd, "@ExpectedInstallDate", ExpectedInstallDate);
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (InstallCompletedDate != _installCompletedDate) {
								cmd.CommandText += (!isFirst ? "," : "") + "[InstallCompletedDate]=@InstallCompletedDate";
								SqlHelper.AddWithValue(cmd, "@InstallCompletedDate", InstallCompletedDate);
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (ErrorCode != _errorCode) {
								cmd.CommandText += (!isFirst ? "," : "") + "[ErrorCode]=@ErrorCode";
								SqlHelper.AddWithValue(cmd, "@ErrorCode", ErrorCode);
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (ErrorMessage != _errorMessage) {
								cmd.CommandText += (!isFirst ? "," : "") + "[ErrorMessage]=@ErrorMessage";
								SqlHelper.AddWithValue(cmd, "@ErrorMessage", SqlDbType.VarChar, ERRORMESSAGE_SIZE, EvalSqlString(false, true, ErrorMessage));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (XMLResult!=_xMLResult) {
								cmd.CommandText += (!isFirst ? "," : "") + "[XMLResult]=@XMLResult";
                                // Size -1 declares the parameter as varchar(max) so the whole XML
                                // text is sent. This is the only string passed to EvalSqlString
                                // with true as its first argument.
                                SqlHelper.AddWithValue(cmd, "@XMLResult", SqlDbType.VarChar, -1, EvalSqlString(true, true, XMLResult));
								hasUpdateColumns = true;
								isFirst = false;
							}
							if (XMLRtnDateTime != _xMLRtnDateTime) {
								cmd.CommandText += (!isFirst ? "," : "") + "[XMLRtnDateTime]=@XMLRtnDateTime";
								SqlHelper.AddWithValue(cmd, "@XMLRtnDateTime", XMLRtnDateTime);
								hasUpdateColumns = true;
								isFirst = false;
							}
							// The leading space separates the WHERE clause from the last SET item,
							// and the trailing one separates it from the AND that follows.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The update matches only while the row still has the
							// LastChangedDateTime this instance holds, so a change saved elsewhere
							// in between makes the statement match no rows. A null value needs IS
							// NULL, because in SQL an equality comparison with NULL never matches.
							if (LastChangedDateTime==null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed columns nothing is executed and no result is added,
							// yet PostSave still runs. Refresh is then not called, so the instance
							// keeps the audit values it already had.
							if (hasUpdateColumns) {
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								ret.AddResult("Save", response);
								if (!response.IsError) {
									// Refresh rereads the row, including the audit columns this
									// statement never sets, and resets the cache so the saved
									// values no longer count as changes.
									this.Refresh();
								}
							}

							PostSave(ret, skipValidation);
						}

					} else {
						// SQL Insert
						ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(ret, skipValidation);

						// Same order as the update branch: PreSave, then validation unless
						// skipped, then SQL only if no error has been recorded.
						if (!skipValidation) {
							validator = GetDataValidator();
							ret.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!ret.IsError) {
							// The insert leaves out SeqNum and the four audit columns. The new key
							// comes back as the response's identity, and the audit values reach
							// this instance only through the Refresh below.
							cmd.CommandText = "INSERT INTO [dbo].[HD_MeasureComp] ([Process],[MethodToCall],[INV_NUM],[UserID],[Password],[InstallPO],[InstallOrderNumber],[MeasureNumber],[PhoneNumber],[StoreNumber],[CalcDateTime],[Style],[ResetZero],[ExpectedInstallDate],[InstallCompletedDate],[ErrorCode],[ErrorMessage],[XMLResult],[XMLRtnDateTime]) VALUES (@Process,@MethodToCall,@INV_NUM,@UserID,@Password,@InstallPO,@InstallOrderNumber,@MeasureNumber,@PhoneNumber,@StoreNumber,@CalcDateTime,@Style,@ResetZero,@ExpectedInstallDate,@InstallCompletedDate,@ErrorCode,@ErrorMessage,@XMLResult,@XMLRtnDateTime)";
                            SqlHelper.AddWithValue(cmd, "@Process", Process);
                            SqlHelper.AddWithValue(cmd, "@MethodToCall", SqlDbType.VarChar, METHODTOCALL_SIZE, EvalSqlString(false, true, MethodToCall));
                            SqlHelper.AddWithValue(cmd, "@INV_NUM", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, INV_NUM));
                            SqlHelper.AddWithValue(cmd, "@UserID", SqlDbType.VarChar, USERID_SIZE, EvalSqlString(false, true, UserID));
                            SqlHelper.AddWithValue(cmd, "@Password", SqlDbType.VarChar, PASSWORD_SIZE, EvalSqlString(false, true, Password));
                            SqlHelper.AddWithValue(cmd, "@InstallPO", SqlDbType.VarChar, INSTALLPO_SIZE, EvalSqlString(false, true, InstallPO));
                            SqlHelper.AddWithValue(cmd, "@InstallOrderNumber", SqlDbType.VarChar, INSTALLORDERNUMBER_SIZE, EvalSqlString(false, true, InstallOrderNumber));
                            SqlHelper.AddWithValue(cmd, "@MeasureNumber", SqlDbType.VarChar, MEASURENUMBER_SIZE, EvalSqlString(false, true, MeasureNumber));
                            SqlHelper.AddWithValue(cmd, "@PhoneNumber", SqlDbType.VarChar, PHONENUMBER_SIZE, EvalSqlString(false, true, PhoneNumber));
                            SqlHelper.AddWithValue(cmd, "@StoreNumber", StoreNumber);
                            SqlHelper.AddWithValue(cmd, "@CalcDateTime", CalcDateTime);
                            SqlHelper.AddWithValue(cmd, "@Style", Style);
                            SqlHelper.AddWithValue(cmd, "@ResetZero", ResetZero);
                            SqlHelper.AddWithValue(cmd, "@ExpectedInstallDate", ExpectedInstallDate);
                            SqlHelper.AddWithValue(cmd, "@InstallCompletedDate", InstallCompletedDate);
                            SqlHelper.AddWithValue(cmd, "@ErrorCode", ErrorCode);
                            SqlHelper.AddWithValue(cmd, "@ErrorMessage", SqlDbType.VarChar, ERRORMESSAGE_SIZE, EvalSqlString(false, true, ErrorMessage));
                            SqlHelper.AddWithValue(cmd, "@XMLResult", SqlDbType.VarChar, -1, EvalSqlString(true, true, XMLResult));
                            SqlHelper.AddWithValue(cmd, "@XMLRtnDateTime", XMLRtnDateTime);
							// On success SeqNum is assigned before Refresh because Refresh looks
							// the row up by SeqNum; in the other order it would query for 0.
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							ret.AddResult("Save", response);
							if (!response.IsError) {
								SeqNum = response.Identity;
								this.Refresh();
							}

							PostSave(ret, skipValidation);
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				// ret is still null only if the failure happened before either branch created it,
				// e.g. while obtaining the command. The operation is then inferred from SeqNum.
				if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				ret.AddResult("Save", e);
			}
			return ret;
		}

		/// <summary>
		/// Updates current instance of HD_MeasureComp with data from database query.
		/// </summary>
		public override bool Refresh() {
			bool ret = false;
			try {
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					// BASE_QUERY ends with a space, so the WHERE can be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						// If no row matches, nothing changes and false is returned. A match
						// overwrites properties and cache alike, discarding unsaved edits.
						if (rs.Read()) {
							Init(rs);
							ret = true;
						}
					}
				}
			} catch (Exception e) {
				// A failure is only logged and reported as false, the same result as a missing
				// row.
				LOG.Error(e);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Returns an instance of HD_MeasureComp based on database query.
		/// </summary>
		public static HD_MeasureComp Get(int SeqNum) {
			// Returns null both when no row has this SeqNum and when the query fails, and the
			// failure is only logged.
			HD_MeasureComp ret = null;
			try {
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							ret = new HD_MeasureComp(rs);
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// Returns a List of HD_MeasureComp based on database query.
		/// </summary>
		public static List<HD_MeasureComp> Get(List<int> SeqNum) {
			// On any error the partly filled list is discarded and an empty one is returned, the
			// same result callers see for keys that have no rows.
			List<HD_MeasureComp> ret = new List<HD_MeasureComp>();
			try {
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The helper completes the WHERE begun above with a condition on [SeqNum]
					// built from the list. The query has no ORDER BY, so rows come back in
					// whatever order the server returns them, and keys with no row are simply
					// absent.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false); 
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							ret.Add(new HD_MeasureComp(rs));
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				ret = new List<HD_MeasureComp>();
			}
			return ret;
		}

		/// <summary>
		/// Reset current instance of HD_MeasureComp to last cached values (ie. the last values queried from database by Get() or Refresh() ).
		/// </summary>
		public void ResetFromCached() {
			// SeqNum is restored too, so after Delete's reset this gives 0. After Merge, it undoes
			// every merged value.
			SeqNum = _seqNum;
			Process = _process;
			MethodToCall = _methodToCall;
			INV_NUM = _iNV_NUM;
			UserID = _userID;
			Password = _password;
			InstallPO = _installPO;
			InstallOrderNumber = _installOrderNumber;
			MeasureNumber = _measureNumber;
			PhoneNumber = _phoneNumber;
			StoreNumber = _storeNumber;
			CalcDateTime = _calcDateTime;
			Style = _style;
			ResetZero = _resetZero;
			ExpectedInstallDate = _expectedInstallDate;
			InstallCompletedDate = _installCompletedDate;
			ErrorCode = _errorCode;
			ErrorMessage = _errorMessage;
			XMLResult = _xMLResult;
			XMLRtnDateTime = _xMLRtnDateTime;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes current instance of HD_MeasureComp.
		/// </summary>
		public override OperationResponseList Delete(Boolean skipValidation = false) {
			// Unlike Save, ret is created before the try, so the catch always has a list to add
			// the exception to.
			OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try {
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					if (!skipValidation) {
						validator = GetDataValidator();
						ret.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!ret.IsError) {
						cmd.CommandText = "DELETE FROM [dbo].[HD_MeasureComp] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						ret.AddResult("Delete", response);
						// PostDelete runs before the response is checked, so it is called whether
						// or not the delete succeeded.
						PostDelete(ret);
						if (!response.IsError) {
							// Clearing SeqNum and the audit values in both property and cache
							// makes the instance unsaved. The next Save inserts a new row from the
							// remaining values, which Delete leaves as they were.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				ret.AddResult("Delete", e);
			}
			return ret;
		}

		/// <summary>
		/// Returns the string type name of this class.
		/// </summary>
		public override string ToString() { 
			// Gives the type name only, not the key; DefaultFriendlyIdentity supplies the SeqNum
			// text.
			return "HD_MeasureComp";
		}

		/// <summary>
		/// Base query.
		/// </summary>
		internal static String BASE_QUERY = "SELECT [HD_MeasureComp].[SeqNum],[HD_MeasureComp].[Process],[HD_MeasureComp].[MethodToCall],[HD_MeasureComp].[INV_NUM],[HD_MeasureComp].[UserID],[HD_MeasureComp].[Password],[HD_MeasureComp].[InstallPO],[HD_MeasureComp].[InstallOrderNumber],[HD_MeasureComp].[MeasureNumber],[HD_MeasureComp].[PhoneNumber],[HD_MeasureComp].[StoreNumber],[HD_MeasureComp].[CalcDateTime],[HD_MeasureComp].[Style],[HD_MeasureComp].[ResetZero],[HD_MeasureComp].[ExpectedInstallDate],[HD_MeasureComp].[InstallCompletedDate],[HD_MeasureComp].[ErrorCode],[HD_MeasureComp].[ErrorMessage],[HD_MeasureComp].[XMLResult],[HD_MeasureComp].[XMLRtnDateTime],[HD_MeasureComp].[InsertedBy],[HD_MeasureComp].[InsertedDateTime],[HD_MeasureComp].[LastChangedBy],[HD_MeasureComp].[LastChangedDateTime] FROM [dbo].[HD_MeasureComp] WITH(NOLOCK) ";
		#region Equality

		/// <summary>
		/// Compare current instance to another.
		/// </summary>
		public override bool Equals(object obj) {
			// Identity is SeqNum alone. Two unsaved instances (both 0) are equal, and two
			// instances of the same row are equal even when their other values differ.
			return obj != null &&
					obj is HD_MeasureComp &&
					((HD_MeasureComp)obj).SeqNum==this.SeqNum;
		}

		/// <summary>
		/// Returns a hash code for the current instance.
		/// </summary>
		public override int GetHashCode() { 
			// Matches Equals. Because Save and Delete change SeqNum, an instance's hash changes
			// when it is inserted or deleted.
			return SeqNum.GetHashCode();
		}
		#endregion
	}
}
