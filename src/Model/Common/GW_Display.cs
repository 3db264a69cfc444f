/*
 * Maps one row of the dbo.GW_Display table to an object and writes changes back. Each property is
 * paired with a private field that holds the value last read from the database. Save compares the
 * properties against those fields, so an UPDATE sets only the editable columns that changed, and
 * it is guarded by SeqNum and LastChangedDateTime; an INSERT takes its new SeqNum from the
 * returned identity. After a successful write, Refresh reloads the row through Init, which resets
 * the fields. The Get methods and Refresh share BASE_QUERY, whose column order Init relies on.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Data;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using static Zenlavo.Utility.Utilities;

//----------------------------------
// Persisted model object for GW_Display
//----------------------------------

namespace Zenlavo.Model.Common
{
    public class GW_Display : AbstractModel
    {
		//----------------------------------
		// Local data members
		//----------------------------------
		private int _seqNum = 0;
		/// <summary>
		/// These fields mirror the properties as last loaded; Save compares against them to find
		/// changed columns, and ResetFromCached copies them back to undo unsaved edits.
		/// </summary>
		private string _displayID = "";
		private string _displayName = "";
		private string _divisionName = "";
		private string _divisionCode = "";
		private string _insertedBy = "";
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy = "";
		private DateTime? _lastChangedDateTime = null;

		//----------------------------------
		// Model constants
		//----------------------------------
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GW_Display).FullName);
		public static readonly string TABLE = "GW_Display";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_DisplayID = "DisplayID";
		public static readonly string CN_DisplayName = "DisplayName";
		public static readonly string CN_DivisionName = "DivisionName";
		public static readonly string CN_DivisionCode = "DivisionCode";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Every size here is 100, matching the VarChar length of 100 written as a literal in each
		/// Save parameter, so a change to a column width has to be made in both places.
		/// </summary>
		public static readonly int DISPLAYID_SIZE = 100;
		public static readonly int DISPLAYNAME_SIZE = 100;
		public static readonly int DIVISIONNAME_SIZE = 100;
		public static readonly int DIVISIONCODE_SIZE = 100;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		//----------------------------------
		// Default constructor
		//----------------------------------
		public GW_Display() : base()
		{
			// Setting each property and its field together leaves a new object with no pending
			// differences, and SeqNum 0 marks it as not yet in the database.
			SeqNum = _seqNum = 0;
			DisplayID = _displayID = "";
			DisplayName = _displayName = "";
			DivisionName = _divisionName = "";
			DivisionCode = _divisionCode = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		//----------------------------------
		// Copy constructor
		// -- Optionally clears primary key
		//----------------------------------
		public GW_Display(GW_Display gw_display, bool clearPrimaryKey = true) : this()
		{
			// For a null source the object keeps the defaults set by this(), and AddOnInit(false)
			// is skipped.
			if(gw_display != null)
			{
				// With the default clearPrimaryKey, SeqNum stays 0, so saving the copy inserts a
				// new row; passing false keeps the key, so the copy updates the same row. The
				// fields are copied as well, so the copy starts with no pending changes.
				if(!clearPrimaryKey)
					SeqNum = _seqNum = gw_display.SeqNum;
				DisplayID = _displayID = gw_display.DisplayID;
				DisplayName = _displayName = gw_display.DisplayName;
				DivisionName = _divisionName = gw_display.DivisionName;
				DivisionCode = _divisionCode = gw_display.DivisionCode;
				InsertedBy = _insertedBy = gw_display.InsertedBy;
				InsertedDateTime = _insertedDateTime = gw_display.InsertedDateTime;
				LastChangedBy = _lastChangedBy = gw_display.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = gw_display.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		
		//----------------------------------
		// Constructor
		// -- Populates this model with record under SqlDataReader cursor
		//----------------------------------
		internal GW_Display(SqlDataReader rs) : this()
		{
			// Init reads whatever row the reader is on, so the caller must already have called
			// Read and had it return true.
			Init(rs);
            AddOnInit(false);
		}
		
		//----------------------------------
		// Initialize this model with a SqlDataReader
		//----------------------------------
		private void Init(SqlDataReader rs)
		{
			// Ordinals 0 to 8 follow the column order of BASE_QUERY; reordering either one
			// misassigns values. GetString throws on a database NULL, so a NULL in any of the
			// string columns raises an exception that reaches the caller's catch.
			SeqNum = _seqNum = rs.GetInt32(0);
			DisplayID = _displayID = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			DisplayName = _displayName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			DivisionName = _divisionName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			DivisionCode = _divisionCode = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(6);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(8);
		}
		
		//----------------------------------
		// Merge -- Set object properties using another model
		// -- Does not merge Primary Key(s)
		//----------------------------------
		public void Merge(GW_Display gw_display)
		{
			// Only the properties are set, not the fields, so merged values count as pending
			// changes on the next Save; SeqNum is never touched. The merged LastChangedDateTime
			// becomes the value the next UPDATE checks against.
			if(gw_display != null)
			{
				DisplayID = gw_display.DisplayID;
				DisplayName = gw_display.DisplayName;
				DivisionName = gw_display.DivisionName;
				DivisionCode = gw_display.DivisionCode;
				InsertedBy = gw_display.InsertedBy;
				InsertedDateTime = gw_display.InsertedDateTime;
				LastChangedBy = gw_display.LastChangedBy;
				LastChangedDateTime = gw_display.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		//----------------------------------
		// Class properties
		//----------------------------------
		public int SeqNum { get; internal set; }
		/// <summary>
		/// The four editable properties have public setters and are the only columns Save ever
		/// writes.
		/// </summary>
		public string DisplayID { get; set; }
		public string DisplayName { get; set; }
		public string DivisionName { get; set; }
		public string DivisionCode { get; set; }
		/// <summary>
		/// The audit properties have internal setters; Save never sends them, so they receive
		/// values only from database reads.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		//----------------------------------
		// Gets database status of this model
		//----------------------------------
		public override bool ExistsInDatabase { get { return SeqNum != 0; } }
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		//----------------------------------
		// Gets default identity for this model
		// -- Override in derived class if necessary
		//----------------------------------
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Concatenating with an empty string turns the key into text, so SeqNum 42 gives
                // "42" and an unsaved object gives "0".
                return "" + SeqNum;
            }
        }

		//----------------------------------
		// Gets default human-friendly name for this model
		// -- Override in derived class if necessary
		//----------------------------------
        public override string DefaultFriendlyName { get { return TABLE; } }

		//----------------------------------
		// Saves this model to database
		// -- Executes UPDATE on database for this object based on 
		//      primary key in properties
		//----------------------------------
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// resp stays null until a branch is chosen, which is why the catch may have to create
			// it.
			OperationResponseList resp = null;
			IDataValidator validator = null;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(ExistsInDatabase)
					{
						resp = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(resp, skipValidation);
						if(!skipValidation)
						{
							validator = GetDataValidator();
							resp.Validation = validator.Validate(ModelOperation.Update);
						}
						if(!resp.IsError)
						{
							// first controls the comma between SET items. For example, with only
							// DisplayName and DivisionCode changed, the text becomes "UPDATE
							// [dbo].[GW_Display] SET [DisplayName]=@DisplayName,[DivisionName]"
							// style pairs joined by one comma, followed by the WHERE clause.
							bool first = true;
							bool hasUpdate = false;
							cmd.CommandText = @"UPDATE [dbo].[GW_Display] SET ";
							// This is an ordinal string comparison, so a change in case alone
							// counts as a change and is written.
							if(DisplayID != _displayID)
							{
								cmd.CommandText += (!first ? "," : "") + @"[DisplayID]=@DisplayID";
								cmd.AddWithValue("@DisplayID", SqlDbType.VarChar, 100, EvalSqlString(false, true, DisplayID));
								hasUpdate = true;
								first = false;
							}
							if(DisplayName != _displayName)
							{
								cmd.CommandText += (!first ? "," : "") + @"[DisplayName]=@DisplayName";
								cmd.AddWithValue("@DisplayName", SqlDbType.VarChar, 100, EvalSqlString(false, true, DisplayName));
								hasUpdate = true;
								first = false;
							}
							if(DivisionName != _divisionName)
							{
								cmd.CommandText += (!first ? "," : "") + @"[DivisionName]=@DivisionName";
								cmd.AddWithValue("@DivisionName", SqlDbType.VarChar, 100, EvalSqlString(false, true, DivisionName));
								hasUpdate = true;
								first = false;
							}
							if(DivisionCode != _divisionCode)
							{
								cmd.CommandText += (!first ? "," : "") + @"[DivisionCode]=@DivisionCode";
								cmd.AddWithValue("@DivisionCode", SqlDbType.VarChar, 100, EvalSqlString(false, true, DivisionCode));
								hasUpdate = true;
								first = false;
							}
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							cmd.AddWithValue("@SeqNum", SeqNum);
							// The row matches only if its LastChangedDateTime still equals the
							// value loaded, so a concurrent change makes the UPDATE match nothing.
							// A null needs IS NULL because "= NULL" never matches in SQL.
							if(!LastChangedDateTime.HasValue)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed column the command text ends as "SET  WHERE", but it
							// is never executed: no SQL runs, no Refresh happens, and PostSave is
							// still called.
							if(hasUpdate)
							{
								// A successful Refresh reloads every column and resets the fields,
								// so the audit values and the LastChangedDateTime used by the next
								// UPDATE come from the database.
								var sqlResp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								resp.AddResult("Save", sqlResp);
								if(!sqlResp.IsError)
									Refresh();
							}
							PostSave(resp, skipValidation);
						}
					}
					else
					{
						resp = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(resp, skipValidation);
						if(!skipValidation)
						{
							validator = GetDataValidator();
							resp.Validation = validator.Validate(ModelOperation.Insert);
						}
						if(!resp.IsError)
						{
							// SeqNum and the audit columns are left out of the INSERT; the key
							// comes back as the identity value.
							cmd.CommandText = @"INSERT INTO [dbo].[GW_Display] ([DisplayID],[DisplayName],[DivisionName],[DivisionCode]) VALUES (@DisplayID,@DisplayName,@DivisionName,@DivisionCode)";
							cmd.AddWithValue("@DisplayID", SqlDbType.VarChar, 100, EvalSqlString(false, true, DisplayID));
							cmd.AddWithValue("@DisplayName", SqlDbType.VarChar, 100, EvalSqlString(false, true, DisplayName));
							cmd.AddWithValue("@DivisionName", SqlDbType.VarChar, 100, EvalSqlString(false, true, DivisionName));
							cmd.AddWithValue("@DivisionCode", SqlDbType.VarChar, 100, EvalSqlString(false, true, DivisionCode));
							var sqlResp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							resp.AddResult("Save", sqlResp);
							if(!sqlResp.IsError)
							{
								// SeqNum has to be set before Refresh, because Refresh looks the
								// row up by SeqNum.
								SeqNum = sqlResp.Identity;
								Refresh();
							}
							PostSave(resp, skipValidation);
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				// If the exception is thrown before resp is assigned, a list is created here to
				// carry it.
				if (resp == null) resp = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				resp.AddResult("Save", ex);
			}
			return resp;
		}

		//----------------------------------
		// Refreshes this model from database
		//----------------------------------
		public override bool Refresh()
		{
			// false means the row was not found or the query failed; in both cases Init is not
			// reached and the properties stay as they were.
			bool exists = false;
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							Init(rs);
							exists = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				exists = false;
			}
			return exists;
		}

		//----------------------------------
		// Gets model from database
		//----------------------------------
		public static GW_Display Get(int SeqNum)
		{
			// A missing row and a failed query both return null, so callers cannot tell the two
			// apart.
			GW_Display model = null;
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
							model = new GW_Display(rs);
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				model = null;
			}
			return model;
		}

		//----------------------------------
		// Gets model(s) from database
		// -- Returns a list (may be empty)
		//----------------------------------
		public static List<GW_Display> Get(List<int> SeqNum)
		{
			List<GW_Display> list = new List<GW_Display>();
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The IN condition built by AddSqlInClause is appended straight after "WHERE
					// ", which is why that space is needed.
					cmd.CommandText = BASE_QUERY + @"WHERE ";
					cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						while(rs.Read())
							list.Add(new GW_Display(rs));
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				// On any exception the caller gets an empty list rather than the rows read before
				// the failure.
				list = new List<GW_Display>();
			}
			return list;
		}
		
		//----------------------------------
		// Reset object properties from local cache
		//----------------------------------
		public void ResetFromCached()
		{
			// This restores SeqNum as well, so an unsaved key change is undone too.
			SeqNum = _seqNum;
			DisplayID = _displayID;
			DisplayName = _displayName;
			DivisionName = _divisionName;
			DivisionCode = _divisionCode;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		
		//----------------------------------
		// Deletes this model
		//----------------------------------
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Unlike Save, Delete does not call PreSave, and it creates resp up front so the catch
			// can always add to it.
			OperationResponseList resp = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						validator = GetDataValidator();
						resp.Validation = validator.Validate(ModelOperation.Delete);
					}
					if(!resp.IsError)
					{
						cmd.CommandText = @"DELETE FROM [dbo].[GW_Display] WHERE [SeqNum]=@SeqNum";
						cmd.AddWithValue("@SeqNum", SeqNum);
						var sqlResp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						resp.AddResult("Delete", sqlResp);
						// PostDelete runs whether or not the DELETE reported an error.
						PostDelete(resp);
						if(!sqlResp.IsError)
						{
							// On success the key and audit values are cleared in both properties
							// and fields, which makes the object count as new; the editable values
							// stay, so a later Save would insert them as a new row.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				resp.AddResult("Delete", ex);
			}
			return resp;
		}

		//----------------------------------
		// Object overrides
		//----------------------------------
		public override string ToString() { return "GW_Display"; }
		/// <summary>
		/// Equality uses SeqNum alone, so any two unsaved objects (SeqNum 0) compare equal;
		/// GetHashCode uses the same key to stay consistent.
		/// </summary>
		public override bool Equals(object obj) { return obj != null && obj is GW_Display && (((GW_Display)obj).SeqNum == SeqNum); }
		public override int GetHashCode() { return SeqNum.GetHashCode(); }

		//----------------------------------
		// Internal constants
		//----------------------------------
		internal static string BASE_QUERY = "SELECT [GW_Display].[SeqNum],[GW_Display].[DisplayID],[GW_Display].[DisplayName],[GW_Display].[DivisionName],[GW_Display].[DivisionCode],[GW_Display].[InsertedBy],[GW_Display].[InsertedDateTime],[GW_Display].[LastChangedBy],[GW_Display].[LastChangedDateTime] FROM [dbo].[GW_Display] WITH(NOLOCK) ";
    }
}
