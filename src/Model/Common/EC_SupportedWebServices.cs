using Zenlavo.Model;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Data Model for the EC_SupportedWebServices table. 
	/// </summary>
	/// <remarks>
	/// This class has several constructors, and you may use any of them to create a valid instance.
	///
	/// This class provides all the basic properties and method stubs to support
	/// an Entity class based on the target table.
	/// </remarks>
	public class EC_SupportedWebServices: AbstractModel
	{
		/// <summary>
		/// NLog logger definition.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_SupportedWebServices).FullName);
		/// <summary>
		/// Table name object is based on.
		/// </summary>
		public static readonly string TABLE = "EC_SupportedWebServices";
		/// <summary>
		/// Column name for [SeqNum]
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		/// <summary>
		/// Column name for [Method]
		/// </summary>
		public static readonly string CN_Method = "Method";
		/// <summary>
		/// Column name for [MethodVersion]
		/// </summary>
		public static readonly string CN_MethodVersion = "MethodVersion";
		/// <summary>
		/// Column name for [Active]
		/// </summary>
		public static readonly string CN_Active = "Active";
		/// <summary>
		/// Column name for [InsertedBy]
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// Column name for [InsertedDateTime]
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// Column name for [LastChangedBy]
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// Column name for [LastChangedDateTime]
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Column size for [Method]
		/// </summary>
		public static readonly int METHOD_SIZE = 100;
		/// <summary>
		/// Column size for [MethodVersion]
		/// </summary>
		public static readonly int METHODVERSION_SIZE = 10;
		/// <summary>
		/// Column size for [InsertedBy]
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// Column size for [LastChangedBy]
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Base query used to pull data from the database
		/// </summary>
		internal static string  BASE_QUERY = "SELECT [EC_SupportedWebServices].[SeqNum],[EC_SupportedWebServices].[Method],[EC_SupportedWebServices].[MethodVersion],[EC_SupportedWebServices].[Active],[EC_SupportedWebServices].[InsertedBy],[EC_SupportedWebServices].[InsertedDateTime],[EC_SupportedWebServices].[LastChangedBy],[EC_SupportedWebServices].[LastChangedDateTime] FROM [dbo].[EC_SupportedWebServices] WITH(NOLOCK) ";

		// Properties protected by private variables used to track changes to the data, and cache the initial values from the database
		private int _seqNum = 0;

		private string _method = String.Empty;

		private string _methodVersion = String.Empty;

		private bool _active = false;

		private string _insertedBy = String.Empty;

		private DateTime? _insertedDateTime = null;

		private string _lastChangedBy = String.Empty;

		private DateTime? _lastChangedDateTime = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="EC_SupportedWebServices"/> class. 
		/// </summary>
		/// <remarks>
		/// Initializes all fields to default values.
		/// </remarks>
		public EC_SupportedWebServices()
		{
			// Each value goes into both the property and its cached field, so a new instance
			// starts with no pending changes. Save's UPDATE diffs the property against the cached
			// field.
			this.SeqNum = _seqNum = 0;
			this.Method = _method = String.Empty;
			this.MethodVersion = _methodVersion = String.Empty;
			this.Active = _active = false;
			this.InsertedBy = _insertedBy = String.Empty;
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = String.Empty;
			this.LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EC_SupportedWebServices"/> class based on another EC_SupportedWebServices object.
		/// </summary>
		/// <param name="ec_supportedwebservices">Object to clone.</param>
		/// <param name="clearPrimaryKey">True will create a new instance while false will result in a clone of the object passed in.</param>
		/// <remarks>
		/// The <paramref name="ec_supportedwebservices"/> object passed in will be cloned.
		///
		/// <para>A <paramref name="clearPrimaryKey">clearPrimaryKey</paramref> of true will result in an EC_SupportedWebServices Model object that would be
		/// used to create a new record, while a value of false will populate the primary key
		/// fields with the values from the passed in object instance.</para>
		/// </remarks>
		public EC_SupportedWebServices(EC_SupportedWebServices ec_supportedwebservices, bool clearPrimaryKey = true): this()
		{
			if (ec_supportedwebservices != null)
			{
				if (!clearPrimaryKey)
				{
					// The key is copied only when clearPrimaryKey is false. Otherwise SeqNum stays
					// 0, so ExistsInDatabase is false and Save will INSERT a new row.
					this.SeqNum = _seqNum = ec_supportedwebservices.SeqNum;
				}
				this.Method = _method = ec_supportedwebservices.Method;
				this.MethodVersion = _methodVersion = ec_supportedwebservices.MethodVersion;
				this.Active = _active = ec_supportedwebservices.Active;
				this.InsertedBy = _insertedBy = ec_supportedwebservices.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = ec_supportedwebservices.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = ec_supportedwebservices.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = ec_supportedwebservices.LastChangedDateTime;
				// The copied values are also written to the cached fields, so the clone counts as
				// unchanged from its source.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EC_SupportedWebServices"/> class based on the given data reader record.
		/// </summary>
		/// <param name="rs">SQLDataReader rs.</param>
		/// <remarks>
		/// Instantiate this object based on the <see cref="EC_SupportedWebServices"/> record.
		/// <para>
		/// Typically, you would call this method after a successful read call on the DataReader object:
		/// </para>
		/// <code>
		/// using (SqlDataReader rs = sc.ExecuteReader())
		/// {
		///     while (rs.Read())
		///     {
		///         EC_SupportedWebServices obj = new Zenlavo.Model.Common.EC_SupportedWebServices(rs);
		///     }
		/// }
		/// </code>
		/// <para>
		/// In this example, the EC_SupportedWebServices constructor is passed the
		/// DataReader object and creates a new EC_SupportedWebServices object
		/// based in the current record.
		/// </para>
		/// </remarks>
		internal EC_SupportedWebServices(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Populates this instance from the given data reader record.
		/// </summary>
		/// <param name="rs">SQLDataReader rs.</param>
		private void Init(SqlDataReader rs)
		{
			// The ordinals must match the column order in BASE_QUERY, which runs SeqNum, Method,
			// MethodVersion, Active, InsertedBy, InsertedDateTime, LastChangedBy,
			// LastChangedDateTime. Reordering either side breaks this read.
			this.SeqNum = _seqNum = rs.GetInt32(0);
			// GetString throws on a database NULL, so the string columns are expected to be
			// non-null. The two date columns are read through the nullable helper instead.
			this.Method = _method = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.MethodVersion = _methodVersion = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			// Active is read with GetByte, so the column is a single byte rather than a bit.
			// ConvertType maps it to bool, with false as the fallback.
			this.Active = _active = Utilities.ConvertType<bool>(rs.GetByte(3), false);
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// Every field is written to the cache as well. After a Refresh, the object again
			// matches the row it came from.
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}

		/// <summary>
		/// Merges another EC_SupportedWebServices object's members.
		/// </summary>
		/// <param name="ec_supportedwebservices">ec_supportedwebservices object.</param>
		/// <remarks>
		/// All non-key member values in the given <see cref="EC_SupportedWebServices"/> object
		/// will be copied into this object instance.
		/// </remarks>
		public void Merge(EC_SupportedWebServices ec_supportedwebservices)
		{
			if (ec_supportedwebservices != null)
			{
				// Only the properties change here, not the cached fields. Merged values therefore
				// show up as differences on the next Save. Only Method, MethodVersion and Active
				// are ever written by UPDATE.
				this.Method = ec_supportedwebservices.Method;
				this.MethodVersion = ec_supportedwebservices.MethodVersion;
				this.Active = ec_supportedwebservices.Active;
				this.InsertedBy = ec_supportedwebservices.InsertedBy;
				this.InsertedDateTime = ec_supportedwebservices.InsertedDateTime;
				this.LastChangedBy = ec_supportedwebservices.LastChangedBy;
				this.LastChangedDateTime = ec_supportedwebservices.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		/// <summary>
		/// Gets **[SeqNum]**
		/// </summary>
		/// <remarks>
		///  This member is the primary key for the instance of the EC_SupportedWebServices class.
		/// </remarks>
		public int SeqNum { get; internal set; }

		/// <summary>
		/// Gets or sets **[Method]** 
		/// </summary>
		public string Method { get; set; }

		/// <summary>
		/// Gets or sets **[MethodVersion]** 
		/// </summary>
		public string MethodVersion { get; set; }

		/// <summary>
		/// Gets or sets **[Active]**
		/// </summary>
		public bool Active { get; set; }

		/// <summary>
		/// Gets **[InsertedBy]** 
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// Gets **[InsertedDateTime]** 
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// Gets **[LastChangedBy]** 
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// Gets **[LastChangedDateTime]** 
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Gets a value indicating whether the object exists in the database.
		/// </summary>
		/// <value>
		/// true if this instance of the database exists in the database; false otherwise.
		/// </value>
		/// <remarks>
		/// This member is used to determine if you should perform an UPDATE or INSERT
		/// during calls to the <see cref="Save"/> method.
		///
		/// An object is considered to exist in the database if the primary key fields for the
		/// EC_SupportedWebServices object are not default values.  In the case of this table
		/// the primary keys are:
		///
		/// <list type="bullet">
		///     <item>
		///     <description>SeqNum</description>
		///     </item>
		/// </list>
		/// </remarks>
		public override bool ExistsInDatabase
		{
			// A SeqNum of 0 is the marker for an object that has not been stored. It decides
			// between INSERT and UPDATE in Save and gates Delete.
			get { return this.SeqNum != 0; }
		}

		/// <summary>
		/// Gets a value indicating if the record does not already exist in the database.
		/// </summary>
		/// <value>
		/// true if this instance is an insert upon save; otherwise, false.
		/// </value>
		/// <remarks>
		/// This member is used to determine if you should perform an UPDATE or INSERT
		/// during calls to the <see cref="Save"/> method.
		/// </remarks>
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// Default friendly name for the instance
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// Returns default friendly identity with which the instance can be easily identified
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}

		/// <summary>
		/// Save the EC_SupportedWebServices object to the database.
		/// </summary>
		/// <remarks>
		/// Some important notes about this method.
		///
		/// <list type="bullet">
		///     <item>
		///     <description>Save is governed by the state of <see cref="ExistsInDatabase"/></description>
		///     <description>If the object has a <see cref="ExistsInDatabase">Primary Key</see> value that exists in the database, the operation will be Update.  Otherwise, Insert.</description>
		///     </item>
		///     <item>
		///     <description>An <see cref="EC_SupportedWebServices"/> object passed into this method will be validated before attempting the save operation.</description>
		///     </item>
		/// </list>
		/// </remarks>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList SqlResponseList = null;
			Zenlavo.Model.Validation.IDataValidator validator = null;
			try
			{
				// The UPDATE branch and the INSERT branch each run PreSave, then validation unless
				// it is skipped, then the statement, then PostSave. A validation error stops the
				// statement and PostSave from running.
				using (SqlCommand sc = Zenlavo.Database.DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						SqlResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(SqlResponseList, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();

							SqlResponseList.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!SqlResponseList.IsError)
						{
							// Only columns whose property differs from the cached value go into
							// the SET list. isFirst controls the comma. For example, changing only
							// Active yields "SET [Active]=@Active".
							bool isFirst = true;
							bool hasChanges = false;
							sc.CommandText = "UPDATE [dbo].[EC_SupportedWebServices] SET ";

							if (this.Method != this._method)
							{
								sc.CommandText += (isFirst ? "" : ",") + "[Method]=@Method";
								SqlHelper.AddWithValue(sc, "@Method", System.Data.SqlDbType.VarChar, METHOD_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Method));
								hasChanges = true;
								isFirst = false;
							}
							if (this.MethodVersion != this._methodVersion)
							{
								sc.CommandText += (isFirst ? "" : ",") + "[MethodVersion]=@MethodVersion";
								SqlHelper.AddWithValue(sc, "@MethodVersion", System.Data.SqlDbType.VarChar, METHODVERSION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MethodVersion));
								hasChanges = true;
								isFirst = false;
							}
							if (this.Active != this._active)
							{
								sc.CommandText += (isFirst ? "" : ",") + "[Active]=@Active";
								SqlHelper.AddWithValue(sc, "@Active", this.Active);
								hasChanges = true;
								isFirst = false;
							}

							sc.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sc, "@SeqNum", this.SeqNum);

							// The WHERE clause also requires LastChangedDateTime to still equal
							// the value this object holds. That is why a row changed by someone
							// else since it was loaded refuses the overwrite. A null is matched
							// with IS NULL because "= NULL" never matches in SQL.
							if (!this.LastChangedDateTime.HasValue)
							{
								sc.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								sc.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sc, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When nothing differs, no statement runs and no Refresh happens.
							// PostSave is still called.
							if (hasChanges)
							{
								var response = SqlHelper.ExecuteUpdateWithErrorReporting(sc);
								SqlResponseList.AddResult("Save", response);

								if (!response.IsError)
								{
									// The re-read loads the stored LastChangedBy and
									// LastChangedDateTime and resets the cache. Without it, the
									// next Save would compare against stale values and fail the
									// LastChangedDateTime check.
									this.Refresh();
								}
							}

							PostSave(SqlResponseList, skipValidation);
						}
					}
					else
					{
						SqlResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(SqlResponseList, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();

							SqlResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!SqlResponseList.IsError)
						{
							// Only Method, MethodVersion and Active are sent. SeqNum is the
							// identity value, and the audit columns are obtained by the Refresh
							// that follows.
							sc.CommandText = "INSERT INTO [dbo].[EC_SupportedWebServices] ([Method],[MethodVersion],[Active]) VALUES (@Method,@MethodVersion,@Active)";
							SqlHelper.AddWithValue(sc, "@Method", System.Data.SqlDbType.VarChar, METHOD_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Method));
							SqlHelper.AddWithValue(sc, "@MethodVersion", System.Data.SqlDbType.VarChar, METHODVERSION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MethodVersion));
							SqlHelper.AddWithValue(sc, "@Active", this.Active);

							var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sc);
							SqlResponseList.AddResult("Save", response);

							if (!response.IsError)
							{
								// SeqNum has to be set before Refresh, because Refresh does
								// nothing while SeqNum is not greater than 0.
								this.SeqNum = response.Identity;
								this.Refresh();
							}
							PostSave(SqlResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// Exceptions are logged and recorded as a "Save" result rather than thrown to the
				// caller.
				if (SqlResponseList == null) SqlResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				SqlResponseList.AddResult("Save", ex);
			}
			return SqlResponseList;
		}

		/// <summary>
		/// Refreshes the field values of this instance from the database.
		/// </summary>
		/// <returns>
		/// True if the refresh was successful; false otherwise.
		/// </returns>
		/// <remarks>
		/// Resets the state of the instance back to the database record.  
		/// If the method fails, the underlying object should be considered dirty.
		/// </remarks>
		public override bool Refresh()
		{
			bool success = false;
			// A SeqNum of 0 or below returns false without querying. If no row matches, it also
			// returns false and leaves the fields untouched.
			if (this.SeqNum > 0)
			{
				try
				{
					using (SqlCommand sc = Zenlavo.Database.DbLogon.SqlCommand)
					{
						// BASE_QUERY reads WITH(NOLOCK), so a refresh may see data from
						// transactions that have not yet committed.
						sc.CommandText = EC_SupportedWebServices.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sc, "@SeqNum", this.SeqNum);

						using (SqlDataReader rs = sc.ExecuteReader())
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
			}
			return success;
		}

		/// <summary>
		/// Pulls a single instance of an EC_SupportedWebServices object given the specified input parameters.
		/// </summary>
		/// <param name="SeqNum">[in] int</param>
		/// <remarks>
		/// This method would pull a single instance of an EC_SupportedWebServices object based on
		/// the primary key.
		/// </remarks>
		static public EC_SupportedWebServices Get( int SeqNum)
		{
			// Returns null both when no row has the key and when the query fails. The failure is
			// only logged.
			EC_SupportedWebServices result = null;
			try
			{
				using (SqlCommand sc = Zenlavo.Database.DbLogon.SqlCommand)
				{
					sc.CommandText = EC_SupportedWebServices.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sc, "@SeqNum", SeqNum);

					using (SqlDataReader rs = sc.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new EC_SupportedWebServices(rs);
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
		/// Pulls a collection of EC_SupportedWebServices given the specified input parameters.
		/// </summary>
		/// <param name="SeqNum">[in] List&lt;int&gt;</param>
		/// <remarks>
		/// This method would pull a collection of instances of EC_SupportedWebServices
		/// objects based on the primary key.
		///
		/// On Error:  Returns an empty Collection (Never returns null)
		/// </remarks>
		static public List<EC_SupportedWebServices> Get( List<int> SeqNum)
		{
			List<EC_SupportedWebServices> result = new List<EC_SupportedWebServices>();
			try
			{
				using (SqlCommand sc = Zenlavo.Database.DbLogon.SqlCommand)
				{
					sc.CommandText = EC_SupportedWebServices.BASE_QUERY + "WHERE ";
						// The IN list is built from the given keys through the helper. The result
						// holds one object per matching row, in the order the database returns
						// them.
						SqlHelper.AddSqlInClause(sc, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = sc.ExecuteReader())
					{
						while(rs.Read())
						{
							result.Add(new EC_SupportedWebServices(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// Any failure yields an empty list, so callers never receive null.
				result = new List<EC_SupportedWebServices>();
			}
			return result;
		}

		/// <summary>
		/// Resets the state of the object back to the way it was when the object was created.
		/// </summary>
		/// <remarks>
		/// Restores the object back to the state it was in when it has first created. If
		/// the object was created via a call to the database, this method restores the 
		/// object back to the database data.  Otherwise, it will be defaulted.
		/// </remarks>
		public void ResetFromCached()
		{
			// This restores the values from the last load, construction or Refresh. It also
			// restores SeqNum, so a key set by a later Save is undone too.
			this.SeqNum = _seqNum;
			this.Method = _method;
			this.MethodVersion = _methodVersion;
			this.Active = _active;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Removes the EC_SupportedWebServices record from the database.
		/// </summary>
		/// <remarks>
		/// This method attempts to remove an instance of the EC_SupportedWebServices record from the database.
		/// It removes the record by matching primary key field(s). Note, when this operation
		/// completes successfully, the primary key field(s) are then set back to their
		/// default values, meaning that this instance of the EC_SupportedWebServices class
		/// no longer actually represents the database record.
		/// 
		/// Two important checks are validated on a Delete:
		/// <list type="number">
		///   <item>
		///     <description>The record must exist in the database (Primary key not default value)</description>
		///   </item>
		///   <item>
		///     <description>The record being deleted cannot be a pk field on another table.</description>
		///   </item>
		/// </list>
		/// </remarks>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList SqlResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			Zenlavo.Model.Validation.IDataValidator validator = null;

			// With SeqNum 0 nothing is validated or deleted. The returned list then carries no
			// result.
			if (this.SeqNum != 0)
			{
				
				try
				{
					using (SqlCommand sc = Zenlavo.Database.DbLogon.SqlCommand)
					{
						if (!skipValidation)
						{
							validator = GetDataValidator();
							
							SqlResponseList.Validation = validator.Validate(ModelOperation.Delete);
						}

						if (!SqlResponseList.IsError)
						{
							sc.CommandText = "DELETE FROM [dbo].[EC_SupportedWebServices] WHERE [SeqNum]=@SeqNum";
							SqlHelper.AddWithValue(sc, "@SeqNum", this.SeqNum);

							var response = SqlHelper.ExecuteDeleteWithErrorReporting(sc);
							SqlResponseList.AddResult("Delete", response);

							// PostDelete runs whether or not the DELETE reported an error.
							PostDelete(SqlResponseList);

							if (!response.IsError)
							{
								// After a successful delete, the key and audit fields return to
								// their defaults in both the property and the cache. Method,
								// MethodVersion and Active are kept, so a later Save would INSERT
								// a new row with those values.
								this.SeqNum = _seqNum = 0;
								this.InsertedBy = _insertedBy = String.Empty;
								this.InsertedDateTime = _insertedDateTime = null;
								this.LastChangedBy = _lastChangedBy = String.Empty;
								this.LastChangedDateTime = _lastChangedDateTime = null;
							}
						}
					}

				}
				catch (Exception ex)
				{
					LOG.Error(ex);
					// Exceptions are logged and recorded as a "Delete" result rather than thrown.
					SqlResponseList.AddResult("Delete", ex);
				}
				
			}
			return SqlResponseList;
		}

		/// <summary>
		/// Returns a System.String that represents this instance.
		/// </summary>
		/// <returns>
		/// Class name
		/// </returns>
		public override string ToString()
		{
			return "EC_SupportedWebServices";
		}

		/// <summary>
		/// Determines whether the specified <see cref="object">Object</see> is equal to the current <see cref="object">Object</see>.
		/// </summary>
		/// <param name="obj"><see cref="object">Object</see> to compair</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="object">Object</see> is equal to the current
		///   <see cref="object">Object</see>; otherwise, <c>false</c>.
		/// </returns>
		/// <remarks>
		/// Equality is based on a compairson of this object isntance's type and id fields with
		/// the passed-in instance.
		/// </remarks>
		public override bool Equals(object obj)
		{
			// Equality looks only at SeqNum. Any two unsaved instances, both with SeqNum 0,
			// compare equal regardless of their other values.
			return obj != null && obj is EC_SupportedWebServices && ((EC_SupportedWebServices)obj).SeqNum == this.SeqNum;
		}

		/// <summary>
		/// Serves as a hash function for this class.
		/// </summary>
		/// <returns>
		/// A hash code for the current Class.
		/// </returns>
		/// <remarks>
		/// Hash code is based on this object isntance's id fields.
		/// </remarks>
		public override int GetHashCode()
		{
			// The hash uses the same single field as Equals, so equal objects hash alike. Saving
			// an object changes its hash, so it should not sit in a hashed collection across a
			// Save or Delete.
			return this.SeqNum.GetHashCode();
		}

	}	//End class

} // End namespace
