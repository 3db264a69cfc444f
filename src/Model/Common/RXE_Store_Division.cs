using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

using NLog;


namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Model class for RXE_Store_Division
	/// </summary>
	public class RXE_Store_Division : AbstractModel
	{

		// Member variables
		private int _seqNum;
		/// <summary>
		/// The underscore fields hold the values last loaded or saved, and Save compares the
		/// properties against them to find changed columns.
		/// </summary>
		private int _store;
		private string _division;
		private bool _banded;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		// Database logger
		private static readonly Logger LOG = LogManager.GetLogger(typeof(RXE_Store_Division).FullName);

		// Database info
		public static readonly string TABLE = "RXE_Store_Division";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_Division = "Division";
		public static readonly string CN_Banded = "Banded";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly int DIVISION_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// Base for every select query
		internal static string BASE_QUERY = @"SELECT [RXE_Store_Division].[SeqNum],[RXE_Store_Division].[Store],[RXE_Store_Division].[Division],[RXE_Store_Division].[Banded],[RXE_Store_Division].[InsertedBy],[RXE_Store_Division].[InsertedDateTime],[RXE_Store_Division].[LastChangedBy],[RXE_Store_Division].[LastChangedDateTime] FROM [dbo].[RXE_Store_Division] WITH(NOLOCK) ";

		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		public RXE_Store_Division() : base()
		{
			// Each value goes to both the property and its cached field, so a new object starts
			// with nothing marked as changed.
			SeqNum = _seqNum = 0;
			Store = _store = 0;
			Division = _division = "";
			Banded = _banded = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="rxe_store_division">The object to copy</param>
		/// <param name="clearPrimaryKey">Copy the primary key on false</param>
		public RXE_Store_Division(RXE_Store_Division rxe_store_division, bool clearPrimaryKey = true) : this()
		{
			if (rxe_store_division != null)
			{
				// By default the key stays 0, so saving the copy inserts a new row instead of
				// updating the source row.
				if (!clearPrimaryKey) SeqNum = _seqNum = rxe_store_division.SeqNum;
				Store = _store = rxe_store_division.Store;
				Division = _division = rxe_store_division.Division;
				Banded = _banded = rxe_store_division.Banded;
				InsertedBy = _insertedBy = rxe_store_division.InsertedBy;
				InsertedDateTime = _insertedDateTime = rxe_store_division.InsertedDateTime;
				LastChangedBy = _lastChangedBy = rxe_store_division.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = rxe_store_division.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// This constructor allows data to be pulled from the database. Default scope is internal.
		/// </summary>
		/// <param name="rs">The result set (data reader) to pull data from in the order of the base query</param>
		internal RXE_Store_Division(SqlDataReader rs) : this()
		{
			// Init must read columns in the order of BASE_QUERY, since it reads by position (0 =
			// SeqNum through 7 = LastChangedDateTime).
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Initialize values from the reader
		/// </summary>
		/// <param name="rs">The data reader</param>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			Store = _store = rs.GetInt32(1);
			// GetString and GetBoolean throw on a database NULL, so these columns must be non-null
			// in every row read.
			Division = _division = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Banded = _banded = rs.GetBoolean(3);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}

		#endregion


		#region Merge

		/// <summary>
		/// Merge data from another instance of this model.
		/// </summary>
		/// <param name="rxe_store_division">The instance of RXE_Store_Division to merge from</param>
		public void Merge(RXE_Store_Division rxe_store_division)
		{
			if (rxe_store_division != null)
			{
				// SeqNum is not merged, so the merged object keeps its own row identity.
				Store = rxe_store_division.Store;
				Division = rxe_store_division.Division;
				Banded = rxe_store_division.Banded;
				InsertedBy = rxe_store_division.InsertedBy;
				InsertedDateTime = rxe_store_division.InsertedDateTime;
				LastChangedBy = rxe_store_division.LastChangedBy;
				LastChangedDateTime = rxe_store_division.LastChangedDateTime;
			}
			// This runs even when the source is null.
			AddOnInit(false);
		}

		#endregion


		#region Properties

		/// <summary>
		/// This is the SeqNum property of the class. (int)
		/// </summary>
		public int SeqNum
		{
			get;
			internal set;
		}

		/// <summary>
		/// This is the Store property of the class. (int)
		/// </summary>
		public int Store
		{
			get;
			set;
		}

		/// <summary>
		/// This is the Division property of the class. (string)
		/// </summary>
		public string Division
		{
			get;
			set;
		}

		/// <summary>
		/// This is the Banded property of the class. (bool)
		/// </summary>
		public bool Banded
		{
			get;
			set;
		}

		/// <summary>
		/// This is the InsertedBy property of the class. (string)
		/// </summary>
		public string InsertedBy
		{
			get;
			internal set;
		}

		/// <summary>
		/// This is the InsertedDateTime property of the class. (DateTime?)
		/// </summary>
		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		/// <summary>
		/// This is the LastChangedBy property of the class. (string)
		/// </summary>
		public string LastChangedBy
		{
			get;
			internal set;
		}

		/// <summary>
		/// This is the LastChangedDateTime property of the class. (DateTime?)
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		#endregion


		#region Properties - Overriden


		/// <summary>
		/// Exists in database test
		/// </summary>
		public override bool ExistsInDatabase
		{
			// A key of 0 means the row has not been inserted; any other value is taken as an
			// existing row.
			get { return SeqNum != 0; }
		}

		/// <summary>
		/// Shortcut for testing if the insert or update operation is needed in Save()
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// When there is no Friendly Name set, this is used in the OperationResponseList when 
		/// performing operations against this object.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// When there is no Friendly Name set, this is used in the OperationResponseList when 
		/// performing operations against this object.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		#endregion


		#region Methods

		/// <summary>
		/// If SeqNum is 0, perform: INSERT
		/// Otherwise, perform: UPDATE
		/// </summary>
		/// <param name="skipValidation">If false (default), Data Validation performed</param>
		/// <returns>OperationResponseList (Success is determined by IsError property</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList rtnOperation = null;
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						rtnOperation = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(rtnOperation, skipValidation);

						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							rtnOperation.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!rtnOperation.IsError)
						{
							bool first = true;
							bool needUpdate = false;

							cmd.CommandText = "UPDATE [dbo].[RXE_Store_Division] SET ";

							if (Store != _store)
							{
								cmd.CommandText += (!first ? "," : "") + @"[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", Store);
								needUpdate = true;
								first = false;
							}
							// This is an ordinal string comparison, so a change only in letter
							// case or trailing spaces still triggers an update.
							if (Division != _division)
							{
								cmd.CommandText += (!first ? "," : "") + @"[Division]=@Division";
								SqlHelper.AddWithValue(cmd, "@Division", System.Data.SqlDbType.VarChar, DIVISION_SIZE, EvalSqlString(false, true, Division));
								needUpdate = true;
								first = false;
							}
							if (Banded != _banded)
							{
								cmd.CommandText += (!first ? "," : "") + @"[Banded]=@Banded";
								SqlHelper.AddWithValue(cmd, "@Banded", Banded);
								needUpdate = true;
								first = false;
							}

							cmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
	
							// The row is matched on the LastChangedDateTime last read, so if
							// another writer has changed the row since, no row matches. A null
							// value must be tested with IS NULL, because "= NULL" never matches in
							// SQL.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When nothing changed, the incomplete "SET  WHERE" text is never run
							// and no result is added, though PostSave still runs.
							if (needUpdate)
							{
								// One affected row is expected. Zero rows means the row was
								// deleted or changed since it was read.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								rtnOperation.AddResult("Save", response);
								if (!response.IsError) Refresh();
							}

							PostSave(rtnOperation, skipValidation);
						}
					}
					else
					{
						rtnOperation = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(rtnOperation, skipValidation);
						
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							rtnOperation.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!rtnOperation.IsError)
						{
							cmd.CommandText = @"INSERT INTO [dbo].[RXE_Store_Division] ([Store],[Division],[Banded]) VALUES (@Store,@Division,@Banded)";
							SqlHelper.AddWithValue(cmd, "@Store", Store);
							SqlHelper.AddWithValue(cmd, "@Division", System.Data.SqlDbType.VarChar, DIVISION_SIZE, EvalSqlString(false, true, Division));
							SqlHelper.AddWithValue(cmd, "@Banded", Banded);

							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							rtnOperation.AddResult("Save", response);

							if (!response.IsError)
							{
								// The new identity must be set before Refresh, because Refresh
								// looks the row up by SeqNum.
								SeqNum = response.Identity;
								Refresh();
							}

							PostSave(rtnOperation, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If the exception is thrown before the response list is created, one is created
				// here to carry it.
				if (rtnOperation == null) rtnOperation = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				rtnOperation.AddResult("Save", ex);
			}

			return rtnOperation;
		}

		/// <summary>
		/// Refreshes the object from the database using SeqNum.
		/// </summary>
		/// <returns>True if successful, false otherwise</returns>
		public override bool Refresh()
		{
			bool rtn = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// When no row matches, the fields are left as they were and false is
						// returned.
						if (rs.Read())
						{
							Init(rs);
							rtn = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				rtn = false;
			}

			return rtn;
		}

		#endregion


		#region Static retrieval methods

		/// <summary>
		/// Retrieves RXE_Store_Division Model from the database using SeqNum.
		/// </summary>
		/// <param name="SeqNum">Numeric Key</param>
		/// <returns>The Model object, or null if an error occurs</returns>
		public static RXE_Store_Division Get(int SeqNum)
		{
			RXE_Store_Division rtn = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read()) rtn = new RXE_Store_Division(rs);
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				rtn = null;
			}

			return rtn;
		}

		/// <summary>
		/// Retrieves a list of RXE_Store_Division Models from the database using SeqNum.
		/// </summary>
		/// <param name="SeqNum">A list of table keys</param>
		/// <returns>List of Model objects, or empty list if an error occured</returns>
		public static List<RXE_Store_Division> Get(List<int> SeqNum)
		{
			List<RXE_Store_Division> rtn = new List<RXE_Store_Division>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read()) rtn.Add(new RXE_Store_Division(rs));
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				rtn = new List<RXE_Store_Division>();
			}

			return rtn;
		}

		#endregion


		/// <summary>
		/// Reset the properties of the object to the cached values
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Store = _store;
			Division = _division;
			Banded = _banded;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// If SeqNum isn't 0, performs: DELETE
		/// </summary>
		/// <param name="skipValidation">If false (default), Data Validation performed</param>
		/// <returns>OperationResponseList (Success is determined by IsError property</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// SeqNum is not checked here; with 0 the DELETE matches no row.
			OperationResponseList rtnOperation = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						rtnOperation.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!rtnOperation.IsError)
					{
						cmd.CommandText = @"DELETE FROM [dbo].[RXE_Store_Division] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						rtnOperation.AddResult("Delete", response);

						// PostDelete runs whether or not the delete succeeded.
						PostDelete(rtnOperation);

						if (!response.IsError)
						{
							// Only the key and audit fields are cleared. Store, Division and
							// Banded are kept, so a later Save inserts them as a new row.
							SeqNum = _seqNum = 0;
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
				rtnOperation.AddResult("Delete", ex);
			}

			return rtnOperation;
		}

		/// <summary>
		/// Returns the object name: RXE_Store_Division
		/// </summary>
		/// <returns>Returns the object name: RXE_Store_Division</returns>
		public override string ToString()
		{
			return "RXE_Store_Division";
		}

		/// <summary>
		/// Tests for equality by using SeqNum
		/// </summary>
		/// <param name="obj">The object to compare to</param>
		/// <returns>True if its a RXE_Store_Division with the same SeqNum</returns>
		public override bool Equals(object obj)
		{
			// Two unsaved objects both have SeqNum 0, so they compare equal and share a hash code.
			return obj != null && obj is RXE_Store_Division && ((RXE_Store_Division)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Use the SeqNum to generate the hash code
		/// </summary>
		/// <returns>The has code</returns>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
	}
}
