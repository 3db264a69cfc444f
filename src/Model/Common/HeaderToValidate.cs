/*
 * Maps one row of the dbo.HeaderToValidate table to an object and writes it back. Each column has
 * a public property and a private underscore field that holds the value last loaded, saved or
 * copied in. Save compares each property with its field to find changed columns, and
 * ResetFromCached copies the fields back onto the properties. Save inserts when SeqNum is 0 and
 * otherwise updates the row, guarding the update with LastChangedDateTime, then reloads the row
 * through Refresh and Init. The static Get overloads read rows by SeqNum through BASE_QUERY and
 * the SqlDataReader constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// The hooks PreSave, PostSave, PostDelete, GetDataValidator and AddOnInit are called here but
	/// not defined in this class. The change tracking for each column is kept here, in the paired
	/// property and snapshot field.
	/// </summary>
	public class HeaderToValidate : AbstractModel
	{
		/// <summary>
		/// Shared by every instance. Save, Refresh, both Get overloads and Delete log caught
		/// exceptions here instead of rethrowing them.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(HeaderToValidate).FullName);
		
		// Column constants
		public static readonly string TABLE = "HeaderToValidate";
	    public static readonly string CN_SeqNum = "SeqNum";
	    public static readonly string CN_Inv_Num = "Inv_Num";
	    public static readonly string CN_InsertedBy = "InsertedBy";
	    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	    public static readonly string CN_LastChangedBy = "LastChangedBy";
	    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly int INV_NUM_SIZE = 9;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
	    /// <summary>
	    /// The column order fixes the ordinals that Init reads, from 0 for SeqNum to 5 for
	    /// LastChangedDateTime, so adding or moving a column means changing Init as well. Callers
	    /// append a WHERE clause, and the trailing space keeps the joined text valid. WITH(NOLOCK)
	    /// lets these reads see rows that are not yet committed.
	    /// </summary>
	    internal static string BASE_QUERY = "SELECT [HeaderToValidate]." +
	        "[SeqNum],[HeaderToValidate].[Inv_Num],[HeaderToValidate].[InsertedBy],[HeaderToValidate].[InsertedDateTime],[HeaderToValidate]." +
	        "[LastChangedBy],[HeaderToValidate].[LastChangedDateTime] " +
	        "FROM [dbo].[HeaderToValidate] WITH(NOLOCK) ";

	    /// <summary>
	    /// Snapshot of the last committed values, set by the constructors, Init and a successful
	    /// Delete. Save compares the properties against these to find dirty columns, and
	    /// ResetFromCached restores from them. Merge and the property setters leave them untouched.
	    /// </summary>
	    private int _seqNum;
	    private string _inv_Num;
	    private string _insertedBy;
	    private DateTime? _insertedDateTime;
	    private string _lastChangedBy;
	    private DateTime? _lastChangedDateTime;
            
        /// <summary>
        /// Starts as an unsaved record. SeqNum 0 makes ExistsInDatabase false, so the first Save
        /// inserts a row. Strings start empty rather than null, in both the property and its
        /// snapshot.
        /// </summary>
        public HeaderToValidate()
        {
			this.SeqNum = _seqNum = 0;
			this.Inv_Num = _inv_Num = "";
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;
			this.AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, SeqNum stays 0 from this(), so saving the copy
        /// inserts a new row. Pass false to keep the source's SeqNum, so that saving the copy
        /// updates that row. A null source leaves the defaults and skips the second AddOnInit call.
        /// </summary>
        public HeaderToValidate(HeaderToValidate headertovalidate, bool clearPrimaryKey = true) : this()
        {
            if (headertovalidate != null)
            {
                if (!clearPrimaryKey)
                {
                	this.SeqNum = _seqNum = headertovalidate.SeqNum;
                }
            	this.Inv_Num = _inv_Num = headertovalidate.Inv_Num;
            	this.InsertedBy = _insertedBy = headertovalidate.InsertedBy;
            	this.InsertedDateTime = _insertedDateTime = headertovalidate.InsertedDateTime;
            	this.LastChangedBy = _lastChangedBy = headertovalidate.LastChangedBy;
            	this.LastChangedDateTime = _lastChangedDateTime = headertovalidate.LastChangedDateTime;
				this.AddOnInit(false);
            }
        }

		/// <summary>
		/// Used by Get to build an instance from the reader's current row. The caller must already
		/// have moved the reader onto a row with Read.
		/// </summary>
		internal HeaderToValidate(SqlDataReader rs) : this()
        {
			this.Init(rs);
			this.AddOnInit(false);
        }

		/// <summary>
		/// Sets each property and its snapshot together, so right after a load Save finds nothing
		/// dirty. The string columns are read with GetString, which requires non-NULL values. The
		/// two dates go through SqlHelper.GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs)
        {
			this.SeqNum = _seqNum = rs.GetInt32(0); //SeqNum
			this.Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1)); //Inv_Num
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2)); //InsertedBy
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3); //InsertedDateTime
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4)); //LastChangedBy
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5); //LastChangedDateTime
        }

        // Merges a HeaderToValidate. Does not merge convertible and non-writeable properties. Includes primary key.
        public void Merge(HeaderToValidate headertovalidate)
        {
            // Copies values into the properties only and leaves the snapshots as they were. A
            // later Save therefore sees a merged Inv_Num as changed and writes it. SeqNum is not
            // copied, so the target keeps its own key. AddOnInit runs even when the source is
            // null.
            if (headertovalidate != null) 
            {
            	this.Inv_Num = headertovalidate.Inv_Num;
            	this.InsertedBy = headertovalidate.InsertedBy;
            	this.InsertedDateTime = headertovalidate.InsertedDateTime;
            	this.LastChangedBy = headertovalidate.LastChangedBy;
            	this.LastChangedDateTime = headertovalidate.LastChangedDateTime;
            }
			this.AddOnInit(false);
        }
                      
        // Gets SeqNum
        public Int32 SeqNum {get; internal set;}
            
        // Gets or sets Inv_Num
        public String Inv_Num {get; set;}
            
        // Gets InsertedBy
        public String InsertedBy {get; internal set;}
            
        // Gets InsertedDateTime
        public DateTime? InsertedDateTime {get; internal set;}
            
        // Gets LastChangedBy
        public String LastChangedBy {get; internal set;}
            
        // Gets LastChangedDateTime
        public DateTime? LastChangedDateTime {get; internal set;}
            
		// Indicates if this object exists physically in the database
		public override bool ExistsInDatabase{ get {
            // SeqNum is 0 for a new object and after a successful Delete. This check therefore
            // decides between the insert path and the update path in Save.
            return this.SeqNum != 0;
        }}

		// Indicates if this object is an insert (NOT exsts physically in the database)
		public override bool IsInsert{ get {
			return !this.ExistsInDatabase;
		}}

		// Returns a decent identity of the model
		public override string DefaultFriendlyIdentity{ get {
			return this.SeqNum.ToString();
		}}
       	
		// Returns a decent name of the model
		public override string DefaultFriendlyName{ get {
			return TABLE;
		}}

        // Save this HeaderToValidate. Returns result.
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch builds the list. The catch block relies on this to tell
            // whether it must create a list itself.
            OperationResponseList result = null;
            // Using data validator
            IDataValidator validator = null;
            try 
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // On the update path, PreSave runs before validation. If result.IsError is set
                    // after validation, nothing is written and PostSave is skipped.
                    if (this.ExistsInDatabase) 
                    { 
                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Update);
                        }
                           
                        if (!result.IsError)
                        {
                            // isFirst decides whether a comma precedes the next SET item, and
                            // dirty records whether any column changed. For example, if Inv_Num
                            // changed from "A1" to "B2", the text becomes UPDATE
                            // [dbo].[HeaderToValidate] SET [Inv_Num]=@Inv_Num WHERE
                            // [SeqNum]=@SeqNum AND the LastChangedDateTime test.
                            bool isFirst = true;
                            bool dirty = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[HeaderToValidate] SET ";
                                
                        	// Inv_Num is the only column Save writes. The audit columns are never
                        	// sent from here, and their stored values come back through Refresh.
                        	if (this.Inv_Num != _inv_Num)
                        	{
                        		sqlCommand.CommandText += (isFirst ? "" : ",") + "[Inv_Num]=@Inv_Num";
                        		SqlHelper.AddWithValue(sqlCommand, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));
                        		dirty = true;
                        		isFirst = false;
                        	}
                            // The WHERE clause is appended even when nothing changed, but in that
                            // case the command is never executed.
                            sqlCommand.CommandText = sqlCommand.CommandText + " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
                            // Optimistic concurrency check: the row matches only if its
                            // LastChangedDateTime still equals the value this object loaded. A row
                            // changed elsewhere since the last load or refresh is therefore not
                            // updated. A NULL value needs IS NULL, because = never matches NULL in
                            // SQL.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // When no column changed, the command is skipped and no Save result is
                            // added, but PostSave still runs.
                            if (dirty)
                            {
                                // Refresh runs only after a successful update. It reloads both
                                // properties and snapshots, which picks up the new
                                // LastChangedDateTime for the next concurrency check.
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                result.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    this.Refresh();
                                }
                            }
                            this.PostSave(result, skipValidation);
                        }
                    } 
                    else 
                    {
                        // The insert path mirrors the update path: PreSave, optional validation,
                        // and then the write only if no error was recorded.
                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(result, skipValidation);
                            
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!result.IsError)
                        {
                            // Build SQL
                            sqlCommand.CommandText = "INSERT INTO [dbo].[HeaderToValidate] ([Inv_Num]) VALUES (@Inv_Num)";
                            // Only Inv_Num is supplied. SeqNum comes back as the identity value,
                            // and the audit columns are not in the column list.
                            SqlHelper.AddWithValue(sqlCommand, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            result.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                // The new identity must be set before Refresh, because Refresh
                                // selects by SeqNum. Setting it also makes ExistsInDatabase true,
                                // so the next Save takes the update path.
                                this.SeqNum = resp.Identity;
                                // Refresh this object now that a Save has occured
                                this.Refresh();
                            }
                            this.PostSave(result, skipValidation);
                        }
                    }
                }
            } 
            catch (Exception ex) 
            {
                // Exceptions are not rethrown. They are logged and returned inside the result, so
                // callers must inspect that result.
                LOG.Error(ex);                
                // If the exception comes before result is assigned, for example while getting the
                // command, a list is created here to carry it.
                if (result == null) result = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                result.AddResult("Save", ex);
            }
            return result;
        }

		// Refreshes the models data object from the database
		public override bool Refresh()
		{
			// Returns false both when no row has this SeqNum, for example SeqNum 0 before the
			// first insert, and when the query throws. On false the object keeps its current
			// values and snapshots.
			bool refreshed = false;
			try {
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				refreshed = false;
			}
			return refreshed;
		}

        // Gets the record represented by the primary key data. Null if not found
        public static HeaderToValidate Get(int SeqNum)
        {
            // Returns null both when the row is missing and when the query fails. The only record
            // of a failure is in the log.
            HeaderToValidate instance = null;

			// Reads the selected row
            try {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            instance = new HeaderToValidate(rs);
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                instance = null;
            }
            return instance;
        }

		// Gets the records represented by the primary key data
        public static List<HeaderToValidate> Get(List<int> SeqNum)
        {
            // SqlHelper.AddSqlInClause appends the IN test after the "WHERE " text. There is no
            // ORDER BY, so the row order is not tied to the input list, and a key with no matching
            // row simply yields nothing.
            var instances = new List<HeaderToValidate>();
			// Reads the selected rows
            try {
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
						while (rs.Read())
						{
						    instances.Add(new HeaderToValidate(rs));
						}
					}
				}
            } catch (Exception ex) {
                LOG.Error(ex);
                // On failure, any rows already read are discarded and an empty list is returned.
                // This looks the same to the caller as a lookup where nothing matched.
                instances = new List<HeaderToValidate>();
            }
            return instances;
		}

		// Resets the data of the model to the last commit (save or refresh)
		public void ResetFromCached()
        {
        	// Discards unsaved edits, including merged values, by copying every snapshot back.
        	// Nothing is read from the database.
        	this.SeqNum = _seqNum;
        	this.Inv_Num = _inv_Num;
        	this.InsertedBy = _insertedBy;
        	this.InsertedDateTime = _insertedDateTime;
        	this.LastChangedBy = _lastChangedBy;
        	this.LastChangedDateTime = _lastChangedDateTime;
        }
		
		// Deletes this model
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try block so that the catch can always add the exception to it.
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
			try 
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        result.Validation = validator.Validate(ModelOperation.Delete);
                    }
                       
                    if (!result.IsError)
                    {
						sqlCommand.CommandText = "DELETE FROM [dbo].[HeaderToValidate] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
						SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						result.AddResult("Delete", resp);
                        // PostDelete receives the result whether or not the delete succeeded, and
                        // it runs before the fields are reset.
                        this.PostDelete(result);
                        if (!resp.IsError)
                        {
                            // On success the object returns to the unsaved state, but Inv_Num and
                            // its snapshot are kept. A later Save therefore inserts a new row
                            // carrying the same Inv_Num.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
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
  		
		// Returns the text that represents this object.
		public override string ToString()
		{
			// Returns the type name only, with no key. DefaultFriendlyIdentity gives the SeqNum.
			return "HeaderToValidate";
		}
     
		// Equality
		public override bool Equals(object obj) {
			// Compares keys only, so two unsaved instances, both with SeqNum 0, count as equal.
			// GetHashCode uses the same key, so hashed collections agree with Equals.
			return (obj != null) && (obj is HeaderToValidate) && (((HeaderToValidate)obj).SeqNum == this.SeqNum);
		}

		// Hash code
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}
    	
    }
}
