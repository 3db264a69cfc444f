/*
 * Maps one row of the dbo.ConfigCreator table to an object whose public properties can be edited
 * and written back. Each property has a private twin field holding the value last loaded, copied
 * or saved. Save compares each property with its twin to build an UPDATE of only the changed
 * columns, or runs an INSERT when SeqNum is 0, and then calls Refresh, which reloads the row into
 * both sides. Every read goes through BASE_QUERY, whose column order must match the ordinals Init
 * reads. Get, Refresh, Save and Delete log failures and return null, false, an empty list or an
 * error-carrying result rather than throwing.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Derives from AbstractModel and overrides its existence, identity, save, refresh and delete
	/// members. The private snapshot fields below are the baseline that unsaved edits are measured
	/// against.
	/// </summary>
	public class ConfigCreator : AbstractModel
	{
		/// <summary>
		/// Shared logger for the class. Every catch block in this file logs its exception here
		/// before turning it into a return value.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ConfigCreator).FullName);

		/// <summary>
		/// Table name, also returned as DefaultFriendlyName. The SQL text in this class writes the
		/// table name out literally and does not use this constant.
		/// </summary>
		public static readonly string TABLE = "ConfigCreator";
		
		/// <summary>
		/// Column names, one constant per column, spelled as they appear in the SQL text below.
		/// That text does not use these constants, so renaming a column means changing both places.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_ConfigType = "ConfigType";
		public static readonly string CN_ConfigName = "ConfigName";
		public static readonly string CN_LogoAlign = "LogoAlign";
		public static readonly string CN_LogoPath = "LogoPath";
		public static readonly string CN_CompInfoAlign = "CompInfoAlign";
		public static readonly string CN_UseCustomCompInfo = "UseCustomCompInfo";
		public static readonly string CN_CustomCompInfo = "CustomCompInfo";
		public static readonly string CN_HeaderFieldsCount = "HeaderFieldsCount";
		public static readonly string CN_HeaderField1 = "HeaderField1";
		public static readonly string CN_HeaderField1Title = "HeaderField1Title";
		public static readonly string CN_HeaderField2 = "HeaderField2";
		public static readonly string CN_HeaderField2Title = "HeaderField2Title";
		public static readonly string CN_HeaderField3 = "HeaderField3";
		public static readonly string CN_HeaderField3Title = "HeaderField3Title";
		public static readonly string CN_HeaderField4 = "HeaderField4";
		public static readonly string CN_HeaderField4Title = "HeaderField4Title";
		public static readonly string CN_HeaderField5 = "HeaderField5";
		public static readonly string CN_HeaderField5Title = "HeaderField5Title";
		public static readonly string CN_UseCustomTerms = "UseCustomTerms";
		public static readonly string CN_TermDays = "TermDays";
		public static readonly string CN_FinChargeAmt = "FinChargeAmt";
		public static readonly string CN_UseTearOffSlip = "UseTearOffSlip";
		public static readonly string CN_TearOffSlipTitle = "TearOffSlipTitle";
		public static readonly string CN_UseCashPmtOption = "UseCashPmtOption";
		public static readonly string CN_UseCheckPmtOption = "UseCheckPmtOption";
		public static readonly string CN_UseEFTPmtOption = "UseEFTPmtOption";
		public static readonly string CN_UseVisaPmtOption = "UseVisaPmtOption";
		public static readonly string CN_UseMastercardPmtOption = "UseMastercardPmtOption";
		public static readonly string CN_UseCustomPmtOption = "UseCustomPmtOption";
		public static readonly string CN_CustomPmtOptionTitle = "CustomPmtOptionTitle";
		public static readonly string CN_UseTermsPage = "UseTermsPage";
		public static readonly string CN_TermsPath = "TermsPath";
		public static readonly string CN_EFTBankDetails = "EFTBankDetails";
		public static readonly string CN_UseRTFPage = "UseRTFPage";
		public static readonly string CN_RTFPath = "RTFPath";
		public static readonly string CN_TermDaysOption = "TermDaysOption";
		public static readonly string CN_TermDaysFrom = "TermDaysFrom";
		public static readonly string CN_UseCustomMessage = "UseCustomMessage";
		public static readonly string CN_CustomMessage = "CustomMessage";
		public static readonly string CN_LineAreaColumns = "LineAreaColumns";
		public static readonly string CN_UseCustomDocTitle = "UseCustomDocTitle";
		public static readonly string CN_CustomDocumentTitle = "CustomDocumentTitle";
		public static readonly string CN_ExcludeGroupSubtotal = "ExcludeGroupSubtotal";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Declared lengths, passed as the size of each VarChar parameter in Save. The
		/// one-character Char columns ConfigType, LogoAlign and CompInfoAlign have no constant
		/// here; Save passes a literal 1 for them.
		/// </summary>
		public static readonly int CONFIGNAME_SIZE = 20;
		public static readonly int LOGOPATH_SIZE = 200;
		public static readonly int CUSTOMCOMPINFO_SIZE = 100;
		public static readonly int HEADERFIELD1_SIZE = 25;
		public static readonly int HEADERFIELD1TITLE_SIZE = 20;
		public static readonly int HEADERFIELD2_SIZE = 25;
		public static readonly int HEADERFIELD2TITLE_SIZE = 20;
		public static readonly int HEADERFIELD3_SIZE = 25;
		public static readonly int HEADERFIELD3TITLE_SIZE = 20;
		public static readonly int HEADERFIELD4_SIZE = 25;
		public static readonly int HEADERFIELD4TITLE_SIZE = 20;
		public static readonly int HEADERFIELD5_SIZE = 25;
		public static readonly int HEADERFIELD5TITLE_SIZE = 20;
		public static readonly int TEAROFFSLIPTITLE_SIZE = 25;
		public static readonly int CUSTOMPMTOPTIONTITLE_SIZE = 20;
		public static readonly int TERMSPATH_SIZE = 200;
		public static readonly int EFTBANKDETAILS_SIZE = 200;
		public static readonly int RTFPATH_SIZE = 200;
		/// <summary>
		/// -1 is the SqlClient size for a varchar(max) parameter. Save passes a literal -1 for
		/// CustomMessage rather than this constant, so the two must be kept in step by hand.
		/// </summary>
		public static readonly int CUSTOMMESSAGE_SIZE = -1;
		public static readonly int LINEAREACOLUMNS_SIZE = 8;
		public static readonly int CUSTOMDOCUMENTTITLE_SIZE = 20;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Shared SELECT used by Refresh and both Get overloads. It ends with a space so callers
		/// can append a WHERE clause directly. Its 49 columns are listed in the order Init reads
		/// them by ordinal (SeqNum at 0, EFTBankDetails at 34, LastChangedDateTime at 48). Adding,
		/// removing or reordering a column here must be mirrored in Init. WITH(NOLOCK) reads
		/// without taking shared locks, so a row that another open transaction is changing can come
		/// back with its uncommitted values.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ConfigCreator].[SeqNum],[ConfigCreator].[Store],[ConfigCreator].[ConfigType],[ConfigCreator].[ConfigName],[ConfigCreator].[LogoAlign],[ConfigCreator].[LogoPath],[ConfigCreator].[CompInfoAlign],[ConfigCreator].[UseCustomCompInfo],[ConfigCreator].[CustomCompInfo],[ConfigCreator].[HeaderFieldsCount],[ConfigCreator].[HeaderField1],[ConfigCreator].[HeaderField1Title],[ConfigCreator].[HeaderField2],[ConfigCreator].[HeaderField2Title],[ConfigCreator].[HeaderField3],[ConfigCreator].[HeaderField3Title],[ConfigCreator].[HeaderField4],[ConfigCreator].[HeaderField4Title],[ConfigCreator].[HeaderField5],[ConfigCreator].[HeaderField5Title],[ConfigCreator].[UseCustomTerms],[ConfigCreator].[TermDays],[ConfigCreator].[FinChargeAmt],[ConfigCreator].[UseTearOffSlip],[ConfigCreator].[TearOffSlipTitle],[ConfigCreator].[UseCashPmtOption],[ConfigCreator].[UseCheckPmtOption],[ConfigCreator].[UseEFTPmtOption],[ConfigCreator].[UseVisaPmtOption],[ConfigCreator].[UseMastercardPmtOption],[ConfigCreator].[UseCustomPmtOption],[ConfigCreator].[CustomPmtOptionTitle],[ConfigCreator].[UseTermsPage],[ConfigCreator].[TermsPath],[ConfigCreator].[EFTBankDetails],[ConfigCreator].[UseRTFPage],[ConfigCreator].[RTFPath],[ConfigCreator].[TermDaysOption],[ConfigCreator].[TermDaysFrom],[ConfigCreator].[UseCustomMessage],[ConfigCreator].[CustomMessage],[ConfigCreator].[LineAreaColumns],[ConfigCreator].[UseCustomDocTitle],[ConfigCreator].[CustomDocumentTitle],[ConfigCreator].[ExcludeGroupSubtotal],[ConfigCreator].[InsertedBy],[ConfigCreator].[InsertedDateTime],[ConfigCreator].[LastChangedBy],[ConfigCreator].[LastChangedDateTime] FROM [dbo].[ConfigCreator] WITH(NOLOCK) ";

		/// <summary>
		/// Snapshot of the row as last loaded, copied or saved. Save writes a column only when its
		/// property differs from the matching field here, and ResetFromCached copies these values
		/// back into the properties. Only the constructors, Init and Delete assign these fields;
		/// Merge and ordinary property sets leave them alone.
		/// </summary>
		private int _seqNum;
		private int _store;
		private string _configType;
		private string _configName;
		private string _logoAlign;
		private string _logoPath;
		private string _compInfoAlign;
		private bool _useCustomCompInfo;
		private string _customCompInfo;
		private int _headerFieldsCount;
		private string _headerField1;
		private string _headerField1Title;
		private string _headerField2;
		private string _headerField2Title;
		private string _headerField3;
		private string _headerField3Title;
		private string _headerField4;
		private string _headerField4Title;
		private string _headerField5;
		private string _headerField5Title;
		private bool _useCustomTerms;
		private int _termDays;
		private double _finChargeAmt;
		private bool _useTearOffSlip;
		private string _tearOffSlipTitle;
		private bool _useCashPmtOption;
		private bool _useCheckPmtOption;
		private bool _useEFTPmtOption;
		private bool _useVisaPmtOption;
		private bool _useMastercardPmtOption;
		private bool _useCustomPmtOption;
		private string _customPmtOptionTitle;
		private bool _useTermsPage;
		private string _termsPath;
		/// <summary>
		/// This column may be NULL. The default constructor leaves this field null while every
		/// other string starts empty, and Init reads it with SqlHelper.GetNullableString instead of
		/// GetString.
		/// </summary>
		private string _eFTBankDetails;
		private bool _useRTFPage;
		private string _rTFPath;
		private bool _termDaysOption;
		private int _termDaysFrom;
		private bool _useCustomMessage;
		private string _customMessage;
		private string _lineAreaColumns;
		private bool _useCustomDocTitle;
		private string _customDocumentTitle;
		private bool _excludeGroupSubtotal;
		/// <summary>
		/// Audit values. Save never writes them; Init reads them back from the row, so they change
		/// after a Refresh, not when the object is edited.
		/// </summary>
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Gives every property and its snapshot field the same default, so a new object has no
		/// pending changes, and SeqNum 0 makes Save insert it. AddOnInit receives true only here.
		/// The copy and reader constructors chain through this one, so they call it once with true
		/// and then again with false after loading their values.
		/// </summary>
		public ConfigCreator()
			: base()
		{
			// Assigning the property and the field in one expression keeps them equal. That
			// equality is how Save knows a column has not changed.
			SeqNum = _seqNum = 0;
			Store = _store = 0;
			ConfigType = _configType = "";
			ConfigName = _configName = "";
			LogoAlign = _logoAlign = "";
			LogoPath = _logoPath = "";
			CompInfoAlign = _compInfoAlign = "";
			UseCustomCompInfo = _useCustomCompInfo = false;
			CustomCompInfo = _customCompInfo = "";
			HeaderFieldsCount = _headerFieldsCount = 0;
			HeaderField1 = _headerField1 = "";
			HeaderField1Title = _headerField1Title = "";
			HeaderField2 = _headerField2 = "";
			HeaderField2Title = _headerField2Title = "";
			HeaderField3 = _headerField3 = "";
			HeaderField3Title = _headerField3Title = "";
			HeaderField4 = _headerField4 = "";
			HeaderField4Title = _headerField4Title = "";
			HeaderField5 = _headerField5 = "";
			HeaderField5Title = _headerField5Title = "";
			UseCustomTerms = _useCustomTerms = false;
			TermDays = _termDays = 0;
			FinChargeAmt = _finChargeAmt = 0.0;
			UseTearOffSlip = _useTearOffSlip = false;
			TearOffSlipTitle = _tearOffSlipTitle = "";
			UseCashPmtOption = _useCashPmtOption = false;
			UseCheckPmtOption = _useCheckPmtOption = false;
			UseEFTPmtOption = _useEFTPmtOption = false;
			UseVisaPmtOption = _useVisaPmtOption = false;
			UseMastercardPmtOption = _useMastercardPmtOption = false;
			UseCustomPmtOption = _useCustomPmtOption = false;
			CustomPmtOptionTitle = _customPmtOptionTitle = "";
			UseTermsPage = _useTermsPage = false;
			TermsPath = _termsPath = "";
			EFTBankDetails = _eFTBankDetails = null;
			UseRTFPage = _useRTFPage = false;
			RTFPath = _rTFPath = "";
			TermDaysOption = _termDaysOption = false;
			TermDaysFrom = _termDaysFrom = 0;
			UseCustomMessage = _useCustomMessage = false;
			CustomMessage = _customMessage = "";
			LineAreaColumns = _lineAreaColumns = "";
			UseCustomDocTitle = _useCustomDocTitle = false;
			CustomDocumentTitle = _customDocumentTitle = "";
			ExcludeGroupSubtotal = _excludeGroupSubtotal = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another instance. With clearPrimaryKey left true, SeqNum stays 0, so the copy
		/// counts as unsaved and Save inserts it as a new row. With false, the copy points at the
		/// same row and Equals the source. The snapshot fields take the source's current property
		/// values, not its snapshot. Edits the source had not saved therefore become the copy's
		/// baseline, and a Save on a copy that kept SeqNum will not write them.
		/// </summary>
		public ConfigCreator(ConfigCreator configcreator, bool clearPrimaryKey=true)
			: this()
		{
			// With a null source the object stays as the default constructor built it, and the
			// AddOnInit(false) call below never runs.
			if (configcreator != null)
			{
				// When SeqNum is cleared, the audit values, LastChangedDateTime included, are
				// still copied below. The INSERT in Save does not send them, and the Refresh after
				// a successful insert replaces them with the row's own values.
				if (!clearPrimaryKey)
					SeqNum = _seqNum = configcreator.SeqNum;
				Store = _store = configcreator.Store;
				ConfigType = _configType = configcreator.ConfigType;
				ConfigName = _configName = configcreator.ConfigName;
				LogoAlign = _logoAlign = configcreator.LogoAlign;
				LogoPath = _logoPath = configcreator.LogoPath;
				CompInfoAlign = _compInfoAlign = configcreator.CompInfoAlign;
				UseCustomCompInfo = _useCustomCompInfo = configcreator.UseCustomCompInfo;
				CustomCompInfo = _customCompInfo = configcreator.CustomCompInfo;
				HeaderFieldsCount = _headerFieldsCount = configcreator.HeaderFieldsCount;
				HeaderField1 = _headerField1 = configcreator.HeaderField1;
				HeaderField1Title = _headerField1Title = configcreator.HeaderField1Title;
				HeaderField2 = _headerField2 = configcreator.HeaderField2;
				HeaderField2Title = _headerField2Title = configcreator.HeaderField2Title;
				HeaderField3 = _headerField3 = configcreator.HeaderField3;
				HeaderField3Title = _headerField3Title = configcreator.HeaderField3Title;
				HeaderField4 = _headerField4 = configcreator.HeaderField4;
				HeaderField4Title = _headerField4Title = configcreator.HeaderField4Title;
				HeaderField5 = _headerField5 = configcreator.HeaderField5;
				HeaderField5Title = _headerField5Title = configcreator.HeaderField5Title;
				UseCustomTerms = _useCustomTerms = configcreator.UseCustomTerms;
				TermDays = _termDays = configcreator.TermDays;
				FinChargeAmt = _finChargeAmt = configcreator.FinChargeAmt;
				UseTearOffSlip = _useTearOffSlip = configcreator.UseTearOffSlip;
				TearOffSlipTitle = _tearOffSlipTitle = configcreator.TearOffSlipTitle;
				UseCashPmtOption = _useCashPmtOption = configcreator.UseCashPmtOption;
				UseCheckPmtOption = _useCheckPmtOption = configcreator.UseCheckPmtOption;
				UseEFTPmtOption = _useEFTPmtOption = configcreator.UseEFTPmtOption;
				UseVisaPmtOption = _useVisaPmtOption = configcreator.UseVisaPmtOption;
				UseMastercardPmtOption = _useMastercardPmtOption = configcreator.UseMastercardPmtOption;
				UseCustomPmtOption = _useCustomPmtOption = configcreator.UseCustomPmtOption;
				CustomPmtOptionTitle = _customPmtOptionTitle = configcreator.CustomPmtOptionTitle;
				UseTermsPage = _useTermsPage = configcreator.UseTermsPage;
				TermsPath = _termsPath = configcreator.TermsPath;
				EFTBankDetails = _eFTBankDetails = configcreator.EFTBankDetails;
				UseRTFPage = _useRTFPage = configcreator.UseRTFPage;
				RTFPath = _rTFPath = configcreator.RTFPath;
				TermDaysOption = _termDaysOption = configcreator.TermDaysOption;
				TermDaysFrom = _termDaysFrom = configcreator.TermDaysFrom;
				UseCustomMessage = _useCustomMessage = configcreator.UseCustomMessage;
				CustomMessage = _customMessage = configcreator.CustomMessage;
				LineAreaColumns = _lineAreaColumns = configcreator.LineAreaColumns;
				UseCustomDocTitle = _useCustomDocTitle = configcreator.UseCustomDocTitle;
				CustomDocumentTitle = _customDocumentTitle = configcreator.CustomDocumentTitle;
				ExcludeGroupSubtotal = _excludeGroupSubtotal = configcreator.ExcludeGroupSubtotal;
				InsertedBy = _insertedBy = configcreator.InsertedBy;
				InsertedDateTime = _insertedDateTime = configcreator.InsertedDateTime;
				LastChangedBy = _lastChangedBy = configcreator.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = configcreator.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an instance from the row the caller's reader is currently on; both Get overloads
		/// use it. The reader must come from BASE_QUERY, or a query with the same column order,
		/// because Init reads by ordinal.
		/// </summary>
		internal ConfigCreator(SqlDataReader rs)
			: this()
		{
			// Init runs between the default constructor's AddOnInit(true) and the AddOnInit(false)
			// call below, so that second call sees the loaded values.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Loads every column of the current reader row into both the property and its snapshot
		/// field, leaving no pending changes. Reads are by ordinal and follow BASE_QUERY's column
		/// order. GetString and GetInt32 throw on a database NULL, so those columns must hold
		/// values. Only EFTBankDetails and the two audit dates are read through SqlHelper's
		/// nullable helpers instead.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			Store = _store = (int)rs.GetInt32(1);
			// Text columns pass through Utilities.EvalStringIgnoreTab before being stored, so the
			// properties hold its result rather than the raw column text.
			ConfigType = _configType = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			ConfigName = _configName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			LogoAlign = _logoAlign = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			LogoPath = _logoPath = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			CompInfoAlign = _compInfoAlign = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			// Flag columns are read as single bytes with GetByte and turned into bool by
			// Utilities.ConvertType, with false as its second argument. Save sends them back as
			// bool parameters.
			UseCustomCompInfo = _useCustomCompInfo = Utilities.ConvertType<bool>(rs.GetByte(7), false);
			CustomCompInfo = _customCompInfo = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			HeaderFieldsCount = _headerFieldsCount = rs.GetInt32(9);
			HeaderField1 = _headerField1 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			HeaderField1Title = _headerField1Title = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			HeaderField2 = _headerField2 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			HeaderField2Title = _headerField2Title = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			HeaderField3 = _headerField3 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			HeaderField3Title = _headerField3Title = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			HeaderField4 = _headerField4 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			HeaderField4Title = _headerField4Title = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			HeaderField5 = _headerField5 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			HeaderField5Title = _headerField5Title = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			UseCustomTerms = _useCustomTerms = Utilities.ConvertType<bool>(rs.GetByte(20), false);
			TermDays = _termDays = rs.GetInt32(21);
			// FinChargeAmt is kept as a double, and Save compares it with this snapshot using
			// exact equality. Any change to the value, however small, is written.
			FinChargeAmt = _finChargeAmt = (double)rs.GetDouble(22);
			UseTearOffSlip = _useTearOffSlip = Utilities.ConvertType<bool>(rs.GetByte(23), false);
			TearOffSlipTitle = _tearOffSlipTitle = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			UseCashPmtOption = _useCashPmtOption = Utilities.ConvertType<bool>(rs.GetByte(25), false);
			UseCheckPmtOption = _useCheckPmtOption = Utilities.ConvertType<bool>(rs.GetByte(26), false);
			UseEFTPmtOption = _useEFTPmtOption = Utilities.ConvertType<bool>(rs.GetByte(27), false);
			UseVisaPmtOption = _useVisaPmtOption = Utilities.ConvertType<bool>(rs.GetByte(28), false);
			UseMastercardPmtOption = _useMastercardPmtOption = Utilities.ConvertType<bool>(rs.GetByte(29), false);
			UseCustomPmtOption = _useCustomPmtOption = Utilities.ConvertType<bool>(rs.GetByte(30), false);
			CustomPmtOptionTitle = _customPmtOptionTitle = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			UseTermsPage = _useTermsPage = Utilities.ConvertType<bool>(rs.GetByte(32), false);
			TermsPath = _termsPath = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			EFTBankDetails = _eFTBankDetails = SqlHelper.GetNullableString(rs, 34);
			UseRTFPage = _useRTFPage = Utilities.ConvertType<bool>(rs.GetByte(35), false);
			RTFPath = _rTFPath = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			TermDaysOption = _termDaysOption = Utilities.ConvertType<bool>(rs.GetByte(37), false);
			TermDaysFrom = _termDaysFrom = rs.GetInt32(38);
			UseCustomMessage = _useCustomMessage = Utilities.ConvertType<bool>(rs.GetByte(39), false);
			CustomMessage = _customMessage = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			LineAreaColumns = _lineAreaColumns = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			UseCustomDocTitle = _useCustomDocTitle = Utilities.ConvertType<bool>(rs.GetByte(42), false);
			CustomDocumentTitle = _customDocumentTitle = Utilities.EvalStringIgnoreTab(rs.GetString(43));
			ExcludeGroupSubtotal = _excludeGroupSubtotal = Utilities.ConvertType<bool>(rs.GetByte(44), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(45));
			// Both audit dates are DateTime? values from SqlHelper.GetNullableDate. The
			// LastChangedDateTime loaded here is the value the next UPDATE in Save filters on.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 46);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(47));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 48);
		}

		/// <summary>
		/// Copies another instance's values into the properties only, leaving SeqNum and every
		/// snapshot field untouched. This object keeps its own row, and the next Save writes each
		/// value that differs from what this object last loaded. AddOnInit(false) runs even when
		/// the source is null.
		/// </summary>
		public void Merge(ConfigCreator configcreator)
		{
			if (configcreator != null)
			{
				Store = configcreator.Store;
				ConfigType = configcreator.ConfigType;
				ConfigName = configcreator.ConfigName;
				LogoAlign = configcreator.LogoAlign;
				LogoPath = configcreator.LogoPath;
				CompInfoAlign = configcreator.CompInfoAlign;
				UseCustomCompInfo = configcreator.UseCustomCompInfo;
				CustomCompInfo = configcreator.CustomCompInfo;
				HeaderFieldsCount = configcreator.HeaderFieldsCount;
				HeaderField1 = configcreator.HeaderField1;
				HeaderField1Title = configcreator.HeaderField1Title;
				HeaderField2 = configcreator.HeaderField2;
				HeaderField2Title = configcreator.HeaderField2Title;
				HeaderField3 = configcreator.HeaderField3;
				HeaderField3Title = configcreator.HeaderField3Title;
				HeaderField4 = configcreator.HeaderField4;
				HeaderField4Title = configcreator.HeaderField4Title;
				HeaderField5 = configcreator.HeaderField5;
				HeaderField5Title = configcreator.HeaderField5Title;
				UseCustomTerms = configcreator.UseCustomTerms;
				TermDays = configcreator.TermDays;
				FinChargeAmt = configcreator.FinChargeAmt;
				UseTearOffSlip = configcreator.UseTearOffSlip;
				TearOffSlipTitle = configcreator.TearOffSlipTitle;
				UseCashPmtOption = configcreator.UseCashPmtOption;
				UseCheckPmtOption = configcreator.UseCheckPmtOption;
				UseEFTPmtOption = configcreator.UseEFTPmtOption;
				UseVisaPmtOption = configcreator.UseVisaPmtOption;
				UseMastercardPmtOption = configcreator.UseMastercardPmtOption;
				UseCustomPmtOption = configcreator.UseCustomPmtOption;
				CustomPmtOptionTitle = configcreator.CustomPmtOptionTitle;
				UseTermsPage = configcreator.UseTermsPage;
				TermsPath = configcreator.TermsPath;
				EFTBankDetails = configcreator.EFTBankDetails;
				UseRTFPage = configcreator.UseRTFPage;
				RTFPath = configcreator.RTFPath;
				TermDaysOption = configcreator.TermDaysOption;
				TermDaysFrom = configcreator.TermDaysFrom;
				UseCustomMessage = configcreator.UseCustomMessage;
				CustomMessage = configcreator.CustomMessage;
				LineAreaColumns = configcreator.LineAreaColumns;
				UseCustomDocTitle = configcreator.UseCustomDocTitle;
				CustomDocumentTitle = configcreator.CustomDocumentTitle;
				ExcludeGroupSubtotal = configcreator.ExcludeGroupSubtotal;
				// The audit properties are copied too, and Save filters its UPDATE on the
				// LastChangedDateTime property. After a merge, that filter uses the source's
				// value. For example, merging into row 7 from an object loaded as row 9 only
				// updates row 7 if both rows carry the same LastChangedDateTime.
				InsertedBy = configcreator.InsertedBy;
				InsertedDateTime = configcreator.InsertedDateTime;
				LastChangedBy = configcreator.LastChangedBy;
				LastChangedDateTime = configcreator.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		/// <summary>
		/// Row identity; 0 means not yet saved. Only code in this assembly can set it. Save assigns
		/// it from the identity returned by the insert.
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		/// Editable values. A change is detected only by comparing the property with its snapshot
		/// field; there is no other change tracking, so setting a property back to its loaded value
		/// cancels the pending change.
		/// </summary>
		public int Store { get; set; }

		public string ConfigType { get; set; }

		public string ConfigName { get; set; }

		public string LogoAlign { get; set; }

		public string LogoPath { get; set; }

		public string CompInfoAlign { get; set; }

		public bool UseCustomCompInfo { get; set; }

		public string CustomCompInfo { get; set; }

		/// <summary>
		/// HeaderFieldsCount is stored as a plain int alongside the five fixed header field and
		/// title pairs. Nothing in this class ties the count to how many pairs are filled.
		/// </summary>
		public int HeaderFieldsCount { get; set; }

		public string HeaderField1 { get; set; }

		public string HeaderField1Title { get; set; }

		public string HeaderField2 { get; set; }

		public string HeaderField2Title { get; set; }

		public string HeaderField3 { get; set; }

		public string HeaderField3Title { get; set; }

		public string HeaderField4 { get; set; }

		public string HeaderField4Title { get; set; }

		public string HeaderField5 { get; set; }

		public string HeaderField5Title { get; set; }

		public bool UseCustomTerms { get; set; }

		public int TermDays { get; set; }

		public double FinChargeAmt { get; set; }

		public bool UseTearOffSlip { get; set; }

		public string TearOffSlipTitle { get; set; }

		public bool UseCashPmtOption { get; set; }

		public bool UseCheckPmtOption { get; set; }

		public bool UseEFTPmtOption { get; set; }

		public bool UseVisaPmtOption { get; set; }

		public bool UseMastercardPmtOption { get; set; }

		public bool UseCustomPmtOption { get; set; }

		public string CustomPmtOptionTitle { get; set; }

		public bool UseTermsPage { get; set; }

		public string TermsPath { get; set; }

		/// <summary>
		/// May be null. In Save, this is the only string passed to EvalSqlString with true as the
		/// first argument.
		/// </summary>
		public string EFTBankDetails { get; set; }

		public bool UseRTFPage { get; set; }

		public string RTFPath { get; set; }

		public bool TermDaysOption { get; set; }

		public int TermDaysFrom { get; set; }

		public bool UseCustomMessage { get; set; }

		public string CustomMessage { get; set; }

		/// <summary>
		/// A string of at most LINEAREACOLUMNS_SIZE (8) characters in the VarChar parameter, not a
		/// number.
		/// </summary>
		public string LineAreaColumns { get; set; }

		public bool UseCustomDocTitle { get; set; }

		public string CustomDocumentTitle { get; set; }

		public bool ExcludeGroupSubtotal { get; set; }

		/// <summary>
		/// Settable only inside the assembly and left out of both the INSERT and the UPDATE. After
		/// a successful save, their values come back from the row through Refresh.
		/// </summary>
		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// A row exists exactly when SeqNum is non-zero, and this choice picks the UPDATE or the
		/// INSERT branch of Save. Delete sets SeqNum back to 0, so a deleted object is inserted
		/// again on its next Save.
		/// </summary>
		public override bool ExistsInDatabase { get { return (SeqNum != 0); } }
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		/// <summary>
		/// The identity shown to users is just the SeqNum, so every unsaved object reports "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// Writes the object to the database and reports the outcome in the returned list instead
		/// of throwing. An existing row goes through PreSave, optional validation, an UPDATE of
		/// only the changed columns, and PostSave. A new row goes through the same steps with an
		/// INSERT of every editable column. After a successful write, Refresh reloads the row and
		/// resets the snapshot, so the same changes are not written twice. A validation error stops
		/// before any SQL runs, and PostSave is then skipped as well.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false)
		{
			OperationResponseList orl = null;
			Zenlavo.Model.Validation.IDataValidator validator = null;
			try
			{
				// The command is disposed when this block ends. Each branch builds its text and
				// parameters on this one command.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(orl, skipValidation);
						// Validation runs after PreSave, so it sees any values PreSave sets. Its
						// result is stored on orl, whose IsError then decides whether any SQL
						// runs.
						if (!skipValidation)
						{
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!orl.IsError)
						{
							// first controls the comma between assignments, and save records
							// whether any column changed. Each block below compares a property
							// with its snapshot field and, if they differ, appends
							// "[Column]=@Column" and adds the parameter. With only ConfigName and
							// TermDays changed, the text becomes "UPDATE [dbo].[ConfigCreator] SET
							// [ConfigName]=@ConfigName,[TermDays]=@TermDays WHERE [SeqNum]=@SeqNum
							// AND [LastChangedDateTime]=@LastChangedDateTime".
							bool first = true;
							bool save = false;
							cmd.CommandText = "UPDATE [dbo].[ConfigCreator] SET ";

							// Integer, bool and double values use the SqlHelper overload that
							// takes no type or size. Strings use the overload with an explicit
							// SqlDbType and length.
							if (Store != _store)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", Store);
								save = true;
								first = false;
							}

							if (ConfigType != _configType)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[ConfigType]=@ConfigType";
								// Char and VarChar parameters are given the column's declared
								// length. Keep these lengths in step with the table definition.
								SqlHelper.AddWithValue(cmd, "@ConfigType", SqlDbType.Char, 1, EvalSqlString(false, true, ConfigType));
								save = true;
								first = false;
							}

							// C# string inequality is ordinal, so a change in case or in trailing
							// spaces counts as a change and is written.
							if (ConfigName != _configName)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[ConfigName]=@ConfigName";
								SqlHelper.AddWithValue(cmd, "@ConfigName", SqlDbType.VarChar, CONFIGNAME_SIZE, EvalSqlString(false, true, ConfigName));
								save = true;
								first = false;
							}

							if (LogoAlign != _logoAlign)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[LogoAlign]=@LogoAlign";
								SqlHelper.AddWithValue(cmd, "@LogoAlign", SqlDbType.Char, 1, EvalSqlString(false, true, LogoAlign));
								save = true;
								first = false;
							}

							if (LogoPath != _logoPath)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[LogoPath]=@LogoPath";
								SqlHelper.AddWithValue(cmd, "@LogoPath", SqlDbType.VarChar, LOGOPATH_SIZE, EvalSqlString(false, true, LogoPath));
								save = true;
								first = false;
							}

							if (CompInfoAlign != _compInfoAlign)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[CompInfoAlign]=@CompInfoAlign";
								SqlHelper.AddWithValue(cmd, "@CompInfoAlign", SqlDbType.Char, 1, EvalSqlString(false, true, CompInfoAlign));
								save = true;
								first = false;
							}

							if (UseCustomCompInfo != _useCustomCompInfo)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseCustomCompInfo]=@UseCustomCompInfo";
								SqlHelper.AddWithValue(cmd, "@UseCustomCompInfo", UseCustomCompInfo);
								save = true;
								first = false;
							}

							if (CustomCompInfo != _customCompInfo)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[CustomCompInfo]=@CustomCompInfo";
								SqlHelper.AddWithValue(cmd, "@CustomCompInfo", SqlDbType.VarChar, CUSTOMCOMPINFO_SIZE, EvalSqlString(false, true, CustomCompInfo));
								save = true;
								first = false;
							}

							if (HeaderFieldsCount != _headerFieldsCount)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderFieldsCount]=@HeaderFieldsCount";
								SqlHelper.AddWithValue(cmd, "@HeaderFieldsCount", HeaderFieldsCount);
								save = true;
								first = false;
							}

							if (HeaderField1 != _headerField1)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField1]=@HeaderField1";
								SqlHelper.AddWithValue(cmd, "@HeaderField1", SqlDbType.VarChar, HEADERFIELD1_SIZE, EvalSqlString(false, true, HeaderField1));
								save = true;
								first = false;
							}

							if (HeaderField1Title != _headerField1Title)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField1Title]=@HeaderField1Title";
								SqlHelper.AddWithValue(cmd, "@HeaderField1Title", SqlDbType.VarChar, HEADERFIELD1TITLE_SIZE, EvalSqlString(false, true, HeaderField1Title));
								save = true;
								first = false;
							}

							if (HeaderField2 != _headerField2)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField2]=@HeaderField2";
								SqlHelper.AddWithValue(cmd, "@HeaderField2", SqlDbType.VarChar, HEADERFIELD2_SIZE, EvalSqlString(false, true, HeaderField2));
								save = true;
								first = false;
							}

							if (HeaderField2Title != _headerField2Title)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField2Title]=@HeaderField2Title";
								SqlHelper.AddWithValue(cmd, "@HeaderField2Title", SqlDbType.VarChar, HEADERFIELD2TITLE_SIZE, EvalSqlString(false, true, HeaderField2Title));
								save = true;
								first = false;
							}

							if (HeaderField3 != _headerField3)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField3]=@HeaderField3";
								SqlHelper.AddWithValue(cmd, "@HeaderField3", SqlDbType.VarChar, HEADERFIELD3_SIZE, EvalSqlString(false, true, HeaderField3));
								save = true;
								first = false;
							}

							if (HeaderField3Title != _headerField3Title)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField3Title]=@HeaderField3Title";
								SqlHelper.AddWithValue(cmd, "@HeaderField3Title", SqlDbType.VarChar, HEADERFIELD3TITLE_SIZE, EvalSqlString(false, true, HeaderField3Title));
								save = true;
								first = false;
							}

							if (HeaderField4 != _headerField4)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField4]=@HeaderField4";
								SqlHelper.AddWithValue(cmd, "@HeaderField4", SqlDbType.VarChar, HEADERFIELD4_SIZE, EvalSqlString(false, true, HeaderField4));
								save = true;
								first = false;
							}

							if (HeaderField4Title != _headerField4Title)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField4Title]=@HeaderField4Title";
								SqlHelper.AddWithValue(cmd, "@HeaderField4Title", SqlDbType.VarChar, HEADERFIELD4TITLE_SIZE, EvalSqlString(false, true, HeaderField4Title));
								save = true;
								first = false;
							}

							if (HeaderField5 != _headerField5)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField5]=@HeaderField5";
								SqlHelper.AddWithValue(cmd, "@HeaderField5", SqlDbType.VarChar, HEADERFIELD5_SIZE, EvalSqlString(false, true, HeaderField5));
								save = true;
								first = false;
							}

							if (HeaderField5Title != _headerField5Title)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[HeaderField5Title]=@HeaderField5Title";
								SqlHelper.AddWithValue(cmd, "@HeaderField5Title", SqlDbType.VarChar, HEADERFIELD5TITLE_SIZE, EvalSqlString(false, true, HeaderField5Title));
								save = true;
								first = false;
							}

							if (UseCustomTerms != _useCustomTerms)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseCustomTerms]=@UseCustomTerms";
								SqlHelper.AddWithValue(cmd, "@UseCustomTerms", UseCustomTerms);
								save = true;
								first = false;
							}

							if (TermDays != _termDays)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[TermDays]=@TermDays";
								SqlHelper.AddWithValue(cmd, "@TermDays", TermDays);
								save = true;
								first = false;
							}

							// Exact double comparison. Any difference in FinChargeAmt, however
							// small, adds it to the SET list.
							if (FinChargeAmt != _finChargeAmt)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[FinChargeAmt]=@FinChargeAmt";
								SqlHelper.AddWithValue(cmd, "@FinChargeAmt", FinChargeAmt);
								save = true;
								first = false;
							}

							if (UseTearOffSlip != _useTearOffSlip)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseTearOffSlip]=@UseTearOffSlip";
								SqlHelper.AddWithValue(cmd, "@UseTearOffSlip", UseTearOffSlip);
								save = true;
								first = false;
							}

							if (TearOffSlipTitle != _tearOffSlipTitle)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[TearOffSlipTitle]=@TearOffSlipTitle";
								SqlHelper.AddWithValue(cmd, "@TearOffSlipTitle", SqlDbType.VarChar, TEAROFFSLIPTITLE_SIZE, EvalSqlString(false, true, TearOffSlipTitle));
								save = true;
								first = false;
							}

							if (UseCashPmtOption != _useCashPmtOption)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseCashPmtOption]=@UseCashPmtOption";
								SqlHelper.AddWithValue(cmd, "@UseCashPmtOption", UseCashPmtOption);
								save = true;
								first = false;
							}

							if (UseCheckPmtOption != _useCheckPmtOption)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseCheckPmtOption]=@UseCheckPmtOption";
								SqlHelper.AddWithValue(cmd, "@UseCheckPmtOption", UseCheckPmtOption);
								save = true;
								first = false;
							}

							if (UseEFTPmtOption != _useEFTPmtOption)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseEFTPmtOption]=@UseEFTPmtOption";
								SqlHelper.AddWithValue(cmd, "@UseEFTPmtOption", UseEFTPmtOption);
								save = true;
								first = false;
							}

							if (UseVisaPmtOption != _useVisaPmtOption)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseVisaPmtOption]=@UseVisaPmtOption";
								SqlHelper.AddWithValue(cmd, "@UseVisaPmtOption", UseVisaPmtOption);
								save = true;
								first = false;
							}

							if (UseMastercardPmtOption != _useMastercardPmtOption)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseMastercardPmtOption]=@UseMastercardPmtOption";
								SqlHelper.AddWithValue(cmd, "@UseMastercardPmtOption", UseMastercardPmtOption);
								save = true;
								first = false;
							}

							if (UseCustomPmtOption != _useCustomPmtOption)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseCustomPmtOption]=@UseCustomPmtOption";
								SqlHelper.AddWithValue(cmd, "@UseCustomPmtOption", UseCustomPmtOption);
								save = true;
								first = false;
							}

							if (CustomPmtOptionTitle != _customPmtOptionTitle)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[CustomPmtOptionTitle]=@CustomPmtOptionTitle";
								SqlHelper.AddWithValue(cmd, "@CustomPmtOptionTitle", SqlDbType.VarChar, CUSTOMPMTOPTIONTITLE_SIZE, EvalSqlString(false, true, CustomPmtOptionTitle));
								save = true;
								first = false;
							}

							if (UseTermsPage != _useTermsPage)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseTermsPage]=@UseTermsPage";
								SqlHelper.AddWithValue(cmd, "@UseTermsPage", UseTermsPage);
								save = true;
								first = false;
							}

							if (TermsPath != _termsPath)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[TermsPath]=@TermsPath";
								SqlHelper.AddWithValue(cmd, "@TermsPath", SqlDbType.VarChar, TERMSPATH_SIZE, EvalSqlString(false, true, TermsPath));
								save = true;
								first = false;
							}

							// Either side may be null. String inequality treats null and "" as
							// different, so switching between them is written as a change.
							if (EFTBankDetails != _eFTBankDetails)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[EFTBankDetails]=@EFTBankDetails";
								SqlHelper.AddWithValue(cmd, "@EFTBankDetails", SqlDbType.VarChar, EFTBANKDETAILS_SIZE, EvalSqlString(true, true, EFTBankDetails));
								save = true;
								first = false;
							}

							if (UseRTFPage != _useRTFPage)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseRTFPage]=@UseRTFPage";
								SqlHelper.AddWithValue(cmd, "@UseRTFPage", UseRTFPage);
								save = true;
								first = false;
							}

							if (RTFPath != _rTFPath)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[RTFPath]=@RTFPath";
								SqlHelper.AddWithValue(cmd, "@RTFPath", SqlDbType.VarChar, RTFPATH_SIZE, EvalSqlString(false, true, RTFPath));
								save = true;
								first = false;
							}

							if (TermDaysOption != _termDaysOption)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[TermDaysOption]=@TermDaysOption";
								SqlHelper.AddWithValue(cmd, "@TermDaysOption", TermDaysOption);
								save = true;
								first = false;
							}

							if (TermDaysFrom != _termDaysFrom)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[TermDaysFrom]=@TermDaysFrom";
								SqlHelper.AddWithValue(cmd, "@TermDaysFrom", TermDaysFrom);
								save = true;
								first = false;
							}

							if (UseCustomMessage != _useCustomMessage)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseCustomMessage]=@UseCustomMessage";
								SqlHelper.AddWithValue(cmd, "@UseCustomMessage", UseCustomMessage);
								save = true;
								first = false;
							}

							if (CustomMessage != _customMessage)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[CustomMessage]=@CustomMessage";
								// Size -1 makes this a varchar(max) parameter, so CustomMessage
								// has no fixed length here.
								SqlHelper.AddWithValue(cmd, "@CustomMessage", SqlDbType.VarChar, -1, EvalSqlString(false, true, CustomMessage));
								save = true;
								first = false;
							}

							if (LineAreaColumns != _lineAreaColumns)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[LineAreaColumns]=@LineAreaColumns";
								SqlHelper.AddWithValue(cmd, "@LineAreaColumns", SqlDbType.VarChar, LINEAREACOLUMNS_SIZE, EvalSqlString(false, true, LineAreaColumns));
								save = true;
								first = false;
							}

							if (UseCustomDocTitle != _useCustomDocTitle)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[UseCustomDocTitle]=@UseCustomDocTitle";
								SqlHelper.AddWithValue(cmd, "@UseCustomDocTitle", UseCustomDocTitle);
								save = true;
								first = false;
							}

							if (CustomDocumentTitle != _customDocumentTitle)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[CustomDocumentTitle]=@CustomDocumentTitle";
								SqlHelper.AddWithValue(cmd, "@CustomDocumentTitle", SqlDbType.VarChar, CUSTOMDOCUMENTTITLE_SIZE, EvalSqlString(false, true, CustomDocumentTitle));
								save = true;
								first = false;
							}

							if (ExcludeGroupSubtotal != _excludeGroupSubtotal)
							{
								cmd.CommandText += ((!first) ? "," : "") + "[ExcludeGroupSubtotal]=@ExcludeGroupSubtotal";
								SqlHelper.AddWithValue(cmd, "@ExcludeGroupSubtotal", ExcludeGroupSubtotal);
								save = true;
								first = false;
							}

							// The WHERE clause is added whether or not any column changed. With
							// nothing changed, the SET list is empty, and that text is never
							// executed because save stays false.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// SqlClient binds parameters by name, so adding @SeqNum after the SET
							// parameters does not affect how they match.
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// Optimistic check: the UPDATE matches the row only if its
							// LastChangedDateTime still equals the value this object holds. A null
							// needs IS NULL, because "= NULL" never matches in SQL. If another
							// writer has moved that value since this object loaded the row, no row
							// is updated.
							if (LastChangedDateTime == null)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// The null case took the other branch, so the cast here always has
								// a value to unwrap.
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}

							// If no column changed, there is no round trip and no Refresh.
							// PostSave still runs.
							if (save)
							{
								SqlResponse rsp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								orl.AddResult("Save", rsp);

								// Refresh reloads the row so the snapshot matches what was written
								// and the audit values, which the next UPDATE's check depends on,
								// come from the database. Without it, the snapshot would still
								// hold the old values, and a second Save would send the same
								// columns again.
								if (!rsp.IsError)
								{
									Refresh();
								}
							}

							// PostSave runs whether the UPDATE succeeded, failed or was not
							// needed. Callers read the outcome from orl.
							PostSave(orl, skipValidation);
						}
					}
					else
					{
						// Insert branch, taken when SeqNum is 0. It repeats the PreSave and
						// validation steps with ModelOperation.Insert.
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!orl.IsError)
						{
							// Every editable column is inserted. SeqNum is left to the database,
							// and the four audit columns are not sent. The parameter types and
							// sizes match those in the UPDATE branch, so changing one column's
							// size must be done in both places.
							cmd.CommandText = "INSERT INTO [dbo].[ConfigCreator] ([Store],[ConfigType],[ConfigName],[LogoAlign],[LogoPath],[CompInfoAlign],[UseCustomCompInfo],[CustomCompInfo],[HeaderFieldsCount],[HeaderField1],[HeaderField1Title],[HeaderField2],[HeaderField2Title],[HeaderField3],[HeaderField3Title],[HeaderField4],[HeaderField4Title],[HeaderField5],[HeaderField5Title],[UseCustomTerms],[TermDays],[FinChargeAmt],[UseTearOffSlip],[TearOffSlipTitle],[UseCashPmtOption],[UseCheckPmtOption],[UseEFTPmtOption],[UseVisaPmtOption],[UseMastercardPmtOption],[UseCustomPmtOption],[CustomPmtOptionTitle],[UseTermsPage],[TermsPath],[EFTBankDetails],[UseRTFPage],[RTFPath],[TermDaysOption],[TermDaysFrom],[UseCustomMessage],[CustomMessage],[LineAreaColumns],[UseCustomDocTitle],[CustomDocumentTitle],[ExcludeGroupSubtotal]) VALUES (@Store,@ConfigType,@ConfigName,@LogoAlign,@LogoPath,@CompInfoAlign,@UseCustomCompInfo,@CustomCompInfo,@HeaderFieldsCount,@HeaderField1,@HeaderField1Title,@HeaderField2,@HeaderField2Title,@HeaderField3,@HeaderField3Title,@HeaderField4,@HeaderField4Title,@HeaderField5,@HeaderField5Title,@UseCustomTerms,@TermDays,@FinChargeAmt,@UseTearOffSlip,@TearOffSlipTitle,@UseCashPmtOption,@UseCheckPmtOption,@UseEFTPmtOption,@UseVisaPmtOption,@UseMastercardPmtOption,@UseCustomPmtOption,@CustomPmtOptionTitle,@UseTermsPage,@TermsPath,@EFTBankDetails,@UseRTFPage,@RTFPath,@TermDaysOption,@TermDaysFrom,@UseCustomMessage,@CustomMessage,@LineAreaColumns,@UseCustomDocTitle,@CustomDocumentTitle,@ExcludeGroupSubtotal)";
							SqlHelper.AddWithValue(cmd, "@Store", Store);
							SqlHelper.AddWithValue(cmd, "@ConfigType", SqlDbType.Char, 1, EvalSqlString(false, true, ConfigType));
							SqlHelper.AddWithValue(cmd, "@ConfigName", SqlDbType.VarChar, CONFIGNAME_SIZE, EvalSqlString(false, true, ConfigName));
							SqlHelper.AddWithValue(cmd, "@LogoAlign", SqlDbType.Char, 1, EvalSqlString(false, true, LogoAlign));
							SqlHelper.AddWithValue(cmd, "@LogoPath", SqlDbType.VarChar, LOGOPATH_SIZE, EvalSqlString(false, true, LogoPath));
							SqlHelper.AddWithValue(cmd, "@CompInfoAlign", SqlDbType.Char, 1, EvalSqlString(false, true, CompInfoAlign));
							SqlHelper.AddWithValue(cmd, "@UseCustomCompInfo", UseCustomCompInfo);
							SqlHelper.AddWithValue(cmd, "@CustomCompInfo", SqlDbType.VarChar, CUSTOMCOMPINFO_SIZE, EvalSqlString(false, true, CustomCompInfo));
							SqlHelper.AddWithValue(cmd, "@HeaderFieldsCount", HeaderFieldsCount);
							SqlHelper.AddWithValue(cmd, "@HeaderField1", SqlDbType.VarChar, HEADERFIELD1_SIZE, EvalSqlString(false, true, HeaderField1));
							SqlHelper.AddWithValue(cmd, "@HeaderField1Title", SqlDbType.VarChar, HEADERFIELD1TITLE_SIZE, EvalSqlString(false, true, HeaderField1Title));
							SqlHelper.AddWithValue(cmd, "@HeaderField2", SqlDbType.VarChar, HEADERFIELD2_SIZE, EvalSqlString(false, true, HeaderField2));
							SqlHelper.AddWithValue(cmd, "@HeaderField2Title", SqlDbType.VarChar, HEADERFIELD2TITLE_SIZE, EvalSqlString(false, true, HeaderField2Title));
							SqlHelper.AddWithValue(cmd, "@HeaderField3", SqlDbType.VarChar, HEADERFIELD3_SIZE, EvalSqlString(false, true, HeaderField3));
							SqlHelper.AddWithValue(cmd, "@HeaderField3Title", SqlDbType.VarChar, HEADERFIELD3TITLE_SIZE, EvalSqlString(false, true, HeaderField3Title));
							SqlHelper.AddWithValue(cmd, "@HeaderField4", SqlDbType.VarChar, HEADERFIELD4_SIZE, EvalSqlString(false, true, HeaderField4));
							SqlHelper.AddWithValue(cmd, "@HeaderField4Title", SqlDbType.VarChar, HEADERFIELD4TITLE_SIZE, EvalSqlString(false, true, HeaderField4Title));
							SqlHelper.AddWithValue(cmd, "@HeaderField5", SqlDbType.VarChar, HEADERFIELD5_SIZE, EvalSqlString(false, true, HeaderField5));
							SqlHelper.AddWithValue(cmd, "@HeaderField5Title", SqlDbType.VarChar, HEADERFIELD5TITLE_SIZE, EvalSqlString(false, true, HeaderField5Title));
							SqlHelper.AddWithValue(cmd, "@UseCustomTerms", UseCustomTerms);
							SqlHelper.AddWithValue(cmd, "@TermDays", TermDays);
							SqlHelper.AddWithValue(cmd, "@FinChargeAmt", FinChargeAmt);
							SqlHelper.AddWithValue(cmd, "@UseTearOffSlip", UseTearOffSlip);
							SqlHelper.AddWithValue(cmd, "@TearOffSlipTitle", SqlDbType.VarChar, TEAROFFSLIPTITLE_SIZE, EvalSqlString(false, true, TearOffSlipTitle));
							SqlHelper.AddWithValue(cmd, "@UseCashPmtOption", UseCashPmtOption);
							SqlHelper.AddWithValue(cmd, "@UseCheckPmtOption", UseCheckPmtOption);
							SqlHelper.AddWithValue(cmd, "@UseEFTPmtOption", UseEFTPmtOption);
							SqlHelper.AddWithValue(cmd, "@UseVisaPmtOption", UseVisaPmtOption);
							SqlHelper.AddWithValue(cmd, "@UseMastercardPmtOption", UseMastercardPmtOption);
							SqlHelper.AddWithValue(cmd, "@UseCustomPmtOption", UseCustomPmtOption);
							SqlHelper.AddWithValue(cmd, "@CustomPmtOptionTitle", SqlDbType.VarChar, CUSTOMPMTOPTIONTITLE_SIZE, EvalSqlString(false, true, CustomPmtOptionTitle));
							SqlHelper.AddWithValue(cmd, "@UseTermsPage", UseTermsPage);
							SqlHelper.AddWithValue(cmd, "@TermsPath", SqlDbType.VarChar, TERMSPATH_SIZE, EvalSqlString(false, true, TermsPath));
							SqlHelper.AddWithValue(cmd, "@EFTBankDetails", SqlDbType.VarChar, EFTBANKDETAILS_SIZE, EvalSqlString(true, true, EFTBankDetails));
							SqlHelper.AddWithValue(cmd, "@UseRTFPage", UseRTFPage);
							SqlHelper.AddWithValue(cmd, "@RTFPath", SqlDbType.VarChar, RTFPATH_SIZE, EvalSqlString(false, true, RTFPath));
							SqlHelper.AddWithValue(cmd, "@TermDaysOption", TermDaysOption);
							SqlHelper.AddWithValue(cmd, "@TermDaysFrom", TermDaysFrom);
							SqlHelper.AddWithValue(cmd, "@UseCustomMessage", UseCustomMessage);
							SqlHelper.AddWithValue(cmd, "@CustomMessage", SqlDbType.VarChar, -1, EvalSqlString(false, true, CustomMessage));
							SqlHelper.AddWithValue(cmd, "@LineAreaColumns", SqlDbType.VarChar, LINEAREACOLUMNS_SIZE, EvalSqlString(false, true, LineAreaColumns));
							SqlHelper.AddWithValue(cmd, "@UseCustomDocTitle", UseCustomDocTitle);
							SqlHelper.AddWithValue(cmd, "@CustomDocumentTitle", SqlDbType.VarChar, CUSTOMDOCUMENTTITLE_SIZE, EvalSqlString(false, true, CustomDocumentTitle));
							SqlHelper.AddWithValue(cmd, "@ExcludeGroupSubtotal", ExcludeGroupSubtotal);
							// On success, rsp.Identity carries the new row's SeqNum. It must be
							// assigned before Refresh, because Refresh selects by SeqNum and would
							// match nothing with 0.
							SqlResponse rsp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							orl.AddResult("Save", rsp);

							if (!rsp.IsError)
							{
								SeqNum = rsp.Identity;
								Refresh();
							}

							// As in the update branch, PostSave runs after the insert attempt
							// whether or not it succeeded, provided validation passed.
							PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any exception is logged and recorded as a "Save" error, for example a failure
				// obtaining the command or a throw from PreSave or PostSave. orl is still null
				// only when the failure came before either branch built it. In that case a list is
				// created here, with Update or Insert chosen from SeqNum as it stands.
				LOG.Error(e);
				if (orl == null)
					orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", e);
			}

			return orl;
		}

		/// <summary>
		/// Reloads the row with the current SeqNum into both the properties and the snapshot
		/// fields, discarding unsaved edits. When no row matches, for example with SeqNum 0 or
		/// after the row was deleted, the object is left unchanged and false is returned. A logged
		/// exception also returns false.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Reuses BASE_QUERY, whose trailing space separates it from the appended WHERE
					// clause.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Init overwrites properties and snapshot fields together. This is
							// what clears the pending changes after a save.
							Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				refreshed = false;
			}
			return refreshed;
		}

		/// <summary>
		/// Loads one row by SeqNum. Returns null both when no row matches and when an exception is
		/// logged, so callers cannot tell the two cases apart.
		/// </summary>
		public static ConfigCreator Get(int SeqNum)
		{
			ConfigCreator configcreator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row read is used. The reader constructor runs Init
						// against it.
						if (rs.Read())
							configcreator = new ConfigCreator(rs);
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				configcreator = null;
			}
			return configcreator;
		}

		public static List<ConfigCreator> Get(List<int> SeqNum)
		{
			List<ConfigCreator> list = new List<ConfigCreator>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The text ends with "WHERE " so the condition SqlHelper.AddSqlInClause builds
					// from the list follows it directly.
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Each row becomes a new instance through the reader constructor, with its
						// snapshot already equal to its properties.
						while (rs.Read())
						{
							list.Add(new ConfigCreator(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// A fresh list replaces any rows read before the failure, so a partial result is
				// never returned. An error and a list with no matches both yield an empty list.
				list = new List<ConfigCreator>();
			}
			return list;
		}

		/// <summary>
		/// Undoes unsaved edits by copying every snapshot field back into its property, SeqNum and
		/// the audit values included. It does not touch the database. After Merge it restores this
		/// object's own loaded values, and after a successful Delete it restores the cleared
		/// identity.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Store = _store;
			ConfigType = _configType;
			ConfigName = _configName;
			LogoAlign = _logoAlign;
			LogoPath = _logoPath;
			CompInfoAlign = _compInfoAlign;
			UseCustomCompInfo = _useCustomCompInfo;
			CustomCompInfo = _customCompInfo;
			HeaderFieldsCount = _headerFieldsCount;
			HeaderField1 = _headerField1;
			HeaderField1Title = _headerField1Title;
			HeaderField2 = _headerField2;
			HeaderField2Title = _headerField2Title;
			HeaderField3 = _headerField3;
			HeaderField3Title = _headerField3Title;
			HeaderField4 = _headerField4;
			HeaderField4Title = _headerField4Title;
			HeaderField5 = _headerField5;
			HeaderField5Title = _headerField5Title;
			UseCustomTerms = _useCustomTerms;
			TermDays = _termDays;
			FinChargeAmt = _finChargeAmt;
			UseTearOffSlip = _useTearOffSlip;
			TearOffSlipTitle = _tearOffSlipTitle;
			UseCashPmtOption = _useCashPmtOption;
			UseCheckPmtOption = _useCheckPmtOption;
			UseEFTPmtOption = _useEFTPmtOption;
			UseVisaPmtOption = _useVisaPmtOption;
			UseMastercardPmtOption = _useMastercardPmtOption;
			UseCustomPmtOption = _useCustomPmtOption;
			CustomPmtOptionTitle = _customPmtOptionTitle;
			UseTermsPage = _useTermsPage;
			TermsPath = _termsPath;
			EFTBankDetails = _eFTBankDetails;
			UseRTFPage = _useRTFPage;
			RTFPath = _rTFPath;
			TermDaysOption = _termDaysOption;
			TermDaysFrom = _termDaysFrom;
			UseCustomMessage = _useCustomMessage;
			CustomMessage = _customMessage;
			LineAreaColumns = _lineAreaColumns;
			UseCustomDocTitle = _useCustomDocTitle;
			CustomDocumentTitle = _customDocumentTitle;
			ExcludeGroupSubtotal = _excludeGroupSubtotal;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the row with the current SeqNum after optional validation. The DELETE filters on
		/// SeqNum alone, with no LastChangedDateTime check, so it removes the row even if another
		/// writer has changed it since it was loaded. PostDelete runs after the command whether or
		/// not it succeeded.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The list is built before the try block, so the catch always has a list to record the
			// exception in.
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Zenlavo.Model.Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						// A validation error returns orl without sending any DELETE.
						orl.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!orl.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[ConfigCreator] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse rsp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						orl.AddResult("Delete", rsp);
						PostDelete(orl);
						// On success, the object drops its identity and audit values in both
						// properties and snapshot fields but keeps its other settings.
						// ExistsInDatabase becomes false, and a later Save inserts those settings
						// as a new row. On failure nothing is cleared.
						if (!rsp.IsError)
						{
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				orl.AddResult("Delete", e);
			}
			return orl;
		}

		/// <summary>
		/// Returns only the class name, not any value from the row. DefaultFriendlyIdentity gives
		/// the SeqNum.
		/// </summary>
		public override string ToString()
		{
			return nameof(ConfigCreator);
		}

		/// <summary>
		/// Equality is by SeqNum alone. Two objects loaded for the same row are equal even with
		/// different unsaved edits, and any two unsaved objects (SeqNum 0) are equal to each other.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is ConfigCreator))
				return false;
			else
				return ((ConfigCreator)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// The hash follows SeqNum to stay consistent with Equals. Save and Delete change SeqNum,
		/// so an object placed in a hash-based collection before an insert or delete is left under
		/// its old hash afterwards.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
	}
}
