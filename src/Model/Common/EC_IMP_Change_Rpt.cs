/*
 * Maps one row of the EC_IMP_Change_Rpt SQL Server table to an object and writes it back. Each
 * column has a public property holding the current value and a private underscore field holding
 * the value last read from or written to the database. Init fills both, and Save compares them to
 * decide which columns an UPDATE must set. A SeqNum of 0 marks an object with no row yet, so Save
 * inserts it, takes the new identity and calls Refresh to reload the row. Get loads rows by key,
 * ResetFromCached discards edits, and Delete removes the row and returns the object to the unsaved
 * state.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Text;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// The overrides here supply the table-specific SQL, while the PreSave, PostSave, PostDelete,
	/// AddOnInit and GetDataValidator hooks come from AbstractModel. Each database call takes a
	/// command from DbLogon.SqlCommand inside a using block, which disposes it when the call ends.
	/// </summary>
	public class EC_IMP_Change_Rpt : AbstractModel
	{
		/// <summary>
		/// Used only in catch blocks: Save, Refresh, Get and Delete log the exception here and then
		/// report failure through their return value instead of rethrowing.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_IMP_Change_Rpt).FullName);
			
		/// <summary>
		/// Used to build the DropTable statement and returned as DefaultFriendlyName. The other SQL
		/// in this class spells the table name out directly, so a rename must touch those strings
		/// as well.
		/// </summary>
		public static readonly string TABLE = "EC_IMP_Change_Rpt";

		/// <summary>
		/// Column name constants, not referenced inside this class, for callers that build their
		/// own queries against this table.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Style = "Style";
		public static readonly string CN_StyleNum = "StyleNum";
		public static readonly string CN_Supplier = "Supplier";
		public static readonly string CN_InfoAction = "InfoAction";
		public static readonly string CN_CostChange = "CostChange";
		public static readonly string CN_ColorsAdded = "ColorsAdded";
		public static readonly string CN_InActiveDate = "InActiveDate";
		public static readonly string CN_FOBPoint = "FOBPoint";
		public static readonly string CN_SenderID = "SenderID";
		public static readonly string CN_Account = "Account";
		public static readonly string CN_FileInfo = "FileInfo";
		public static readonly string CN_CostType = "CostType";
		public static readonly string CN_OldCost = "OldCost";
		public static readonly string CN_NewCost = "NewCost";
		public static readonly string CN_PercentChange = "PercentChange";
		public static readonly string CN_PRP = "PRP";
		public static readonly string CN_DFrom = "DFrom";
		public static readonly string CN_DTo = "DTo";
		public static readonly string CN_ProdSeqNum = "ProdSeqNum";
		public static readonly string CN_ImportDate = "ImportDate";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Each size matches the VARCHAR length in CreateTable, for example STYLE_SIZE 80 for
		/// [Style] VARCHAR(80) and COSTTYPE_SIZE 1 for [CostType] VARCHAR(1). Save passes these as
		/// parameter sizes for string columns, so a length change must be made in both places. The
		/// two date sizes and the two audit sizes are not passed by Save.
		/// </summary>
		public static readonly int STYLE_SIZE=80;
		public static readonly int STYLENUM_SIZE=80;
		public static readonly int SUPPLIER_SIZE=80;
		public static readonly int INACTIVEDATE_SIZE=10;
		public static readonly int FOBPOINT_SIZE=80;
		public static readonly int SENDERID_SIZE=80;
		public static readonly int ACCOUNT_SIZE=80;
		public static readonly int FILEINFO_SIZE=15;
		public static readonly int COSTTYPE_SIZE=1;
		public static readonly int DFROM_SIZE=10;
		public static readonly int DTO_SIZE=10;
		public static readonly int IMPORTDATE_SIZE=10;
		public static readonly int INSERTEDBY_SIZE=100;
		public static readonly int LASTCHANGEDBY_SIZE=100;

		/// <summary>
		/// Column order here fixes the ordinals Init reads, 0 for SeqNum through 24 for
		/// LastChangedDateTime, so the two must be reordered together. The trailing space lets
		/// callers append a WHERE clause directly. WITH(NOLOCK) means reads may return data from
		/// other transactions that is not yet committed.
		/// </summary>
		internal static String BASE_QUERY = "SELECT [EC_IMP_Change_Rpt].[SeqNum],[EC_IMP_Change_Rpt].[Style],[EC_IMP_Change_Rpt].[StyleNum],[EC_IMP_Change_Rpt].[Supplier],[EC_IMP_Change_Rpt].[InfoAction],[EC_IMP_Change_Rpt].[CostChange],[EC_IMP_Change_Rpt].[ColorsAdded],[EC_IMP_Change_Rpt].[InActiveDate],[EC_IMP_Change_Rpt].[FOBPoint],[EC_IMP_Change_Rpt].[SenderID],[EC_IMP_Change_Rpt].[Account],[EC_IMP_Change_Rpt].[FileInfo],[EC_IMP_Change_Rpt].[CostType],[EC_IMP_Change_Rpt].[OldCost],[EC_IMP_Change_Rpt].[NewCost],[EC_IMP_Change_Rpt].[PercentChange],[EC_IMP_Change_Rpt].[PRP],[EC_IMP_Change_Rpt].[DFrom],[EC_IMP_Change_Rpt].[DTo],[EC_IMP_Change_Rpt].[ProdSeqNum],[EC_IMP_Change_Rpt].[ImportDate],[EC_IMP_Change_Rpt].[InsertedBy],[EC_IMP_Change_Rpt].[InsertedDateTime],[EC_IMP_Change_Rpt].[LastChangedBy],[EC_IMP_Change_Rpt].[LastChangedDateTime] FROM [dbo].[EC_IMP_Change_Rpt] WITH(NOLOCK) ";

		/// <summary>
		/// Cached snapshot of each column as last loaded or saved. Only the constructors, Init and
		/// Delete assign these fields, and Save compares each property with its field to find
		/// pending changes. Setting a field anywhere else would hide a real edit from the next
		/// UPDATE.
		/// </summary>
		private int _seqNum;
		private String _style;
		private String _styleNum;
		private String _supplier;
		private bool? _infoAction;
		private bool? _costChange;
		private int? _colorsAdded;
		private Zenlavo.Model.Types.Date _inActiveDate;
		private String _fOBPoint;
		private String _senderID;
		private String _account;
		private String _fileInfo;
		private String _costType;
		private float? _oldCost;
		private float? _newCost;
		private float? _percentChange;
		private bool? _pRP;
		private String _dFrom;
		private String _dTo;
		private int? _prodSeqNum;
		private Zenlavo.Model.Types.Date _importDate;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// IDENTITY(1,1) gives saved rows keys 1, 2, 3 and so on, never 0, which is what
		/// ExistsInDatabase relies on. The audit columns are NOT NULL with DEFAULT('') or
		/// DEFAULT(GETUTCDATE()), and Save's INSERT leaves them out so the database fills them. No
		/// catch here, so SQL errors such as an existing table reach the caller.
		/// </summary>
		public static void CreateTable()
		{
			using(System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "CREATE TABLE dbo.EC_IMP_Change_Rpt ( [SeqNum] INT IDENTITY(1,1) NOT NULL, [Style] VARCHAR(80), [StyleNum] VARCHAR(80), [Supplier] VARCHAR(80), [InfoAction] TINYINT, [CostChange] TINYINT, [ColorsAdded] INT, [InActiveDate] VARCHAR(10), [FOBPoint] VARCHAR(80), [SenderID] VARCHAR(80), [Account] VARCHAR(80), [FileInfo] VARCHAR(15), [CostType] VARCHAR(1), [OldCost] REAL, [NewCost] REAL, [PercentChange] REAL, [PRP] TINYINT, [DFrom] VARCHAR(10), [DTo] VARCHAR(10), [ProdSeqNum] INT, [ImportDate] VARCHAR(10), [InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''), [InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()), [LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''), [LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()) );";
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The OBJECT_ID guard makes this a no-op when the table is absent. As in CreateTable,
		/// exceptions are not caught here.
		/// </summary>
		public static void DropTable()
		{
			using(System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "IF OBJECT_ID('"+TABLE+"') IS NOT NULL DROP TABLE " + TABLE + "; ";
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Setting each property and its cache field to the same value means a new object reports
		/// no pending changes. SeqNum 0 makes the first Save an insert. InsertedBy and
		/// LastChangedBy start as "" to match their NOT NULL defaults. This is the only AddOnInit
		/// call that passes true.
		/// </summary>
		public EC_IMP_Change_Rpt()
		{
			this.SeqNum = 0;
			this._seqNum  = 0;
			this.Style = null;
			this._style  = null;
			this.StyleNum = null;
			this._styleNum  = null;
			this.Supplier = null;
			this._supplier  = null;
			this.InfoAction = null;
			this._infoAction  = null;
			this.CostChange = null;
			this._costChange  = null;
			this.ColorsAdded = null;
			this._colorsAdded  = null;
			this.InActiveDate = null;
			this._inActiveDate  = null;
			this.FOBPoint = null;
			this._fOBPoint  = null;
			this.SenderID = null;
			this._senderID  = null;
			this.Account = null;
			this._account  = null;
			this.FileInfo = null;
			this._fileInfo  = null;
			this.CostType = null;
			this._costType  = null;
			this.OldCost = null;
			this._oldCost  = null;
			this.NewCost = null;
			this._newCost  = null;
			this.PercentChange = null;
			this._percentChange  = null;
			this.PRP = null;
			this._pRP  = null;
			this.DFrom = null;
			this._dFrom  = null;
			this.DTo = null;
			this._dTo  = null;
			this.ProdSeqNum = null;
			this._prodSeqNum  = null;
			this.ImportDate = null;
			this._importDate  = null;
			this.InsertedBy = "";
			this._insertedBy  = "";
			this.InsertedDateTime = null;
			this._insertedDateTime  = null;
			this.LastChangedBy = "";
			this._lastChangedBy  = "";
			this.LastChangedDateTime = null;
			this._lastChangedDateTime  = null;
			AddOnInit(true);
		}
		
		/// <summary>
		/// Runs the default constructor first, so AddOnInit(true) has already run, and
		/// AddOnInit(false) runs again when a source is given. The source's current property
		/// values, not its cached ones, go into both properties and caches. With clearPrimaryKey
		/// true, which is the default, SeqNum stays 0 and Save inserts a new row. With false, the
		/// copy points at the same row and has no pending changes until it is edited. A null source
		/// leaves the defaults.
		/// </summary>
		public EC_IMP_Change_Rpt(EC_IMP_Change_Rpt ec_imp_change_rpt, bool clearPrimaryKey = true) : this()
		{
			if (ec_imp_change_rpt != null)
			{
				if(!clearPrimaryKey)
				{
					this.SeqNum = this._seqNum = ec_imp_change_rpt.SeqNum;
				}
				this.Style = this._style = ec_imp_change_rpt.Style;
				this.StyleNum = this._styleNum = ec_imp_change_rpt.StyleNum;
				this.Supplier = this._supplier = ec_imp_change_rpt.Supplier;
				this.InfoAction = this._infoAction = ec_imp_change_rpt.InfoAction;
				this.CostChange = this._costChange = ec_imp_change_rpt.CostChange;
				this.ColorsAdded = this._colorsAdded = ec_imp_change_rpt.ColorsAdded;
				this.InActiveDate = this._inActiveDate = ec_imp_change_rpt.InActiveDate;
				this.FOBPoint = this._fOBPoint = ec_imp_change_rpt.FOBPoint;
				this.SenderID = this._senderID = ec_imp_change_rpt.SenderID;
				this.Account = this._account = ec_imp_change_rpt.Account;
				this.FileInfo = this._fileInfo = ec_imp_change_rpt.FileInfo;
				this.CostType = this._costType = ec_imp_change_rpt.CostType;
				this.OldCost = this._oldCost = ec_imp_change_rpt.OldCost;
				this.NewCost = this._newCost = ec_imp_change_rpt.NewCost;
				this.PercentChange = this._percentChange = ec_imp_change_rpt.PercentChange;
				this.PRP = this._pRP = ec_imp_change_rpt.PRP;
				this.DFrom = this._dFrom = ec_imp_change_rpt.DFrom;
				this.DTo = this._dTo = ec_imp_change_rpt.DTo;
				this.ProdSeqNum = this._prodSeqNum = ec_imp_change_rpt.ProdSeqNum;
				this.ImportDate = this._importDate = ec_imp_change_rpt.ImportDate;
				this.InsertedBy = this._insertedBy = ec_imp_change_rpt.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = ec_imp_change_rpt.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = ec_imp_change_rpt.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = ec_imp_change_rpt.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by Get. The caller must already have called Read() on the reader, and its columns
		/// must be in BASE_QUERY order.
		/// </summary>
		internal EC_IMP_Change_Rpt(System.Data.SqlClient.SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal in BASE_QUERY order and overwrites each property together with its
		/// cache, so right after this call the object has no pending changes. TINYINT flags become
		/// bool? through Utilities.ConvertType, and the VARCHAR(10) date columns are parsed by
		/// Date.DateFromString.
		/// </summary>
		private void Init(System.Data.SqlClient.SqlDataReader rs)
		{
			// GetInt32 needs a non-null value. SeqNum is NOT NULL IDENTITY in the table
			// definition.
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			this.Style = this._style = SqlHelper.GetNullableString(rs, 1);
			this.StyleNum = this._styleNum = SqlHelper.GetNullableString(rs, 2);
			this.Supplier = this._supplier = SqlHelper.GetNullableString(rs, 3);
			this.InfoAction = this._infoAction = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 4), false);
			this.CostChange = this._costChange = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 5), false);
			this.ColorsAdded = this._colorsAdded = SqlHelper.GetNullableInt(rs, 6);
			this.InActiveDate = this._inActiveDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetNullableString(7));
			this.FOBPoint = this._fOBPoint = SqlHelper.GetNullableString(rs, 8);
			this.SenderID = this._senderID = SqlHelper.GetNullableString(rs, 9);
			this.Account = this._account = SqlHelper.GetNullableString(rs, 10);
			this.FileInfo = this._fileInfo = SqlHelper.GetNullableString(rs, 11);
			this.CostType = this._costType = SqlHelper.GetNullableString(rs, 12);
			this.OldCost = this._oldCost = SqlHelper.GetNullableFloat(rs, 13);
			this.NewCost = this._newCost = SqlHelper.GetNullableFloat(rs, 14);
			this.PercentChange = this._percentChange = SqlHelper.GetNullableFloat(rs, 15);
			this.PRP = this._pRP = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 16), false);
			this.DFrom = this._dFrom = SqlHelper.GetNullableString(rs, 17);
			this.DTo = this._dTo = SqlHelper.GetNullableString(rs, 18);
			this.ProdSeqNum = this._prodSeqNum = SqlHelper.GetNullableInt(rs, 19);
			this.ImportDate = this._importDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetNullableString(20));
			// GetString fails on a database NULL. InsertedBy and LastChangedBy are declared NOT
			// NULL DEFAULT(''), so rows in this schema always hold a string here.
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 22);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 24);
		}
		
		/// <summary>
		/// Copies the source's properties into this object's properties only and leaves the caches
		/// unchanged, so every differing value becomes a pending change that the next Save on an
		/// existing row writes as an UPDATE. SeqNum is not copied, so this object keeps its own
		/// row. The audit properties are copied, but Save never writes them. LastChangedDateTime,
		/// however, is used in Save's concurrency check, so the source's value takes part.
		/// AddOnInit(false) runs even when the source is null.
		/// </summary>
		public void Merge(EC_IMP_Change_Rpt ec_imp_change_rpt)
		{
			if(ec_imp_change_rpt != null)
			{
				this.Style = ec_imp_change_rpt.Style;
				this.StyleNum = ec_imp_change_rpt.StyleNum;
				this.Supplier = ec_imp_change_rpt.Supplier;
				this.InfoAction = ec_imp_change_rpt.InfoAction;
				this.CostChange = ec_imp_change_rpt.CostChange;
				this.ColorsAdded = ec_imp_change_rpt.ColorsAdded;
				this.InActiveDate = ec_imp_change_rpt.InActiveDate;
				this.FOBPoint = ec_imp_change_rpt.FOBPoint;
				this.SenderID = ec_imp_change_rpt.SenderID;
				this.Account = ec_imp_change_rpt.Account;
				this.FileInfo = ec_imp_change_rpt.FileInfo;
				this.CostType = ec_imp_change_rpt.CostType;
				this.OldCost = ec_imp_change_rpt.OldCost;
				this.NewCost = ec_imp_change_rpt.NewCost;
				this.PercentChange = ec_imp_change_rpt.PercentChange;
				this.PRP = ec_imp_change_rpt.PRP;
				this.DFrom = ec_imp_change_rpt.DFrom;
				this.DTo = ec_imp_change_rpt.DTo;
				this.ProdSeqNum = ec_imp_change_rpt.ProdSeqNum;
				this.ImportDate = ec_imp_change_rpt.ImportDate;
				this.InsertedBy = ec_imp_change_rpt.InsertedBy;
				this.InsertedDateTime = ec_imp_change_rpt.InsertedDateTime;
				this.LastChangedBy = ec_imp_change_rpt.LastChangedBy;
				this.LastChangedDateTime = ec_imp_change_rpt.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		/// <summary>
		/// The setter is internal because only Init, the insert path of Save, Delete and
		/// ResetFromCached should change the key.
		/// </summary>
		public int SeqNum { get; internal set; }
		public String Style { get; set; }
		public String StyleNum { get; set; }
		public String Supplier { get; set; }
		public bool? InfoAction { get; set; }
		public bool? CostChange { get; set; }
		public int? ColorsAdded { get; set; }
		public Zenlavo.Model.Types.Date InActiveDate { get; set; }
		public String FOBPoint { get; set; }
		public String SenderID { get; set; }
		public String Account { get; set; }
		public String FileInfo { get; set; }
		public String CostType { get; set; }
		public float? OldCost { get; set; }
		public float? NewCost { get; set; }
		public float? PercentChange { get; set; }
		public bool? PRP { get; set; }
		public String DFrom { get; set; }
		public String DTo { get; set; }
		public int? ProdSeqNum { get; set; }
		public Zenlavo.Model.Types.Date ImportDate { get; set; }
		/// <summary>
		/// Save never writes these four columns. Their values come from the database defaults and
		/// are read back through Refresh or Init.
		/// </summary>
		public String InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public String LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Decided from SeqNum alone, with no database query. An object whose row was removed
		/// elsewhere still reports true until Delete or a reload changes its key.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return ( this.SeqNum != 0 ); }
		}
		public override bool IsInsert
		{
			get { return ( !ExistsInDatabase );	}
		}

		/// <summary>
		/// Returns "0" for an object that has not been saved.
		/// </summary>
		public override String DefaultFriendlyIdentity
		{
			get 
			{
				return this.SeqNum.ToString();
			}
		}

		public override String DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// Returns an OperationResponseList and never throws, because any exception is logged and
		/// added as a "Save" result. PreSave runs even when validation is skipped. If PreSave or
		/// validation leaves the response in error, no SQL is run and PostSave is not called.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidator = null;
			try
			{
				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(this.ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update,skipValidation,this);
						PreSave(operationResponseList, skipValidation);
						if(!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						if(!operationResponseList.IsError)
						{
							// zFirst decides whether a comma is needed before the next assignment.
							// zChange records whether any column was added at all.
							bool zFirst = true;
							bool zChange = false;
							// Built from changed columns only. For example, if only Supplier and
							// NewCost differ from their caches, the text becomes UPDATE
							// [dbo].[EC_IMP_Change_Rpt] SET
							// [Supplier]=@Supplier,[NewCost]=@NewCost WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime.
							cmd.CommandText = "UPDATE [dbo].[EC_IMP_Change_Rpt] SET ";
							// String != compares text, so assigning an equal string again is not
							// treated as a change. The nullable value comparisons below also
							// compare by value, and null against null counts as equal.
							if (this.Style != this._style)
							{
								cmd.CommandText += (!zFirst?",":"") + "[Style]=@Style";
								// String parameters are typed VarChar with the column's length
								// from the size constants. Non-string columns use the untyped
								// AddWithValue overload.
								SqlHelper.AddWithValue(cmd, "@Style", System.Data.SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(true, true, Style));
								zChange = true;
								zFirst = false;
							}
							if (this.StyleNum != this._styleNum)
							{
								cmd.CommandText += (!zFirst?",":"") + "[StyleNum]=@StyleNum";
								SqlHelper.AddWithValue(cmd, "@StyleNum", System.Data.SqlDbType.VarChar, STYLENUM_SIZE, AbstractBaseModel.EvalSqlString(true, true, StyleNum));
								zChange = true;
								zFirst = false;
							}
							if (this.Supplier != this._supplier)
							{
								cmd.CommandText += (!zFirst?",":"") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(true, true, Supplier));
								zChange = true;
								zFirst = false;
							}
							if (this.InfoAction != this._infoAction)
							{
								cmd.CommandText += (!zFirst?",":"") + "[InfoAction]=@InfoAction";
								SqlHelper.AddWithValue(cmd, "@InfoAction", InfoAction);
								zChange = true;
								zFirst = false;
							}
							if (this.CostChange != this._costChange)
							{
								cmd.CommandText += (!zFirst?",":"") + "[CostChange]=@CostChange";
								SqlHelper.AddWithValue(cmd, "@CostChange", CostChange);
								zChange = true;
								zFirst = false;
							}
							if (this.ColorsAdded != this._colorsAdded)
							{
								cmd.CommandText += (!zFirst?",":"") + "[ColorsAdded]=@ColorsAdded";
								SqlHelper.AddWithValue(cmd, "@ColorsAdded", ColorsAdded);
								zChange = true;
								zFirst = false;
							}
							if (this.InActiveDate != this._inActiveDate)
							{
								cmd.CommandText += (!zFirst?",":"") + "[InActiveDate]=@InActiveDate";
								SqlHelper.AddWithValue(cmd, "@InActiveDate", InActiveDate);
								zChange = true;
								zFirst = false;
							}
							if (this.FOBPoint != this._fOBPoint)
							{
								cmd.CommandText += (!zFirst?",":"") + "[FOBPoint]=@FOBPoint";
								SqlHelper.AddWithValue(cmd, "@FOBPoint", System.Data.SqlDbType.VarChar, FOBPOINT_SIZE, AbstractBaseModel.EvalSqlString(true, true, FOBPoint));
								zChange = true;
								zFirst = false;
							}
							if (this.SenderID != this._senderID)
							{
								cmd.CommandText += (!zFirst?",":"") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.VarChar, SENDERID_SIZE, AbstractBaseModel.EvalSqlString(true, true, SenderID));
								zChange = true;
								zFirst = false;
							}
							if (this.Account != this._account)
							{
								cmd.CommandText += (!zFirst?",":"") + "[Account]=@Account";
								SqlHelper.AddWithValue(cmd, "@Account", System.Data.SqlDbType.VarChar, ACCOUNT_SIZE, AbstractBaseModel.EvalSqlString(true, true, Account));
								zChange = true;
								zFirst = false;
							}
							if (this.FileInfo != this._fileInfo)
							{
								cmd.CommandText += (!zFirst?",":"") + "[FileInfo]=@FileInfo";
								SqlHelper.AddWithValue(cmd, "@FileInfo", System.Data.SqlDbType.VarChar, FILEINFO_SIZE, AbstractBaseModel.EvalSqlString(true, true, FileInfo));
								zChange = true;
								zFirst = false;
							}
							if (this.CostType != this._costType)
							{
								cmd.CommandText += (!zFirst?",":"") + "[CostType]=@CostType";
								SqlHelper.AddWithValue(cmd, "@CostType", System.Data.SqlDbType.VarChar, COSTTYPE_SIZE, AbstractBaseModel.EvalSqlString(true, true, CostType));
								zChange = true;
								zFirst = false;
							}
							if (this.OldCost != this._oldCost)
							{
								cmd.CommandText += (!zFirst?",":"") + "[OldCost]=@OldCost";
								SqlHelper.AddWithValue(cmd, "@OldCost", OldCost);
								zChange = true;
								zFirst = false;
							}
							if (this.NewCost != this._newCost)
							{
								cmd.CommandText += (!zFirst?",":"") + "[NewCost]=@NewCost";
								SqlHelper.AddWithValue(cmd, "@NewCost", NewCost);
								zChange = true;
								zFirst = false;
							}
							if (this.PercentChange != this._percentChange)
							{
								cmd.CommandText += (!zFirst?",":"") + "[PercentChange]=@PercentChange";
								SqlHelper.AddWithValue(cmd, "@PercentChange", PercentChange);
								zChange = true;
								zFirst = false;
							}
							if (this.PRP != this._pRP)
							{
								cmd.CommandText += (!zFirst?",":"") + "[PRP]=@PRP";
								SqlHelper.AddWithValue(cmd, "@PRP", PRP);
								zChange = true;
								zFirst = false;
							}
							if (this.DFrom != this._dFrom)
							{
								cmd.CommandText += (!zFirst?",":"") + "[DFrom]=@DFrom";
								SqlHelper.AddWithValue(cmd, "@DFrom", System.Data.SqlDbType.VarChar, DFROM_SIZE, AbstractBaseModel.EvalSqlString(true, true, DFrom));
								zChange = true;
								zFirst = false;
							}
							if (this.DTo != this._dTo)
							{
								cmd.CommandText += (!zFirst?",":"") + "[DTo]=@DTo";
								SqlHelper.AddWithValue(cmd, "@DTo", System.Data.SqlDbType.VarChar, DTO_SIZE, AbstractBaseModel.EvalSqlString(true, true, DTo));
								zChange = true;
								zFirst = false;
							}
							if (this.ProdSeqNum != this._prodSeqNum)
							{
								cmd.CommandText += (!zFirst?",":"") + "[ProdSeqNum]=@ProdSeqNum";
								SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
								zChange = true;
								zFirst = false;
							}
							if (this.ImportDate != this._importDate)
							{
								cmd.CommandText += (!zFirst?",":"") + "[ImportDate]=@ImportDate";
								SqlHelper.AddWithValue(cmd, "@ImportDate", ImportDate);
								zChange = true;
								zFirst = false;
							}
							// The key parameter is added after the SET parameters, and the
							// trailing space lets the AND clause follow directly.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum "; SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// Optimistic check: the row only matches if its LastChangedDateTime
							// still equals the value this object holds. A missing value needs IS
							// NULL, because = NULL never matches in SQL.
							if(!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							// With no changed column the text would read SET followed directly by
							// WHERE, which is invalid SQL, so it is never run. In that case no
							// "Save" result is added and Refresh is skipped, but PostSave still
							// runs.
							if (zChange)
							{
								/*force the updateCount to always be 1 except when nothing was changed */
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd,1);
								operationResponseList.AddResult("Save",sqlResponse);
								if(!sqlResponse.IsError)
								{
									// Reloads the row so the caches match what was written and any
									// values set on the server side are picked up.
									this.Refresh();
								}
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						// The insert path mirrors the update path: PreSave, optional validation,
						// then SQL only if the response is not yet in error.
						operationResponseList = new OperationResponseList(ModelOperation.Insert,skipValidation,this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if(!operationResponseList.IsError)
						{
							// SeqNum is left out because the identity supplies it. The four audit
							// columns are left out so their DEFAULT values apply.
							cmd.CommandText = "INSERT INTO [dbo].[EC_IMP_Change_Rpt] ([Style],[StyleNum],[Supplier],[InfoAction],[CostChange],[ColorsAdded],[InActiveDate],[FOBPoint],[SenderID],[Account],[FileInfo],[CostType],[OldCost],[NewCost],[PercentChange],[PRP],[DFrom],[DTo],[ProdSeqNum],[ImportDate]) VALUES (@Style,@StyleNum,@Supplier,@InfoAction,@CostChange,@ColorsAdded,@InActiveDate,@FOBPoint,@SenderID,@Account,@FileInfo,@CostType,@OldCost,@NewCost,@PercentChange,@PRP,@DFrom,@DTo,@ProdSeqNum,@ImportDate)";
							SqlHelper.AddWithValue(cmd, "@Style", System.Data.SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(true, true, Style));
							SqlHelper.AddWithValue(cmd, "@StyleNum", System.Data.SqlDbType.VarChar, STYLENUM_SIZE, AbstractBaseModel.EvalSqlString(true, true, StyleNum));
							SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(true, true, Supplier));
							SqlHelper.AddWithValue(cmd, "@InfoAction", InfoAction);
							SqlHelper.AddWithValue(cmd, "@CostChange", CostChange);
							SqlHelper.AddWithValue(cmd, "@ColorsAdded", ColorsAdded);
							SqlHelper.AddWithValue(cmd, "@InActiveDate", InActiveDate);
							SqlHelper.AddWithValue(cmd, "@FOBPoint", System.Data.SqlDbType.VarChar, FOBPOINT_SIZE, AbstractBaseModel.EvalSqlString(true, true, FOBPoint));
							SqlHelper.AddWithValue(cmd, "@SenderID", System.Data.SqlDbType.VarChar, SENDERID_SIZE, AbstractBaseModel.EvalSqlString(true, true, SenderID));
							SqlHelper.AddWithValue(cmd, "@Account", System.Data.SqlDbType.VarChar, ACCOUNT_SIZE, AbstractBaseModel.EvalSqlString(true, true, Account));
							SqlHelper.AddWithValue(cmd, "@FileInfo", System.Data.SqlDbType.VarChar, FILEINFO_SIZE, AbstractBaseModel.EvalSqlString(true, true, FileInfo));
							SqlHelper.AddWithValue(cmd, "@CostType", System.Data.SqlDbType.VarChar, COSTTYPE_SIZE, AbstractBaseModel.EvalSqlString(true, true, CostType));
							SqlHelper.AddWithValue(cmd, "@OldCost", OldCost);
							SqlHelper.AddWithValue(cmd, "@NewCost", NewCost);
							SqlHelper.AddWithValue(cmd, "@PercentChange", PercentChange);
							SqlHelper.AddWithValue(cmd, "@PRP", PRP);
							SqlHelper.AddWithValue(cmd, "@DFrom", System.Data.SqlDbType.VarChar, DFROM_SIZE, AbstractBaseModel.EvalSqlString(true, true, DFrom));
							SqlHelper.AddWithValue(cmd, "@DTo", System.Data.SqlDbType.VarChar, DTO_SIZE, AbstractBaseModel.EvalSqlString(true, true, DTo));
							SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
							SqlHelper.AddWithValue(cmd, "@ImportDate", ImportDate);
							// The helper's response carries the identity value that was generated
							// for the new row.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save",sqlResponse);
							if (!sqlResponse.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh selects by
								// SeqNum. In the other order it would query for 0 and find no row.
								this.SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception exception)
			{
				EC_IMP_Change_Rpt.LOG.Error(exception);
				// The response may not exist yet if the exception came before it was built, so one
				// is created here. Its operation is chosen from ExistsInDatabase at the moment of
				// the catch.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save",exception);
			}
			return operationResponseList;
		}

		/// <summary>
		/// Reloads every column and overwrites both properties and caches, so unsaved edits are
		/// lost on success. Returns false, leaving the object untouched, when no row has this
		/// SeqNum (for example 0) or when an exception is logged.
		/// </summary>
		public override bool Refresh()
		{
			bool zReturn = false;
			try
			{
				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							zReturn = true;
						}
					}
				}
			}
			catch (Exception exception)
			{
				EC_IMP_Change_Rpt.LOG.Error(exception);
				zReturn = false;
			}
			return zReturn;
		}
		/// <summary>
		/// Returns null both when no row matches and when an error was logged, so the caller cannot
		/// tell the two apart. A returned object has no pending changes.
		/// </summary>
		public static EC_IMP_Change_Rpt Get(int SeqNum)
		{
			EC_IMP_Change_Rpt ec_imp_change_rpt = null;
			try
			{
				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							ec_imp_change_rpt = new EC_IMP_Change_Rpt(rs);
						}
					}
				}
			}
			catch (Exception exception)
			{
				EC_IMP_Change_Rpt.LOG.Error(exception);
				ec_imp_change_rpt = null;
			}
			return ec_imp_change_rpt;
		}
		/// <summary>
		/// SqlHelper.AddSqlInClause appends the predicate on [SeqNum] for the given keys after the
		/// WHERE. Keys with no row are skipped, so the list can be shorter than the input. There is
		/// no ORDER BY, so row order is not fixed. On any error the rows read so far are discarded
		/// and an empty list is returned.
		/// </summary>
		public static List<EC_IMP_Change_Rpt> Get(List<int> SeqNum)
		{
			List<EC_IMP_Change_Rpt> databaseTables = new List<EC_IMP_Change_Rpt>();
			try
			{
				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							databaseTables.Add(new EC_IMP_Change_Rpt(rs));
						}
					}
				}
			}
			catch (Exception exception)
			{
				EC_IMP_Change_Rpt.LOG.Error(exception);
				databaseTables = new List<EC_IMP_Change_Rpt>();
			}
			return databaseTables;
		}

		/// <summary>
		/// Reverts every property, including SeqNum and the audit values, to the last loaded or
		/// saved value without touching the database. Afterward the next Save finds no pending
		/// changes.
		/// </summary>
		public void ResetFromCached()
		{
			this.SeqNum = this._seqNum;
			this.Style = this._style;
			this.StyleNum = this._styleNum;
			this.Supplier = this._supplier;
			this.InfoAction = this._infoAction;
			this.CostChange = this._costChange;
			this.ColorsAdded = this._colorsAdded;
			this.InActiveDate = this._inActiveDate;
			this.FOBPoint = this._fOBPoint;
			this.SenderID = this._senderID;
			this.Account = this._account;
			this.FileInfo = this._fileInfo;
			this.CostType = this._costType;
			this.OldCost = this._oldCost;
			this.NewCost = this._newCost;
			this.PercentChange = this._percentChange;
			this.PRP = this._pRP;
			this.DFrom = this._dFrom;
			this.DTo = this._dTo;
			this.ProdSeqNum = this._prodSeqNum;
			this.ImportDate = this._importDate;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}
		/// <summary>
		/// There is no pre-delete hook here, only optional validation. PostDelete runs after the
		/// DELETE attempt whether or not it reported an error, and before the key is reset.
		/// Exceptions are logged and added as a "Delete" result.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete,skipValidation,this);
			IDataValidator dataValidator = null;
			try
			{
				using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if(!operationResponseList.IsError)
					{
						// For an unsaved object, SeqNum 0 matches no row, since identity values
						// start at 1.
						cmd.CommandText = "DELETE FROM [dbo].[EC_IMP_Change_Rpt] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete",sqlResponse);
						PostDelete(operationResponseList);
						if (!sqlResponse.IsError)
						{
							// Clearing the key makes ExistsInDatabase false, so a later Save
							// inserts a new row from the data properties, which are kept. The data
							// column caches are left as they were.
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
				EC_IMP_Change_Rpt.LOG.Error(exception);
				operationResponseList.AddResult("Delete",exception);
			}
			return operationResponseList;
		}
		/// <summary>
		/// Returns the fixed type name, not row content. DefaultFriendlyIdentity gives the key.
		/// </summary>
		public override String ToString()
		{
			return "EC_IMP_Change_Rpt";
		}
		/// <summary>
		/// Equality rests on SeqNum alone. Two unsaved objects (both 0) are equal, and so are two
		/// objects for the same row with different unsaved edits.
		/// </summary>
		public override Boolean Equals(object obj)
		{
			return (obj != null) && (obj is EC_IMP_Change_Rpt) && ( ((EC_IMP_Change_Rpt)obj).SeqNum == this.SeqNum );
		}
		/// <summary>
		/// Matches Equals by hashing SeqNum. The value changes when an insert assigns SeqNum or
		/// Delete resets it to 0, so an instance held in a hashed collection across those calls
		/// will not be found again.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
	}
}
