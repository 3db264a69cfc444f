/*
 * Maps one row of the dbo.UserGroupList table, which pairs a GroupID with a UserID, and loads,
 * inserts, updates and deletes that row through SqlCommand objects from Database.DbLogon. Each
 * value exists twice: a public property the caller edits, and a private underscore field holding
 * the value as last loaded or saved. Save compares the two to build an UPDATE of only the changed
 * columns, ResetFromCached copies the fields back into the properties, and Init, reached through
 * the reader constructor or Refresh, rewrites both. A SeqNum of zero marks an object with no row,
 * so Save inserts instead of updating.
 */
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
namespace Zenlavo.Model.Common {
#region Model UserGroupList
public class UserGroupList : AbstractModel
{
	//READ ONLY SECTION
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(UserGroupList).FullName);
		public static readonly string TABLE = "UserGroupList";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_GroupID = "GroupID";
		public static readonly string CN_UserID = "UserID";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>
		/// The column order here fixes the ordinals Init reads (SeqNum at 0 through
		/// LastChangedDateTime at 6), so a column added or moved here must be matched in Init.
		/// NOLOCK lets reads skip shared locks, so a read can see rows other transactions have not
		/// yet committed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [UserGroupList].[SeqNum],[UserGroupList].[GroupID],[UserGroupList].[UserID],[UserGroupList].[InsertedBy],[UserGroupList].[InsertedDateTime],[UserGroupList].[LastChangedBy],[UserGroupList].[LastChangedDateTime] FROM [dbo].[UserGroupList] WITH(NOLOCK) ";

	//INTERNAL VARIABLES
		private int _seqNum = 0;
		/// <summary>
		/// These fields hold the last loaded or saved values. Save's change check and
		/// ResetFromCached rely on them matching the database, so only Init, the constructors and
		/// Delete should write them.
		/// </summary>
		private int _groupID;
		private int _userID;
		private string _insertedBy;
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime = null;

	//DEFAULT CONSTRUCTOR
	public UserGroupList()
	{
		//INIT SYSTEM VARIABLES
		this.SeqNum = _seqNum = 0;
		//INIT VARIABLES
		this.GroupID = _groupID = 0;
		this.UserID = _userID = 0;
		this.InsertedBy = _insertedBy = "";
		this.InsertedDateTime = _insertedDateTime = null;
		this.LastChangedBy = _lastChangedBy = "";
		this.LastChangedDateTime = _lastChangedDateTime = null;
		//ADD ON
		AddOnInit(true);
	}

	//COPY CONSTRUCTOR
	public UserGroupList(UserGroupList usergrouplist, bool clearPrimaryKey = true) : this()
	{
		// This() has already run AddOnInit(true). With a null source the defaults stay and
		// AddOnInit(false) is not called.
		if (usergrouplist != null)
		{
			// With the default clearPrimaryKey of true, SeqNum stays 0, so ExistsInDatabase is
			// false and saving the copy inserts a new row rather than updating the source's row.
			if (clearPrimaryKey == false)
			{
				//INIT SYSTEM VARIABLES
				this.SeqNum = _seqNum = usergrouplist.SeqNum;
			}
			//INIT VARIABLES
			this.GroupID = _groupID = usergrouplist.GroupID;
			this.UserID = _userID = usergrouplist.UserID;
			this.InsertedBy = _insertedBy = usergrouplist.InsertedBy;
			this.InsertedDateTime = _insertedDateTime = usergrouplist.InsertedDateTime;
			this.LastChangedBy = _lastChangedBy = usergrouplist.LastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime = usergrouplist.LastChangedDateTime;
			//ADD ON
			AddOnInit(false);
		}
	}
	
	//LOAD CONSTRUCTOR
	internal UserGroupList(SqlDataReader rs) : this()
	{
		// Init fills both properties and cached fields from the reader's current row, so the new
		// object starts with no pending changes.
		Init(rs);
		//ADD ON
		AddOnInit(false);
	}
	
	//INIT BASE SET DATA
	private void Init(SqlDataReader rs)
	{
		//INIT SYSTEM VARIABLES
		this.SeqNum = _seqNum = rs.GetInt32(0);
		//INIT VARIABLES
		this.GroupID = _groupID = rs.GetInt32(1);
		this.UserID = _userID = rs.GetInt32(2);
		// The string columns go through GetString, and the date columns go through
		// SqlHelper.GetNullableDate, which keeps them nullable.
		this.InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
		this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
		this.LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
		this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
	}

