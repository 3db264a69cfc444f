/*
 * Maps rows of the ESetup table to an object that keeps each column both as a public property and
 * as a private cached copy. Reads go through the Get overloads or Refresh: they run BASE_QUERY and
 * hand the reader to Init, which fills the property and its cache together. Save picks INSERT or
 * UPDATE from SeqNum. An UPDATE compares editable properties with their cached copies and writes
 * only the changed columns, matching on SeqNum and LastChangedDateTime. Each successful write is
 * followed by Refresh, which reloads both layers by BusName. ResetFromCached rolls the properties
 * back to the cache, and Delete removes the row by BusName.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	public class ESetup : AbstractModel
	{
		#region Logging
		/// <summary>
		/// Every catch block in this class logs through this logger before returning its fallback
		/// value (null, false, an empty list or an error reply).
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ESetup).FullName);
		#endregion

		#region Cached Values
		/// <summary>
		/// The cached copies hold the values last loaded by Init or copied in by a constructor.
		/// Save treats a property that differs from its cache as a changed column, and
		/// ResetFromCached restores properties from these fields.
		/// </summary>
		private string _busName;
		private string _taxID;
		private string _aCHName;
		private string _aCHTR;
		private string _achCtlr;
		private int _aCHRecSep;
		private string _password;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _seqNum;
		#endregion

		#region Table Column Names
		public static readonly string TABLE = "ESetup";
		public static readonly string CN_BusName = "BusName";
		public static readonly string CN_TaxID = "TaxID";
		public static readonly string CN_ACHName = "ACHName";
		public static readonly string CN_ACHTR = "ACHTR";
		public static readonly string CN_AchCtlr = "AchCtlr";
		public static readonly string CN_ACHRecSep = "ACHRecSep";
		public static readonly string CN_Password = "Password";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_SeqNum = "SeqNum";
		#endregion

		#region Column Definitions
		public static readonly int BUSNAME_SIZE = 26;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion

		#region Base Select
		/// <summary>
		/// Column order here is the ordinal contract Init relies on: index 0 is BusName and index
		/// 11 is SeqNum, so reordering one requires reordering the other. Callers append their own
		/// WHERE clause, which is why the text ends in a space.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " +
			"[ESetup].[BusName]," +
			"[ESetup].[TaxID]," +
			"[ESetup].[ACHName]," +
			"[ESetup].[ACHTR]," +
			"[ESetup].[AchCtlr]," +
			"[ESetup].[ACHRecSep]," +
			"[ESetup].[Password]," +
			"[ESetup].[InsertedBy]," +
			"[ESetup].[InsertedDateTime]," +
			"[ESetup].[LastChangedBy]," +
			"[ESetup].[LastChangedDateTime]," +
			"[ESetup].[SeqNum] " +
			"FROM [dbo].[ESetup] WITH(NOLOCK) ";
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ESetup() : base()
		{
			// Defaults
			_busName = String.Empty;
			BusName = String.Empty;

			_taxID = String.Empty;
			TaxID = String.Empty;

			_aCHName = String.Empty;
			ACHName = String.Empty;

			_aCHTR = String.Empty;
			ACHTR = String.Empty;

			_achCtlr = String.Empty;
			AchCtlr = String.Empty;

			_aCHRecSep = 0;
			ACHRecSep = 0;

			_password = String.Empty;
			Password = String.Empty;

			_insertedBy = String.Empty;
			InsertedBy = String.Empty;

			_insertedDateTime = null;
			InsertedDateTime = null;

			_lastChangedBy = String.Empty;
			LastChangedBy = String.Empty;

			_lastChangedDateTime = null;
			LastChangedDateTime = null;

			// SeqNum 0 is what ExistsInDatabase checks, so a default-constructed object is written
			// with an INSERT. Setting each cache equal to its property means a new object starts
			// with no pending column changes.
			_seqNum = 0;
			SeqNum = 0;

			// AddOnInit is an empty hook in this class; true marks the default-constructor path.
			AddOnInit(true);
		}
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="esetup"></param>
		/// <param name="clearPrimaryKey"></param>
		public ESetup(ESetup esetup, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the defaults in place and skips AddOnInit(false). Each copied
			// value is written to the property and its cache together, so the copy starts with
			// nothing the UPDATE comparison would treat as changed.
			if (esetup != null)
			{
				// With the default clearPrimaryKey of true, BusName stays empty and SeqNum stays
				// 0. The copy then counts as a new record, and Save will insert it.
				if (!clearPrimaryKey)
				{
					BusName = _busName = esetup.BusName;
				}

				TaxID = _taxID = esetup.TaxID;

				ACHName = _aCHName = esetup.ACHName;

				ACHTR = _aCHTR = esetup.ACHTR;

				AchCtlr = _achCtlr = esetup.AchCtlr;

				ACHRecSep = _aCHRecSep = esetup.ACHRecSep;

				Password = _password = esetup.Password;

				InsertedBy = _insertedBy = esetup.InsertedBy;

				InsertedDateTime = _insertedDateTime = esetup.InsertedDateTime;

				LastChangedBy = _lastChangedBy = esetup.LastChangedBy;

				LastChangedDateTime = _lastChangedDateTime = esetup.LastChangedDateTime;

				// Keeping SeqNum makes ExistsInDatabase true, so saving the copy updates the
				// source row's SeqNum.
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = esetup.SeqNum;
				}
				AddOnInit(false);
			}
		}
		/// <summary>
		/// Used by the Get overloads; the reader must already be positioned on a row produced by
		/// BASE_QUERY.
		/// </summary>
		internal ESetup(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		/// <summary>
		/// Columns are read by ordinal, matching BASE_QUERY. GetString and GetInt32 throw on a
		/// database NULL, which the calling method's catch turns into null, false or an empty list.
		/// Writing both the property and its cache leaves no pending changes after a load.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			BusName = _busName = rs.GetString(0).EvalStringIgnoreTab();

			TaxID = _taxID = rs.GetString(1).EvalStringIgnoreTab();

			ACHName = _aCHName = rs.GetString(2).EvalStringIgnoreTab();

			ACHTR = _aCHTR = rs.GetString(3).EvalStringIgnoreTab();

			AchCtlr = _achCtlr = rs.GetString(4).EvalStringIgnoreTab();

			ACHRecSep = _aCHRecSep = rs.GetInt32(5);

			Password = _password = rs.GetString(6).EvalStringIgnoreTab();

			InsertedBy = _insertedBy = rs.GetString(7).EvalStringIgnoreTab();

			// Only the two audit timestamps are read as nullable dates.
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(8);

			LastChangedBy = _lastChangedBy = rs.GetString(9).EvalStringIgnoreTab();

			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(10);

			SeqNum = _seqNum = rs.GetInt32(11);

		}
		/// <summary>
		/// Allows for a custom merging of this object.
		/// </summary>
		/// <param name="esetup"></param>
		public void Merge(ESetup esetup)
		{
			// Merge copies the editable and audit properties but leaves the caches, BusName and
			// SeqNum alone. A later Save therefore updates this object's own row with whatever
			// differs from its cache. AddOnInit(false) runs even when the source is null.
			if (esetup != null)
			{
				TaxID = esetup.TaxID;
				ACHName = esetup.ACHName;
				ACHTR = esetup.ACHTR;
				AchCtlr = esetup.AchCtlr;
				ACHRecSep = esetup.ACHRecSep;
				Password = esetup.Password;
				InsertedBy = esetup.InsertedBy;
				InsertedDateTime = esetup.InsertedDateTime;
				LastChangedBy = esetup.LastChangedBy;
				LastChangedDateTime = esetup.LastChangedDateTime;

			}
			AddOnInit(false);
		}
		#endregion

		#region Properties
		// String, non nullable
		public string BusName
		{
			// BusName is the key used by Refresh, Get(string), Delete, Equals and GetHashCode;
			// only code inside this assembly can change it.
			get; internal set;
		}
		// String, non nullable
		public string TaxID
		{
			get; set;
		}
		// String, non nullable
		public string ACHName
		{
			get; set;
		}
		// String, non nullable
		public string ACHTR
		{
			get; set;
		}
		// String, non nullable
		public string AchCtlr
		{
			get; set;
		}
		// Integer, non nullable
		public int ACHRecSep
		{
			get; set;
		}
		// String, non nullable
		public string Password
		{
			get; set;
		}
		// String, non nullable
		public string InsertedBy
		{
			// The audit properties are only set internally. Save never sends them; they change
			// only through Init, constructors, Merge, ResetFromCached or Delete.
			get; internal set;
		}
		// Date, nullable
		public DateTime? InsertedDateTime
		{
			get; internal set;
		}
		// String, non nullable
		public string LastChangedBy
		{
			get; internal set;
		}
		// Date, nullable
		public DateTime? LastChangedDateTime
		{
			get; internal set;
		}
		// Integer, non nullable
		public int SeqNum
		{
			// A nonzero SeqNum means the object exists in the database. It is the row key in the
			// UPDATE's WHERE clause.
			get; internal set;
		}
		#endregion

		#region Abstract Implementation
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
				// Returns BusName, or an empty string when BusName is null.
				string str = "";
				if (BusName != null)
				{
					str = BusName;
				}
				return str;
			}
		}
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}
		/// <summary>
		/// This method saves to the database using the SeqNum to determine whether
		/// to do an Insert or an Update
		/// </summary>
		/// <param name="skipValidation"></param>
		/// <returns></returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList reply = null;
			IDataValidator dataValidator = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// The branch is decided by SeqNum alone through ExistsInDatabase.
					if (ExistsInDatabase)
					{
						reply = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						//  Set of PreSave steps that may require database connections
						PreSave(reply, skipValidation);

						// When skipValidation is true, reply.Validation is never set, so the
						// IsError check below sees only what PreSave recorded.
						if (!skipValidation)
						{
							//  Data validation which may require database connections
							dataValidator = GetDataValidator();
							reply.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!reply.IsError)
						{
							// FirstField decides whether a comma is needed before each assignment;
							// UpdateRequired records that at least one column changed. Example: if
							// only ACHName and Password differ, the text becomes "UPDATE
							// [dbo].[ESetup] SET [ACHName]=@ACHName,[Password]=@Password WHERE
							// ...".
							bool FirstField = true;
							bool UpdateRequired = false;

							cmd.CommandText = "UPDATE [dbo].[ESetup] SET ";

							// Only six columns are compared: TaxID, ACHName, ACHTR, AchCtlr,
							// ACHRecSep and Password. BusName and the audit columns never appear
							// in the SET list.
							if (TaxID != _taxID)
							{
								cmd.CommandText += (FirstField ? "" : ",") + "[TaxID]=@TaxID";
								// The fixed Char sizes passed here (10, 10, 9, 255, 10) are the
								// same ones the INSERT branch uses for each column.
								SqlHelper.AddWithValue(cmd, "@TaxID", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, TaxID));
								UpdateRequired = true;
								FirstField = false;
							}

							if (ACHName != _aCHName)
							{
								cmd.CommandText += (FirstField ? "" : ",") + "[ACHName]=@ACHName";
								SqlHelper.AddWithValue(cmd, "@ACHName", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, ACHName));
								UpdateRequired = true;
								FirstField = false;
							}

							if (ACHTR != _aCHTR)
							{
								cmd.CommandText += (FirstField ? "" : ",") + "[ACHTR]=@ACHTR";
								SqlHelper.AddWithValue(cmd, "@ACHTR", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, ACHTR));
								UpdateRequired = true;
								FirstField = false;
							}

							if (AchCtlr != _achCtlr)
							{
								cmd.CommandText += (FirstField ? "" : ",") + "[AchCtlr]=@AchCtlr";
								SqlHelper.AddWithValue(cmd, "@AchCtlr", System.Data.SqlDbType.Char, 255, EvalSqlString(false, true, AchCtlr));
								UpdateRequired = true;
								FirstField = false;
							}

							if (ACHRecSep != _aCHRecSep)
							{
								cmd.CommandText += (FirstField ? "" : ",") + "[ACHRecSep]=@ACHRecSep";
								SqlHelper.AddWithValue(cmd, "@ACHRecSep", ACHRecSep);
								UpdateRequired = true;
								FirstField = false;
							}

							if (Password != _password)
							{
								cmd.CommandText += (FirstField ? "" : ",") + "[Password]=@Password";
								SqlHelper.AddWithValue(cmd, "@Password", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Password));
								UpdateRequired = true;
								FirstField = false;
							}

							// Matching LastChangedDateTime as well as SeqNum means the UPDATE
							// affects no row if the stored timestamp no longer equals the one this
							// object loaded. A null timestamp needs IS NULL, because "= NULL"
							// never matches in SQL.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// If no column changed, no SQL is sent but PostSave still runs. On
							// success, Refresh reloads the row by BusName and resets every cache,
							// so the saved values stop counting as changes.
							if (UpdateRequired)
							{
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								reply.AddResult("Save", sr);
								if (!sr.IsError)
								{
									Refresh();
								}
							}
							//  Set of post save steps that may require database connections
							PostSave(reply, skipValidation);
						}
					}
					else
					{
						reply = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						//  Set of PreSave steps that may require database connections
						PreSave(reply, skipValidation);

						if (!skipValidation)
						{
							//  Data validation which may require database connections
							dataValidator = GetDataValidator();
							reply.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!reply.IsError)
						{
							cmd.CommandText = "INSERT INTO [dbo].[ESetup] (" +
								"[BusName]," +
								"[TaxID]," +
								"[ACHName]," +
								"[ACHTR]," +
								"[AchCtlr]," +
								"[ACHRecSep]," +
								"[Password]" +
								") VALUES (" +
								"@BusName," +
								"@TaxID," +
								"@ACHName," +
								"@ACHTR," +
								"@AchCtlr," +
								"@ACHRecSep," +
								"@Password" +
								")";

							// SeqNum is set on the object from MAX+1 but is not in the INSERT
							// column list. After a successful insert, Refresh reloads by BusName
							// and overwrites SeqNum with the stored value.
							SeqNum = (int)GetNextIdentity();

							SqlHelper.AddWithValue(cmd, "@BusName", System.Data.SqlDbType.VarChar, BUSNAME_SIZE, EvalSqlString(false, true, BusName));
							SqlHelper.AddWithValue(cmd, "@TaxID", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, TaxID));
							SqlHelper.AddWithValue(cmd, "@ACHName", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, ACHName));
							SqlHelper.AddWithValue(cmd, "@ACHTR", System.Data.SqlDbType.Char, 9, EvalSqlString(false, true, ACHTR));
							SqlHelper.AddWithValue(cmd, "@AchCtlr", System.Data.SqlDbType.Char, 255, EvalSqlString(false, true, AchCtlr));
							SqlHelper.AddWithValue(cmd, "@ACHRecSep", ACHRecSep);
							SqlHelper.AddWithValue(cmd, "@Password", System.Data.SqlDbType.Char, 10, EvalSqlString(false, true, Password));
							SqlResponse sr = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
							reply.AddResult("Save", sr);
							if (!sr.IsError)
							{
								Refresh();
							}
							else
							{
								// Resetting SeqNum to 0 after a failed insert keeps
								// ExistsInDatabase false, so a retry inserts again.
								SeqNum = 0;
							}
							//  Set of post save steps that may require database connections
							PostSave(reply, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// This covers an exception thrown before reply was created; the operation kind is
				// read from ExistsInDatabase at the moment of the failure.
				if (reply == null) reply = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				reply.AddResult("Save", e);
			}
			return reply;
		}
		/// <summary>
		/// This method refreshes a model from the database using the primary keys.
		/// </summary>
		/// <returns></returns>
		public override bool Refresh()
		{
			// Refresh looks the row up by BusName, not SeqNum. If no row matches, it returns false
			// and leaves properties and caches untouched; it also returns false after a logged
			// exception.
			bool retVal = false;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [BusName]=@BusName";
					SqlHelper.AddWithValue(cmd, "@BusName", System.Data.SqlDbType.VarChar, BUSNAME_SIZE, EvalSqlString(false, true, BusName));

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							retVal = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retVal = false;
			}
			return retVal;
		}
		/// <summary>
		/// This method is a convenience method that uses the BusName
		/// to retrieve a ESetup.
		/// </summary>
		/// <param name="BusName"></param>
		/// <returns></returns>
		public static ESetup Get(string BusName)
		{
			ESetup obj = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// Returns null both when no row matches and when an exception was logged.
					cmd.CommandText = BASE_QUERY + "WHERE [BusName]=@BusName";
					SqlHelper.AddWithValue(cmd, "@BusName", System.Data.SqlDbType.VarChar, BUSNAME_SIZE, EvalSqlString(false, true, BusName));

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							obj = new ESetup(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				obj = null;
			}
			return obj;
		}
		/// <summary>
		/// This method is a convenience method that uses the BusName
		/// to retrieve a list of ESetup objects
		/// </summary>
		/// <param name="BusName"></param>
		/// <returns></returns>
		public static List<ESetup> Get(List<string> BusName)
		{
			List<ESetup> objs = new List<ESetup>();
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// AddSqlInClause appends the IN predicate for [BusName] after "WHERE ". On an
					// exception the method returns an empty list, the same result as no matches.
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[BusName]", BusName);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							objs.Add(new ESetup(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				objs = new List<ESetup>();
			}
			return objs;
		}
		/// <summary>
		/// Allows you to reset the properties back to the cached (last refreshed) value.
		/// Does not change any other properties.
		/// </summary>
		public void ResetFromCached()
		{
			// Properties are overwritten from the values last loaded or copied in, which discards
			// any unsaved edits, including those made by Merge.
			this.BusName = _busName;
			TaxID = _taxID;
			ACHName = _aCHName;
			ACHTR = _aCHTR;
			AchCtlr = _achCtlr;
			ACHRecSep = _aCHRecSep;
			Password = _password;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			SeqNum = _seqNum;
		}
		/// <summary>
		/// This method deletes a database record using the BusName field.
		/// </summary>
		/// <param name="skipValidation"></param>
		/// <returns></returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The reply is created before the try block, so the catch can always add the exception
			// to it.
			OperationResponseList reply = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// Without validation, reply.IsError has nothing recorded, so the DELETE always
					// runs.
					if (!skipValidation)
					{
						//  Data validation which may require database connections
						dataValidator = GetDataValidator();
						reply.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!reply.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[ESetup] WHERE [BusName]=@BusName";
						SqlHelper.AddWithValue(cmd, "@BusName", System.Data.SqlDbType.VarChar, BUSNAME_SIZE, EvalSqlString(false, true, BusName));
						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						reply.AddResult("Delete", sr);
						// PostDelete runs whether or not the DELETE succeeded.
						PostDelete(reply);
						// After a successful delete, only BusName and the audit fields are
						// cleared, in both properties and caches. SeqNum and the editable fields
						// keep their values.
						if (!sr.IsError)
						{
							//  Clear the model now that it has been deleted from the Database.
							BusName = _busName = String.Empty;
							InsertedBy = _insertedBy = String.Empty;
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = String.Empty;
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				reply.AddResult("Delete", e);
			}
			return reply;
		}
		#endregion

		#region Hash Code and Equals
		public override string ToString()
		{
			return "ESetup";
		}
		public override bool Equals(Object obj)
		{
			// Two instances are equal whenever their BusName values match, whatever their other
			// fields hold; GetHashCode uses the same key, so the two stay consistent.
			return obj != null && obj is ESetup && ((ESetup)obj).BusName == BusName;
		}
		public override int GetHashCode()
		{
			// BusName must not be null here, or GetHashCode throws.
			return BusName.GetHashCode();
		}
		public override bool ExistsInDatabase
		{
			get
			{
				// The object counts as existing whenever SeqNum is nonzero, whether the value came
				// from a load, a copy or GetNextIdentity.
				return SeqNum != 0;
			}
		}
		#endregion

		#region DataValidation and NextIdentity
		override protected object GetNextIdentity()
		{
			using (var cmd = DbLogon.SqlCommand)
			{
				// The next value is computed as MAX plus one, so a table whose highest SeqNum is 7
				// yields 8.
				cmd.CommandText = "SELECT MAX([SeqNum])+1 FROM [dbo].[ESetup] WITH(NOLOCK)";
				return SqlHelper.ExecuteScalar<int>(cmd, 1);
			}
		}
		public override IDataValidator GetDataValidator()
		{
			// A new validator is built on each call and wraps this instance, so it validates the
			// current property values.
			return new ESetupValidator(this);
		}
		#endregion

		#region Static Retrieval methods
		/// <summary>
		/// This is a convenience function for retrieving the first ESetup record.
		/// It is possible for multiple records to exist.
		/// </summary>
		/// <returns></returns>
		public static ESetup Get()
		{
			// With no WHERE or ORDER BY, this returns whichever row the server reads first. It
			// returns null on an empty table or after a logged exception.
			ESetup obj = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY;

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							obj = new ESetup(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				obj = null;
			}

			return obj;
		}
		/// <summary>
		/// This method is a convenience method that uses the SeqNum
		/// to retrieve a ESetup.
		/// </summary>
		/// <param name="seqnum"></param>
		/// <returns></returns>
		public static ESetup Get(int seqnum)
		{
			ESetup obj = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// This lookup is by SeqNum rather than BusName; the leading space doubles the
					// one at the end of BASE_QUERY, which SQL ignores.
					cmd.CommandText = BASE_QUERY + " WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", seqnum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							obj = new ESetup(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				obj = null;
			}
			return obj;
		}
		#endregion

		#region Save Event Handlers
		/// <summary>
		/// Both hooks are empty in this class, so AddOnInit and PostSave add nothing to
		/// construction or to Save.
		/// </summary>
		protected override void AddOnInit(bool isDefaultConstructor) { ; }
		protected override void PostSave(OperationResponseList OperationResponseList, bool skipValidation) { ; }
		#endregion
	}
}
