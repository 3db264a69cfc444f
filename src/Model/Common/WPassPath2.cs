/*
 * Maps one row of the dbo.WPassPath2 table to an object that can be loaded, edited, inserted,
 * updated and deleted. Each column value is kept twice: a public property that callers edit, and a
 * private underscore field holding the value as last loaded or saved. Save compares the two so an
 * UPDATE sends only changed columns, and ResetFromCached copies the fields back over the
 * properties. Rows are read through BASE_QUERY, whose column order must match the ordinals used in
 * Init. Save and Delete report outcomes, validation and exceptions in an OperationResponseList
 * rather than throwing, and a successful save re-reads the row through Refresh so both copies
 * match the database again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Row model whose identity is the SeqNum column; a SeqNum of 0 marks an instance that has not
    /// been inserted yet, and Save, IsInsert and Delete all branch on that.
    /// </summary>
    public class WPassPath2 : AbstractModel
    {
        /// <summary>
        /// These fields hold the stored state of each column, not the edited state. Any code path
        /// that makes a value the stored one (constructors, Init, Delete) must assign both the
        /// property and its field, or Save will either resend an unchanged column or miss a real
        /// change.
        /// </summary>
        private int _seqNum;
        private string _form ;
        private string _securityActionTarget ;
        private string _control ;
        private bool _formEntry ;
        private int _levelRequired ;
        private string _insertedBy ;
        private DateTime? _insertedDateTime ;
        private string _lastChangedBy ;
        private DateTime? _lastChangedDateTime ;


        /// <summary>
        /// Assigns property and cache together so a fresh object has no pending changes. Form and
        /// InsertedBy start as empty strings, while SecurityActionTarget and Control start as null.
        /// Only this constructor passes true to AddOnInit; the other constructors and Merge pass
        /// false.
        /// </summary>
        public WPassPath2() : base()
        {
            SeqNum = _seqNum = 0;
            Form = _form = "";
            SecurityActionTarget = _securityActionTarget = null;
            Control = _control = null;
            FormEntry = _formEntry = false;
            LevelRequired = _levelRequired = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }


        /// <summary>
        /// With the default clearPrimaryKey of true, SeqNum stays 0, so the copy counts as new and
        /// its Save inserts a second row holding the same values. With false it keeps the key, and
        /// an update from the copy sends only columns edited after the copy was made, because the
        /// cache is filled as well. A null source leaves a plain default object, and
        /// AddOnInit(false) is skipped.
        /// </summary>
        public WPassPath2(WPassPath2 wpasspath2, bool clearPrimaryKey = true) : this()
        {
            if (wpasspath2 != null)
            {
                if (!clearPrimaryKey)
                    SeqNum = _seqNum = wpasspath2.SeqNum;
                Form = _form = wpasspath2.Form;
                SecurityActionTarget = _securityActionTarget = wpasspath2.SecurityActionTarget;
                Control = _control = wpasspath2.Control;
                FormEntry = _formEntry = wpasspath2.FormEntry;
                LevelRequired = _levelRequired = wpasspath2.LevelRequired;
                InsertedBy = _insertedBy = wpasspath2.InsertedBy;
                InsertedDateTime = _insertedDateTime = wpasspath2.InsertedDateTime;
                LastChangedBy = _lastChangedBy = wpasspath2.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = wpasspath2.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Expects a reader already positioned on a row produced by BASE_QUERY; Get uses this
        /// constructor for each row it reads.
        /// </summary>
        internal WPassPath2(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal 0 to 9, so any change to the column list in BASE_QUERY must be mirrored
        /// here. Columns 1, 6 and 8 are read with GetString, which throws on a database NULL, so
        /// those columns must hold values. Filling both property and cache means a freshly read
        /// object has no pending changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Form = _form = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            SecurityActionTarget = _securityActionTarget = SqlHelper.GetNullableString(rs, 2);
            Control = _control = SqlHelper.GetNullableString(rs, 3);
            FormEntry = _formEntry = rs.GetBoolean(4);
            LevelRequired = _levelRequired = rs.GetInt32(5);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// ONLY ADD ATTRIBUTES COVERED IN CONSTRUCTOR!!!
        /// </summary>
        public void Merge(WPassPath2 wpasspath2)
        {
            // Copies into the properties only, never into the cached fields, so every merged value
            // that differs becomes a pending change for the next Save. SeqNum is never copied, so
            // the target keeps its own row. Merging LastChangedDateTime changes the version the
            // UPDATE is matched against, and the other audit values are never written by Save.
            // AddOnInit(false) runs even when the argument is null.
            if (wpasspath2 != null)
            {
                Form = wpasspath2.Form;
                SecurityActionTarget = wpasspath2.SecurityActionTarget;
                Control = wpasspath2.Control;
                FormEntry = wpasspath2.FormEntry;
                LevelRequired = wpasspath2.LevelRequired;
                InsertedBy = wpasspath2.InsertedBy;
                InsertedDateTime = wpasspath2.InsertedDateTime;
                LastChangedBy = wpasspath2.LastChangedBy;
                LastChangedDateTime = wpasspath2.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        /// <summary>
        /// Assigned by Save from the identity returned on insert, and reset to 0 by a successful
        /// Delete; outside this assembly it is read-only.
        /// </summary>
        public int SeqNum
        {
            get;
            internal set;
        }

        public string Form
        {
            get;
            set ;
        }

        public string SecurityActionTarget
        {
            get;
            set ;
        }

        public string Control
        {
            get;
            set ;
        }

        public bool FormEntry
        {
            get;
            set ;
        }

        public int LevelRequired
        {
            get;
            set ;
        }

        /// <summary>
        /// Save never writes the four audit columns; their values come only from reads (Init, via
        /// the constructors, Get and Refresh), from the copy constructor, and from Merge.
        /// </summary>
        public string InsertedBy
        {
            get;
            internal set;
        }

        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        public string LastChangedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// Besides being display data, this value guards updates: Save's UPDATE only matches the
        /// row when the stored LastChangedDateTime still equals this property.
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }


        /// <summary>
		/// Does this model exist in the database?
		/// 
		/// Returns true if SeqNum != 0
		/// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }
        

 		/// <summary>
		/// Is this model new?
		/// 
		/// Returns true if !ExistsInDatabase
		/// </summary>
		public override bool IsInsert
		{
			get
			{
                return !ExistsInDatabase;
			}
		}

        /// <summary>
        /// DO NOT overwrite this on a model when creating UI.  This property is shared to provide
        /// a consistent single identity for a single model regardless of the UI presented.
        ///
        /// Custom implementations should typically reference the PK if not a compound key.   Most often
        /// it will not reference all key columns.  The idea is to provide a programattic identifier that
        /// very generally differentiates a model, such as a SeqNum, Name, Email, etc...
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved instance reports "0" here, so every new instance shares the same
                // identity text until it is inserted.
                return SeqNum.ToString();
            }
        }


        /// <summary>
        /// Default implmentation provides the class name but is meant to be overridden by
        /// custom implementations.   To add a display friendly name to a model.  
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // Returns the table name constant, "WPassPath2", not anything taken from the
                // instance.
                return TABLE;
            }
        }



        /// <summary>
        /// Chooses insert or update from SeqNum, runs PreSave, optional validation, the SQL and
        /// PostSave in that order, and returns the response list. Exceptions are logged and added
        /// to the list as a "Save" result, so callers must inspect it rather than catch.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responseList = null;
            IDataValidator pdv = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                    else
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                    // PreSave runs before the change comparison below builds the SQL, so
                    // properties it alters are picked up as changes and saved.
                    PreSave(responseList, skipValidation);

                    if (!skipValidation)
                    {
                        pdv = GetDataValidator();
                        if (ExistsInDatabase)
                            responseList.Validation = pdv.Validate(ModelOperation.Update);
                        else
                            responseList.Validation = pdv.Validate(ModelOperation.Insert);
                    }

                    // When the list reports an error, for example from validation, no SQL runs and
                    // PostSave is not called.
                    if (!responseList.IsError)
                    {
                        if (ExistsInDatabase)
                        {
                            // Update existing
							bool first = true;
						    // first decides whether a comma precedes the next assignment, and
						    // changed decides whether the command runs at all. If only Form and
						    // LevelRequired differ from the cache, the text becomes UPDATE
						    // [dbo].[WPassPath2] SET [Form]=@Form,[LevelRequired]=@LevelRequired
						    // WHERE [SeqNum]=@SeqNum AND
						    // [LastChangedDateTime]=@LastChangedDateTime.
						    bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[WPassPath2] SET ";
                            
                            // String inequality compares values, so null against an empty string
                            // still counts as a change and is sent.
                            if (this.Form != _form)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Form]=@Form";
                                SqlHelper.AddWithValue(cmd, "@Form", SqlDbType.VarChar, FORM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Form));
                                changed = true;
                                first = false;
                            }
                            
                            if (this.SecurityActionTarget != _securityActionTarget)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[SecurityActionTarget]=@SecurityActionTarget";
                                SqlHelper.AddWithValue(cmd, "@SecurityActionTarget", SqlDbType.VarChar, SECURITYACTIONTARGET_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.SecurityActionTarget));
                                changed = true;
                                first = false;
                            }
                            
                            if (this.Control != _control)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[Control]=@Control";
                                SqlHelper.AddWithValue(cmd, "@Control", SqlDbType.VarChar, CONTROL_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Control));
                                changed = true;
                                first = false;
                            }
                            
                            if (this.FormEntry != _formEntry)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[FormEntry]=@FormEntry";
                                SqlHelper.AddWithValue(cmd, "@FormEntry", this.FormEntry);
                                changed = true;
                                first = false;
                            }
                            
                            if (this.LevelRequired != _levelRequired)
                            {
                                cmd.CommandText += (!first ? "," : "") + "[LevelRequired]=@LevelRequired";
                                SqlHelper.AddWithValue(cmd, "@LevelRequired", this.LevelRequired);
                                changed = true;
                                first = false;
                            }
                            

                            // The WHERE clause is appended even when nothing changed; in that case
                            // the text is never executed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum " ;
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                            // SQL equality never matches NULL, so a row that has no
                            // LastChangedDateTime yet must be matched with IS NULL instead of a
                            // parameter. If another writer has changed the timestamp since this
                            // object was loaded, the WHERE clause matches no row.
                            if (!LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns, nothing is executed and no "Save" result is
                            // added, yet PostSave still runs. After a successful update, Refresh
                            // reloads both properties and cache, including the new
                            // LastChangedDateTime that the next update must match.
                            if (changed)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responseList.AddResult("Save", sr);
                                if (!sr.IsError)
									Refresh();
                            }

                            PostSave(responseList, skipValidation);
                        }
                        else
                        {
                            // Insert new
                            cmd.CommandText = "INSERT INTO [dbo].[WPassPath2] ([Form],[SecurityActionTarget],[Control],[FormEntry],[LevelRequired]) VALUES (@Form,@SecurityActionTarget,@Control,@FormEntry,@LevelRequired)";
                            // Only the five editable columns are inserted; SeqNum comes back as
                            // the identity, and the audit columns are filled on this object only
                            // by the Refresh that follows.
                            SqlHelper.AddWithValue(cmd, "@Form", SqlDbType.VarChar, FORM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Form));
                            SqlHelper.AddWithValue(cmd, "@SecurityActionTarget", SqlDbType.VarChar, SECURITYACTIONTARGET_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.SecurityActionTarget));
                            SqlHelper.AddWithValue(cmd, "@Control", SqlDbType.VarChar, CONTROL_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Control));
                            SqlHelper.AddWithValue(cmd, "@FormEntry", this.FormEntry);
                            SqlHelper.AddWithValue(cmd, "@LevelRequired", this.LevelRequired);
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responseList.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // Refresh selects by SeqNum, so the new identity must be assigned
                                // before it is called, or the reload would look for key 0.
                                this.SeqNum = sr.Identity;
                                Refresh();
                            }	


                            PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Covers an exception thrown before the list was built, such as while obtaining
                // the command, so the caller still gets a list that carries the error.
                if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responseList.AddResult("Save", e);
            }
            return responseList;
        }

		/// <summary>
		/// Force a refresh of the current WPassPath2 instance from the
		/// database.
		/// </summary>
		public override bool Refresh()
		{
			// Returns true only when a row with the current SeqNum is found. Init then overwrites
			// both properties and cache, discarding unsaved edits. When no row is found the object
			// is left untouched; when an exception occurs it is logged, and either way the result
			// is false.
			bool lRetVal = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = WPassPath2.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
                            lRetVal = true;
                        }
					}
				}
			}
			catch (Exception e)
			{
                LOG.Error(e);
                lRetVal = false;
            }

			return lRetVal;
		}


        public static WPassPath2 Get(int SeqNum)
        {
            // Returns null both when no row has the key and when the query fails (the error is
            // only logged), so callers cannot tell the two apart.
            WPassPath2 oRetVal = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = WPassPath2.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                            oRetVal = new WPassPath2(rs);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                oRetVal = null;
            }

            return oRetVal;
        }

        public static List<WPassPath2> Get(List<int> SeqNum)
        {
            // AddSqlInClause appends the key condition after the trailing "WHERE ". Keys with no
            // row are simply absent, and rows come back in query order rather than input order. A
            // failure is logged and yields an empty list, the same result as no matches.
            List<WPassPath2> oRetVal = new List<WPassPath2>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = WPassPath2.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            oRetVal.Add(new WPassPath2(rs));
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                oRetVal = new List<WPassPath2>();
            }

            return oRetVal;
        }
        
        /// <summary>
		/// Resets the instance of WPassPath2 to its unchanged state.
		/// </summary>
		public void ResetFromCached()
		{
			// Discards all edits made since the last load or save, including any change to SeqNum.
			// For example, after a Merge, calling this returns every property to the values Init
			// or Save last stored.
			SeqNum = _seqNum;
			Form = _form;
			SecurityActionTarget = _securityActionTarget;
			Control = _control;
			FormEntry = _formEntry;
			LevelRequired = _levelRequired;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}


        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike an update, the delete matches on SeqNum alone, with no LastChangedDateTime
            // check.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator pdv = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        pdv = GetDataValidator();
                        responseList.Validation = pdv.Validate(ModelOperation.Delete);
                    }


                    if (!responseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[WPassPath2] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responseList.AddResult("Delete", sr);
                        // PostDelete runs once the delete has been attempted, whether or not it
                        // succeeded, and before the key is cleared below.
                        PostDelete(responseList);

                        if (!sr.IsError)
                        {
                            // Clearing the key makes ExistsInDatabase false, so the object still
                            // holds Form, Control and the other editable values, and a later Save
                            // would insert them as a new row. Those editable caches are left
                            // alone, so no pending changes appear.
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
                responseList.AddResult("Delete", e);
            }

            return responseList;
        }

        public override string ToString()
        {
            // Returns only the class name, never instance data, so log lines using it cannot tell
            // instances apart.
            return "WPassPath2";
        }


        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum alone, so any two unsaved instances (both 0) are equal.
            // Because Save and Delete change SeqNum, an instance put in a hashed collection before
            // insert or delete cannot be found there afterwards.
            return obj != null && obj is WPassPath2 && ((WPassPath2)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #region 'Database Table and Column Constants'
		
		
		
		/// <summary>
		/// One logger shared by every instance and the static Get methods; each catch block reports
		/// through it.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger( typeof( WPassPath2 ).FullName );
		
		/// <summary>
		/// SQL Table [dbo].[WPassPath2].
		/// </summary>
		public static readonly string TABLE = "WPassPath2";
		
        /// <summary>
		/// SQL Column [SeqNum].
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		
        /// <summary>
		/// SQL Column [Form].
		/// </summary>
		public static readonly string CN_Form = "Form";
		
        /// <summary>
		/// SQL Column [SecurityActionTarget].
		/// </summary>
		public static readonly string CN_SecurityActionTarget = "SecurityActionTarget";
		
        /// <summary>
		/// SQL Column [Control].
		/// </summary>
		public static readonly string CN_Control = "Control";
		
        /// <summary>
		/// SQL Column [FormEntry].
		/// </summary>
		public static readonly string CN_FormEntry = "FormEntry";
		
        /// <summary>
		/// SQL Column [LevelRequired].
		/// </summary>
		public static readonly string CN_LevelRequired = "LevelRequired";
		
        /// <summary>
		/// SQL Column [InsertedBy].
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		
        /// <summary>
		/// SQL Column [InsertedDateTime].
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		
        /// <summary>
		/// SQL Column [LastChangedBy].
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		
        /// <summary>
		/// SQL Column [LastChangedDateTime].
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		
 
        
        /// <summary>
		/// SQL Column [Form] Size.
		/// </summary>
		public static readonly int FORM_SIZE = 1024;

 
        
        /// <summary>
		/// SQL Column [SecurityActionTarget] Size.
		/// </summary>
		public static readonly int SECURITYACTIONTARGET_SIZE = 1024;

 
        
        /// <summary>
		/// SQL Column [Control] Size.
		/// </summary>
		public static readonly int CONTROL_SIZE = 1024;

 
        
        /// <summary>
		/// SQL Column [InsertedBy] Size.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;

 
        
        /// <summary>
		/// SQL Column [LastChangedBy] Size.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

 

 
		#endregion
		
		#region 'Internal database query expressions'
            
        // Defines the standard 'Example SELECT' statement for a Search
        // For the standard query, all table columns should be represented is the 
        // same ordinal position as in the database.  
        // NO WHERE clause should included in this statement (as seen below)   
        // EACH query is delimited with a space at the end " " so there is no
        // ambiguity in generated query text.   These will typically get appended
        // with a WHERE clause and maybe some ORDER BY...   This allows utitlities
        // to leverage base query text.
        internal static string BASE_QUERY =
            "SELECT [WPassPath2].[SeqNum],[WPassPath2].[Form],[WPassPath2].[SecurityActionTarget],[WPassPath2].[Control],[WPassPath2].[FormEntry],[WPassPath2].[LevelRequired],[WPassPath2].[InsertedBy],[WPassPath2].[InsertedDateTime],[WPassPath2].[LastChangedBy],[WPassPath2].[LastChangedDateTime] FROM [dbo].[WPassPath2] WITH(NOLOCK) ";

		#endregion
	}
}
