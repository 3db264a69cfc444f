/*
 * Maps rows of the dbo.XCRWCNT table to objects and writes changes back. Each instance keeps every
 * column twice: the public property the caller edits, and a private cached field holding the value
 * last read or saved. Save compares the two to build an UPDATE that sets only changed columns, or
 * inserts when ContactID is zero. After a successful write it calls Refresh, which re-reads the
 * row through Init so both copies match again. The static Get overloads load rows by crew name,
 * single ID or ID list, and every database method logs exceptions and returns an empty, null or
 * error result instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	public class XCRWCNT : AbstractModel
	{
		/// <summary>
		/// Shared by every catch block in the class; failures are logged here and then turned into
		/// a null, empty, false or error-carrying result.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(XCRWCNT).FullName);

		/// <summary>
		/// Also returned by DefaultFriendlyName and hard-coded in ToString.
		/// </summary>
		public static readonly string TABLE = "XCRWCNT";
		/// <summary>
		/// Column-name constants listed in the same order as the columns in BASE_QUERY.
		/// </summary>
		public static readonly string CN_ContactID = "ContactID";
		public static readonly string CN_CrewName = "CrewName";
		public static readonly string CN_MainContact = "MainContact";
		public static readonly string CN_FirstName = "FirstName";
		public static readonly string CN_LastName = "LastName";
		public static readonly string CN_Title = "Title";
		public static readonly string CN_Telephone = "Telephone";
		public static readonly string CN_Mobile = "Mobile";
		public static readonly string CN_Unused = "Unused";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";


		/// <summary>
		/// Length given to the VarChar parameter for Unused in both the UPDATE and INSERT paths of
		/// Save.
		/// </summary>
		public static readonly int UNUSED_SIZE = 19;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Init reads this result by ordinal 0 to 12, so reordering or inserting a column here
		/// shifts every reader call. The trailing space lets callers append "WHERE ..." directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [XCRWCNT].[ContactID],[XCRWCNT].[CrewName],[XCRWCNT].[MainContact],[XCRWCNT].[FirstName],[XCRWCNT].[LastName],[XCRWCNT].[Title],[XCRWCNT].[Telephone],[XCRWCNT].[Mobile],[XCRWCNT].[Unused],[XCRWCNT].[InsertedBy],[XCRWCNT].[InsertedDateTime],[XCRWCNT].[LastChangedBy],[XCRWCNT].[LastChangedDateTime] FROM [dbo].[XCRWCNT] WITH(NOLOCK) ";

		// NOTE: The _propertyName values are cached initialization values. They are used to determine if the current value has changed and is update-able.
		private int _contactID = 0;
		private string _crewName = "";
		private bool _mainContact = false;
		private string _firstName = "";
		private string _lastName = "";
		private string _title = "";
		private string _telephone = "";
		private string _mobile = "";
		private string _unused = "";
		private string _insertedBy = "";
		/// <summary>
		/// Stays null until a row is read, because no constructor path sets it from anything but a
		/// reader or another instance.
		/// </summary>
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy = "";
		private DateTime? _lastChangedDateTime = null;




		/// <summary>
		/// Returns every row with the given crew name, in no specified order. If an exception
		/// occurs while reading, the rows collected so far are still returned, unlike the ID-list
		/// overload.
		/// </summary>
		public static List<XCRWCNT> Get(string inCrewName)
		{
			List<XCRWCNT> rc = new List<XCRWCNT>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The crew name is passed as a parameter, not concatenated into the SQL text.
					cmd.CommandText = XCRWCNT.BASE_QUERY + "WHERE [CrewName]=@CrewName";
					SqlHelper.AddWithValue(cmd, "@CrewName", inCrewName);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							rc.Add(new XCRWCNT(rs));
						}
					}
				}
			}
			catch (Exception err)
			{
				XCRWCNT.LOG.Error(err);
			}
			return rc;
		}


		/// <summary>
		/// Assigns each property and its cached copy the same default, so a new object shows no
		/// pending changes. ContactID 0 makes ExistsInDatabase false, so Save inserts. This is the
		/// only place AddOnInit receives true; every other constructor and Merge pass false.
		/// </summary>
		public XCRWCNT()
		{
			this.ContactID = this._contactID = 0;
			this.CrewName = this._crewName = "";
			this.MainContact = this._mainContact = false;
			this.FirstName = this._firstName = "";
			this.LastName = this._lastName = "";
			this.Title = this._title = "";
			this.Telephone = this._telephone = "";
			this.Mobile = this._mobile = "";
			this.Unused = this._unused = "";
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;

			this.AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey, ContactID stays 0, so saving the copy inserts a new
		/// row. With false, the copy keeps the source ID and updates that row. Cached values are
		/// copied as well, so the copy reports no changes relative to the source. A null source
		/// leaves the defaults and skips AddOnInit(false).
		/// </summary>
		public XCRWCNT(XCRWCNT xcrwcnt, bool clearPrimaryKey = true)
			: this()
		{
			if (xcrwcnt != null)
			{
				if (!clearPrimaryKey)
				{
					this.ContactID = this._contactID = xcrwcnt.ContactID;
				}
				this.CrewName = this._crewName = xcrwcnt.CrewName;
				this.MainContact = this._mainContact = xcrwcnt.MainContact;
				this.FirstName = this._firstName = xcrwcnt.FirstName;
				this.LastName = this._lastName = xcrwcnt.LastName;
				this.Title = this._title = xcrwcnt.Title;
				this.Telephone = this._telephone = xcrwcnt.Telephone;
				this.Mobile = this._mobile = xcrwcnt.Mobile;
				this.Unused = this._unused = xcrwcnt.Unused;
				this.InsertedBy = this._insertedBy = xcrwcnt.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = xcrwcnt.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = xcrwcnt.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = xcrwcnt.LastChangedDateTime;
				this.AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be on a row produced by BASE_QUERY. this() runs first with
		/// AddOnInit(true), then Init overwrites the defaults, then AddOnInit(false).
		/// </summary>
		internal XCRWCNT(SqlDataReader rs)
			: this()
		{
			this.Init(rs);

			this.AddOnInit(false);
		}

		/// <summary>
		/// Writes each value into both the property and its cache, so nothing counts as changed
		/// afterwards. GetString and GetInt32 throw on a database NULL, so those columns must be
		/// non-null. MainContact is read as a byte and converted to bool, with false as the
		/// fallback.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.ContactID = this._contactID = rs.GetInt32(0);
			this.CrewName = this._crewName = rs.GetString(1).EvalStringIgnoreTab();
			this.MainContact = this._mainContact = rs.GetByte(2).ConvertType<bool>(false);
			this.FirstName = this._firstName = rs.GetString(3).EvalStringIgnoreTab();
			this.LastName = this._lastName = rs.GetString(4).EvalStringIgnoreTab();
			this.Title = this._title = rs.GetString(5).EvalStringIgnoreTab();
			this.Telephone = this._telephone = rs.GetString(6).EvalStringIgnoreTab();
			this.Mobile = this._mobile = rs.GetString(7).EvalStringIgnoreTab();
			this.Unused = this._unused = rs.GetString(8).EvalStringIgnoreTab();
			this.InsertedBy = this._insertedBy = rs.GetString(9).EvalStringIgnoreTab();
			this.InsertedDateTime = this._insertedDateTime = rs.GetNullableDate(10);
			this.LastChangedBy = this._lastChangedBy = rs.GetString(11).EvalStringIgnoreTab();
			this.LastChangedDateTime = this._lastChangedDateTime = rs.GetNullableDate(12);
		}

		// State-less merge - Only updates fields that are allowed to be updated
		public void Merge(XCRWCNT xcrwcnt)
		{
			// Copies values into the current properties only and leaves the cached fields alone,
			// so a following Save treats them as edits. Save writes only CrewName through Unused,
			// so merged audit values are held in memory but never written. ContactID is not
			// copied, and AddOnInit(false) runs even when the source is null.
			if (xcrwcnt != null)
			{
				this.CrewName = xcrwcnt.CrewName;
				this.MainContact = xcrwcnt.MainContact;
				this.FirstName = xcrwcnt.FirstName;
				this.LastName = xcrwcnt.LastName;
				this.Title = xcrwcnt.Title;
				this.Telephone = xcrwcnt.Telephone;
				this.Mobile = xcrwcnt.Mobile;
				this.Unused = xcrwcnt.Unused;
				this.InsertedBy = xcrwcnt.InsertedBy;
				this.InsertedDateTime = xcrwcnt.InsertedDateTime;
				this.LastChangedBy = xcrwcnt.LastChangedBy;
				this.LastChangedDateTime = xcrwcnt.LastChangedDateTime;
			}
			this.AddOnInit(false);
		}

		/// <summary>
		/// Many table models have database objects with no setter because the database trust those values.
		/// However, we do need an accessor that works for internal values.
		/// </summary>
		public int ContactID { get; internal set; }

		/// <summary>
		/// CrewName
		/// </summary>
		public string CrewName { get; set; }

		/// <summary>
		/// MainContact
		/// </summary>
		public bool MainContact { get; set; }

		/// <summary>
		/// FirstName
		/// </summary>
		public string FirstName { get; set; }

		/// <summary>
		/// LastName
		/// </summary>
		public string LastName { get; set; }

		/// <summary>
		/// Title
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// Telephone
		/// </summary>
		public string Telephone { get; set; }

		/// <summary>
		/// Mobile
		/// </summary>
		public string Mobile { get; set; }

		/// <summary>
		/// Unused
		/// </summary>
		public string Unused { get; set; }

		/// <summary>
		/// Many table models have database objects with no setter because the database trust those values.
		/// However, we do need an accessor that works for internal values.
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// Many table models have database objects with no setter because the database trust those values.
		/// However, we do need an accessor that works for internal values.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// Many table models have database objects with no setter because the database trust those values.
		/// However, we do need an accessor that works for internal values.
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// Many table models have database objects with no setter because the database trust those values.
		/// However, we do need an accessor that works for internal values.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }



		public override bool ExistsInDatabase
		{
			get
			{
				// Zero is the unsaved marker. A successful insert replaces it with the identity
				// value, and a successful Delete resets it to zero.
				return (this.ContactID != 0);
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !this.ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Yields "0" for an object that has not been saved yet.
				return ContactID.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return XCRWCNT.TABLE;
			}
		}

		/// <summary>
		/// PreSave runs before validation. When validation produces an error, no SQL is sent and
		/// PostSave is not called. Any exception is logged and reported inside the returned list
		/// rather than thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList orl = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(orl, skipValidation);

						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!orl.IsError)
						{
							// first controls the comma. For example, if only Title and Mobile
							// changed, the text becomes "UPDATE [dbo].[XCRWCNT] SET
							// [Title]=@Title,[Mobile]=@Mobile".
							bool first = true;
							bool hasUpdates = false;

							cmd.CommandText = "UPDATE [dbo].[XCRWCNT] SET ";

							// Each check compares the edited property with the value cached at the
							// last load or save. String comparison is ordinal, so a change that is
							// only in letter case still counts as an update.
							if (this.CrewName != this._crewName)
							{
								cmd.CommandText += (first ? "" : ",") + "[CrewName]=@CrewName";
								// CrewName, FirstName, LastName and Title are sent as Char(30);
								// Telephone and Mobile are sent as Char(12).
								SqlHelper.AddWithValue(cmd, "@CrewName", System.Data.SqlDbType.Char, 30, XCRWCNT.EvalSqlString(false, true, this.CrewName));
								hasUpdates = true;
								first = false;
							}
							if (this.MainContact != this._mainContact)
							{
								cmd.CommandText += (first ? "" : ",") + "[MainContact]=@MainContact";
								SqlHelper.AddWithValue(cmd, "@MainContact", this.MainContact);
								hasUpdates = true;
								first = false;
							}
							if (this.FirstName != this._firstName)
							{
								cmd.CommandText += (first ? "" : ",") + "[FirstName]=@FirstName";
								SqlHelper.AddWithValue(cmd, "@FirstName", System.Data.SqlDbType.Char, 30, XCRWCNT.EvalSqlString(false, true, this.FirstName));
								hasUpdates = true;
								first = false;
							}
							if (this.LastName != this._lastName)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastName]=@LastName";
								SqlHelper.AddWithValue(cmd, "@LastName", System.Data.SqlDbType.Char, 30, XCRWCNT.EvalSqlString(false, true, this.LastName));
								hasUpdates = true;
								first = false;
							}
							if (this.Title != this._title)
							{
								cmd.CommandText += (first ? "" : ",") + "[Title]=@Title";
								SqlHelper.AddWithValue(cmd, "@Title", System.Data.SqlDbType.Char, 30, XCRWCNT.EvalSqlString(false, true, this.Title));
								hasUpdates = true;
								first = false;
							}
							if (this.Telephone != this._telephone)
							{
								cmd.CommandText += (first ? "" : ",") + "[Telephone]=@Telephone";
								SqlHelper.AddWithValue(cmd, "@Telephone", System.Data.SqlDbType.Char, 12, XCRWCNT.EvalSqlString(false, true, this.Telephone));
								hasUpdates = true;
								first = false;
							}
							if (this.Mobile != this._mobile)
							{
								cmd.CommandText += (first ? "" : ",") + "[Mobile]=@Mobile";
								SqlHelper.AddWithValue(cmd, "@Mobile", System.Data.SqlDbType.Char, 12, XCRWCNT.EvalSqlString(false, true, this.Mobile));
								hasUpdates = true;
								first = false;
							}
							if (this.Unused != this._unused)
							{
								cmd.CommandText += (first ? "" : ",") + "[Unused]=@Unused";
								SqlHelper.AddWithValue(cmd, "@Unused", System.Data.SqlDbType.VarChar, UNUSED_SIZE, XCRWCNT.EvalSqlString(false, true, this.Unused));
								hasUpdates = true;
								first = false;
							}
							// The WHERE clause is always appended, but the command runs only when
							// hasUpdates is true.
							cmd.CommandText += " WHERE [ContactID]=@ContactID ";
							SqlHelper.AddWithValue(cmd, "@ContactID", this.ContactID);

							// Also matching LastChangedDateTime means the update affects no row if
							// the stored timestamp no longer equals the value held here, for
							// example after another writer changed the row. A null timestamp has
							// to use IS NULL, because "= NULL" never matches.
							if (this.LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When nothing changed, no SQL is sent and no "Save" result is added,
							// but PostSave still runs.
							if (hasUpdates)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								orl.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloads the row so server-maintained columns such as
									// LastChangedDateTime are current, and resets the caches so
									// the next Save compares against the saved state.
									this.Refresh();
								}
							}
							this.PostSave(orl, skipValidation);
						}
					}
					else
					{
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(orl, skipValidation);

						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!orl.IsError)
						{
							// The INSERT sends all editable columns regardless of caching.
							// ContactID and the audit columns are left for the database to fill
							// in.
							cmd.CommandText = "INSERT INTO [dbo].[XCRWCNT] ([CrewName],[MainContact],[FirstName],[LastName],[Title],[Telephone],[Mobile],[Unused]) VALUES (@CrewName,@MainContact,@FirstName,@LastName,@Title,@Telephone,@Mobile,@Unused)";
							SqlHelper.AddWithValue(cmd, "@CrewName", System.Data.SqlDbType.Char, 30, XCRWCNT.EvalSqlString(false, true, this.CrewName));
							SqlHelper.AddWithValue(cmd, "@MainContact", this.MainContact);
							SqlHelper.AddWithValue(cmd, "@FirstName", System.Data.SqlDbType.Char, 30, XCRWCNT.EvalSqlString(false, true, this.FirstName));
							SqlHelper.AddWithValue(cmd, "@LastName", System.Data.SqlDbType.Char, 30, XCRWCNT.EvalSqlString(false, true, this.LastName));
							SqlHelper.AddWithValue(cmd, "@Title", System.Data.SqlDbType.Char, 30, XCRWCNT.EvalSqlString(false, true, this.Title));
							SqlHelper.AddWithValue(cmd, "@Telephone", System.Data.SqlDbType.Char, 12, XCRWCNT.EvalSqlString(false, true, this.Telephone));
							SqlHelper.AddWithValue(cmd, "@Mobile", System.Data.SqlDbType.Char, 12, XCRWCNT.EvalSqlString(false, true, this.Mobile));
							SqlHelper.AddWithValue(cmd, "@Unused", System.Data.SqlDbType.VarChar, UNUSED_SIZE, XCRWCNT.EvalSqlString(false, true, this.Unused));

							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							orl.AddResult("Save", response);
							if (!response.IsError)
							{
								// The new identity has to be set before Refresh, because Refresh
								// looks the row up by ContactID.
								this.ContactID = response.Identity;
								this.Refresh();
							}
							this.PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (Exception err)
			{
				LOG.Error(err);
				// orl is still null only if the failure happened before either branch created it.
				// The operation is then chosen the same way the branches choose it.
				if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", err);
			}
			return orl;
		}

		/// <summary>
		/// Returns false without touching any value when no row matches, for example when ContactID
		/// is 0 or the row was deleted. On a match, Init overwrites both copies, discarding unsaved
		/// edits.
		/// </summary>
		public override bool Refresh()
		{
			bool rc = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = XCRWCNT.BASE_QUERY + "WHERE [ContactID]=@ContactID";
					SqlHelper.AddWithValue(cmd, "@ContactID", this.ContactID);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							this.Init(rs);
							rc = true;
						}
					}
				}
			}
			catch (Exception err)
			{
				LOG.Error(err);
				rc = false;
			}
			return rc;
		}

		/// <summary>
		/// Returns null both when no row has this ID and when the query fails; the two cases are
		/// indistinguishable to the caller.
		/// </summary>
		public static XCRWCNT Get(int ContactID)
		{
			XCRWCNT rc = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = XCRWCNT.BASE_QUERY + "WHERE [ContactID]=@ContactID";
					SqlHelper.AddWithValue(cmd, "@ContactID", ContactID);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							rc = new XCRWCNT(rs);
						}
					}
				}
			}
			catch (Exception err)
			{
				LOG.Error(err);
				rc = null;
			}
			return rc;
		}

		/// <summary>
		/// AddSqlInClause appends the ContactID condition after "WHERE " and binds the values as
		/// parameters. On an exception, the partial list is replaced by an empty one.
		/// </summary>
		public static List<XCRWCNT> Get(List<int> ContactID)
		{
			List<XCRWCNT> rc = new List<XCRWCNT>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = XCRWCNT.BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[ContactID]", ContactID);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							rc.Add(new XCRWCNT(rs));
						}
					}
				}
			}
			catch (Exception err)
			{
				LOG.Error(err);
				rc = new List<XCRWCNT>();
			}
			return rc;
		}

		/// <summary>
		/// Restores every property, including ContactID and the audit fields, to the last loaded or
		/// saved value without contacting the database.
		/// </summary>
		public void ResetFromCached()
		{
			this.ContactID = this._contactID;
			this.CrewName = this._crewName;
			this.MainContact = this._mainContact;
			this.FirstName = this._firstName;
			this.LastName = this._lastName;
			this.Title = this._title;
			this.Telephone = this._telephone;
			this.Mobile = this._mobile;
			this.Unused = this._unused;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}

		/// <summary>
		/// Deletes by ContactID alone; no timestamp check is made, unlike the update in Save.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = this.GetDataValidator();
						orl.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!orl.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[XCRWCNT] WHERE [ContactID]=@ContactID";
						SqlHelper.AddWithValue(cmd, "@ContactID", this.ContactID);

						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						orl.AddResult("Delete", response);

						// PostDelete runs before the key is cleared and whether or not the delete
						// reported an error.
						this.PostDelete(orl);

						// On success, only the key and audit fields are reset, in both copies. The
						// object then reads as unsaved, and a later Save inserts its remaining
						// values as a new row.
						if (!response.IsError)
						{
							this.ContactID = this._contactID = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception err)
			{
				LOG.Error(err);
				orl.AddResult("Delete", err);
			}
			return orl;
		}
		public override string ToString()
		{
			// Gives the table name for every instance, not any row content.
			return "XCRWCNT";
		}

		public override bool Equals(object obj)
		{
			// Identity is by ContactID alone, so two unsaved instances, both with ID 0, compare
			// equal.
			return ((obj != null) && (obj is XCRWCNT) && ((XCRWCNT)obj).ContactID == this.ContactID);
		}

		public override int GetHashCode()
		{
			// Consistent with Equals. The hash changes when Save assigns an ID or Delete resets it
			// to 0.
			return this.ContactID.GetHashCode();
		}
	}
}
