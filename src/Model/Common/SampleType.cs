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
	/// Data record for one row of the SampleType table. It mirrors Samples, adds lookups by
	/// description, and clears references to a deleted type.
	/// </summary>
	public class SampleType : AbstractModel
	{
		
		/// <summary>
		/// Where log data goes
		/// </summary>
		private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Name of table in database.
		/// </summary>
		public static readonly String TABLE = "SampleType";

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
						+ " [SampleType].[SeqNum],"
						+ "[SampleType].[Sample],"
						+ "[SampleType].[InsertedBy],"
						+ "[SampleType].[InsertedDateTime],"
						+ "[SampleType].[LastChangedBy],"
						+ "[SampleType].[LastChangedDateTime]"
						+ " FROM [dbo].[SampleType] WITH(NOLOCK) ";
		
		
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
			
		public SampleType()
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
			
			AddOnInit(true);
		}
		
		/// <summary>
		/// Copy constructor. By default the key is left at 0, so saving the copy inserts a new row.
		/// </summary>
		public SampleType(SampleType sampletype, bool clearPrimaryKey = true)
		  : this()
		{
			if (sampletype != null)
			{
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = sampletype.SeqNum;
				}
				Sample = _sample = sampletype.Sample;
				InsertedBy = _insertedBy = sampletype.InsertedBy;
				InsertedDateTime = _insertedDateTime = sampletype.InsertedDateTime;
				LastChangedBy = _lastChangedBy = sampletype.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = sampletype.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Constructor for database result data
		/// </summary>
		/// <param name="rs">database result data</param>
		internal SampleType(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			// The column indexes must follow the column order in BASE_QUERY.
			Sample = _sample = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
			InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
			LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
		}

		/// <summary>
		/// Copies working values only. The cached fields and SeqNum stay as they were, so Save
		/// still compares Sample against the last value read.
		/// </summary>
		public void Merge(SampleType sampletype)
		{
			if (sampletype != null)
			{
				Sample = sampletype.Sample;
				InsertedBy = sampletype.InsertedBy;
				InsertedDateTime = sampletype.InsertedDateTime;
				LastChangedBy = sampletype.LastChangedBy;
				LastChangedDateTime = sampletype.LastChangedDateTime;
			}
			AddOnInit(false);
		}

// END CONSTRUCTORS
// ==================================
		
		public override bool ExistsInDatabase
		{
			get
			{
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

							Boolean isFirst = true;
							Boolean doUpdate = false;

							cmd.CommandText = "UPDATE"
									+ " [dbo].[SampleType]"
									+ " SET ";
							// Only a changed Sample is written. When nothing differs, no statement
							// is sent, but PostSave still runs.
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

							// Optimistic concurrency check. The row matches only if
							// LastChangedDateTime is unchanged since it was read, with NULL
							// handled by IS NULL. A concurrent change leaves 0 rows affected, and
							// the 1 passed below is the expected count.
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
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								modelResponse.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloads the audit columns set by the database and resets the
									// cache to the saved values.
									Refresh();
								}
							}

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
							cmd.CommandText = "INSERT INTO [dbo].[SampleType]"
									+ " ("
											+ "[Sample]"
											+ ")"
									+ " VALUES"
									+ " ("
											+ "@Sample"
											+ ")";
							
							SqlHelper.AddWithValue(
									cmd, "@Sample", SqlDbType.VarChar, SAMPLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Sample));
							
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							modelResponse.AddResult("Save", response);
							if (!response.IsError)
							{
								// The returned identity becomes the key before Refresh, which
								// needs it to find the new row.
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
				// If the exception is thrown before either branch assigns modelResponse, a list
				// is created here to carry it.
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
		/// <returns>Loaded SampleType, else NULL</returns>
		/// <param name="SeqNum">Where clause.</param>
		public static SampleType Get(int SeqNum)
		{
			SampleType sampletype = null;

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
							sampletype = new SampleType(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				sampletype = null;
			}

			return sampletype;
		}



		/// <summary>
		/// Gets all SampleType for a list of int.
		/// </summary>
		/// <returns>All objects with values in final.</returns>
		/// <param name="SeqNum">Search items.</param>
		public static List<SampleType> Get(List<int> SeqNum)
		{
			List<SampleType> foundList = new List<SampleType>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					const string sqlParam = "@Param";
					const string sqlColumn = "[SeqNum]";
					SqlHelper.AddSqlInClause(cmd, sqlParam, sqlColumn, SeqNum, false, false);
	
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							foundList.Add(new SampleType(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				foundList = new List<SampleType>();
			}
			return foundList;
		}

		/// <summary>
		/// Resets from cached.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Sample = _sample;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes SampleType in database as defined by this.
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
								+ " FROM [dbo].[SampleType]"
								+ " WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(
								cmd, "@SeqNum", SeqNum);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						modelResponse.AddResult("Delete", response);
						// For SampleType, PostDelete is what clears references in other tables. It
						// runs before the local fields are reset, so SeqNum still holds the
						// deleted key when it is used.
						PostDelete(modelResponse);
						if (!response.IsError)
						{
							// Sample is kept, so saving this object again inserts a new row with a
							// new key.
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
			return "SampleType";
		}

		public override Boolean Equals(object obj)
		{
			Boolean equal = (obj != null) && (obj is SampleType);
			// Equality is by key only. All unsaved records have key 0 and compare equal.
			equal = equal && (((SampleType)obj).SeqNum == SeqNum);

			return equal;
		}

		public override Int32 GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		
		public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
		{
			return new SampleTypeValidator(this);
		}
	
/// <summary>
		/// Gets all SampleType entries.
		/// </summary>
		/// <returns>All SampleType entries in database.</returns>
		public static List<SampleType> List()
		{
			// Unlike the other readers, this method has no try/catch, so database errors reach the
			// caller instead of producing an empty list.
			List<SampleType> foundList = new List<SampleType>();
			
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY
								+ " ORDER BY [Sample] ASC";
						
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while (rs.Read())
					{
						foundList.Add(new SampleType(rs));
					}
				}
				
			}
			return foundList;
		}

		/// <summary>
		/// Loads a existing record from database.
		/// </summary>
		/// <returns>Loaded SampleType, else NULL.</returns>
		/// <param name="desc">Where clause field.</param>
		public static SampleType Get(String desc)
		{
			// If several rows share the description, the first row the reader returns is used, and
			// no order is given for it. Returns null when nothing matches or the query fails.
			SampleType sampletype = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY
							+ "WHERE [Sample]=@Sample";
					SqlHelper.AddWithValue(cmd, "@Sample", desc);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							sampletype = new SampleType(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				sampletype = null;
			}

			return sampletype;
		}

		/// <summary>
        /// Get seqnum for sampletype.
        /// </summary>
        public static int GetSeqnumFromDesc(string desc)
        {
            // Returns 0 when no type has this description. Since 0 is never a stored key here, it
            // serves as "not found".
            int seqnum = 0;
            
			SampleType  st = Get(desc);
			if(st != null)
			{
				seqnum = st.SeqNum;
			}
            
            return seqnum;
        }
	
        /// <summary>
        /// Reads only the description for a key. The empty string passed to ExecuteScalar is the
        /// default result, and there is no try/catch here.
        /// </summary>
        public static string Verbose(int seqnum)
        {
            string s = ""; 
            using (SqlCommand cmdMain = DbLogon.SqlCommand)
            {
                cmdMain.CommandText =
                    "Select Sample from SampleType Where SeqNum = @seqnum";
                SqlHelper.AddWithValue(cmdMain, "@seqnum", seqnum);

                s = SqlHelper.ExecuteScalar<string>(cmdMain, "");
            }

            return s; 
        }

	  /// <summary>
	  /// Runs only after a delete without errors. It clears references to this SampleType key from
	  /// PriceList, using SeqNum before Delete resets it to 0.
	  /// </summary>
	  protected override void PostDelete(OperationResponseList mr)
	  {
	  	if (!mr.IsError)
	  	{
			Zenlavo.BusinessLogic.Products.SupportTableHelper.RemoveRefsToDeletedRecord("SampleType", "PriceList", SeqNum);
	  	}
	  }
	
	}
}
