/*
 * Maps rows of the NewCoPayTransaction table to objects and writes changes back. Every load sets
 * both the public properties and the private underscore fields, and those fields act as a snapshot
 * of the stored row. Save compares the properties with that snapshot to build an UPDATE of only
 * the changed Id and Data columns, or inserts when SeqNum is zero, and then reloads through
 * Refresh. Lookups by SeqNum, by a list of SeqNums or by Id all go through BASE_QUERY and the
 * reader constructor. Failures are logged and become null, an empty list, false or an error entry
 * in the returned response instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	public class NewCoPayTransaction : AbstractModel
	{
		/// <summary>
		/// Shared logger that every catch block in this class writes to.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(NewCoPayTransaction).FullName);
		#region Static Variables
		////////////////////////////////////////////////////////////
		// Static Variables that mask database column names and
		// table name.  Useful in unit testing if you need to 
		// create an instance of this class and assign properties
		// with reflection.
		///////////////////////////////////////////////////////////
		public static readonly string TABLE = "NewCoPayTransaction";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Id = "Id";
		public static readonly string CN_Data = "Data";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// These lengths match the sizes passed to the Save parameters: 100 for Id, and -1 for
		/// Data, which SqlClient treats as varchar(max).
		/// </summary>
		public static readonly int ID_SIZE = 100;
		public static readonly int DATA_SIZE = -1;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		/// <summary>
		/// The column order here fixes the ordinals Init reads, 0 for SeqNum through 6 for
		/// LastChangedDateTime. The query has no WHERE clause, so every caller appends one. NOLOCK
		/// makes these reads take no shared locks.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " +
			"[NewCoPayTransaction].[SeqNum]," +
			"[NewCoPayTransaction].[Id]," +
			"[NewCoPayTransaction].[Data]," +
			"[NewCoPayTransaction].[InsertedBy]," +
			"[NewCoPayTransaction].[InsertedDateTime]," +
			"[NewCoPayTransaction].[LastChangedBy]," +
			"[NewCoPayTransaction].[LastChangedDateTime] " +
			"FROM [dbo].[NewCoPayTransaction] WITH(NOLOCK) ";
		#endregion

		#region Constructors
		/// <summary>
		/// Each value goes to both the property and its snapshot field, so a new object has no
		/// pending changes. SeqNum 0 makes ExistsInDatabase false, so the first Save inserts.
		/// </summary>
		public NewCoPayTransaction() 
		{
			SeqNum = _seqNum = 0;
			Id = _id = "";
			Data = _data = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(isDefaultConstructor: true);
		}

		/// <summary>
		/// SeqNum is copied only when clearPrimaryKey is false, so by default the copy stays at 0
		/// and saving it inserts a new row instead of updating the source. With a null source only
		/// the defaults from this() apply. Otherwise AddOnInit runs twice: first with true from
		/// this(), then with false.
		/// </summary>
		public NewCoPayTransaction(NewCoPayTransaction newcopaytransaction, bool clearPrimaryKey = true) : this()
		{
			if (newcopaytransaction != null)
			{
				if (clearPrimaryKey == false)
				{
					SeqNum = _seqNum = newcopaytransaction.SeqNum;
				}
				Id = _id = newcopaytransaction.Id;
				Data = _data = newcopaytransaction.Data;
				InsertedBy = _insertedBy = newcopaytransaction.InsertedBy;
				InsertedDateTime = _insertedDateTime = newcopaytransaction.InsertedDateTime;
				LastChangedBy = _lastChangedBy = newcopaytransaction.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = newcopaytransaction.LastChangedDateTime;
				AddOnInit(isDefaultConstructor: false);
			}
		}

		/// <summary>
		/// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
		/// </summary>
		internal NewCoPayTransaction(SqlDataReader rs) : this()
		{
			Init(rs); AddOnInit(isDefaultConstructor: false);
		}

		/// <summary>
		/// Each value sets both the property and its snapshot field, so after a load or a Refresh,
		/// Save sees no changes until a property is edited.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			Id = _id = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Data = _data = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		}

		/// <summary>
		/// Only properties are copied, not the snapshot fields or SeqNum, so the copied Id and Data
		/// show up as changes on this object's own row at the next Save. AddOnInit runs even when
		/// the source is null.
		/// </summary>
		public void Merge(NewCoPayTransaction newcopaytransaction)
		{
			if (newcopaytransaction != null) 
			{
				Id = newcopaytransaction.Id;
				Data = newcopaytransaction.Data;
				InsertedBy = newcopaytransaction.InsertedBy;
				InsertedDateTime = newcopaytransaction.InsertedDateTime;
				LastChangedBy = newcopaytransaction.LastChangedBy;
				LastChangedDateTime = newcopaytransaction.LastChangedDateTime;
			}
			AddOnInit(isDefaultConstructor: false);
		}

		/// <summary>
		/// Returns the first row whose Id matches, or null when none does. A null id throws at
		/// ToString, which the catch logs before returning null.
		/// </summary>
		public static NewCoPayTransaction Get(string id)
		{
			NewCoPayTransaction newCoPayTransaction = null;

			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + " WHERE [id]=@id";
					sqlCommand.AddWithValue("@id", id.ToString());
					using (var sqlDataReader = sqlCommand.ExecuteReader())
					{
						if (sqlDataReader.Read()) newCoPayTransaction = new NewCoPayTransaction(sqlDataReader);
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				newCoPayTransaction = null;
			}
			return newCoPayTransaction;
		}

		#endregion
	
		#region Database Fields

		////////////////////////////////////////////////
		// Properties and Member Variables
		////////////////////////////////////////////////
		
		private int _seqNum;
		private string _id;
		private string _data;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Identity key of the row. A value of 0 means the object is not stored yet.
		/// </summary>
		public int SeqNum { get; internal set; }
		public string Id { get; set; }
		
		public string Data { get; set; }
		
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		public override string FriendlyNameOverride { get { return "NewCoPayTransaction"; } }
		public override string FriendlyIdentityOverride { get { return this.SeqNum.ToString(); } }
		public override bool ExistsInDatabase { get { return this.SeqNum != 0; } }
		public override bool IsInsert { get { return !this.ExistsInDatabase; } }
		public override string DefaultFriendlyIdentity { get { return this.SeqNum.ToString(); } }
		public override string DefaultFriendlyName { get { return NewCoPayTransaction.TABLE; } }
		/// <summary>
		/// When PreSave or validation leave the response in error, no SQL runs and PostSave is not
		/// called.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false) 
		{
			OperationResponseList response = null;
			IDataValidator validator = null;
			try 
			{
				using (var sqlCommand = DbLogon.SqlCommand) 
				{
					if (this.ExistsInDatabase) 
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(response, skipValidation);
						if (skipValidation == false) 
						{
							validator = this.GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						if (response.IsError == false) 
						{
							bool firstPass = true;
							bool updateNeeded = false;
							sqlCommand.CommandText = "UPDATE [dbo].[NewCoPayTransaction] SET ";
							// The property is compared with the snapshot from the last load. Only
							// Id and Data are ever written here; the Inserted and LastChanged
							// columns are not.
							if (this.Id != this._id) 
							{
								sqlCommand.CommandText += (firstPass ? "" : ",") + "[Id]=@Id";
								sqlCommand.AddWithValue("@Id", SqlDbType.VarChar, 100, EvalSqlString(false, false, this.Id));
								updateNeeded = true; firstPass = false; 
							}
							if (this.Data != this._data) 
							{
								sqlCommand.CommandText += (firstPass ? "" : ",") + "[Data]=@Data";
								sqlCommand.AddWithValue("@Data", SqlDbType.VarChar, -1, EvalSqlString(false, false, this.Data));
								updateNeeded = true; firstPass = false; 
							}
							// Together with the LastChangedDateTime check, this makes the update
							// match only while the row still holds the LastChangedDateTime this
							// object loaded. If another writer changed it in between, no row
							// matches.
							sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							sqlCommand.AddWithValue("@SeqNum", this.SeqNum);
							// In SQL, comparing NULL with = never matches, so a snapshot with no
							// date needs IS NULL to find its row.
							if (this.LastChangedDateTime == null) 
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else 
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								sqlCommand.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							// When neither column changed, no statement is sent and no Refresh
							// happens, but PostSave still runs.
							if (updateNeeded) 
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
								response.AddResult("Save", sqlResponse);
								if (sqlResponse.IsError == false) 
								{
									// Reloading makes the snapshot match the stored row, so the
									// next Save compares against the new LastChangedDateTime.
									this.Refresh();
								}
							}
							this.PostSave(response, skipValidation);
						}
					}
					else 
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(response, skipValidation);
						if (skipValidation == false) 
						{
							validator = this.GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (response.IsError == false) 
						{
							// Only Id and Data are supplied; the other columns are left to the
							// database.
							sqlCommand.CommandText = "INSERT INTO [dbo].[NewCoPayTransaction] ([Id],[Data]) VALUES (@Id,@Data)";
							sqlCommand.AddWithValue("@Id", SqlDbType.VarChar, 100, EvalSqlString(false, false, this.Id));
							sqlCommand.AddWithValue("@Data", SqlDbType.VarChar, -1, EvalSqlString(false, false, this.Data));
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							response.AddResult("Save", sqlResponse);
							if (sqlResponse.IsError == false) 
							{
								// The returned identity becomes SeqNum, which lets Refresh find
								// the row and makes ExistsInDatabase true.
								this.SeqNum = sqlResponse.Identity;
								this.Refresh();
							}
							this.PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If the exception is thrown before either branch creates response, a list is
				// created here to carry it.
				if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", ex);
			}
			return response;
		}

		/// <summary>
		/// Returns false and leaves every value unchanged when no row has this SeqNum, for example
		/// on an unsaved object or a deleted row.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed = false;
			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = NewCoPayTransaction.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					sqlCommand.AddWithValue("@SeqNum", this.SeqNum);
					using (var sqlDataReader = sqlCommand.ExecuteReader())
					{
						if (sqlDataReader.Read())
						{
							Init(sqlDataReader);
							refreshed = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				refreshed = false;
			}
			return refreshed;
		}

		/// <summary>
		/// Returns null when no row matches or when the query fails.
		/// </summary>
		public static NewCoPayTransaction Get(int SeqNum)
		{
			NewCoPayTransaction newcopaytransaction = null;

			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = NewCoPayTransaction.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					sqlCommand.AddWithValue("@SeqNum", SeqNum);
					using (var sqlDataReader = sqlCommand.ExecuteReader())
					{
						if (sqlDataReader.Read()) newcopaytransaction = new NewCoPayTransaction(sqlDataReader);
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				newcopaytransaction = null;
			}
			return newcopaytransaction;
		}

		/// <summary>
		/// Rows arrive in the database's order. SeqNums with no row are simply absent from the
		/// result, and any error gives an empty list instead of a partial one.
		/// </summary>
		public static List<NewCoPayTransaction> Get(List<int> SeqNum)
		{
			List<NewCoPayTransaction> newcopaytransactions = new List<NewCoPayTransaction>();

			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = NewCoPayTransaction.BASE_QUERY + "WHERE ";
					// AddSqlInClause appends the SeqNum condition after the trailing "WHERE " of
					// the command text.
					sqlCommand.AddSqlInClause("@Param", "[SeqNum]", SeqNum, false, false);
					using (var sqlDataReader = sqlCommand.ExecuteReader())
					{
						while (sqlDataReader.Read()) newcopaytransactions.Add(new NewCoPayTransaction(sqlDataReader));
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				newcopaytransactions = new List<NewCoPayTransaction>();
			}
			return newcopaytransactions;
		}

		/// <summary>
		/// Discards unsaved edits by copying the snapshot from the last load back into every
		/// property.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = this._seqNum;
			Id = this._id;
			Data = this._data;
			InsertedBy = this._insertedBy;
			InsertedDateTime = this._insertedDateTime;
			LastChangedBy = this._lastChangedBy;
			LastChangedDateTime = this._lastChangedDateTime;
		}

		/// <summary>
		/// The response is created before the try, so the catch always has a list to add the
		/// exception to.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false) 
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try 
			{
				using (var sqlCommand = DbLogon.SqlCommand) 
				{
					if (skipValidation == false) 
					{
						validator = this.GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (response.IsError == false) 
					{
						sqlCommand.CommandText = "DELETE FROM [dbo].[NewCoPayTransaction] WHERE [SeqNum]=@SeqNum";
						sqlCommand.AddWithValue("@SeqNum", this.SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						response.AddResult("Delete", sqlResponse);
						// PostDelete runs whether or not the delete succeeded.
						this.PostDelete(response);
						if (sqlResponse.IsError == false) 
						{
							// SeqNum and the audit values are cleared, but Id and Data are kept,
							// so a later Save on this object inserts a new row with the same Id
							// and Data.
							this.SeqNum = this._seqNum = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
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
		
		public override string ToString()
		{
			// Returns only the type name, without any key value.
			return nameof(NewCoPayTransaction);
		}

		/// <summary>
		/// Equality rests only on SeqNum, so any two unsaved objects, both at 0, compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is NewCoPayTransaction && ((NewCoPayTransaction)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		/// Hashes SeqNum alone, which keeps the hash consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}		
	}
}
