using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using NLog;

using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;


namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Model object for the table [WoLine].
	/// </summary>
	public class WoLine : AbstractModel, ICommentRecSeqnumProvider
	{
		#region logging
		private static readonly NLog.Logger LOG = LogManager.GetCurrentClassLogger();
		#endregion logging

		#region cached database values
		private string _inv_Num;
		private short _line_Num;
		private string _area;
		private short _woLineNum;
		private double _qty;
		private string _style;
		private string _units;
		private string _pr_Code;
		private double _rate;
		private string _color;
		private string _inventNum;
		private int _seqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion cached database values

		#region attributes
		///<summary>
		/// Friendly table name: WoLine 
		///</summary>
		public static readonly string TABLE = "WoLine";

		///<summary>
		/// Column name: Inv_Num, .Net type: String, DB type: varchar  
		///</summary>]>
		public static readonly string CN_Inv_Num = "Inv_Num";

		///<summary>
		/// Column name: Line_Num, .Net type: Int16, DB type: SmallInt  
		///</summary>]>
		public static readonly string CN_Line_Num = "Line_Num";

		///<summary>
		/// Column name: Area, .Net type: String, DB type: varchar  
		///</summary>]>
		public static readonly string CN_Area = "Area";

		///<summary>
		/// Column name: WoLineNum, .Net type: Int16, DB type: SmallInt  
		///</summary>]>
		public static readonly string CN_WoLineNum = "WoLineNum";

		///<summary>
		/// Column name: Qty, .Net type: Double, DB type: Float  
		///</summary>]>
		public static readonly string CN_Qty = "Qty";

		///<summary>
		/// Column name: Style, .Net type: String, DB type: varchar  
		///</summary>]>
		public static readonly string CN_Style = "Style";

		///<summary>
		/// Column name: Units, .Net type: String, DB type: varchar  
		///</summary>]>
		public static readonly string CN_Units = "Units";

		///<summary>
		/// Column name: Pr_Code, .Net type: String, DB type: varchar  
		///</summary>]>
		public static readonly string CN_Pr_Code = "Pr_Code";

		///<summary>
		/// Column name: Rate, .Net type: Double, DB type: Float  
		///</summary>]>
		public static readonly string CN_Rate = "Rate";

		///<summary>
		/// Column name: Color, .Net type: String, DB type: varchar  
		///</summary>]>
		public static readonly string CN_Color = "Color";

		///<summary>
		/// Column name: InventNum, .Net type: String, DB type: varchar  
		///</summary>]>
		public static readonly string CN_InventNum = "InventNum";

		///<summary>
		/// Column name: SeqNum, .Net type: Int32, DB type: Int  
		///</summary>]>
		public static readonly string CN_SeqNum = "SeqNum";
		///<summary>
		/// Column name: InsertedBy, .Net type: String, DB type: varchar  
		///</summary>]>
		public static readonly string CN_InsertedBy = "InsertedBy";

		///<summary>
		/// Column name: InsertedDateTime, .Net type: DateTime?, DB type: DateTime  
		///</summary>]>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		///<summary>
		/// Column name: LastChangedBy, .Net type: String, DB type: varchar  
		///</summary>]>
		public static readonly string CN_LastChangedBy = "LastChangedBy";

		///<summary>
		/// Column name: LastChangedDateTime, .Net type: DateTime?, DB type: DateTime  
		///</summary>]>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		///<summary>
		/// Column length of <see cref="Inv_Num" />: 8 
		///</summary>
		public static readonly int INV_NUM_SIZE = 8;
		///<summary>
		/// Column length of <see cref="Area" />: 50 
		///</summary>
		public static readonly int AREA_SIZE = 50;
		///<summary>
		/// Column length of <see cref="Style" />: 80 
		///</summary>
		public static readonly int STYLE_SIZE = 80;
		///<summary>
		/// Column length of <see cref="Units" />: 5 
		///</summary>
		public static readonly int UNITS_SIZE = 5;
		///<summary>
		/// Column length of <see cref="Pr_Code" />: 2 
		///</summary>
		public static readonly int PR_CODE_SIZE = 2;
		///<summary>
		/// Column length of <see cref="Color" />: 80 
		///</summary>
		public static readonly int COLOR_SIZE = 80;
		///<summary>
		/// Column length of <see cref="InventNum" />: 48 
		///</summary>
		public static readonly int INVENTNUM_SIZE = 48;
		///<summary>
		/// Column length of <see cref="InsertedBy" />: 100 
		///</summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		///<summary>
		/// Column length of <see cref="LastChangedBy" />: 100 
		///</summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion attributes

		#region base queries
		internal static string BASE_QUERY = @"SELECT [WoLine].[Inv_Num],[WoLine].[Line_Num],[WoLine].[Area],[WoLine].[WoLineNum],[WoLine].[Qty],[WoLine].[Style],[WoLine].[Units],[WoLine].[Pr_Code],[WoLine].[Rate],[WoLine].[Color],[WoLine].[InventNum],[WoLine].[SeqNum],[WoLine].[InsertedBy],[WoLine].[InsertedDateTime],[WoLine].[LastChangedBy],[WoLine].[LastChangedDateTime] FROM [dbo].[WoLine] WITH(NOLOCK) ";
		#endregion base queries

		#region custom get methods

public int CommentRecordSeqNum
{
    get
    {
        // Comments are tied to this line through SeqNum, so a line has no usable value here until
        // it is saved.
        return this.SeqNum;
    }
}

        public override string FriendlyNameOverride
        {
            get
            {
                return "Work Order Line";
            }
        }

        public override string FriendlyIdentityOverride
        {
            get
            {
                // The display identity is WoLineNum, not the key. DefaultFriendlyIdentity below
                // uses SeqNum.
                return this.WoLineNum.ToString();
            }
        }

        public override IDataValidator GetDataValidator()
        {
            return new WoLineValidator(this);
        }

		/// <summary>
		/// Gets the WoLine records for the invoice number.
		/// </summary>
		public static List<WoLine> Get(string invoiceNumber)
		{
			List<WoLine> woLineCollection = new List<WoLine>();

			try
			{
				// A null, empty or blank invoice number returns an empty list without querying.
				if (!string.IsNullOrWhiteSpace(invoiceNumber))
				{
					using (SqlCommand cmd = DbLogon.SqlCommand)
					{
						cmd.CommandText = BASE_QUERY +
							@" WHERE [Inv_Num]=@InvNum";
						SqlHelper.AddWithValue(cmd, "@InvNum", invoiceNumber);

						using (SqlDataReader rs = cmd.ExecuteReader())
						{
							while (rs.Read())
							{
								woLineCollection.Add(
									new WoLine(rs)
								);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// After an error the result is an empty list, so callers cannot tell a failure
				// from an invoice with no lines.
				woLineCollection = new List<WoLine>();
			}

			return woLineCollection;
		}

		/// <summary>
		/// Gets the WoLine records for the invoice number and line number.
		/// </summary>
		public static List<WoLine> Get(string invoiceNumber, short inLineNum)
		{
			List<WoLine> woLineCollection = new List<WoLine>();

			try
			{
				// Unlike the invoice-only overload, this one sends the query even for a blank
				// invoice number.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						@" WHERE [Inv_Num]=@InvNum and [Line_Num] = @Line_Num";
					SqlHelper.AddWithValue(cmd, "@InvNum", invoiceNumber);
					SqlHelper.AddWithValue(cmd, "@Line_Num", inLineNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							woLineCollection.Add(
								new WoLine(rs)
							);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				woLineCollection = new List<WoLine>();
			}

			return woLineCollection;
		}

		/// <summary>
		/// Gets the largest area in the wo line.
		/// </summary>
		public static string GetLargestArea(string invoiceNumber, short inLineNum)
		{
            string largestAreaName = string.Empty;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// "Largest" means the row with the highest Qty. On equal Qty, TOP 1 without a
					// tie-breaker may return either row.
					cmd.CommandText = 
						"SELECT Top 1 [Area] FROM WOLine " +
						  "WHERE [Inv_Num]=@InvNum and [Line_Num] = @Line_Num " + 
						  "Order by [Qty] desc";
					SqlHelper.AddWithValue(cmd, "@InvNum", invoiceNumber);
					SqlHelper.AddWithValue(cmd, "@Line_Num", inLineNum);
                    // When no row matches or an error is logged, the result stays string.Empty.
                    largestAreaName = SqlHelper.ExecuteScalar<string>(cmd, string.Empty);
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
			}

			return largestAreaName;
		}

		#endregion custom get methods

		#region constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public WoLine()
		{
			// Each property and its cached copy get the same value, so a new object has no pending
			// changes. Strings start as "" rather than null.
			this._inv_Num = this.Inv_Num = "";
			this._line_Num = this.Line_Num = 0;
			this._area = this.Area = "";
			this._woLineNum = this.WoLineNum = 0;
			this._qty = this.Qty = 0;
			this._style = this.Style = "";
			this._units = this.Units = "";
			this._pr_Code = this.Pr_Code = "";
			this._rate = this.Rate = 0;
			this._color = this.Color = "";
			this._inventNum = this.InventNum = "";
			this._seqNum = this.SeqNum = 0;
			this._insertedBy = this.InsertedBy = "";
			this._insertedDateTime = this.InsertedDateTime = null;
			this._lastChangedBy = this.LastChangedBy = "";
			this._lastChangedDateTime = this.LastChangedDateTime = null;
			this.AddOnInit(true);
		}

		/// <summary>
		/// Constructor, creates a new model object from another model object.
		/// </summary>
		/// <param name="woline"></param>
		/// <param name="clearPrimaryKey">If clearPrimaryKey is true, will not copy the Id</param>
		public WoLine(WoLine woline, bool clearPrimaryKey = true) : this()
		{
			if (woline != null)
			{
				this.Inv_Num = this._inv_Num = woline.Inv_Num;
				this.Line_Num = this._line_Num = woline.Line_Num;
				this.Area = this._area = woline.Area;
				this.WoLineNum = this._woLineNum = woline.WoLineNum;
				this.Qty = this._qty = woline.Qty;
				this.Style = this._style = woline.Style;
				this.Units = this._units = woline.Units;
				this.Pr_Code = this._pr_Code = woline.Pr_Code;
				this.Rate = this._rate = woline.Rate;
				this.Color = this._color = woline.Color;
				this.InventNum = this._inventNum = woline.InventNum;

				// With the default true, SeqNum stays 0 and saving the copy inserts a new row. The
				// audit values are still copied.
				if (!clearPrimaryKey)
				{
					this.SeqNum = this._seqNum = woline.SeqNum;
				}

				this.InsertedBy = this._insertedBy = woline.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = woline.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = woline.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = woline.LastChangedDateTime;
				this.AddOnInit(false);
			}
		}

		/// <summary>
		/// Constructor used when creating objects from DB result set.
		/// </summary>
		/// <param name="rs">The SqlDataReader to create this from.</param>
		internal WoLine(SqlDataReader rs) : this()
		{
			this.Init(rs);
			this.AddOnInit(false);
		}

		/// <summary>
		/// Constructor used to create objects from WOLineQ model.
		/// </summary>
		/// <param name="woLineq">The existing model object to create this from.</param>
		public WoLine(WOLineQ woLineq) : this()
		{
			// Inv_Num is not taken from the source and stays "". A null Qty or Rate becomes 0.
			if (woLineq != null)
			{
				this.Line_Num = this._line_Num = woLineq.Line_Num;
				this.Area = this._area = woLineq.Area;
				this.WoLineNum = this._woLineNum = woLineq.WoLineNum;
				// The fallback to 0 is needed because Qty here is non-nullable.
				this.Qty = this._qty = woLineq.Qty ?? 0;
				this.Style = this._style = woLineq.Style;
				this.Units = this._units = woLineq.Units;
				this.Pr_Code = this._pr_Code = woLineq.Pr_Code;
				this.Rate = this._rate = woLineq.Rate ?? 0;
				this.Color = this._color = woLineq.Color;
				this.InventNum = this._inventNum = woLineq.InventNum;
				this.AddOnInit(false);
			}
		}

		/// <summary>
		/// Initializes the object from the current row of a result set.
		/// </summary>
		/// <param name="rs">The SqlDataReader to read from.</param>
		private void Init(SqlDataReader rs)
		{
			// Ordinals 0 to 15 follow the column order of BASE_QUERY, so change both together.
			// GetString and the other typed getters throw on a NULL value, so only columns 13 and
			// 15 may be NULL.
			this.Inv_Num = this._inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			this.Line_Num = this._line_Num = rs.GetInt16(1);
			this.Area = this._area = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.WoLineNum = this._woLineNum = rs.GetInt16(3);
			this.Qty = this._qty = rs.GetDouble(4);
			this.Style = this._style = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.Units = this._units = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.Pr_Code = this._pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.Rate = this._rate = rs.GetDouble(8);
			this.Color = this._color = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.InventNum = this._inventNum = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.SeqNum = this._seqNum = rs.GetInt32(11);
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
		}

		/// <summary>
		/// Copies the model passed in to this model.
		/// </summary>
		/// <param name="woline"></param>
		public void Merge(WoLine woline)
		{
			// Only the properties are set; the cached values are left as they were. Every merged
			// value that differs from them therefore counts as a change on the next Save. SeqNum
			// is not copied.
			if (woline != null)
			{
				this.Inv_Num = woline.Inv_Num;
				this.Line_Num = woline.Line_Num;
				this.Area = woline.Area;
				this.WoLineNum = woline.WoLineNum;
				this.Qty = woline.Qty;
				this.Style = woline.Style;
				this.Units = woline.Units;
				this.Pr_Code = woline.Pr_Code;
				this.Rate = woline.Rate;
				this.Color = woline.Color;
				this.InventNum = woline.InventNum;
				this.InsertedBy = woline.InsertedBy;
				this.InsertedDateTime = woline.InsertedDateTime;
				this.LastChangedBy = woline.LastChangedBy;
				this.LastChangedDateTime = woline.LastChangedDateTime;
			}

			// This runs even when woline is null.
			this.AddOnInit(false);
		}
		#endregion constructors

		#region properties

		public string Inv_Num { get; set; }

		public Int16 Line_Num { get; set; }

		public string Area { get; set; }

		public Int16 WoLineNum { get; set; }

		public double Qty { get; set; }

		public string Style { get; set; }

		public string Units { get; set; }

		public string Pr_Code { get; set; }

		public double Rate { get; set; }

		public string Color { get; set; }

		public string InventNum { get; set; }

		/// <summary>
		/// Key and audit values can be set only within this assembly. They normally come from the
		/// database through Init.
		/// </summary>
		public Int32 SeqNum { get; internal set; }

		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Returns <c>true</c> when this object exists in the database.
		/// </summary>
		public override bool ExistsInDatabase
		{
			// SeqNum 0 marks an object that has not been stored. Every constructor except the
			// reader one leaves it at 0.
			get { return this.SeqNum != 0; }
		}

		/// <summary>
		/// Returns true if an insert operation, false if update operation
		/// </summary>
		public override bool IsInsert
		{
			get { return !this.ExistsInDatabase; }
		}

		/// <summary>
		/// The default friendly identity for this object, the Id by default.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}

		/// <summary>
		/// The default type of this object, e.g. Table names.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}
		#endregion properties

		#region DataAccessMethods


		/// <summary>
		/// Orchestrates the save (insert or update) operation.
		/// </summary>
		/// <param name="skipValidation">Skips validation logic when <c>true</c>.</param>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList orl = null;
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
            // PreSave runs before validation, so changes it makes are validated and included in
            // the SET diff.
            orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            this.PreSave(orl,skipValidation);
						if (!skipValidation)
						{
							dataValidator = this.GetDataValidator();
							orl.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						// Validation errors stop the write, but PreSave has already run by this
						// point.
						if (!orl.IsError) // only call if no validation errrors. 
						{
							bool firstUpdateField = true;
							bool anyUpdates = false;

							cmd.CommandText = @"UPDATE [dbo].[WoLine] SET ";

							// Each property is compared with the value cached at the last load,
							// and only changed columns go into SET. firstUpdateField puts a comma
							// before every column but the first. For example, if only Qty and Rate
							// changed, the text is "UPDATE [dbo].[WoLine] SET
							// [Qty]=@Qty,[Rate]=@Rate WHERE [SeqNum]=@SeqNum AND ...".
							if (this.Inv_Num != this._inv_Num)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[Inv_Num]=@Inv_Num";
								SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Inv_Num)); // Validated for nulls on save
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.Line_Num != this._line_Num)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[Line_Num]=@Line_Num";
								SqlHelper.AddWithValue(cmd, "@Line_Num", this.Line_Num);
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.Area != this._area)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[Area]=@Area";
								SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Area)); // Validated for nulls on save
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.WoLineNum != this._woLineNum)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[WoLineNum]=@WoLineNum";
								SqlHelper.AddWithValue(cmd, "@WoLineNum", this.WoLineNum);
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.Qty != this._qty)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[Qty]=@Qty";
								SqlHelper.AddWithValue(cmd, "@Qty", this.Qty);
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.Style != this._style)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[Style]=@Style";
								SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Style)); // Validated for nulls on save
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.Units != this._units)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[Units]=@Units";
								SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Units)); // Validated for nulls on save
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.Pr_Code != this._pr_Code)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Pr_Code)); // Validated for nulls on save
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.Rate != this._rate)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[Rate]=@Rate";
								SqlHelper.AddWithValue(cmd, "@Rate", this.Rate);
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.Color != this._color)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[Color]=@Color";
								SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Color)); // Validated for nulls on save
								anyUpdates = true;
								firstUpdateField = false;
							}
							if (this.InventNum != this._inventNum)
							{
								cmd.CommandText += (firstUpdateField ? "" : @",") + @"[InventNum]=@InventNum";
								SqlHelper.AddWithValue(cmd, "@InventNum", SqlDbType.VarChar, INVENTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InventNum)); // Validated for nulls on save
								anyUpdates = true;
								firstUpdateField = false;
							}



							// The row is matched by key and by the LastChangedDateTime this object
							// last loaded. If another save has changed that column since, the
							// WHERE matches no row and the statement changes nothing.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

							// A row never changed since insert holds NULL, and "= NULL" never
							// matches in SQL, so that case needs IS NULL instead of a parameter.
							if (this.LastChangedDateTime == null)
							{
								// do not update when another user has already modified this row.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								// do not update when another user has already modified this row.
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// If no property differs from its cached value, no statement is sent
							// and Refresh is not called. The WHERE text built above is then
							// discarded.
							if (anyUpdates)
							{
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								orl.AddResult("Save", sr);

								if (!sr.IsError)
								{
									// Reloading resets the cached values, so the next Save
									// compares against the stored row. It also picks up the new
									// LastChangedDateTime for the next concurrency check, because
									// this class never writes the audit columns itself.
									this.Refresh();
								}
							}

							this.PostSave(orl, skipValidation);
						}
					}
					else
					{
            // The insert path follows the same order: PreSave, then validation, then the write
            // only if there are no errors.
            orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            this.PreSave(orl,skipValidation);
						if (!skipValidation)
						{
							dataValidator = this.GetDataValidator();
							orl.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!orl.IsError) // only call if no validation errrors. 
						{
							// SeqNum and the four audit columns are left out, so the database
							// supplies them.
							cmd.CommandText = @"INSERT INTO [dbo].[WoLine] ([Inv_Num],[Line_Num],[Area],[WoLineNum],[Qty],[Style],[Units],[Pr_Code],[Rate],[Color],[InventNum]) VALUES (@Inv_Num,@Line_Num,@Area,@WoLineNum,@Qty,@Style,@Units,@Pr_Code,@Rate,@Color,@InventNum)";
							SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Inv_Num)); // Validated for nulls on save
							SqlHelper.AddWithValue(cmd, "@Line_Num", this.Line_Num);
							SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Area)); // Validated for nulls on save
							SqlHelper.AddWithValue(cmd, "@WoLineNum", this.WoLineNum);
							SqlHelper.AddWithValue(cmd, "@Qty", this.Qty);
							SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Style)); // Validated for nulls on save
							SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Units)); // Validated for nulls on save
							SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Pr_Code)); // Validated for nulls on save
							SqlHelper.AddWithValue(cmd, "@Rate", this.Rate);
							SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Color)); // Validated for nulls on save
							SqlHelper.AddWithValue(cmd, "@InventNum", SqlDbType.VarChar, INVENTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InventNum)); // Validated for nulls on save

							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							orl.AddResult("Save", sr);

							if (!sr.IsError)
							{
								// Storing the new identity makes ExistsInDatabase true, so the
								// next Save on this object runs an update rather than a second
								// insert.
								this.SeqNum = sr.Identity;
								// Reloading fills the audit columns and the cached values, which
								// the INSERT does not set from here.
								this.Refresh();
							}

							this.PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				if (orl == null)
				{
					// This is reached when an exception is thrown before orl is assigned, so
					// callers always get a non-null response.
					orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				orl.AddResult("Save", e);
			}

			return orl;
		}

		/// <summary>
		/// Refreshes the object data from the database
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						@" WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// When no row has this SeqNum, the object is left unchanged and false is
						// returned.
						if (rs.Read())
						{
							this.Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Returns filled object or null if not found in table.
		/// </summary>
		///<returns>
		///WoLine or null, if not found.
		///</returns>
		public static WoLine Get(
			int SeqNum)
		{
			WoLine woline = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						@" WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row read is used. A missing id or an error gives null.
						if (rs.Read())
						{
							woline = new WoLine(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				woline = null;
			}

			return woline;
		}

		/// <summary>
		/// Returns the objects found in the table for the given ids.
		/// </summary>
		///<returns>
		///List of WoLine, empty if none found.
		///</returns>
		public static List<WoLine> Get(
			List<int> SeqNum)
		{
			List<WoLine> woline = new List<WoLine>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @" WHERE ";
					// The ids become parameters of an IN clause on SeqNum, appended after the
					// WHERE already in the text.
					SqlHelper.AddSqlInClause(cmd, "@Param", @"[SeqNum]", SeqNum,false,false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							woline.Add(new WoLine(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// Any error discards rows already read and returns an empty list.
				woline = new List<WoLine>();
			}

			return woline;
		}


		/// <summary>
		/// Resets property values to last known database values (discards any pending changes to object)
		/// </summary>
		public void ResetFromCached()
		{
			// This also restores SeqNum, so an object deleted through Delete stays at 0, because
			// Delete cleared the cached key too.
			this.Inv_Num = _inv_Num;
			this.Line_Num = _line_Num;
			this.Area = _area;
			this.WoLineNum = _woLineNum;
			this.Qty = _qty;
			this.Style = _style;
			this.Units = _units;
			this.Pr_Code = _pr_Code;
			this.Rate = _rate;
			this.Color = _color;
			this.InventNum = _inventNum;
			this.SeqNum = _seqNum;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the object from the database.
		/// </summary>
		/// <param name="skipValidation">Skips validation logic when <c>true</c>.</param>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = this.GetDataValidator();
						orl.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!orl.IsError) // only call if no validation errrors. 
					{
						cmd.CommandText = @"DELETE FROM [dbo].[WoLine] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						orl.AddResult("Delete", sr);

						// PostDelete runs whether or not the delete failed. It runs before the key
						// is cleared, so it still sees the old SeqNum.
						this.PostDelete(orl);
						if (!sr.IsError)
						{
							// On success the key and audit values are cleared in both the property
							// and the cache, so a later Save inserts the remaining field values as
							// a new row.
							this.SeqNum = _seqNum = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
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
		#endregion DataAccessMethods

		#region overrides
		public override string ToString()
		{
			return @"WoLine";
		}

		public override bool Equals(object obj)
		{
			// Equality and the hash depend only on SeqNum. All unsaved objects (SeqNum 0) compare
			// equal, and the hash changes once a save assigns a key, so an object used as a key in
			// a hash set or dictionary is found under its old hash no longer.
			return (obj != null && obj is WoLine && ((WoLine)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		#endregion overrides
	}
}
