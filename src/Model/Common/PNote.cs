/*
 * Maps rows of the PNote table to an object that can be loaded, inserted, updated and deleted
 * through SqlCommand objects taken from DbLogon. Each column is held twice: once in a public
 * property and once in a private field that records the last value read from or written to the
 * database. Save compares the two to update only the editable columns that changed, and
 * ResetFromCached copies the stored values back. SeqNum is the identity key, and zero means the
 * row is not saved yet, which sends Save down the INSERT path. After a successful write, Refresh
 * reloads the row so both copies match the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Newtonsoft.Json;

using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Database;

using NLog;

#pragma warning disable CS1591, CS1573, CS0572, DF0014

namespace Zenlavo.Model.Common
{
	public class PNote : AbstractModel
	{
    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PNote).FullName);

    public static readonly String TABLE = "PNote";
		public static readonly String CN_SSNumber = "SSNumber";
		public static readonly String CN_PerSeqNum = "PerSeqNum";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly String CN_SeqNum = "SeqNum";

		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// used often enough to save time building this string many times
		internal static String BASE_QUERY = "SELECT [PNote].[SSNumber],[PNote].[PerSeqNum],[PNote].[InsertedBy],[PNote].[InsertedDateTime],[PNote].[LastChangedBy],[PNote].[LastChangedDateTime],[PNote].[SeqNum] FROM [dbo].[PNote] WITH(NOLOCK) ";

		/// <summary>
		/// Snapshot of the last database state. Save compares properties against these fields, and
		/// only Init, the constructors and Delete update them.
		/// </summary>
		private String _sSNumber;
		private int _perSeqNum;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _seqNum;

		/// <summary>
		/// Starts with SeqNum 0, so a new object counts as not yet in the database and its first
		/// Save inserts.
		/// </summary>
		public PNote() : base()
		{
			SSNumber = _sSNumber = "";
			PerSeqNum = _perSeqNum = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			SeqNum = _seqNum = 0;

			AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
		/// new row instead of updating the source. If pnote is null, the defaults stay and only the
		/// AddOnInit(true) from this() runs.
		/// </summary>
		public PNote(PNote pnote, bool clearPrimaryKey = true) : this()
		{
			if (pnote != null)
			{
				SSNumber = _sSNumber = pnote.SSNumber;
				PerSeqNum = _perSeqNum = pnote.PerSeqNum;
				InsertedBy = _insertedBy = pnote.InsertedBy;
				InsertedDateTime = _insertedDateTime = pnote.InsertedDateTime;
				LastChangedBy = _lastChangedBy = pnote.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = pnote.LastChangedDateTime;
				if (!clearPrimaryKey) {
				  SeqNum = _seqNum = pnote.SeqNum;
				}

				AddOnInit(false);
			}
		}

		/// <summary>
		/// The caller must already have advanced the reader to a row with Read.
		/// </summary>
		internal PNote(SqlDataReader rs) : this()
		{
			Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// The ordinals 0 to 6 follow the column order of BASE_QUERY, so changing one requires
		/// changing the other.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SSNumber = _sSNumber = Utilities.EvalStringIgnoreTab(rs.GetString(0)); // SSNumber
			PerSeqNum = _perSeqNum = rs.GetInt32(1); // PerSeqNum
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2)); // InsertedBy
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3); // InsertedDateTime
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4)); // LastChangedBy
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5); // LastChangedDateTime
			SeqNum = _seqNum = rs.GetInt32(6); // SeqNum
		}

		/// <summary>
		/// Only the public properties are written, not the snapshot fields, so merged values count
		/// as changes on the next Save. SeqNum is kept so the object still points at its own row.
		/// AddOnInit(false) runs even when pnote is null.
		/// </summary>
		public void Merge(PNote pnote)
		{
			if (pnote != null)
			{
				SSNumber = pnote.SSNumber;
				PerSeqNum = pnote.PerSeqNum;
				InsertedBy = pnote.InsertedBy;
				InsertedDateTime = pnote.InsertedDateTime;
				LastChangedBy = pnote.LastChangedBy;
				LastChangedDateTime = pnote.LastChangedDateTime;
				// SeqNum - only take the database value
			}

			AddOnInit(false);
		}

    #region Model-Specific Properties (begin)

    public String SSNumber { get; set; }

    public int PerSeqNum { get; set; }

    /// <summary>
    /// The audit columns and SeqNum have internal setters, and Save never writes them; they only
    /// change by reloading from the database.
    /// </summary>
    public String InsertedBy { get; internal set; }

    public DateTime? InsertedDateTime { get; internal set; }

    public String LastChangedBy { get; internal set; }

    public DateTime? LastChangedDateTime { get; internal set; }

    public int SeqNum { get; internal set; }
    #endregion Model-Specific Properties (end)

    public override bool ExistsInDatabase
		{
			get
			{
				return SeqNum != 0;
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		public override String DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override String DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Both paths run PreSave, then validation unless it is skipped, then the write, and
		/// PostSave only when neither validation nor PreSave marked the response as an error.
		/// Exceptions are logged and added to the response instead of being thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			IDataValidator validator = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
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
							// first decides whether a comma goes before the next assignment, and
							// UPDATE records whether any column was added.
							bool first = true;
							bool UPDATE = false;

							cmd.CommandText = "UPDATE [dbo].[PNote] SET ";

							// The property is compared against the snapshot. For example, if the
							// row loaded SSNumber "A" and the caller set "B", only
							// [SSNumber]=@SSNumber goes into the SET list.
							if (SSNumber != _sSNumber)
							{
								cmd.CommandText += (first ? "" : ",") + "[SSNumber]=@SSNumber";
								SqlHelper.AddWithValue(cmd, "@SSNumber", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, SSNumber));
								UPDATE = true;
								first = false;
							}
							if (PerSeqNum != _perSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[PerSeqNum]=@PerSeqNum";
								SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);
								UPDATE = true;
								first = false;
							}

							// The LastChangedDateTime condition makes this an optimistic
							// concurrency check. If another writer changed the row after it was
							// loaded, no row matches the WHERE clause.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// A NULL value needs IS NULL, because an equality test against NULL
							// never matches in SQL.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}

							// When nothing changed, no statement runs and no "Save" result is
							// added, but PostSave still runs.
							if (UPDATE)
							{
								SqlResponse upsert = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", upsert);
								if (!upsert.IsError)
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
							// Only SSNumber and PerSeqNum are supplied; the statement sets no
							// other column.
							cmd.CommandText = "INSERT INTO [dbo].[PNote] ([SSNumber],[PerSeqNum]) VALUES (@SSNumber,@PerSeqNum)";
							SqlHelper.AddWithValue(cmd, "@SSNumber", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, SSNumber));
							SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);

							SqlResponse insert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", insert);
							if (!insert.IsError)
							{
								// The new identity must be stored before Refresh, because Refresh
								// looks the row up by SeqNum.
								SeqNum = insert.Identity;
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
				// If the failure happens before response is assigned, a list is created here to
				// carry it.
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", ex);
			}

			return response;
		}

		/// <summary>
		/// Overwrites both the properties and the snapshot through Init, which discards any unsaved
		/// edits. It returns false when no row has this SeqNum, for example 0, and then leaves the
		/// object unchanged; it also returns false on an exception.
		/// </summary>
		public override bool Refresh()
		{
			bool synced = false;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// Must use SeqNum
					cmd.CommandText = BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							synced = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				synced = false;
			}

			return synced;
		}

		/// <summary>
		/// Returns null both when no row matches and when the query fails; the error is only
		/// logged.
		/// </summary>
		public static PNote Get(int SeqNum)
		{
			PNote response = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							response = new PNote(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				response = null;
			}

			return response;
		}

		/// <summary>
		/// Ids with no row are simply missing from the result. The query has no ORDER BY, so the
		/// order is not guaranteed. Any failure gives an empty list.
		/// </summary>
		public static List<PNote> Get(List<int> SeqNum)
		{
			List<PNote> response = new List<PNote>();

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE ";
					SqlHelper.AddSqlInClause(cmd,"@Param","[SeqNum]",SeqNum,false,false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							response.Add(new PNote(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				response = new List<PNote>();
			}

			return response;
		}

		/// <summary>
		/// Discards unsaved property edits by restoring the values last synced with the database.
		/// </summary>
		public void ResetFromCached()
		{
			SSNumber = _sSNumber;
			PerSeqNum = _perSeqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			SeqNum = _seqNum;
		}

		/// <summary>
		/// There is no PreDelete step, and PostDelete runs whether or not the delete succeeded. On
		/// success SeqNum goes back to 0 while SSNumber and PerSeqNum stay, so a later Save would
		/// insert a new row with those values.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!response.IsError)
					{
						// Must use SeqNum
						cmd.CommandText = "DELETE FROM [dbo].[PNote] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse delete = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", delete);
						PostDelete(response);
						if (!delete.IsError)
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
			catch (Exception ex)
			{
				LOG.Error(ex);
				response.AddResult("Delete", ex);
			}

			return response;
		}

		public override String ToString()
		{
			return TABLE;
		}

		/// <summary>
		/// Equality depends only on SeqNum, so any two unsaved objects (SeqNum 0) are equal.
		/// GetHashCode uses the same key so the two stay consistent.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is PNote && ((PNote)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
	}
}
