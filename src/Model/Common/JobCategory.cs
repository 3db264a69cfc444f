/*
 * Maps rows of the JobCategory table to objects, and loads, inserts, updates and deletes them.
 * Each row has a SeqNum key, a Description and audit columns. Every loader builds instances
 * through the SqlDataReader constructor and Init, which fill both the public properties and the
 * private cached fields. Save, Refresh and ResetFromCached use the cached fields as the last known
 * database state. Save sends an UPDATE only when Description differs from its cached value, and it
 * guards the update with LastChangedDateTime. After a successful save, Refresh reloads the row.
 */
#region

using Zenlavo.Model.Validation.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;

#endregion

namespace Zenlavo.Model.Common
{
    public class JobCategory : AbstractModel
    {
        #region Logger

        private static readonly Logger LOG = LogManager.GetLogger(typeof(JobCategory).FullName);

        #endregion Logger

        #region Table Name Constants

        public static readonly string TABLE = "JobCategory";

        #endregion Table Name Constants

        #region Column Name Constants

		public static readonly string CN_SeqNum = "SeqNum";
		/// <summary>
		/// The column behind the Description property is named JOBCATEGORY, so SQL text must use
		/// this constant or that literal, never the property name.
		/// </summary>
		public static readonly string CN_Description = "JOBCATEGORY";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        #endregion

        #region Column Size Constants
        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;
        
		#endregion Column Size Constants

        #region Cached Values

        /// <summary>
        /// The cached fields mirror the properties as last read from or written to the database;
        /// the properties hold the caller's working values.
        /// </summary>
        private int _seqNum;
        private string _description;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion Cached Values

        #region Query pieces

        /// <summary>
        /// The trailing space lets callers append a WHERE clause directly. WITH(NOLOCK) reads
        /// without waiting on locks, so results may include uncommitted rows.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            $"[{TABLE}].[SeqNum]," +
            $"[{TABLE}].[{CN_Description}]," +
            $"[{TABLE}].[{CN_InsertedBy}]," +
            $"[{TABLE}].[{CN_InsertedDateTime}]," +
            $"[{TABLE}].[{CN_LastChangedBy}]," +
            $"[{TABLE}].[{CN_LastChangedDateTime}] " +
            "FROM [dbo].[JobCategory] WITH(NOLOCK) ";

        #endregion Query pieces

        #region Get Methods

        /// <summary>
        /// Returns every row unfiltered; any failure is logged and an empty list is returned, never
        /// a partial one.
        /// </summary>
        public static List<JobCategory> GetAll()
		{
			List<JobCategory> jobcategorys = new List<JobCategory>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY;

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							jobcategorys.Add(new JobCategory(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				jobcategorys = new List<JobCategory>();
			}
			return jobcategorys;
		}

        #endregion Get Methods

        #region Validation

        public override Validation.IDataValidator GetDataValidator()
        {
            return new JobCategoryValidator(this);
        }

        #endregion Validation

        #region Constructors

        /// <summary>
        /// Property and cached field are set together, so a new object starts with no pending
        /// change; Description "" and SeqNum 0 mark it as unsaved.
        /// </summary>
        public JobCategory()
		{
			SeqNum = _seqNum = 0;
            Description = _description = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        //can be used for deep copying a jobcategory object
        public JobCategory(JobCategory jobcategory, bool clearPrimaryKey = true) : this()
        {
            if (jobcategory != null)
            {
                // By default the key is left at 0, so the copy counts as new and a Save inserts it
                // as a separate row.
                if (!clearPrimaryKey) SeqNum = _seqNum = jobcategory.SeqNum;
                Description = _description = jobcategory.Description;
                InsertedBy = _insertedBy = jobcategory.InsertedBy;
                InsertedDateTime = _insertedDateTime = jobcategory.InsertedDateTime;
                LastChangedBy = _lastChangedBy = jobcategory.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = jobcategory.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        internal JobCategory(SqlDataReader rs) : this()
		{
			Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Overwrites both properties and cached values from the current reader row, discarding any
        /// unsaved edits. Nullable dates go through SqlHelper.GetNullableDate, while the string
        /// columns are read with GetString.
        /// </summary>
        private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(rs.GetOrdinal(CN_SeqNum));
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(rs.GetOrdinal(CN_Description)));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(rs.GetOrdinal(CN_InsertedBy)));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, rs.GetOrdinal(CN_InsertedDateTime));
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(rs.GetOrdinal(CN_LastChangedBy)));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, rs.GetOrdinal(CN_LastChangedDateTime));
        }

        #endregion Constructors

        #region Merge

