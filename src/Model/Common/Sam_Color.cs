/*
 * Maps one row of the dbo.Sam_Color table to an object and handles loading, inserting, updating
 * and deleting that row. Each column has a public auto-property that holds the current value and a
 * private underscore field that keeps a snapshot of the value as last loaded. The constructor,
 * Init (called by the reader constructor and Refresh) and the reader and copy constructors set
 * both together. Save compares each property with its snapshot so an UPDATE touches only changed
 * columns, then reloads the row, which resets the snapshot. ResetFromCached copies the snapshot
 * back into the properties to discard unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using NLog;

namespace Zenlavo.Model.Common
{
	public class Sam_Color : AbstractModel
	{
		/// <summary>
		/// Shared by every instance; Save, Refresh, both Get overloads and Delete log caught
		/// exceptions here instead of rethrowing them.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof (Sam_Color).FullName);

		//----- Database column name constants -----//
		static public readonly string TABLE = "Sam_Color";
		/// <summary>
		/// Column names as they appear in the table; SeqNum is the identity key that every
		/// single-row query filters on.
		/// </summary>
		static public readonly string CN_SeqNum = "SeqNum";
		static public readonly string CN_ProdSeqNum = "ProdSeqNum";
		static public readonly string CN_Color = "Color";
		static public readonly string CN_PrivateColor = "PrivateColor";
		static public readonly string CN_ColorNum = "ColorNum";
		static public readonly string CN_PrivColorNum = "PrivColorNum";
		static public readonly string CN_ColorType = "ColorType";
		static public readonly string CN_SKU = "SKU";
		static public readonly string CN_Manf_SKU = "Manf_SKU";
		static public readonly string CN_UPC = "UPC";
		static public readonly string CN_ECColorID = "ECColorID";
		static public readonly string CN_InActiveDate = "InActiveDate";
		static public readonly string CN_PricelistSeqNum = "PricelistSeqNum";
		static public readonly string CN_Match = "Match";
		static public readonly string CN_IsEC = "IsEC";
		static public readonly string CN_InsertedBy = "InsertedBy";
		static public readonly string CN_InsertedDateTime = "InsertedDateTime";
		static public readonly string CN_LastChangedBy = "LastChangedBy";
		static public readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		//----- Column size constants -----//
		static public readonly int COLOR_SIZE = 80;
		static public readonly int PRIVATECOLOR_SIZE = 80;
		static public readonly int COLORNUM_SIZE = 80;
		static public readonly int PRIVCOLORNUM_SIZE = 80;
		static public readonly int COLORTYPE_SIZE = 80;
		/// <summary>
		/// Sizes are passed as the VarChar parameter length in Save, so a value longer than its
		/// size does not match the declared parameter length.
		/// </summary>
		static public readonly int SKU_SIZE = 48;
		static public readonly int MANF_SKU_SIZE = 48;
		static public readonly int UPC_SIZE = 48;
		static public readonly int ECCOLORID_SIZE = 81;
		static public readonly int INACTIVEDATE_SIZE = 8;
		static public readonly int INSERTEDBY_SIZE = 100;
		static public readonly int LASTCHANGEDBY_SIZE = 100;
		
		//----- Values -----//
		private int _seqNum;
		/// <summary>
		/// Each underscore field below is not this property's backing store but the last-loaded
		/// copy of the column; Save treats a property as changed only when it differs from its
		/// field.
		/// </summary>
		public int SeqNum { get; internal set; }
		
		private int _prodSeqNum;
		public int ProdSeqNum { get; set; }
		
		private string _color;
		public string Color { get; set; }
		
		private string _privateColor;
		public string PrivateColor { get; set; }
		
		private string _colorNum;
		public string ColorNum { get; set; }
		
		private string _privColorNum;
		public string PrivColorNum { get; set; }
		
		private string _colorType;
		public string ColorType { get; set; }
		
		private string _sKU;
		public string SKU { get; set; }
		
		private string _manf_SKU;
		public string Manf_SKU { get; set; }
		
		private string _uPC;
		public string UPC { get; set; }
		
		private string _eCColorID;
		public string ECColorID { get; set; }
		
		/// <summary>
		/// Nullable: a new instance starts with no inactive date, and Save sends whatever the
		/// property holds, null included.
		/// </summary>
		private Date _inActiveDate;
		public Date InActiveDate { get; set; }
		
		private int _pricelistSeqNum;
		public int PricelistSeqNum { get; set; }
		
		private int _match;
		public int Match { get; set; }
		
		private int _isEC;
		public int IsEC { get; set; }
		
		private string _insertedBy;
		/// <summary>
		/// The four audit properties have internal setters and are never sent by Save; their values
		/// change only when Refresh or Init loads them back from the row.
		/// </summary>
		public string InsertedBy { get; internal set; }
		
		private DateTime? _insertedDateTime;
		public DateTime? InsertedDateTime { get; internal set; }
		
		private string _lastChangedBy;
		public string LastChangedBy { get; internal set; }
		
		private DateTime? _lastChangedDateTime;
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Column order here is the ordinal order Init reads by, so the two must change together.
		/// The trailing space lets callers append a WHERE clause directly. NOLOCK lets the read see
		/// rows from uncommitted transactions.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [Sam_Color].[SeqNum],[Sam_Color].[ProdSeqNum],[Sam_Color].[Color],[Sam_Color].[PrivateColor],[Sam_Color].[ColorNum],[Sam_Color].[PrivColorNum],[Sam_Color].[ColorType],[Sam_Color].[SKU],[Sam_Color].[Manf_SKU],[Sam_Color].[UPC],[Sam_Color].[ECColorID],[Sam_Color].[InActiveDate],[Sam_Color].[PricelistSeqNum],[Sam_Color].[Match],[Sam_Color].[IsEC],[Sam_Color].[InsertedBy],[Sam_Color].[InsertedDateTime],[Sam_Color].[LastChangedBy],[Sam_Color].[LastChangedDateTime] FROM [dbo].[Sam_Color] WITH(NOLOCK) ";

		/// <summary>
		/// Starts every property and its snapshot at the same empty value: zero keys, empty
		/// strings, null dates. With SeqNum 0 the instance counts as not yet stored, so Save
		/// inserts.
		/// </summary>
		public Sam_Color()
		{
			SeqNum = _seqNum = 0;
			ProdSeqNum = _prodSeqNum = 0;
			_color = Color = "";
			_privateColor = PrivateColor = "";
			_colorNum = ColorNum = "";
			_privColorNum = PrivColorNum = "";
			_colorType = ColorType = "";
			_sKU = SKU = "";
			_manf_SKU = Manf_SKU = "";
			_uPC = UPC = "";
			_eCColorID = ECColorID = "";
			InActiveDate = _inActiveDate = null;
			PricelistSeqNum = _pricelistSeqNum = 0;
			Match = _match = 0;
			IsEC = _isEC = 0;
			_insertedBy = InsertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey of true, SeqNum stays 0 and a later Save inserts a new
		/// row holding the copied values. The audit fields are still copied but are never written
		/// by Save. With a null source the result equals a plain new instance, and AddOnInit(false)
		/// is skipped.
		/// </summary>
		public Sam_Color(Sam_Color sam_color, bool clearPrimaryKey = true) : this()
		{
			if (sam_color != null)
			{
				if (!clearPrimaryKey) SeqNum = _seqNum = sam_color.SeqNum;
				ProdSeqNum = _prodSeqNum = sam_color.ProdSeqNum;
				Color = _color = sam_color.Color;
				PrivateColor = _privateColor = sam_color.PrivateColor;
				ColorNum = _colorNum = sam_color.ColorNum;
				PrivColorNum = _privColorNum = sam_color.PrivColorNum;
				ColorType = _colorType = sam_color.ColorType;
				SKU = _sKU = sam_color.SKU;
				Manf_SKU = _manf_SKU = sam_color.Manf_SKU;
				UPC = _uPC = sam_color.UPC;
				ECColorID = _eCColorID = sam_color.ECColorID;
				InActiveDate = _inActiveDate = sam_color.InActiveDate;
				PricelistSeqNum = _pricelistSeqNum = sam_color.PricelistSeqNum;
				Match = _match = sam_color.Match;
				IsEC = _isEC = sam_color.IsEC;
				InsertedBy = _insertedBy = sam_color.InsertedBy;
				InsertedDateTime = _insertedDateTime = sam_color.InsertedDateTime;
				LastChangedBy = _lastChangedBy = sam_color.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = sam_color.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by the Get overloads. The reader must already be positioned on a row produced by
		/// BASE_QUERY.
		/// </summary>
		internal Sam_Color(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Zero is the only value treated as not stored, so the insert and update choice in Save
		/// rests on SeqNum alone.
		/// </summary>
		public override bool ExistsInDatabase { get { return (SeqNum != 0); } }
		public override bool IsInsert { get { return (!ExistsInDatabase); } }
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}
		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// Reads by ordinal in BASE_QUERY's order and sets property and snapshot together, so after
		/// a load nothing counts as changed. GetString throws on a database NULL, so every column
		/// read this way must be non-null.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
			Color = _color = rs.GetString(2).EvalStringIgnoreTab();
			PrivateColor = _privateColor = rs.GetString(3).EvalStringIgnoreTab();
			ColorNum = _colorNum = rs.GetString(4).EvalStringIgnoreTab();
			PrivColorNum = _privColorNum = rs.GetString(5).EvalStringIgnoreTab();
			ColorType = _colorType = rs.GetString(6).EvalStringIgnoreTab();
			SKU = _sKU = rs.GetString(7).EvalStringIgnoreTab();
			Manf_SKU = _manf_SKU = rs.GetString(8).EvalStringIgnoreTab();
			UPC = _uPC = rs.GetString(9).EvalStringIgnoreTab();
			ECColorID = _eCColorID = rs.GetString(10).EvalStringIgnoreTab();
			// The inactive date is read as text and parsed by Date.DateFromString rather than read
			// as a date type.
			InActiveDate = _inActiveDate = Date.DateFromString(rs.GetString(11));
			PricelistSeqNum = _pricelistSeqNum = rs.GetInt32(12);
			Match = _match = rs.GetInt32(13);
			IsEC = _isEC = rs.GetInt32(14);
			InsertedBy = _insertedBy = rs.GetString(15).EvalStringIgnoreTab();
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(16);
			LastChangedBy = _lastChangedBy = rs.GetString(17).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(18);
		}

		/// <summary>
		/// Sets only the properties, never the snapshot fields, so each copied value that differs
		/// from the loaded one is written by the next Save. SeqNum is left alone, so the merge
		/// targets this row.
		/// </summary>
		public void Merge(Sam_Color sam_color)
		{
			if (sam_color != null)
			{
				ProdSeqNum = sam_color.ProdSeqNum;
				Color = sam_color.Color;
				PrivateColor = sam_color.PrivateColor;
				ColorNum = sam_color.ColorNum;
				PrivColorNum = sam_color.PrivColorNum;
				ColorType = sam_color.ColorType;
				SKU = sam_color.SKU;
				Manf_SKU = sam_color.Manf_SKU;
				UPC = sam_color.UPC;
				ECColorID = sam_color.ECColorID;
				InActiveDate = sam_color.InActiveDate;
				PricelistSeqNum = sam_color.PricelistSeqNum;
				Match = sam_color.Match;
				IsEC = sam_color.IsEC;
				InsertedBy = sam_color.InsertedBy;
				InsertedDateTime = sam_color.InsertedDateTime;
				LastChangedBy = sam_color.LastChangedBy;
				LastChangedDateTime = sam_color.LastChangedDateTime;
			}
			// Runs even when the source is null.
			AddOnInit(false);
		}

		/// <summary>
		/// Returns a response list in every case. Errors from validation, SQL or exceptions are
		/// recorded in it rather than thrown. PostSave runs only when validation passes.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList responseList = null;
			IDataValidator dataValidator = null;
			try
			{
				// One command serves the whole call; the using block disposes it even when an
				// exception is caught below.
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					//Update
					if (ExistsInDatabase)
					{
						responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(responseList, skipValidation);
						// Validation runs after PreSave, so it checks any values PreSave has
						// changed; skipValidation skips only the validator, not PreSave or
						// PostSave.
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							responseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						if (!responseList.IsError)
						{
							//FIELD-LEVEL UPDATES
							var first = true;
							// Stays false when no property differs from its snapshot; then no SQL
							// runs and PostSave still runs.
							var atLeastOneFieldChanged = false;
							// The SET list is built one clause at a time; first puts the comma
							// before every clause except the first. Example: if only Color and UPC
							// changed, the text becomes UPDATE ... SET [Color]=@Color,[UPC]=@UPC.
							cmd.CommandText = "UPDATE [dbo].[Sam_Color] SET ";
							if (ProdSeqNum != _prodSeqNum)
							{
								cmd.CommandText += (!first ? "," : "") + "[ProdSeqNum]=@ProdSeqNum";
								cmd.AddWithValue("@ProdSeqNum", ProdSeqNum);
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (Color != _color)
							{
								cmd.CommandText += (!first ? "," : "") + "[Color]=@Color";
								// String columns go through EvalSqlString and are typed VarChar
								// with the matching size constant; the integer and date columns
								// use the untyped overload.
								cmd.AddWithValue("@Color", SqlDbType.VarChar, Sam_Color.COLOR_SIZE, EvalSqlString(false, true, Color));
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (PrivateColor != _privateColor)
							{
								cmd.CommandText += (!first ? "," : "") + "[PrivateColor]=@PrivateColor";
								cmd.AddWithValue("@PrivateColor", SqlDbType.VarChar, Sam_Color.PRIVATECOLOR_SIZE, EvalSqlString(false, true, PrivateColor));
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (ColorNum != _colorNum)
							{
								cmd.CommandText += (!first ? "," : "") + "[ColorNum]=@ColorNum";
								cmd.AddWithValue("@ColorNum", SqlDbType.VarChar, Sam_Color.COLORNUM_SIZE, EvalSqlString(false, true, ColorNum));
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (PrivColorNum != _privColorNum)
							{
								cmd.CommandText += (!first ? "," : "") + "[PrivColorNum]=@PrivColorNum";
								cmd.AddWithValue("@PrivColorNum", SqlDbType.VarChar, Sam_Color.PRIVCOLORNUM_SIZE, EvalSqlString(false, true, PrivColorNum));
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (ColorType != _colorType)
							{
								cmd.CommandText += (!first ? "," : "") + "[ColorType]=@ColorType";
								cmd.AddWithValue("@ColorType", SqlDbType.VarChar, Sam_Color.COLORTYPE_SIZE, EvalSqlString(false, true, ColorType));
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (SKU != _sKU)
							{
								cmd.CommandText += (!first ? "," : "") + "[SKU]=@SKU";
								cmd.AddWithValue("@SKU", SqlDbType.VarChar, Sam_Color.SKU_SIZE, EvalSqlString(false, true, SKU));
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (Manf_SKU != _manf_SKU)
							{
								cmd.CommandText += (!first ? "," : "") + "[Manf_SKU]=@Manf_SKU";
								cmd.AddWithValue("@Manf_SKU", SqlDbType.VarChar, Sam_Color.MANF_SKU_SIZE, EvalSqlString(false, true, Manf_SKU));
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (UPC != _uPC)
							{
								cmd.CommandText += (!first ? "," : "") + "[UPC]=@UPC";
								cmd.AddWithValue("@UPC", SqlDbType.VarChar, Sam_Color.UPC_SIZE, EvalSqlString(false, true, UPC));
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (ECColorID != _eCColorID)
							{
								cmd.CommandText += (!first ? "," : "") + "[ECColorID]=@ECColorID";
								cmd.AddWithValue("@ECColorID", SqlDbType.VarChar, Sam_Color.ECCOLORID_SIZE, EvalSqlString(false, true, ECColorID));
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (InActiveDate != _inActiveDate)
							{
								cmd.CommandText += (!first ? "," : "") + "[InActiveDate]=@InActiveDate";
								cmd.AddWithValue("@InActiveDate", InActiveDate);
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (PricelistSeqNum != _pricelistSeqNum)
							{
								cmd.CommandText += (!first ? "," : "") + "[PricelistSeqNum]=@PricelistSeqNum";
								cmd.AddWithValue("@PricelistSeqNum", PricelistSeqNum);
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (Match != _match)
							{
								cmd.CommandText += (!first ? "," : "") + "[Match]=@Match";
								cmd.AddWithValue("@Match", Match);
								atLeastOneFieldChanged = true;
								first = false;
							}
							if (IsEC != _isEC)
							{
								cmd.CommandText += (!first ? "," : "") + "[IsEC]=@IsEC";
								cmd.AddWithValue("@IsEC", IsEC);
								atLeastOneFieldChanged = true;
								first = false;
							}
							// The key filter and the timestamp filter are always appended, but the
							// command is executed only if some column changed.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							cmd.AddWithValue("@SeqNum", SeqNum);
							// Optimistic concurrency: the row is updated only if its
							// LastChangedDateTime still equals the value this instance holds. If
							// another writer changed the row since the load, the WHERE matches no
							// row. A null timestamp needs IS NULL because = NULL never matches.
							if (!LastChangedDateTime.HasValue)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
							}
							if (atLeastOneFieldChanged)
							{
								// The 1 passed here goes to ExecuteUpdateWithErrorReporting
								// together with the command.
								SqlResponse sqlResponse = cmd.ExecuteUpdateWithErrorReporting(1);
								responseList.AddResult("Save", sqlResponse);
								// On success the reload refreshes the snapshot and the audit
								// columns, so a second Save with no further edits changes nothing.
								if (!sqlResponse.IsError)
									Refresh();
							}
							PostSave(responseList, skipValidation);
						}
					}
					//Insert
					else
					{
						responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(responseList, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							responseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (!responseList.IsError)
						{
							// SeqNum and the four audit columns are left out; SeqNum comes back as
							// the identity, and the audit values are read back by the Refresh
							// after a successful insert.
							cmd.CommandText = "INSERT INTO [dbo].[Sam_Color] ([ProdSeqNum],[Color],[PrivateColor],[ColorNum],[PrivColorNum],[ColorType],[SKU],[Manf_SKU],[UPC],[ECColorID],[InActiveDate],[PricelistSeqNum],[Match],[IsEC]) VALUES (@ProdSeqNum,@Color,@PrivateColor,@ColorNum,@PrivColorNum,@ColorType,@SKU,@Manf_SKU,@UPC,@ECColorID,@InActiveDate,@PricelistSeqNum,@Match,@IsEC)";
							cmd.AddWithValue("@ProdSeqNum", ProdSeqNum);
							cmd.AddWithValue("@Color", SqlDbType.VarChar, Sam_Color.COLOR_SIZE, EvalSqlString(false, true, Color));
							cmd.AddWithValue("@PrivateColor", SqlDbType.VarChar, Sam_Color.PRIVATECOLOR_SIZE, EvalSqlString(false, true, PrivateColor));
							cmd.AddWithValue("@ColorNum", SqlDbType.VarChar, Sam_Color.COLORNUM_SIZE, EvalSqlString(false, true, ColorNum));
							cmd.AddWithValue("@PrivColorNum", SqlDbType.VarChar, Sam_Color.PRIVCOLORNUM_SIZE, EvalSqlString(false, true, PrivColorNum));
							cmd.AddWithValue("@ColorType", SqlDbType.VarChar, Sam_Color.COLORTYPE_SIZE, EvalSqlString(false, true, ColorType));
							cmd.AddWithValue("@SKU", SqlDbType.VarChar, Sam_Color.SKU_SIZE, EvalSqlString(false, true, SKU));
							cmd.AddWithValue("@Manf_SKU", SqlDbType.VarChar, Sam_Color.MANF_SKU_SIZE, EvalSqlString(false, true, Manf_SKU));
							cmd.AddWithValue("@UPC", SqlDbType.VarChar, Sam_Color.UPC_SIZE, EvalSqlString(false, true, UPC));
							cmd.AddWithValue("@ECColorID", SqlDbType.VarChar, Sam_Color.ECCOLORID_SIZE, EvalSqlString(false, true, ECColorID));
							cmd.AddWithValue("@InActiveDate", InActiveDate);
							cmd.AddWithValue("@PricelistSeqNum", PricelistSeqNum);
							cmd.AddWithValue("@Match", Match);
							cmd.AddWithValue("@IsEC", IsEC);
							SqlResponse sqlResponse = cmd.ExecuteInsertWithIdentityWithErrorReporting();
							responseList.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// The new identity must be stored before Refresh, because Refresh
								// selects by SeqNum. Once it is set, ExistsInDatabase turns true
								// and later saves take the update branch.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(responseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// An exception before responseList was created would otherwise return null; the
				// operation is chosen again from ExistsInDatabase.
				if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				responseList.AddResult("Save", e);
			}
			return responseList;
		}

		/// <summary>
		/// Reloads every column for the current SeqNum through Init, replacing both the properties
		/// and the snapshot, so unsaved edits are lost. Returns false if no row matches (for
		/// example SeqNum 0) or if the query throws.
		/// </summary>
		public override bool Refresh()
		{
			var success = false;
			try
			{
				using(var cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using(var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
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
		/// Returns null both when no row has this key and when the query fails; the two cases
		/// differ only in the log.
		/// </summary>
		public static Sam_Color Get(int SeqNum)
		{
			Sam_Color sam_color = null;
			try
			{
				using(var cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using(var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
							sam_color = new Sam_Color(rs);
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				sam_color = null;
			}
			return sam_color;
		}

		/// <summary>
		/// Returns one object per matching row; keys with no row are simply absent. On any
		/// exception it returns an empty list rather than a partial one.
		/// </summary>
		public static List<Sam_Color> Get(List<int> SeqNum)
		{
			var sam_colorList = new List<Sam_Color>();
			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The IN clause and its parameters are built by AddSqlInClause from the given
					// keys, completing the WHERE that BASE_QUERY was given.
					cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum);
					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
							sam_colorList.Add(new Sam_Color(rs));
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				sam_colorList = new List<Sam_Color>();
			}
			return sam_colorList;
		}

		/// <summary>
		/// Discards unsaved edits by copying every snapshot field back into its property, SeqNum
		/// and audit values included, with no database access.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			ProdSeqNum = _prodSeqNum;
			Color = _color;
			PrivateColor = _privateColor;
			ColorNum = _colorNum;
			PrivColorNum = _privColorNum;
			ColorType = _colorType;
			SKU = _sKU;
			Manf_SKU = _manf_SKU;
			UPC = _uPC;
			ECColorID = _eCColorID;
			InActiveDate = _inActiveDate;
			PricelistSeqNum = _pricelistSeqNum;
			Match = _match;
			IsEC = _isEC;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save, no pre-delete hook runs before validation. PostDelete receives the response
		/// list whether or not the DELETE succeeded.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			var responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try
			{
				using(var cmd = Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						responseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if (!responseList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[Sam_Color] WHERE [SeqNum]=@SeqNum";
						cmd.AddWithValue("@SeqNum", SeqNum);
						SqlResponse sqlResponse = cmd.ExecuteDeleteWithErrorReporting();
						responseList.AddResult("Delete", sqlResponse);
						PostDelete(responseList);

						// After a successful delete only the key and audit values are cleared, so
						// ExistsInDatabase becomes false and a later Save would insert the
						// remaining column values as a new row.
						if (!sqlResponse.IsError)
						{
							//Reset Model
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
				responseList.AddResult("Delete", e);
			}
			return responseList;
		}

		public override string ToString()
		{
			// Returns the fixed table name, not any column value.
			return "Sam_Color";
		}

		/// <summary>
		/// Equality depends on SeqNum alone. Any two unsaved instances compare equal, because both
		/// have SeqNum 0, whatever their other values.
		/// </summary>
		public override bool Equals(Object obj)
		{
			var equals = false;
			if (obj != null && obj is Sam_Color)
			{
				var o = (Sam_Color) obj;
				if (o.SeqNum == SeqNum)
					equals = true;
			}
			return equals;
		}

		/// <summary>
		/// Consistent with Equals: objects that compare equal share a SeqNum and so share a hash
		/// code.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

	}
}
