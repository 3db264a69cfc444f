/*
 * Maps one row of the GW_Import_Color table to an object and reads, inserts, updates and deletes
 * that row through parameterized SQL commands. Each value is kept twice: in a public property that
 * callers edit, and in a private field that holds the value last loaded or copied. Save compares
 * the two to build an UPDATE of only the changed columns, or runs an INSERT when SeqNum is 0.
 * After a successful write it calls Refresh, which runs Init again so both copies match the
 * database. Get loads rows by key through the same column list and Init.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;
using System.Data;
namespace Zenlavo.Model.Common {
	/// <summary>
	/// This object represents the properties and methods of a GW_Import_Color.
	/// </summary>
	public class GW_Import_Color: AbstractModel {
		// Public Constants
		public static readonly string TABLE = "GW_Import_Color";
		/// <summary>
		/// Column names, one for each column that BASE_QUERY selects.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_ProdSeqNum = "ProdSeqNum";
		public static readonly string CN_Color = "Color";
		public static readonly string CN_PrivateColor = "PrivateColor";
		public static readonly string CN_ColorNum = "ColorNum";
		public static readonly string CN_PrivColorNum = "PrivColorNum";
		public static readonly string CN_ColorType = "ColorType";
		public static readonly string CN_SKU = "SKU";
		public static readonly string CN_Manf_SKU = "Manf_SKU";
		public static readonly string CN_UPC = "UPC";
		public static readonly string CN_ECColorID = "ECColorID";
		public static readonly string CN_InActiveDate = "InActiveDate";
		public static readonly string CN_PricelistSeqNum = "PricelistSeqNum";
		public static readonly string CN_Match = "Match";
		public static readonly string CN_IsEC = "IsEC";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// These lengths match the VarChar sizes Save gives the string parameters: 80 for the color
		/// columns, 48 for SKU, Manf_SKU and UPC, and 81 for ECColorID.
		/// </summary>
		public static readonly int COLOR_SIZE = 80;
		public static readonly int PRIVATECOLOR_SIZE = 80;
		public static readonly int COLORNUM_SIZE = 80;
		public static readonly int PRIVCOLORNUM_SIZE = 80;
		public static readonly int COLORTYPE_SIZE = 80;
		public static readonly int SKU_SIZE = 48;
		public static readonly int MANF_SKU_SIZE = 48;
		public static readonly int UPC_SIZE = 48;
		public static readonly int ECCOLORID_SIZE = 81;
		public static readonly int INACTIVEDATE_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		// Internal
		internal static string BASE_QUERY =
			"SELECT " +
				"[GW_Import_Color].[SeqNum],"+
				"[GW_Import_Color].[ProdSeqNum],"+
				"[GW_Import_Color].[Color],"+
				"[GW_Import_Color].[PrivateColor],"+
				"[GW_Import_Color].[ColorNum],"+
				"[GW_Import_Color].[PrivColorNum],"+
				"[GW_Import_Color].[ColorType],"+
				"[GW_Import_Color].[SKU],"+
				"[GW_Import_Color].[Manf_SKU],"+
				"[GW_Import_Color].[UPC],"+
				"[GW_Import_Color].[ECColorID],"+
				"[GW_Import_Color].[InActiveDate],"+
				"[GW_Import_Color].[PricelistSeqNum],"+
				"[GW_Import_Color].[Match],"+
				"[GW_Import_Color].[IsEC],"+
				"[GW_Import_Color].[InsertedBy],"+
				"[GW_Import_Color].[InsertedDateTime],"+
				"[GW_Import_Color].[LastChangedBy],"+
				"[GW_Import_Color].[LastChangedDateTime] "+
			"FROM [dbo].[GW_Import_Color] WITH(NOLOCK) ";
		// Private Members
		private static readonly Logger LOG = LogManager.GetLogger(typeof(GW_Import_Color).FullName);
		/// <summary>
		/// Values as last loaded from the database or copied in. Save and ResetFromCached compare
		/// or restore the properties against these, so they must change only on a load, copy or
		/// delete.
		/// </summary>
		private int _seqNum;
		private int _prodSeqNum;
		private string _color;
		private string _privateColor;
		private string _colorNum;
		private string _privColorNum;
		private string _colorType;
		private string _sKU;
		private string _manf_SKU;
		private string _uPC;
		private string _eCColorID;
		private Model.Types.Date _inActiveDate;
		private int _pricelistSeqNum;
		private int _match;
		private int _isEC;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#region Constructor(s)

		/// <summary>
		/// Starts with SeqNum 0, so ExistsInDatabase is false and a first Save inserts. Strings
		/// start empty, while the date and audit values start null.
		/// </summary>
		public GW_Import_Color() {
			SeqNum = _seqNum = 0;
			ProdSeqNum = _prodSeqNum = 0;
			Color = _color = "";
			PrivateColor = _privateColor = "";
			ColorNum = _colorNum = "";
			PrivColorNum = _privColorNum = "";
			ColorType = _colorType = "";
			SKU = _sKU = "";
			Manf_SKU = _manf_SKU = "";
			UPC = _uPC = "";
			ECColorID = _eCColorID = "";
			InActiveDate = _inActiveDate = null;
			PricelistSeqNum = _pricelistSeqNum = 0;
			Match = _match = 0;
			IsEC = _isEC = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			// The argument marks a new object. The other constructors and Merge pass false after
			// this one has already passed true.
			AddOnInit(true/*IsNew*/);
		}

		/// <summary>
		/// With clearPrimaryKey left true, SeqNum stays 0 from this(), so saving the copy inserts a
		/// new row and does not update the source row.
		/// </summary>
		public GW_Import_Color(GW_Import_Color gw_import_color, bool clearPrimaryKey = true) : this() {
			if (gw_import_color != null) {
				// Only when the key is kept does the copy match the source's row, and then Save
				// updates it.
				if (!clearPrimaryKey) {
					SeqNum = _seqNum = gw_import_color.SeqNum;
				}
				ProdSeqNum = _prodSeqNum = gw_import_color.ProdSeqNum;
				Color = _color = gw_import_color.Color;
				PrivateColor = _privateColor = gw_import_color.PrivateColor;
				ColorNum = _colorNum = gw_import_color.ColorNum;
				PrivColorNum = _privColorNum = gw_import_color.PrivColorNum;
				ColorType = _colorType = gw_import_color.ColorType;
				SKU = _sKU = gw_import_color.SKU;
				Manf_SKU = _manf_SKU = gw_import_color.Manf_SKU;
				UPC = _uPC = gw_import_color.UPC;
				ECColorID = _eCColorID = gw_import_color.ECColorID;
				InActiveDate = _inActiveDate = gw_import_color.InActiveDate;
				PricelistSeqNum = _pricelistSeqNum = gw_import_color.PricelistSeqNum;
				Match = _match = gw_import_color.Match;
				IsEC = _isEC = gw_import_color.IsEC;
				InsertedBy = _insertedBy = gw_import_color.InsertedBy;
				InsertedDateTime = _insertedDateTime = gw_import_color.InsertedDateTime;
				LastChangedBy = _lastChangedBy = gw_import_color.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = gw_import_color.LastChangedDateTime;
				// Reached only for a non-null source. A null source leaves the defaults from
				// this() in place.
				AddOnInit(false/*IsNew*/);
			}
		}

		/// <summary>
		/// The reader must be on a row from BASE_QUERY, because Init reads by column position.
		/// </summary>
		internal GW_Import_Color(SqlDataReader rs) : this() {
			Init(rs);
			AddOnInit(false/*IsNew*/);
		}

		/// <summary>
		/// Ordinals 0 to 18 follow the column order in BASE_QUERY. Reordering or inserting a column
		/// in the query without changing these indexes puts values in the wrong fields. Each
		/// property and field gets the same value, so a freshly loaded object has no pending
		/// changes.
		/// </summary>
		private void Init(SqlDataReader rs) {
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
			// InActiveDate is read as a string and converted through Date.DateFromString. It is
			// not read as a SQL date.
			InActiveDate = _inActiveDate = Model.Types.Date.DateFromString(rs.GetString(11));
			PricelistSeqNum = _pricelistSeqNum = rs.GetInt32(12);
			Match = _match = rs.GetInt32(13);
			IsEC = _isEC = rs.GetInt32(14);
			InsertedBy = _insertedBy = rs.GetString(15).EvalStringIgnoreTab();
			// The audit timestamps go through GetNullableDate, so a database NULL can come back as
			// a null DateTime?.
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(16);
			LastChangedBy = _lastChangedBy = rs.GetString(17).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(18);
		}

		/// <summary>
		/// Updates the object with new values.
		/// </summary>
		/// <param name="gw_import_color">GW_Import_Color object to merge into existing.</param>
		public void Merge(GW_Import_Color gw_import_color) {
			// Only the properties are set, not the cached fields, so every copied value that
			// differs from what was loaded counts as a change on the next Save. SeqNum is never
			// copied, so the target keeps its own row. The audit properties are copied, but Save
			// never writes them; the copied LastChangedDateTime does go into the UPDATE's WHERE
			// check.
			if (gw_import_color != null) {
				ProdSeqNum = gw_import_color.ProdSeqNum;
				Color = gw_import_color.Color;
				PrivateColor = gw_import_color.PrivateColor;
				ColorNum = gw_import_color.ColorNum;
				PrivColorNum = gw_import_color.PrivColorNum;
				ColorType = gw_import_color.ColorType;
				SKU = gw_import_color.SKU;
				Manf_SKU = gw_import_color.Manf_SKU;
				UPC = gw_import_color.UPC;
				ECColorID = gw_import_color.ECColorID;
				InActiveDate = gw_import_color.InActiveDate;
				PricelistSeqNum = gw_import_color.PricelistSeqNum;
				Match = gw_import_color.Match;
				IsEC = gw_import_color.IsEC;
				InsertedBy = gw_import_color.InsertedBy;
				InsertedDateTime = gw_import_color.InsertedDateTime;
				LastChangedBy = gw_import_color.LastChangedBy;
				LastChangedDateTime = gw_import_color.LastChangedDateTime;
			}
			// Runs even when the argument is null.
			AddOnInit(false/*IsNew*/);
		}
		#endregion Constructor(s)

		#region Public Properties
		/// <summary>
		/// Zero means no row yet. Save sets it from the insert identity and Delete resets it to 0.
		/// </summary>
		public int SeqNum { get; internal set; }  // PK

		public int ProdSeqNum { get; set; }

		public string Color { get; set; }

		public string PrivateColor { get; set; }

		public string ColorNum { get; set; }

		public string PrivColorNum { get; set; }

		public string ColorType { get; set; }

		public string SKU { get; set; }

		public string Manf_SKU { get; set; }

		public string UPC { get; set; }

		public string ECColorID { get; set; }

		public Model.Types.Date InActiveDate { get; set; }

		public int PricelistSeqNum { get; set; }

		public int Match { get; set; }

		public int IsEC { get; set; }

		/// <summary>
		/// The audit columns can only be set inside this assembly. Save never writes them; they
		/// change only when Refresh reloads them from the database.
		/// </summary>
		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion Public Properties

		#region Public Methods
		/// <summary>
		/// Is this object represent a record in the db?
		/// </summary>
		public override bool ExistsInDatabase {
			// Example: a new object has SeqNum 0, so this is false and IsInsert is true.
			get { return (SeqNum != 0); }
		}

		/// <summary>
		/// Is this a New Object (insert versus update) ?
		/// </summary>
		public override bool IsInsert {
			get { return (!ExistsInDatabase); }
		}

		/// <summary>
		/// Defines object for logging, etc.
		/// </summary>
		public override string DefaultFriendlyIdentity {
			get {
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Defines object for logging, etc.
		/// </summary>
		public override string DefaultFriendlyName {
			get { return TABLE; }
		}

		/// <summary>
		/// Chooses UPDATE when SeqNum is nonzero and INSERT otherwise. Both paths run PreSave, then
		/// validation unless skipValidation is set, then the SQL command, then PostSave. If
		/// validation reports an error, no SQL runs and PostSave is skipped.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false) {
			OperationResponseList operationResponseList = null;
			IDataValidator dv = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					// Update
					if (ExistsInDatabase) {
						// The response list is created before PreSave, so PreSave and the
						// validator can both add to it.
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation) {
							dv = GetDataValidator();
							operationResponseList.Validation = dv.Validate(ModelOperation.Update);
						}
						if (!operationResponseList.IsError) {
							// first is true only before the first column is
							// added, so that column gets no leading comma and every later one
							// does. For example, changing Color and UPC gives
							// "[Color]=@Color,[UPC]=@UPC".
							bool first = true;
							// Stays false when no property differs from its cached value; then no
							// SQL runs, but PostSave is still called.
							bool dirty = false;
							// Only ProdSeqNum through IsEC can appear in the SET list. SeqNum and
							// the audit columns are never updated here.
							cmd.CommandText = "UPDATE [dbo].[GW_Import_Color] SET ";
							if (ProdSeqNum != _prodSeqNum) { cmd.CommandText += ((!first) ? "," : "") + "[ProdSeqNum]=@ProdSeqNum"; cmd.AddWithValue("@ProdSeqNum", ProdSeqNum); dirty = true; first = false; }
							// String parameters go through EvalSqlString and are sent as VarChar
							// with the column's length. The other columns are sent by value alone.
							if (Color != _color) { cmd.CommandText += ((!first) ? "," : "") + "[Color]=@Color"; cmd.AddWithValue("@Color", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, Color)); dirty = true; first = false; }
							if (PrivateColor != _privateColor) { cmd.CommandText += ((!first) ? "," : "") + "[PrivateColor]=@PrivateColor"; cmd.AddWithValue("@PrivateColor", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, PrivateColor)); dirty = true; first = false; }
							if (ColorNum != _colorNum) { cmd.CommandText += ((!first) ? "," : "") + "[ColorNum]=@ColorNum"; cmd.AddWithValue("@ColorNum", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, ColorNum)); dirty = true; first = false; }
							if (PrivColorNum != _privColorNum) { cmd.CommandText += ((!first) ? "," : "") + "[PrivColorNum]=@PrivColorNum"; cmd.AddWithValue("@PrivColorNum", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, PrivColorNum)); dirty = true; first = false; }
							if (ColorType != _colorType) { cmd.CommandText += ((!first) ? "," : "") + "[ColorType]=@ColorType"; cmd.AddWithValue("@ColorType", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, ColorType)); dirty = true; first = false; }
							if (SKU != _sKU) { cmd.CommandText += ((!first) ? "," : "") + "[SKU]=@SKU"; cmd.AddWithValue("@SKU", SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, SKU)); dirty = true; first = false; }
							if (Manf_SKU != _manf_SKU) { cmd.CommandText += ((!first) ? "," : "") + "[Manf_SKU]=@Manf_SKU"; cmd.AddWithValue("@Manf_SKU", SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, Manf_SKU)); dirty = true; first = false; }
							if (UPC != _uPC) { cmd.CommandText += ((!first) ? "," : "") + "[UPC]=@UPC"; cmd.AddWithValue("@UPC", SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, UPC)); dirty = true; first = false; }
							if (ECColorID != _eCColorID) { cmd.CommandText += ((!first) ? "," : "") + "[ECColorID]=@ECColorID"; cmd.AddWithValue("@ECColorID", SqlDbType.VarChar, 81, AbstractBaseModel.EvalSqlString(false, true, ECColorID)); dirty = true; first = false; }
							// InActiveDate is compared by reference with !=, unless the Date type
							// overloads that operator.
							if (InActiveDate != _inActiveDate) { cmd.CommandText += ((!first) ? "," : "") + "[InActiveDate]=@InActiveDate"; cmd.AddWithValue("@InActiveDate", InActiveDate); dirty = true; first = false; }
							if (PricelistSeqNum != _pricelistSeqNum) { cmd.CommandText += ((!first) ? "," : "") + "[PricelistSeqNum]=@PricelistSeqNum"; cmd.AddWithValue("@PricelistSeqNum", PricelistSeqNum); dirty = true; first = false; }
							if (Match != _match) { cmd.CommandText += ((!first) ? "," : "") + "[Match]=@Match"; cmd.AddWithValue("@Match", Match); dirty = true; first = false; }
							if (IsEC != _isEC) { cmd.CommandText += ((!first) ? "," : "") + "[IsEC]=@IsEC"; cmd.AddWithValue("@IsEC", IsEC); dirty = true; first = false; }
							// The WHERE...
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// Besides matching the key, the WHERE requires LastChangedDateTime to
							// equal the current property value. If the row was changed elsewhere
							// after it was loaded, the UPDATE matches no row.
							cmd.AddWithValue("@SeqNum", SeqNum);
							// SQL's = never matches NULL, so a row that was never changed has to
							// be matched with IS NULL.
							if (!LastChangedDateTime.HasValue) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
							    cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
							    cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// The WHERE text is always appended, but the command runs only when
							// some column changed. With dirty false, SET would have no
							// assignments.
							if (dirty) {
								SqlResponse response=cmd.ExecuteUpdateWithErrorReporting(1);
								operationResponseList.AddResult("Save", response);
								// Reloading after success updates the cached fields, so the same
								// values are not treated as changed again, and it brings back the
								// audit values the database now holds.
								if (!response.IsError) { Refresh(); }
							}
							PostSave(operationResponseList, skipValidation);
						}
					// Insert
					} else {
						// INSERT always writes all fourteen non-key columns, whatever their
						// values. The key and the audit columns are left out.
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation) {
							dv = GetDataValidator();
							operationResponseList.Validation = dv.Validate(ModelOperation.Insert);
						}
						if (!operationResponseList.IsError) {
							cmd.CommandText=
								"INSERT INTO [dbo].[GW_Import_Color] ([ProdSeqNum],[Color],[PrivateColor],[ColorNum],[PrivColorNum],[ColorType],[SKU],[Manf_SKU],[UPC],[ECColorID],[InActiveDate],[PricelistSeqNum],[Match],[IsEC]) VALUES (@ProdSeqNum,@Color,@PrivateColor,@ColorNum,@PrivColorNum,@ColorType,@SKU,@Manf_SKU,@UPC,@ECColorID,@InActiveDate,@PricelistSeqNum,@Match,@IsEC)";
							cmd.AddWithValue("@ProdSeqNum", ProdSeqNum);
							cmd.AddWithValue("@Color", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, Color));
							cmd.AddWithValue("@PrivateColor", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, PrivateColor));
							cmd.AddWithValue("@ColorNum", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, ColorNum));
							cmd.AddWithValue("@PrivColorNum", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, PrivColorNum));
							cmd.AddWithValue("@ColorType", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, ColorType));
							cmd.AddWithValue("@SKU", SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, SKU));
							cmd.AddWithValue("@Manf_SKU", SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, Manf_SKU));
							cmd.AddWithValue("@UPC", SqlDbType.VarChar, 48, AbstractBaseModel.EvalSqlString(false, true, UPC));
							cmd.AddWithValue("@ECColorID", SqlDbType.VarChar, 81, AbstractBaseModel.EvalSqlString(false, true, ECColorID));
							cmd.AddWithValue("@InActiveDate", InActiveDate);
							cmd.AddWithValue("@PricelistSeqNum", PricelistSeqNum);
							cmd.AddWithValue("@Match", Match);
							cmd.AddWithValue("@IsEC", IsEC);
							// The new row's identity comes back in response.Identity. It is used
							// only when the response has no error.
							SqlResponse response=cmd.ExecuteInsertWithIdentityWithErrorReporting();
							operationResponseList.AddResult("Save", response);
							if (!response.IsError) {
								// SeqNum must be set before Refresh, because Refresh looks up the
								// row by SeqNum.
								SeqNum=response.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				// The list is null here only when the exception happened before either branch
				// created it, for example while getting the command. It is then created with the
				// operation that ExistsInDatabase points to.
				if (operationResponseList == null) {
					operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				operationResponseList.AddResult("Save", e);
			}
			return operationResponseList;
		}

		/// <summary>
		/// Reloads the object's values from the database.
		/// </summary>
		/// <returns>When the db cannot be queried it returns FALSE.</returns>
		public override bool Refresh() {
			// Initialize results
			bool b=false;
			// Returns false on an error or when no row has the current SeqNum. In either case the
			// properties and cached fields are left as they were.
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText=BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using (SqlDataReader rs=cmd.ExecuteReader()) {
						if (rs.Read()) {
							Init(rs);
							b=true;
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				b=false;
			}
			return b;
		}

		/// <summary>
		/// Pulls a GW_Import_Color from the database by the primary key.
		/// Note: This will return NULL when there is a database error or no matches are found!
		/// </summary>
		/// <returns>NULL when there is a problem or not DB results found. Otherwise returns a GW_Import_Color.</returns>
		public static GW_Import_Color Get(int SeqNum) {
			// Initialize results
			GW_Import_Color gw_import_color=null;
			// Returns null both on a database error and when no row matches. Callers cannot tell
			// the two apart from the result.
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText=BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using (SqlDataReader rs=cmd.ExecuteReader()) {
						if (rs.Read()) {
							// The reader constructor runs Init on the current row.
							gw_import_color=new GW_Import_Color(rs);
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				gw_import_color=null;
			}
			return gw_import_color;
		}

		/// <summary>
		/// Pulls GW_Import_Color records from the database by their primary keys.
		/// </summary>
		/// <returns>An empty list when there is a problem or no DB results found. Otherwise returns a List of GW_Import_Color.</returns>
		public static List<GW_Import_Color> Get(List<int> SeqNum) {
			// Initialize results
			List<GW_Import_Color> result=new List<GW_Import_Color>();
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					cmd.CommandText=BASE_QUERY+"WHERE ";
					// AddSqlInClause adds the key condition after the WHERE text already written,
					// using SeqNum as the list of keys.
					cmd.AddSqlInClause("@Param","[SeqNum]",SeqNum);
					using (SqlDataReader rs=cmd.ExecuteReader()) {
						while (rs.Read()) {
							result.Add(new GW_Import_Color(rs));
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				// On an error, any rows already read are dropped and an empty list is returned.
				result=new List<GW_Import_Color>();
			}
			return result;
		}

		/// <summary>
		/// Resets any changed in settable properties to it's cached value!
		/// </summary>
		public void ResetFromCached() {
			// Undoes unsaved edits, including the key and the audit properties. Afterwards Save
			// has nothing to update until a property is changed again.
			SeqNum=_seqNum;
			ProdSeqNum=_prodSeqNum;
			Color=_color;
			PrivateColor=_privateColor;
			ColorNum=_colorNum;
			PrivColorNum=_privColorNum;
			ColorType=_colorType;
			SKU=_sKU;
			Manf_SKU=_manf_SKU;
			UPC=_uPC;
			ECColorID=_eCColorID;
			InActiveDate=_inActiveDate;
			PricelistSeqNum=_pricelistSeqNum;
			Match=_match;
			IsEC=_isEC;
			InsertedBy=_insertedBy;
			InsertedDateTime=_insertedDateTime;
			LastChangedBy=_lastChangedBy;
			LastChangedDateTime=_lastChangedDateTime;
		}

		public override OperationResponseList Delete(bool skipValidation = false) {
			// Unlike Save, Delete creates its response list up front and does not call a
			// pre-delete hook.
			OperationResponseList operationResponseList=new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dv = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand) {
					// ##### VALIDATE #####
					if (!skipValidation) {
						dv = GetDataValidator();
						operationResponseList.Validation = dv.Validate(ModelOperation.Delete);
					}
					if (!operationResponseList.IsError) {
						cmd.CommandText="DELETE FROM [dbo].[GW_Import_Color] WHERE [SeqNum]=@SeqNum";
						cmd.AddWithValue("@SeqNum", SeqNum);
						SqlResponse response=cmd.ExecuteDeleteWithErrorReporting();
						operationResponseList.AddResult("Delete", response);
						// PostDelete runs whether or not the DELETE reported an error.
						PostDelete(operationResponseList);
						if (!response.IsError) {
							// Clearing the key makes ExistsInDatabase false. The data properties
							// and their cached values are kept, so a later Save inserts them again
							// as a new row.
							SeqNum=_seqNum=0;
							_insertedBy=InsertedBy="";
							_insertedDateTime=InsertedDateTime=null;
							_lastChangedBy=LastChangedBy="";
							_lastChangedDateTime=LastChangedDateTime=null;
						}
					}
				}
			} catch(Exception e) {
				LOG.Error(e);
				operationResponseList.AddResult("Delete", e);
			}
			return operationResponseList;
		}

		/// <summary>Describes the object</summary>
		public override string ToString() {
			// Returns only the type name, without the key. DefaultFriendlyIdentity gives the key.
			return "GW_Import_Color";
		}

		/// <summary>Determines whether the specified object is equal to the current object.</summary>
		public override bool Equals(object obj) {
			// Equality depends only on SeqNum. Two objects that are not yet saved both have 0 and
			// compare equal.
			return (obj != null
				&& obj is GW_Import_Color
				&& ((GW_Import_Color)obj).SeqNum == this.SeqNum);
		}

		/// <summary>Serves as a hash function for a particular type.</summary>
		public override int GetHashCode() {
			// The hash follows SeqNum, so it changes when an insert sets the key or a delete
			// clears it.
			return SeqNum.GetHashCode();
		}
		#endregion Public Methods
	}
	// eof
}
