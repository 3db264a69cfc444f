using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NLog;
using System.Data.SqlClient;
using Zenlavo.Database;
using System.Data;
using Zenlavo.Utility;
using System.Xml.Serialization;
using Zenlavo.Model.Validation;
using Newtonsoft.Json;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// This entity represents the SV_Survey table in the database.
    /// </summary>
    public class SV_Survey : AbstractModel  
    {
        /// <summary>
        /// Logger shared by all instances; every caught database exception is written here before
        /// being turned into a result or a default return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SV_Survey).FullName);
        
        public static readonly string TABLE = "SV_Survey";

        // field definition constants
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Target = "Target";
        public static readonly string CN_Value = "Value";
        public static readonly string CN_Name = "Name";
        public static readonly string CN_Order = "Order";
        public static readonly string CN_FirstQuestion = "FirstQuestion";
        public static readonly string CN_Type = "Type";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// A size of -1 is passed as the VarChar length for these columns, which SqlClient treats
        /// as varchar(max).
        /// </summary>
        public static readonly int TARGET_SIZE = -1;
        public static readonly int VALUE_SIZE = -1;
        public static readonly int NAME_SIZE = -1;
        public static readonly int TYPE_SIZE = -1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        
        // base SELECT for standard queries
        //
        internal static string BASE_QUERY = "SELECT " +
			"[SV_Survey].[SeqNum]," +
			"[SV_Survey].[Target]," +
			"[SV_Survey].[Value]," +
			"[SV_Survey].[Name]," +
			"[SV_Survey].[Order]," +
			"[SV_Survey].[FirstQuestion]," +
			"[SV_Survey].[Type]," +
			"[SV_Survey].[InsertedBy]," +
			"[SV_Survey].[InsertedDateTime]," +
			"[SV_Survey].[LastChangedBy]," +
			"[SV_Survey].[LastChangedDateTime] " +
            "FROM [dbo].[SV_Survey] WITH(NOLOCK) ";
		
		// keep a clean copy of the data for resetting
		//
		int _seqNum = 0;
		/// <summary>
		/// Each underscore field holds the value last loaded or saved. Save compares the public
		/// property against it to decide which columns go into the UPDATE, and ResetFromCached
		/// copies it back.
		/// </summary>
		string _target = "";
		string _value = "";
		string _name = "";
		int _order = 0;
		int _firstQuestion = 0;
		string _type = "";
		string _insertedBy = "";
		DateTime? _insertedDateTime = null;
		string _lastChangedBy = "";
		DateTime? _lastChangedDateTime = null;
		

        /// <summary>
        /// Default constructor for SV_Survey.  Initializes all fields to their default values.
        /// </summary>
        public SV_Survey() 
        {
			// Property and cache are set together, so a new instance starts with no pending
			// changes. SeqNum 0 marks it as not yet in the database.
			SeqNum = _seqNum = 0;
			Target = _target = "";
			Value = _value = "";
			Name = _name = "";
			Order = _order = 0;
			FirstQuestion = _firstQuestion = 0;
			Type = _type = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			
            AddOnInit(true);
        }
		
        /// <summary>
        /// Copy constructor for SV_Survey.  This is a deep copy of the target.
        /// </summary>
        /// <param name="sv_survey">The SV_Survey to copy.  When null, the default values are kept.</param>
        /// <param name="clearPrimaryKey">Optional parameter that when true will clear the primary key field(s)(if present).  Defaults to true.</param>
        public SV_Survey(SV_Survey sv_survey, bool clearPrimaryKey = true) : 
			this()
        {
            if (sv_survey != null)
            {
                // With the default clearPrimaryKey, SeqNum stays 0, so saving the copy inserts a
                // new row instead of updating the source row.
                if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = sv_survey.SeqNum;
				}
				// The cache is copied along with the values, so the copy has no pending changes
				// relative to the source.
				Target = _target = sv_survey.Target;
				Value = _value = sv_survey.Value;
				Name = _name = sv_survey.Name;
				Order = _order = sv_survey.Order;
				FirstQuestion = _firstQuestion = sv_survey.FirstQuestion;
				Type = _type = sv_survey.Type;
				InsertedBy = _insertedBy = sv_survey.InsertedBy;
				InsertedDateTime = _insertedDateTime = sv_survey.InsertedDateTime;
				LastChangedBy = _lastChangedBy = sv_survey.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = sv_survey.LastChangedDateTime;
				
                AddOnInit(false);
            }
        }
		
        /// <summary>
        /// Builds a new SV_Survey from the current row in a SqlDataReader.
        /// </summary>
        /// <param name="rs">The SqlDataReader holding the current resultset, already positioned on the desired row.</param>
        internal SV_Survey(SqlDataReader rs)
            : this()
        {
            // Init fills both properties and cache, so a freshly read record saves nothing until a
            // property is changed.
            Init(rs);
            AddOnInit(false);
        }
        
		private void Init(SqlDataReader rs) 
		{
			// Reads by ordinal, so the reader must come from a query shaped like BASE_QUERY.
			SeqNum = _seqNum = rs.GetInt32((int)ResultSetIndex.SV_Survey.SeqNum);
			Target = _target = Utilities.EvalStringIgnoreTab(rs.GetString((int)ResultSetIndex.SV_Survey.Target, ""));
			Value = _value = Utilities.EvalStringIgnoreTab(rs.GetString((int)ResultSetIndex.SV_Survey.Value, ""));
			Name = _name = Utilities.EvalStringIgnoreTab(rs.GetString((int)ResultSetIndex.SV_Survey.Name, ""));
			Order = _order = rs.GetInt32((int)ResultSetIndex.SV_Survey.Order);
			FirstQuestion = _firstQuestion = rs.GetInt32((int)ResultSetIndex.SV_Survey.FirstQuestion);
			Type = _type = Utilities.EvalStringIgnoreTab(rs.GetString((int)ResultSetIndex.SV_Survey.Type, ""));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString((int)ResultSetIndex.SV_Survey.InsertedBy, ""));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, (int)ResultSetIndex.SV_Survey.InsertedDateTime);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString((int)ResultSetIndex.SV_Survey.LastChangedBy, ""));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, (int)ResultSetIndex.SV_Survey.LastChangedDateTime);
		}
		
        /// <summary>
        /// Performs a merge of the specified SV_Survey into this instance by replacing
        /// the values of our non-primary key fields and our modified fields(if applicable)
        /// with those in the specified instance. 
        /// </summary>
        /// <param name="sv_survey">The instance to merge into this instance.</param>
        public void Merge(SV_Survey sv_survey)
        {
            // Only the properties are replaced and the cache is left alone, so merged values that
            // differ from the loaded ones are written by the next Save. SeqNum is never taken from
            // the other instance.
            if (sv_survey != null)
            {
						Target = sv_survey.Target;
						Value = sv_survey.Value;
						Name = sv_survey.Name;
						Order = sv_survey.Order;
						FirstQuestion = sv_survey.FirstQuestion;
						Type = sv_survey.Type;
						InsertedBy = sv_survey.InsertedBy;
						InsertedDateTime = sv_survey.InsertedDateTime;
						LastChangedBy = sv_survey.LastChangedBy;
						LastChangedDateTime = sv_survey.LastChangedDateTime;
            }
								
			AddOnInit(false);
        }
		
		#region get/set methods for all fields
		#region SeqNum
		
		/// <summary>
		/// Gets or sets the SeqNum primary key.
		/// </summary>
		public int SeqNum { get; internal set; }
		#endregion
		
		#region Target

		/// <summary>
		/// Gets or sets the value of the Target property.
		/// </summary>
		/// <remarks>
		///	This property may be null.
		/// </remarks>
		public string Target { get; set; }
		#endregion
		#region Value

		/// <summary>
		/// Gets or sets the value of the Value property.
		/// </summary>
		/// <remarks>
		///	This property may be null.
		/// </remarks>
		public string Value { get; set; }
		#endregion
		#region Name

		/// <summary>
		/// Gets or sets the value of the Name property.
		/// </summary>
		/// <remarks>
		///	This property may be null.
		/// </remarks>
		public string Name { get; set; }
		#endregion
		#region Order

		/// <summary>
		/// Gets or sets the value of the Order property.
		/// </summary>
		public int Order { get; set; }
		#endregion
		#region FirstQuestion

		/// <summary>
		/// Gets or sets the value of the FirstQuestion property.
		/// </summary>
		public int FirstQuestion { get; set; }
		#endregion
		#region Type

		/// <summary>
		/// Gets or sets the value of the Type property.
		/// </summary>
		/// <remarks>
		///	This property may be null.
		/// </remarks>
		public string Type { get; set; }
		#endregion
		#region InsertedBy
		
		/// <summary>
		/// Gets the InsertedBy auditing field.
		/// </summary>
		/// <remarks>
		///	This property may be null.
		/// </remarks>
		public string InsertedBy { get; internal set; }
		#endregion
		#region InsertedDateTime
		
		/// <summary>
		/// Gets the InsertedDateTime auditing field.
		/// </summary>
		/// <remarks>
		///	This property may be null.
		/// </remarks>
		public DateTime? InsertedDateTime { get; internal set; }
		#endregion
		#region LastChangedBy
		
		/// <summary>
		/// Gets the LastChangedBy auditing field.
		/// </summary>
		/// <remarks>
		///	This property may be null.
		/// </remarks>
		public string LastChangedBy { get; internal set; }
		#endregion
		#region LastChangedDateTime
		
		/// <summary>
		/// Gets the LastChangedDateTime auditing field.
		/// </summary>
		/// <remarks>
		///	This property may be null.
		/// </remarks>
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion
		#endregion
		
		#region behavior
		
        /// <summary>
        /// Any nonzero SeqNum counts as persisted, so Save chooses between UPDATE and INSERT on
        /// this alone.
        /// </summary>
        public override bool ExistsInDatabase 
        { 
            get { return this.SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
		
		public override string DefaultFriendlyIdentity
		{
			get
			{
				string str = string.Empty;
				
				str = this.SeqNum.ToString();
				
				return str;
			}
        }
		
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

        #region CRUD Methods

        /// <summary>
        /// Saves this instance; if this instance does not already exist in the database, a insert will occur for it,
        /// otherwise an update of an existing instance will occur.  If the instance fails validation rules the
        /// returned OperationResponseList will contain a ValidationResult which further delineates the specific
        /// failed validation rule(s).
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList results = null;
            IDataValidator validator = null;

            try
            {
                // One command serves the whole save. Parameters are added to it as each changed
                // column is found.
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    //  if we exist in the database we need to do a update
                    //
                    if (this.ExistsInDatabase)
                    {
                        results = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(results, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            results.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A failed validation, or an error recorded by PreSave, skips the database
                        // write and PostSave.
                        if (!results.IsError)
                        {
                            // firstcol controls the comma before each SET item. changed records
                            // whether anything needs writing.
                            bool firstcol = true;
                            bool changed = false;

                            comm.CommandText = @"UPDATE [dbo].[SV_Survey] SET ";

                            // Only columns whose value differs from the cached copy are written.
                            // The audit columns never appear in this SET list.
                            if (Target != _target)
                            {
                                comm.CommandText += (firstcol ? "" : ",") + "[Target]=@Target";
                                SqlHelper.AddWithValue(comm, "@Target", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(false, true, Target));
                                changed = true;

                                firstcol = false;
                            }
							
                            if (Value != _value)
                            {
                                comm.CommandText += (firstcol ? "" : ",") + "[Value]=@Value";
                                SqlHelper.AddWithValue(comm, "@Value", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(false, true, Value));
                                changed = true;

                                firstcol = false;
                            }
							
                            if (Name != _name)
                            {
                                comm.CommandText += (firstcol ? "" : ",") + "[Name]=@Name";
                                SqlHelper.AddWithValue(comm, "@Name", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(false, true, Name));
                                changed = true;

                                firstcol = false;
                            }
							
                            if (Order != _order)
                            {
                                comm.CommandText += (firstcol ? "" : ",") + "[Order]=@Order";
                                SqlHelper.AddWithValue(comm, "@Order", Order);
                                changed = true;

                                firstcol = false;
                            }
							
                            if (FirstQuestion != _firstQuestion)
                            {
                                comm.CommandText += (firstcol ? "" : ",") + "[FirstQuestion]=@FirstQuestion";
                                SqlHelper.AddWithValue(comm, "@FirstQuestion", FirstQuestion);
                                changed = true;

                                firstcol = false;
                            }
							
                            if (Type != _type)
                            {
                                comm.CommandText += (firstcol ? "" : ",") + "[Type]=@Type";
                                SqlHelper.AddWithValue(comm, "@Type", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(false, true, Type));
                                changed = true;

                                firstcol = false;
                            }
							
							// The key and concurrency check are appended even when no column
							// changed. The command is then simply not run.
							comm.CommandText += " WHERE [SeqNum]=@SeqNum ";
							
							SqlHelper.AddWithValue(comm, "@SeqNum", SeqNum);
							
							// Optimistic concurrency: the row is updated only if
							// LastChangedDateTime still matches the value this instance loaded. If
							// another writer has changed it, zero rows match.
							if (LastChangedDateTime == null)
							{
								comm.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								comm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(comm, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
							
							if (changed)
							{
								// The expected row count is 1, so an update blocked by the
								// concurrency check, or made against a deleted row, is reported as
								// an error.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(comm, 1);
								results.AddResult("Save", sqlResponse);
								
								if (!sqlResponse.IsError)
								{
									// Reloading resets the cache and pulls in database-maintained
									// audit values, so a second Save with no edits writes nothing.
									Refresh();
								}
							}

							// PostSave runs whether or not a statement was executed and whether or
							// not it succeeded.
							PostSave(results, skipValidation);
                        }
                    }//  We need to do an insert because we do not already exist in the database
                    else
                    {
                        results = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(results, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            results.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!results.IsError)
                        {
                            // SeqNum and the audit columns are left out. The key comes back as the
                            // identity value, and the audit values are loaded by Refresh.
                            comm.CommandText = @"INSERT INTO [dbo].[SV_Survey] (" +
								"[Target]," +
								"[Value]," +
								"[Name]," +
								"[Order]," +
								"[FirstQuestion]," +
								"[Type]" +
								") VALUES (" +
								"@Target," +
								"@Value," +
								"@Name," +
								"@Order," +
								"@FirstQuestion," +
								"@Type" +
								")";
							
							SqlHelper.AddWithValue(comm, "@Target", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(false, true, Target));
							SqlHelper.AddWithValue(comm, "@Value", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(false, true, Value));
							SqlHelper.AddWithValue(comm, "@Name", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(false, true, Name));
							SqlHelper.AddWithValue(comm, "@Order", Order);
							SqlHelper.AddWithValue(comm, "@FirstQuestion", FirstQuestion);
							SqlHelper.AddWithValue(comm, "@Type", System.Data.SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(false, true, Type));
							
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(comm);
                            results.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
								// Setting SeqNum makes ExistsInDatabase true, so later saves take
								// the update path.
								SeqNum = sqlResponse.Identity;
								
                                Refresh();
                            }

                            PostSave(results, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
				// An exception can occur before results is created, for example while getting the
				// command, so a response list is built here to carry it.
				if (results == null)
				{
					results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				results.AddResult("Save", e);
            }
			
			return results;
        }
        
        /// <summary>
        /// Refreshes this instance from the database.
        /// </summary>
        /// <returns>True if this instance was refreshed from the database.  False if
        /// the refresh attempt failed.</returns>
        public override bool Refresh()
        {
            // Returns false both when the row is missing and when an error occurs. In either case
            // the current values are left untouched.
            bool retval = false;
            
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = SV_Survey.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    
                    SqlHelper.AddWithValue(comm, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            
                            retval = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                retval = false;
            }
            
            return retval;
        }
		
		/// <summary>
		/// Attempts to retrieve the specified instance from the database.
		/// </summary>
		/// <param name="SeqNum">The primary key of the SV_Survey to retrieve.</param>
		/// <returns>The SV_Survey from the database.  Null if it did not exist.</returns>
		public static SV_Survey Get(int SeqNum)
		{
			// Returns null both for a missing key and for a logged database error.
			SV_Survey retval = null;
			
			try
			{
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    
                    SqlHelper.AddWithValue(comm, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            retval = new SV_Survey(rs);
                        }
                    }
                }
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retval = null;
			}

			return retval;
		}
        
        /// <summary>
        /// Attempts to retrieve the instances specified by the given primary keys from the database.
        /// No exception is thrown if one of the given primary keys does not exist.
        /// </summary>
        /// <param name="SeqNum">The list of primary keys of instances to retrieve.</param>
        /// <returns>The instances from the database where they existed.</returns>
        public static List<SV_Survey> Get(List<int> SeqNum)
        {
            List<SV_Survey> retval = new List<SV_Survey>();
            
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = BASE_QUERY + "WHERE ";
                    
                    // Builds a parameterised IN list over the given keys. Keys with no row are
                    // simply absent from the result.
                    SqlHelper.AddSqlInClause(comm, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retval.Add(new SV_Survey(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On error, the result is an empty list rather than any rows read so far, so
                // failure looks the same as no matches.
                retval = new List<SV_Survey>();
            }

            return retval;
        }
        
        #endregion
        
        /// <summary>
        /// Discards unsaved edits by restoring the last loaded or saved values, including SeqNum.
        /// </summary>
        public void ResetFromCached()
        {
			SeqNum = _seqNum;
			Target = _target;
			Value = _value;
			Name = _name;
			Order = _order;
			FirstQuestion = _firstQuestion;
			Type = _type;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			
            IDataValidator validator = null;

            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
					// Validation runs inside the using block, so the command is obtained even when
					// validation fails.
					if (!skipValidation)
					{
                        validator = GetDataValidator();
                        results.Validation = validator.Validate(ModelOperation.Delete);
					}

                    if (!results.IsError)
                    {
                        comm.CommandText = @"DELETE FROM [dbo].[SV_Survey] WHERE [SeqNum]=@SeqNum";
						
						SqlHelper.AddWithValue(comm, "@SeqNum", SeqNum);
						
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(comm);
                        results.AddResult("Delete", sqlResponse);

                        // PostDelete runs even when the delete reported an error.
                        PostDelete(results);
						
						if (!sqlResponse.IsError)
						{
							// Clearing the key makes the instance count as new, so a later Save
							// inserts it again with the same data values. The audit fields are
							// cleared because the new row will get its own.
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
				results.AddResult("Delete", e);
            }

            return results;
        }
        
        public override string ToString()
        {
            return TABLE;
        }
        
        /// <summary>
        /// Equality and hash use only SeqNum, so any two unsaved instances (SeqNum 0) compare equal
        /// and share a hash bucket.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is SV_Survey &&
                   ((SV_Survey)obj).SeqNum == this.SeqNum;
        }
        
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
    }

}
