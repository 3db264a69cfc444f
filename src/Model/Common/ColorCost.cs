/*
 * Maps one row of the dbo.ColorCost table to an object and back, through single-table SELECT,
 * INSERT, UPDATE and DELETE statements. Each column has a public property that callers edit and a
 * private field that keeps the value as last loaded or set by a constructor. Save compares the two
 * to build an UPDATE of only the changed columns, or takes a new key and inserts the row when
 * SeqNum is still -1. After a successful write, Refresh re-reads the row through Init, which sets
 * both the properties and the fields, so the object has no pending changes again.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Data;

using NLog;
using Newtonsoft.Json;

using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    public class ColorCost : AbstractModel
    {
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ColorCost).FullName);
		/// <summary>
		/// Table and column names as used in the SQL text below; the CN_ names mirror the columns
		/// selected by BASE_QUERY.
		/// </summary>
		public static readonly string TABLE = "ColorCost";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_ColorDescSeqNum = "ColorDescSeqNum";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_CostType = "CostType";
		public static readonly string CN_Cost = "Cost";
		public static readonly string CN_MinQty = "MinQty";
		public static readonly string CN_DateFrom = "DateFrom";
		public static readonly string CN_DateTo = "DateTo";
		public static readonly string CN_Active = "Active";
		public static readonly string CN_Comment = "Comment";
		public static readonly string CN_PackageType = "PackageType";
		public static readonly string CN_PackageUOM = "PackageUOM";
		public static readonly string CN_StoreCode = "StoreCode";
		public static readonly string CN_InsertDateTime = "InsertDateTime";
		public static readonly string CN_ModifyDateTime = "ModifyDateTime";
		public static readonly string CN_PackageQty = "PackageQty";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly int DATEFROM_SIZE = 8;
		public static readonly int DATETO_SIZE = 8;
		public static readonly int COMMENT_SIZE = 50;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here is the contract for Init, which reads by ordinal (0 is SeqNum, 19 is
        /// LastChangedDateTime), so adding or moving a column means changing Init too. NOLOCK lets
        /// these reads return rows from uncommitted transactions. The trailing space lets callers
        /// append "WHERE ..." directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ColorCost].[SeqNum],[ColorCost].[ColorDescSeqNum],[ColorCost].[ColorSeqNum],[ColorCost].[CostType],[ColorCost].[Cost],[ColorCost].[MinQty],[ColorCost].[DateFrom],[ColorCost].[DateTo],[ColorCost].[Active],[ColorCost].[Comment],[ColorCost].[PackageType],[ColorCost].[PackageUOM],[ColorCost].[StoreCode],[ColorCost].[InsertDateTime],[ColorCost].[ModifyDateTime],[ColorCost].[PackageQty],[ColorCost].[InsertedBy],[ColorCost].[InsertedDateTime],[ColorCost].[LastChangedBy],[ColorCost].[LastChangedDateTime] FROM [dbo].[ColorCost] WITH(NOLOCK) ";

		/// <summary>
		/// These fields hold the values as last loaded or set by a constructor; Save diffs the
		/// properties against them, and ResetFromCached copies them back into the properties.
		/// </summary>
		private int _seqNum;
		private int _colorDescSeqNum;
		private int _colorSeqNum;
		private bool _costType;
		private double? _cost;
		private double _minQty;
		private Date _dateFrom;
		private Date _dateTo;
		private bool? _active;
		private string _comment;
		private string _packageType;
		private string _packageUOM;
		private int? _storeCode;
		private DateTime? _insertDateTime;
		private DateTime? _modifyDateTime;
		private double? _packageQty;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

        public ColorCost() : base()
        {
            // -1 is the "not saved" marker: ExistsInDatabase is true only for SeqNum > -1, so a
            // new object takes the INSERT branch of Save.
            this.SeqNum = _seqNum = -1;
			AddOnInit(true);
        }

		/// <summary>
		/// Copy constructor, set clearPrimaryKey to true to create a copy of this object that is flagged as not existing in the database.
		/// </summary>
		/// <param name="colorcost"></param>
		/// <param name="clearPrimaryKey"></param>
		public ColorCost(ColorCost colorcost, bool clearPrimaryKey=true) : this()
		{
			// With a null source the copy is just a new, unsaved default object.
			if(colorcost != null)
			{
                // When clearPrimaryKey is true, SeqNum stays at -1 from this(), so saving the copy
                // inserts a new row instead of updating the source row.
                if (!clearPrimaryKey) { this.SeqNum = _seqNum = colorcost.SeqNum; }
				// Setting both the property and the cache field means the copy starts with no
				// pending changes, so a Save of a kept-key copy writes nothing until a property is
				// edited.
				this.ColorDescSeqNum =  _colorDescSeqNum = colorcost.ColorDescSeqNum;
				this.ColorSeqNum =  _colorSeqNum = colorcost.ColorSeqNum;
				this.CostType =  _costType = colorcost.CostType;
				this.Cost =  _cost = colorcost.Cost;
				this.MinQty =  _minQty = colorcost.MinQty;
				this.DateFrom =  _dateFrom = colorcost.DateFrom;
				this.DateTo =  _dateTo = colorcost.DateTo;
				this.Active =  _active = colorcost.Active;
				this.Comment =  _comment = colorcost.Comment;
				this.PackageType =  _packageType = colorcost.PackageType;
				this.PackageUOM =  _packageUOM = colorcost.PackageUOM;
				this.StoreCode =  _storeCode = colorcost.StoreCode;
				this.InsertDateTime =  _insertDateTime = colorcost.InsertDateTime;
				this.ModifyDateTime =  _modifyDateTime = colorcost.ModifyDateTime;
				this.PackageQty =  _packageQty = colorcost.PackageQty;
				this.InsertedBy =  _insertedBy = colorcost.InsertedBy;
				this.InsertedDateTime =  _insertedDateTime = colorcost.InsertedDateTime;
				this.LastChangedBy =  _lastChangedBy = colorcost.LastChangedBy;
				this.LastChangedDateTime =  _lastChangedDateTime = colorcost.LastChangedDateTime;
				this.AddOnInit(false);
			}
		}
		
		/// <summary>
		/// Used internally for populating objects from a SqlDataReader.
		/// </summary>
		/// <param name="rs"></param>
		internal ColorCost(System.Data.SqlClient.SqlDataReader rs) : this()
		{
			// Init sets every property and cache field from the current reader row, so the new
			// object starts in sync with the database.
			this.Init(rs);
			this.AddOnInit(false);
		}

		/// <summary>
		/// Expects the reader positioned on a row shaped like BASE_QUERY; also used by Refresh to
		/// overwrite this object in place.
		/// </summary>
		private void Init(System.Data.SqlClient.SqlDataReader rs)
		{
			this.SeqNum =  _seqNum = rs.GetInt32(0);
			this.ColorDescSeqNum =  _colorDescSeqNum = rs.GetInt32(1);
			this.ColorSeqNum =  _colorSeqNum = rs.GetInt32(2);
			// CostType is stored as a tinyint and converted to bool, with false as the fallback
			// given to ConvertType.
			this.CostType =  _costType = Utilities.ConvertType<bool>((Object)rs.GetByte(3), false);
			this.Cost =  _cost = SqlHelper.GetNullableDouble(rs, 4);
			this.MinQty =  _minQty = rs.GetDouble(5);
			// DateFrom and DateTo are stored as strings and parsed into Date; GetString throws on
			// a NULL column, which Refresh and Get catch and log.
			this.DateFrom =  _dateFrom = Date.DateFromString(rs.GetString(6));
			this.DateTo =  _dateTo = Date.DateFromString(rs.GetString(7));
			// Active is read as a nullable tinyint, converted to bool with false as the fallback,
			// and wrapped as bool?.
			this.Active =  _active = new System.Nullable<bool>(Utilities.ConvertType<bool>((Object)SqlHelper.GetNullableTinyInt(rs, 8), false));
			this.Comment =  _comment = SqlHelper.GetNullableString(rs, 9);
			this.PackageType =  _packageType = SqlHelper.GetNullableString(rs, 10);
			this.PackageUOM =  _packageUOM = SqlHelper.GetNullableString(rs, 11);
			this.StoreCode =  _storeCode = SqlHelper.GetNullableInt(rs, 12);
			this.InsertDateTime =  _insertDateTime = SqlHelper.GetNullableDate(rs, 13);
			this.ModifyDateTime =  _modifyDateTime = SqlHelper.GetNullableDate(rs, 14);
			this.PackageQty =  _packageQty = SqlHelper.GetNullableDouble(rs, 15);
			// InsertedBy and LastChangedBy are read with GetString, so these columns are expected
			// to be non-NULL; the text passes through EvalStringIgnoreTab before being stored.
			this.InsertedBy =  _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			this.InsertedDateTime =  _insertedDateTime = SqlHelper.GetNullableDate(rs, 17);
			this.LastChangedBy =  _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			this.LastChangedDateTime =  _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 19);
		}

		/// <summary>
		/// Takes the values from the supplied colorcost and assigns them to this object, and also resets the
		/// cached values.
		/// </summary>
		/// <param name="colorcost"></param>
		public void Merge(ColorCost colorcost)
		{
			// Copies only the properties, not the cache fields, so every copied value that differs
			// from this object's loaded value becomes a change the next Save writes.
			if(colorcost != null)
			{
				// SeqNum is not copied, so Merge keeps this object's identity and target row.
				this.ColorDescSeqNum = colorcost.ColorDescSeqNum;
				this.ColorSeqNum = colorcost.ColorSeqNum;
				this.CostType = colorcost.CostType;
				this.Cost = colorcost.Cost;
				this.MinQty = colorcost.MinQty;
				this.DateFrom = colorcost.DateFrom;
				this.DateTo = colorcost.DateTo;
				this.Active = colorcost.Active;
				this.Comment = colorcost.Comment;
				this.PackageType = colorcost.PackageType;
				this.PackageUOM = colorcost.PackageUOM;
				this.StoreCode = colorcost.StoreCode;
				this.InsertDateTime = colorcost.InsertDateTime;
				this.ModifyDateTime = colorcost.ModifyDateTime;
				this.PackageQty = colorcost.PackageQty;
				this.InsertedBy = colorcost.InsertedBy;
				this.InsertedDateTime = colorcost.InsertedDateTime;
				this.LastChangedBy = colorcost.LastChangedBy;
				this.LastChangedDateTime = colorcost.LastChangedDateTime;
			}
			// Runs even when the source is null.
			AddOnInit(false);
		}



		
		/// <summary>
		/// The key can only be set inside the assembly, by Init, the constructors, Save, Delete and
		/// ResetFromCached.
		/// </summary>
		public int SeqNum {get;internal set; }

	 	public int ColorDescSeqNum {get;set; }

	 	public int ColorSeqNum {get;set; }

	 	public bool CostType {get;set; }

	 	public double? Cost {get;set; }

	 	public double MinQty {get;set; }

	 	public Date DateFrom {get;set; }

	 	public Date DateTo {get;set; }

	 	public bool? Active {get;set; }

	 	public string Comment {get;set; }

	 	public string PackageType {get;set; }

	 	public string PackageUOM {get;set; }

	 	public int? StoreCode {get;set; }

	 	public DateTime? InsertDateTime {get;set; }

	 	public DateTime? ModifyDateTime {get;set; }

	 	public double? PackageQty {get;set; }

        /// <summary> Leave this as INTERNAL!!! </summary>
        public string InsertedBy {get;internal set; }

        /// <summary> Leave this as INTERNAL!!! </summary>
        public DateTime? InsertedDateTime {get;internal set; }

        /// <summary> Leave this as INTERNAL!!! </summary>
        public string LastChangedBy {get;internal set; }

        /// <summary> Leave this as INTERNAL!!! </summary>
        public DateTime? LastChangedDateTime {get;internal set; }




		/* Object Validation Code */
		
		//Determines the operation to perform on this object for validation, the lifecycle of the object may not be valid, thus forcing an insert even if you call an update
		public override bool IsInsert
		{
			// Follows ExistsInDatabase, so an object still holding SeqNum -1 validates and saves
			// as an insert even if the caller intends an update.
			get{
				return !ExistsInDatabase;
			}
		}
			
		//The friendly identity of this object
		public override string DefaultFriendlyIdentity 
		{
			get {
				// An unsaved object reports "-1" here.
				return SeqNum.ToString();
			}
		}
		
		//The default friendly name of this object
		public override string DefaultFriendlyName 
		{
			get {return TABLE;}
		}

	
		/// <summary>
		/// Returns the OperationResponseList that carries validation results, the SQL response and
		/// any caught exception; no exception leaves this method.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false)
		{
			OperationResponseList opResponse = null;
			IDataValidator validator = null;

			try {
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{	
					// The branch is chosen from SeqNum alone: -1 inserts, any higher value updates
					// the row with that key.
					if(this.ExistsInDatabase)
					{
						opResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(opResponse, skipValidation);
						// With skipValidation true, no validator runs and only PreSave can make
						// opResponse an error.
						if(!skipValidation) 
						{
							validator = this.GetDataValidator ();
							opResponse.Validation = validator.Validate(ModelOperation.Update);
						}
						// If PreSave or validation reported an error, no SQL runs and PostSave is
						// not called.
						if(!opResponse.IsError)                
		                {
			                // first is true until the first changed column is appended. It controls
			                // the comma, so two changes give "SET [Cost]=@Cost,[MinQty]=@MinQty".
			                bool first = true;
                            bool updated = false;
			                
			                // Only properties that differ from their cache field get a SET entry;
			                // SeqNum and the four audit columns are never written by this UPDATE.
			                cmd.CommandText = "UPDATE [dbo].[ColorCost] SET ";
                                        			if(ColorDescSeqNum != _colorDescSeqNum) 
			                {
				                cmd.CommandText += (first?"":",") + "[ColorDescSeqNum]=@ColorDescSeqNum" ;
                                SqlHelper.AddWithValue(cmd, "@ColorDescSeqNum", ColorDescSeqNum);
                                updated = true;
                                first = false;
			                }
                    			if(ColorSeqNum != _colorSeqNum) 
			                {
				                cmd.CommandText += (first?"":",") + "[ColorSeqNum]=@ColorSeqNum" ;
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                                updated = true;
                                first = false;
			                }
                    			if(CostType != _costType) 
			                {
				                cmd.CommandText += (first?"":",") + "[CostType]=@CostType" ;
                                SqlHelper.AddWithValue(cmd, "@CostType", CostType);
                                updated = true;
                                first = false;
			                }
                    			
			                // For nullable values the lifted != treats two nulls as equal and null
			                // versus a value as a change, so Cost going from 12.5 to null sets
			                // [Cost]=@Cost.
			                if(Cost != _cost) 
			                {
				                cmd.CommandText += (first?"":",") + "[Cost]=@Cost" ;
                                SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                                updated = true;
                                first = false;
			                }
                    			if(MinQty != _minQty) 
			                {
				                cmd.CommandText += (first?"":",") + "[MinQty]=@MinQty" ;
                                SqlHelper.AddWithValue(cmd, "@MinQty", MinQty);
                                updated = true;
                                first = false;
			                }
                    			if(DateFrom != _dateFrom) 
			                {
				                cmd.CommandText += (first?"":",") + "[DateFrom]=@DateFrom" ;
                                SqlHelper.AddWithValue(cmd, "@DateFrom", DateFrom);
                                updated = true;
                                first = false;
			                }
                    			if(DateTo != _dateTo) 
			                {
				                cmd.CommandText += (first?"":",") + "[DateTo]=@DateTo" ;
                                SqlHelper.AddWithValue(cmd, "@DateTo", DateTo);
                                updated = true;
                                first = false;
			                }
                    			
			                if(Active != _active) 
			                {
				                cmd.CommandText += (first?"":",") + "[Active]=@Active" ;
                                SqlHelper.AddWithValue(cmd, "@Active", Active);
                                updated = true;
                                first = false;
			                }
                    			if(Comment != _comment) 
			                {
				                cmd.CommandText += (first?"":",") + "[Comment]=@Comment" ;
                                // Comment is sent as VarChar of COMMENT_SIZE, while PackageType
                                // and PackageUOM below go as Char of length 2, each after passing
                                // through EvalSqlString.
                                SqlHelper.AddWithValue(cmd, "@Comment", SqlDbType.VarChar, COMMENT_SIZE, EvalSqlString(true, true, Comment));
                                updated = true;
                                first = false;
			                }
                    			if(PackageType != _packageType) 
			                {
				                cmd.CommandText += (first?"":",") + "[PackageType]=@PackageType" ;
                                SqlHelper.AddWithValue(cmd, "@PackageType", SqlDbType.Char, 2, EvalSqlString(true, true, PackageType));
                                updated = true;
                                first = false;
			                }
                    			if(PackageUOM != _packageUOM) 
			                {
				                cmd.CommandText += (first?"":",") + "[PackageUOM]=@PackageUOM" ;
                                SqlHelper.AddWithValue(cmd, "@PackageUOM", SqlDbType.Char, 2, EvalSqlString(true, true, PackageUOM));
                                updated = true;
                                first = false;
			                }
                    			
			                if(StoreCode != _storeCode) 
			                {
				                cmd.CommandText += (first?"":",") + "[StoreCode]=@StoreCode" ;
                                SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode);
                                updated = true;
                                first = false;
			                }
                    			
			                if(InsertDateTime != _insertDateTime) 
			                {
				                cmd.CommandText += (first?"":",") + "[InsertDateTime]=@InsertDateTime" ;
                                SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
                                updated = true;
                                first = false;
			                }
                    			
			                if(ModifyDateTime != _modifyDateTime) 
			                {
				                cmd.CommandText += (first?"":",") + "[ModifyDateTime]=@ModifyDateTime" ;
                                SqlHelper.AddWithValue(cmd, "@ModifyDateTime", ModifyDateTime);
                                updated = true;
                                first = false;
			                }
                    			
			                if(PackageQty != _packageQty) 
			                {
				                cmd.CommandText += (first?"":",") + "[PackageQty]=@PackageQty" ;
                                SqlHelper.AddWithValue(cmd, "@PackageQty", PackageQty);
                                updated = true;
                                first = false;
			                }
                    			                // The WHERE clause is appended even when nothing
                    			                // changed; the command is only executed when updated
                    			                // is true.
                    			                cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                // The row must still carry the LastChangedDateTime this object loaded, so a row
                // changed elsewhere since the last Refresh is not matched. A null needs IS NULL
                // because "= NULL" never matches in SQL.
                if (LastChangedDateTime == null)
                    cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                else
                {
                    cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                }
                
			                // With no changed properties nothing is executed, no result is added
			                // and the object is not refreshed, though PostSave still runs.
			                if(updated)
			                {
				                // The affected-row result goes into opResponse under "Save"; a
				                // failed result leaves this object's pending edits in place.
				                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                opResponse.AddResult("Save", resp);
				                if(!resp.IsError)
				                {
					                // Refresh re-reads the row through Init, so the cache fields
					                // and the audit columns set by the database match the saved
					                // state.
					                Refresh();
				                }
			                }
			                // PostSave runs whether or not the UPDATE succeeded, once validation
			                // passed.
			                PostSave(opResponse, skipValidation);
		                }
					}
					else
					{
						opResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(opResponse, skipValidation);
						if(!skipValidation) 
						{
							validator = this.GetDataValidator ();
							opResponse.Validation = validator.Validate(ModelOperation.Insert);
						}
						if(!opResponse.IsError)
						{
							// The four audit columns are not part of the INSERT; after a
							// successful insert Refresh loads whatever the row holds for them.
							cmd.CommandText = "INSERT INTO [dbo].[ColorCost] ([SeqNum],[ColorDescSeqNum],[ColorSeqNum],[CostType],[Cost],[MinQty],[DateFrom],[DateTo],[Active],[Comment],[PackageType],[PackageUOM],[StoreCode],[InsertDateTime],[ModifyDateTime],[PackageQty]) VALUES (@SeqNum,@ColorDescSeqNum,@ColorSeqNum,@CostType,@Cost,@MinQty,@DateFrom,@DateTo,@Active,@Comment,@PackageType,@PackageUOM,@StoreCode,@InsertDateTime,@ModifyDateTime,@PackageQty)";
							// The key comes from GetNextIdentity just before the insert, as the
							// current MAX plus 1. If the insert then fails, SeqNum goes back to
							// the cached unsaved value. The key is read and inserted in one
							// transaction, so a second insert waits and reads the next key.
							DbLogon.BeginTransation(cmd);
							SeqNum = (int)GetNextIdentity();
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							SqlHelper.AddWithValue(cmd, "@ColorDescSeqNum", ColorDescSeqNum);
							SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
							SqlHelper.AddWithValue(cmd, "@CostType", CostType);
							SqlHelper.AddWithValue(cmd, "@Cost", Cost);
							SqlHelper.AddWithValue(cmd, "@MinQty", MinQty);
							SqlHelper.AddWithValue(cmd, "@DateFrom", DateFrom);
							SqlHelper.AddWithValue(cmd, "@DateTo", DateTo);
							SqlHelper.AddWithValue(cmd, "@Active", Active);
							SqlHelper.AddWithValue(cmd, "@Comment", SqlDbType.VarChar, COMMENT_SIZE, EvalSqlString(true, true, Comment));
							SqlHelper.AddWithValue(cmd, "@PackageType", SqlDbType.Char, 2, EvalSqlString(true, true, PackageType));
							SqlHelper.AddWithValue(cmd, "@PackageUOM", SqlDbType.Char, 2, EvalSqlString(true, true, PackageUOM));
							SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode);
							SqlHelper.AddWithValue(cmd, "@InsertDateTime", InsertDateTime);
							SqlHelper.AddWithValue(cmd, "@ModifyDateTime", ModifyDateTime);
							SqlHelper.AddWithValue(cmd, "@PackageQty", PackageQty);
							// Commit follows whatever the insert returned; the outcome is read
							// from resp afterwards.
							SqlResponse resp = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
							DbLogon.Commit(cmd);
							opResponse.AddResult("Save", resp);
							if(!resp.IsError)
							{
								// On success Refresh loads the new row by the key just assigned,
								// filling the cache fields so ExistsInDatabase is now true and
								// later saves update.
								Refresh();
							}
							else
							{
								// Restoring the cached key (normally -1) keeps the object flagged
								// as unsaved after a failed insert.
								SeqNum = _seqNum;
							}
							PostSave(opResponse, skipValidation);
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				// If the exception came before opResponse was built, a new list is created so the
				// error is still returned, with the operation taken from the current key.
				if(opResponse == null) opResponse = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				opResponse.AddResult ("Save", e);
			}
			
			return opResponse;
		}
		
		/// <summary>
		/// Returns true only when a row with the current SeqNum was read; when no row matches, or
		/// on any exception, the object keeps its current values and false is returned.
		/// </summary>
		public override bool Refresh() 
	 	{
	 		bool foundRecord = false;
	 		
	 		try {
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{	
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row is read; SeqNum is matched with equality, so at most
						// one row is expected.
						if(rs.Read())
						{
							Init(rs);
							foundRecord = true;
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				foundRecord = false;
			}
	 		
	 		return foundRecord;
	 	}
	
		/// <summary>
		/// Returns null both when no row has this key and when the query throws; the error is only
		/// logged.
		/// </summary>
		public static ColorCost Get(int SeqNum)
		{
			ColorCost colorcost = null;
			
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{	
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							colorcost = new ColorCost(rs);
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				colorcost = null;
			}
			
			return colorcost;
		}
		
		/// <summary>
		/// Rows come back in the reader's order; keys with no row are simply absent from the
		/// result.
		/// </summary>
		public static List<ColorCost> Get(List<int> SeqNum)
		{
			List<ColorCost> colorcosts = new List<ColorCost>();
			
			try {
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{	
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The IN clause over the given keys and its parameters are added to the
					// command text after "WHERE ".
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						while(rs.Read())
						{
							colorcosts.Add(new ColorCost(rs));
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				// On any error the rows read so far are discarded and an empty list is returned,
				// so an empty result does not prove the keys are missing.
				colorcosts = new List<ColorCost>();
			}
			
			return colorcosts;
		}
		                    
		/// <summary>
		/// Resets this object to the cached values, usually they should match the current values, but if someone calls changes some values and doesn't want to save the cache can be used to keep things in sync. Calling refresh instead would totally re-select the values from the database and create a new cache.
		/// </summary>
		public void ResetFromCached()
		{
						// Every property, SeqNum included, is overwritten from its cache field, so
						// all unsaved edits are dropped and the next Save sees no changes.
						this.SeqNum = _seqNum;
									this.ColorDescSeqNum = _colorDescSeqNum;
							this.ColorSeqNum = _colorSeqNum;
							this.CostType = _costType;
										this.Cost = _cost;
							this.MinQty = _minQty;
										this.DateFrom = _dateFrom;
										this.DateTo = _dateTo;
										this.Active = _active;
										this.Comment = _comment;
										this.PackageType = _packageType;
										this.PackageUOM = _packageUOM;
										this.StoreCode = _storeCode;
										this.InsertDateTime = _insertDateTime;
										this.ModifyDateTime = _modifyDateTime;
										this.PackageQty = _packageQty;
									this.InsertedBy = _insertedBy;
										this.InsertedDateTime = _insertedDateTime;
									this.LastChangedBy = _lastChangedBy;
										this.LastChangedDateTime = _lastChangedDateTime;
					}

	    /// <summary>
	    /// Deletes by SeqNum alone, with no LastChangedDateTime check as in Save's UPDATE.
	    /// </summary>
	    public override OperationResponseList Delete(bool skipValidation=false)
	    {
            // The response list is created up front, so the catch block can always add to it.
            OperationResponseList opResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
		    IDataValidator validator = null;
		    try {
			    using(SqlCommand cmd = DbLogon.SqlCommand)
			    {
				    if(!skipValidation) 
				    {
					    validator = this.GetDataValidator ();
					    opResponse.Validation = validator.Validate(ModelOperation.Delete);
				    }
				    if(!opResponse.IsError)
				    {
					    cmd.CommandText = "DELETE FROM [dbo].[ColorCost] WHERE [SeqNum]=@SeqNum";
					    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					    SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
					    opResponse.AddResult("Delete", resp);
					    
					    // PostDelete runs after the DELETE whether it succeeded or not; only the
					    // reset below depends on success.
					    PostDelete(opResponse);
					    if(!resp.IsError)
					    {
						    // On success the key and audit fields are reset in both property and
						    // cache, so the object no longer carries the deleted row's audit
						    // values.
						    SeqNum = _seqNum = 0;	
						    InsertedBy = _insertedBy = ""; 
							InsertedDateTime = _insertedDateTime = null; 
							LastChangedBy = _lastChangedBy = ""; 
							LastChangedDateTime = _lastChangedDateTime = null; 
					    }
				    }
			    }
		    } catch(Exception e) {
			    LOG.Error(e);
			    opResponse.AddResult ("Delete", e);
		    }
		    
		    return opResponse;
	    }

        public override string ToString()
        {
            // Returns the table name only, not the key, so every instance prints the same text.
            return "ColorCost";
        }
        
        public override bool Equals(object obj)
        {
            // Identity is the key only: two objects with the same SeqNum are equal whatever their
            // other values, and two unsaved objects (both -1) are equal to each other.
            return obj != null && obj is ColorCost && ((ColorCost)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same SeqNum that Equals compares, so equal objects hash alike; changing
            // SeqNum while an object sits in a hash set or dictionary key breaks lookups.
            return SeqNum.GetHashCode();
        }

        public override bool ExistsInDatabase
        {
            // -1 is set by the constructors for unsaved objects, so any SeqNum of 0 or more counts
            // as saved.
            get { return SeqNum > -1; }
        }

	    /// <summary>
	    /// Called from Save's insert branch after BeginTransation on Save's command.
	    /// </summary>
	    protected override Object GetNextIdentity()
        {
            using(SqlCommand cmd = DbLogon.SqlCommand)
		    {
                // The next key is the highest SeqNum plus 1, for example 41 after a highest value
                // of 40. The locks are held to the end of Save's transaction, so no other insert
                // reads the same maximum.
                cmd.CommandText = "SELECT MAX([SeqNum])+1 FROM [dbo].[ColorCost] WITH(UPDLOCK, HOLDLOCK)";
                return Zenlavo.Utility.SqlHelper.ExecuteScalar<int>(cmd, 1);
            }
        }


		
    }
}
