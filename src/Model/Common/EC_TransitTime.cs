using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using System.Data.SqlClient;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// One row of EC_TransitTime, keyed by the identity SeqNum. The properties hold the current
	/// values, and the underscore fields keep the values last read from the database, which are
	/// used for change detection and for reset.
	/// </summary>
	public class EC_TransitTime : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_TransitTime).FullName);

		private int _seqNum;
		private string _senderID;
		private int _store;
		private string _prCode;
		private int _promiseDateAdjust;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		///  The sql table name = "EC_TransitTime"
		/// </summary>
		public static readonly string TABLE = @"EC_TransitTime"; 
		/// <summary>
		///  The sql column name = "SeqNum"
		/// </summary>
		public static readonly string CN_SeqNum = @"SeqNum"; 
		/// <summary>
		///  The sql column name = "SenderID"
		/// </summary>
		public static readonly string CN_SenderID = @"SenderID"; 
		/// <summary>
		///  The sql column name = "Store"
		/// </summary>
		public static readonly string CN_Store = @"Store"; 
		/// <summary>
		///  The sql column name = "PrCode"
		/// </summary>
		public static readonly string CN_PrCode = @"PrCode"; 
		/// <summary>
		///  The sql column name = "PromiseDateAdjust"
		/// </summary>
		public static readonly string CN_PromiseDateAdjust = @"PromiseDateAdjust"; 
		/// <summary>
		///  The sql column name = "InsertedBy"
		/// </summary>
		public static readonly string CN_InsertedBy = @"InsertedBy"; 
		/// <summary>
		///  The sql column name = "InsertedDateTime"
		/// </summary>
		public static readonly string CN_InsertedDateTime = @"InsertedDateTime"; 
		/// <summary>
		///  The sql column name = "LastChangedBy"
		/// </summary>
		public static readonly string CN_LastChangedBy = @"LastChangedBy"; 
		/// <summary>
		///  The sql column name = "LastChangedDateTime"
		/// </summary>
		public static readonly string CN_LastChangedDateTime = @"LastChangedDateTime"; 
		/// <summary>
		///  The sql column SenderID's length.[15]
		/// </summary>
		public static readonly int SENDERID_SIZE = 15;
		/// <summary>
		///  The sql column PrCode's length.[2]
		/// </summary>
		public static readonly int PRCODE_SIZE = 2;
		/// <summary>
		///  The sql column InsertedBy's length.[100]
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		///  The sql column LastChangedBy's length.[100]
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#region Constructors

		/// <summary>
		///  Used to default initialize
		/// </summary>
		public EC_TransitTime()
			: base()
		{ 
			//initialize all vars
			SeqNum = _seqNum = 0;
			// The empty-string defaults stay within the column sizes: 15 for SenderID, 2 for
			// PrCode and 100 for the audit names.
			SenderID = _senderID = ""; //size=15
			Store = _store = 0;
			PrCode = _prCode = ""; //size=2
			PromiseDateAdjust = _promiseDateAdjust = 0;
			InsertedBy = _insertedBy = ""; //size=100
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = ""; //size=100
			LastChangedDateTime = _lastChangedDateTime = null;

			//allow overriding or custom defaults
			AddOnInit(true);
		}

		/// <summary>
		///  Used to init from an existing model
		/// </summary>
		public EC_TransitTime(EC_TransitTime ec_transittime, bool clearPrimaryKey = true)
			: this()
		{
			if (ec_transittime != null)
			{
				// With the default clearPrimaryKey=true, SeqNum stays 0, so saving the copy
				// inserts a new row instead of updating the source row.
				if (!clearPrimaryKey) SeqNum = _seqNum = ec_transittime.SeqNum;
				SenderID = _senderID = ec_transittime.SenderID;
				Store = _store = ec_transittime.Store;
				PrCode = _prCode = ec_transittime.PrCode;
				PromiseDateAdjust = _promiseDateAdjust = ec_transittime.PromiseDateAdjust;
				InsertedBy = _insertedBy = ec_transittime.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_transittime.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_transittime.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_transittime.LastChangedDateTime;

				//allow overriding or custom defaults
				AddOnInit(false);
			}
		}
		#endregion

		#region Alt Constructors

		/// <summary>
		///  Used to automatically init from a reader
		/// </summary>
		internal EC_TransitTime(SqlDataReader rs)
			: this()
		{
			//init from db
			Init(rs);

			//allow applying custom init
			AddOnInit(false);
		}

		/// <summary>
		///  Used to do the actual reader init
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// The ordinals 0 to 8 must match the column order of BASE_QUERY; reordering either one
			// alone misreads the columns.
			SeqNum = _seqNum = rs.GetInt32(0);
			SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Store = _store = rs.GetInt32(2);
			PrCode = _prCode = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			PromiseDateAdjust = _promiseDateAdjust = rs.GetInt32(4);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);

		}
		#endregion

		#region Methods

		/// <summary>
		/// Copies every column except SeqNum into the properties only. The snapshot is left alone,
		/// so a following Save updates this record's row with the merged differences.
		/// </summary>
		public void Merge(EC_TransitTime ec_transittime)
		{
			if (ec_transittime != null)
			{
				SenderID = ec_transittime.SenderID;
				Store = ec_transittime.Store;
				PrCode = ec_transittime.PrCode;
				PromiseDateAdjust = ec_transittime.PromiseDateAdjust;
				InsertedBy = ec_transittime.InsertedBy;
				InsertedDateTime = ec_transittime.InsertedDateTime;
				LastChangedBy = ec_transittime.LastChangedBy;
				LastChangedDateTime = ec_transittime.LastChangedDateTime;
			}

			//allow applying custom init
			AddOnInit(false);
		}
		#endregion

		#region Properties

		public int SeqNum { get; internal set; }
		public string SenderID { get; set; }
		public int Store { get; set; }
		public string PrCode { get; set; }
		public int PromiseDateAdjust { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// SeqNum 0 marks a record not yet stored; a nonzero value comes from the database identity
		/// on insert or from a read.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return this.SeqNum != 0;
			}
		}
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}
		/// <summary>
		/// The identity is just the SeqNum as text, so it is "0" for a record that has not been
		/// saved yet.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		#endregion

		#region Insert and Update methods

		/// <summary>
		///  Used to insert and update into the db
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList res = null;
			IDataValidator validation = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//determine if inserting or updatin
					if (ExistsInDatabase)
					{
						res = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation, so anything it changes is validated and
						// then compared against the snapshot.
						PreSave(res, skipValidation);
						if (!skipValidation)
						{
							validation = GetDataValidator();
							res.Validation = validation.Validate(ModelOperation.Update);
						}

						if (!res.IsError)
						{
							// first stays true until the first changed column is appended, so only
							// later columns get a leading comma. For example, if only Store and
							// PrCode changed, the SQL reads "SET [Store]=@Store,[PrCode]=@PrCode".
							bool first = true;
							bool modified = false;
							cmd.CommandText = @"UPDATE [dbo].[EC_TransitTime] SET ";
							// Each property is compared with the underscore snapshot taken at load
							// or Refresh, so only columns the caller actually changed are written.
							if (SenderID != _senderID)
							{
								cmd.CommandText += (!first ? "," : "") + "[SenderID]=@SenderID";
								SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, AbstractBaseModel.EvalSqlString(false, true, SenderID));
								modified = true;
								first = false;
							}
							if (Store != _store)
							{
								cmd.CommandText += (!first ? "," : "") + "[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", Store);
								modified = true;
								first = false;
							}
							if (PrCode != _prCode)
							{
								cmd.CommandText += (!first ? "," : "") + "[PrCode]=@PrCode";
								SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrCode));
								modified = true;
								first = false;
							}
							if (PromiseDateAdjust != _promiseDateAdjust)
							{
								cmd.CommandText += (!first ? "," : "") + "[PromiseDateAdjust]=@PromiseDateAdjust";
								SqlHelper.AddWithValue(cmd, "@PromiseDateAdjust", PromiseDateAdjust);
								modified = true;
								first = false;
							}
							//LastChanged fields are updated automatically, not manually
							cmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The WHERE clause also matches the LastChangedDateTime loaded with
							// this record, so if another writer has changed the row since it was
							// loaded, no row matches and the update touches nothing.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no column differs from the loaded snapshot, no statement is run
							// and no Refresh happens, but PostSave is still called below.
							if (modified) //do not save if no changes are made
							{
								// The 1 is the row count this update is expected to touch; a
								// concurrent change that leaves zero matching rows is reported
								// through rtn rather than silently ignored.
								SqlResponse rtn = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								res.AddResult(@"Save", rtn);
								if (!rtn.IsError)
								{
									//refetch from db (in case a trigger changed anything)
									Refresh();
								}
							}
							PostSave(res, skipValidation);

						}
					}
					else
					{
						res = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(res, skipValidation);
						if (!skipValidation)
						{
							validation = GetDataValidator();
							res.Validation = validation.Validate(ModelOperation.Insert);
						}

						if (!res.IsError)
						{
							// Only the four business columns are written; the Inserted and
							// LastChanged values are read back afterwards by Refresh.
							cmd.CommandText = @"INSERT INTO [dbo].[EC_TransitTime] ([SenderID],[Store],[PrCode],[PromiseDateAdjust]) VALUES (@SenderID,@Store,@PrCode,@PromiseDateAdjust)";
							SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, AbstractBaseModel.EvalSqlString(false, true, SenderID));
							SqlHelper.AddWithValue(cmd, "@Store", Store);
							SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrCode));
							SqlHelper.AddWithValue(cmd, "@PromiseDateAdjust", PromiseDateAdjust);
							SqlResponse rtn = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							res.AddResult(@"Save", rtn);
							if (!rtn.IsError)
							{
								// SeqNum must be set from the new identity before Refresh, because
								// Refresh looks the row up by SeqNum.
								SeqNum = rtn.Identity;

								//refetch from db (in case a trigger changed anything)
								Refresh();
							}
							PostSave(res, skipValidation);

						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				if (res == null) res = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				res.AddResult(@"Save", ex);
			}
			return res;
		}

		#endregion

		#region Refresh methods

		/// <summary>
		///  Used to refetch the values from the database server
		/// </summary>
		public override bool Refresh()
		{
			bool ret = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// If the row no longer exists, this returns false and leaves the current
						// values as they were.
						if (rs.Read())
						{
							// Init resets both the properties and the snapshot, so after a
							// successful Refresh nothing counts as changed.
							Init(rs);
							ret = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ret = false;
			}
			return ret;
		}
		#endregion

		#region static Get methods
		/// <summary>
		///  Used to fetch a model from db, returns null if not found
		/// </summary>
		public static EC_TransitTime Get(int SeqNum)
		{
			EC_TransitTime model = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							model = new EC_TransitTime(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// Null means either that no row was found or that the query failed; the failure is
				// only logged.
				model = null;
			}
			return model;
		}
		/// <summary>
		///  Used to fetch models from db for the given foreign key, 
		///  returns an empty list if not found
		/// </summary>
		public static List<EC_TransitTime> Get(List<int> SeqNum)
		{
			List<EC_TransitTime> list = new List<EC_TransitTime>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE ";
					// Expands the list of ids into an IN clause on SeqNum.
					SqlHelper.AddSqlInClause(cmd, @"@Param", @"[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new EC_TransitTime(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// A failed query also yields an empty list, so callers cannot tell an error apart
				// from no matches.
				list = new List<EC_TransitTime>();
			}
			return list;
		}
		#endregion

		#region ResetFromCached methods

		/// <summary>
		///  Used to reset the values of this model from the last
		///  cached values in the database - does not call a fetch
		///  to the database
		/// </summary>
		public void ResetFromCached()
		{
			// Restores the values from the last load, Refresh or save without querying the
			// database; changes made since then are discarded.
			SeqNum = _seqNum;
			SenderID = _senderID;
			Store = _store;
			PrCode = _prCode;
			PromiseDateAdjust = _promiseDateAdjust;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion

		#region base static query
		/// <summary>
		/// The trailing space is needed because callers append "WHERE ..." directly to this string.
		/// </summary>
		internal static string @BASE_QUERY = @"SELECT [EC_TransitTime].[SeqNum],[EC_TransitTime].[SenderID],[EC_TransitTime].[Store],[EC_TransitTime].[PrCode],[EC_TransitTime].[PromiseDateAdjust],[EC_TransitTime].[InsertedBy],[EC_TransitTime].[InsertedDateTime],[EC_TransitTime].[LastChangedBy],[EC_TransitTime].[LastChangedDateTime] FROM [dbo].[EC_TransitTime] WITH(NOLOCK) ";
		#endregion

		#region Delete methods

		/// <summary>
		///  Used to delete this model from the database
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList res = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validation = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validation = GetDataValidator();
						res.Validation = validation.Validate(ModelOperation.Delete);
					}

					if (!res.IsError)
					{
						cmd.CommandText = @"DELETE FROM [dbo].[EC_TransitTime] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse rtn = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						res.AddResult("Delete", rtn);

						// PostDelete runs whether or not the delete succeeded.
						PostDelete(res);

						if (!rtn.IsError)
						{
							// After a successful delete, SeqNum returns to 0 and the audit fields
							// are cleared, so a later Save inserts the business values as a new
							// row.
							SeqNum = 0;
							_seqNum = 0;
							_insertedBy = "";
							InsertedBy = "";
							_insertedDateTime = null;
							InsertedDateTime = null;
							_lastChangedBy = "";
							LastChangedBy = "";
							_lastChangedDateTime = null;
							LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				res.AddResult("Delete", ex);
			}
			return res;
		}
		#endregion

		#region ToString

		public override string ToString()
		{
			return @"EC_TransitTime";
		}
		#endregion

		#region Equals

		/// <summary>
		/// Equality uses only SeqNum, so any two records not yet saved, both with SeqNum 0, compare
		/// equal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null
				&& obj is EC_TransitTime
				&& ((EC_TransitTime)obj).SeqNum == this.SeqNum;
		}

		/// <summary>
		/// The hash code follows Equals and uses only SeqNum; it changes when an insert assigns the
		/// identity, so a record should not be held in a hashed collection across Save.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion

	}
}
