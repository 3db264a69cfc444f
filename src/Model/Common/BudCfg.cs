/*
 * Maps one row of the dbo.BudCfg table to an object and reads, inserts, updates and deletes that
 * row with parameterized SQL commands. Each column has a public property and a private cache
 * field. Loading from a row sets both, while callers and Merge change only the properties. Save
 * compares each property with its cache field and builds an UPDATE of just the changed columns,
 * keyed on BudgetSheetID and guarded by the last-change stamp; when BudgetSheetID is 0 it inserts
 * every editable column instead. After a successful write, Refresh reloads the row so properties,
 * cache and database agree again, and ResetFromCached undoes unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
 
namespace Zenlavo.Model.Common {
 
	/// <summary>
	/// Budget Configuration Model Class
	/// </summary>
	public class BudCfg : AbstractModel {
 
		/// <summary>
		/// One NLog logger, named after the class's full type name. The catch blocks in Save,
		/// Refresh, both Get overloads and Delete log their exception here before turning the
		/// failure into a return value.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(BudCfg).FullName);
 
		// Base Query
		internal static string BASE_QUERY = @"SELECT [BudCfg].[BudgetSheetID],[BudCfg].[BudgetSheetName],[BudCfg].[SingleOrAll],[BudCfg].[BegMonth],[BudCfg].[BegYear],[BudCfg].[M1],[BudCfg].[M2],[BudCfg].[M3],[BudCfg].[M4],[BudCfg].[M5],[BudCfg].[M6],[BudCfg].[M7],[BudCfg].[M8],[BudCfg].[M9],[BudCfg].[M10],[BudCfg].[M11],[BudCfg].[M12],[BudCfg].[M13],[BudCfg].[CD1],[BudCfg].[CD2],[BudCfg].[CD3],[BudCfg].[CD4],[BudCfg].[CD5],[BudCfg].[CD6],[BudCfg].[CD7],[BudCfg].[CD8],[BudCfg].[CD9],[BudCfg].[CD10],[BudCfg].[CD11],[BudCfg].[CD12],[BudCfg].[CD13],[BudCfg].[ShowAll],[BudCfg].[DefaultSheet],[BudCfg].[StoreLoc],[BudCfg].[InsertedBy],[BudCfg].[InsertedDateTime],[BudCfg].[LastChangedBy],[BudCfg].[LastChangedDateTime] FROM [dbo].[BudCfg] WITH(NOLOCK) ";
	
		// Table
		public static readonly string TABLE = "BudCfg";
			
		// Column Names
		public static readonly string CN_BudgetSheetID = "BudgetSheetID";
		public static readonly string CN_BudgetSheetName = "BudgetSheetName";
		public static readonly string CN_SingleOrAll = "SingleOrAll";
		public static readonly string CN_BegMonth = "BegMonth";
		public static readonly string CN_BegYear = "BegYear";
		/// <summary>
		/// M1 to M13 are sent by Save as Char parameters of width 9, and CD1 to CD13 below as Char
		/// of width 8. The literal SQL in Save and BASE_QUERY spells these names again, so a
		/// renamed column must change in every place.
		/// </summary>
		public static readonly string CN_M1 = "M1";
		public static readonly string CN_M2 = "M2";
		public static readonly string CN_M3 = "M3";
		public static readonly string CN_M4 = "M4";
		public static readonly string CN_M5 = "M5";
		public static readonly string CN_M6 = "M6";
		public static readonly string CN_M7 = "M7";
		public static readonly string CN_M8 = "M8";
		public static readonly string CN_M9 = "M9";
		public static readonly string CN_M10 = "M10";
		public static readonly string CN_M11 = "M11";
		public static readonly string CN_M12 = "M12";
		public static readonly string CN_M13 = "M13";
		public static readonly string CN_CD1 = "CD1";
		public static readonly string CN_CD2 = "CD2";
		public static readonly string CN_CD3 = "CD3";
		public static readonly string CN_CD4 = "CD4";
		public static readonly string CN_CD5 = "CD5";
		public static readonly string CN_CD6 = "CD6";
		public static readonly string CN_CD7 = "CD7";
		public static readonly string CN_CD8 = "CD8";
		public static readonly string CN_CD9 = "CD9";
		public static readonly string CN_CD10 = "CD10";
		public static readonly string CN_CD11 = "CD11";
		public static readonly string CN_CD12 = "CD12";
		public static readonly string CN_CD13 = "CD13";
		public static readonly string CN_ShowAll = "ShowAll";
		public static readonly string CN_DefaultSheet = "DefaultSheet";
		public static readonly string CN_StoreLoc = "StoreLoc";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		// Column Sizes
		public static readonly int BUDGETSHEETNAME_SIZE = 25;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// Cache
		private int _budgetSheetID;
		/// <summary>
		/// Each cache field holds the value its property had when Init last read the row, or when a
		/// constructor set it. Save treats a property as changed only when it differs from this
		/// field, and ResetFromCached copies these values back. Strings are compared with !=, which
		/// compares contents, so "" and null count as different values.
		/// </summary>
		private string _budgetSheetName;
		private string _singleOrAll;
		private string _begMonth;
		private int _begYear;
		private string _m1;
		private string _m2;
		private string _m3;
		private string _m4;
		private string _m5;
		private string _m6;
		private string _m7;
		private string _m8;
		private string _m9;
		private string _m10;
		private string _m11;
		private string _m12;
		private string _m13;
		private string _cD1;
		private string _cD2;
		private string _cD3;
		private string _cD4;
		private string _cD5;
		private string _cD6;
		private string _cD7;
		private string _cD8;
		private string _cD9;
		private string _cD10;
		private string _cD11;
		private string _cD12;
		private string _cD13;
		/// <summary>
		/// Init fills these two from byte columns, but they are kept and compared here as bools.
		/// </summary>
		private bool _showAll;
		private bool _defaultSheet;
		private int _storeLoc;
		private string _insertedBy;
		/// <summary>
		/// Both audit times are nullable because the row may hold NULL. Init reads them through
		/// SqlHelper.GetNullableDate rather than a plain reader call.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
	
		/// <summary>
		/// Default Constructor
		/// </summary>
		public BudCfg() : base() {
			// Sets each property and its cache field to the same empty value: "" for strings, 0,
			// false or null. A fresh object therefore has no pending changes, and with
			// BudgetSheetID at 0 it counts as not yet in the database.
			this.BudgetSheetID = _budgetSheetID = 0;
			this.BudgetSheetName = _budgetSheetName = "";
			this.SingleOrAll = _singleOrAll = "";
			this.BegMonth = _begMonth = "";
			this.BegYear = _begYear = 0;
			this.M1 = _m1 = "";
			this.M2 = _m2 = "";
			this.M3 = _m3 = "";
			this.M4 = _m4 = "";
			this.M5 = _m5 = "";
			this.M6 = _m6 = "";
			this.M7 = _m7 = "";
			this.M8 = _m8 = "";
			this.M9 = _m9 = "";
			this.M10 = _m10 = "";
			this.M11 = _m11 = "";
			this.M12 = _m12 = "";
			this.M13 = _m13 = "";
			this.CD1 = _cD1 = "";
			this.CD2 = _cD2 = "";
			this.CD3 = _cD3 = "";
			this.CD4 = _cD4 = "";
			this.CD5 = _cD5 = "";
			this.CD6 = _cD6 = "";
			this.CD7 = _cD7 = "";
			this.CD8 = _cD8 = "";
			this.CD9 = _cD9 = "";
			this.CD10 = _cD10 = "";
			this.CD11 = _cD11 = "";
			this.CD12 = _cD12 = "";
			this.CD13 = _cD13 = "";
			this.ShowAll = _showAll = false;
			this.DefaultSheet = _defaultSheet = false;
			this.StoreLoc = _storeLoc = 0;
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;
			// The hook gets true only here. The reader and copy constructors chain to this one, so
			// they run it with true and then call it again with false once their values are
			// filled.
			AddOnInit(true);
		}
			
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="budcfg">budcfg</param>
		/// <param name="clearPrimaryKey">clearPrimaryKey</param>
		public BudCfg(BudCfg budcfg, bool clearPrimaryKey=true) : this() {
			// With a null source nothing is copied and the object stays as the default constructor
			// left it. Otherwise both properties and cache fields take the source's values, so the
			// copy starts with no pending changes. With the default clearPrimaryKey of true,
			// BudgetSheetID stays 0, and Save on the copy inserts a new row holding all these
			// values.
			if (budcfg != null) {
				if (!clearPrimaryKey) {
					// Keeping the key makes the copy refer to the same row. Save then takes the
					// update path, and Equals treats the copy and the source as equal.
					this.BudgetSheetID = _budgetSheetID = budcfg.BudgetSheetID;
				}
				this.BudgetSheetName = _budgetSheetName = budcfg.BudgetSheetName;
				this.SingleOrAll = _singleOrAll = budcfg.SingleOrAll;
				this.BegMonth = _begMonth = budcfg.BegMonth;
				this.BegYear = _begYear = budcfg.BegYear;
				this.M1 = _m1 = budcfg.M1;
				this.M2 = _m2 = budcfg.M2;
				this.M3 = _m3 = budcfg.M3;
				this.M4 = _m4 = budcfg.M4;
				this.M5 = _m5 = budcfg.M5;
				this.M6 = _m6 = budcfg.M6;
				this.M7 = _m7 = budcfg.M7;
				this.M8 = _m8 = budcfg.M8;
				this.M9 = _m9 = budcfg.M9;
				this.M10 = _m10 = budcfg.M10;
				this.M11 = _m11 = budcfg.M11;
				this.M12 = _m12 = budcfg.M12;
				this.M13 = _m13 = budcfg.M13;
				this.CD1 = _cD1 = budcfg.CD1;
				this.CD2 = _cD2 = budcfg.CD2;
				this.CD3 = _cD3 = budcfg.CD3;
				this.CD4 = _cD4 = budcfg.CD4;
				this.CD5 = _cD5 = budcfg.CD5;
				this.CD6 = _cD6 = budcfg.CD6;
				this.CD7 = _cD7 = budcfg.CD7;
				this.CD8 = _cD8 = budcfg.CD8;
				this.CD9 = _cD9 = budcfg.CD9;
				this.CD10 = _cD10 = budcfg.CD10;
				this.CD11 = _cD11 = budcfg.CD11;
				this.CD12 = _cD12 = budcfg.CD12;
				this.CD13 = _cD13 = budcfg.CD13;
				this.ShowAll = _showAll = budcfg.ShowAll;
				this.DefaultSheet = _defaultSheet = budcfg.DefaultSheet;
				this.StoreLoc = _storeLoc = budcfg.StoreLoc;
				// The audit values are copied through their internal setters, but Save never
				// writes them. On an inserted copy they are replaced by what the new row holds
				// once Refresh runs.
				this.InsertedBy = _insertedBy = budcfg.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = budcfg.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = budcfg.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = budcfg.LastChangedDateTime;
				AddOnInit(false);
			}
		}
	
		/// <summary>
		/// Constructor based on SqlDataReader
		/// </summary>
		/// <param name="rs">rs</param>
		internal BudCfg(SqlDataReader rs) : this() {
			// The chained this() fills defaults and runs the hook with true, then Init overwrites
			// everything from the reader's current row. The caller must already have called Read
			// and got true, as both Get overloads do.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads the current row by ordinal, so positions 0 to 37 must follow the column order in
		/// BASE_QUERY; adding a column in the middle of the query shifts every later ordinal. Each
		/// value goes to both the property and the cache field, which marks the object as matching
		/// the database. String columns pass through Utilities.EvalStringIgnoreTab.
		/// SqlDataReader.GetString throws on a database NULL, so those columns are expected to hold
		/// values; only the two date columns go through GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs) {
			this.BudgetSheetID = _budgetSheetID = rs.GetInt32(0);
			this.BudgetSheetName = _budgetSheetName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.SingleOrAll = _singleOrAll = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.BegMonth = _begMonth = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.BegYear = _begYear = rs.GetInt32(4);
			this.M1 = _m1 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.M2 = _m2 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.M3 = _m3 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.M4 = _m4 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.M5 = _m5 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.M6 = _m6 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.M7 = _m7 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.M8 = _m8 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			this.M9 = _m9 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			this.M10 = _m10 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			this.M11 = _m11 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			this.M12 = _m12 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			this.M13 = _m13 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			this.CD1 = _cD1 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			this.CD2 = _cD2 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			this.CD3 = _cD3 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			this.CD4 = _cD4 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			this.CD5 = _cD5 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			this.CD6 = _cD6 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			this.CD7 = _cD7 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			this.CD8 = _cD8 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			this.CD9 = _cD9 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			this.CD10 = _cD10 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			this.CD11 = _cD11 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			this.CD12 = _cD12 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			this.CD13 = _cD13 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			// ShowAll and DefaultSheet are fetched with GetByte, so their columns are one-byte
			// integers. Utilities.ConvertType turns each byte into a bool, with false as its
			// second argument.
			this.ShowAll = _showAll = Utilities.ConvertType<bool>(rs.GetByte(31),false);
			this.DefaultSheet = _defaultSheet = Utilities.ConvertType<bool>(rs.GetByte(32),false);
			this.StoreLoc = _storeLoc = rs.GetInt32(33);
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 35);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 37);
		}

		/// <summary>
		/// Merge Data from Provided BudCfg
		/// </summary>
		/// <param name="budcfg">BudCfg</param>
		public void Merge(BudCfg budcfg) {
			// Copies the other object's values into properties only and leaves the cache fields
			// alone, so each differing value shows up as a change on the next Save. BudgetSheetID
			// is not copied, so this object keeps its own row, or stays new. LastChangedDateTime
			// is copied, and Save's WHERE clause compares it, so merging in a stamp that no longer
			// matches the stored row makes the update match no row.
			if (budcfg != null) {
				this.BudgetSheetName = budcfg.BudgetSheetName;
				this.SingleOrAll = budcfg.SingleOrAll;
				this.BegMonth = budcfg.BegMonth;
				this.BegYear = budcfg.BegYear;
				this.M1 = budcfg.M1;
				this.M2 = budcfg.M2;
				this.M3 = budcfg.M3;
				this.M4 = budcfg.M4;
				this.M5 = budcfg.M5;
				this.M6 = budcfg.M6;
				this.M7 = budcfg.M7;
				this.M8 = budcfg.M8;
				this.M9 = budcfg.M9;
				this.M10 = budcfg.M10;
				this.M11 = budcfg.M11;
				this.M12 = budcfg.M12;
				this.M13 = budcfg.M13;
				this.CD1 = budcfg.CD1;
				this.CD2 = budcfg.CD2;
				this.CD3 = budcfg.CD3;
				this.CD4 = budcfg.CD4;
				this.CD5 = budcfg.CD5;
				this.CD6 = budcfg.CD6;
				this.CD7 = budcfg.CD7;
				this.CD8 = budcfg.CD8;
				this.CD9 = budcfg.CD9;
				this.CD10 = budcfg.CD10;
				this.CD11 = budcfg.CD11;
				this.CD12 = budcfg.CD12;
				this.CD13 = budcfg.CD13;
				this.ShowAll = budcfg.ShowAll;
				this.DefaultSheet = budcfg.DefaultSheet;
				this.StoreLoc = budcfg.StoreLoc;
				this.InsertedBy = budcfg.InsertedBy;
				this.InsertedDateTime = budcfg.InsertedDateTime;
				this.LastChangedBy = budcfg.LastChangedBy;
				this.LastChangedDateTime = budcfg.LastChangedDateTime;
			}
			// Runs even when the source is null and nothing was merged.
			AddOnInit(false);
		}
	
		/// <summary>
		/// BudgetSheetID
		/// </summary>
		public int BudgetSheetID { get; internal set; }
	
		/// <summary>
		/// BudgetSheetName
		/// </summary>
		public string BudgetSheetName { get; set; }
	
		/// <summary>
		/// SingleOrAll
		/// </summary>
		public string SingleOrAll { get; set; }
	
		/// <summary>
		/// BegMonth
		/// </summary>
		public string BegMonth { get; set; }
	
		/// <summary>
		/// BegYear
		/// </summary>
		public int BegYear { get; set; }
	
		/// <summary>
		/// M1
		/// </summary>
		public string M1 { get; set; }
	
		/// <summary>
		/// M2
		/// </summary>
		public string M2 { get; set; }
	
		/// <summary>
		/// M3
		/// </summary>
		public string M3 { get; set; }
	
		/// <summary>
		/// M4
		/// </summary>
		public string M4 { get; set; }
	
		/// <summary>
		/// M5
		/// </summary>
		public string M5 { get; set; }
	
		/// <summary>
		/// M6
		/// </summary>
		public string M6 { get; set; }
	
		/// <summary>
		/// M7
		/// </summary>
		public string M7 { get; set; }
	
		/// <summary>
		/// M8
		/// </summary>
		public string M8 { get; set; }
	
		/// <summary>
		/// M9
		/// </summary>
		public string M9 { get; set; }
	
		/// <summary>
		/// M10
		/// </summary>
		public string M10 { get; set; }
	
		/// <summary>
		/// M11
		/// </summary>
		public string M11 { get; set; }
	
		/// <summary>
		/// M12
		/// </summary>
		public string M12 { get; set; }
	
		/// <summary>
		/// M13
		/// </summary>
		public string M13 { get; set; }
	
		/// <summary>
		/// CD1
		/// </summary>
		public string CD1 { get; set; }
	
		/// <summary>
		/// CD2
		/// </summary>
		public string CD2 { get; set; }
	
		/// <summary>
		/// CD3
		/// </summary>
		public string CD3 { get; set; }
	
		/// <summary>
		/// CD4
		/// </summary>
		public string CD4 { get; set; }
	
		/// <summary>
		/// CD5
		/// </summary>
		public string CD5 { get; set; }
	
		/// <summary>
		/// CD6
		/// </summary>
		public string CD6 { get; set; }
	
		/// <summary>
		/// CD7
		/// </summary>
		public string CD7 { get; set; }
	
		/// <summary>
		/// CD8
		/// </summary>
		public string CD8 { get; set; }
	
		/// <summary>
		/// CD9
		/// </summary>
		public string CD9 { get; set; }
	
		/// <summary>
		/// CD10
		/// </summary>
		public string CD10 { get; set; }
	
		/// <summary>
		/// CD11
		/// </summary>
		public string CD11 { get; set; }
	
		/// <summary>
		/// CD12
		/// </summary>
		public string CD12 { get; set; }
	
		/// <summary>
		/// CD13
		/// </summary>
		public string CD13 { get; set; }
	
		/// <summary>
		/// ShowAll
		/// </summary>
		public bool ShowAll { get; set; }
	
		/// <summary>
		/// DefaultSheet
		/// </summary>
		public bool DefaultSheet { get; set; }
	
		/// <summary>
		/// StoreLoc
		/// </summary>
		public int StoreLoc { get; set; }
	
		/// <summary>
		/// InsertedBy
		/// </summary>
		public string InsertedBy { get; internal set; }
	
		/// <summary>
		/// InsertedDateTime
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }
	
		/// <summary>
		/// LastChangedBy
		/// </summary>
		public string LastChangedBy { get; internal set; }
	
		/// <summary>
		/// LastChangedDateTime
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }
 
		/// <summary>
		/// Returns true if the Model is Associated with a Database Object
		/// </summary>
		public override bool ExistsInDatabase {
			// A key of 0 means the object is not stored. The default and copy constructors leave
			// it at 0, the insert path of Save replaces it with the new identity, and a successful
			// Delete sets it back to 0.
			get { return (this.BudgetSheetID != 0); }
		}
 
		/// <summary>
		/// Returns True if the Model will be inserted on Save
		/// </summary>
		public override bool IsInsert {
			// Save chooses its branch from ExistsInDatabase directly, so this value and Save's
			// choice always agree.
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// Default Friendly Identity
		/// </summary>
		public override string DefaultFriendlyIdentity {
			get {
				// Gives "0" for an object that has never been saved.
				return this.BudgetSheetID.ToString();
			}
		}

		/// <summary>
		/// Default Friendly Name
		/// </summary>
		public override string DefaultFriendlyName {
			get {
				// Returns the table name constant, the same text for every instance.
				return TABLE;
			}
		}

		/// <summary>
		/// Save Data
		/// </summary>
		/// <param name="skipValidation">Determines if the Save routine will perform validation</param>
		public override OperationResponseList Save(bool skipValidation=false) {
			// Returns an OperationResponseList that collects the validation output, the database
			// result and any exception, so callers check the response instead of catching.
			// Validation runs only when skipValidation is false, and its result is stored on the
			// response before the IsError check that decides whether SQL is built. PostSave runs
			// only when that check passes, whether or not anything was written.
			var result = default(OperationResponseList);
			var validator = default(IDataValidator);
			try {
				// DbLogon.SqlCommand supplies the command, and the using block disposes it on
				// every exit, including when an exception is thrown.
				using (var cn = DbLogon.SqlCommand) {
					if (ExistsInDatabase) {
						result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so any change it makes to the object is
						// what gets validated and compared with the cache.
						PreSave(result, skipValidation);
						if (!skipValidation) {
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!result.IsError) {
							// firstField decides whether a comma goes before the next assignment,
							// and doUpdate records that at least one column changed. For example,
							// if only M3 and StoreLoc differ from their cache fields, the text
							// becomes UPDATE [dbo].[BudCfg] SET [M3]=@M3,[StoreLoc]=@StoreLoc,
							// followed by the WHERE clause below.
							var firstField = true;
							var doUpdate = false;
							cn.CommandText = "UPDATE [dbo].[BudCfg] SET ";
							// Each block adds an assignment and its parameter only when the
							// property differs from its cache field. String widths follow the
							// columns: VarChar of BUDGETSHEETNAME_SIZE here, then Char 1, Char 3,
							// Char 9 for M1 to M13 and Char 8 for CD1 to CD13.
							if (this.BudgetSheetName != _budgetSheetName) {
								cn.CommandText += (!firstField ? "," : "") + "[BudgetSheetName]=@BudgetSheetName";
								SqlHelper.AddWithValue(cn, "@BudgetSheetName", SqlDbType.VarChar, BUDGETSHEETNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BudgetSheetName));
								doUpdate = true;
								firstField = false;
							}
							if (this.SingleOrAll != _singleOrAll) {
								cn.CommandText += (!firstField ? "," : "") + "[SingleOrAll]=@SingleOrAll";
								SqlHelper.AddWithValue(cn, "@SingleOrAll", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.SingleOrAll));
								doUpdate = true;
								firstField = false;
							}
							if (this.BegMonth != _begMonth) {
								cn.CommandText += (!firstField ? "," : "") + "[BegMonth]=@BegMonth";
								SqlHelper.AddWithValue(cn, "@BegMonth", SqlDbType.Char, 3, AbstractBaseModel.EvalSqlString(false, true, this.BegMonth));
								doUpdate = true;
								firstField = false;
							}
							// Integer and bool values go through the two-argument AddWithValue,
							// with no explicit SQL type or size.
							if (this.BegYear != _begYear) {
								cn.CommandText += (!firstField ? "," : "") + "[BegYear]=@BegYear";
								SqlHelper.AddWithValue(cn, "@BegYear", this.BegYear);
								doUpdate = true;
								firstField = false;
							}
							if (this.M1 != _m1) {
								cn.CommandText += (!firstField ? "," : "") + "[M1]=@M1";
								SqlHelper.AddWithValue(cn, "@M1", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M1));
								doUpdate = true;
								firstField = false;
							}
							if (this.M2 != _m2) {
								cn.CommandText += (!firstField ? "," : "") + "[M2]=@M2";
								SqlHelper.AddWithValue(cn, "@M2", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M2));
								doUpdate = true;
								firstField = false;
							}
							if (this.M3 != _m3) {
								cn.CommandText += (!firstField ? "," : "") + "[M3]=@M3";
								SqlHelper.AddWithValue(cn, "@M3", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M3));
								doUpdate = true;
								firstField = false;
							}
							if (this.M4 != _m4) {
								cn.CommandText += (!firstField ? "," : "") + "[M4]=@M4";
								SqlHelper.AddWithValue(cn, "@M4", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M4));
								doUpdate = true;
								firstField = false;
							}
							if (this.M5 != _m5) {
								cn.CommandText += (!firstField ? "," : "") + "[M5]=@M5";
								SqlHelper.AddWithValue(cn, "@M5", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M5));
								doUpdate = true;
								firstField = false;
							}
							if (this.M6 != _m6) {
								cn.CommandText += (!firstField ? "," : "") + "[M6]=@M6";
								SqlHelper.AddWithValue(cn, "@M6", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M6));
								doUpdate = true;
								firstField = false;
							}
							if (this.M7 != _m7) {
								cn.CommandText += (!firstField ? "," : "") + "[M7]=@M7";
								SqlHelper.AddWithValue(cn, "@M7", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M7));
								doUpdate = true;
								firstField = false;
							}
							if (this.M8 != _m8) {
								cn.CommandText += (!firstField ? "," : "") + "[M8]=@M8";
								SqlHelper.AddWithValue(cn, "@M8", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M8));
								doUpdate = true;
								firstField = false;
							}
							if (this.M9 != _m9) {
								cn.CommandText += (!firstField ? "," : "") + "[M9]=@M9";
								SqlHelper.AddWithValue(cn, "@M9", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M9));
								doUpdate = true;
								firstField = false;
							}
							if (this.M10 != _m10) {
								cn.CommandText += (!firstField ? "," : "") + "[M10]=@M10";
								SqlHelper.AddWithValue(cn, "@M10", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M10));
								doUpdate = true;
								firstField = false;
							}
							if (this.M11 != _m11) {
								cn.CommandText += (!firstField ? "," : "") + "[M11]=@M11";
								SqlHelper.AddWithValue(cn, "@M11", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M11));
								doUpdate = true;
								firstField = false;
							}
							if (this.M12 != _m12) {
								cn.CommandText += (!firstField ? "," : "") + "[M12]=@M12";
								SqlHelper.AddWithValue(cn, "@M12", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M12));
								doUpdate = true;
								firstField = false;
							}
							if (this.M13 != _m13) {
								cn.CommandText += (!firstField ? "," : "") + "[M13]=@M13";
								SqlHelper.AddWithValue(cn, "@M13", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M13));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD1 != _cD1) {
								cn.CommandText += (!firstField ? "," : "") + "[CD1]=@CD1";
								SqlHelper.AddWithValue(cn, "@CD1", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD1));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD2 != _cD2) {
								cn.CommandText += (!firstField ? "," : "") + "[CD2]=@CD2";
								SqlHelper.AddWithValue(cn, "@CD2", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD2));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD3 != _cD3) {
								cn.CommandText += (!firstField ? "," : "") + "[CD3]=@CD3";
								SqlHelper.AddWithValue(cn, "@CD3", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD3));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD4 != _cD4) {
								cn.CommandText += (!firstField ? "," : "") + "[CD4]=@CD4";
								SqlHelper.AddWithValue(cn, "@CD4", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD4));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD5 != _cD5) {
								cn.CommandText += (!firstField ? "," : "") + "[CD5]=@CD5";
								SqlHelper.AddWithValue(cn, "@CD5", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD5));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD6 != _cD6) {
								cn.CommandText += (!firstField ? "," : "") + "[CD6]=@CD6";
								SqlHelper.AddWithValue(cn, "@CD6", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD6));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD7 != _cD7) {
								cn.CommandText += (!firstField ? "," : "") + "[CD7]=@CD7";
								SqlHelper.AddWithValue(cn, "@CD7", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD7));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD8 != _cD8) {
								cn.CommandText += (!firstField ? "," : "") + "[CD8]=@CD8";
								SqlHelper.AddWithValue(cn, "@CD8", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD8));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD9 != _cD9) {
								cn.CommandText += (!firstField ? "," : "") + "[CD9]=@CD9";
								SqlHelper.AddWithValue(cn, "@CD9", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD9));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD10 != _cD10) {
								cn.CommandText += (!firstField ? "," : "") + "[CD10]=@CD10";
								SqlHelper.AddWithValue(cn, "@CD10", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD10));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD11 != _cD11) {
								cn.CommandText += (!firstField ? "," : "") + "[CD11]=@CD11";
								SqlHelper.AddWithValue(cn, "@CD11", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD11));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD12 != _cD12) {
								cn.CommandText += (!firstField ? "," : "") + "[CD12]=@CD12";
								SqlHelper.AddWithValue(cn, "@CD12", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD12));
								doUpdate = true;
								firstField = false;
							}
							if (this.CD13 != _cD13) {
								cn.CommandText += (!firstField ? "," : "") + "[CD13]=@CD13";
								SqlHelper.AddWithValue(cn, "@CD13", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD13));
								doUpdate = true;
								firstField = false;
							}
							if (this.ShowAll != _showAll) {
								cn.CommandText += (!firstField ? "," : "") + "[ShowAll]=@ShowAll";
								SqlHelper.AddWithValue(cn, "@ShowAll", this.ShowAll);
								doUpdate = true;
								firstField = false;
							}
							if (this.DefaultSheet != _defaultSheet) {
								cn.CommandText += (!firstField ? "," : "") + "[DefaultSheet]=@DefaultSheet";
								SqlHelper.AddWithValue(cn, "@DefaultSheet", this.DefaultSheet);
								doUpdate = true;
								firstField = false;
							}
							if (this.StoreLoc != _storeLoc) {
								cn.CommandText += (!firstField ? "," : "") + "[StoreLoc]=@StoreLoc";
								SqlHelper.AddWithValue(cn, "@StoreLoc", this.StoreLoc);
								doUpdate = true;
								firstField = false;
							}
							// The key and the four audit columns never appear in the SET list.
							// They change only in the database and reach this object through
							// Refresh. The WHERE text is appended even when nothing changed, but
							// the command runs only if doUpdate is set.
							cn.CommandText += " WHERE [BudgetSheetID]=@BudgetSheetID ";
							SqlHelper.AddWithValue(cn, "@BudgetSheetID", this.BudgetSheetID);
							// Matching the last-change stamp as well as the key means the update
							// touches no row if the stored stamp no longer equals the one this
							// object holds, for instance when the row was changed after this
							// object was loaded. In SQL, = never matches NULL, so a null stamp
							// needs the separate IS NULL form.
							if (LastChangedDateTime == null) {
								cn.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cn.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cn, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// When no column changed, nothing is sent and Refresh is skipped, but
							// PostSave still runs. After a successful update, Refresh reloads the
							// row so the cache fields match the new values and the next WHERE uses
							// the stamp the row now holds. If Refresh finds no row, the cache
							// keeps the old values and the same changes are sent again on the next
							// Save.
							if (doUpdate) {
								// The key condition aims the update at a single row. The outcome
								// is recorded on the response under the name "Save", where callers
								// look for a failed or missed update.
								var updateResult = SqlHelper.ExecuteUpdateWithErrorReporting(cn, 1);
								result.AddResult("Save", updateResult);
								if (!updateResult.IsError) {
									Refresh();
								}
							}
							PostSave(result, skipValidation);
						}
					} else {
						// The insert writes all 33 editable columns whether or not they changed,
						// and never the key or the four audit columns. Validation is called with
						// ModelOperation.Insert here, so a validator can apply different rules to
						// new rows than to updates.
						result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(result, skipValidation);
						if (!skipValidation) {
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!result.IsError) {
							// The column list and the VALUES list match by position, so both must
							// keep the same order. Each parameter named in VALUES must be added
							// below, or SQL Server rejects the command for an undeclared variable.
							cn.CommandText = "INSERT INTO [dbo].[BudCfg] ([BudgetSheetName],[SingleOrAll],[BegMonth],[BegYear],[M1],[M2],[M3],[M4],[M5],[M6],[M7],[M8],[M9],[M10],[M11],[M12],[M13],[CD1],[CD2],[CD3],[CD4],[CD5],[CD6],[CD7],[CD8],[CD9],[CD10],[CD11],[CD12],[CD13],[ShowAll],[DefaultSheet],[StoreLoc]) VALUES (@BudgetSheetName,@SingleOrAll,@BegMonth,@BegYear,@M1,@M2,@M3,@M4,@M5,@M6,@M7,@M8,@M9,@M10,@M11,@M12,@M13,@CD1,@CD2,@CD3,@CD4,@CD5,@CD6,@CD7,@CD8,@CD9,@CD10,@CD11,@CD12,@CD13,@ShowAll,@DefaultSheet,@StoreLoc)";
							SqlHelper.AddWithValue(cn, "@BudgetSheetName", SqlDbType.VarChar, BUDGETSHEETNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BudgetSheetName));
							SqlHelper.AddWithValue(cn, "@SingleOrAll", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.SingleOrAll));
							SqlHelper.AddWithValue(cn, "@BegMonth", SqlDbType.Char, 3, AbstractBaseModel.EvalSqlString(false, true, this.BegMonth));
							SqlHelper.AddWithValue(cn, "@BegYear", this.BegYear);
							SqlHelper.AddWithValue(cn, "@M1", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M1));
							SqlHelper.AddWithValue(cn, "@M2", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M2));
							SqlHelper.AddWithValue(cn, "@M3", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M3));
							SqlHelper.AddWithValue(cn, "@M4", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M4));
							SqlHelper.AddWithValue(cn, "@M5", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M5));
							SqlHelper.AddWithValue(cn, "@M6", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M6));
							SqlHelper.AddWithValue(cn, "@M7", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M7));
							SqlHelper.AddWithValue(cn, "@M8", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M8));
							SqlHelper.AddWithValue(cn, "@M9", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M9));
							SqlHelper.AddWithValue(cn, "@M10", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M10));
							SqlHelper.AddWithValue(cn, "@M11", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M11));
							SqlHelper.AddWithValue(cn, "@M12", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M12));
							SqlHelper.AddWithValue(cn, "@M13", SqlDbType.Char, 9, AbstractBaseModel.EvalSqlString(false, true, this.M13));
							SqlHelper.AddWithValue(cn, "@CD1", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD1));
							SqlHelper.AddWithValue(cn, "@CD2", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD2));
							SqlHelper.AddWithValue(cn, "@CD3", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD3));
							SqlHelper.AddWithValue(cn, "@CD4", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD4));
							SqlHelper.AddWithValue(cn, "@CD5", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD5));
							SqlHelper.AddWithValue(cn, "@CD6", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD6));
							SqlHelper.AddWithValue(cn, "@CD7", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD7));
							SqlHelper.AddWithValue(cn, "@CD8", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD8));
							SqlHelper.AddWithValue(cn, "@CD9", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD9));
							SqlHelper.AddWithValue(cn, "@CD10", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD10));
							SqlHelper.AddWithValue(cn, "@CD11", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD11));
							SqlHelper.AddWithValue(cn, "@CD12", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD12));
							SqlHelper.AddWithValue(cn, "@CD13", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, this.CD13));
							SqlHelper.AddWithValue(cn, "@ShowAll", this.ShowAll);
							SqlHelper.AddWithValue(cn, "@DefaultSheet", this.DefaultSheet);
							SqlHelper.AddWithValue(cn, "@StoreLoc", this.StoreLoc);
							// The helper's returned identity becomes BudgetSheetID. From then on
							// ExistsInDatabase is true and later saves take the update path.
							// Refresh then loads the stored row into properties and cache, which
							// also fills the audit fields with whatever the new row holds.
							var insertResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cn);
							result.AddResult("Save", insertResult);
							// If the insert reports an error, the key stays 0, so calling Save
							// again tries another insert.
							if (!insertResult.IsError) {
								this.BudgetSheetID = insertResult.Identity;
								Refresh();
							}
							PostSave(result, skipValidation);
						}
					}
				}
			} catch (Exception exc) {
				// An exception from any step is logged and stored on the response instead of being
				// thrown, whether it comes from getting the command, validation or the SQL itself.
				// If it happened before a response existed, one is built here, choosing Update or
				// Insert from the key the same way Save does.
				LOG.Error(exc);
				if (result == null) {
					result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				result.AddResult("Save", exc);
			}
			return result;
		}

		/// <summary>
		/// Refresh Object
		/// </summary>
		public override bool Refresh() {
			// Reloads this object's row by key and, through Init, overwrites both properties and
			// cache, which discards unsaved edits. Returns false and changes nothing when no row
			// has the key; an exception is logged and also gives false. Save relies on this method
			// to bring the cache back in line after a write.
			var ret = false;
			try {
				using (var cn = DbLogon.SqlCommand) {
					// BASE_QUERY ends in a space, so the WHERE clause can be appended directly.
					// Its WITH(NOLOCK) hint reads without shared locks and can return changes
					// other transactions have not yet committed.
					cn.CommandText = BASE_QUERY + "WHERE [BudgetSheetID]=@BudgetSheetID";
					SqlHelper.AddWithValue(cn, "@BudgetSheetID", this.BudgetSheetID);
					using (var rs = cn.ExecuteReader()) {
						if (rs.Read()) {
							Init(rs);
							ret = true;
						}
					}
				}
			} catch (Exception exc) {
				LOG.Error(exc);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Performs a lookup and returns the BudCfg for a provided BudgetSheetID
		/// </summary>
		/// <param name="BudgetSheetID">BudgetSheetID</param>
		/// <returns>returns an instance of BudCfg or null if not found</returns>
		public static BudCfg Get(int BudgetSheetID) {
			// Returns null both when no row has this key and when the query throws, so a null
			// result alone does not tell the two cases apart; the exception is only in the log.
			var ret = default(BudCfg);
			try {
				using (var cn = DbLogon.SqlCommand) {
					cn.CommandText = BASE_QUERY + "WHERE [BudgetSheetID]=@BudgetSheetID";
					SqlHelper.AddWithValue(cn, "@BudgetSheetID", BudgetSheetID);
					using (var rs = cn.ExecuteReader()) {
						// Only the first row is read, and the key condition selects at most one.
						if (rs.Read()) {
							ret = new BudCfg(rs);
						}
					}
				}
			} catch (Exception exc) {
				LOG.Error(exc);
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// Performs a lookup and returns a list of BudCfg by a provided set of BudgetSheetID values
		/// </summary>
		/// <param name="BudgetSheetID">BudgetSheetID</param>
		/// <returns>returns a List of BudCfg, could be empty but not null</returns>
		public static List<BudCfg> Get(List<int> BudgetSheetID) {
			// Ids with no matching row are simply absent from the result, and the rows come back
			// in the order the database returns them, not the order of the ids. On any exception
			// the partly filled list is discarded and an empty one returned, so the result is
			// never null.
			var ret = new List<BudCfg>();
			try {
				using (var cn = DbLogon.SqlCommand) {
					cn.CommandText = BASE_QUERY + "WHERE ";
					// The command text already ends with "WHERE ", so AddSqlInClause must supply
					// the whole condition on [BudgetSheetID], built from the ids list, together
					// with its parameters.
					SqlHelper.AddSqlInClause(cn, "@Param", "[BudgetSheetID]", BudgetSheetID, false, false);
					using (var rs = cn.ExecuteReader()) {
						while (rs.Read()) {
							ret.Add(new BudCfg(rs));
						}
					}
				}
			} catch (Exception exc) {
				LOG.Error(exc);
				ret = new List<BudCfg>();
			}
			return ret;
		}
		
		/// <summary>
		/// Resets object properties from Cached (Original) values
		/// </summary>
		public void ResetFromCached() {
			// Restores every property from its cache field, including BudgetSheetID and the audit
			// fields, so a Save right after this finds no change to write. The cache reflects the
			// last Init or constructor, so a new object goes back to the defaults or to the values
			// a copy constructor copied.
			this.BudgetSheetID = _budgetSheetID;
			this.BudgetSheetName = _budgetSheetName;
			this.SingleOrAll = _singleOrAll;
			this.BegMonth = _begMonth;
			this.BegYear = _begYear;
			this.M1 = _m1;
			this.M2 = _m2;
			this.M3 = _m3;
			this.M4 = _m4;
			this.M5 = _m5;
			this.M6 = _m6;
			this.M7 = _m7;
			this.M8 = _m8;
			this.M9 = _m9;
			this.M10 = _m10;
			this.M11 = _m11;
			this.M12 = _m12;
			this.M13 = _m13;
			this.CD1 = _cD1;
			this.CD2 = _cD2;
			this.CD3 = _cD3;
			this.CD4 = _cD4;
			this.CD5 = _cD5;
			this.CD6 = _cD6;
			this.CD7 = _cD7;
			this.CD8 = _cD8;
			this.CD9 = _cD9;
			this.CD10 = _cD10;
			this.CD11 = _cD11;
			this.CD12 = _cD12;
			this.CD13 = _cD13;
			this.ShowAll = _showAll;
			this.DefaultSheet = _defaultSheet;
			this.StoreLoc = _storeLoc;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}
		
		/// <summary>
		/// Deletes the Data in this instance from the Database
		/// </summary>
		/// <param name="skipValidation">Determines if the Save routine will perform validation</param>
		public override OperationResponseList Delete(bool skipValidation=false) {
			// Unlike Save, the response is created before the try block with
			// ModelOperation.Delete, so the catch block always has one to add to. The DELETE is
			// sent with whatever key the object holds, including 0 for an object never saved.
			var result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			var validator = default(IDataValidator);
			try {
				using (var cn = DbLogon.SqlCommand) {
					if (!skipValidation) {
						validator = GetDataValidator();
						result.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!result.IsError) {
						cn.CommandText = "DELETE FROM [dbo].[BudCfg] WHERE [BudgetSheetID]=@BudgetSheetID";
						SqlHelper.AddWithValue(cn, "@BudgetSheetID", this.BudgetSheetID);
						// No last-change stamp is part of this WHERE, so the row is deleted
						// whatever its stamp is.
						var deleteResult = SqlHelper.ExecuteDeleteWithErrorReporting(cn);
						result.AddResult("Delete", deleteResult);
						// PostDelete runs after the attempt whether or not the delete itself
						// reported an error.
						PostDelete(result);
						// On success, the key and audit fields are cleared in both property and
						// cache, so ExistsInDatabase becomes false. The other values are kept, and
						// a later Save inserts them as a new row.
						if (!deleteResult.IsError) {
							this.BudgetSheetID = _budgetSheetID = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} catch (Exception exc) {
				LOG.Error(exc);
				result.AddResult("Delete", exc);
			}
			return result;
		}
 
		/// <summary>
		/// Returns String representation of 'this' and NOT the base Object
		/// </summary>
		/// <returns>string</returns>
		public override string ToString() {
			// Returns the fixed text "BudCfg" with no field values; String.Format with no
			// arguments returns its format string unchanged.
			return String.Format("BudCfg");
		}

		/// <summary>
		/// Returns True if Primary Keys Match
		/// </summary>
		/// <param name="obj">Object</param>
		/// <returns></returns>
		public override bool Equals(Object obj) {
			// Two objects are equal when both are BudCfg with the same key, whatever their other
			// fields hold. Every unsaved object has key 0, so all unsaved instances compare equal
			// to one another.
			return (obj != null && obj is BudCfg && ((BudCfg)obj).BudgetSheetID == this.BudgetSheetID);
		}

		/// <summary>
		/// Hash Code Based on Primary Key(s)
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode() {
			// Hashes only the key, in line with Equals. Save's insert changes the key from 0 to
			// the new identity, so the hash changes too. An object put into a hash-based set or
			// dictionary before its first save will not be found there afterwards.
			return this.BudgetSheetID.GetHashCode();
		}
	}
}
