/*
 * Maps rows of the dbo.EC_WebDiscover table to objects and reads, inserts, updates and deletes
 * them with parameterized SQL commands. Each column has a public property and a private cached
 * copy. Init fills both from a reader whose columns follow BASE_QUERY's order, and Save compares
 * the two to decide which columns go into an UPDATE. SeqNum is the identity key: zero marks an
 * object not yet stored, so Save inserts it, takes the new identity and calls Refresh to reload
 * every column. Updates also require LastChangedDateTime to equal the value loaded, so the UPDATE
 * matches no row once that column has changed in the database. The static Get and List methods
 * build objects from query results, and most failures are logged and returned as
 * OperationResponseList entries, null or empty lists rather than thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common {
    /// <summary>
    /// Model class for EC_WebDiscover table.
    /// </summary>
    public class EC_WebDiscover : AbstractModel {

        /// <summary>
        /// These private fields cache the values last loaded from, or written into, the object by a
        /// constructor or Init. Save compares each public property against its cached twin to build
        /// the SET list of an UPDATE, and ResetFromCached copies them back onto the properties.
        /// Code that assigns only a property, as Merge and the JSON constructor do, leaves the
        /// cache unchanged, so the next update writes that column.
        /// </summary>
        private int _seqNum;
        private int _webSetupSeqNum;
        private string _method;
        private bool? _active;
        private string _description;
        private string _defaultNamespace;
        private string _inputSchema;
        private string _outputSchema;
        private string _outputSchemaLocaton;
        private string _hTTPRequestPath;
        private string _hTTPSRequestPath;
        private string _methodVersion;
        private Date _methodDate;
        private bool _anonymousAccess;
        private bool _zenlaVoSupported;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constructors

        /// <summary>
        /// Constructs an empty object.
        /// </summary>
        public EC_WebDiscover() { 
            // Property and cache are set to the same default, so a new object has no pending
            // differences. SeqNum 0 makes ExistsInDatabase false, so a first Save takes the insert
            // path.
            this.SeqNum = this._seqNum = 0;
            this.WebSetupSeqNum = this._webSetupSeqNum = 0;
            this.Method = this._method = "";
            this.Active = this._active = null;
            this.Description = this._description = "";
            this.DefaultNamespace = this._defaultNamespace = "";
            this.InputSchema = this._inputSchema = "";
            this.OutputSchema = this._outputSchema = "";
            this.OutputSchemaLocaton = this._outputSchemaLocaton = "";
            this.HTTPRequestPath = this._hTTPRequestPath = "";
            this.HTTPSRequestPath = this._hTTPSRequestPath = "";
            this.MethodVersion = this._methodVersion = "";
            this.MethodDate = this._methodDate = null;
            this.AnonymousAccess = this._anonymousAccess = false;
            this.ZENLAVOSupported = this._zenlaVoSupported = false;
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            // AddOnInit is called with true only here. The other constructors and Merge call it
            // with false, after this call has already run through the this() chain.
            this.AddOnInit(true);
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="source">The source Model. </param>
        /// <param name="clearPrimaryKey">(true) Clear the Primary Key </param>
        public EC_WebDiscover(EC_WebDiscover source, bool clearPrimaryKey=true) : this () {
            // With a null source the object keeps the defaults from this(), and the
            // AddOnInit(false) call below does not run.
            if (source != null) {
                // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy
                // inserts a new row. Passing false keeps the source key, so Save takes the update
                // path.
                if (!clearPrimaryKey) {
                    this.SeqNum = this._seqNum = source.SeqNum;
                }
                // Values go into both property and cache, so the copy starts with no pending
                // differences. Saving an unchanged copy made with clearPrimaryKey false sets
                // change to false in Save and sends no UPDATE.
                this.WebSetupSeqNum = this._webSetupSeqNum = source.WebSetupSeqNum;
                this.Method = this._method = source.Method;
                this.Active = this._active = source.Active;
                this.Description = this._description = source.Description;
                this.DefaultNamespace = this._defaultNamespace = source.DefaultNamespace;
                this.InputSchema = this._inputSchema = source.InputSchema;
                this.OutputSchema = this._outputSchema = source.OutputSchema;
                this.OutputSchemaLocaton = this._outputSchemaLocaton = source.OutputSchemaLocaton;
                this.HTTPRequestPath = this._hTTPRequestPath = source.HTTPRequestPath;
                this.HTTPSRequestPath = this._hTTPSRequestPath = source.HTTPSRequestPath;
                this.MethodVersion = this._methodVersion = source.MethodVersion;
                this.MethodDate = this._methodDate = source.MethodDate;
                this.AnonymousAccess = this._anonymousAccess = source.AnonymousAccess;
                this.ZENLAVOSupported = this._zenlaVoSupported = source.ZENLAVOSupported;
                this.InsertedBy = this._insertedBy = source.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = source.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = source.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = source.LastChangedDateTime;
                // Runs only when a source was given, after the this() chain has already called
                // AddOnInit(true).
                this.AddOnInit(false);
            }
        }


        /// <summary>
        /// Constructs object based upon a database row.
        /// </summary>
        /// <param name="rs">SqlDataReader- position on correct row.</param>
		internal EC_WebDiscover (System.Data.SqlClient.SqlDataReader rs) : this () {
            // Init must run first so that AddOnInit(false) sees the loaded values. The reader must
            // already be on a row, as the Read() checks in Refresh, Get and List ensure.
            this.Init(rs);
            AddOnInit(false);
		}



		/// <summary>
		/// Initializes fields from database.
		/// </summary>
		/// <param name="rs">SqlDataReader- position on correct row.</param>
		private void Init(System.Data.SqlClient.SqlDataReader rs) {


            // Ordinals 0 to 18 match the column order of BASE_QUERY. Reordering or inserting a
            // column there without shifting every ordinal here would read the wrong columns or
            // throw on a type mismatch.
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.WebSetupSeqNum = this._webSetupSeqNum = rs.GetInt32(1);
            // Each string column passes through Utilities.EvalStringIgnoreTab before it is stored
            // in both the property and the cache.
            this.Method = this._method = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // Active is read as a nullable tiny integer, while AnonymousAccess and
            // ZENLAVOSupported are read as non-null bytes.
            this.Active = this._active = Utilities.ConvertType<bool>(rs.GetNullableTinyInt(3),false);
            this.Description = this._description = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.DefaultNamespace = this._defaultNamespace = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.InputSchema = this._inputSchema = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.OutputSchema = this._outputSchema = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.OutputSchemaLocaton = this._outputSchemaLocaton = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.HTTPRequestPath = this._hTTPRequestPath = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.HTTPSRequestPath = this._hTTPSRequestPath = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.MethodVersion = this._methodVersion = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            // MethodDate is read with GetString and turned into a Date by Date.DateFromString. On
            // insert and update the Date object itself is passed as the parameter.
            this.MethodDate = this._methodDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(12));
            this.AnonymousAccess = this._anonymousAccess = Utilities.ConvertType<bool>(rs.GetByte(13),false);
            this.ZENLAVOSupported = this._zenlaVoSupported = Utilities.ConvertType<bool>(rs.GetByte(14),false);
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            // The two timestamp columns are read with GetNullableDate, so a NULL column becomes a
            // null DateTime?. The two ...By columns are read as strings.
            this.InsertedDateTime = this._insertedDateTime = rs.GetNullableDate(16);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            this.LastChangedDateTime = this._lastChangedDateTime = rs.GetNullableDate(18);


		}


        /// <summary>
        /// Merges with the given Model. Overwrites existing values with the values of the given Model.
        /// </summary>
        /// <param name="ec_webdiscover">The Model to merge</param>
		public void Merge(EC_WebDiscover ec_webdiscover) {
			// Merge assigns only the public properties, never the cached fields. After a merge
			// into a stored object, Save therefore sees every differing column as changed and
			// writes it.
			if(ec_webdiscover!=null) {
				// SeqNum is not merged, so the target keeps its own identity and decides insert or
				// update on its own key.
				this.WebSetupSeqNum = ec_webdiscover.WebSetupSeqNum;
				this.Method = ec_webdiscover.Method;
				this.Active = ec_webdiscover.Active;
				this.Description = ec_webdiscover.Description;
				this.DefaultNamespace = ec_webdiscover.DefaultNamespace;
				this.InputSchema = ec_webdiscover.InputSchema;
				this.OutputSchema = ec_webdiscover.OutputSchema;
				this.OutputSchemaLocaton = ec_webdiscover.OutputSchemaLocaton;
				this.HTTPRequestPath = ec_webdiscover.HTTPRequestPath;
				this.HTTPSRequestPath = ec_webdiscover.HTTPSRequestPath;
				this.MethodVersion = ec_webdiscover.MethodVersion;
				this.MethodDate = ec_webdiscover.MethodDate;
				this.AnonymousAccess = ec_webdiscover.AnonymousAccess;
				this.ZENLAVOSupported = ec_webdiscover.ZENLAVOSupported;
				// The four audit properties are copied, but Save never writes them. They change in
				// the database only through code outside this class, and they come back here
				// through Refresh.
				this.InsertedBy = ec_webdiscover.InsertedBy;
				this.InsertedDateTime = ec_webdiscover.InsertedDateTime;
				this.LastChangedBy = ec_webdiscover.LastChangedBy;
				this.LastChangedDateTime = ec_webdiscover.LastChangedDateTime;
            }
            // This call sits outside the null check, so AddOnInit(false) runs even when a null
            // model is passed and nothing was merged.
            AddOnInit(false);
		}

        #endregion


        /// <summary>
        /// The setter is internal, so code outside the assembly cannot change the key that Save,
        /// Refresh, Delete, Equals and GetHashCode all depend on.
        /// </summary>
        public int SeqNum { get; internal set; }


        public int WebSetupSeqNum { get; set; }


        public string Method { get; set; }


        public bool? Active { get; set; }


        public string Description { get; set; }


        public string DefaultNamespace { get; set; }


        public string InputSchema { get; set; }


        public string OutputSchema { get; set; }


        public string OutputSchemaLocaton { get; set; }


        public string HTTPRequestPath { get; set; }


        public string HTTPSRequestPath { get; set; }


        public string MethodVersion { get; set; }


        public Date MethodDate { get; set; }


        public bool AnonymousAccess { get; set; }


        public bool ZENLAVOSupported { get; set; }


        /// <summary>
        /// The audit columns are never part of the INSERT or UPDATE text. Their values reach the
        /// object only from a reader, from Merge, the copy constructor or the JSON constructor.
        /// </summary>
        public string InsertedBy { get; internal set; }


        public DateTime? InsertedDateTime { get; internal set; }


        public string LastChangedBy { get; internal set; }


        public DateTime? LastChangedDateTime { get; internal set; }




		#region Overwritten Properties
		
		/// <summary>
        /// Check database to see if Model exists in the database.
		/// </summary>
		/// <returns>True if Model exists in the database.</returns>
        public override bool ExistsInDatabase {
			get {
				// This does not query the database: any nonzero SeqNum counts as stored. A
				// negative key passes this test, yet Refresh only reloads keys above zero.
				return (this.SeqNum != 0);
			}
		}

		/// <summary>
		/// Determine if this object uses insert or update.
		/// </summary>
		/// <returns>True for insert, False for update.</returns>
		public override bool IsInsert {
			get {
				// Save branches on ExistsInDatabase directly. This property gives callers the same
				// decision, inverted.
				return !ExistsInDatabase;
			}	
		}

        /// <summary>
        /// A default friendly name string for the Model. 
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return "EC_WebDiscover";
            }
        }

        /// <summary>
        /// A default friendly name for the identity of the Model. 
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved object reports "0" here, because SeqNum stays 0 until an insert
                // succeeds.
                return this.SeqNum.ToString();
            }
        }

		#endregion


        #region Public methods

        /// <summary>
		/// Saves Model to database. Insert is done if Model does not exist.  Otherwise
		/// an update is performed. Occurs in a transaction.
		/// </summary>
		/// <returns>List of write operation responses.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
		{
            // If a failure occurs before this list is created, the catch block below
            // creates it to carry the error.
            OperationResponseList opResponseList = null;
            // The validator is created only when validation is not skipped, and it is created
            // freshly for each call.
            IDataValidator validator = null;
			try {

                // The command is disposed when this block ends, including when an exception sends
                // control to the catch below.
                using (SqlCommand cmd = DbLogon.SqlCommand) { 
                // The branch is chosen once, on the key at entry. An insert that sets SeqNum does
                // not re-enter the update path in the same call.
                if(this.ExistsInDatabase) { 

                            //  Added to opResponseList later
                            opResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                            // PreSave runs before validation, so anything it changes on the model
                            // is what the validator and the SQL below see.
                            this.PreSave(opResponseList, skipValidation);
                            if (!skipValidation) {
                                validator = GetDataValidator();
                                // The validation result is stored on the response list, where
                                // IsError below can read it. With skipValidation true no validator
                                // runs and Validation is not assigned here.
                                opResponseList.Validation = validator.Validate(ModelOperation.Update);
                            }
                            
                            // When the list reports an error, no SQL runs and PostSave is not
                            // called; the list with its validation result is returned as is.
                            if (!opResponseList.IsError) {// Validation has no error
                                // first controls the comma between SET items, and change records
                                // whether any column differs. For example, if only Method and
                                // Active differ, the text becomes "UPDATE [dbo].[EC_WebDiscover]
                                // SET [Method]=@Method,[Active]=@Active" before the WHERE clause
                                // is added.
                                bool first = true;
                                bool change = false;
                                cmd.CommandText = "UPDATE [dbo].[EC_WebDiscover] SET ";
                            // Each block below adds its column and parameter only when the
                            // property differs from the cached value. Unchanged columns are left
                            // out of the statement entirely.
                            if(this.WebSetupSeqNum!=this._webSetupSeqNum){
                                cmd.CommandText += ((!first)?",":"") + "[WebSetupSeqNum]=@WebSetupSeqNum";
                                SqlHelper.AddWithValue(cmd, "@WebSetupSeqNum", this.WebSetupSeqNum);
                                change = true;
                                first=false;
                            }
                            // For strings, != compares contents, so assigning an equal string does
                            // not count as a change. A null on one side and "" on the other does
                            // count, because they are not equal.
                            if(this.Method!=this._method){
                                cmd.CommandText += ((!first)?",":"") + "[Method]=@Method";
                                // VarChar parameters are sized from the matching *_SIZE constant;
                                // for example, Method uses METHOD_SIZE, which is 100.
                                SqlHelper.AddWithValue(cmd, "@Method", SqlDbType.VarChar, METHOD_SIZE, EvalSqlString(false, false, this.Method));
                                change = true;
                                first=false;
                            }
                            // Active is a bool?, so the lifted != treats null and false as
                            // different. Changing Active from null to false adds the column to the
                            // update.
                            if(this.Active!=this._active){
                                cmd.CommandText += ((!first)?",":"") + "[Active]=@Active";
                                SqlHelper.AddWithValue(cmd, "@Active", this.Active);
                                change = true;
                                first=false;
                            }
                            if(this.Description!=this._description){
                                cmd.CommandText += ((!first)?",":"") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, false, this.Description));
                                change = true;
                                first=false;
                            }
                            if(this.DefaultNamespace!=this._defaultNamespace){
                                cmd.CommandText += ((!first)?",":"") + "[DefaultNamespace]=@DefaultNamespace";
                                SqlHelper.AddWithValue(cmd, "@DefaultNamespace", SqlDbType.VarChar, DEFAULTNAMESPACE_SIZE, EvalSqlString(false, false, this.DefaultNamespace));
                                change = true;
                                first=false;
                            }
                            if(this.InputSchema!=this._inputSchema){
                                cmd.CommandText += ((!first)?",":"") + "[InputSchema]=@InputSchema";
                                SqlHelper.AddWithValue(cmd, "@InputSchema", SqlDbType.VarChar, INPUTSCHEMA_SIZE, EvalSqlString(false, false, this.InputSchema));
                                change = true;
                                first=false;
                            }
                            if(this.OutputSchema!=this._outputSchema){
                                cmd.CommandText += ((!first)?",":"") + "[OutputSchema]=@OutputSchema";
                                SqlHelper.AddWithValue(cmd, "@OutputSchema", SqlDbType.VarChar, OUTPUTSCHEMA_SIZE, EvalSqlString(false, false, this.OutputSchema));
                                change = true;
                                first=false;
                            }
                            if(this.OutputSchemaLocaton!=this._outputSchemaLocaton){
                                cmd.CommandText += ((!first)?",":"") + "[OutputSchemaLocaton]=@OutputSchemaLocaton";
                                SqlHelper.AddWithValue(cmd, "@OutputSchemaLocaton", SqlDbType.VarChar, OUTPUTSCHEMALOCATON_SIZE, EvalSqlString(false, false, this.OutputSchemaLocaton));
                                change = true;
                                first=false;
                            }
                            if(this.HTTPRequestPath!=this._hTTPRequestPath){
                                cmd.CommandText += ((!first)?",":"") + "[HTTPRequestPath]=@HTTPRequestPath";
                                SqlHelper.AddWithValue(cmd, "@HTTPRequestPath", SqlDbType.VarChar, HTTPREQUESTPATH_SIZE, EvalSqlString(false, false, this.HTTPRequestPath));
                                change = true;
                                first=false;
                            }
                            if(this.HTTPSRequestPath!=this._hTTPSRequestPath){
                                cmd.CommandText += ((!first)?",":"") + "[HTTPSRequestPath]=@HTTPSRequestPath";
                                SqlHelper.AddWithValue(cmd, "@HTTPSRequestPath", SqlDbType.VarChar, HTTPSREQUESTPATH_SIZE, EvalSqlString(false, false, this.HTTPSRequestPath));
                                change = true;
                                first=false;
                            }
                            if(this.MethodVersion!=this._methodVersion){
                                cmd.CommandText += ((!first)?",":"") + "[MethodVersion]=@MethodVersion";
                                SqlHelper.AddWithValue(cmd, "@MethodVersion", SqlDbType.VarChar, METHODVERSION_SIZE, EvalSqlString(false, false, this.MethodVersion));
                                change = true;
                                first=false;
                            }
                            if(this.MethodDate!=this._methodDate){
                                cmd.CommandText += ((!first)?",":"") + "[MethodDate]=@MethodDate";
                                SqlHelper.AddWithValue(cmd, "@MethodDate", this.MethodDate);
                                change = true;
                                first=false;
                            }
                            if(this.AnonymousAccess!=this._anonymousAccess){
                                cmd.CommandText += ((!first)?",":"") + "[AnonymousAccess]=@AnonymousAccess";
                                SqlHelper.AddWithValue(cmd, "@AnonymousAccess", this.AnonymousAccess);
                                change = true;
                                first=false;
                            }
                            if(this.ZENLAVOSupported!=this._zenlaVoSupported){
                                cmd.CommandText += ((!first)?",":"") + "[ZENLAVOSupported]=@ZENLAVOSupported";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOSupported", this.ZENLAVOSupported);
                                change = true;
                                first=false;
                            }
                            

                            // The text "WHERE [SeqNum]=@SeqNum " ends with a space, so the "AND
                            // ..." appended next forms valid SQL. The @SeqNum parameter is added
                            // even when change stays false.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // The row must still hold the LastChangedDateTime this object carries.
                            // A null value is matched with IS NULL, because "= NULL" never matches
                            // in SQL. If another write has changed the column, the UPDATE affects
                            // no row.
                            if (this.LastChangedDateTime == null) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // With no changed column the statement is never executed, so no "Save"
                            // result is added and Refresh is not called; PostSave still runs.
                            if(change ) {


                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
                                opResponseList.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError) {
                                    // After a successful update, Refresh rereads the row so that
                                    // cache and properties match the database again, including the
                                    // audit columns set outside this class. On an SQL error the
                                    // cache keeps the old values, so the same columns count as
                                    // changed on the next Save.
                                    this.Refresh();
                                }
                            }
                        // PostSave runs after the update attempt whether or not the SQL reported
                        // an error, so it sees the "Save" result when one was added.
                        this.PostSave(opResponseList, skipValidation);
                    }

                } else { // New

                            //  Added to opResponseList later
                            opResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                            // The insert path follows the same order as the update path: PreSave,
                            // optional validation, then SQL only when the list holds no error.
                            this.PreSave(opResponseList, skipValidation);
                            if (!skipValidation) {
                                validator = GetDataValidator();
                                opResponseList.Validation = validator.Validate(ModelOperation.Insert);
                            }

                            if (!opResponseList.IsError) {// Validation has no error
                            // All fourteen writable columns are inserted, whether or not they
                            // differ from the cache. SeqNum is left to the identity column, and
                            // the four audit columns are not listed.
                            cmd.CommandText = "INSERT INTO [dbo].[EC_WebDiscover] ([WebSetupSeqNum],[Method],[Active],[Description],[DefaultNamespace],[InputSchema],[OutputSchema],[OutputSchemaLocaton],[HTTPRequestPath],[HTTPSRequestPath],[MethodVersion],[MethodDate],[AnonymousAccess],[ZENLAVOSupported]) VALUES (@WebSetupSeqNum,@Method,@Active,@Description,@DefaultNamespace,@InputSchema,@OutputSchema,@OutputSchemaLocaton,@HTTPRequestPath,@HTTPSRequestPath,@MethodVersion,@MethodDate,@AnonymousAccess,@ZENLAVOSupported)";
                            SqlHelper.AddWithValue(cmd, "@WebSetupSeqNum", this.WebSetupSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Method", SqlDbType.VarChar, METHOD_SIZE, EvalSqlString(false, false, this.Method));
                            SqlHelper.AddWithValue(cmd, "@Active", this.Active);
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, false, this.Description));
                            SqlHelper.AddWithValue(cmd, "@DefaultNamespace", SqlDbType.VarChar, DEFAULTNAMESPACE_SIZE, EvalSqlString(false, false, this.DefaultNamespace));
                            SqlHelper.AddWithValue(cmd, "@InputSchema", SqlDbType.VarChar, INPUTSCHEMA_SIZE, EvalSqlString(false, false, this.InputSchema));
                            SqlHelper.AddWithValue(cmd, "@OutputSchema", SqlDbType.VarChar, OUTPUTSCHEMA_SIZE, EvalSqlString(false, false, this.OutputSchema));
                            SqlHelper.AddWithValue(cmd, "@OutputSchemaLocaton", SqlDbType.VarChar, OUTPUTSCHEMALOCATON_SIZE, EvalSqlString(false, false, this.OutputSchemaLocaton));
                            SqlHelper.AddWithValue(cmd, "@HTTPRequestPath", SqlDbType.VarChar, HTTPREQUESTPATH_SIZE, EvalSqlString(false, false, this.HTTPRequestPath));
                            SqlHelper.AddWithValue(cmd, "@HTTPSRequestPath", SqlDbType.VarChar, HTTPSREQUESTPATH_SIZE, EvalSqlString(false, false, this.HTTPSRequestPath));
                            SqlHelper.AddWithValue(cmd, "@MethodVersion", SqlDbType.VarChar, METHODVERSION_SIZE, EvalSqlString(false, false, this.MethodVersion));
                            SqlHelper.AddWithValue(cmd, "@MethodDate", this.MethodDate);
                            SqlHelper.AddWithValue(cmd, "@AnonymousAccess", this.AnonymousAccess);
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOSupported", this.ZENLAVOSupported);
                            


                            // The helper returns the new identity value on its response, and that
                            // value becomes this object's key.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            opResponseList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError) {
                                // Setting SeqNum before Refresh is required, because Refresh only
                                // queries when SeqNum is above zero. The boolean result of Refresh
                                // is ignored, so a failed reload leaves the new key on an object
                                // whose cached fields still hold the pre-insert values.
                                this.SeqNum = sqlResponse.Identity;
                                this.Refresh();
                            }
                            // On the insert path PostSave sits inside the validation check, so it
                            // is skipped when validation fails, just as on the update path.
                            this.PostSave(opResponseList, skipValidation);
                        }
                    }
                }

			} catch(Exception ex) {
                LOG.Error(ex);
                // The operation recorded here comes from ExistsInDatabase at the moment of the
                // failure. For example, an exception thrown after an insert has set SeqNum is
                // recorded as an Update.
                if (opResponseList == null) opResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                opResponseList.AddResult("Save", ex);
            }
			return opResponseList;
		}

        /// <summary>
        /// Replaces properties with values from the database.
        /// </summary>
        public override bool Refresh()
        {
            bool ok = false;
            // Keys of zero or below return false without touching the database or the properties.
            if(this.SeqNum>0){
                try {
                    using (SqlCommand cmd = DbLogon.SqlCommand) { 
                        // BASE_QUERY ends with a space, so "WHERE" can be appended directly.
                        cmd.CommandText = EC_WebDiscover.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        using (SqlDataReader rs = cmd.ExecuteReader()) {
                            // When no row matches, ok stays false and the properties and cache
                            // keep their current values. Any exception is logged and also yields
                            // false.
                            if(rs.Read()) {
                                this.Init(rs);
                                ok = true;
                            }
                        }
                    }
                } catch(Exception ex) {
                    LOG.Error(ex);
                    ok = false;
                }
            }
            return ok;
        }


        /// <summary>
        /// Gets a single Model from the database.
        /// </summary>
		/// <returns>A EC_WebDiscover object.</returns>
		/// <param name="SeqNum"> argument.</param>
		public static EC_WebDiscover Get(int SeqNum) {


            // Returns null both when no row has this key and when the query throws, so a caller
            // cannot tell the two apart from the result.
            EC_WebDiscover ec_webdiscover = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) { 
                    cmd.CommandText = EC_WebDiscover.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if(rs.Read()) {
                            // The reader constructor calls Init and AddOnInit, so the returned
                            // object's properties and cache start out equal.
                            ec_webdiscover = new EC_WebDiscover(rs); 
                        }
                    }
                }
            } catch(Exception ex) {
                LOG.Error(ex);
                // Null is returned instead of throwing; the exception is only logged.
                ec_webdiscover = null;
            }
            return ec_webdiscover;

		}


        /// <summary>
        /// Gets a list of EC_WebDiscover from the database. Invalid SeqNum values will be ignored.
        /// </summary>
        /// <param name="SeqNum">A list of SeqNum values.</param>
        /// Returns a list of <see cref="EC_WebDiscover"/> objects.
		public static List<EC_WebDiscover> Get(List<int> SeqNum) {


            // Rows come back in whatever order the query returns them, and keys with no matching
            // row add nothing to the list.
            List<EC_WebDiscover> ec_webdiscoverList = new List<EC_WebDiscover>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) { 
                    cmd.CommandText = EC_WebDiscover.BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause is expected to complete the "WHERE " already in the
                    // text with a condition on [SeqNum] for the given values.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while(rs.Read()) {
                            ec_webdiscoverList.Add(new EC_WebDiscover(rs)); 
                        }
                    }
                }
            } catch(Exception ex) {
                LOG.Error(ex);
                // On any failure the list is replaced with an empty one, so rows read before the
                // error are discarded.
                ec_webdiscoverList = new List<EC_WebDiscover>();
            }
            return ec_webdiscoverList;

		}

        /// <summary>
        /// Resets the properties from cached values. 
        /// </summary>
        public void ResetFromCached()
        {
            // Every property, including SeqNum and the audit values, goes back to the cached
            // value. That undoes assignments made since the last load or save, and leaves Save
            // with nothing to update.
            this.SeqNum = this._seqNum;
            this.WebSetupSeqNum = this._webSetupSeqNum;
            this.Method = this._method;
            this.Active = this._active;
            this.Description = this._description;
            this.DefaultNamespace = this._defaultNamespace;
            this.InputSchema = this._inputSchema;
            this.OutputSchema = this._outputSchema;
            this.OutputSchemaLocaton = this._outputSchemaLocaton;
            this.HTTPRequestPath = this._hTTPRequestPath;
            this.HTTPSRequestPath = this._hTTPSRequestPath;
            this.MethodVersion = this._methodVersion;
            this.MethodDate = this._methodDate;
            this.AnonymousAccess = this._anonymousAccess;
            this.ZENLAVOSupported = this._zenlaVoSupported;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }


        /// <summary>
        /// Deletes a single Model from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {

            // The result list is returned even when SeqNum is 0, in which case it carries no
            // "Delete" entry and nothing is executed.
            OperationResponseList result = new OperationResponseList (ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            // If SeqNum is not zero then a Model was from the database and can now be deleted.
            if (this.SeqNum != 0) {
                try {
                    using(SqlCommand cmd = DbLogon.SqlCommand) {
                        // Delete validation uses the same validator type as Save, called with
                        // ModelOperation.Delete. The command is created before validation, even
                        // when validation ends up blocking the delete.
                        if(!skipValidation) {
                            validator = GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Delete);
                        }
                        if (!result.IsError) {// Validation has no error
                            cmd.CommandText = "DELETE FROM [dbo].[EC_WebDiscover] WHERE [SeqNum]=@SeqNum";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                            result.AddResult("Delete", sqlResponse);
                            // PostDelete runs after the DELETE attempt whether or not the SQL
                            // reported an error.
                            this.PostDelete(result);
                            if(!sqlResponse.IsError) {
                                // Only the key and audit values are cleared; the other columns
                                // stay as they were. For example, a deleted object with SeqNum 42
                                // becomes SeqNum 0, so a later Save inserts it again as a new row
                                // with a new identity.
                                this.SeqNum = this._seqNum = 0;
                                this.InsertedBy = this._insertedBy = "";
                                this.InsertedDateTime = this._insertedDateTime = null;
                                this.LastChangedBy = this._lastChangedBy = "";
                                this.LastChangedDateTime = this._lastChangedDateTime = null;
                            }
                        }
                    }
                } catch (Exception ex) {
                    // The exception is recorded as a "Delete" result on the list instead of being
                    // thrown.
                    LOG.Error (ex);
                    result.AddResult("Delete", ex);
                }
            }
            return result;
        }



        #endregion


        #region Overridden Methods

        /// <summary>
        /// Returns the name of the Model.
        /// </summary>
        /// <returns>The Model name.</returns>
        public override String ToString() {
            return "EC_WebDiscover";
        }

        /// <summary>
        /// Determine if two Model objects are equal.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>True if equal.</returns>
        public override bool Equals(object obj) {
            // Equality depends only on SeqNum, so two unsaved objects, both with key 0, compare
            // equal regardless of their other values.
            return (obj != null && obj is EC_WebDiscover && ((EC_WebDiscover)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Get the hash value of this object.
        /// </summary>
        /// <returns>Hash value as int.</returns>
        public override int GetHashCode() {
            // Consistent with Equals: objects with the same SeqNum give the same hash. An object
            // whose key changes after an insert moves to a different hash, which matters while it
            // sits in a hash-based collection.
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region JSON model constuctor

        /// <summary>
        /// Construct a Model object from a corresponding EC_WebDiscoverJsonModel
        /// </summary>
        /// <param name="ecWebDiscoverJsonModel">The EC_WebDiscoverJsonModel object.</param>
        public EC_WebDiscover(Zenlavo.JsonModel.Common.EC_WebDiscoverJsonModel ecWebDiscoverJsonModel)
        {
            // This constructor does not chain to this(), so the cached fields keep their type
            // defaults (0, null and false) and AddOnInit is not called. With a nonzero SeqNum,
            // Save then treats each property that differs from those defaults as changed; for
            // example, Method "A" differs from a null cache and is written, while WebSetupSeqNum 0
            // is not. The WHERE clause uses the LastChangedDateTime taken from the JSON model.
            this.SeqNum = ecWebDiscoverJsonModel.SeqNum;
            this.WebSetupSeqNum = ecWebDiscoverJsonModel.WebSetupSeqNum;
            this.Method = ecWebDiscoverJsonModel.Method;
            this.Active = ecWebDiscoverJsonModel.Active;
            this.Description = ecWebDiscoverJsonModel.Description;
            this.DefaultNamespace = ecWebDiscoverJsonModel.DefaultNamespace;
            this.InputSchema = ecWebDiscoverJsonModel.InputSchema;
            this.OutputSchema = ecWebDiscoverJsonModel.OutputSchema;
            this.OutputSchemaLocaton = ecWebDiscoverJsonModel.OutputSchemaLocaton;
            this.HTTPRequestPath = ecWebDiscoverJsonModel.HTTPRequestPath;
            this.HTTPSRequestPath = ecWebDiscoverJsonModel.HTTPSRequestPath;
            this.MethodVersion = ecWebDiscoverJsonModel.MethodVersion;
            this.MethodDate = ecWebDiscoverJsonModel.MethodDate;
            this.AnonymousAccess = ecWebDiscoverJsonModel.AnonymousAccess;
            this.ZENLAVOSupported = ecWebDiscoverJsonModel.ZENLAVOSupported;
            this.InsertedBy = ecWebDiscoverJsonModel.InsertedBy;
            this.InsertedDateTime = ecWebDiscoverJsonModel.InsertedDateTime;
            this.LastChangedBy = ecWebDiscoverJsonModel.LastChangedBy;
            this.LastChangedDateTime = ecWebDiscoverJsonModel.LastChangedDateTime;
        }

        #endregion



        /// <summary>
        /// Gets an object that validates this class.
        /// </summary>
        /// <returns>An EC_WebDiscoverValidator object.</returns>
		public override IDataValidator GetDataValidator() {
			// Each call returns a new validator built around this instance, which is how Save and
			// Delete obtain theirs.
			return new Zenlavo.Model.Validation.Common.EC_WebDiscoverValidator(this);
		}


        /// <summary>
        /// Lists EC_WebDiscover by WebSetupSeqNum
		/// </summary>
		/// <param name="webSetupSeqNum"> argument.</param>
		/// <returns>A list of EC_WebDiscover.</returns>
        public static List<EC_WebDiscover> List( int webSetupSeqNum ) {
         
                
            // Returns every row whose WebSetupSeqNum equals the argument; the query has no ORDER
            // BY, so no row order is set.
            List<EC_WebDiscover> ec_webdiscoverList = new List<EC_WebDiscover>();
            try {
            using (SqlCommand cmd = DbLogon.SqlCommand) { 
            
                cmd.CommandText = EC_WebDiscover.BASE_QUERY;
                // The leading space keeps the condition apart from BASE_QUERY's text, even though
                // BASE_QUERY already ends with one.
                cmd.CommandText +=  " WHERE WebSetupSeqNum = @WebSetupSeqNum";
                SqlHelper.AddWithValue(cmd, "@WebSetupSeqNum", webSetupSeqNum);
                using (SqlDataReader rs = cmd.ExecuteReader()) {
                    while(rs.Read()) {
                        EC_WebDiscover ec_webdiscoverObj = new EC_WebDiscover(rs);
                        ec_webdiscoverList.Add(ec_webdiscoverObj);
                    }
                }
            }
        } catch (Exception ex) {
            // The list is not reset here, so after a failure during reading it still holds the
            // rows read before the error.
            LOG.Error(ex);
            }
            return ec_webdiscoverList;
        } // end of List()

        internal static OperationResponseList Delete(int webSetupSeqNum) {
            // The list is built with the table name rather than a model instance, because this
            // deletes by setup key instead of deleting a loaded object.
            OperationResponseList opResponseList = new OperationResponseList(ModelOperation.Delete, false, "EC_WebDiscover");

            // A setup key of 0 returns the empty list without running any SQL.
            if (webSetupSeqNum != 0) {
                try {
                    using (SqlCommand cmd = DbLogon.SqlCommand) {
                        cmd.CommandText = "DELETE FROM [dbo].[EC_WebDiscover] WHERE [WebSetupSeqNum]=@WebSetupSeqNum";
                        SqlHelper.AddWithValue(cmd, "@WebSetupSeqNum", webSetupSeqNum);

                        // Every row sharing the setup key is removed by this single statement. The
                        // helper's response stays local and is not added to the list, so the
                        // returned list carries a "Delete" entry only when an exception is caught.
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    }
                } catch (Exception ex) {
                    LOG.Error(ex);
                    opResponseList.AddResult("Delete", ex);
                }
            }
            return opResponseList;
        }

        /// <summary>
        /// Lists all EC_WebDiscover
		/// </summary>
		/// <returns>A list of EC_WebDiscover.</returns>
        public static List<EC_WebDiscover> List( ) {
         
                
            List<EC_WebDiscover> ec_webdiscoverList = new List<EC_WebDiscover>();
            // This method has no try/catch, so a connection or query failure propagates to the
            // caller instead of being logged.
            using (SqlCommand cmd = DbLogon.SqlCommand) { 
                // Rows are sorted by WebSetupSeqNum, so entries for the same setup come back next
                // to each other.
                cmd.CommandText =  EC_WebDiscover.BASE_QUERY + " order by [WebSetupSeqNum] ";

                // This query goes through SqlHelper.ExecuteReader, while the other readers here
                // call cmd.ExecuteReader directly.
                using (SqlDataReader rs = SqlHelper.ExecuteReader(cmd)) {
                    while(rs.Read()) {
                        EC_WebDiscover ec_webdiscoverObj = new EC_WebDiscover(rs);
                        ec_webdiscoverList.Add(ec_webdiscoverObj);
                    }
                }
            }
            return ec_webdiscoverList;
        } // end of List()

        /// <summary>
        /// The logger is named after the full type name, and every catch block in this class
        /// reports its exception through it.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_WebDiscover).FullName);

        /// <summary>
        /// These constants hold the table name and the column names as they appear in BASE_QUERY
        /// and the INSERT and UPDATE text.
        /// </summary>
        public static readonly string TABLE = "EC_WebDiscover";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_WebSetupSeqNum = "WebSetupSeqNum";
        public static readonly string CN_Method = "Method";
        public static readonly string CN_Active = "Active";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_DefaultNamespace = "DefaultNamespace";
        public static readonly string CN_InputSchema = "InputSchema";
        public static readonly string CN_OutputSchema = "OutputSchema";
        public static readonly string CN_OutputSchemaLocaton = "OutputSchemaLocaton";
        public static readonly string CN_HTTPRequestPath = "HTTPRequestPath";
        public static readonly string CN_HTTPSRequestPath = "HTTPSRequestPath";
        public static readonly string CN_MethodVersion = "MethodVersion";
        public static readonly string CN_MethodDate = "MethodDate";
        public static readonly string CN_AnonymousAccess = "AnonymousAccess";
        public static readonly string CN_ZENLAVOSupported = "ZENLAVOSupported";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These are character limits for the text columns. Save passes the matching constant as
        /// the size of each VarChar parameter it adds.
        /// </summary>
        public static readonly int METHOD_SIZE = 100;
        public static readonly int DESCRIPTION_SIZE = 1000;
        public static readonly int DEFAULTNAMESPACE_SIZE = 1000;
        public static readonly int INPUTSCHEMA_SIZE = 250;
        public static readonly int OUTPUTSCHEMA_SIZE = 250;
        public static readonly int OUTPUTSCHEMALOCATON_SIZE = 250;
        public static readonly int HTTPREQUESTPATH_SIZE = 1000;
        public static readonly int HTTPSREQUESTPATH_SIZE = 1000;
        public static readonly int METHODVERSION_SIZE = 10;
        public static readonly int METHODDATE_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here sets the reader ordinals used by Init (SeqNum at 0 up to
        /// LastChangedDateTime at 18). WITH(NOLOCK) reads without shared locks, so a read can
        /// return rows from uncommitted transactions. The trailing space lets callers append WHERE
        /// or ORDER BY text directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_WebDiscover].[SeqNum],[EC_WebDiscover].[WebSetupSeqNum],[EC_WebDiscover].[Method],[EC_WebDiscover].[Active],[EC_WebDiscover].[Description],[EC_WebDiscover].[DefaultNamespace],[EC_WebDiscover].[InputSchema],[EC_WebDiscover].[OutputSchema],[EC_WebDiscover].[OutputSchemaLocaton],[EC_WebDiscover].[HTTPRequestPath],[EC_WebDiscover].[HTTPSRequestPath],[EC_WebDiscover].[MethodVersion],[EC_WebDiscover].[MethodDate],[EC_WebDiscover].[AnonymousAccess],[EC_WebDiscover].[ZENLAVOSupported],[EC_WebDiscover].[InsertedBy],[EC_WebDiscover].[InsertedDateTime],[EC_WebDiscover].[LastChangedBy],[EC_WebDiscover].[LastChangedDateTime] FROM [dbo].[EC_WebDiscover] WITH(NOLOCK) ";
    }
}
