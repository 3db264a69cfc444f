using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common {
	/// <summary>
	/// Database records for our Mobile API logins/users, username/password, active, tied into ZENLAVO Users, etc.
	/// </summary>
	public class Web_Login : AbstractModel {
		#region Static Variables
		/// <summary>
		/// One logger per class, so log output from this record can be filtered apart from the
		/// other model records.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Web_Login).FullName);

		/// <summary>
		/// The column-name constants match the bracketed names in BASE_QUERY and in the INSERT and
		/// UPDATE text, so a column rename has to change both places.
		/// </summary>
		public static readonly string TABLE = "Web_Login";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Username = "Username";
		public static readonly string CN_Password = "Password";
		/// <summary>
		/// The column named Web_FrontEnd holds an int, the SeqNum of a Web_FrontEnd row.
		/// </summary>
		public static readonly string CN_Web_FrontEnd = "Web_FrontEnd";
		public static readonly string CN_Active = "Active";
		public static readonly string CN_Firstname = "Firstname";
		public static readonly string CN_Lastname = "Lastname";
		public static readonly string CN_Email = "Email";
		public static readonly string CN_UserSeqNum = "UserSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Maximum size for Web_Login.Username
		/// </summary>
		public static readonly int USERNAME_SIZE = 64;
		/// <summary>
		/// Maximum size for Web_Login.Password
		/// </summary>
		public static readonly int PASSWORD_SIZE = 64;
		/// <summary>
		/// Maximum size for Web_Login.Firstname
		/// </summary>
		public static readonly int FIRSTNAME_SIZE = 255;
		/// <summary>
		/// Maximum size for Web_Login.Lastname
		/// </summary>
		public static readonly int LASTNAME_SIZE = 255;
		/// <summary>
		/// Maximum size for Web_Login.Email
		/// </summary>
		public static readonly int EMAIL_SIZE = 255;
		/// <summary>
		/// Maximum size for Web_Login.InsertedBy
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// Maximum size for Web_Login.LastChangedBy
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// SELECT query, background loads use the base and add a WHERE clause on SeqNum
		internal static string BASE_QUERY = "SELECT "
													+ "[Web_Login].[SeqNum],"
													+ "[Web_Login].[Username],"
													+ "[Web_Login].[Password],"
													+ "[Web_Login].[Web_FrontEnd],"
													+ "[Web_Login].[Active],"
													+ "[Web_Login].[Firstname],"
													+ "[Web_Login].[Lastname],"
													+ "[Web_Login].[Email],"
													+ "[Web_Login].[UserSeqNum],"
													+ "[Web_Login].[InsertedBy],"
													+ "[Web_Login].[InsertedDateTime],"
													+ "[Web_Login].[LastChangedBy],"
													+ "[Web_Login].[LastChangedDateTime] "
												+ "FROM [dbo].[Web_Login] " + "WITH(NOLOCK) ";
		#endregion


		#region Instance Variables
		/// <summary>
		/// These backing fields hold the values as last loaded or saved. Save compares each
		/// property against its field, and only the columns that differ go into the UPDATE.
		/// </summary>
		private int _seqNum;
		private string _username;
		private string _password;
		private int _web_FrontEnd;
		private bool _active;
		private string _firstname;
		private string _lastname;
		private string _email;
		private int _userSeqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion


		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public Web_Login() {
			// Setting the property and its cached field together starts the object unchanged.
			// Web_FrontEnd and UserSeqNum start at 0, and Active starts false.
			this.SeqNum = _seqNum = 0;

			this.Username = _username = "";
			this.Password = _password = "";
			this.Web_FrontEnd = _web_FrontEnd = 0;
			this.Active = _active = false;
			this.Firstname = _firstname = "";
			this.Lastname = _lastname = "";
			this.Email = _email = "";
			this.UserSeqNum = _userSeqNum = 0;
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// Clone constructor, turns this object into a clone of the input object
		/// </summary>
		/// <param name="web_login">object to clone</param>
		/// <param name='clearPrimaryKey'>defaults to true - when true, the primary key is left cleared; when false, the primary key is copied</param>
		public Web_Login(Web_Login web_login, bool clearPrimaryKey = true)
			: this() {
			if (web_login != null) {
				// By default SeqNum stays 0, so saving the clone inserts a new row with the same
				// username, password and links.
				if (!clearPrimaryKey) {
					this.SeqNum = _seqNum = web_login.SeqNum;
				}

				this.Username = _username = web_login.Username;
				this.Password = _password = web_login.Password;
				this.Web_FrontEnd = _web_FrontEnd = web_login.Web_FrontEnd;
				this.Active = _active = web_login.Active;
				this.Firstname = _firstname = web_login.Firstname;
				this.Lastname = _lastname = web_login.Lastname;
				this.Email = _email = web_login.Email;
				this.UserSeqNum = _userSeqNum = web_login.UserSeqNum;
				this.InsertedBy = _insertedBy = web_login.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = web_login.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = web_login.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = web_login.LastChangedDateTime;

				// AddOnInit(false) runs only when there was a source. A null source leaves only
				// the earlier AddOnInit(true) from this().
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Create from SqlDataReader
		/// </summary>
		internal Web_Login(SqlDataReader rs)
			: this() {

			Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// The reader ordinals follow the column order of BASE_QUERY. Index 3 is Web_FrontEnd and 8
		/// is UserSeqNum, and both are read as non-null ints. Reordering the SELECT without
		/// changing these breaks loading.
		/// </summary>
		private void Init(SqlDataReader rs) {
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.Username = _username = rs.GetString(1).EvalStringIgnoreTab();
			this.Password = _password = rs.GetString(2).EvalStringIgnoreTab();
			this.Web_FrontEnd = _web_FrontEnd = rs.GetInt32(3);
			// Active is a bit column and is read directly as a bool.
			this.Active = _active = rs.GetBoolean(4);
			this.Firstname = _firstname = rs.GetString(5).EvalStringIgnoreTab();
			this.Lastname = _lastname = rs.GetString(6).EvalStringIgnoreTab();
			this.Email = _email = rs.GetString(7).EvalStringIgnoreTab();
			this.UserSeqNum = _userSeqNum = rs.GetInt32(8);
			this.InsertedBy = _insertedBy = rs.GetString(9).EvalStringIgnoreTab();
			this.InsertedDateTime = _insertedDateTime = rs.GetNullableDate(10);
			this.LastChangedBy = _lastChangedBy = rs.GetString(11).EvalStringIgnoreTab();
			this.LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(12);
		}
		#endregion


		#region Merge
		/// <summary>
		/// Merge data from a clone of this object into this object, as if the clone were selected from db before reselect original
		/// </summary>
		/// <param name="web_login">object to merge data from</param>
		public void Merge(Web_Login web_login) {
			// Merge changes only the properties, not the cached fields. Every merged value that
			// differs from the loaded state then counts as a change for the next Save. SeqNum is
			// never merged.
			if (web_login != null) {
				this.Username = web_login.Username;
				this.Password = web_login.Password;
				this.Web_FrontEnd = web_login.Web_FrontEnd;
				this.Active = web_login.Active;
				this.Firstname = web_login.Firstname;
				this.Lastname = web_login.Lastname;
				this.Email = web_login.Email;
				this.UserSeqNum = web_login.UserSeqNum;
				this.InsertedBy = web_login.InsertedBy;
				this.InsertedDateTime = web_login.InsertedDateTime;
				this.LastChangedBy = web_login.LastChangedBy;
				this.LastChangedDateTime = web_login.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion


		#region Properties
		/// <summary>
		/// SeqNum int(10)
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		/// Username varchar(64)
		/// </summary>
		public string Username { get; set; }

		/// <summary>
		/// Password varchar(64)
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Web_FrontEnd int(10)
		/// </summary>
		public int Web_FrontEnd { get; set; }

		/// <summary>
		/// Active bit(1)
		/// </summary>
		public bool Active { get; set; }

		/// <summary>
		/// Firstname varchar(255)
		/// </summary>
		public string Firstname { get; set; }

		/// <summary>
		/// Lastname varchar(255)
		/// </summary>
		public string Lastname { get; set; }

		/// <summary>
		/// Email varchar(255)
		/// </summary>
		public string Email { get; set; }

		/// <summary>
		/// UserSeqNum int(10)
		/// </summary>
		public int UserSeqNum { get; set; }

		/// <summary>
		/// InsertedBy varchar(100)
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// InsertedDateTime datetime(23,3)
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// LastChangedBy varchar(100)
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// LastChangedDateTime datetime(23,3)
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		#region Base Overrides
		/// <summary>
		/// Does this exist in database - used to control if INSERT or UPDATE
		/// </summary>
		public override bool ExistsInDatabase { get { return this.SeqNum != 0; } }

		/// <summary>
		/// Should we attempt to insert this or update this - returns inverse of ExistsInDatabase
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		/// <summary>
		/// Returns a unique identifier for this itme - should return multiple values with space between
		/// </summary>
		public override string DefaultFriendlyIdentity {
			// There is a single key column, so the identity is just the SeqNum text, for example
			// "42".
			get {
				String retval = "";
				retval += this.SeqNum;
				return retval;
			}
		}

		/// <summary>
		/// Returns the default friendly name for this class - such as Store or Customer
		/// </summary>
		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// INSERT or UPDATE this object depending on if it ExistsInDatabase
		/// </summary>
		/// <param name="skipValidation">pass in true to skip the validation logic</param>
		/// <returns>OperationResponseList containing results of the save operation</returns>
		public override OperationResponseList Save(bool skipValidation = false) {
			OperationResponseList retval = null;
			IDataValidator validation = null;
			try {
				using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
					if (this.ExistsInDatabase) {
						retval = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(retval, skipValidation);
						if (!skipValidation) {
							validation = this.GetDataValidator();
							retval.Validation = validation.Validate(ModelOperation.Update);
						}
						// Validation errors or PreSave errors both stop the SQL and skip PostSave.
						if (!retval.IsError) {
							cmd.CommandText = "UPDATE [dbo].[Web_Login] SET ";
							bool first = true;
							bool changed = false;

							// Each changed column adds "[Col]=@Col", with a comma before it after
							// the first. For example, changing only Email and Active gives "SET
							// [Active]=@Active,[Email]=@Email". The columns always follow this
							// fixed order, not the order of the edits.
							if (this.Username != _username) {
								cmd.CommandText += ((first) ? "" : ",") + "[Username]=@Username";
								cmd.AddWithValue("@Username", SqlDbType.VarChar, 64, AbstractBaseModel.EvalSqlString(false, true, this.Username));
								changed = true;
								first = false;
							}

							// The string comparisons are ordinal and case-sensitive, so a change
							// only in letter case is still written.
							if (this.Password != _password) {
								cmd.CommandText += ((first) ? "" : ",") + "[Password]=@Password";
								cmd.AddWithValue("@Password", SqlDbType.VarChar, 64, AbstractBaseModel.EvalSqlString(false, true, this.Password));
								changed = true;
								first = false;
							}

							if (this.Web_FrontEnd != _web_FrontEnd) {
								cmd.CommandText += ((first) ? "" : ",") + "[Web_FrontEnd]=@Web_FrontEnd";
								cmd.AddWithValue("@Web_FrontEnd", this.Web_FrontEnd);
								changed = true;
								first = false;
							}

							if (this.Active != _active) {
								cmd.CommandText += ((first) ? "" : ",") + "[Active]=@Active";
								// Active is sent as a plain bool parameter for the bit column.
								cmd.AddWithValue("@Active", this.Active);
								changed = true;
								first = false;
							}

							if (this.Firstname != _firstname) {
								cmd.CommandText += ((first) ? "" : ",") + "[Firstname]=@Firstname";
								cmd.AddWithValue("@Firstname", SqlDbType.VarChar, 255, AbstractBaseModel.EvalSqlString(false, true, this.Firstname));
								changed = true;
								first = false;
							}

							if (this.Lastname != _lastname) {
								cmd.CommandText += ((first) ? "" : ",") + "[Lastname]=@Lastname";
								cmd.AddWithValue("@Lastname", SqlDbType.VarChar, 255, AbstractBaseModel.EvalSqlString(false, true, this.Lastname));
								changed = true;
								first = false;
							}

							if (this.Email != _email) {
								cmd.CommandText += ((first) ? "" : ",") + "[Email]=@Email";
								cmd.AddWithValue("@Email", SqlDbType.VarChar, 255, AbstractBaseModel.EvalSqlString(false, true, this.Email));
								changed = true;
								first = false;
							}

							if (this.UserSeqNum != _userSeqNum) {
								cmd.CommandText += ((first) ? "" : ",") + "[UserSeqNum]=@UserSeqNum";
								cmd.AddWithValue("@UserSeqNum", this.UserSeqNum);
								changed = true;
								first = false;
							}

							// The WHERE on LastChangedDateTime is the concurrency check. If
							// another writer changed the row since it was loaded, no row matches
							// and the update reports an error. A null token has to use IS NULL,
							// because "= NULL" never matches.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							cmd.AddWithValue("@SeqNum", this.SeqNum);
							if (this.LastChangedDateTime == null) {
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								cmd.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When nothing changed, no SQL runs, but PostSave is still called.
							if (changed) {
								// The argument 1 is passed as the expected number of affected
								// rows. This is the case that fails when the concurrency check
								// finds no matching row.
								SqlResponse sr = cmd.ExecuteUpdateWithErrorReporting(1);
								retval.AddResult("Save", sr);
								if (!sr.IsError) {
									// Reloading brings back the values set by the database,
									// including the new LastChangedDateTime. This resets the
									// cached fields, so the next Save has a current token and an
									// empty change set.
									this.Refresh();
								}
							}
							PostSave(retval, skipValidation);
						}
					} else {
						retval = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(retval, skipValidation);
						if (!skipValidation) {
							validation = this.GetDataValidator();
							retval.Validation = validation.Validate(ModelOperation.Insert);
						}
						if (!retval.IsError) {
							// The insert writes every column except SeqNum and the four audit
							// columns. Those are left for the database to fill.
							cmd.CommandText = "INSERT INTO [dbo].[Web_Login] "
												+ "([Username],"
												+ "[Password],"
												+ "[Web_FrontEnd],"
												+ "[Active],"
												+ "[Firstname],"
												+ "[Lastname],"
												+ "[Email],"
												+ "[UserSeqNum]) "
												+ "VALUES "
												+ "(@Username,"
												+ "@Password,"
												+ "@Web_FrontEnd,"
												+ "@Active,"
												+ "@Firstname,"
												+ "@Lastname,"
												+ "@Email,"
												+ "@UserSeqNum)";
							// The sizes 64 and 255 match USERNAME_SIZE, PASSWORD_SIZE and the name
							// and email sizes. A change to a column width has to be made in all
							// these places.
							cmd.AddWithValue("@Username", SqlDbType.VarChar, 64, AbstractBaseModel.EvalSqlString(false, true, this.Username));
							cmd.AddWithValue("@Password", SqlDbType.VarChar, 64, AbstractBaseModel.EvalSqlString(false, true, this.Password));
							cmd.AddWithValue("@Web_FrontEnd", this.Web_FrontEnd);
							cmd.AddWithValue("@Active", this.Active);
							cmd.AddWithValue("@Firstname", SqlDbType.VarChar, 255, AbstractBaseModel.EvalSqlString(false, true, this.Firstname));
							cmd.AddWithValue("@Lastname", SqlDbType.VarChar, 255, AbstractBaseModel.EvalSqlString(false, true, this.Lastname));
							cmd.AddWithValue("@Email", SqlDbType.VarChar, 255, AbstractBaseModel.EvalSqlString(false, true, this.Email));
							cmd.AddWithValue("@UserSeqNum", this.UserSeqNum);
							// The new row's key comes back as sr.Identity. Until it is assigned,
							// SeqNum is still 0 and Refresh could not find the row.
							SqlResponse sr = cmd.ExecuteInsertWithIdentityWithErrorReporting();
							retval.AddResult("Save", sr);
							if (!sr.IsError) {
								// assign new primary key, reload data so concurrency token is right
								this.SeqNum = sr.Identity;
								this.Refresh();
							}
							PostSave(retval, skipValidation);
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				// If the exception happens before an OperationResponseList is created, for example
				// while getting the command, one is created here to carry it.
				if (retval == null) retval = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				retval.AddResult("Save", ex);
			}
			return retval;
		}

		/// <summary>
		/// select fresh data from the database - and use to reinitialize this instance with whatever we find in the database
		/// </summary>
		/// <returns>true if found and assigned</returns>
		public override bool Refresh() {
			// If no row is found, the instance is left unchanged and false is returned. Errors are
			// logged and also give false.
			bool retval = false;
			try {
				using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", this.SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							Init(rs);
							retval = true;
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				retval = false;
			}

			return retval;
		}
		#endregion

		#region Selects
		/// <summary>
		/// Get a Web_Login or null if no match
		/// </summary>
		/// <param name="SeqNum">select criteria</param>
		/// <returns>the matching Web_Login or null</returns>
		public static Web_Login Get(int SeqNum) {
			Web_Login retval = null;
			try {
				using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY
										+ "WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							retval = new Web_Login(rs);
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				// Both a missing row and a database error give null, so callers cannot tell them
				// apart.
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Get Web_Login from a list
		/// </summary>
		/// <param name="SeqNum">select criteria</param>
		/// <returns>the Web_Login matching criteria</returns>
		public static List<Web_Login> Get(List<int> SeqNum) {
			List<Web_Login> retval = new List<Web_Login>();
			try {
				using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY
										+ "WHERE ";
					// The IN clause and its parameters come from the list and are appended after
					// "WHERE ". Any error gives an empty list, not a partial one.
					cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							retval.Add(new Web_Login(rs));
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				retval = new List<Web_Login>();
			}
			return retval;
		}

		#endregion

		#region Extra Methods

		/// <summary>
		/// Use cached instance information to reinitialize this instance
		/// </summary>
		public void ResetFromCached() {
			// Rolls back unsaved property edits to the last loaded, saved or constructed state.
			this.SeqNum = _seqNum;
			this.Username = _username;
			this.Password = _password;
			this.Web_FrontEnd = _web_FrontEnd;
			this.Active = _active;
			this.Firstname = _firstname;
			this.Lastname = _lastname;
			this.Email = _email;
			this.UserSeqNum = _userSeqNum;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion
		#region Deletion
		/// <summary>
		/// DELETE the record - this had better exist in the database
		/// </summary>
		/// <param name="skipValidation">pass in true to skip the validation logic</param>
		/// <returns>OperationResponseList containing results of the delete operation</returns>
		public override OperationResponseList Delete(bool skipValidation = false) {
			// Delete does not call PreDelete. Validation and the DELETE depend only on SeqNum.
			OperationResponseList retval = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validation = null;
			try {
				using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
					if (!skipValidation) {
						validation = this.GetDataValidator();
						retval.Validation = validation.Validate(ModelOperation.Delete);
					}
					if (!retval.IsError) {
						cmd.CommandText = "DELETE FROM [dbo].[Web_Login] WHERE [SeqNum]=@SeqNum";
						cmd.AddWithValue("@SeqNum", this.SeqNum);
						SqlResponse sr = cmd.ExecuteDeleteWithErrorReporting();
						retval.AddResult("Delete", sr);
						// PostDelete runs whether or not the delete failed, before the fields are
						// cleared.
						PostDelete(retval);
						if (!sr.IsError) {
							// Only the key and the audit fields are cleared. Username, Password,
							// the links and Active stay, so a later Save inserts them again as a
							// new row.
							this.SeqNum = _seqNum = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				retval.AddResult("Delete", ex);
			}
			return retval;
		}
		#endregion

		#region Base Object Methods
		/// <summary>
		/// ToString
		/// </summary>
		public override string ToString() {
			return "Web_Login";
		}

		/// <summary>
		/// Returns true if this object is the same as another, that being of same type and same primary key
		/// </summary>
		/// <param name="obj">compare object</param>
		/// <returns>true if objects are the same</returns>
		public override bool Equals(object obj) {
			// Equality and the hash code use only SeqNum. All unsaved instances have SeqNum 0, so
			// they compare equal to each other and clash in hash-based collections.
			return ((obj != null) && (obj is Web_Login) && (((Web_Login)obj).SeqNum == this.SeqNum));
		}

		/// <summary>
		/// Return the hashcode from key(s)
		/// </summary>
		/// <returns>hashcode</returns>
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}
		#endregion
	}
}
