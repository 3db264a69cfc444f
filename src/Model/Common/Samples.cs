using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{

	/// <summary>
	/// Data record for one row of the Samples table. The underscore fields hold the values last
	/// read from or written to the database, and the public properties hold the working values that
	/// Save compares against them.
	/// </summary>
	public class Samples : AbstractModel
	{
		
		/// <summary>
		/// Where log data goes
		/// </summary>
		private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Name of table in database.
		/// </summary>
		public static readonly String TABLE = "Samples";

		/// <summary>
		/// Database Column Names.
		/// </summary>
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_Sample = "Sample";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Database Column Lengths
		/// </summary>
		public static readonly int SAMPLE_SIZE = 15;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Common start to queries
		/// </summary>
		internal static String BASE_QUERY =
				"SELECT"
						+ " [Samples].[SeqNum],"
						+ "[Samples].[Sample],"
						+ "[Samples].[InsertedBy],"
						+ "[Samples].[InsertedDateTime],"
						+ "[Samples].[LastChangedBy],"
						+ "[Samples].[LastChangedDateTime]"
						+ " FROM [dbo].[Samples] WITH(NOLOCK) ";
		
		
		public int SeqNum {get; internal set;}
		
		/// <summary>
		/// Cached key. A value of 0 means the record has not been inserted, which ExistsInDatabase
		/// relies on.
		/// </summary>
		private int _seqNum = 0;
		

		private String _sample;
		
		
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		public String Sample { get; set; }

		public String InsertedBy {get; internal set;}

		public DateTime? InsertedDateTime {get; internal set;}

		public String LastChangedBy {get; internal set;}

		public DateTime? LastChangedDateTime {get; internal set;}

		// ==================================
		// START CONSTRUCTORS
			
		public Samples()
		  : base()
		{
			SeqNum = _seqNum = 0;


			// The chained assignment sets the property, the cached field and the property again,
			// so the working copy and the cache both start as empty strings.
			Sample = _sample = Sample = "";
			InsertedBy = _insertedBy = InsertedBy = "";
			InsertedDateTime = _insertedDateTime = InsertedDateTime = null;
			LastChangedBy = _lastChangedBy = LastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = LastChangedDateTime = null;
			
			// The argument is true only for a freshly built record. The copy, reader and merge
			// paths call it again with false once the values are filled.
			AddOnInit(true);
		}
		
		/// <summary>
		/// Copy constructor. By default the key is left at 0, so saving the copy inserts a new row
		/// instead of updating the source row.
		/// </summary>
		public Samples(Samples samples, bool clearPrimaryKey = true)
		  : this()
		{
			if (samples != null)
			{
				if (!clearPrimaryKey)
				{
					// The key is kept only when asked. The copy then counts as existing and its
					// Save updates the same row.
					SeqNum = _seqNum = samples.SeqNum;
				}
				Sample = _sample = samples.Sample;
				InsertedBy = _insertedBy = samples.InsertedBy;
				InsertedDateTime = _insertedDateTime = samples.InsertedDateTime;
				LastChangedBy = _lastChangedBy = samples.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = samples.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Constructor for database result data
		/// </summary>
		/// <param name="rs">database result data</param>
		internal Samples(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			// Reading the columns by position ties this method to the column order in BASE_QUERY.
			// Adding or reordering a selected column means changing these indexes as well.
			Sample = _sample = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
			InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
			LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
		}

		/// <summary>
		/// Copies working values only. The cached fields and SeqNum stay as they were, so a later
		/// Save still compares Sample against the last value read.
		/// </summary>
		public void Merge(Samples samples)
		{
			if (samples != null)
			{
				Sample = samples.Sample;
				InsertedBy = samples.InsertedBy;
				InsertedDateTime = samples.InsertedDateTime;
				LastChangedBy = samples.LastChangedBy;
				LastChangedDateTime = samples.LastChangedDateTime;
			}
			AddOnInit(false);
		}

// END CONSTRUCTORS
// ==================================
		
		public override bool ExistsInDatabase
		{
			get
			{
				// The key is 0 until an insert returns an identity or a row is read. It goes back
				// to 0 after a successful delete.
				return SeqNum != 0;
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
		/// Default Identity for user displays
		/// </summary>
		public override String DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Default Name for user displays
		/// </summary>
		public override String DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Inserts or updates database record.
		///
		/// notes:
		///  1. this gets called from lots of places, not just the
		///     views, so do not change any of the model values.  this is not the
		///     place to do something like "trim all values" or "truncate all 
		///     strings"
		///  2. the updates should always be "current values in web pages" back
		///     to the database.  the only danger with this is when a user sets a
		///     "NotNullableProperty=null" on the view.  the model will catch this.
		/// </summary>
		/// <returns>Model response with error found or not</returns>
		/// <param name="skipValidation">If set to <c>true</c> is skip validation.</param>
		public override OperationResponseList Save(Boolean skipValidation = false)
		{
			OperationResponseList modelResponse = null;
			Zenlavo.Model.Validation.IDataValidator validator = null;

			try
			{
				// perform update
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						// validate update input
						modelResponse = new OperationResponseList(Zenlavo.Model.ModelOperation.Update, skipValidation, this);
						
						PreSave(modelResponse, skipValidation);
						
						if(!skipValidation)
						{
							validator = GetDataValidator();
							modelResponse.Validation = validator.Validate(ModelOperation.Update);
							
						}
						
						if(!modelResponse.IsError)
						{

							// isFirst controls the comma between SET items. With only Sample
							// handled it is always true when read, but it keeps the pattern in
							// place if more columns are added.
							Boolean isFirst = true;
							Boolean doUpdate = false;

							cmd.CommandText = "UPDATE"
									+ " [dbo].[Samples]"
									+ " SET ";
							// Only changed columns are written. If Sample equals the cached value,
							// doUpdate stays false and no statement is sent.
							if (Sample != _sample)
							{
								cmd.CommandText += ((!isFirst) ? "," : "") + "[Sample]=@Sample";
								SqlHelper.AddWithValue(cmd, "@Sample", SqlDbType.VarChar, SAMPLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Sample));
								doUpdate = true;
								isFirst = false;
							}

							cmd.CommandText += " WHERE"
								+ " [SeqNum]=@SeqNum "
								;
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// Optimistic concurrency check. The row is updated only if its
							// LastChangedDateTime still matches the value read earlier, with NULL
							// compared using IS NULL. If another writer changed the row, no row
							// matches.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							
							if (doUpdate)
							{
								// The 1 is passed as the expected count of affected rows. A
								// concurrency mismatch affects 0 rows.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								modelResponse.AddResult("Save", response);
								if (!response.IsError)
								{
									// Re-reading the row picks up the values the database set,
									// such as the audit columns, and resets the cache. The next
									// Save then sees no pending change.
									Refresh();
								}
							}

							// PostSave runs even when nothing changed and no update was sent.
							PostSave(modelResponse, skipValidation);
						}
					}
					// insert
					else
					{
						// validate insert input
						modelResponse = new OperationResponseList(Zenlavo.Model.ModelOperation.Insert, skipValidation, this);
						
						PreSave(modelResponse, skipValidation);
						
						if(!skipValidation)
						{
							validator = GetDataValidator();
							modelResponse.Validation = validator.Validate(ModelOperation.Insert);
						}
						
						if(!modelResponse.IsError)
						{
							
							// insert record
							cmd.CommandText = "INSERT INTO [dbo].[Samples]"
									+ " ("
											+ "[Sample]"
											+ ")"
									+ " VALUES"
									+ " ("
											+ "@Sample"
											+ ")";
							
							SqlHelper.AddWithValue(
									cmd, "@Sample", SqlDbType.VarChar, SAMPLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Sample));
							
							// The new row's identity becomes SeqNum. The Refresh that follows then
							// loads the stored row under that key.
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							modelResponse.AddResult("Save", response);
							if (!response.IsError)
							{
								SeqNum = response.Identity;
								Refresh();
							}

							PostSave(modelResponse, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// If the exception is thrown before the update or insert branch assigns
				// modelResponse, for example while DbLogon.SqlCommand is being obtained, a
				// list is created here to carry it.
				if (modelResponse == null) modelResponse = new OperationResponseList(ExistsInDatabase ? Zenlavo.Model.ModelOperation.Update : Zenlavo.Model.ModelOperation.Insert, skipValidation, this);
				modelResponse.AddResult("Save", e);
			}

			return modelResponse;
		}



		/// <summary>
		/// Refreshes from database.
		/// </summary>
		/// <returns>True or false if refresh worked.</returns>
		public override Boolean Refresh()
		{
			// Returns false both when no row matches SeqNum and when the query throws. The
			// object's values are left unchanged in either case.
			Boolean foundRecord = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY
							+ "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(
							cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							foundRecord = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				foundRecord = false;
			}

			return foundRecord;
		}



		/// <summary>
		/// Loads a existing record from database.
		/// </summary>
		/// <returns>Loaded Samples, else NULL</returns>
		/// <param name="SeqNum">Where clause.</param>
		public static Samples Get(int SeqNum)
		{
			// Returns null when no row has this key or the query fails. Callers cannot tell the
			// two cases apart.
			Samples samples = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY
							+ "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(
							cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							samples = new Samples(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				samples = null;
			}

			return samples;
		}



		/// <summary>
		/// Gets all Samples for a list of int.
		/// </summary>
		/// <returns>All objects with values in final.</returns>
		/// <param name="SeqNum">Search items.</param>
		public static List<Samples> Get(List<int> SeqNum)
		{
			List<Samples> foundList = new List<Samples>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					const string sqlParam = "@Param";
					const string sqlColumn = "[SeqNum]";
					// Builds the IN list on [SeqNum] from the given keys. Keys with no row are
					// skipped, and any failure produces an empty list.
					SqlHelper.AddSqlInClause(cmd, sqlParam, sqlColumn, SeqNum, false, false);
	
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							foundList.Add(new Samples(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				foundList = new List<Samples>();
			}
			return foundList;
		}

		/// <summary>
		/// Resets from cached.
		/// </summary>
		public void ResetFromCached()
		{
			// Discards unsaved edits by restoring the values last read from or written to the
			// database.
			SeqNum = _seqNum;
			Sample = _sample;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes Samples in database as defined by this.
		/// </summary>
		/// <returns>Modelresponse with error or not.</returns>
		/// <param name="skipValidation">If set to <c>true</c> is skip validation.</param>
		public override OperationResponseList Delete(Boolean skipValidation = false)
		{
			// validate update input
			OperationResponseList modelResponse = new OperationResponseList(Zenlavo.Model.ModelOperation.Delete, skipValidation, this);
			
			Zenlavo.Model.Validation.IDataValidator validator = null;
			
			
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					
					if(!skipValidation)
					{
						validator = GetDataValidator();
						modelResponse.Validation = validator.Validate(ModelOperation.Delete);
					}
					
					if(!modelResponse.IsError)
					{
						cmd.CommandText = "DELETE"
								+ " FROM [dbo].[Samples]"
								+ " WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(
								cmd, "@SeqNum", SeqNum);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						modelResponse.AddResult("Delete", response);
						// PostDelete is called whether or not the delete succeeded, so any
						// override has to check the response itself.
						PostDelete(modelResponse);
						if (!response.IsError)
						{
							// Sample is not cleared. After a successful delete the object looks
							// new, so a later Save inserts it again with the same Sample.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				modelResponse.AddResult("Delete", e);
			}

			return modelResponse;
		}

		public override String ToString()
		{
			return "Samples";
		}

		public override Boolean Equals(object obj)
		{
			Boolean equal = (obj != null) && (obj is Samples);
			// Identity is SeqNum only. Every unsaved record has key 0, so all unsaved records
			// compare equal, and the hash changes once an insert assigns a key.
			equal = equal && (((Samples)obj).SeqNum == SeqNum);

			return equal;
		}

		public override Int32 GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		
	}
}
