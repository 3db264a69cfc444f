/*
 * Maps one row of the dbo.PersonnelDept table to an object that can be loaded, edited, saved and
 * deleted through DbLogon.SqlCommand and SqlHelper. Each loaded value is held twice: in a public
 * property that callers edit, and in a private cached field that holds the last value read. Save
 * compares the two copies so that an UPDATE sets only the columns that differ. Rows are read by
 * column position, so Init depends on the column order in BASE_QUERY. A SeqNum of zero marks an
 * object not yet in the database, which sends Save down the INSERT path, and a successful insert
 * or update ends with Refresh reloading both copies. Database exceptions are logged and returned
 * as empty lists, null, false or entries in an OperationResponseList rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// For locking it reports LockType.Dept with the Department text as the only lock value, so two
	/// instances with the same Department give the same lock values whatever their SeqNum.
	/// </summary>
	public class PersonnelDept : AbstractModel, IPersonnelDept, ILockable
	{
		/// <summary>
		/// Every catch block in this class logs here and none of them rethrows, so this log is the
		/// only record of a swallowed database error.
		/// </summary>
		private readonly static NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PersonnelDept).FullName);

		public static readonly string TABLE = "PersonnelDept";

		/// <summary>
		/// Column name constants; the SQL strings below write the names out literally and do not
		/// use these.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Department = "Department";
		public static readonly string CN_PassLevl = "PassLevl";
		public static readonly string CN_UserName = "UserName";
		public static readonly string CN_LastPayDate = "LastPayDate";
		public static readonly string CN_Unused = "Unused";
		public static readonly string CN_Sub = "Sub";
		public static readonly string CN_Inactive = "Inactive";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Sizes of the two audit user columns, matching the char(100) noted on their properties.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#region Virtual Columns

		/// <summary>
		/// Not part of the table; Init, Save, Merge and the constructors never read or set it.
		/// </summary>
		public bool? IsTagged { get; set; }

		#endregion Virtual Columns

		#region Private Variables

		/// <summary>
		/// Cached copies of the last values loaded. Save compares each property with its field to
		/// decide which columns go into the UPDATE, and ResetFromCached copies these values back.
		/// </summary>
		private int _seqNum;
		private string _department;
		private int _passLevl;
		private string _userName;
		private Date _lastPayDate;
		private string _unused;
		private int _sub;
		private bool _inactive;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion Private Variables

		public LockType LockType => LockType.Dept;
		
		/// <summary>
		/// Reads the current property, so editing Department before taking a lock changes which
		/// value is locked.
		/// </summary>
		public object LockValue1 => Department;

		public object LockValue2 => null;

		public object LockValue3 => null;

		public override IDataValidator GetDataValidator() { return new PersonnelDeptValidator(this); }

		#region Sql 

		/// <summary>
		/// Lists the columns in the order Init reads them, ordinals 0 to 11, so reordering or
		/// adding a column here needs the matching change in Init. The trailing space lets callers
		/// append WHERE directly, as Refresh and both Get overloads do.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [PersonnelDept].[SeqNum],[PersonnelDept].[Department],[PersonnelDept].[PassLevl],[PersonnelDept].[UserName],[PersonnelDept].[LastPayDate],[PersonnelDept].[Unused],[PersonnelDept].[Sub],[PersonnelDept].[Inactive],[PersonnelDept].[InsertedBy],[PersonnelDept].[InsertedDateTime],[PersonnelDept].[LastChangedBy],[PersonnelDept].[LastChangedDateTime] FROM [dbo].[PersonnelDept] WITH(NOLOCK) ";

		#endregion Sql

		/// <summary>
		/// Get all PersonnelDept items.
		/// 
		/// Note that this will swallow any exceptions and return a blank List (not null)
		/// </summary>
		/// <returns>List of all PersonnelDept items</returns>
		public static List<PersonnelDept> GetAll()
		{
			List<PersonnelDept> allItems = new List<PersonnelDept>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY;

					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							allItems.Add(new PersonnelDept(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// Rows read before the failure are thrown away, so a partial result is never
				// returned.
				allItems = new List<PersonnelDept>();
			}
			return allItems;
		}


		/// <summary>
		/// Get all active PersonnelDept items.
		/// 
		/// Note that this will swallow any exceptions and return a blank List (not null)
		/// </summary>
		/// <returns>List of all active PersonnelDept items</returns>
		public static List<PersonnelDept> GetAllActive()
		{
			List<PersonnelDept> allItems = new List<PersonnelDept>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Inactive is a bit column, so 0 selects the rows whose Inactive is false.
					cmd.CommandText = BASE_QUERY + " WHERE [InActive]=0 ";

					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							allItems.Add(new PersonnelDept(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				allItems = new List<PersonnelDept>();
			}
			return allItems;
		}

		/// <summary>
		/// Constructor to create an empty PersonnelDept
		/// </summary>
		public PersonnelDept()
		{
			// Each property and its cached field are set together, so a new object starts with no
			// differences for Save to write.
			this.SeqNum = _seqNum = 0;
			this.Department = _department = "";
			this.PassLevl = _passLevl = 0;
			this.UserName = _userName = "";
			this.LastPayDate = _lastPayDate = null;
			this.Unused = _unused = "";
			this.Sub = _sub = 0;
			this.Inactive = _inactive = false;
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor for PersonnelDept
		/// </summary>
		/// <param name="personneldept">Existing PersonnelDept to be copied</param>
		/// <param name="clearPrimaryKey">True if the primary key should be cleared</param>
		public PersonnelDept(PersonnelDept personneldept, bool clearPrimaryKey = true) : this()
		{
			if (personneldept != null)
			{
				// With the default clearPrimaryKey of true, SeqNum stays 0, so ExistsInDatabase is
				// false and saving the copy inserts a new row instead of updating the source row.
				if (!clearPrimaryKey) this.SeqNum = _seqNum = personneldept.SeqNum;
				this.Department = _department = personneldept.Department;
				this.PassLevl = _passLevl = personneldept.PassLevl;
				this.UserName = _userName = personneldept.UserName;
				this.LastPayDate = _lastPayDate = personneldept.LastPayDate;
				this.Unused = _unused = personneldept.Unused;
				this.Sub = _sub = personneldept.Sub;
				this.Inactive = _inactive = personneldept.Inactive;
				this.InsertedBy = _insertedBy = personneldept.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = personneldept.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = personneldept.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = personneldept.LastChangedDateTime;

				// Runs only when a source was given; a null source leaves the object exactly as
				// the parameterless constructor made it.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Constructor to create from database reader
		/// </summary>
		/// <param name="rs">SQL Reader of a PersonnelDept</param>
		internal PersonnelDept(SqlDataReader rs) : this()
		{
			// The chained parameterless constructor sets defaults first, and Init then overwrites
			// both the properties and the cached fields with the row.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Initialize after connection
		/// </summary>
		/// <param name="rs">SQL Reader of a PersonnelDept</param>
		private void Init(SqlDataReader rs)
		{
			// Ordinals follow BASE_QUERY's column list. GetInt32, GetString and GetBoolean throw
			// on a database NULL, which the calling method catches and logs; only the two datetime
			// columns go through GetNullableDate.
			this.SeqNum = _seqNum = rs.GetInt32(0);
			this.Department = _department = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.PassLevl = _passLevl = rs.GetInt32(2);
			this.UserName = _userName = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.LastPayDate = _lastPayDate = Date.DateFromString(rs.GetString(4));
			this.Unused = _unused = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.Sub = _sub = rs.GetInt32(6);
			// Inactive is a bit column and is read as a boolean.
			this.Inactive = _inactive = rs.GetBoolean(7);
			this.InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
			this.LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
		}

		/// <summary>
		/// Merge with another instance of PersonnelDept
		/// </summary>
		/// <param name="personneldept">PersonnelDept to merge</param>
		public void Merge(PersonnelDept personneldept)
		{
			// Only the properties change. The cached fields keep their old values, so a following
			// Save sees every merged difference and writes it, and ResetFromCached undoes the
			// merge.
			if (personneldept != null)
			{
				// Primary key not merged
				this.Department = personneldept.Department;
				this.PassLevl = personneldept.PassLevl;
				this.UserName = personneldept.UserName;
				this.LastPayDate = personneldept.LastPayDate;
				this.Unused = personneldept.Unused;
				this.Sub = personneldept.Sub;
				this.Inactive = personneldept.Inactive;
				// The audit properties are copied as well. Save matches LastChangedDateTime in its
				// WHERE clause, so merging from an instance with a different timestamp changes
				// which row version the update expects.
				this.InsertedBy = personneldept.InsertedBy;
				this.InsertedDateTime = personneldept.InsertedDateTime;
				this.LastChangedBy = personneldept.LastChangedBy;
				this.LastChangedDateTime = personneldept.LastChangedDateTime;
			}
			// Called whether or not personneldept was null.
			AddOnInit(false);
		}


		#region Public Properties

		/// <summary>
		///	SeqNum - int, Primary Key.
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		///	Department - char(30)
		/// </summary>
		public string Department { get; set; }

		/// <summary>
		///	PassLevl - int
		/// </summary>
		public int PassLevl { get; set; }

		/// <summary>
		///	UserName - char(32)
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		///	LastPayDate - int
		/// </summary>
		public Date LastPayDate { get; set; }

		/// <summary>
		///	Unused - char(1)
		/// </summary>
		public string Unused { get; set; }

		/// <summary>
		///	Sub - int
		/// </summary>
		public int Sub { get; set; }

		/// <summary>
		///	Inactive - bit
		/// </summary>
		public bool Inactive { get; set; }

		/// <summary>
		///	InsertedBy - char(100)
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		///	InsertedDateTime - datetime(8)
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		///	LastChangedBy - char(100)
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		///	LastChangedDateTime - datetime(8)
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion Public Properties

		#region Abstract Properties

		/// <summary>
		/// SeqNum 0 means not inserted. The constructors and a successful Delete set it to 0, and a
		/// successful insert replaces it with the identity value.
		/// </summary>
		public override bool ExistsInDatabase {
			get { return (SeqNum != 0); }
		}

		public override bool IsInsert {
			get { return (!ExistsInDatabase); }
		}

		public override string DefaultFriendlyIdentity {
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName {
			get {
				return TABLE;
			}
		}

		#endregion Abstract Properties
		#region Public Methods

		///
		/// Save
		///
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList responses = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Chooses UPDATE or INSERT from SeqNum. In both branches PreSave runs before
					// validation, and a validation error skips the SQL and PostSave entirely.
					if (ExistsInDatabase)
					{
						responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(responses, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responses.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!responses.IsError)
						{
							// first controls the comma between SET items, and change records
							// whether any column differs. Example: if only Department and Sub
							// differ and a timestamp is loaded, the text becomes UPDATE
							// [dbo].[PersonnelDept] SET [Department]=@Department,[Sub]=@Sub WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
							bool first = true;
							bool change = false;
							cmd.CommandText = "UPDATE [dbo].[PersonnelDept] SET ";

							// A column is added only when its property differs from the cached
							// field, not from the database; the key and audit columns are never
							// put in SET.
							if (this.Department != _department)
							{
								cmd.CommandText += (first ? "" : ",") + "[Department]=@Department";
								// Strings pass through EvalSqlString and are bound as fixed-length
								// char parameters sized to their columns: 30 here, 32 for UserName
								// and 1 for Unused.
								SqlHelper.AddWithValue(cmd, "@Department", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, this.Department));
								change = true; first = false;
							}
							if (this.PassLevl != _passLevl)
							{
								cmd.CommandText += (first ? "" : ",") + "[PassLevl]=@PassLevl";
								SqlHelper.AddWithValue(cmd, "@PassLevl", this.PassLevl);
								change = true; first = false;
							}
							if (this.UserName != _userName)
							{
								cmd.CommandText += (first ? "" : ",") + "[UserName]=@UserName";
								SqlHelper.AddWithValue(cmd, "@UserName", System.Data.SqlDbType.Char, 32, EvalSqlString(false, true, this.UserName));
								change = true; first = false;
							}
							if (this.LastPayDate != _lastPayDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPayDate]=@LastPayDate";
								SqlHelper.AddWithValue(cmd, "@LastPayDate", this.LastPayDate);
								change = true; first = false;
							}
							if (this.Unused != _unused)
							{
								cmd.CommandText += (first ? "" : ",") + "[Unused]=@Unused";
								SqlHelper.AddWithValue(cmd, "@Unused", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, this.Unused));
								change = true; first = false;
							}
							if (this.Sub != _sub)
							{
								cmd.CommandText += (first ? "" : ",") + "[Sub]=@Sub";
								SqlHelper.AddWithValue(cmd, "@Sub", this.Sub);
								change = true; first = false;
							}
							if (this.Inactive != _inactive)
							{
								cmd.CommandText += (first ? "" : ",") + "[Inactive]=@Inactive";
								SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);
								change = true; first = false;
							}
							// The leading space and the trailing space keep this fragment apart
							// from the SET list and from the AND that follows.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// Matching LastChangedDateTime as well as SeqNum means no row is
							// updated if the stored timestamp no longer equals the one loaded into
							// this object. IS NULL is needed because = never matches a NULL
							// column.
							if (this.LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When nothing differs, no SQL runs and no Save result is added, but
							// PostSave still runs.
							if (change)
							{
								Utility.SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								responses.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloads the row so that the properties and cached fields
									// both hold what is now stored.
									Refresh();
								}
							}
							PostSave(responses, skipValidation);
						}
					}
					else
					{
						responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(responses, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responses.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!responses.IsError)
						{
							// Only the seven editable columns are supplied; SeqNum comes back as
							// the identity value, and the audit columns are not given values here.
							cmd.CommandText = "INSERT INTO [dbo].[PersonnelDept] ([Department],[PassLevl],[UserName],[LastPayDate],[Unused],[Sub],[Inactive]) VALUES (@Department,@PassLevl,@UserName,@LastPayDate,@Unused,@Sub,@Inactive)";

							SqlHelper.AddWithValue(cmd, "@Department", System.Data.SqlDbType.Char, 30, EvalSqlString(false, true, this.Department));
							SqlHelper.AddWithValue(cmd, "@PassLevl", this.PassLevl);
							SqlHelper.AddWithValue(cmd, "@UserName", System.Data.SqlDbType.Char, 32, EvalSqlString(false, true, this.UserName));
							SqlHelper.AddWithValue(cmd, "@LastPayDate", this.LastPayDate);
							SqlHelper.AddWithValue(cmd, "@Unused", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, this.Unused));
							SqlHelper.AddWithValue(cmd, "@Sub", this.Sub);
							SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);

							Utility.SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							responses.AddResult("Save", response);
							if (!response.IsError)
							{
								// SeqNum has to be set before Refresh, which selects by it;
								// without this line Refresh would look up SeqNum 0.
								this.SeqNum = response.Identity;
								Refresh();
							}
							PostSave(responses, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If DbLogon.SqlCommand throws before responses is created, a list is created
				// here to carry it.
				if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				// The exception becomes a Save result instead of propagating, so callers must
				// check the returned list.
				responses.AddResult("Save", ex);
			}

			return responses;
		}

		///
		/// Refresh
		/// 
		public override bool Refresh()
		{
			bool result = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

					using (var rs = cmd.ExecuteReader())
					{
						// If no row matches, nothing on the object changes and false is returned,
						// the same result as an exception.
						if (rs.Read())
						{
							Init(rs);
							result = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Get a instance of PersonnelDept by primary key
		/// </summary>
		/// <param name="SeqNum">Key</param>
		/// <returns>PersonnelDept object</returns>
		public static PersonnelDept Get(int SeqNum)
		{
			// Returns null both when no row has this key and when the query fails; only the log
			// tells the two cases apart.
			PersonnelDept rtnItem = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							rtnItem = new PersonnelDept(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				rtnItem = null;
			}

			return rtnItem;
		}

		/// <summary>
		/// Get all instances of PersonnelDept by primary key
		/// </summary>
		/// <param name="SeqNum">List of keys</param>
		/// <returns>List of PersonnelDept objects</returns>
		public static List<PersonnelDept> Get(List<int> SeqNum)
		{
			List<PersonnelDept> allItems = new List<PersonnelDept>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";

					// Completes the WHERE clause begun on the line above, for the keys in SeqNum.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							allItems.Add(new PersonnelDept(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				allItems = new List<PersonnelDept>();
			}

			return allItems;
		}

		/// 
		/// ResetFromCached
		///
		/// Reset any values that have been modified to the values from the last retrieval
		public void ResetFromCached()
		{
			// Copies every cached field back, including SeqNum and the audit values. This discards
			// edits and Merge changes made since the last load, Refresh or constructor.
			this.SeqNum = _seqNum;
			this.Department = _department;
			this.PassLevl = _passLevl;
			this.UserName = _userName;
			this.LastPayDate = _lastPayDate;
			this.Unused = _unused;
			this.Sub = _sub;
			this.Inactive = _inactive;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}


		/// <summary>
		/// Delete the instance of PersonnelDept
		/// </summary>
		/// <returns>List of responses</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Created up front, unlike in Save, so the catch block always has a list to add to.
			OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						responses.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!responses.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[PersonnelDept] WHERE [SeqNum]=@SeqNum";

						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

						Utility.SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responses.AddResult("Delete", response);
						// PostDelete runs whether or not the delete reported an error; only the
						// reset below waits for success.
						PostDelete(responses);
						if (!response.IsError)
						{
							// Clearing SeqNum makes ExistsInDatabase false, so a later Save on
							// this object inserts its remaining Department, PassLevl and other
							// values as a new row. The audit fields are cleared so they don't
							// carry over.
							this.SeqNum = _seqNum = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				responses.AddResult("Delete", ex);
			}

			return responses;
		}

		/// <summary>
		/// String representation of a PersonnelDept
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			return "PersonnelDept";
		}

		/// <summary>
		/// Determine if the primary key of the object is equal to the passed object.  It does
		/// not test if all properties are the same.
		/// </summary>
		/// <param name="obj">Object to compare</param>
		/// <returns>True if the primary key is the same</returns>
		public override bool Equals(object obj)
		{
			// Only SeqNum is compared, so any two unsaved instances, both with SeqNum 0, are
			// equal, and an object stops equalling another instance of the same row once Delete
			// resets its key.
			return (obj != null && obj is PersonnelDept && ((PersonnelDept)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		/// Do not use this implementation.  It can return different values for the same instance over time if different
		/// properties are set.
		/// </summary>
		/// <returns>int</returns>
		public override int GetHashCode()
		{
			// Follows SeqNum, so an insert or delete changes the hash of an object that is already
			// stored in a hash-based collection.
			return (SeqNum.GetHashCode());
		}

		#endregion Public Methods

	}
}
