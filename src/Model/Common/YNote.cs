/*
 * Maps one row of the [dbo].[YNote] table to an object and back. Rows are loaded through
 * BASE_QUERY, and Init reads each column by its position. Every property has a private field that
 * holds the values last loaded from the database. Save compares the properties against those
 * fields to decide between an INSERT and an UPDATE that touches only the changed columns, and then
 * calls Refresh to reload the row. Delete removes the row and clears the key, and ResetFromCached
 * throws away unsaved edits.
 */
namespace Zenlavo.Model.Common
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Text;

	using NLog;

	using Zenlavo.Model.Types;
	using Zenlavo.Model.Validation;
	using Zenlavo.Utility;
	using Zenlavo.Database;

	public class YNote : AbstractModel
	{
		/// <summary>
		/// Property and cached field get the same defaults, so a new note has no pending changes. A
		/// NoteID of 0 marks it as not yet stored.
		/// </summary>
		public YNote()
			: base()
		{
			NoteID = _noteID = 0;
			HomeBuyerID = _homeBuyerID = 0;
			Type = _type = "";
			Date = _date = null;
			Note = _note = "";
			SelectorType = _selectorType = "";
			UnusedString = _unusedString = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey of true the copy keeps NoteID 0, so saving it inserts a
		/// new row instead of updating the source's row. The cached fields are copied too, so the
		/// copy starts with no pending changes relative to the source's values.
		/// </summary>
		public YNote(YNote ynote, bool clearPrimaryKey = true)
			: this()
		{
			if (ynote != null)
			{
				if (clearPrimaryKey == false)
				{
					NoteID = _noteID = ynote.NoteID;
				}
				HomeBuyerID = _homeBuyerID = ynote.HomeBuyerID;
				Type = _type = ynote.Type;
				Date = _date = ynote.Date;
				Note = _note = ynote.Note;
				SelectorType = _selectorType = ynote.SelectorType;
				UnusedString = _unusedString = ynote.UnusedString;
				InsertedBy = _insertedBy = ynote.InsertedBy;
				InsertedDateTime = _insertedDateTime = ynote.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ynote.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ynote.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Called only after rs.Read() has returned true; the reader must be positioned on a row
		/// shaped like BASE_QUERY.
		/// </summary>
		internal YNote(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Column ordinals 0 to 10 follow the SELECT list in BASE_QUERY, so reordering that query
		/// without changing these indexes would load the wrong columns. Writing both property and
		/// cached field marks the object as unchanged.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			NoteID = _noteID = rs.GetInt32(0);
			HomeBuyerID = _homeBuyerID = rs.GetInt32(1);
			Type = _type = rs.GetString(2).EvalStringIgnoreTab();
			// The Date column is read as a string and converted, not read as a SQL date.
			Date = _date = Date.DateFromString(rs.GetString(3));
			Note = _note = rs.GetString(4).EvalStringIgnoreTab();
			SelectorType = _selectorType = rs.GetString(5).EvalStringIgnoreTab();
			UnusedString = _unusedString = rs.GetString(6).EvalStringIgnoreTab();
			InsertedBy = _insertedBy = rs.GetString(7).EvalStringIgnoreTab();
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(8);
			LastChangedBy = _lastChangedBy = rs.GetString(9).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(10);
		}

		/// <summary>
		/// Sets only the properties and leaves the cached fields alone, so every merged value that
		/// differs becomes a pending change for the next Save. NoteID is never taken from the other
		/// note. The audit fields are merged too, but Save never writes them.
		/// </summary>
		public void Merge(YNote ynote)
		{
			if (ynote != null)
			{
				HomeBuyerID = ynote.HomeBuyerID;
				Type = ynote.Type;
				Date = ynote.Date;
				Note = ynote.Note;
				SelectorType = ynote.SelectorType;
				UnusedString = ynote.UnusedString;
				InsertedBy = ynote.InsertedBy;
				InsertedDateTime = ynote.InsertedDateTime;
				LastChangedBy = ynote.LastChangedBy;
				LastChangedDateTime = ynote.LastChangedDateTime;
			}

			// This must be last.
			AddOnInit(false);
		}

		/// <summary>
		/// Each underscore field is a snapshot of the database value. Save compares properties
		/// against these snapshots, and ResetFromCached copies them back.
		/// </summary>
		private int _noteID;
		public int NoteID { get; internal set; }

		private int _homeBuyerID;
		public int HomeBuyerID { get; set; }

		private string _type;
		public string Type { get; set; }

		private Date _date;
		public Date Date { get; set; }

		private string _note;
		public string Note { get; set; }

		private string _selectorType;
		public string SelectorType { get; set; }

		private string _unusedString;
		public string UnusedString { get; set; }

		private string _insertedBy;
		/// <summary>
		/// The audit properties have internal setters and are absent from every INSERT and UPDATE;
		/// they only change when a row is read back through Init.
		/// </summary>
		public string InsertedBy { get; internal set; }

		private Nullable<DateTime> _insertedDateTime;
		public Nullable<DateTime> InsertedDateTime { get; internal set; }

		private string _lastChangedBy;
		public string LastChangedBy { get; internal set; }

		private Nullable<DateTime> _lastChangedDateTime;
		public Nullable<DateTime> LastChangedDateTime { get; internal set; }

		#region Model Overrides

		/// <summary>
		/// A NoteID of 0 is the only test for a new note, so any nonzero key makes Save issue an
		/// UPDATE.
		/// </summary>
		public override bool ExistsInDatabase { get { return (NoteID != 0); } }
		public override bool IsInsert { get { return (ExistsInDatabase == false); } }

		public override string DefaultFriendlyIdentity { get { return NoteID.ToString(); } }
		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// Returns the response list instead of throwing. Validation errors stop the SQL from
		/// running, and exceptions are logged and added to the list. With skipValidation set, the
		/// validator is not called at all.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase == true)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (skipValidation == false)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (operationResponseList.IsError == false)
						{
							// first decides whether a comma is needed before a column, and changed
							// records whether any SET clause was written at all.
							bool first = true;
							bool changed = false;

							// For example, if only Note differs from _note, the command becomes
							// "UPDATE [dbo].[YNote] SET [Note]=@Note WHERE [NoteID]=@NoteID AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							cmd.CommandText = "UPDATE [dbo].[YNote] SET ";

							if (HomeBuyerID != _homeBuyerID)
							{
								cmd.CommandText += (first ? "" : ",") + "[HomeBuyerID]=@HomeBuyerID";
								SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
								changed = true;
								first = false;
							}

							if (Type != _type)
							{
								cmd.CommandText += (first ? "" : ",") + "[Type]=@Type";
								// Type and Note go out as VarChar with their size constants, and
								// SelectorType and UnusedString go out as Char of length 1.
								SqlHelper.AddWithValue(cmd, "@Type", System.Data.SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type));
								changed = true;
								first = false;
							}

							if (Date != _date)
							{
								cmd.CommandText += (first ? "" : ",") + "[Date]=@Date";
								SqlHelper.AddWithValue(cmd, "@Date", Date);
								changed = true;
								first = false;
							}

							if (Note != _note)
							{
								cmd.CommandText += (first ? "" : ",") + "[Note]=@Note";
								SqlHelper.AddWithValue(cmd, "@Note", System.Data.SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note));
								changed = true;
								first = false;
							}

							if (SelectorType != _selectorType)
							{
								cmd.CommandText += (first ? "" : ",") + "[SelectorType]=@SelectorType";
								SqlHelper.AddWithValue(cmd, "@SelectorType", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, SelectorType));
								changed = true;
								first = false;
							}

							if (UnusedString != _unusedString)
							{
								cmd.CommandText += (first ? "" : ",") + "[UnusedString]=@UnusedString";
								SqlHelper.AddWithValue(cmd, "@UnusedString", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
								changed = true;
								first = false;
							}

							cmd.CommandText += " WHERE [NoteID]=@NoteID ";
							SqlHelper.AddWithValue(cmd, "@NoteID", NoteID);

							// The row is matched on its last-change timestamp as well as its key,
							// so the update only hits a row that has not been changed since it was
							// loaded. A null timestamp has to be matched with IS NULL, because "=
							// NULL" matches nothing in SQL.
							if (LastChangedDateTime.HasValue == false)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no property differs, the command is never run, which also keeps
							// the incomplete "SET  WHERE" text from reaching the server.
							if (changed == true)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponseList.AddResult("Save", sqlResponse);
								if (sqlResponse.IsError == false)
								{
									// No error, reselect to get the proper lastchanged timestamp.
									Refresh();
								}
							}

							// PostSave runs whenever validation passed, even if nothing was
							// written.
							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (skipValidation == false)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (operationResponseList.IsError == false)
						{
							// Only the editable columns are inserted. The key and audit columns
							// come back through Refresh once the insert succeeds.
							cmd.CommandText = "INSERT INTO [dbo].[YNote] ([HomeBuyerID],[Type],[Date],[Note],[SelectorType],[UnusedString]) VALUES (@HomeBuyerID,@Type,@Date,@Note,@SelectorType,@UnusedString)";

							SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
							SqlHelper.AddWithValue(cmd, "@Type", System.Data.SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type));
							SqlHelper.AddWithValue(cmd, "@Date", Date);
							SqlHelper.AddWithValue(cmd, "@Note", System.Data.SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note));
							SqlHelper.AddWithValue(cmd, "@SelectorType", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, SelectorType));
							SqlHelper.AddWithValue(cmd, "@UnusedString", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));

							// NoteID has to be set from the new identity before Refresh, because
							// Refresh looks the row up by NoteID.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", sqlResponse);
							if (sqlResponse.IsError == false)
							{
								// No error, reselect to get the proper lastchanged timestamp and new PKID.
								NoteID = sqlResponse.Identity;
								Refresh();
							}

							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// When the exception comes before the response list is created,
				// one is created here to carry it.
				LOG.Error(ex);
				// ExistsInDatabase picks Update or Insert the same way the main branch does.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", ex);
			}

			return operationResponseList;
		}

		/// <summary>
		/// Reloads the row by NoteID and overwrites both properties and cached fields, discarding
		/// unsaved edits. It returns false and leaves the object untouched when the row is gone or
		/// the query fails.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = YNote.BASE_QUERY + "WHERE [NoteID]=@NoteID";
					SqlHelper.AddWithValue(cmd, "@NoteID", NoteID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query throws, so callers cannot
		/// tell the two apart.
		/// </summary>
		public static YNote Get(int NoteID)
		{
			YNote result = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = YNote.BASE_QUERY + "WHERE [NoteID]=@NoteID";
					SqlHelper.AddWithValue(cmd, "@NoteID", NoteID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new YNote(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = null;
			}

			return result;
		}

		/// <summary>
		/// SqlHelper.AddSqlInClause appends the [NoteID] condition and its parameters after "WHERE
		/// ". Rows come back in whatever order the server returns them, and ids with no row are
		/// simply absent. On error the list is empty, never null.
		/// </summary>
		public static List<YNote> Get(List<int> NoteID)
		{
			List<YNote> result = new List<YNote>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = YNote.BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[NoteID]", NoteID, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new YNote(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = new List<YNote>();
			}

			return result;
		}

		/// <summary>
		/// Undoes unsaved edits by copying every cached field back into its property. NoteID is
		/// restored as well.
		/// </summary>
		public void ResetFromCached()
		{
			NoteID = _noteID;
			HomeBuyerID = _homeBuyerID;
			Type = _type;
			Date = _date;
			Note = _note;
			SelectorType = _selectorType;
			UnusedString = _unusedString;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save, the response list is created up front, so it is never null.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (skipValidation == false)
					{
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (operationResponseList.IsError == false)
					{
						cmd.CommandText = "DELETE FROM [dbo].[YNote] WHERE [NoteID]=@NoteID";
						SqlHelper.AddWithValue(cmd, "@NoteID", NoteID);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponseList.AddResult("Delete", sqlResponse);

						// PostDelete runs before the delete result is checked, so it also runs
						// after a failed delete.
						PostDelete(operationResponseList);

						// Only the key and audit values are cleared. The data properties stay as
						// they were, so a later Save inserts them again as a new row.
						if (sqlResponse.IsError == false)
						{
							// No error, reset the object instance
							NoteID = _noteID = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				operationResponseList.AddResult("Delete", ex);
			}

			return operationResponseList;
		}

		public override string ToString()
		{
			return "YNote";
		}

		/// <summary>
		/// Equality uses only NoteID, so any two unsaved notes (both with NoteID 0) compare equal
		/// and share a hash code.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ((obj == null) || !(obj is YNote)) return false;
			else return (((YNote)obj).NoteID == this.NoteID);
		}

		public override int GetHashCode()
		{
			return NoteID.GetHashCode();
		}
		#endregion

		private static readonly Logger LOG = NLog.LogManager.GetLogger(typeof(YNote).FullName);

		/// <summary>
		/// TABLE is also returned as DefaultFriendlyName. The CN_ strings are the column names that
		/// appear in the SQL text.
		/// </summary>
		public static readonly string TABLE = "YNote";
		public static readonly string CN_NoteID = "NoteID";
		public static readonly string CN_HomeBuyerID = "HomeBuyerID";
		public static readonly string CN_Type = "Type";
		public static readonly string CN_Date = "Date";
		public static readonly string CN_Note = "Note";
		public static readonly string CN_SelectorType = "SelectorType";
		public static readonly string CN_UnusedString = "UnusedString";
		public static readonly string CN_InsertedBy = "InsertedBy"; // read only
		public static readonly string CN_InsertedDateTime = "InsertedDateTime"; // read only
		public static readonly string CN_LastChangedBy = "LastChangedBy"; // read only
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime"; // read only
		/// <summary>
		/// TYPE_SIZE and NOTE_SIZE set the VarChar parameter lengths that Save uses.
		/// </summary>
		public static readonly int TYPE_SIZE = 30;
		public static readonly int DATE_SIZE = 9;
		public static readonly int NOTE_SIZE = 254;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>
		/// The trailing space lets callers append "WHERE ..." directly. WITH(NOLOCK) reads without
		/// taking shared locks, so Refresh and Get can see uncommitted data. The column order has
		/// to match the ordinals in Init.
		/// </summary>
		internal static string BASE_QUERY =
			"SELECT [YNote].[NoteID],[YNote].[HomeBuyerID],[YNote].[Type],[YNote].[Date],[YNote].[Note],[YNote].[SelectorType],[YNote].[UnusedString],[YNote].[InsertedBy],[YNote].[InsertedDateTime],[YNote].[LastChangedBy],[YNote].[LastChangedDateTime] FROM [dbo].[YNote] WITH(NOLOCK) ";
	}
}
