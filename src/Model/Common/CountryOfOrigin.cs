/*
 * Maps one row of [dbo].[CountryOfOrigin], a country name plus an InActive flag, to an object.
 * Public properties hold edits, private fields hold the values last loaded, and Save writes only
 * the columns that differ. Save inserts when SeqNum is 0 and otherwise updates under a
 * LastChangedDateTime check, and Refresh then reloads both copies. Besides lookups by key, List
 * returns every row, Get(string) finds one by exact name, and Verbose turns a key into its name.
 * CountryOfOriginValidator checks writes, and a successful Delete asks SupportTableHelper to
 * remove references to the deleted key.
 */
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Database;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace Zenlavo.Model.Common
{
	/// <summary>
	/// SeqNum 0 marks a record not yet stored; existence, insert versus update, equality and
	/// hashing all derive from it.
	/// </summary>
	public class CountryOfOrigin : AbstractModel
	{
        /// <summary>
        /// Receives exceptions caught by Save, Refresh, the Get overloads and Delete; List has no
        /// catch, so its errors are not logged here.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CountryOfOrigin).FullName);
        
		/// <summary>
		/// Returned as DefaultFriendlyName; PostDelete passes the same text as a literal rather
		/// than through this field.
		/// </summary>
		public static readonly string TABLE = "CountryOfOrigin";

		/// <summary>
		/// Column names matching the bracketed names hard-coded in BASE_QUERY and in the INSERT,
		/// UPDATE and DELETE text.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Country = "Country";
        public static readonly string CN_InActive = "InActive";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int COUNTRY_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        
		/// <summary>
		/// The column order fixes the ordinals Init reads, SeqNum at 0 through LastChangedDateTime
		/// at 6. It has no filter, so List returns inactive rows too, and the trailing space lets
		/// callers append a WHERE clause. WITH(NOLOCK) reads without taking shared locks, so rows
		/// from uncommitted transactions can appear.
		/// </summary>
		internal static string BASE_QUERY = @"SELECT [CountryOfOrigin].[SeqNum],[CountryOfOrigin].[Country],[CountryOfOrigin].[InActive],[CountryOfOrigin].[InsertedBy],[CountryOfOrigin].[InsertedDateTime],[CountryOfOrigin].[LastChangedBy],[CountryOfOrigin].[LastChangedDateTime] FROM [dbo].[CountryOfOrigin] WITH(NOLOCK) ";

		/// <summary>
		/// Snapshot of each column as last loaded, copied or reset; Save compares the properties
		/// against these to choose the SET columns, and ResetFromCached copies them back.
		/// </summary>
		private int _seqNum;
        private string _country;
        private bool _inActive;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Property and snapshot get the same default, so nothing is pending; Country starts as an
		/// empty string and InActive as false, which the Active wrapper reports as active.
		/// </summary>
		public CountryOfOrigin()
		{
            this.SeqNum = this._seqNum = 0;
            this.Country = this._country = "";
            this.InActive = this._inActive = false;
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
			this.AddOnInit(true);

		}

		
		/// <summary>
		/// Copy Constructor
		/// </summary>
		public CountryOfOrigin(CountryOfOrigin countryoforigin, bool clearPrimaryKey = true) : this()
		{
			// With clearPrimaryKey true, the default, SeqNum stays 0 and the copy's Save inserts a
			// new row with the same Country and InActive. A copy that keeps the key also copies
			// the snapshot, so it has no difference to write and its Save executes nothing.
			if (countryoforigin != null)
			{
                if (!clearPrimaryKey)
                {
                    this.SeqNum = this._seqNum = countryoforigin.SeqNum;
                }
                this.Country = this._country = countryoforigin.Country;
                this.InActive = this._inActive = countryoforigin.InActive;
                this.InsertedBy = this._insertedBy = countryoforigin.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = countryoforigin.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = countryoforigin.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = countryoforigin.LastChangedDateTime;
				this.AddOnInit(false);

			}
		}
		
		/// <summary>
		/// Load constructor
		/// </summary>
		internal CountryOfOrigin(SqlDataReader rs) : this()
		{
			// The reader must already be positioned on a row; Init then fills the properties and
			// the snapshot alike, leaving nothing for Save to write.
			this.Init(rs);
			this.AddOnInit(false);

		}
		
		/// <summary>
		/// Initialize all database fields
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// InActive is read with GetByte, so the column must be a one-byte integer, which
			// ConvertType turns into a Boolean. Country, InsertedBy and LastChangedBy are read
			// with GetString, which throws on NULL, so those columns must be non-null; only the
			// two dates may be NULL.
			SeqNum = _seqNum = rs.GetInt32(0);
            Country = _country = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InActive = _inActive = Utilities.ConvertType<Boolean>(rs.GetByte(2),false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,6);
		}
		
		/// <summary>
		/// Merge the properties of another CountryOfOrigin object into this instance
		/// </summary>
		public void Merge(CountryOfOrigin countryoforigin)
		{
			// Copies values into the properties only, leaving SeqNum and the snapshot alone, so a
			// following Save on a stored record writes Country and InActive where they differ.
			// LastChangedDateTime is copied as well, so that Save's concurrency check uses the
			// other record's timestamp.
			if (countryoforigin != null)
			{
                this.Country = countryoforigin.Country;
                this.InActive = countryoforigin.InActive;
                this.InsertedBy = countryoforigin.InsertedBy;
                this.InsertedDateTime = countryoforigin.InsertedDateTime;
                this.LastChangedBy = countryoforigin.LastChangedBy;
                this.LastChangedDateTime = countryoforigin.LastChangedDateTime;
			}
			AddOnInit(false);

		}
		
        
		/// <summary> Gets the SeqNum property for this CountryOfOrigin instance.</summary>
		public int SeqNum { 
			// Set from the identity on insert and back to 0 by Delete; code outside the assembly
			// can only read it.
			get; internal set;
		}
		/// <summary> Gets or sets the Country property for this CountryOfOrigin instance.</summary>
		public string Country { 
			get; set;
		}
		/// <summary> Gets or sets the InActive property for this CountryOfOrigin instance.</summary>
		public bool InActive { 
			get; set;
		}
		/// <summary> Gets or sets the InsertedBy property for this CountryOfOrigin instance.</summary>
		public string InsertedBy { 
			get; internal set;
		}
		/// <summary> Gets or sets the InsertedDateTime property for this CountryOfOrigin instance.</summary>
		public DateTime? InsertedDateTime { 
			get; internal set;
		}
		/// <summary> Gets or sets the LastChangedBy property for this CountryOfOrigin instance.</summary>
		public string LastChangedBy { 
			get; internal set;
		}

        /// <summary> Gets or sets the LastChangedDateTime property for this CountryOfOrigin instance.</summary>
        public DateTime? LastChangedDateTime { 
			get; internal set;
        }

        public override bool ExistsInDatabase
        {
            get
            {
                // For example, a new or just-deleted instance has SeqNum 0 and reports false, so
                // Save inserts.
                return this.SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase; ;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved record gives "0".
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
        
        /// <summary>
        /// PreSave runs before validation; PostSave runs after the write attempt even if the SQL
        /// failed, but is skipped when validation left an error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList mr = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        //Update
                        mr = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(mr,skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            mr.Validation = validator.Validate(ModelOperation.Update);
                        }
                        
                        if (!mr.IsError)
                        {
                            
                            // firstField controls the comma and isUpdate records whether anything
                            // changed. Trace: if both fields changed, the text becomes UPDATE
                            // [dbo].[CountryOfOrigin] SET [Country]=@Country,[InActive]=@InActive,
                            // then the WHERE clause.
                            bool firstField = true;
                            bool isUpdate = false;
                            command.CommandText = "UPDATE [dbo].[CountryOfOrigin] SET ";
                            
                            //Only update if the new value does not equal to the current;
                            if (this.Country != _country)
                            {
                                command.CommandText += (firstField ? "" : ",") + "[Country]=@Country";
                                // EvalSqlString is called with (false, true) here, where Control
                                // uses (true, true).
                                SqlHelper.AddWithValue(command, "@Country", System.Data.SqlDbType.VarChar, COUNTRY_SIZE, EvalSqlString(false, true, this.Country));
                                isUpdate = true;
                                firstField = false;
                            }
                            
                            //Only update if the new value does not equal to the current;
                            if (this.InActive != _inActive)
                            {
                                command.CommandText += (firstField ? "" : ",") + "[InActive]=@InActive";
                                SqlHelper.AddWithValue(command, "@InActive", this.InActive);
                                isUpdate = true;
                                firstField = false;
                            }
                            
                            
                            // Appended even when nothing changed; that command is then never
                            // executed.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                            
                            //If using Optimistic Concurrency then set Action for the WHERE clause
                            if (this.LastChangedDateTime == null)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                             
                            // With no changed column, nothing runs, no result is added and Refresh
                            // is skipped, but PostSave is still called.
                            if (isUpdate)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                mr.AddResult("Save", sr);

                                // The reload goes through Init, so the snapshot now equals the
                                // stored row and the next Save starts with no pending changes and
                                // the new timestamp.
                                if (!sr.IsError) 
                                {
                                    //reload to get new lastchanged date
                                    this.Refresh();
                                }
                            }
                            PostSave(mr, skipValidation);
                        }
                    }
                    else
                    {
                        //Insert
                        mr = new OperationResponseList(ModelOperation.Insert, skipValidation, this) ;
                        PreSave(mr, skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            mr.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        
                        if (!mr.IsError)
                        {
                            // Only Country and InActive are inserted; the key comes back as the
                            // identity and the audit columns come back through Refresh.
                            command.CommandText = "INSERT INTO [dbo].[CountryOfOrigin] ([Country],[InActive]) " +
                                                    "VALUES (@Country,@InActive)";
                            SqlHelper.AddWithValue(command, "@Country", System.Data.SqlDbType.VarChar, COUNTRY_SIZE, EvalSqlString(false, true, this.Country));
                            SqlHelper.AddWithValue(command, "@InActive", this.InActive);
                            
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            mr.AddResult("Save", sr);

                            if (!sr.IsError) 
                            {
                                // The identity must be set before Refresh, which finds the row by
                                // SeqNum; if Refresh fails, the snapshot keeps its pre-insert
                                // values, and the update on the next Save writes any column that
                                // differs from them.
                                this.SeqNum = (int)sr.Identity;

                                //reload to get new lastchanged date
                                this.Refresh();
                            }
                            PostSave(mr, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
				LOG.Error(e);
          		// mr is created here if the exception came from getting the command before mr was
          		// assigned.
          		if (mr == null)
          		{
          			mr = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
          		}
          		// The exception is recorded in the response, not rethrown.
          		mr.AddResult("Save", e);
            }
            
            return mr;
        }
        
        
        
        /// <summary>
        /// Returns false and leaves all values unchanged when no row has the current SeqNum or the
        /// query throws.
        /// </summary>
        public override bool Refresh()
		{
			bool success = false;
			
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                
                    SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                    
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
				LOG.Error(e);
                success = false;
            }
            
			return success;
        }

		/// <summary>
		/// Retrieve a single CountryOfOrigin object 
		/// </summary>
		/// <param name="SeqNum">Primary Key</param>
		public static CountryOfOrigin Get(int SeqNum)
		{
			// Null is returned both for a missing key and for a failed query; only the log
			// separates the two.
			CountryOfOrigin item = null;
	
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
            
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            item = new CountryOfOrigin(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
				LOG.Error(e);
                item = null;
            }
            
			return item;
		}
	
		/// <summary>
		/// Retrieve a list of CountryOfOrigin objects by primary key
		/// </summary>
		/// <param name="SeqNum">Primary Key</param>
		public static List<CountryOfOrigin> Get(List<int> SeqNum)
		{
			// Missing keys just produce no entry, and any failure gives an empty list,
			// indistinguishable from no matches.
			List<CountryOfOrigin> records = new List<CountryOfOrigin>();
	
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    
                    // The key condition is placed straight after the trailing WHERE, so the text
                    // must end with it.
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
            
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while(rs.Read())
                        {
                            records.Add(new CountryOfOrigin(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
				LOG.Error(e);
                records = new List<Zenlavo.Model.Common.CountryOfOrigin>();
            }
            
			return records;
		}
		
        /// <summary>
        /// Throws away unsaved edits, SeqNum included, by restoring the values last loaded, copied
        /// or reset.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = this._seqNum;
            this.Country = this._country;
            this.InActive = this._inActive;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }
        
		/// <summary>
		/// The DELETE runs only if validation left no error; the result is added to mr before
		/// PostDelete, and the key is cleared only after it.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList mr = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        mr.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    
                    if (!mr.IsError)
                    {
                        //Perform actual delete
                        command.CommandText = "DELETE FROM [dbo].[CountryOfOrigin] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                        
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        mr.AddResult("Delete", sr);
                        // Called before the key reset below, so the reference removal in
                        // PostDelete receives the deleted SeqNum rather than 0.
                        PostDelete(mr);
                        
                        // Country and InActive are kept along with their snapshot, so a later Save
                        // inserts them as a new row with a new key.
                        if (!sr.IsError)
                        {
                            //Reset the keys
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
				LOG.Error(e);
          		mr.AddResult("Delete", e);
            }
            
            return mr;
        }
        
        public override String ToString()
        {
        	return "CountryOfOrigin";
        }
        
        /// <summary>
        /// Equal when both are CountryOfOrigin with the same SeqNum, so two unsaved records, both
        /// with key 0, compare equal even with different names.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
        		return false;
        	}
        	else
        	{
        		return obj is CountryOfOrigin && ((CountryOfOrigin)obj).SeqNum == this.SeqNum;
        	}
        }
        
        /// <summary>
        /// Hashes SeqNum only, matching Equals; the hash changes when an insert assigns a key or a
        /// Delete clears it, so an instance held in a hash-based collection across those calls is
        /// no longer found under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
        	return this.SeqNum.GetHashCode();
        }

        #region Base Class Implementation
        // Short Name
        public string EditorData
        {
            // Reads and writes Country directly, so a change made here is written by the next Save
            // like any change to Country.
            get { return Country; }
            set { Country= value; }
        }

        // Active
        public bool EditorInActive
        {
            // The same flag as InActive, with no inversion.
            get { return InActive; }
            set { InActive= value; }
        }
        public bool Active
        {
            // The inverse of InActive: setting Active to true stores InActive false, and Save
            // writes the column only if that flips the loaded value.
            get { return !InActive; }
            set { InActive= !value; }
        }
        #endregion

        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            // Save and Delete call this unless skipValidation is true; the validator receives this
            // instance.
            return new CountryOfOriginValidator(this as CountryOfOrigin);
        }

        /// <summary>
        /// List all CountryOfOrigin objects
        /// </summary>
        public static List<CountryOfOrigin> List()
        {
            // Returns every row, active or not, in server order. There is no try/catch, so a
            // connection or query failure reaches the caller, unlike the Get overloads.
            List<CountryOfOrigin> countryOfOrigins = new List<CountryOfOrigin>();

            using (SqlCommand command = Database.DbLogon.SqlCommand)
            {
                command.CommandText = BASE_QUERY;

                using (SqlDataReader rs = command.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        countryOfOrigins.Add(new CountryOfOrigin(rs));
                    }
                }
            }

            return countryOfOrigins;
        }

        public static CountryOfOrigin Get(string desc)
        {
            // Matches Country as the server's collation compares it and keeps only the first row
            // read, so if several rows share a name, the query does not fix which one returns.
            // Null means no match or a failed query.
            CountryOfOrigin item = null;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [Country]=@Country";

                    SqlHelper.AddWithValue(command, "@Country", desc);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            item = new CountryOfOrigin(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                item = null;
            }

            return item;
        }

        public static string Verbose(int value)
        {
            // Starts as an empty string, which is returned when Get finds no row or fails;
            // otherwise the stored name is returned.
            string description = "";

            CountryOfOrigin priceList = CountryOfOrigin.Get(value);
            if (priceList != null)
            {
                description = priceList.Country;
            }

            return description;
        }


        #region Protected (drives business requirements)

        // This will remove references to item just deleted.
        protected override void PostDelete(OperationResponseList mr)
        {
            // Skipped whenever mr reports an error; SeqNum still holds the deleted key here
            // because Delete clears it only after this call.
            if (!mr.IsError)
            {
                SupportTableHelper.RemoveRefsToDeletedRecord("CountryOfOrigin", "PriceList", this.SeqNum);
            }
        }
        #endregion
    }
}
