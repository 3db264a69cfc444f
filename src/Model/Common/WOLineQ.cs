using System;
using System.Data;
using System.Data.SqlClient;
using NLog;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This class handles transactions with data in table WOLineQ.
	/// </summary>
	public class WOLineQ : AbstractModel, ICommentRecSeqnumProvider
	{
		/// <summary>
		/// Provides CommentRecordSeqNum for ICommentProvider interface.
        /// </summary>
		public int CommentRecordSeqNum => SeqNum;
		
		/// <summary>
		/// Logger instance.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(WOLineQ).FullName);

		/// <summary>
		/// Name of this table.
		/// </summary>
		public static readonly string TABLE = "WOLineQ";
		/// <summary>
		/// Name of column for property Inv_Num.
		/// </summary>
		public static readonly string CN_Inv_Num = "Inv_Num";
		/// <summary>
		/// Name of column for property Line_Num.
		/// </summary>
		public static readonly string CN_Line_Num = "Line_Num";
		/// <summary>
		/// Name of column for property Area.
		/// </summary>
		public static readonly string CN_Area = "Area";
		/// <summary>
		/// Name of column for property WoLineNum.
		/// </summary>
		public static readonly string CN_WoLineNum = "WoLineNum";
		/// <summary>
		/// Name of column for property Qty.
		/// </summary>
		public static readonly string CN_Qty = "Qty";
		/// <summary>
		/// Name of column for property Style.
		/// </summary>
		public static readonly string CN_Style = "Style";
		/// <summary>
		/// Name of column for property Units.
		/// </summary>
		public static readonly string CN_Units = "Units";
		/// <summary>
		/// Name of column for property Pr_Code.
		/// </summary>
		public static readonly string CN_Pr_Code = "Pr_Code";
		/// <summary>
		/// Name of column for property Rate.
		/// </summary>
		public static readonly string CN_Rate = "Rate";
		/// <summary>
		/// Name of column for property Color.
		/// </summary>
		public static readonly string CN_Color = "Color";
		/// <summary>
		/// Name of column for property InventNum.
		/// </summary>
		public static readonly string CN_InventNum = "InventNum";
		/// <summary>
		/// Name of column for property SeqNum.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		/// <summary>
		/// Name of column for property InsertedBy.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// Name of column for property InsertedDateTime.
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// Name of column for property LastChangedBy.
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// Name of column for property LastChangedDateTime.
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Max size for property Inv_Num.
		/// </summary>
		public static readonly int INV_NUM_SIZE = 8;
		/// <summary>
		/// Max size for property Area.
		/// </summary>
		public static readonly int AREA_SIZE = 50;
		/// <summary>
		/// Max size for property Style.
		/// </summary>
		public static readonly int STYLE_SIZE = 80;
		/// <summary>
		/// Max size for property Units.
		/// </summary>
		public static readonly int UNITS_SIZE = 5;
		/// <summary>
		/// Max size for property Pr_Code.
		/// </summary>
		public static readonly int PR_CODE_SIZE = 2;
		/// <summary>
		/// Max size for property Color.
		/// </summary>
		public static readonly int COLOR_SIZE = 80;
		/// <summary>
		/// Max size for property InventNum.
		/// </summary>
		public static readonly int INVENTNUM_SIZE = 49;
		/// <summary>
		/// Max size for property InsertedBy.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// Max size for property LastChangedBy.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Cached value for Inv_Num.
		/// </summary>
		private string _inv_Num;
		/// <summary>
		/// Cached value for Line_Num.
		/// </summary>
		private short _line_Num;
		/// <summary>
		/// Cached value for Area.
		/// </summary>
		private string _area;
		/// <summary>
		/// Cached value for WoLineNum.
		/// </summary>
		private short _woLineNum;
		/// <summary>
		/// Cached value for Qty.
		/// </summary>
		private double? _qty;
		/// <summary>
		/// Cached value for Style.
		/// </summary>
		private string _style;
		/// <summary>
		/// Cached value for Units.
		/// </summary>
		private string _units;
		/// <summary>
		/// Cached value for Pr_Code.
		/// </summary>
		private string _pr_Code;
		/// <summary>
		/// Cached value for Rate.
		/// </summary>
		private double? _rate;
		/// <summary>
		/// Cached value for Color.
		/// </summary>
		private string _color;
		/// <summary>
		/// Cached value for InventNum.
		/// </summary>
		private string _inventNum;
		/// <summary>
		/// Cached value for SeqNum.
		/// </summary>
		private int _seqNum;
		/// <summary>
		/// Cached value for InsertedBy.
		/// </summary>
		private string _insertedBy;
		/// <summary>
		/// Cached value for InsertedDateTime.
		/// </summary>
		private DateTime? _insertedDateTime;
		/// <summary>
		/// Cached value for LastChangedBy.
		/// </summary>
		private string _lastChangedBy;
		/// <summary>
		/// Cached value for LastChangedDateTime.
		/// </summary>
		private DateTime? _lastChangedDateTime;
		
		/// <summary>
		/// Base query for this class.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [WOLineQ].[Inv_Num],[WOLineQ].[Line_Num],[WOLineQ].[Area],[WOLineQ].[WoLineNum],[WOLineQ].[Qty],[WOLineQ].[Style],[WOLineQ].[Units],[WOLineQ].[Pr_Code],[WOLineQ].[Rate],[WOLineQ].[Color],[WOLineQ].[InventNum],[WOLineQ].[SeqNum],[WOLineQ].[InsertedBy],[WOLineQ].[InsertedDateTime],[WOLineQ].[LastChangedBy],[WOLineQ].[LastChangedDateTime] FROM [dbo].[WOLineQ] WITH(NOLOCK) ";
		
		/// <summary>
		/// Overrides FriendlyName in AbstractModel.
		/// </summary>
		public override string FriendlyNameOverride => "Work Order Line";
			
		/// <summary>
		/// Override FriendlyIdentity in AbstractModel.
		/// </summary>
        public override string FriendlyIdentityOverride => WoLineNum.ToString();

        /// <summary>
		/// Returns data validator for WOLineQValidator.
		/// </summary>
		public override IDataValidator GetDataValidator()
		{
			// Delete passes ModelOperation.Delete to this validator and Save passes Update or
			// Insert, so the rules can differ by operation.
			return new Validation.Common.WOLineQValidator(this);
		}
			
        /// <summary>
		/// Static get by invoice number.
		/// </summary>
		public static List<WOLineQ> Get(string invoiceNumber)
		{
			// Any failure is logged and an empty list is returned. Callers cannot tell an error
			// apart from an invoice that has no lines.
			var wolineq_s = new List<WOLineQ>();
			try
			{
				// create query
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Inv_Num]=@InvNum";
					SqlHelper.AddWithValue(cmd, "@InvNum", invoiceNumber);
					
					// iterate
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							wolineq_s.Add(new WOLineQ(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// guarantee to return empty list
				wolineq_s = new List<WOLineQ>();
			}
			return wolineq_s;
		}
		  /// <summary>
		/// Static get by invoice number and line number.
		/// </summary>
		public static List<WOLineQ> Get(string invoiceNumber, short inLineNum)
		{
			
			// Any failure is logged and an empty list is returned, the same as when no row
			// matches.
			var wolineq_s = new List<WOLineQ>();
			try
			{
				// create query
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Inv_Num]=@InvNum and [Line_Num] = @Line_Num";
					SqlHelper.AddWithValue(cmd, "@InvNum", invoiceNumber);
					SqlHelper.AddWithValue(cmd, "@Line_Num", inLineNum);
					// iterate
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							wolineq_s.Add(new WOLineQ(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// guarantee to return empty list
				wolineq_s = new List<WOLineQ>();
			}
			return wolineq_s;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public WOLineQ() : base()
		{
			// Each property and its cached field get the same starting value, so a new instance
			// shows no pending changes. The parameterless constructor is the only one that passes
			// true to AddOnInit. The others pass false.
			Inv_Num = _inv_Num = string.Empty;
			Line_Num = _line_Num = 0;
			Area = _area = string.Empty;
			WoLineNum = _woLineNum = 0;
			Qty = _qty = null;
			Style = _style = string.Empty;
			Units = _units = null;
			Pr_Code = _pr_Code = string.Empty;
			Rate = _rate = null;
			Color = _color = string.Empty;
			InventNum = _inventNum = string.Empty;
			SeqNum = _seqNum = 0;
			InsertedBy = _insertedBy = string.Empty;
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = string.Empty;
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}
		
		/// <summary>
		/// Clone Constructor. Does not clone primary keys unless clearPrimaryKey is false.
		/// </summary>
		public WOLineQ(WOLineQ wolineq, bool clearPrimaryKey = true) : this()
		{
			if (wolineq != null)
			{
				Pr_Code = _pr_Code = wolineq.Pr_Code;
				InventNum = _inventNum = wolineq.InventNum;
				InsertedBy = _insertedBy = wolineq.InsertedBy;
				InsertedDateTime = _insertedDateTime = wolineq.InsertedDateTime;
				LastChangedBy = _lastChangedBy = wolineq.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = wolineq.LastChangedDateTime;
                Inv_Num = _inv_Num = wolineq.Inv_Num;
                Line_Num = _line_Num = wolineq.Line_Num;
                Area = _area = wolineq.Area;
                WoLineNum = _woLineNum = wolineq.WoLineNum;
                Qty = _qty = wolineq.Qty;
				Style = _style = wolineq.Style;
				Units = _units = wolineq.Units;
				Rate = _rate = wolineq.Rate;
				Color = _color = wolineq.Color;
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = wolineq.SeqNum;
				}
				AddOnInit(false);
			}			
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		internal WOLineQ(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Constructor. Copies WoLine data.
		/// </summary>
		public WOLineQ(WoLine woLine) : this()
		{
			if (woLine != null)
			{
                Line_Num = _line_Num = woLine.Line_Num;
                Area = _area = woLine.Area;
                WoLineNum = _woLineNum = woLine.WoLineNum;
                Qty = _qty = woLine.Qty;
				Style = _style = woLine.Style;
				Units = _units = woLine.Units;
				Pr_Code = _pr_Code = woLine.Pr_Code;
				Rate = _rate = woLine.Rate;
				Color = _color = woLine.Color;
				InventNum = _inventNum = woLine.InventNum;
				AddOnInit(false);
			}			
		}

		/// <summary>
		/// Initializer from SqlDataReader
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Column ordinals follow the column order in BASE_QUERY, so the two must be changed
			// together. Setting both the property and the cached field marks the loaded values as
			// unchanged.
			Inv_Num = _inv_Num = rs.GetString(0).EvalStringIgnoreTab();
			Line_Num = _line_Num = rs.GetInt16(1);
			Area = _area = rs.GetString(2).EvalStringIgnoreTab();
			WoLineNum = _woLineNum = rs.GetInt16(3);
			Qty = _qty = SqlHelper.GetNullableDouble(rs, 4);
			Style = _style = rs.GetString(5).EvalStringIgnoreTab();
			Units = _units = SqlHelper.GetNullableString(rs, 6);
			Pr_Code = _pr_Code = rs.GetString(7).EvalStringIgnoreTab();
			Rate = _rate = SqlHelper.GetNullableDouble(rs, 8);
			Color = _color = rs.GetString(9).EvalStringIgnoreTab();
			InventNum = _inventNum = rs.GetString(10).EvalStringIgnoreTab();
			SeqNum = _seqNum = rs.GetInt32(11);
			InsertedBy = _insertedBy = rs.GetString(12).EvalStringIgnoreTab();
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
			LastChangedBy = _lastChangedBy = rs.GetString(14).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
		}
		
		/// <summary>
		/// Merges another WOLineQ into this one, overwriting if needed.
		/// </summary>
		public void Merge(WOLineQ wolineq)
		{
			if (wolineq != null)
			{
				Inv_Num = wolineq.Inv_Num;
				Line_Num = wolineq.Line_Num;
				Area = wolineq.Area;
				WoLineNum = wolineq.WoLineNum;
				Qty = wolineq.Qty;
				Style = wolineq.Style;
				Units = wolineq.Units;
				Pr_Code = wolineq.Pr_Code;
				Rate = wolineq.Rate;
				Color = wolineq.Color;
				InventNum = wolineq.InventNum;
				InsertedBy = wolineq.InsertedBy;
				InsertedDateTime = wolineq.InsertedDateTime;
				LastChangedBy = wolineq.LastChangedBy;
				LastChangedDateTime = wolineq.LastChangedDateTime;
			}
			// AddOnInit(false) runs even when the argument is null.
			AddOnInit(false);
		}
		
		/// <summary>
		/// Property for Inv_Num.
		/// Backend type: VARCHAR(8)
		/// Nullable: False
		/// </summary>
		public string Inv_Num {get; set;}
		
		/// <summary>
		/// Property for Line_Num.
		/// Backend type: SMALLINT
		/// Nullable: False
		/// </summary>
		public short Line_Num {get; set;}
		
		/// <summary>
		/// Property for Area.
		/// Backend type: VARCHAR(50)
		/// Nullable: False
		/// </summary>
		public string Area {get; set;}
		
		/// <summary>
		/// Property for WoLineNum.
		/// Backend type: SMALLINT
		/// Nullable: False
		/// </summary>
		public short WoLineNum {get; set;}
		
		/// <summary>
		/// Property for Qty.
		/// Backend type: FLOAT
		/// Nullable: True
		/// </summary>
		public double? Qty {get; set;}
		
		/// <summary>
		/// Property for Style.
		/// Backend type: VARCHAR(80)
		/// Nullable: False
		/// </summary>
		public string Style {get; set;}
		
		/// <summary>
		/// Property for Units.
		/// Backend type: VARCHAR(5)
		/// Nullable: True
		/// </summary>
		public string Units {get; set;}
		
		/// <summary>
		/// Property for Pr_Code.
		/// Backend type: VARCHAR(2)
		/// Nullable: False
		/// </summary>
		public string Pr_Code {get; set;}
		
		/// <summary>
		/// Property for Rate.
		/// Backend type: FLOAT
		/// Nullable: True
		/// </summary>
		public double? Rate {get; set;}
		
		/// <summary>
		/// Property for Color.
		/// Backend type: VARCHAR(80)
		/// Nullable: False
		/// </summary>
		public string Color {get; set;}
		
		/// <summary>
		/// Property for InventNum.
		/// Backend type: VARCHAR(49)
		/// Nullable: False
		/// </summary>
		public string InventNum {get; set;}
		
		/// <summary>
		/// Property for SeqNum.
		/// Backend type: INT
		/// Nullable: False
		/// </summary>
		public int SeqNum {get; internal set;}
		
		/// <summary>
		/// Property for InsertedBy.
		/// Backend type: VARCHAR(100)
		/// Nullable: False
		/// </summary>
		public string InsertedBy {get; internal set;}
		
		/// <summary>
		/// Property for InsertedDateTime.
		/// Backend type: DATETIME
		/// Nullable: True
		/// </summary>
		public DateTime? InsertedDateTime {get; internal set;}
		
		/// <summary>
		/// Property for LastChangedBy.
		/// Backend type: VARCHAR(100)
		/// Nullable: False
		/// </summary>
		public string LastChangedBy {get; internal set;}
		
		/// <summary>
		/// Property for LastChangedDateTime.
		/// Backend type: DATETIME
		/// Nullable: True
		/// </summary>
		public DateTime? LastChangedDateTime {get; internal set;}
				
		/// <summary>
		/// Returns true if instance is associated with a record in the database.
		/// </summary>
		public override bool ExistsInDatabase => SeqNum != 0;

        /// <summary>
        /// Returns true if instance is not yet associated with a record in the database.
        /// </summary>
        public override bool IsInsert => !ExistsInDatabase;

        /// <summary>
        /// Default implementation of FriendlyIdentity
        /// </summary>
        public override string DefaultFriendlyIdentity
		{
			get
			{
				// The friendly identity is the record key. FriendlyIdentityOverride supplies
				// WoLineNum instead.
				return SeqNum.ToString();
			}
		}

		/// <summary>
        /// Default implementation of FriendlyName
        /// </summary>
		public override string DefaultFriendlyName => TABLE;

        /// <summary>
        /// Save method. Will insert db row if no primary key, else update.
        /// Validation can be skipped by specifying true for skipValidation.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
		{
            // The response is created inside each branch, so an update and an insert each report
            // their own operation type to the validator and to the PreSave and PostSave hooks.
            OperationResponseList response = null;
            IDataValidator val = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// If exists, update, else insert:
					if (ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						// validation
						if (!skipValidation)
						{
							val = GetDataValidator();
							response.Validation = val.Validate(ModelOperation.Update);
						}
						if (!response.IsError)
						{
							// create update command
							bool first = true;
							bool dirty = false;
							cmd.CommandText = "UPDATE [dbo].[WOLineQ] SET ";
							// Each property is compared with its cached field, which holds the
							// value last read from or written to the database. Only columns that
							// differ are added to the SET list, so unchanged columns are never
							// rewritten.
							if (Inv_Num != _inv_Num)
							{
								// String
								cmd.CommandText += (first?"":",") + "[Inv_Num]=@Inv_Num";
								SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE,
									EvalSqlString(false, true, Inv_Num));
								dirty = true;
								first = false;
							}
							if (Line_Num != _line_Num)
							{
								// Short --> Int16. Int value as param
								cmd.CommandText += (first?"":",") + "[Line_Num]=@Line_Num";
								SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
								dirty = true;
								first = false;
							}
							if (Area != _area)
							{
								// String
								cmd.CommandText += (first?"":",") + "[Area]=@Area";
								SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE,
									EvalSqlString(false, true, Area));
								dirty = true;
								first = false;
							}
							if (WoLineNum != _woLineNum)
							{
								// Short --> Int16. Int value as param
								cmd.CommandText += (first?"":",") + "[WoLineNum]=@WoLineNum";
								SqlHelper.AddWithValue(cmd, "@WoLineNum", WoLineNum);
								dirty = true;
								first = false;
							}
							if (Qty != _qty)
							{
								// Double
								cmd.CommandText += (first?"":",") + "[Qty]=@Qty";
								SqlHelper.AddWithValue(cmd, "@Qty", Qty);
								dirty = true;
								first = false;
							}
							if (Style != _style)
							{
								// String
								cmd.CommandText += (first?"":",") + "[Style]=@Style";
								SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE,
									EvalSqlString(false, true, Style));
								dirty = true;
								first = false;
							}
							if (Units != _units)
							{
								// String
								cmd.CommandText += (first?"":",") + "[Units]=@Units";
								// Units is the only nullable string column, and it is the only one
								// passed to EvalSqlString with true as the first argument. Every
								// non-nullable string passes false.
								SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE,
									EvalSqlString(true, true, Units));
								dirty = true;
								first = false;
							}
							if (Pr_Code != _pr_Code)
							{
								// String
								cmd.CommandText += (first?"":",") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE,
									EvalSqlString(false, true, Pr_Code));
								dirty = true;
								first = false;
							}
							if (Rate != _rate)
							{
								// Double
								cmd.CommandText += (first?"":",") + "[Rate]=@Rate";
								SqlHelper.AddWithValue(cmd, "@Rate", Rate);
								dirty = true;
								first = false;
							}
							if (Color != _color)
							{
								// String
								cmd.CommandText += (first?"":",") + "[Color]=@Color";
								SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE,
									EvalSqlString(false, true, Color));
								dirty = true;
								first = false;
							}
							if (InventNum != _inventNum)
							{
								// String
								cmd.CommandText += (first?"":",") + "[InventNum]=@InventNum";
								SqlHelper.AddWithValue(cmd, "@InventNum", SqlDbType.VarChar, INVENTNUM_SIZE,
									EvalSqlString(false, true, InventNum));
								dirty = true;
								first = false;
							}
							// This WHERE clause is appended even when nothing changed. In that
							// case the command is never run, because dirty stays false.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// check lastchangeddatetime to prevent data overwrites.
							if (LastChangedDateTime == null)
							{
								// A record never changed since insert holds NULL here. "= NULL"
								// would match nothing in SQL, so IS NULL is used instead.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// execute query
							if (dirty)
							{
								// The 1 is the number of rows the update is expected to touch. A
								// stale LastChangedDateTime makes the count 0.
								SqlResponse sqlr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1); // expecting only 1 row updated
								response.AddResult("Save", sqlr);
								if (!sqlr.IsError)
								{
									// Refresh re-reads the row, so the cached fields match the
									// database again. It also picks up the new
									// LastChangedDateTime, which the next save needs for its
									// check.
									Refresh();
								}
							}
							PostSave(response, skipValidation);
						}
					}
					else
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						// validation
						if (!skipValidation)
						{
							val = GetDataValidator();
							response.Validation = val.Validate(ModelOperation.Insert);
						}
						// proceed if validation OK or skipped
						if (!response.IsError)
						{
							// SeqNum and the four audit columns are left out of the insert. The
							// database supplies them and Refresh reads them back.
							cmd.CommandText = "INSERT INTO [dbo].[WOLineQ] "
								+ "([Inv_Num],[Line_Num],[Area],[WoLineNum],[Qty],[Style],[Units],[Pr_Code],[Rate],[Color],[InventNum]) " 
								+ "VALUES (@Inv_Num,@Line_Num,@Area,@WoLineNum,@Qty,@Style,@Units,@Pr_Code,@Rate,@Color,@InventNum)";
							SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar,INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
							SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
							SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar,AREA_SIZE, EvalSqlString(false, true, Area));
							SqlHelper.AddWithValue(cmd, "@WoLineNum", WoLineNum);
							SqlHelper.AddWithValue(cmd, "@Qty", Qty);
							SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar,STYLE_SIZE, EvalSqlString(false, true, Style));
							SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar,UNITS_SIZE, EvalSqlString(true, true, Units));
							SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar,PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
							SqlHelper.AddWithValue(cmd, "@Rate", Rate);
							SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar,COLOR_SIZE, EvalSqlString(false, true, Color));
							SqlHelper.AddWithValue(cmd, "@InventNum", SqlDbType.VarChar,INVENTNUM_SIZE, EvalSqlString(false, true, InventNum));
							
							// execute insert
							SqlResponse sqlr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sqlr);
							if (!sqlr.IsError)
							{
								// SeqNum must be set from the returned identity before Refresh,
								// because Refresh looks the row up by SeqNum. With SeqNum still 0
								// it would find nothing.
								SeqNum = sqlr.Identity;
								Refresh();
							}
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
			}
            return response;
		}

    	/// <summary>
		/// Refresh method.
		/// </summary>
        public override bool Refresh()
		{
    		bool refreshed = false;
			try
			{
				// create query
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// On success, both the properties and the cached fields are overwritten, which
					// discards any unsaved local edits. It returns false when the row is gone or
					// the query fails. In either case the instance is left unchanged.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					// execute query
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				refreshed = false;
			}
			return refreshed;
		}
		
 		/// <summary>
		/// Static get by primary key.
		/// </summary>
		public static WOLineQ Get(int SeqNum)
		{
            // Returns null both when no row has this SeqNum and when the query fails.
            WOLineQ wolineq = null;
			try
			{
				// create query
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					
					// execute query
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							wolineq = new WOLineQ(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				wolineq = null;
			}
            return wolineq;
		}

 		/// <summary>
		/// Static get by List<int> of SeqNum.
		/// </summary>
		public static List<WOLineQ> Get(List<int> SeqNum)
		{
            var wolineq_s = new List<WOLineQ>();
			try
			{
				// create query
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The helper appends the IN list on [SeqNum] to this WHERE, with one parameter
					// per id. Any failure yields an empty list.
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
					
					// iterate
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							wolineq_s.Add(new WOLineQ(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// guarantee to return empty list
				wolineq_s = new List<WOLineQ>();
			}
            return wolineq_s;
		}

		/// <summary>
		/// Reset model to last cached sample of database field values, "undoing" local changes.
		/// </summary>
		public void ResetFromCached()
		{
			// SeqNum and the audit fields are restored as well. After a Delete, this therefore
			// puts back the cleared values, not the deleted row's values.
			Inv_Num = _inv_Num;
			Line_Num = _line_Num;
			Area = _area;
			WoLineNum = _woLineNum;
			Qty = _qty;
			Style = _style;
			Units = _units;
			Pr_Code = _pr_Code;
			Rate = _rate;
			Color = _color;
			InventNum = _inventNum;
			SeqNum = _seqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Delete method.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator val = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// validation
					if (!skipValidation)
					{
						val = GetDataValidator();
						response.Validation = val.Validate(ModelOperation.Delete);
					}
					// proceed if validation OK or skipped
					if (!response.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[WOLineQ] WHERE [SeqNum]=@SeqNum";

						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sqlr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlr);
						// PostDelete runs whether or not the delete succeeded. The key is cleared
						// only on success.
						PostDelete(response);
						if (!sqlr.IsError)
						{
							// Clearing the key and audit fields makes the instance count as new,
							// so a later Save inserts it again rather than updating a missing row.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = string.Empty;
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = string.Empty;
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				response.AddResult("Delete", ex);
			}
            return response;
		}

		/// <summary>
		/// ToString method.
		/// </summary>
		public override string ToString()
		{
			return "WOLineQ";
		}

		/// <summary>
		/// Determines if this instance is equal to the given object.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Equality depends only on SeqNum. All unsaved instances, which have SeqNum 0, are
			// equal to each other and share one hash code.
			return obj != null && obj is WOLineQ && ((WOLineQ)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
	}
}