        /// <summary>
        /// Copies every value except SeqNum into the properties only and leaves the cached fields
        /// alone, so a later Save still sees the merged Description as a change against the old
        /// cached value.
        /// </summary>
        public void Merge(JobCategory jobcategory)
        {
            if (jobcategory != null)
            {
                Description = jobcategory.Description;
                InsertedBy = jobcategory.InsertedBy;
                InsertedDateTime = jobcategory.InsertedDateTime;
                LastChangedBy = jobcategory.LastChangedBy;
                LastChangedDateTime = jobcategory.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion Merge

        #region IModel interface implementation

        public int SeqNum {
			get; internal set;
		}

		public string Description {
			get;set;
		}

        public string InsertedBy {
            get; internal set;
        }

        public DateTime? InsertedDateTime {
            get; internal set;
        }

        public string LastChangedBy {
            get; internal set;
        }

        public DateTime? LastChangedDateTime {
            get; internal set;
        }

        /// <summary>
        /// A SeqNum of 0 is the only sign of an unsaved object; Save chooses INSERT or UPDATE from
        /// this.
        /// </summary>
        public override bool ExistsInDatabase => SeqNum != 0;

        public override bool IsInsert => !ExistsInDatabase;

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName => TABLE;

        /// <summary>
        /// Returns a response list rather than throwing; PreSave runs before validation, and
        /// PostSave runs only when validation raises no error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponse = null;
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationResponse, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponse.IsError)
                        {
                            // The comma flag would separate further SET columns; with Description
                            // as the only updatable column, no comma is ever emitted.
                            bool commasNotNeeded = true;
                            bool update = false;

                            cmd.CommandText = "UPDATE [dbo].[JobCategory] SET ";
							// Only Description is compared with its cached value. For example,
							// changing "Welding" to "Welding & Cutting" yields UPDATE
							// [dbo].[JobCategory] SET [JOBCATEGORY]=@JOBCATEGORY WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
							if (Description != _description)
							{
								cmd.CommandText += (commasNotNeeded ? "" : ",") + "[JOBCATEGORY]=@JOBCATEGORY";
								SqlHelper.AddWithValue(cmd, "@JOBCATEGORY", System.Data.SqlDbType.Char, 50, EvalSqlString(false, true, Description));
								update = true;
								commasNotNeeded = false;
							}

							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// Matching on the LastChangedDateTime held by this object means the
							// row is not updated if its stored timestamp no longer matches that
							// value.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";

							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When nothing changed, no statement runs and no Save result is added,
							// but PostSave is still called below.
							if (update) {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponse.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    Refresh();
                                }
                            }
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponse, skipValidation);


                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponse.IsError)
                        {

                            // Only the description is written; Refresh afterwards reloads the new
                            // row, including audit columns this statement does not set.
                            cmd.CommandText = "INSERT INTO [dbo].[JobCategory] ([JOBCATEGORY]) VALUES (@JOBCATEGORY)";
							SqlHelper.AddWithValue(cmd, "@JOBCATEGORY", System.Data.SqlDbType.Char, 50, EvalSqlString(false, true, Description));
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponse.AddResult("Save", response);
							if (!response.IsError)
							{
                                // The identity returned by the insert becomes the key, which turns
                                // later Saves into updates.
                                SeqNum = response.Identity;
                                Refresh();
							}

							PostSave(operationResponse, skipValidation);
						}
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An exception can occur before the response list exists, so one is created here,
                // with the operation chosen from the current key.
                if (operationResponse == null)
                {
                    operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponse.AddResult("Save", ex);
            }
            return operationResponse;
        }

        /// <summary>
        /// Reloads by SeqNum and returns false both when no row matches and on error; in those
        /// cases the object keeps its current values.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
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
		/// Returns null both when the key is not found and when the query fails, so callers cannot
		/// tell the two apart.
		/// </summary>
		public static JobCategory Get(int SeqNum)
	    {
            JobCategory jobcategory = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            jobcategory = new JobCategory(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                jobcategory = null;
            }
            return jobcategory;
        }

		/// <summary>
		/// AddSqlInClause completes the WHERE clause that the preceding line leaves open. Any
		/// failure is logged and yields an empty list.
		/// </summary>
		public static List<JobCategory> Get(List<int> SeqNum)
		{
			List<JobCategory> jobcategory = new List<JobCategory>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							jobcategory.Add(new JobCategory(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				jobcategory = new List<JobCategory>();
			}
			return jobcategory;
		}

		/// <summary>
		/// Discards unsaved edits by copying the cached database values back into the properties.
		/// </summary>
		public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Description = _description;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
		}

        /// <summary>
        /// Unlike Save, the response list is created up front, so the catch block can always append
        /// the exception.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponse.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[JobCategory] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						operationResponse.AddResult("Delete", response);
                        // PostDelete runs whether or not the delete itself reported an error.
                        PostDelete(operationResponse);
                        if (!response.IsError)
                        {
                            // Clearing the key makes the object count as unsaved again.
                            // Description is kept, so a later Save would insert it as a new row.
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
                operationResponse.AddResult("Delete", ex);
            }
            return operationResponse;
        }

        public override string ToString()
        {
            return "JobCategory";
        }
        /// <summary>
        /// Equality uses only SeqNum, so any two unsaved instances, both with key 0, compare equal
        /// regardless of Description.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is JobCategory && ((JobCategory)obj).SeqNum == SeqNum;
        }
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion IModel interface implementation
    }
}