	//MERGE CHANGES
	public void Merge(UserGroupList usergrouplist)
	{
		if (usergrouplist != null)
		{
			// Merge sets only the properties and not the cached fields, so the merged values count
			// as changes at the next Save. SeqNum is not copied, so the target keeps its own row.
			this.GroupID = usergrouplist.GroupID;
			this.UserID = usergrouplist.UserID;
			this.InsertedBy = usergrouplist.InsertedBy;
			this.InsertedDateTime = usergrouplist.InsertedDateTime;
			this.LastChangedBy = usergrouplist.LastChangedBy;
			this.LastChangedDateTime = usergrouplist.LastChangedDateTime;
		}
		// This runs even when the argument is null.
		AddOnInit(false);
	}

    //PROPERTIES
		//READ ONLY PROPERTIES
		public int SeqNum { get; internal set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		//READ WRITE PROPERTIES
		public int GroupID { get; set; }
		public int UserID { get; set; }

	//EXISTS IN DATABASE
	public override bool ExistsInDatabase
	{
		get
	    {
			bool existsInDatabase = false;
			// Zero is the default and the value Delete restores, so any nonzero SeqNum is taken to
			// mean the row exists.
			existsInDatabase = (this.SeqNum != 0);
			return existsInDatabase;
		}
	}

	//IS INSERT
	public override bool IsInsert
	{
		get {
			return ExistsInDatabase == false;
		}
	}

	//DEFAULT FRIENDLY IDENTITY
	public override string DefaultFriendlyIdentity
	{
		get {
			return SeqNum.ToString();
		}
	}

	//DEFAULT FRIENDLY NAME
	public override string DefaultFriendlyName
	{
		get {
			return UserGroupList.TABLE;
		}
	}


	//SAVE
	public override OperationResponseList Save(bool skipValidation = false)
	{
		OperationResponseList responseList = null;
		IDataValidator validator = null;
		try
		{
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				if (ExistsInDatabase == true)
				{
						//LOAD RESPONSE LIST
						responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
					//PRE-CALLBACK
					PreSave(responseList, skipValidation);
					//VALIDATION
					if (skipValidation == false)
					{
						validator = GetDataValidator();
						responseList.Validation = validator.Validate(ModelOperation.Update);
					}
					//SAVE
					if (responseList.IsError == false)
					{
						// NoCommaFlag puts a comma before every changed column except the first.
						// If only UserID changed, the text becomes "UPDATE ... SET
						// [UserID]=@UserID".
						bool noCommaFlag = true;
						bool changeMadeFlag = false;
						cmd.CommandText = "UPDATE [dbo].[UserGroupList] SET ";
						// A column changes only when its property differs from the cached value,
						// so an unedited object sends no column.
						if (this.GroupID != _groupID)
						{
							cmd.CommandText += ((noCommaFlag == false)?",":"") + "[GroupID]=@GroupID";
							SqlHelper.AddWithValue(cmd, "@GroupID", this.GroupID);
							changeMadeFlag = true;
							noCommaFlag = false;
						}
						if (this.UserID != _userID)
						{
							cmd.CommandText += ((noCommaFlag == false)?",":"") + "[UserID]=@UserID";
							SqlHelper.AddWithValue(cmd, "@UserID", this.UserID);
							changeMadeFlag = true;
							noCommaFlag = false;
						}
						// The WHERE clause adds an optimistic concurrency check on
						// LastChangedDateTime. If the row's value differs from the one this object
						// last loaded, the UPDATE matches no row. A null value needs IS NULL,
						// because "= NULL" never matches in SQL.
						cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
						if (this.LastChangedDateTime is null)
						{
							cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
						}
						else
						{
							cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
							SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
						}
						// With no changed column, no statement is sent and Refresh is skipped, but
						// PostSave still runs with no "Save" result added.
						if (changeMadeFlag == true)
						{
							SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
							responseList.AddResult("Save", sqlResponse);
							//REFRESH
							if (sqlResponse.IsError == false)
							{
								// Refresh reloads the row through Init, which also resets the
								// cached fields, so the next Save compares against the new values.
								Refresh();
							}
						}
						//POST-CALLBACK
						PostSave(responseList, skipValidation);
					}
				}
				else
				{
						//LOAD RESPONSE LIST
						responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
					//PRE-CALLBACK
					PreSave(responseList, skipValidation);
					//VALIDATION
					if (skipValidation == false)
					{
						validator = GetDataValidator();
						responseList.Validation = validator.Validate(ModelOperation.Insert);
					}
					//SAVE
					if (responseList.IsError == false)
					{
						// Only GroupID and UserID are written. SeqNum comes back as the identity,
						// and the audit columns are read back by Refresh.
						cmd.CommandText = "INSERT INTO [dbo].[UserGroupList] ([GroupID],[UserID]) VALUES (@GroupID,@UserID)";
						SqlHelper.AddWithValue(cmd, "@GroupID", this.GroupID);
						SqlHelper.AddWithValue(cmd, "@UserID", this.UserID);
						SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
						responseList.AddResult("Save", sqlResponse);
						if (sqlResponse.IsError == false)
						{
							// SeqNum must be set before Refresh, because Refresh selects by it.
							this.SeqNum = sqlResponse.Identity;
							//REFRESH
							Refresh();
						}
						//POST-CALLBACK
						PostSave(responseList, skipValidation);
					}
				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			// The exception can occur before either branch creates the list, so one is built here,
			// with the operation chosen from the current SeqNum.
			if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
			responseList.AddResult("Save", ex);
		}
			return responseList;
	}

	//REFRESH
	public override bool Refresh() {
		bool found = false;
		try
		{
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				// Refresh returns false when no row has this SeqNum, for example SeqNum 0, or when
				// the query throws. In both cases the object is left unchanged.
				cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
				SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					if (rs.Read())
					{
						Init(rs);
						found = true;
					}
				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			found = false;
		}
		return found;
	}

	//GET
	public static UserGroupList Get(int SeqNum)
	{
		UserGroupList userGroupList = null;
		try
		{
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
				SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					if (rs.Read())
					{
						// Get returns null both when no row matches and when the query throws, so
						// callers cannot tell these cases apart.
						userGroupList = new UserGroupList(rs);
					}
				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			userGroupList = null;
		}
		return userGroupList;
	}

	//GET LIST
	public static List<UserGroupList> Get(List<int> SeqNum)
	{
		List<UserGroupList> userGroupListList = new List<UserGroupList>();
		try
		{
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE ";
				// SqlHelper.AddSqlInClause appends the condition on SeqNum that completes the
				// "WHERE " text for the ids given.
				SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while (rs.Read())
					{
						userGroupListList.Add(new UserGroupList(rs));
					}
				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			// On failure the caller gets an empty list rather than any rows read before the error.
			userGroupListList = new List<UserGroupList>();
		}
		return userGroupListList;
	}


	//RESET FROM CACHED
	public void ResetFromCached() {
		// This reverts every property, including the read-only ones, to the last loaded or saved
		// values and discards unsaved edits.
		this.SeqNum = _seqNum;
		this.GroupID = _groupID;
		this.UserID = _userID;
		this.InsertedBy = _insertedBy;
		this.InsertedDateTime = _insertedDateTime;
		this.LastChangedBy = _lastChangedBy;
		this.LastChangedDateTime = _lastChangedDateTime;
	}

	//DELETE
	public override OperationResponseList Delete(bool skipValidation = false)
	{
		OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
		IDataValidator validator = null;
		try
		{
			using(SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				//VALIDATION
				if (skipValidation == false)
				{
					validator = GetDataValidator();
					responseList.Validation = validator.Validate(ModelOperation.Delete);
				}
				//DELETE
				if (responseList.IsError == false)
				{
					cmd.CommandText = "DELETE FROM [dbo].[UserGroupList] WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
					responseList.AddResult("Delete", sqlResponse);
					// PostDelete runs before the fields are cleared, so it still sees this
					// object's SeqNum, and it runs even when the delete failed.
					PostDelete(responseList);
					if (sqlResponse.IsError == false)
					{
						// Once SeqNum is 0 the object counts as unsaved, and a later Save inserts
						// a new row with the same GroupID and UserID, which are kept.
						this.SeqNum = _seqNum = 0;
						this.InsertedBy = _insertedBy = "";this.InsertedDateTime = _insertedDateTime = null;this.LastChangedBy = _lastChangedBy = "";this.LastChangedDateTime = _lastChangedDateTime = null;
					}

				}
			}
		}
		catch (Exception ex)
		{
			LOG.Error(ex);
			responseList.AddResult("Delete", ex);
		}
		return responseList;
	}

	//TO STRING
	public override string ToString()
	{
		return "UserGroupList";
	}

	//EQUALS
	public override bool Equals(object obj)
	{
		// Equality uses SeqNum alone, so any two unsaved objects (SeqNum 0) compare equal whatever
		// their GroupID and UserID.
		return obj != null && obj is UserGroupList && ((UserGroupList)obj).SeqNum == SeqNum;
	}

	//GET HASH CODE
	public override int GetHashCode()
	{
		// The hash follows SeqNum, so it changes when an insert assigns the identity or a delete
		// clears it. An object stored in a hash set or dictionary before that change may no longer
		// be found.
		return SeqNum.GetHashCode();
	}

}
#endregion
}
