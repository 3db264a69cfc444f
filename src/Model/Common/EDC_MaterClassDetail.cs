/*
 * Maps one row of the EDC_MaterClassDetail SQL Server table to an object that can be loaded,
 * copied, merged, saved, reloaded and deleted. Each column has a public property paired with a
 * private cached field that holds the value last loaded or saved. Save compares each editable
 * property with its cache to build an UPDATE that sets only changed columns, and guards that
 * UPDATE with SeqNum and the loaded LastChangedDateTime. A SeqNum of 0 marks an unsaved row and
 * decides between insert and update; after a successful write, Refresh reloads the row through
 * Init so the caches and audit columns match the database. Save and Delete report errors in the
 * returned OperationResponseList, while Refresh and Get log them and return false, null or an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
    public class EDC_MaterClassDetail : AbstractModel
    {
        /// <summary>
        /// Shared by every catch block in the class to log exceptions before they are turned into a
        /// return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDC_MaterClassDetail).FullName);

		/// <summary>
		/// Also returned by DefaultFriendlyName.
		/// </summary>
		public static readonly string TABLE = "EDC_MaterClassDetail";
		/// <summary>
		/// Column names matching the bracketed names spelled out in BASE_QUERY and in the SQL built
		/// by Save and Delete.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Class = "Class";
		public static readonly string CN_ClassDesc = "ClassDesc";
		public static readonly string CN_SClass = "SClass";
		public static readonly string CN_SClassDesc = "SClassDesc";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		
		/// <summary>
		/// Lengths passed with the VarChar parameters for the four editable columns in both the
		/// UPDATE and INSERT paths of Save.
		/// </summary>
		public static readonly int CLASS_SIZE = 4;
		public static readonly int CLASSDESC_SIZE = 25;
		public static readonly int SCLASS_SIZE = 4;
		public static readonly int SCLASSDESC_SIZE = 35;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		/// <summary>
		/// The column order here is the ordinal order Init reads (0 SeqNum through 8
		/// LastChangedDateTime), so the two must change together; the trailing space lets callers
		/// append a WHERE clause directly, and NOLOCK means reads can see uncommitted data.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EDC_MaterClassDetail].[SeqNum],[EDC_MaterClassDetail].[Class],[EDC_MaterClassDetail].[ClassDesc],[EDC_MaterClassDetail].[SClass],[EDC_MaterClassDetail].[SClassDesc],[EDC_MaterClassDetail].[InsertedBy],[EDC_MaterClassDetail].[InsertedDateTime],[EDC_MaterClassDetail].[LastChangedBy],[EDC_MaterClassDetail].[LastChangedDateTime] FROM [dbo].[EDC_MaterClassDetail] WITH(NOLOCK) ";

		/// <summary>Initializes a new instance of the EDC_MaterClassDetail class.</summary>
        public EDC_MaterClassDetail()
            : base()
        {
			// Property and cache get the same value, so a new instance has no pending changes;
			// this is the only constructor path that calls AddOnInit with true, while the copy,
			// reader and Merge paths pass false.
			SeqNum = _seqNum = 0;
			Class = _class = "";
			ClassDesc = _classDesc = "";
			SClass = _sClass = "";
			SClassDesc = _sClassDesc = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);		
		}

		/// <summary>Initializes a new instance of the EDC_MaterClassDetail class for a copy method where clearing the primary key is an option.</summary>
        public EDC_MaterClassDetail(EDC_MaterClassDetail edc_materclassdetail, bool clearPrimaryKey = true) : this()
        { 
            // A null source keeps the blank values set by this() and skips the second AddOnInit
            // call.
            if (edc_materclassdetail != null)
            {
				SeqNum = _seqNum = edc_materclassdetail.SeqNum;
				// With the default clearPrimaryKey of true the copy has SeqNum 0, so Save inserts
				// a new row; with false, the caches also hold the copied values, so Save updates
				// only columns edited after the copy.
				if(clearPrimaryKey) SeqNum = _seqNum = 0;
				Class = _class = edc_materclassdetail.Class;
				ClassDesc = _classDesc = edc_materclassdetail.ClassDesc;
				SClass = _sClass = edc_materclassdetail.SClass;
				SClassDesc = _sClassDesc = edc_materclassdetail.SClassDesc;
				InsertedBy = _insertedBy = edc_materclassdetail.InsertedBy;
				InsertedDateTime = _insertedDateTime = edc_materclassdetail.InsertedDateTime;
				LastChangedBy = _lastChangedBy = edc_materclassdetail.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = edc_materclassdetail.LastChangedDateTime;
                AddOnInit(false);
	        }
        }

		/// <summary>Initializes a new instance of the EDC_MaterClassDetail class for initializing from a data reader.</summary>
        internal EDC_MaterClassDetail(SqlDataReader rs) : this()
        {
            // Expects rs already advanced onto a row whose columns follow BASE_QUERY's order; Get
            // and Get(List) are the callers shown.
            Init(rs);
            AddOnInit(false);
        }	

		/// <summary>Initializes an instance of this class from the passed data reader.</summary>
        private void Init(SqlDataReader rs)
        {
            // Reads by position, not by name, and writes each value to both property and cache, so
            // after Init there are no pending changes; the date columns go through GetNullableDate
            // so NULL becomes a null DateTime?, while the string columns use GetString, which
            // throws on a NULL value.
            SeqNum = _seqNum = rs.GetInt32(0);
			Class = _class = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			ClassDesc = _classDesc = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			SClass = _sClass = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			SClassDesc = _sClassDesc = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }
        
		/// <summary>Merges the passed instance into this instance.</summary>
        public void Merge(EDC_MaterClassDetail edc_materclassdetail)
        {
            // Copies properties only, never the caches or SeqNum, so merged editable values become
            // pending changes that the next Save writes; a merged LastChangedDateTime also changes
            // the value Save matches in its WHERE clause.
            if (edc_materclassdetail != null)
            {
				Class = edc_materclassdetail.Class;
				ClassDesc = edc_materclassdetail.ClassDesc;
				SClass = edc_materclassdetail.SClass;
				SClassDesc = edc_materclassdetail.SClassDesc;
				InsertedBy = edc_materclassdetail.InsertedBy;
				InsertedDateTime = edc_materclassdetail.InsertedDateTime;
				LastChangedBy = edc_materclassdetail.LastChangedBy;
				LastChangedDateTime = edc_materclassdetail.LastChangedDateTime;
			}
			AddOnInit(false);			   
        }
        
		/// <summary>Gets or sets SeqNum</summary>
        public int SeqNum
        {
            // Only code in this assembly can set the key, for example Save after an insert and
            // Delete after removal.
            get;
            internal set;
        }

		/// <summary>Equals SeqNum</summary>
		private int _seqNum = 0;
        
		/// <summary>Gets or sets Class</summary>
        public string Class
        {
            get;
            set;
        }

		/// <summary>Equals Class</summary>
		private string _class = "";

		/// <summary>Gets or sets ClassDesc</summary>
        public string ClassDesc
        {
            get;
            set;
        }

		/// <summary>Equals ClassDesc</summary>
		private string _classDesc = "";

		/// <summary>Gets or sets SClass</summary>
        public string SClass
        {
            get;
            set;
        }

		/// <summary>Equals SClass</summary>
		private string _sClass = "";

		/// <summary>Gets or sets SClassDesc</summary>
        public string SClassDesc
        {
            get;
            set;
        }

		/// <summary>Equals SClassDesc</summary>
		private string _sClassDesc = "";
                    
		/// <summary>Gets or sets InsertedBy</summary>
        public string InsertedBy
        {
            // Save never writes this or the other audit columns; they change only through Init,
            // Merge, Delete or the copy constructor.
            get;
            internal set;
        }

		/// <summary>Equals InsertedBy</summary>
		private string _insertedBy = "";
        
		/// <summary>Gets or sets InsertedDateTime</summary>
		public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

		/// <summary>Equals InsertedDateTime</summary>
		private DateTime? _insertedDateTime = null;
        
		/// <summary>Gets or sets LastChangedBy</summary>
        public string LastChangedBy
        {
            get;
            internal set;
        }

		/// <summary>Equals LastChangedBy</summary>
		private string _lastChangedBy = "";
        
		/// <summary>Gets or sets LastChangedDateTime</summary>
		public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

		/// <summary>Equals LastChangedDateTime</summary>
		private DateTime? _lastChangedDateTime = null;
                          
		/// <summary>Used in the validation code. Returns true, if this object has been persisted to the database.</summary>
        public override bool ExistsInDatabase
        {
            get
            {
				// Zero means the object was never saved or was deleted, since Delete resets SeqNum
				// to 0.
				return SeqNum != 0;
            }
        }
	
	    /// <summary>Used in the validation code. Returns true, if this object will require an insert operation to persist data to the database.</summary>
        public override bool IsInsert
        {
			get
            {
				// Save takes the INSERT branch when this is true.
				return !ExistsInDatabase;
            }
        }
        
	    /// <summary>Gets the primary key as a string.</summary>		
	    public override string DefaultFriendlyIdentity
		{
			get
			{ 
				// For example, SeqNum 42 gives "42"; an unsaved object gives "0".
				return SeqNum.ToString();
			}
		}

	    /// <summary>Provides a default, user-friendly name for this type.</summary>
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

        /// <summary>Saves this instance of the EDC_MaterClassDetail class. Also takes a skip validation parameter to avoid duplicate validations.</summary>
        public override Zenlavo.Model.OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                // The command comes from DbLogon and is disposed by the using block on every path,
                // including exceptions.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation; with skipValidation true no validator is
                        // created and orl.Validation stays unset.
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!orl.IsError)
                        {

                            // first controls the comma between SET items; with Class and
                            // SClassDesc changed the text becomes "UPDATE
                            // [dbo].[EDC_MaterClassDetail] SET
                            // [Class]=@Class,[SClassDesc]=@SClassDesc WHERE ...".
                            bool first = true;
                            bool hasChanges = false;

                            cmd.CommandText = "UPDATE [dbo].[EDC_MaterClassDetail] SET ";

							// String != is an ordinal value comparison, so a change in case alone
							// counts as a change.
							if (this.Class != _class)
							{
								cmd.CommandText += (first ? "" : ",") + "[Class]=@Class";
								SqlHelper.AddWithValue(cmd, "@Class", System.Data.SqlDbType.VarChar, CLASS_SIZE, EvalSqlString(false,true,this.Class));
								hasChanges = true;
							    first = false;
							}
							
							if (this.ClassDesc != _classDesc)
							{
								cmd.CommandText += (first ? "" : ",") + "[ClassDesc]=@ClassDesc";
								SqlHelper.AddWithValue(cmd, "@ClassDesc", System.Data.SqlDbType.VarChar, CLASSDESC_SIZE, EvalSqlString(false,true,this.ClassDesc));
								hasChanges = true;
							    first = false;
							}
							
							if (this.SClass != _sClass)
							{
								cmd.CommandText += (first ? "" : ",") + "[SClass]=@SClass";
								SqlHelper.AddWithValue(cmd, "@SClass", System.Data.SqlDbType.VarChar, SCLASS_SIZE, EvalSqlString(false,true,this.SClass));
								hasChanges = true;
							    first = false;
							}
							
							if (this.SClassDesc != _sClassDesc)
							{
								cmd.CommandText += (first ? "" : ",") + "[SClassDesc]=@SClassDesc";
								SqlHelper.AddWithValue(cmd, "@SClassDesc", System.Data.SqlDbType.VarChar, SCLASSDESC_SIZE, EvalSqlString(false,true,this.SClassDesc));
								hasChanges = true;
							    first = false;
							}
							
                            // The WHERE clause is appended even when nothing changed, but the
                            // command is run only when hasChanges is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							
                            // Matches the row only if its LastChangedDateTime still equals the
                            // loaded value, or is still NULL when none was loaded, so a row
                            // changed by another writer since loading is not matched.
                            if (!this.LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            

                            // With no changes no UPDATE runs and no "Save" result is added, yet
                            // PostSave still runs.
                            if (hasChanges)
                            {
                                SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", updateResponse);
                                // Refresh reloads the caches and audit columns, so a second Save
                                // right after a successful one finds no changes.
                                if (!updateResponse.IsError)
                                    Refresh();
                            }

                            PostSave(orl, skipValidation);
                        }    
                    }
                    else
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError)
                        {
                            // Only the four editable columns are inserted; SeqNum comes back from
                            // the insert as an identity and the audit columns are left to the
                            // database.
                            cmd.CommandText = "INSERT INTO [dbo].[EDC_MaterClassDetail] ([Class],[ClassDesc],[SClass],[SClassDesc]) VALUES (@Class,@ClassDesc,@SClass,@SClassDesc)";
							
						    SqlHelper.AddWithValue(cmd, "@Class", System.Data.SqlDbType.VarChar, CLASS_SIZE, EvalSqlString(false,true,this.Class));
							SqlHelper.AddWithValue(cmd, "@ClassDesc", System.Data.SqlDbType.VarChar, CLASSDESC_SIZE, EvalSqlString(false,true,this.ClassDesc));
							SqlHelper.AddWithValue(cmd, "@SClass", System.Data.SqlDbType.VarChar, SCLASS_SIZE, EvalSqlString(false,true,this.SClass));
							SqlHelper.AddWithValue(cmd, "@SClassDesc", System.Data.SqlDbType.VarChar, SCLASSDESC_SIZE, EvalSqlString(false,true,this.SClassDesc));
                            SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", insertResponse);
                            if (!insertResponse.IsError)
                            {
                                // The identity must be assigned before Refresh, because Refresh
                                // looks the row up by SeqNum.
                                this.SeqNum = insertResponse.Identity;
                                Refresh();
                            }

                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // orl is still null if the exception came before either branch created it, for
                // example from DbLogon.SqlCommand, so it is built here with the operation chosen
                // by ExistsInDatabase.
                LOG.Error(ex);
                if (orl == null)
                    orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", ex);
            }
            return orl;
        }

		/// <summary>Refreshes the data from the database.</summary>
        public override bool Refresh()
        {
            // Returns false when no row has this SeqNum or on any error; in both cases the
            // properties and caches are left as they were.
            bool ret = false;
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

		/// <summary>Creates a new instance of this class by retrieving the data from the database.</summary>
        public static EDC_MaterClassDetail Get(int SeqNum)
        {
            // Returns null both when no row matches and when an exception occurs, so callers
            // cannot tell the two apart.
            EDC_MaterClassDetail edc_materclassdetail = null;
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
                            edc_materclassdetail = new EDC_MaterClassDetail(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                edc_materclassdetail = null;
            }
            return edc_materclassdetail;
        }
        
		/// <summary>Creates a new instance of this class by retrieving the data from the database.</summary>
        public static List<EDC_MaterClassDetail> Get(List<int> SeqNum)
        {
            // Results come back in the order the database returns them, not the order of the input
            // list, and ids with no row are simply absent.
            List<EDC_MaterClassDetail> ret = new List<EDC_MaterClassDetail>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper appends the IN condition on [SeqNum] to the WHERE started above,
                    // adding parameters named from the "@Param" prefix.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new EDC_MaterClassDetail(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any error the partly filled list is replaced, so callers never receive
                // partial results.
                ret = new List<EDC_MaterClassDetail>();
            }

            return ret;
        }
        
		/// <summary>Resets this instance's values to the cached values.</summary>
        public void ResetFromCached()
        {
            // Discards unsaved edits by restoring every property, SeqNum included, to the values
            // last loaded, saved or copied.
            SeqNum = _seqNum;
            Class = _class;
            ClassDesc = _classDesc;
            SClass = _sClass;
            SClassDesc = _sClassDesc;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>Deletes this instance of the EDC_MaterClassDetail class. Also takes a skip validation parameter to avoid duplicate validations.</summary>
        public override Zenlavo.Model.OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try, unlike in Save, so the catch block always has a list to add
            // the exception to.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError)
                    {
                        // Deletes by SeqNum alone, with no LastChangedDateTime condition as Save's
                        // UPDATE uses.
                        cmd.CommandText = "DELETE FROM [dbo].[EDC_MaterClassDetail] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", sr);

                        // PostDelete runs whether or not the DELETE succeeded.
                        PostDelete(orl);

                        if (!sr.IsError)
                        {
                            // After a successful delete SeqNum is 0, so the object counts as
                            // unsaved and a later Save inserts a new row with the same Class,
                            // ClassDesc, SClass and SClassDesc; the audit values are cleared.
                            SeqNum = _seqNum = 0;
                            _insertedBy = ""; 
							InsertedBy = _insertedBy;
                            _insertedDateTime = null; 
							InsertedDateTime = _insertedDateTime;
                            _lastChangedBy = ""; 
							LastChangedBy = _lastChangedBy;
                            _lastChangedDateTime = null; 
							LastChangedDateTime = _lastChangedDateTime;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                orl.AddResult("Delete", ex);
            }
            return orl;
        }
        
		/// <summary>Returns a string that represents the current object.</summary>
        public override string ToString()
        {
            // Returns the fixed type name, not any row data.
            return "EDC_MaterClassDetail";
        }

		/// <summary>Indicates whether this instance and a specified object are equal.</summary>
        public override bool Equals(object obj)
        {
            // Equality uses SeqNum only, so two unsaved instances (both 0) are equal even when all
            // their other values differ.
            return (obj != null && obj is EDC_MaterClassDetail && ((EDC_MaterClassDetail)obj).SeqNum == SeqNum);
        }

		/// <summary>Returns the hash code for this object.</summary>
        public override int GetHashCode()
        {
            // Uses the same SeqNum as Equals, so equal objects always share a hash code.
            return SeqNum.GetHashCode();
        }
    }
}
