/*
 * Maps rows of the GW_DisplayDtl table to an object that can be loaded, inserted, updated and
 * deleted through SqlCommand objects from DbLogon. Each column has a public property plus a
 * private cached copy. Constructors and Init set both, so the cached copies hold the last loaded
 * values, and Save compares against them to update only the editable columns that changed. Reads
 * go through BASE_QUERY, whose column order matches the ordinals Init reads. After a successful
 * insert or update, Refresh reloads the row so the properties, cached copies and audit fields
 * match the database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;
using Zenlavo.Utility;
using System.Text;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	public class GW_DisplayDtl : AbstractModel
	{

		#region Static Info


		public static readonly string TABLE = "GW_DisplayDtl";


		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_DisplayID = "DisplayID";
		public static readonly string CN_SlotName = "SlotName";
		public static readonly string CN_RevelationStyleNumber = "RevelationStyleNumber";
		public static readonly string CN_SizeID = "SizeID";
		public static readonly string CN_ColorID = "ColorID";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";


		/// <summary>
		/// These lengths are passed as the VarChar parameter sizes when Save binds the matching
		/// columns.
		/// </summary>
		public static readonly int DISPLAYID_SIZE = 100;
		public static readonly int SLOTNAME_SIZE = 100;
		public static readonly int REVELATIONSTYLENUMBER_SIZE = 100;
		public static readonly int SIZEID_SIZE = 100;
		public static readonly int COLORID_SIZE = 100;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Column order here is the contract for Init, which reads by ordinal 0 to 9, so reordering
		/// or inserting columns shifts every read. The trailing space lets callers append a WHERE
		/// clause directly. NOLOCK means these reads do not wait on locks held by other
		/// transactions.
		/// </summary>
		internal static string BASE_QUERY =
			"SELECT [GW_DisplayDtl].[SeqNum],[GW_DisplayDtl].[DisplayID],[GW_DisplayDtl].[SlotName],[GW_DisplayDtl].[RevelationStyleNumber],[GW_DisplayDtl].[SizeID],[GW_DisplayDtl].[ColorID],[GW_DisplayDtl].[InsertedBy],[GW_DisplayDtl].[InsertedDateTime],[GW_DisplayDtl].[LastChangedBy],[GW_DisplayDtl].[LastChangedDateTime] " +
			"FROM [dbo].[GW_DisplayDtl] WITH(NOLOCK) ";

		#endregion




		#region Private Variables

		/// <summary>
		/// Cached copies of the last loaded or constructed values. Save detects edits by comparing
		/// the properties against them, and ResetFromCached copies them back.
		/// </summary>
		private int _seqNum;
		private string _displayID;
		private string _slotName;
		private string _revelationStyleNumber;
		private string _sizeID;
		private string _colorID;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Construction and Initialization

		/// <summary>
		/// Starts with SeqNum 0, so ExistsInDatabase is false and the first Save inserts. This
		/// constructor passes true to AddOnInit, while the other constructors and Merge pass false.
		/// </summary>
		public GW_DisplayDtl() : base()
		{
			SeqNum = _seqNum = 0;
			DisplayID = _displayID = "";
			SlotName = _slotName = "";
			RevelationStyleNumber = _revelationStyleNumber = "";
			SizeID = _sizeID = "";
			ColorID = _colorID = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey true, SeqNum stays 0 and saving the copy inserts a new
		/// row. With false, the source key is kept and Save updates that row. A null source leaves
		/// a default object and skips AddOnInit(false).
		/// </summary>
		public GW_DisplayDtl(GW_DisplayDtl gw_displaydtl, bool clearPrimaryKey = true) : this()
		{
			if (gw_displaydtl != null)
			{
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = gw_displaydtl.SeqNum;
				}
				DisplayID = _displayID = gw_displaydtl.DisplayID;
				SlotName = _slotName = gw_displaydtl.SlotName;
				RevelationStyleNumber = _revelationStyleNumber = gw_displaydtl.RevelationStyleNumber;
				SizeID = _sizeID = gw_displaydtl.SizeID;
				ColorID = _colorID = gw_displaydtl.ColorID;
				InsertedBy = _insertedBy = gw_displaydtl.InsertedBy;
				InsertedDateTime = _insertedDateTime = gw_displaydtl.InsertedDateTime;
				LastChangedBy = _lastChangedBy = gw_displaydtl.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = gw_displaydtl.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be positioned on a row shaped like BASE_QUERY.
		/// </summary>
		internal GW_DisplayDtl(SqlDataReader rs) : this()
		{
			Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// Assigns each property and its cached copy together, so right after a load Save sees no
		/// pending changes. GetString throws on a database NULL, so columns 1 to 6 and 8 must be
		/// non-null in stored rows.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			DisplayID = _displayID = Utilities.EvalStringIgnoreTab(rs.GetString(1));  
			SlotName = _slotName = Utilities.EvalStringIgnoreTab(rs.GetString(2));  
			RevelationStyleNumber = _revelationStyleNumber = Utilities.EvalStringIgnoreTab(rs.GetString(3));  
			SizeID = _sizeID = Utilities.EvalStringIgnoreTab(rs.GetString(4));  
			ColorID = _colorID = Utilities.EvalStringIgnoreTab(rs.GetString(5));  
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));  
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));  
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
		}

		/// <summary>
		/// Copies only into the properties and not the cached copies, so a later Save sees the
		/// differences and writes them. SeqNum is not copied. The source's LastChangedDateTime is
		/// copied too, and Save uses it in its WHERE check. AddOnInit(false) runs even for a null
		/// source.
		/// </summary>
		public void Merge(GW_DisplayDtl gw_displaydtl)
		{
			if (gw_displaydtl != null)
			{
				DisplayID = gw_displaydtl.DisplayID;
				SlotName = gw_displaydtl.SlotName;
				RevelationStyleNumber = gw_displaydtl.RevelationStyleNumber;
				SizeID = gw_displaydtl.SizeID;
				ColorID = gw_displaydtl.ColorID;
				InsertedBy = gw_displaydtl.InsertedBy;
				InsertedDateTime = gw_displaydtl.InsertedDateTime;
				LastChangedBy = gw_displaydtl.LastChangedBy;
				LastChangedDateTime = gw_displaydtl.LastChangedDateTime;
			}

			AddOnInit(false);
		}


		#endregion

		#region Public Properties


        /// <summary>
        /// Identity key. A value of 0 means the row has not been stored, and it is only assigned
        /// internally from the reader or the insert identity.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string DisplayID { get; set; }
        public string SlotName { get; set; }
        public string RevelationStyleNumber { get; set; }
        public string SizeID { get; set; }
        public string ColorID { get; set; }
        /// <summary>
        /// The audit values are never written by Save's SQL; they change only through Init when the
        /// row is read back.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

		#endregion

		#region Model Metadata
		/// <summary>
		/// Decides whether Save issues an UPDATE or an INSERT, and which operation an exception is
		/// reported under.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return SeqNum != 0; }
		}

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// For example, SeqNum 42 gives "42".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum + "";
			}
		}

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		#endregion

		#region Save Functionality

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GW_DisplayDtl).FullName);


		/// <summary>
		/// Runs PreSave, then validation unless skipped. Any error in the response stops the SQL
		/// and also skips PostSave. Exceptions are logged and added to the returned response
		/// instead of being thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!response.IsError)
						{
							// first decides whether a comma precedes the next assignment, and
							// addComma records that at least one column changed. Both flip on the
							// first changed column.
							bool first = true;
							bool addComma = false;

							cmd.CommandText = "UPDATE [dbo].[GW_DisplayDtl] SET ";
							// Example: if only DisplayID and SizeID differ from their cached
							// values, the text becomes "UPDATE [dbo].[GW_DisplayDtl] SET
							// [DisplayID]=@DisplayID,[SizeID]=@SizeID WHERE ...".
							if (DisplayID != _displayID)
							{
								cmd.CommandText += (first ? "" : ",") + "[DisplayID]=@DisplayID";
								SqlHelper.AddWithValue(cmd, "@DisplayID", SqlDbType.VarChar, DISPLAYID_SIZE, AbstractBaseModel.EvalSqlString(false, true, DisplayID));
								addComma = true;
								first = false;
							}
							if (SlotName != _slotName)
							{
								cmd.CommandText += (first ? "" : ",") + "[SlotName]=@SlotName";
								SqlHelper.AddWithValue(cmd, "@SlotName", SqlDbType.VarChar, SLOTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, SlotName));
								addComma = true;
								first = false;
							}
							if (RevelationStyleNumber != _revelationStyleNumber)
							{
								cmd.CommandText += (first ? "" : ",") + "[RevelationStyleNumber]=@RevelationStyleNumber";
								SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, RevelationStyleNumber));
								addComma = true;
								first = false;
							}
							if (SizeID != _sizeID)
							{
								cmd.CommandText += (first ? "" : ",") + "[SizeID]=@SizeID";
								SqlHelper.AddWithValue(cmd, "@SizeID", SqlDbType.VarChar, SIZEID_SIZE, AbstractBaseModel.EvalSqlString(false, true, SizeID));
								addComma = true;
								first = false;
							}
							if (ColorID != _colorID)
							{
								cmd.CommandText += (first ? "" : ",") + "[ColorID]=@ColorID";
								SqlHelper.AddWithValue(cmd, "@ColorID", SqlDbType.VarChar, COLORID_SIZE, AbstractBaseModel.EvalSqlString(false, true, ColorID));
								addComma = true;
								first = false;
							}
							// The WHERE clause is built even when nothing changed; the addComma
							// check below keeps that incomplete SET from being executed.
							cmd.CommandText +=
								" WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The row matches only if its LastChangedDateTime still equals the
							// value this object holds. A null value needs IS NULL, because "=
							// NULL" never matches in SQL.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no column changed, no SQL runs and no "Save" result is added,
							// but PostSave still runs.
							if (addComma)
							{
								// Refresh runs only after a successful update, so the cached
								// copies and audit fields reflect the stored row for the next
								// Save's comparison and WHERE check.
								SqlResponse supd = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", supd);
								if (!supd.IsError)
								{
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
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!response.IsError)
						{
							// Only the five editable columns are supplied. SeqNum comes from the
							// identity, and the audit columns are read back by Refresh.
							cmd.CommandText = "INSERT INTO [dbo].[GW_DisplayDtl] ([DisplayID],[SlotName],[RevelationStyleNumber],[SizeID],[ColorID]) " +
								"VALUES (@DisplayID,@SlotName,@RevelationStyleNumber,@SizeID,@ColorID)";
							SqlHelper.AddWithValue(cmd, "@DisplayID", SqlDbType.VarChar, DISPLAYID_SIZE, AbstractBaseModel.EvalSqlString(false, true, DisplayID));
							SqlHelper.AddWithValue(cmd, "@SlotName", SqlDbType.VarChar, SLOTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, SlotName));
							SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, RevelationStyleNumber));
							SqlHelper.AddWithValue(cmd, "@SizeID", SqlDbType.VarChar, SIZEID_SIZE, AbstractBaseModel.EvalSqlString(false, true, SizeID));
							SqlHelper.AddWithValue(cmd, "@ColorID", SqlDbType.VarChar, COLORID_SIZE, AbstractBaseModel.EvalSqlString(false, true, ColorID));
							SqlResponse sins = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sins);
							if (!sins.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh selects by
								// SeqNum.
								SeqNum = sins.Identity;
								Refresh();
							}

							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// response is still null if the exception came before it was built, for example
				// while obtaining the command. In that case a response is created here, so the
				// caller always receives one.
				LOG.Error(e);
				if (response == null)
				{
					response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				response.AddResult("Save", e);
			}
			return response;
		}

		/// <summary>
		/// Returns false both when no row has this SeqNum and when an exception is logged. With no
		/// row, the properties keep their current values.
		/// </summary>
		public override bool Refresh()
		{
			bool b = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							b = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				b = false;
			}
			return b;
		}

		/// <summary>
		/// Returns null both when the key is not found and when an error occurs; the error is only
		/// logged.
		/// </summary>
		public static GW_DisplayDtl Get(int SeqNum)
		{
            GW_DisplayDtl obj = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							obj = new GW_DisplayDtl(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				obj = null;
			}
			return obj;
		}

		/// <summary>
		/// The condition on [SeqNum] is appended to the WHERE through SqlHelper.AddSqlInClause.
		/// Keys with no row produce no entry. On error the list is replaced with an empty one, so
		/// callers can tell failure from no matches only through the log.
		/// </summary>
		public static List<GW_DisplayDtl> Get(List<int> SeqNum)
		{
			List<GW_DisplayDtl> list = new List<GW_DisplayDtl>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new GW_DisplayDtl(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<GW_DisplayDtl>(); // DON'T RETURN NULL COLLECTIONS!
			}
			return list;
		}

		/// <summary>
		/// Discards unsaved property edits, including values brought in by Merge, returning the
		/// object to its last loaded or constructed state.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			DisplayID = _displayID;
			SlotName = _slotName;
			RevelationStyleNumber = _revelationStyleNumber;
			SizeID = _sizeID;
			ColorID = _colorID;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		#endregion

		#region Delete Methods

		/// <summary>
		/// Unlike Save, PreSave is not called here. PostDelete runs whether or not the DELETE
		/// succeeded. On success, the key and audit fields are cleared, but the editable values are
		/// kept. As a result, ExistsInDatabase turns false and a later Save would insert those
		/// values as a new row.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[GW_DisplayDtl] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sdel = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sdel);
						PostDelete(response);
						if (!sdel.IsError)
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
				response.AddResult("Delete", e);
			}
			return response;
		}

		#endregion

		#region Default ToString(), Equals(), and GetHashCode() Methods

		/// <summary>
		/// Returns only the table name, with no key, so instances cannot be told apart in logs by
		/// this text.
		/// </summary>
		public override string ToString()
		{
			return "GW_DisplayDtl";
		}

		/// <summary>
		/// Equality rests on SeqNum alone, so any two unsaved instances (SeqNum 0) compare equal.
		/// GetHashCode below uses the same key to stay consistent.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is GW_DisplayDtl && ((GW_DisplayDtl)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		#endregion

	}

}
