/*
 * Maps rows of the VProjectNote table to an editable object that can be loaded, inserted, updated
 * and deleted. Each column has a public property and a private field; the field holds the last
 * value read from or written to the database and acts as a snapshot. Save compares the properties
 * with that snapshot to build an UPDATE of only the changed columns, or runs an INSERT when NoteID
 * is zero. After a successful write, Refresh reloads the row through Init, which sets properties
 * and snapshot together so nothing is pending. Get loads one or many rows through BASE_QUERY,
 * whose column order Init reads by position.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	public class VProjectNote : AbstractModel
	{
		/// <summary>
		/// Save, Refresh, both Get overloads and Delete catch their exceptions and record them here
		/// instead of rethrowing.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(VProjectNote).FullName);

		/// <summary>
		/// Also returned as DefaultFriendlyName; the SQL in this class spells the table and column
		/// names literally rather than using these constants, so a rename has to change both.
		/// </summary>
		public static readonly string TABLE = "VProjectNote";
		public static readonly string CN_NoteID = "NoteID";
		public static readonly string CN_ProjectOverviewID = "ProjectOverviewID";
		public static readonly string CN_ProjectID = "ProjectID";
		public static readonly string CN_Date = "Date";
		public static readonly string CN_Note = "Note";
		public static readonly string CN_UnusedString = "UnusedString";
		public static readonly string CN_Type = "Type";
		public static readonly string CN_OEExport = "OEExport";
		public static readonly string CN_RelatedTableType = "RelatedTableType";
		public static readonly string CN_RelatedTableID = "RelatedTableID";
		public static readonly string CN_Recurring = "Recurring";
		public static readonly string CN_Content = "Content";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Of these sizes, only NOTE_SIZE is passed to a parameter here; Content passes -1
		/// directly, which for a VarChar parameter means varchar(max).
		/// </summary>
		public static readonly int DATE_SIZE = 9;
		public static readonly int NOTE_SIZE = 254;
		public static readonly int CONTENT_SIZE = -1;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Snapshot fields: Save diffs the properties against them and ResetFromCached copies them
		/// back.
		/// </summary>
		private int _noteID;
		private int _projectOverviewID;
		private int _projectID;
		private Date _date;
		private string _note;
		private string _unusedString;
		private bool _type;
		private bool _oEExport;
		private bool _relatedTableType;
		private int _relatedTableID;
		private bool _recurring;
		private string _content;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Property and snapshot start equal, so a new object has no pending changes, and NoteID 0
		/// makes ExistsInDatabase false so the first Save inserts.
		/// </summary>
		public VProjectNote()
			: base()
		{
			NoteID = _noteID = 0;
			ProjectOverviewID = _projectOverviewID = 0;
			ProjectID = _projectID = 0;
			Date = _date = null;
			Note = _note = InsertedBy = _insertedBy = LastChangedBy = _lastChangedBy = "";
			UnusedString = _unusedString = "";
			Type = _type = false;
			OEExport = _oEExport = false;
			RelatedTableType = _relatedTableType = false;
			RelatedTableID = _relatedTableID = 0;
			Recurring = _recurring = false;
			Content = _content = null;
			InsertedDateTime = _insertedDateTime = LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		} // VProjectNote

		/// <summary>
		/// With clearPrimaryKey left true, NoteID stays 0 and the copy is saved as a new row. The
		/// source's current property values, including unsaved edits, become both the values and
		/// the baseline of the copy. A null source leaves the defaults and skips the
		/// AddOnInit(false) call.
		/// </summary>
		public VProjectNote(VProjectNote vprojectnote, bool clearPrimaryKey = true)
			: this()
		{
			if (vprojectnote != null)
			{
				if (!clearPrimaryKey) { NoteID = _noteID = vprojectnote.NoteID; }
				ProjectOverviewID = _projectOverviewID = vprojectnote.ProjectOverviewID;
				ProjectID = _projectID = vprojectnote.ProjectID;
				Date = _date = vprojectnote.Date;
				Note = _note = vprojectnote.Note;
				UnusedString = _unusedString = vprojectnote.UnusedString;
				Type = _type = vprojectnote.Type;
				OEExport = _oEExport = vprojectnote.OEExport;
				RelatedTableType = _relatedTableType = vprojectnote.RelatedTableType;
				RelatedTableID = _relatedTableID = vprojectnote.RelatedTableID;
				Recurring = _recurring = vprojectnote.Recurring;
				Content = _content = vprojectnote.Content;
				InsertedBy = _insertedBy = vprojectnote.InsertedBy;
				InsertedDateTime = _insertedDateTime = vprojectnote.InsertedDateTime;
				LastChangedBy = _lastChangedBy = vprojectnote.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = vprojectnote.LastChangedDateTime;
				
				AddOnInit(false);
			}
		} // VProjectNote

		#region Init
		/// <summary>
		/// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
		/// </summary>
		internal VProjectNote(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		} // VProjectNote

		/// <summary>
		/// Init reads these columns by ordinal 0 to 15, so adding or reordering a column here means
		/// changing Init to match.
		/// </summary>
		static internal string BASE_QUERY = "SELECT [VProjectNote].[NoteID],[VProjectNote].[ProjectOverviewID],[VProjectNote].[ProjectID],[VProjectNote].[Date],[VProjectNote].[Note],[VProjectNote].[UnusedString],[VProjectNote].[Type],[VProjectNote].[OEExport],[VProjectNote].[RelatedTableType],[VProjectNote].[RelatedTableID],[VProjectNote].[Recurring],[VProjectNote].[Content],[VProjectNote].[InsertedBy],[VProjectNote].[InsertedDateTime],[VProjectNote].[LastChangedBy],[VProjectNote].[LastChangedDateTime] FROM [dbo].[VProjectNote] WITH(NOLOCK) ";

		/// <summary>
		/// Sets property and snapshot together, so after a load Save sees no changes. Columns 6, 7,
		/// 8 and 10 are read as bytes and converted to bool with false as the fallback. Only
		/// Content and the two timestamps go through nullable readers; the other string columns use
		/// GetString, which requires non-NULL values.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			NoteID = _noteID = rs.GetInt32(0);
			ProjectOverviewID = _projectOverviewID = rs.GetInt32(1);
			ProjectID = _projectID = rs.GetInt32(2);
			Date = _date = Date.DateFromString(rs.GetString(3));
			Note = _note = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Type = _type = Utilities.ConvertType<bool>(rs.GetByte(6), false);
			OEExport = _oEExport = Utilities.ConvertType<bool>(rs.GetByte(7), false);
			RelatedTableType = _relatedTableType = Utilities.ConvertType<bool>(rs.GetByte(8), false);
			RelatedTableID = _relatedTableID = rs.GetInt32(9);
			Recurring = _recurring = Utilities.ConvertType<bool>(rs.GetByte(10), false);
			Content = _content = SqlHelper.GetNullableString(rs, 11);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
		} // Init
		#endregion // Init

		/// <summary>
		/// Copies values into the properties only and leaves the snapshot alone, so the merged
		/// values appear as changes on the next Save. NoteID is not copied, so this object keeps
		/// its own row. AddOnInit(false) runs even when the source is null.
		/// </summary>
		public void Merge(VProjectNote vprojectnote)
		{
			if (vprojectnote != null)
			{
				ProjectOverviewID = vprojectnote.ProjectOverviewID;
				ProjectID = vprojectnote.ProjectID;
				Date = vprojectnote.Date;
				Note = vprojectnote.Note;
				UnusedString = vprojectnote.UnusedString;
				Type = vprojectnote.Type;
				OEExport = vprojectnote.OEExport;
				RelatedTableType = vprojectnote.RelatedTableType;
				RelatedTableID = vprojectnote.RelatedTableID;
				Recurring = vprojectnote.Recurring;
				Content = vprojectnote.Content;
				InsertedBy = vprojectnote.InsertedBy;
				InsertedDateTime = vprojectnote.InsertedDateTime;
				LastChangedBy = vprojectnote.LastChangedBy;
				LastChangedDateTime = vprojectnote.LastChangedDateTime;
			}

			AddOnInit(false);
		} // Merge

		#region Properties
		/// <summary>
		/// NoteID and the four audit properties have internal setters. Save never writes the audit
		/// columns; their values arrive only through Refresh or Init.
		/// </summary>
		public int NoteID { get; internal set; }
		public int ProjectOverviewID { get; set; }
		public int ProjectID { get; set; }
		public Date Date { get; set; }
		public string Note { get; set; }
		public string UnusedString { get; set; }
		public bool Type { get; set; }
		public bool OEExport { get; set; }
		public bool RelatedTableType { get; set; }
		public int RelatedTableID { get; set; }
		public bool Recurring { get; set; }
		public string Content { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion // Properties

		#region Abstract Properties
		/// <summary>
		/// The single test that decides between UPDATE and INSERT in Save and the operation kind
		/// recorded on failure.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return (NoteID != 0); }
		} // ExistsInDatabase

		public override bool IsInsert
		{
			get { return (!ExistsInDatabase); }
		} // IsInsert

		public override string DefaultFriendlyIdentity
		{
			get 
			{
				// For a note with NoteID 42 this yields "42"; an unsaved note yields "0".
				return NoteID.ToString();
			}
		} // DefaultFriendlyIdentity

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		} // DefaultFriendlyName
		#endregion // Abstract Properties

		#region Save
		/// <summary>
		/// In both branches PreSave runs, then validation unless skipped, and SQL and PostSave run
		/// only if the result holds no error by then. Exceptions are logged and added to the result
		/// instead of propagating.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList result = null;
			IDataValidator validator = null;
			
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						// Update ###################################################################################
						result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(result, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!result.IsError)
						{
							// first decides whether a comma precedes the next assignment; update
							// records whether any column changed. If only Note and Recurring
							// differ, the text becomes "UPDATE [dbo].[VProjectNote] SET
							// [Note]=@Note,[Recurring]=@Recurring WHERE ...".
							bool first = true;
							bool update = false;
							cmd.CommandText = "UPDATE [dbo].[VProjectNote] SET ";
							if (ProjectOverviewID != _projectOverviewID) { cmd.CommandText += (first ? "" : ",") + "[ProjectOverviewID]=@ProjectOverviewID"; SqlHelper.AddWithValue(cmd, "@ProjectOverviewID", ProjectOverviewID); update = true; first = false; }
							if (ProjectID != _projectID) { cmd.CommandText += (first ? "" : ",") + "[ProjectID]=@ProjectID"; SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID); update = true; first = false; }
							if (Date != _date) { cmd.CommandText += (first ? "" : ",") + "[Date]=@Date"; SqlHelper.AddWithValue(cmd, "@Date", Date); update = true; first = false; }
							// Note is sent as VarChar of NOTE_SIZE and UnusedString as Char(1);
							// Content below is the only one that passes true as EvalSqlString's
							// first argument.
							if (Note != _note) { cmd.CommandText += (first ? "" : ",") + "[Note]=@Note"; SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note)); update = true; first = false; }
							if (UnusedString != _unusedString) { cmd.CommandText += (first ? "" : ",") + "[UnusedString]=@UnusedString"; SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString)); update = true; first = false; }
							if (Type != _type) { cmd.CommandText += (first ? "" : ",") + "[Type]=@Type"; SqlHelper.AddWithValue(cmd, "@Type", Type); update = true; first = false; }
							if (OEExport != _oEExport) { cmd.CommandText += (first ? "" : ",") + "[OEExport]=@OEExport"; SqlHelper.AddWithValue(cmd, "@OEExport", OEExport); update = true; first = false; }
							if (RelatedTableType != _relatedTableType) { cmd.CommandText += (first ? "" : ",") + "[RelatedTableType]=@RelatedTableType"; SqlHelper.AddWithValue(cmd, "@RelatedTableType", RelatedTableType); update = true; first = false; }
							if (RelatedTableID != _relatedTableID) { cmd.CommandText += (first ? "" : ",") + "[RelatedTableID]=@RelatedTableID"; SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID); update = true; first = false; }
							if (Recurring != _recurring) { cmd.CommandText += (first ? "" : ",") + "[Recurring]=@Recurring"; SqlHelper.AddWithValue(cmd, "@Recurring", Recurring); update = true; first = false; }
							if (Content != _content) { cmd.CommandText += (first ? "" : ",") + "[Content]=@Content"; SqlHelper.AddWithValue(cmd, "@Content", SqlDbType.VarChar, -1, EvalSqlString(true, true, Content)); update = true; first = false; }

							// The row must still carry the LastChangedDateTime this object loaded;
							// if another save changed it since, the WHERE matches no row.
							cmd.CommandText += " WHERE [NoteID]=@NoteID ";
							SqlHelper.AddWithValue(cmd, "@NoteID", NoteID);
							// A null timestamp needs IS NULL because a comparison with NULL in SQL
							// never matches.
							if (LastChangedDateTime == null) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
							else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); }

							// When nothing changed, no SQL runs and no Refresh happens, but
							// PostSave still does; the WHERE parameters added above simply go
							// unused.
							if (update)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								result.AddResult("Save", sqlResponse);
								// Refresh pulls the stored values and the audit columns back,
								// making them the new snapshot.
								if (!sqlResponse.IsError) { Refresh(); }
							}

							PostSave(result, skipValidation);
						}
					}
					else
					{
						// Insert ###################################################################################
						result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(result, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!result.IsError)
						{
							// NoteID and the audit columns are left out; NoteID comes from the
							// identity the insert returns and the audit values from the Refresh
							// that follows.
							cmd.CommandText = "INSERT INTO [dbo].[VProjectNote] ([ProjectOverviewID],[ProjectID],[Date],[Note],[UnusedString],[Type],[OEExport],[RelatedTableType],[RelatedTableID],[Recurring],[Content]) VALUES (@ProjectOverviewID,@ProjectID,@Date,@Note,@UnusedString,@Type,@OEExport,@RelatedTableType,@RelatedTableID,@Recurring,@Content)";
							SqlHelper.AddWithValue(cmd, "@ProjectOverviewID", ProjectOverviewID);
							SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
							SqlHelper.AddWithValue(cmd, "@Date", Date);
							SqlHelper.AddWithValue(cmd, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note));
							SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
							SqlHelper.AddWithValue(cmd, "@Type", Type);
							SqlHelper.AddWithValue(cmd, "@OEExport", OEExport);
							SqlHelper.AddWithValue(cmd, "@RelatedTableType", RelatedTableType);
							SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
							SqlHelper.AddWithValue(cmd, "@Recurring", Recurring);
							SqlHelper.AddWithValue(cmd, "@Content", SqlDbType.VarChar, -1, EvalSqlString(true, true, Content));

							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							result.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// NoteID must be set before Refresh, because Refresh selects by
								// NoteID and would otherwise query for 0.
								NoteID = sqlResponse.Identity;
								Refresh();
							}

							PostSave(result, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// If the failure happens before either branch creates the result, one is created
				// here to carry it.
				LOG.Error(ex);
				// ExistsInDatabase picks the same operation kind the branches above would have
				// used.
				if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				result.AddResult("Save", ex);
			}

			return result;
		} // Save

		/// <summary>
		/// Returns false when no row has this NoteID or any error occurs; when no row is found,
		/// Init is not called and the object keeps its values.
		/// </summary>
		public override bool Refresh()
		{
			bool result = false;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [NoteID]=@NoteID";
					SqlHelper.AddWithValue(cmd, "@NoteID", NoteID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read()) { Init(rs); result = true; }
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = false;
			}

			return result;
		} // Refresh

		/// <summary>
		/// Returns null both when the row is missing and when the query fails, so callers cannot
		/// tell these apart.
		/// </summary>
		static public VProjectNote Get(int NoteID)
		{
			VProjectNote result = null;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [NoteID]=@NoteID";
					SqlHelper.AddWithValue(cmd, "@NoteID", NoteID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read()) { result = new VProjectNote(rs); }
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = null;
			}

			return result;
		} // Get

		/// <summary>
		/// AddSqlInClause appends the IN condition on NoteID and its parameters to the WHERE. IDs
		/// with no row are simply absent from the list, and on any error an empty list is returned.
		/// </summary>
		static public List<VProjectNote> Get(List<int> NoteID)
		{
			List<VProjectNote> result = new List<VProjectNote>();

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[NoteID]", NoteID, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read()) { result.Add(new VProjectNote(rs)); }
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = new List<VProjectNote>();
			}

			return result;
		} // Get
		#endregion // Save

		/// <summary>
		/// Discards unsaved edits by copying every snapshot field, NoteID included, back into its
		/// property.
		/// </summary>
		public void ResetFromCached()
		{
			NoteID = _noteID;
			ProjectOverviewID = _projectOverviewID;
			ProjectID = _projectID;
			Date = _date;
			Note = _note;
			UnusedString = _unusedString;
			Type = _type;
			OEExport = _oEExport;
			RelatedTableType = _relatedTableType;
			RelatedTableID = _relatedTableID;
			Recurring = _recurring;
			Content = _content;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save, there is no pre-step; PostDelete runs after the SQL whether it failed or
		/// not. On success NoteID and the audit fields are cleared in property and snapshot, so
		/// ExistsInDatabase turns false and a later Save would insert the remaining values as a new
		/// row.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						result.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!result.IsError)
					{
						// Deletes by NoteID alone; no LastChangedDateTime check is applied here,
						// unlike the update.
						cmd.CommandText = "DELETE FROM [dbo].[VProjectNote] WHERE [NoteID]=@NoteID";
						SqlHelper.AddWithValue(cmd, "@NoteID", NoteID);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						result.AddResult("Delete", sqlResponse);

						PostDelete(result);
						if (!sqlResponse.IsError)
						{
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
				result.AddResult("Delete", ex);
			}

			return result;
		} // Delete

		public override string ToString()
		{
			// Returns the same constant text for every instance; DefaultFriendlyIdentity gives the
			// per-row key.
			return "VProjectNote";
		}

		/// <summary>
		/// Equality rests on NoteID alone, so any two unsaved notes (both 0) compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((obj != null) && (obj is VProjectNote) && (((VProjectNote)obj).NoteID == NoteID));
		}

		public override int GetHashCode()
		{
			// Uses the same key as Equals; because Save and Delete change NoteID, the hash code
			// changes with them.
			return NoteID.GetHashCode();
		}
	}
} // Zenlavo.Model.Common
