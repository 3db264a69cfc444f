using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Model for the YPayment table.
	/// This documentation has been automatically generated. 
	/// Changing comments in this file will have no affect.
	/// Any changes should be made in the database directly.
	/// </summary>
	public class YPayment : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(YPayment).FullName);
		/// <summary>
		/// Name of the table in the database.
		/// </summary>
		public static readonly string TABLE = "YPayment";
		/// <summary>
		/// Name of the HomeBuyerID column in the database.
		/// </summary>
		public static readonly string CN_HomeBuyerID = "HomeBuyerID";
		/// <summary>
		/// Name of the PaymentID column in the database.
		/// </summary>
		public static readonly string CN_PaymentID = "PaymentID";
		/// <summary>
		/// Name of the PaymentDescription column in the database.
		/// </summary>
		public static readonly string CN_PaymentDescription = "PaymentDescription";
		/// <summary>
		/// Name of the Amount column in the database.
		/// </summary>
		public static readonly string CN_Amount = "Amount";
		/// <summary>
		/// Name of the Date column in the database.
		/// </summary>
		public static readonly string CN_Date = "Date";
		/// <summary>
		/// Name of the CheckNumber column in the database.
		/// </summary>
		public static readonly string CN_CheckNumber = "CheckNumber";
		/// <summary>
		/// Name of the UnusedString column in the database.
		/// </summary>
		public static readonly string CN_UnusedString = "UnusedString";
		/// <summary>
		/// Name of the InsertedBy column in the database.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// Name of the InsertedDateTime column in the database.
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// Name of the LastChangedBy column in the database.
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// Name of the LastChangedDateTime column in the database.
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// The column size of the PaymentDescription column in the database.
		/// </summary>
		public static readonly int PAYMENTDESCRIPTION_SIZE = 100;
		/// <summary>
		/// The column size of the Date column in the database.
		/// </summary>
		public static readonly int DATE_SIZE = 9;
		/// <summary>
		/// The column size of the CheckNumber column in the database.
		/// </summary>
		public static readonly int CHECKNUMBER_SIZE = 20;
		/// <summary>
		/// The column size of the InsertedBy column in the database.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// The column size of the LastChangedBy column in the database.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// WITH(NOLOCK) reads without shared locks, so a row being written by another transaction
		/// may be read uncommitted. The trailing space lets callers append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = 
			"SELECT [YPayment].[HomeBuyerID],[YPayment].[PaymentID],[YPayment].[PaymentDescription],[YPayment].[Amount]," +
			"[YPayment].[Date],[YPayment].[CheckNumber],[YPayment].[UnusedString],[YPayment].[InsertedBy]," +
			"[YPayment].[InsertedDateTime],[YPayment].[LastChangedBy],[YPayment].[LastChangedDateTime] FROM [dbo].[YPayment] WITH(NOLOCK) ";

		private int _homeBuyerID;
		private int _paymentID;
		private string _paymentDescription;
		private double _amount;
		private Types.Date _date;
		private string _checkNumber;
		private string _unusedString;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		public YPayment()
		{
			// Assigning defaults to both the property and the cache makes a new object match its
			// cache. PaymentID 0 marks it as not yet in the database.
			HomeBuyerID = _homeBuyerID = 0;
			PaymentID = _paymentID = 0;
			PaymentDescription = _paymentDescription = "";
			Amount = _amount = 0;
			Date = _date = null;
			CheckNumber = _checkNumber = "";
			UnusedString = _unusedString = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="ypayment">The YPayment to copy; may not be null.</param>
		/// <param name="clearPrimaryKey">If true (default), then create the new YPayment object without an existing database identity.  If false, internal identity is retained.</param>
		public YPayment(YPayment ypayment, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the defaults set by this(), and AddOnInit(false) is skipped, so
			// the copy is initialised only as a new object.
			if (ypayment != null)
			{
				// With clearPrimaryKey true, PaymentID stays 0 from this(), so saving the copy
				// inserts a new row rather than updating the source row.
				HomeBuyerID = _homeBuyerID = ypayment.HomeBuyerID;
				if (!clearPrimaryKey)
				{
					PaymentID = _paymentID = ypayment.PaymentID;
				}
				PaymentDescription = _paymentDescription = ypayment.PaymentDescription;
				Amount = _amount = ypayment.Amount;
				Date = _date = ypayment.Date;
				CheckNumber = _checkNumber = ypayment.CheckNumber;
				UnusedString = _unusedString = ypayment.UnusedString;
				InsertedBy = _insertedBy = ypayment.InsertedBy;
				InsertedDateTime = _insertedDateTime = ypayment.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ypayment.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ypayment.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		// Build a YPayment from a populated SqlDataReader
		internal YPayment(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}
		// Populate data fields from a Query
		private void Init(SqlDataReader rs)
		{
			// Every field is assigned twice: the public property gets the current value, and the
			// private field caches the last known database value that Save compares against and
			// ResetFromCached restores.
			HomeBuyerID = _homeBuyerID = rs.GetInt32(0);
			PaymentID = _paymentID = rs.GetInt32(1);
			// Ordinals 0 to 10 follow the column order in BASE_QUERY. Reordering that SELECT
			// breaks this mapping.
			PaymentDescription = _paymentDescription = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Amount = _amount = rs.GetDouble(3);
			Date = _date = Types.Date.DateFromString(rs.GetString(4));
			CheckNumber = _checkNumber = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
		}

		/// <summary>
		/// Sets all values from the given YPayment except this YPayment identity (PaymentID) and internal state.
		/// </summary>
		/// <param name="ypayment">The YPayment to copy; may not be null.</param>
		public void Merge(YPayment ypayment)
		{
			//This YPayment identity will be retained
			if (ypayment != null)
			{
				// Merge sets only the public properties and leaves the cached fields alone. That
				// way Save sees the merged values as changes to write over this object's own
				// PaymentID.
				HomeBuyerID = ypayment.HomeBuyerID;
				PaymentDescription = ypayment.PaymentDescription;
				Amount = ypayment.Amount;
				Date = ypayment.Date;
				CheckNumber = ypayment.CheckNumber;
				UnusedString = ypayment.UnusedString;
				InsertedBy = ypayment.InsertedBy;
				InsertedDateTime = ypayment.InsertedDateTime;
				LastChangedBy = ypayment.LastChangedBy;
				LastChangedDateTime = ypayment.LastChangedDateTime;
			}
			// AddOnInit(false) runs even when the given YPayment is null.
			AddOnInit(false);
		}

		/// <summary>
		/// Column and property name in database: HomeBuyerID. Database type: Int.
		/// </summary>
		public int HomeBuyerID { get; set; }

		/// <summary>
		/// Column and property name in database: PaymentID. Database type: Int.
		/// </summary>
		public int PaymentID { get; internal set; }

		/// <summary>
		/// Column and property name in database: PaymentDescription. Database type: VarChar(100).
		/// </summary>
		public string PaymentDescription { get; set; }

		/// <summary>
		/// Column and property name in database: Amount. Database type: Float.
		/// </summary>
		public double Amount { get; set; }

		/// <summary>
		/// Column and property name in database: Date. Database type: Char(9).
		/// </summary>
		public Types.Date Date { get; set; }

		/// <summary>
		/// Column and property name in database: CheckNumber. Database type: VarChar(20).
		/// </summary>
		public string CheckNumber { get; set; }

		/// <summary>
		/// Column and property name in database: UnusedString. Database type: Char(1).
		/// </summary>
		public string UnusedString { get; set; }
		/// <summary>
		/// The username of the user who created the inserted this YPayment. This is not maintained in the database as a column, but as row data.
		/// </summary>
		public string InsertedBy { get; internal set; }
		/// <summary>
		/// The date and time this YPayment was inserted into the database. This is not maintained in the database as a column, but as row data.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }
		/// <summary>
		/// The username of the last user to update this YPayment in the database. This is not maintained in the database as a column, but as row data.
		/// </summary>
		public string LastChangedBy { get; internal set; }
		/// <summary>
		/// The date and time the YPayment was last changed in the database. This is not maintained in the database as a column, but as row data.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		public override bool ExistsInDatabase
		{
			get
			{
				// PaymentID 0 means the row has not been inserted. This decides between UPDATE and
				// INSERT in Save, and it is also the state Delete restores.
				return PaymentID != 0;
			}
		}
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return Convert.ToString(PaymentID);
			}
		}
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Save a YPayment. If this YPayment does not exist in the database, it will perform an insert and the given YPayment will be refreshed in place.
		/// </summary>
		/// <param name="skipValidation"></param>
		/// <returns>OperationResponseList with resulting success or message.</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList result = null;
			IDataValidator validator = null;
			try
			{
				// Each save builds its SQL on a fresh command from DbLogon and disposes it at the
				// end, so parameters never carry over from an earlier save.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//Check for update or insert
					if (ExistsInDatabase)
					{
						//Update
						result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(result, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!result.IsError)
						{
							bool isFirstSetFieldClause = true;
							bool hasUpdate = false;
							cmd.CommandText = "UPDATE [dbo].[YPayment] SET ";
							// Only columns whose current value differs from the cached value
							// loaded from the database join the SET list. The
							// isFirstSetFieldClause flag makes sure the first clause gets no
							// leading comma.
							if (HomeBuyerID != _homeBuyerID)
							{
								cmd.CommandText += (isFirstSetFieldClause ? "" : ",") + "[HomeBuyerID]=@HomeBuyerID";
								SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
								hasUpdate = true;
								isFirstSetFieldClause = false;
							}
							if (PaymentDescription != _paymentDescription)
							{
								cmd.CommandText += (isFirstSetFieldClause ? "" : ",") + "[PaymentDescription]=@PaymentDescription";
								SqlHelper.AddWithValue(cmd, "@PaymentDescription", System.Data.SqlDbType.VarChar, PAYMENTDESCRIPTION_SIZE, EvalSqlString(false, true, PaymentDescription));
								hasUpdate = true;
								isFirstSetFieldClause = false;
							}
							if (Amount != _amount)
							{
								cmd.CommandText += (isFirstSetFieldClause ? "" : ",") + "[Amount]=@Amount";
								SqlHelper.AddWithValue(cmd, "@Amount", Amount);
								hasUpdate = true;
								isFirstSetFieldClause = false;
							}
							// Types.Date is compared with != here; whether that compares values or
							// references depends on that type.
							if (Date != _date)
							{
								cmd.CommandText += (isFirstSetFieldClause ? "" : ",") + "[Date]=@Date";
								SqlHelper.AddWithValue(cmd, "@Date", Date);
								hasUpdate = true;
								isFirstSetFieldClause = false;
							}
							if (CheckNumber != _checkNumber)
							{
								cmd.CommandText += (isFirstSetFieldClause ? "" : ",") + "[CheckNumber]=@CheckNumber";
								SqlHelper.AddWithValue(cmd, "@CheckNumber", System.Data.SqlDbType.VarChar, CHECKNUMBER_SIZE, EvalSqlString(false, true, CheckNumber));
								hasUpdate = true;
								isFirstSetFieldClause = false;
							}
							if (UnusedString != _unusedString)
							{
								cmd.CommandText += (isFirstSetFieldClause ? "" : ",") + "[UnusedString]=@UnusedString";
								SqlHelper.AddWithValue(cmd, "@UnusedString", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
								hasUpdate = true;
								isFirstSetFieldClause = false;
							}

							//update uses the primary key
							//WHERE clause
							cmd.CommandText += " WHERE [PaymentID]=@PaymentID ";
							SqlHelper.AddWithValue(cmd, "@PaymentID", PaymentID);
							// Optimistic concurrency: the UPDATE matches only while
							// LastChangedDateTime still holds the value this object last read. If
							// another writer changed the row since then, no row matches and the
							// expected count of 1 fails, so stale data never overwrites newer
							// data. A null stamp must use IS NULL, because "= NULL" never matches
							// in SQL.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no column differs from the cached value, nothing is sent and
							// Refresh is not called, yet PostSave still runs and the result holds
							// no "Save" entry.
							if (hasUpdate)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								result.AddResult("Save", response);
								if (!response.IsError)
								{
									// Refresh reloads the row so the cached fields and
									// LastChangedDateTime match the database. Without it, a second
									// Save would send a stale stamp and fail the concurrency
									// check.
									Refresh();
								}
							}

							PostSave(result, skipValidation);
						}
					}
					else
					{
						//Insert
						result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(result, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!result.IsError)
						{
							// PaymentID and the audit columns are left out of the INSERT. The
							// identity comes back from
							// ExecuteInsertWithIdentityWithErrorReporting, and Refresh reads the
							// audit columns from the row.
							cmd.CommandText =
								"INSERT INTO [dbo].[YPayment] " +
								"([HomeBuyerID],[PaymentDescription],[Amount],[Date],[CheckNumber],[UnusedString]) VALUES " +
								"(@HomeBuyerID,@PaymentDescription,@Amount,@Date,@CheckNumber,@UnusedString)";
							SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
							SqlHelper.AddWithValue(cmd, "@PaymentDescription", System.Data.SqlDbType.VarChar, PAYMENTDESCRIPTION_SIZE, EvalSqlString(false, true, PaymentDescription));
							SqlHelper.AddWithValue(cmd, "@Amount", Amount);
							SqlHelper.AddWithValue(cmd, "@Date", Date);
							SqlHelper.AddWithValue(cmd, "@CheckNumber", System.Data.SqlDbType.VarChar, CHECKNUMBER_SIZE, EvalSqlString(false, true, CheckNumber));
							SqlHelper.AddWithValue(cmd, "@UnusedString", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));

							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							result.AddResult("Save", response);
							if (!response.IsError)
							{
								// The new identity must be set before Refresh, because Refresh
								// selects the row by PaymentID; with PaymentID still 0 it would
								// find no row.
								PaymentID = response.Identity;
								Refresh();
							}

							PostSave(result, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If the exception came before the result list was built, one is created here, so
				// callers always get a non-null result holding the exception.
				if (result == null)
				{
					result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				result.AddResult("Save", ex);
			}
			return result;
		}

		/// <summary>
		/// Query the database refresh this YPayment. If the refresh succeeded it will return true; otherwise, false.
		/// </summary>
		/// <returns>True if refreshed.</returns>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [PaymentID]=@PaymentID";
					SqlHelper.AddWithValue(cmd, "@PaymentID", PaymentID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// When no row matches, Init is skipped, the object keeps its current
						// values and the method returns false. Exceptions are logged and also give
						// false.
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
			return success;
		}

		/// <summary>
		/// Query the database for YPayment by primary key.
		/// </summary>
		/// <param name="PaymentID">Identity to match.</param>
		/// <returns>null if not found; otherwise, YPayment.</returns>
		public static YPayment Get(int PaymentID)
		{
			YPayment result = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [PaymentID]=@PaymentID";
					SqlHelper.AddWithValue(cmd, "@PaymentID", PaymentID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Returns null both when no row matches and when the query throws. The
							// two cases cannot be told apart.
							result = new YPayment(rs);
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
		/// Query the database for YPayment[] by primary key.
		/// </summary>
		/// <param name="PaymentID">List of identities to match.</param>
		/// <returns>List of YPayment found or empty list; never null.</returns>
		public static List<YPayment> Get(List<int> PaymentID)
		{
			List<YPayment> result = new List<YPayment>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The IN clause supplies the whole WHERE condition after "WHERE ". Rows come
					// back in database order, not in the order of the given list. Ids with no row
					// are simply left out.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[PaymentID]", PaymentID, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new YPayment(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On any error the partial list is discarded and an empty list is returned, so
				// callers never get null.
				result = new List<YPayment>();
			}
			return result;
		}

		/// <summary>
		/// Sets all values to the last known values in the database for this YPayment.
		/// </summary>
		public void ResetFromCached()
		{
			HomeBuyerID = _homeBuyerID;
			// PaymentID is restored too, so after a Merge or other edits the object again points
			// at the row it was loaded from.
			PaymentID = _paymentID;
			PaymentDescription = _paymentDescription;
			Amount = _amount;
			Date = _date;
			CheckNumber = _checkNumber;
			UnusedString = _unusedString;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		/// <summary>
		/// Deletes this YPayment, it will re-initialize all internal state values on success.
		/// </summary>
		/// <param name="skipValidation">If true, skips the deletion validation.</param>
		/// <returns>OperationResponseList with resulting success or message.</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						result.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!result.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[YPayment] WHERE [PaymentID]=@PaymentID";
						SqlHelper.AddWithValue(cmd, "@PaymentID", PaymentID);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						result.AddResult("Delete", response);
						// PostDelete runs whether or not the delete succeeded.
						PostDelete(result);
						if (!response.IsError)
						{
							// After a successful delete, identity and audit values are cleared in
							// both property and cache. The other data stays, so a later Save
							// inserts it as a new row.
							PaymentID = _paymentID = 0;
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
		}

		public override string ToString()
		{
			return "YPayment";
		}

		public override bool Equals(object obj)
		{
			// Equality and the hash use only PaymentID, so any two unsaved objects (PaymentID 0)
			// count as equal. Saving changes the hash, so an object must not sit in a hash set or
			// dictionary across an insert.
			if (obj != null
				&& obj is YPayment
				&& ((YPayment)obj).PaymentID == PaymentID)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return PaymentID.GetHashCode();
		}
	}
}
