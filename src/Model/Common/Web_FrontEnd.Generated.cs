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
	/// Each front end serving our WEBAPI for use in our smart phone and web application clients
	/// </summary>
	public class Web_FrontEnd : AbstractModel {
		#region Static Variables
		/// <summary>
		/// One logger per class, so log output from this record can be filtered apart from the
		/// other model records.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Web_FrontEnd).FullName);

		/// <summary>
		/// The column-name constants match the bracketed names in BASE_QUERY and in the INSERT and
		/// UPDATE text, so a column rename has to change both places.
		/// </summary>
		public static readonly string TABLE = "Web_FrontEnd";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Name = "Name";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Maximum size for Web_FrontEnd.Name
		/// </summary>
		public static readonly int NAME_SIZE = 255;
		/// <summary>
		/// Maximum size for Web_FrontEnd.InsertedBy
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// Maximum size for Web_FrontEnd.LastChangedBy
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// SELECT query, background loads use the base and add a WHERE clause on SeqNum
		internal static string BASE_QUERY = "SELECT "
													+ "[Web_FrontEnd].[SeqNum],"
													+ "[Web_FrontEnd].[Name],"
													+ "[Web_FrontEnd].[InsertedBy],"
													+ "[Web_FrontEnd].[InsertedDateTime],"
													+ "[Web_FrontEnd].[LastChangedBy],"
													+ "[Web_FrontEnd].[LastChangedDateTime] "
												+ "FROM [dbo].[Web_FrontEnd] " + "WITH(NOLOCK) ";
		#endregion


		#region Instance Variables
		/// <summary>
		/// These backing fields hold the values as last loaded or saved. Save compares each
		/// property against its field, and only the columns that differ go into the UPDATE.
		/// </summary>
		private int _seqNum;
		private string _name;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion


		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public Web_FrontEnd() {
			// Setting the property and its cached field together starts the object unchanged, so a
			// new instance has nothing to update until a property is set.
			this.SeqNum = _seqNum = 0;

			this.Name = _name = "";
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;

			// AddOnInit is called with true only here, in the plain constructor. The clone, reader
			// and merge paths call it with false.
			AddOnInit(true);
		}

		/// <summary>
		/// Clone constructor, turns this object into a clone of the input object
		/// </summary>
		/// <param name="web_frontend">object to clone</param>
		/// <param name='clearPrimaryKey'>defaults to true - when true, the primary key is left cleared; when false, the primary key is copied</param>
		public Web_FrontEnd(Web_FrontEnd web_frontend, bool clearPrimaryKey = true)
			: this() {
			// With a null source the result stays a blank new record: SeqNum is 0, so
			// ExistsInDatabase is false and Save inserts.
			if (web_frontend != null) {
				// By default SeqNum stays 0, so saving the clone inserts a new row rather than
				// updating the source row.
				if (!clearPrimaryKey) {
					this.SeqNum = _seqNum = web_frontend.SeqNum;
				}

				this.Name = _name = web_frontend.Name;
				this.InsertedBy = _insertedBy = web_frontend.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = web_frontend.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = web_frontend.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = web_frontend.LastChangedDateTime;

				// AddOnInit(false) runs only when there was a source. A null source leaves only
				// the earlier AddOnInit(true) from this().
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Create from SqlDataReader
		/// </summary>
		internal Web_FrontEnd(SqlDataReader rs)
			: this() {

			Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// The reader ordinals follow the column order of BASE_QUERY: 0 SeqNum, 1 Name, 2
		/// InsertedBy, 3 InsertedDateTime, 4 LastChangedBy, 5 LastChangedDateTime. Reordering the
		/// SELECT without changing these breaks loading. GetString is not null-safe, so the string
		/// columns are expected to be non-null.
		/// </summary>
		private void Init(SqlDataReader rs) {
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.Name = _name = rs.GetString(1).EvalStringIgnoreTab();
			this.InsertedBy = _insertedBy = rs.GetString(2).EvalStringIgnoreTab();
			this.InsertedDateTime = _insertedDateTime = rs.GetNullableDate(3);
			this.LastChangedBy = _lastChangedBy = rs.GetString(4).EvalStringIgnoreTab();
			this.LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(5);
		}
		#endregion


		#region Merge
		/// <summary>
		/// Merge data from a clone of this object into this object, as if the clone were selected from db before reselect original
		/// </summary>
		/// <param name="web_frontend">object to merge data from</param>
		public void Merge(Web_FrontEnd web_frontend) {
			// Merge changes only the properties, not the cached fields. Every merged value that
			// differs from the loaded state then counts as a change for the next Save. SeqNum is
			// never merged.
			if (web_frontend != null) {
				this.Name = web_frontend.Name;
				this.InsertedBy = web_frontend.InsertedBy;
				this.InsertedDateTime = web_frontend.InsertedDateTime;
				this.LastChangedBy = web_frontend.LastChangedBy;
				this.LastChangedDateTime = web_frontend.LastChangedDateTime;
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
		/// Name varchar(255)
		/// </summary>
		public string Name { get; set; }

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
				// The update and insert branches use the same command. Each branch sets its own
				// text and parameters.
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
							cmd.CommandText = "UPDATE [dbo].[Web_FrontEnd] SET ";
							bool first = true;
							bool changed = false;

							// Only Name can be updated. The audit columns are never written here.
							if (this.Name != _name) {
								cmd.CommandText += ((first) ? "" : ",") + "[Name]=@Name";
								cmd.AddWithValue("@Name", SqlDbType.VarChar, 255, AbstractBaseModel.EvalSqlString(false, true, this.Name));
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
							cmd.CommandText = "INSERT INTO [dbo].[Web_FrontEnd] "
												+ "([Name]) "
												+ "VALUES "
												+ "(@Name)";
							cmd.AddWithValue("@Name", SqlDbType.VarChar, 255, AbstractBaseModel.EvalSqlString(false, true, this.Name));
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
		/// Get a Web_FrontEnd or null if no match
		/// </summary>
		/// <param name="SeqNum">select criteria</param>
		/// <returns>the matching Web_FrontEnd or null</returns>
		public static Web_FrontEnd Get(int SeqNum) {
			Web_FrontEnd retval = null;
			try {
				using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY
										+ "WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							retval = new Web_FrontEnd(rs);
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
		/// Get Web_FrontEnd from a list
		/// </summary>
		/// <param name="SeqNum">select criteria</param>
		/// <returns>the Web_FrontEnd matching criteria</returns>
		public static List<Web_FrontEnd> Get(List<int> SeqNum) {
			List<Web_FrontEnd> retval = new List<Web_FrontEnd>();
			try {
				using (SqlCommand cmd = Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY
										+ "WHERE ";
					// The IN clause and its parameters come from the list and are appended after
					// "WHERE ". Any error gives an empty list, not a partial one.
					cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							retval.Add(new Web_FrontEnd(rs));
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				retval = new List<Web_FrontEnd>();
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
			this.Name = _name;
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
						cmd.CommandText = "DELETE FROM [dbo].[Web_FrontEnd] WHERE [SeqNum]=@SeqNum";
						cmd.AddWithValue("@SeqNum", this.SeqNum);
						SqlResponse sr = cmd.ExecuteDeleteWithErrorReporting();
						retval.AddResult("Delete", sr);
						// PostDelete runs whether or not the delete failed, before the fields are
						// cleared.
						PostDelete(retval);
						if (!sr.IsError) {
							// Clearing SeqNum makes the object count as new again, so a later Save
							// inserts it. Name is kept, so re-saving recreates the same name.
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
			return "Web_FrontEnd";
		}

		/// <summary>
		/// Returns true if this object is the same as another, that being of same type and same primary key
		/// </summary>
		/// <param name="obj">compare object</param>
		/// <returns>true if objects are the same</returns>
		public override bool Equals(object obj) {
			// Equality and the hash code use only SeqNum. All unsaved instances have SeqNum 0, so
			// they compare equal to each other and clash in hash-based collections.
			return ((obj != null) && (obj is Web_FrontEnd) && (((Web_FrontEnd)obj).SeqNum == this.SeqNum));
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
