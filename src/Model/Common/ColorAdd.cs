/*
 * Maps one row of the ColorAdd table to an object and reads and writes it through SQL Server
 * commands. Each loaded value is held twice, in a public property and in a private underscore
 * field; Save compares the two to write only changed columns, guarded by LastChangedDateTime, and
 * then Refresh rereads the row so both copies agree again. Static methods load rows by SeqNum or
 * by ColorSeqNum, and apply bulk edits across price lists inside a transaction that also updates
 * price list trans dates. Every reader relies on BASE_QUERY returning columns in the order Init
 * reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common {

	#region ColorAdd

	/// <summary>
	/// Represents one ColorAdd row. SeqNum 0 marks an object not yet inserted, and that value
	/// decides whether Save inserts or updates.
	/// </summary>
	public class ColorAdd : AbstractModel 
	{
		#region VARS

		static readonly Logger LOG =LogManager.GetLogger(typeof(ColorAdd).FullName);

		/// <summary>
		/// These fields keep the values as last loaded, cloned or saved. Save treats a property
		/// that differs from its field as a changed column, and ResetFromCached copies these values
		/// back into the properties.
		/// </summary>
		int _seqNum;
		int _priceListSeqNum;
		int _colorSeqNum;
		string _colorNum;
		string _privColorNum;
		int _colorType;
		bool _status;
		Zenlavo.Model.Types.Date _inActiveDate;
		Zenlavo.Model.Types.Date _transDate;
		bool _gWPrivColorNum;
		string _insertedBy;
		DateTime? _insertedDateTime;
		string _lastChangedBy;
		DateTime? _lastChangedDateTime;

		#region TABLE VARS

		public static readonly string TABLE = "ColorAdd";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_ColorNum = "ColorNum";
		public static readonly string CN_PrivColorNum = "PrivColorNum";
		public static readonly string CN_ColorType = "ColorType";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_InActiveDate = "InActiveDate";
		public static readonly string CN_TransDate = "TransDate";
		public static readonly string CN_GWPrivColorNum = "GWPrivColorNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// COLORNUM_SIZE and PRIVCOLORNUM_SIZE give the VarChar lengths of the ColorNum and
		/// PrivColorNum parameters in Save.
		/// </summary>
		public static readonly int COLORNUM_SIZE = 80;
		public static readonly int PRIVCOLORNUM_SIZE = 80;
		public static readonly int INACTIVEDATE_SIZE = 9;
		public static readonly int TRANSDATE_SIZE = 9;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Allow-list for the static Update. The column name is formatted straight into SQL text,
		/// so only these names get past the check.
		/// </summary>
		static readonly List<string> UPDATABLE_COLUMNS = new List<string> { CN_ColorNum, CN_PrivColorNum, CN_ColorType, CN_Status, CN_GWPrivColorNum };

		#endregion

		#endregion // End of VARS

		#region staticGetFromSeqNum

		/// <summary>
		/// Loads rows by ColorSeqNum and adds a placeholder for each requested number with no row.
		/// For example, a request for [5, 7] where only 5 has a row returns the loaded row plus new
		/// ColorAdd(7), whose SeqNum is 0. An empty list returns an empty list without querying. On
		/// any exception the error is logged and an empty list is returned, placeholders included.
		/// </summary>
		public static List<ColorAdd> GetFromColorSeqNumList(List<int> SeqNums)
		{
			List<ColorAdd> ret = new List<ColorAdd>();
			if (SeqNums.Count > 0)
			{
				try
				{
					using (SqlCommand command = DbLogon.SqlCommand)
					{
						// The text ends in WHERE so that the IN clause added by AddSqlInClause
						// completes the query.
						command.CommandText = BASE_QUERY + "WHERE ";
						SqlHelper.AddSqlInClause(command, "@Param", "[ColorSeqNum]", SeqNums);

						using (SqlDataReader rs = command.ExecuteReader())
						{
							while (rs.Read())
							{
								ret.Add(new ColorAdd(rs));
							}
						}

						// The placeholder pass runs only when fewer rows came back than numbers
						// were asked for. A repeated number gets one placeholder, because the
						// second pass finds the placeholder already added by the first.
						if (SeqNums.Count > ret.Count)
						{
							bool found = false;
							foreach(int C in SeqNums)
							{
								found = false;

								foreach(ColorAdd CO in ret)
								{
									if(C == CO.ColorSeqNum)
									{
										found = true;
										break;
									}
								}

								if (!found)
								{
									ret.Add(new ColorAdd(C));
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					LOG.Error(e);
					ret = new List<ColorAdd>();
				}
			}
			return ret;
		}		
		#endregion

		#region CustomCode

		/// <summary>
		/// Builds a placeholder that holds only ColorSeqNum. It does not chain to this(), so the
		/// string properties stay null rather than empty, the cached fields stay at their defaults
		/// and AddOnInit is not called.
		/// </summary>
		internal ColorAdd(int colorseqnum)
		{
			ColorSeqNum = colorseqnum;
		}

		/// <summary>
		/// Exposes the bool Status through StatusHelper. Setting Active clears InActiveDate.
		/// Setting InActive assigns a new Date only when none is set, so an existing inactive date
		/// is kept.
		/// </summary>
		public StatusFlag StatusFlag
		{
			get
			{
				return StatusHelper.Get(Status);
			}
			set
			{
				Status = StatusHelper.Get(value);
				if (value == StatusFlag.Active && InActiveDate != (Zenlavo.Model.Types.Date)null)
				{
					InActiveDate = null;
					return;
				}
				if (value == StatusFlag.InActive && InActiveDate == (Zenlavo.Model.Types.Date)null)
				{
					InActiveDate = new Zenlavo.Model.Types.Date();
				}
			}
		}

		#region Copy Pub Num to Priv Num - static

		/// <summary>
		/// Sets PrivColorNum to ColorNum inside one transaction, then updates the trans dates and
		/// commits. An empty seqnums list drops the extra price list filter, leaving only the
		/// subquery. On an exception the transaction is rolled back and the error is added to the
		/// returned response rather than thrown.
		/// </summary>
		public static OperationResponseList CopyColorNumToPrivate(List<int> seqnums)
		{
			OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, "ProdAdd");
			// Holds the optional price list filter. With at least one seqnum it references
			// @seqnums, which is filled below.
			string sub = "";
			if (seqnums.Count > 0)
			{
				sub = " ColorAdd.PricelistSeqnum in @seqnums and ";
			}

			using (SqlCommand command = DbLogon.SqlCommand)
			{
				try
				{
					DbLogon.BeginTransation(command);
					command.CommandText =
					" Update dbo.ColorAdd "
					+ "Set PrivColorNum = ColorNum "
					+ " Where " + sub
					+ " ColorAdd.PricelistSeqnum in "
					+ " ( "
					+ "Select Pricelist.SeqNum " +
					" FROM "
					+ " dbo.PriceList with (noLock) " 
					+ " Left Outer Join " +
					" dbo.ProdAdd with (noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum " +
					" Left Outer Join " +
					" dbo.RollAdd with (noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum " +
					" LEFT OUTER JOIN " +
					" dbo.PriceEC with (noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum " +
					" ) ";

					// Only fills @seqnums when sub references it, so the placeholder never appears
					// in the text without a value.
					if (seqnums.Count > 0)
					{
						SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
					}


					SqlHelper.ExecuteNonQuery(command);

					// Reuses the same command, which carries the transaction begun above, so the
					// trans date change commits or rolls back together with the column update.
					PriceList.UpdateTransDate(command, seqnums);

					DbLogon.Commit(command);

				}
				catch (Exception e)
				{
					DbLogon.RollBack(command);
					ret.AddResult("CopyColorNumToPrivate", e);
				}
			}
			return ret;
		}

		#endregion

		#region Update - static
		/// <summary>
		/// This will only work for the following properties: ColorNum, PrivColorNum, ColorType, Status, GWPrivColorNum
		/// </summary>
		/// <param name="columnName"></param>
		/// <param name="value"></param>
		/// <param name="seqnums"></param>
		/// <returns></returns>
		public static OperationResponseList Update( string columnName, string value, List<int> seqnums)
		{
			// Rejects any column outside UPDATABLE_COLUMNS. It returns a response holding an
			// ArgumentException and does not touch the database.
			if (!UPDATABLE_COLUMNS.Contains(columnName))
			{
				OperationResponseList invalid = new OperationResponseList(ModelOperation.Update, false, "PriceList");
				invalid.AddResult("Update", new ArgumentException("Column cannot be updated.", "columnName"));
				return invalid;
			}

			// GetSqlCommand returns a template in which {0} is the column, {1} is extra SET text
			// and {2} is a filter inside the price list subquery. All three are filled by
			// string.Format below.
			SqlCommand command = GetSqlCommand(seqnums);


			string criteria = ""; // used to filter out pricelists that will not be affected by this change

			// For PrivColorNum the subquery skips price lists with an ECProductID above zero and
			// rows whose ProdAdd EntryType is 6. Every other column uses an empty filter.
			if (columnName.Equals(ColorAdd.CN_PrivColorNum))
			{
				criteria = " where ( NOT (Pricelist.[ECProductID] > 0) AND (ProdAdd.[EntryType] <> 6)) ";
				command.CommandText = string.Format(command.CommandText, columnName.ToString(), "", criteria);
			}
			else
			{
				command.CommandText = string.Format(command.CommandText, columnName.ToString(), "", criteria);
			}
			
			// The new value travels as the @newValue parameter, never as SQL text. Only the
			// allow-listed column name is formatted in.
			SqlHelper.AddWithValue(command, "@newValue", value);
			command.CommandText = string.Format(command.CommandText, columnName.ToString(), "");
			return Update(command, seqnums);
		}

		/// <summary>
		/// This method will execute the given SqlCommand and then try to log to the product log.  
		/// Improper usage of this method will result in product log errors.
		/// </summary>
		/// <param name="command"></param>
		/// <param name="seqnums"></param>
		/// <returns></returns>
		static OperationResponseList Update(SqlCommand command, List<int> seqnums)
		{
			// The response is reported under the PriceList label. An error is recorded in it
			// rather than thrown.
			OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, "PriceList");
			// Disposes the command it is given, so a caller must not use that command after this
			// call.
			using (command)
			{
				try
				{

					// The UPDATE, the product log entry and the trans date update all run inside
					// this transaction and commit together.
					DbLogon.BeginTransation(command);
					SqlHelper.ExecuteNonQuery(command);
					// Logs a dump of the executed command, text and parameters included, as a
					// general range edit, and merges that call's results into the response.
					ret.AddResults(prodlog.SaveProductLog(ProdLogActFlag.GeneralRangeEdit,
						Zenlavo.Utility.SqlHelper.DumpSqlCommand(command, true)));
					PriceList.UpdateTransDate(command, seqnums);
					DbLogon.Commit(command);
				}
				catch (Exception e)
				{
					// Rolls back every step above, including the product log write, whenever any
					// of them throws.
					DbLogon.RollBack(command);
					ret.AddResult("Update", e);
				}
			}

			return ret;
		}

		/// <summary>
		/// Builds the bulk UPDATE template that the static Update formats. Rows are limited to
		/// price lists returned by the subquery, and also to the given seqnums when the list is not
		/// empty.
		/// </summary>
		static SqlCommand GetSqlCommand(List<int> seqnums)
		{
			SqlCommand command = DbLogon.SqlCommand;
			string sub = "";
			if (seqnums.Count > 0)
			{
				sub = " PriceListSeqNum in @seqnums and ";
			}

			command.CommandText += 
				" Update dbo.ColorAdd " +
				" Set {0}=@newValue {1} " +
				" Where " + sub + " PricelistSeqNum in "
				+ "   ( "
				+ " Select Pricelist.SeqNum "
				+ " FROM dbo.PriceList with(noLock) "
				+ " Left Outer Join "
				+ " dbo.ProdAdd with(noLock) ON Pricelist.SeqNum = ProdAdd.PriceListSeqNum "
				+ " Left Outer Join "
				+ " dbo.RollAdd with(noLock) ON Pricelist.SeqNum = RollAdd.PriceListSeqNum "
				+ " LEFT OUTER JOIN dbo.PriceEC with(noLock) ON PriceEC.PricelistSeqnum = Pricelist.Seqnum "
				+ " LEFT OUTER JOIN dbo.ColorAdd with(noLock) ON ColorAdd.PricelistSeqnum = Pricelist.Seqnum "
				+ " {2} "
				+ " ) ";

			// Fills @seqnums only when the WHERE clause references it, in the same way as
			// CopyColorNumToPrivate.
			if (seqnums.Count > 0)
			{
				SqlHelper.InlineAddCommaDelimitedList(command, "@seqnums", seqnums);
			}

			return command;
		}

		#endregion
		#endregion

		#region CONSTRUCTOR

		/// <summary>
		/// Starts with zero keys, empty strings and null dates, and sets each field and its
		/// property to the same value so a new object has no pending changes. SeqNum 0 makes
		/// ExistsInDatabase false, so Save inserts. AddOnInit is passed true here and false by the
		/// loading paths.
		/// </summary>
		public ColorAdd()
			: base()
		{
			// set vars
			_seqNum = 0;
			_priceListSeqNum = 0;
			_colorSeqNum = 0;
			_colorNum = string.Empty;
			_privColorNum = string.Empty;
			_colorType = 0;
			_status = false;
			_inActiveDate = null;
			_transDate = null;
			_gWPrivColorNum = false;
			_insertedBy = string.Empty;
			_insertedDateTime = null;
			_lastChangedBy = string.Empty;
			_lastChangedDateTime = null;

			// set properties
			this.SeqNum = _seqNum;
			this.PriceListSeqNum = this._priceListSeqNum;
			this.ColorSeqNum = this._colorSeqNum;
			this.ColorNum = _colorNum;
			this.PrivColorNum = _privColorNum;
			this.ColorType = this._colorType;
			this.Status = _status;
			this.InActiveDate = _inActiveDate;
			this.TransDate = _transDate;
			this.GWPrivColorNum = _gWPrivColorNum;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;

			AddOnInit(true);
		}

		/// <summary>
		/// We basically do a shallow clone of the passed coloradd
		/// 
		/// </summary>
		/// <param name="coloradd"></param>
		/// <param name="clearPrimaryKey">false if you want to clone with the private key (updates existing db record)</param>
		public ColorAdd(ColorAdd coloradd, bool clearPrimaryKey=true)
			: this()
		{
			// A null source leaves the defaults from this(). With clearPrimaryKey true, SeqNum
			// stays 0 and Save inserts a new row. With false, SeqNum is copied and Save updates
			// the source's row. Both the properties and the cached fields take the source's
			// current property values, so the clone starts with no pending changes.
			if (coloradd != null)
			{
				// copies regardless of new/existing
				if(!clearPrimaryKey)
				{
					this.SeqNum = _seqNum = coloradd.SeqNum;
				}
				this.PriceListSeqNum = _priceListSeqNum = coloradd.PriceListSeqNum;
				this.ColorSeqNum = _colorSeqNum = coloradd.ColorSeqNum;
				this.ColorNum = _colorNum = coloradd.ColorNum;
				this.PrivColorNum = _privColorNum = coloradd.PrivColorNum;
				this.ColorType = _colorType = coloradd.ColorType;
				this.Status = _status = coloradd.Status;
				this.InActiveDate = _inActiveDate = coloradd.InActiveDate;
				this.TransDate = _transDate = coloradd.TransDate;
				this.GWPrivColorNum = _gWPrivColorNum = coloradd.GWPrivColorNum;
				this.InsertedBy = _insertedBy = coloradd.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = coloradd.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = coloradd.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = coloradd.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// Constructs from a SqlDataReader - NOTE: rs MUST INCLUDE ALL DB FIELDS
		/// </summary>
		/// <param name="rs"></param>
		internal ColorAdd(SqlDataReader rs)
			: this()
		{
			// Loads every column through Init and then calls AddOnInit with false, as the clone
			// constructor does.
			Init(rs);

			AddOnInit(false);
		}

		// NOTE: rs MUST INCLUDE ALL DB FIELDS
		void Init(SqlDataReader rs)
		{
			// The ordinals 0 to 13 follow BASE_QUERY's column order, so adding or moving a column
			// there means changing these indexes. Columns read with GetString and GetByte must not
			// be NULL, because SqlDataReader throws on NULL for those getters. The two date-time
			// columns are read through GetNullableDate. Status and GWPrivColorNum are stored as
			// bytes and converted to bool.
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.PriceListSeqNum = _priceListSeqNum = rs.GetInt32(1);
			this.ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
			this.ColorNum = _colorNum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.PrivColorNum = _privColorNum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.ColorType = _colorType = rs.GetInt32(5);
			this.Status = _status = Utilities.ConvertType<bool>(rs.GetByte(6), false);
			this.InActiveDate = _inActiveDate = Types.Date.DateFromString(rs.GetString(7));
			this.TransDate = _transDate = Types.Date.DateFromString(rs.GetString(8));
			this.GWPrivColorNum = _gWPrivColorNum = Utilities.ConvertType<bool>(rs.GetByte(9), false);
			this.InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 11);
			this.LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);
		}

		/// <summary>
		/// Merges in values from another ColorAdd object. Does not include the seqnum.
		/// </summary>
		/// <param name="coloradd"></param>
		public void Merge(ColorAdd coloradd)
		{
			// Copies the other object's values into the properties only, leaving the cached fields
			// as they were. Any differing column therefore counts as a change on the next Save of
			// this row. The audit properties are copied too, but Save never writes them.
			if (coloradd != null)
			{
				// copies regardless of new/existing
				this.PriceListSeqNum = coloradd.PriceListSeqNum;
				this.ColorSeqNum = coloradd.ColorSeqNum;
				this.ColorNum = coloradd.ColorNum;
				this.PrivColorNum = coloradd.PrivColorNum;
				this.ColorType = coloradd.ColorType;
				this.Status = coloradd.Status;
				this.InActiveDate = coloradd.InActiveDate;
				this.TransDate = coloradd.TransDate;
				this.GWPrivColorNum = coloradd.GWPrivColorNum;
				this.InsertedBy = coloradd.InsertedBy;
				this.InsertedDateTime = coloradd.InsertedDateTime;
				this.LastChangedBy = coloradd.LastChangedBy;
				this.LastChangedDateTime = coloradd.LastChangedDateTime;
			}

			// Runs even when coloradd is null.
			AddOnInit(false);
		}
		#endregion // END OF CONSTRUCTOR

		#region PROPERTIES

		/// <summary>
		/// PrimaryKey  (AutoIncrement)
		/// </summary>
		public int SeqNum
		{
			// Set by Save from the new identity after an insert, and reset to 0 by a successful
			// Delete.
			get;
			internal set;
		}


		public int PriceListSeqNum { get; set; }

		public int ColorSeqNum { get; set; }

		public string ColorNum { get; set; }

		public string PrivColorNum { get; set; }

		public int ColorType { get; set; }

		public bool Status { get; set; }

		public Zenlavo.Model.Types.Date InActiveDate { get; set; }

		public Zenlavo.Model.Types.Date TransDate { get; set; }

		public bool GWPrivColorNum { get; set; }

		/// <summary>
		/// The four audit properties are filled only from the database, through Init. Save never
		/// sends them, so changing them does not change the row.
		/// </summary>
		public string InsertedBy
		{
			get; internal set;
		}


		public DateTime? InsertedDateTime
		{
			get; internal set;
		}

		public string LastChangedBy
		{
			get; internal set;
		}


		public DateTime? LastChangedDateTime
		{
			get; internal set;
		}
		#endregion // End of PROPERTIES

		/// <summary>
		/// A SeqNum of 0 means the row has not been inserted, and Save uses this to choose between
		/// INSERT and UPDATE.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return (this.SeqNum != 0); }
		}

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		#region FriendlyIdentity

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return ColorAdd.TABLE; }
		}
		#endregion

		#region Validation
		/// <summary>
		/// Returns an instance of type AbstractDataValidator.
		/// </summary>
		/// <returns></returns>
		public override IDataValidator GetDataValidator()
		{
			// Insert vs. Update checking is handled using the "SeqNum".  Therefore, we do not
			// discriminate between Inserts and Updates here and always return the same Validator.
			return new ColorAddValidator(this);
		}
		#endregion

		#region Database

		/// <summary>
		/// Runs PreSave, optional validation, the SQL statement and PostSave in that order. A
		/// validation error skips the SQL and PostSave. Exceptions are logged and added to the
		/// response, so callers inspect the returned response rather than catching.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						// update
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						// validation
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!response.IsError)
						{
							// Notes: 
							// Any property field set in the UPDATE clause must also be referenced in the SqlParameter list.  
							// All non-active fields set in the UPDATE clause must be referenced in the WHERE clause.
							bool first = true;
							bool haschanges = false;
							// The SET list grows only with columns whose property differs from its
							// cached field. For example, a change to ColorNum and Status alone
							// gives SET [ColorNum]=@ColorNum,[Status]=@Status, each with its
							// matching parameter.
							command.CommandText = "UPDATE [dbo].[ColorAdd] SET ";

							if (this.PriceListSeqNum != _priceListSeqNum)
							{
								command.CommandText += (first ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
								SqlHelper.AddWithValue(command, "@PriceListSeqNum", this.PriceListSeqNum);
								haschanges = true;
								first = false;
							}
							if (this.ColorSeqNum != _colorSeqNum)
							{
								command.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
								SqlHelper.AddWithValue(command, "@ColorSeqNum", this.ColorSeqNum);
								haschanges = true;
								first = false;
							}
							if (this.ColorNum != _colorNum)
							{
								command.CommandText += (first ? "" : ",") + "[ColorNum]=@ColorNum";
								// The string is passed through EvalSqlString and sent as a VarChar
								// of COLORNUM_SIZE length.
								SqlHelper.AddWithValue(command, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ColorNum));
								haschanges = true;
								first = false;
							}
							if (this.PrivColorNum != _privColorNum)
							{
								command.CommandText += (first ? "" : ",") + "[PrivColorNum]=@PrivColorNum";
								SqlHelper.AddWithValue(command, "@PrivColorNum", SqlDbType.VarChar, PRIVCOLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivColorNum));
								haschanges = true;
								first = false;
							}
							if (this.ColorType != _colorType)
							{
								command.CommandText += (first ? "" : ",") + "[ColorType]=@ColorType";
								SqlHelper.AddWithValue(command, "@ColorType", this.ColorType);
								haschanges = true;
								first = false;
							}
							if (this.Status != _status)
							{
								command.CommandText += (first ? "" : ",") + "[Status]=@Status";
								SqlHelper.AddWithValue(command, "@Status", this.Status);
								haschanges = true;
								first = false;
							}
							if (this.InActiveDate != _inActiveDate)
							{
								command.CommandText += (first ? "" : ",") + "[InActiveDate]=@InActiveDate";
								SqlHelper.AddWithValue(command, "@InActiveDate", this.InActiveDate);
								haschanges = true;
								first = false;
							}
							if (this.TransDate != _transDate)
							{
								command.CommandText += (first ? "" : ",") + "[TransDate]=@TransDate";
								SqlHelper.AddWithValue(command, "@TransDate", this.TransDate);
								haschanges = true;
								first = false;
							}
							if (this.GWPrivColorNum != _gWPrivColorNum)
							{
								command.CommandText += (first ? "" : ",") + "[GWPrivColorNum]=@GWPrivColorNum";
								SqlHelper.AddWithValue(command, "@GWPrivColorNum", this.GWPrivColorNum);
								haschanges = true;
								first = false;
							}
							// Matching on both SeqNum and the loaded LastChangedDateTime makes the
							// UPDATE touch no row if the row was changed after it was read. A null
							// timestamp needs IS NULL, because = never matches NULL in SQL.
							command.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
							if (!this.LastChangedDateTime.HasValue)
							{
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							// When nothing changed, no SQL runs, but PostSave still runs with the
							// response.
							if (haschanges)
							{
								// The 1 is the number of rows the update is expected to affect,
								// and the outcome is reported through the SqlResponse.
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								response.AddResult("Save", sr);
								if (!sr.IsError)
								{
									// Rereading the row sets the fields and properties to the
									// stored values, including the new LastChangedDateTime, which
									// the next Save needs in its WHERE clause.
									Refresh();
								}
							}
							PostSave(response, skipValidation);
						}
					}
					else
					{
						// insert
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						// validation
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!response.IsError)
						{
							// SeqNum and the audit columns are left out of the INSERT. The key
							// comes back as the identity value.
							command.CommandText = "INSERT INTO [dbo].[ColorAdd] ([PriceListSeqNum],[ColorSeqNum],[ColorNum],[PrivColorNum],[ColorType],[Status],[InActiveDate],[TransDate],[GWPrivColorNum]) VALUES (@PriceListSeqNum,@ColorSeqNum,@ColorNum,@PrivColorNum,@ColorType,@Status,@InActiveDate,@TransDate,@GWPrivColorNum)";
							SqlHelper.AddWithValue(command, "@PriceListSeqNum", this.PriceListSeqNum);
							SqlHelper.AddWithValue(command, "@ColorSeqNum", this.ColorSeqNum);
							SqlHelper.AddWithValue(command, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ColorNum));
							SqlHelper.AddWithValue(command, "@PrivColorNum", SqlDbType.VarChar, PRIVCOLORNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivColorNum));
							SqlHelper.AddWithValue(command, "@ColorType", this.ColorType);
							SqlHelper.AddWithValue(command, "@Status", this.Status);
							SqlHelper.AddWithValue(command, "@InActiveDate", this.InActiveDate);
							SqlHelper.AddWithValue(command, "@TransDate", this.TransDate);
							SqlHelper.AddWithValue(command, "@GWPrivColorNum", this.GWPrivColorNum);

							// We assume there is only one Primary Key for all tables
							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							response.AddResult("Save", sr);
							if (!sr.IsError)
							{
								// The identity must be stored before Refresh, because Refresh
								// looks the row up by SeqNum.
								this.SeqNum = sr.Identity;
								Refresh();
							}
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// If an exception is thrown before response is assigned, a response is created here
				// so the error can be reported.
				if (response == null)
				{
					// When the failure came before a response existed, one is built here so the
					// error can still be returned.
					response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				response.AddResult("Save", e);
			}
			return response;
		}

		#region Refresh

		/// <summary>
		/// Rereads this object's row by SeqNum through Init. If the row is missing or an error
		/// occurs, it returns false, and a missing row leaves the object unchanged.
		/// </summary>
		public override bool Refresh()
		{
			bool ret = false;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							ret = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = false;
			}
			return ret;
		}

		#endregion

		#region Retrieve

		#region GET
		/// <summary>
		/// Attempts to retrieve a coloradd from the database encapsulating it in a ColorAdd object.   
		/// Null values will be returned if the ColorAdd object is not found.
		/// </summary>
		/// <param name="SeqNum">Primary Key of the ColorAdd object</param>
		/// <returns>ColorAdd object or null</returns>
		public static ColorAdd Get(int SeqNum)
		{
			// Returns null both when no row has this key and when the query throws. The exception
			// is logged, not rethrown.
			ColorAdd ret = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							ret = new ColorAdd(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = null;
			}
			return ret;
		}
		
		// 20210518
		public static List<ColorAdd> Get(List<int> SeqNum)
		{
			// Keys with no row are left out of the result, with no placeholders. On any exception
			// the error is logged and an empty list is returned.
			List<ColorAdd> ret = new List<ColorAdd>();
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							ret.Add(new ColorAdd(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ret = new List<ColorAdd>();
			}
			return ret;
		}

		#endregion

		/// <summary>
		/// Set all db fields that could have changed to its cached value
		/// thus allowing the instance to be reloaded into the cached value.
		/// </summary>
		public void ResetFromCached()
		{
			// Discards unsaved property edits by copying the cached values back, including the key
			// and the audit values.
			this.SeqNum = _seqNum;
			this.PriceListSeqNum = _priceListSeqNum;
			this.ColorSeqNum = _colorSeqNum;
			this.ColorNum = _colorNum;
			this.PrivColorNum = _privColorNum;
			this.ColorType = _colorType;
			this.Status = _status;
			this.InActiveDate = _inActiveDate;
			this.TransDate = _transDate;
			this.GWPrivColorNum = _gWPrivColorNum;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		#endregion

		#region DELETE
		/// <summary>
		/// Deletes by SeqNum after optional validation. Exceptions are logged and added to the
		/// response.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = this.GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!response.IsError)
					{
						command.CommandText = "DELETE FROM [dbo].[ColorAdd] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						response.AddResult("Delete", sr);
						// PostDelete runs with the response whether the delete succeeded or
						// failed.
						PostDelete(response);

						if (!sr.IsError)
						{
							// Only the key and the audit values are cleared, so the object counts
							// as new. A later Save would insert a new row with the remaining
							// values.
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
				response.AddResult("Delete", e);
			}
			return response;
		}
		#endregion
		#endregion

		#region OperatorOverloads
		/// <summary>
		/// Returns standard matrix table table name in instance.
		/// </summary>
		public override string ToString()
		{
			return "ColorAdd";
		}
		/// <summary>
		/// Equality and the hash use only SeqNum. Two unsaved objects, both with SeqNum 0, compare
		/// equal whatever their other values.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ((obj != null) && (obj is ColorAdd))
			{
				return (((ColorAdd)obj).SeqNum == this.SeqNum);
			}
			else
			{
				return false;
			}
		}
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		#endregion
		#region CONSTANTS
		/// <summary>
		/// The column order here must match the ordinals in Init. The text ends with a space so
		/// that callers can append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY =
					"" +

					"SELECT" +
						" [ColorAdd].[SeqNum]" +
						",[ColorAdd].[PriceListSeqNum]" +
						",[ColorAdd].[ColorSeqNum]" +
						",[ColorAdd].[ColorNum]" +
						",[ColorAdd].[PrivColorNum]" +
						",[ColorAdd].[ColorType]" +
						",[ColorAdd].[Status]" +
						",[ColorAdd].[InActiveDate]" +
						",[ColorAdd].[TransDate]" +
						",[ColorAdd].[GWPrivColorNum]" +
						",[ColorAdd].[InsertedBy]" +
						",[ColorAdd].[InsertedDateTime]" +
						",[ColorAdd].[LastChangedBy]" +
						",[ColorAdd].[LastChangedDateTime]" +
					" FROM [dbo].[ColorAdd] WITH(NOLOCK) ";
		#endregion
	}

}
        #endregion // End of ColorAdd
