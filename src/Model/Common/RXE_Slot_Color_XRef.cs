using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

using NLog;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Model class for RXE_Slot_Color_XRef
	/// </summary>
	public class RXE_Slot_Color_XRef : AbstractModel
	{

		// Member variables
		private int _seqNum;
		/// <summary>
		/// The underscore fields hold the values last loaded or saved, and Save compares the
		/// properties against them to find changed columns.
		/// </summary>
		private int _rXE_SlotSeqNum;
		private int _colorSeqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		// Database logger
		private static readonly Logger LOG = LogManager.GetLogger(typeof(RXE_Slot_Color_XRef).FullName);

		// Database info
		public static readonly string TABLE = "RXE_Slot_Color_XRef";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_RXE_SlotSeqNum = "RXE_SlotSeqNum";
		public static readonly string CN_ColorSeqNum = "ColorSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		// Base for every select query
		internal static string BASE_QUERY = @"SELECT [RXE_Slot_Color_XRef].[SeqNum],[RXE_Slot_Color_XRef].[RXE_SlotSeqNum],[RXE_Slot_Color_XRef].[ColorSeqNum],[RXE_Slot_Color_XRef].[InsertedBy],[RXE_Slot_Color_XRef].[InsertedDateTime],[RXE_Slot_Color_XRef].[LastChangedBy],[RXE_Slot_Color_XRef].[LastChangedDateTime] FROM [dbo].[RXE_Slot_Color_XRef] WITH(NOLOCK) ";

		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		public RXE_Slot_Color_XRef() : base()
		{
			// Each value goes to both the property and its cached field, so a new object starts
			// with nothing marked as changed.
			SeqNum = _seqNum = 0;
			RXE_SlotSeqNum = _rXE_SlotSeqNum = 0;
			ColorSeqNum = _colorSeqNum = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="rxe_slot_color_xref">The object to copy</param>
		/// <param name="clearPrimaryKey">Copy the primary key on false</param>
		public RXE_Slot_Color_XRef(RXE_Slot_Color_XRef rxe_slot_color_xref, bool clearPrimaryKey = true) : this()
		{
			if (rxe_slot_color_xref != null)
			{
				// By default the key stays 0, so saving the copy inserts a new row instead of
				// updating the source row.
				if (!clearPrimaryKey) SeqNum = _seqNum = rxe_slot_color_xref.SeqNum;
				RXE_SlotSeqNum = _rXE_SlotSeqNum = rxe_slot_color_xref.RXE_SlotSeqNum;
				ColorSeqNum = _colorSeqNum = rxe_slot_color_xref.ColorSeqNum;
				InsertedBy = _insertedBy = rxe_slot_color_xref.InsertedBy;
				InsertedDateTime = _insertedDateTime = rxe_slot_color_xref.InsertedDateTime;
				LastChangedBy = _lastChangedBy = rxe_slot_color_xref.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = rxe_slot_color_xref.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// This constructor allows data to be pulled from the database. Default scope is internal.
		/// </summary>
		/// <param name="rs">The result set (data reader) to pull data from in the order of the base query</param>
		internal RXE_Slot_Color_XRef(SqlDataReader rs) : this()
		{
			// Init must read columns in the order of BASE_QUERY, since it reads by position (0 =
			// SeqNum through 6 = LastChangedDateTime).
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
			RXE_SlotSeqNum = _rXE_SlotSeqNum = rs.GetInt32(1);
			ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
			// GetString throws on a database NULL, so these columns must be non-null in every row
			// read.
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		}

		#endregion


		#region Merge

		/// <summary>
		/// Merge data from another instance of this model.
		/// </summary>
		/// <param name="rxe_slot_color_xref">The instance of RXE_Slot_Color_XRef to merge from</param>
		public void Merge(RXE_Slot_Color_XRef rxe_slot_color_xref)
		{
			if (rxe_slot_color_xref != null)
			{
				// SeqNum is not merged, so the merged object keeps its own row identity.
				RXE_SlotSeqNum = rxe_slot_color_xref.RXE_SlotSeqNum;
				ColorSeqNum = rxe_slot_color_xref.ColorSeqNum;
				InsertedBy = rxe_slot_color_xref.InsertedBy;
				InsertedDateTime = rxe_slot_color_xref.InsertedDateTime;
				LastChangedBy = rxe_slot_color_xref.LastChangedBy;
				LastChangedDateTime = rxe_slot_color_xref.LastChangedDateTime;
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
		/// This is the RXE_SlotSeqNum property of the class. (int)
		/// </summary>
		public int RXE_SlotSeqNum
		{
			get;
			set;
		}

		/// <summary>
		/// This is the ColorSeqNum property of the class. (int)
		/// </summary>
		public int ColorSeqNum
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
							// The first changed column gets no leading comma; each later one is
							// prefixed with ",".
							bool first = true;
							bool needUpdate = false;

							cmd.CommandText = "UPDATE [dbo].[RXE_Slot_Color_XRef] SET ";

							// Only columns that differ from the cached values are written. If both
							// changed, the SQL becomes "SET
							// [RXE_SlotSeqNum]=@RXE_SlotSeqNum,[ColorSeqNum]=@ColorSeqNum".
							if (RXE_SlotSeqNum != _rXE_SlotSeqNum)
							{
								cmd.CommandText += (!first ? "," : "") + @"[RXE_SlotSeqNum]=@RXE_SlotSeqNum";
								SqlHelper.AddWithValue(cmd, "@RXE_SlotSeqNum", RXE_SlotSeqNum);
								needUpdate = true;
								first = false;
							}
							if (ColorSeqNum != _colorSeqNum)
							{
								cmd.CommandText += (!first ? "," : "") + @"[ColorSeqNum]=@ColorSeqNum";
								SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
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
								// Refresh reloads the row, including the audit columns and
								// timestamp, so the next Save checks against the new
								// LastChangedDateTime.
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
							// Only the two key columns are inserted; the audit columns are left to
							// the database and read back by Refresh.
							cmd.CommandText = @"INSERT INTO [dbo].[RXE_Slot_Color_XRef] ([RXE_SlotSeqNum],[ColorSeqNum]) VALUES (@RXE_SlotSeqNum,@ColorSeqNum)";
							SqlHelper.AddWithValue(cmd, "@RXE_SlotSeqNum", RXE_SlotSeqNum);
							SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);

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
		/// Retrieves RXE_Slot_Color_XRef Model from the database using SeqNum.
		/// </summary>
		/// <param name="SeqNum">Numeric Key</param>
		/// <returns>The Model object, or null if an error occurs</returns>
		public static RXE_Slot_Color_XRef Get(int SeqNum)
		{
			RXE_Slot_Color_XRef rtn = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read()) rtn = new RXE_Slot_Color_XRef(rs);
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
		/// Retrieves a list of RXE_Slot_Color_XRef Models from the database using SeqNum.
		/// </summary>
		/// <param name="SeqNum">A list of table keys</param>
		/// <returns>List of Model objects, or empty list if an error occured</returns>
		public static List<RXE_Slot_Color_XRef> Get(List<int> SeqNum)
		{
			List<RXE_Slot_Color_XRef> rtn = new List<RXE_Slot_Color_XRef>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE ";
					// With an empty key list the IN clause decides the result; any query error is
					// logged and gives an empty list.
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read()) rtn.Add(new RXE_Slot_Color_XRef(rs));
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				rtn = new List<RXE_Slot_Color_XRef>();
			}

			return rtn;
		}

		#endregion


		/// <summary>
		/// Reset the properties of the object to the cached values
		/// </summary>
		public void ResetFromCached()
		{
			// This discards unsaved edits, restoring the values last loaded or saved.
			SeqNum = _seqNum;
			RXE_SlotSeqNum = _rXE_SlotSeqNum;
			ColorSeqNum = _colorSeqNum;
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
						cmd.CommandText = @"DELETE FROM [dbo].[RXE_Slot_Color_XRef] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						rtnOperation.AddResult("Delete", response);

						// PostDelete runs whether or not the delete succeeded.
						PostDelete(rtnOperation);

						if (!response.IsError)
						{
							// Only the key and audit fields are cleared. RXE_SlotSeqNum and
							// ColorSeqNum are kept, so a later Save inserts them as a new row.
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
		/// Returns the object name: RXE_Slot_Color_XRef
		/// </summary>
		/// <returns>Returns the object name: RXE_Slot_Color_XRef</returns>
		public override string ToString()
		{
			return "RXE_Slot_Color_XRef";
		}

		/// <summary>
		/// Tests for equality by using SeqNum
		/// </summary>
		/// <param name="obj">The object to compare to</param>
		/// <returns>True if its a RXE_Slot_Color_XRef with the same SeqNum</returns>
		public override bool Equals(object obj)
		{
			// Two unsaved objects both have SeqNum 0, so they compare equal and share a hash code.
			return obj != null && obj is RXE_Slot_Color_XRef && ((RXE_Slot_Color_XRef)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Use the SeqNum to generate the hash code
		/// </summary>
		/// <returns>The has code</returns>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Get the data validator for validating the state of the object in respect to the database
		/// </summary>
		/// <returns>The data validator</returns>
		public override IDataValidator GetDataValidator()
		{
			return new RXE_Slot_Color_XRefValidator(this);
		}

		/// <summary>
		/// Select the XRef Table for records that match the Slot key.
		/// </summary>
		/// <param name="SlotSeqNum">Slot key key</param>
		/// <returns>The Model Object or null</returns>
		public static List<RXE_Slot_Color_XRef> GetList(int SlotSeqNum)
		{
			List<RXE_Slot_Color_XRef> rtn = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [RXE_SlotSeqNum] = @SlotSeqNum";
					SqlHelper.AddWithValue(cmd, "@SlotSeqNum", SlotSeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// When no rows match, this returns null, not an empty list, and callers
						// must check for null.
						if (rs.HasRows)
						{
							rtn = new List<RXE_Slot_Color_XRef>();
							while (rs.Read())
							{
								rtn.Add(new RXE_Slot_Color_XRef(rs));
							}
						}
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
		/// Select the XRef Table for records that match the Slot keys in the list.
		/// </summary>
		/// <param name="SlotSeqNums">List of Slot keys</param>
		/// <returns>The list of Model Objects or null</returns>
		public static List<RXE_Slot_Color_XRef> GetList(List<int> SlotSeqNums)
		{
			// On error this returns null, unlike Get(List<int>), which returns an empty list.
			List<RXE_Slot_Color_XRef> rtn = new List<RXE_Slot_Color_XRef>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[RXE_SlotSeqNum]", SlotSeqNums);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							rtn.Add(new RXE_Slot_Color_XRef(rs));
						}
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
		/// Determine if the RXE_Color is used in the display table
		/// </summary>
		/// <param name="ColorSeqNum">RXE_Color SeqNum</param>
		/// <returns>True if used, false otherwise</returns>
		public static bool InDisplay(int ColorSeqNum)
		{
			bool rtn = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "Select Count(*) FROM [dbo].[RXE_Slot_Color_XRef] WITH (NOLOCK) WHERE [ColorSeqNum] = @ColorSeqNum";
					SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);

					// Any count above 0 means the color is linked to at least one slot. On error
					// the result is false, the same as "not used".
					if (SqlHelper.ExecuteScalar<int>(cmd, 0) > 0)
					{
						rtn = true;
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
	}
}
