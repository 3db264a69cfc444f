using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common {

    /// <summary>
    /// This object represents the properties and methods of a GatewayImportVars.
    /// </summary>
    public class GatewayImportVars: AbstractModel { 

                #region LocalFields
        /// <summary>
        /// Each private field keeps the value last read from or written to the database. Save
        /// compares the matching property against it to decide which columns go into the UPDATE,
        /// and ResetFromCached copies it back.
        /// </summary>
        private int _seqNum;
        private string _fileName;
        private Int32? _updateCost;
        private Int32? _addSize;
        private Int32? _copyBuy;
        private Int32? _noMatch;
        private Int32? _noCost;
        private Int32? _newInActives;
        private Int32? _supplement;
        private Int32? _pricing;
        private Int32? _collection;
        private string _categories;
        private string _manufacturer;
        private string _priceMapping;
        private Zenlavo.Model.Types.Date _dateofImport;
        private Zenlavo.Model.Types.Time _timeOfImport;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion
        #region Constructors

        /// <summary>
        /// Sets both the property and its cached field, so a new object starts with nothing to save
        /// as a change. SeqNum 0 makes ExistsInDatabase false, so the first Save inserts.
        /// </summary>
        public GatewayImportVars() {
            SeqNum = _seqNum = 0;
            FileName = _fileName = "";
            UpdateCost = _updateCost = null;
            AddSize = _addSize = null;
            CopyBuy = _copyBuy = null;
            NoMatch = _noMatch = null;
            NoCost = _noCost = null;
            NewInActives = _newInActives = null;
            Supplement = _supplement = null;
            Pricing = _pricing = null;
            Collection = _collection = null;
            Categories = _categories = null;
            Manufacturer = _manufacturer = null;
            PriceMapping = _priceMapping = null;
            DateofImport = _dateofImport = null;
            TimeOfImport = _timeOfImport = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            //NOTE: Add any initialization logic in AddOnInit (not here)
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another record. With the default clearPrimaryKey of true, SeqNum stays 0, so
        /// saving the copy inserts a new row rather than updating the source row. A null source
        /// leaves the defaults, and AddOnInit then runs only once, with true.
        /// </summary>
        public GatewayImportVars(GatewayImportVars gatewayimportvars, bool clearPrimaryKey = true) : this() {
            if (gatewayimportvars != null) {
                if (!clearPrimaryKey) {
                    // The key is kept only when asked for. The copy then counts as existing and
                    // will update the same row.
                    SeqNum = _seqNum = gatewayimportvars.SeqNum;
                }
                // Copies into the cached fields as well. A copy with its key kept therefore sees
                // no pending changes until its properties are edited.
                FileName = _fileName = gatewayimportvars.FileName;
                UpdateCost = _updateCost = gatewayimportvars.UpdateCost;
                AddSize = _addSize = gatewayimportvars.AddSize;
                CopyBuy = _copyBuy = gatewayimportvars.CopyBuy;
                NoMatch = _noMatch = gatewayimportvars.NoMatch;
                NoCost = _noCost = gatewayimportvars.NoCost;
                NewInActives = _newInActives = gatewayimportvars.NewInActives;
                Supplement = _supplement = gatewayimportvars.Supplement;
                Pricing = _pricing = gatewayimportvars.Pricing;
                Collection = _collection = gatewayimportvars.Collection;
                Categories = _categories = gatewayimportvars.Categories;
                Manufacturer = _manufacturer = gatewayimportvars.Manufacturer;
                PriceMapping = _priceMapping = gatewayimportvars.PriceMapping;
                DateofImport = _dateofImport = gatewayimportvars.DateofImport;
                TimeOfImport = _timeOfImport = gatewayimportvars.TimeOfImport;
                InsertedBy = _insertedBy = gatewayimportvars.InsertedBy;
                InsertedDateTime = _insertedDateTime = gatewayimportvars.InsertedDateTime;
                LastChangedBy = _lastChangedBy = gatewayimportvars.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = gatewayimportvars.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used to initialize a new object from a data reader.
        /// </summary>
        internal GatewayImportVars(SqlDataReader rs) : this() {
            // The column ordinals read in Init must follow the SELECT order of BASE_QUERY.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Loads both the properties and the cached snapshot from the current reader row. Ordinals
        /// 0 to 19 match the column order of BASE_QUERY, so adding or moving a column there means
        /// renumbering here.
        /// </summary>
        private void Init(SqlDataReader rs) {
            // These columns are read with non-nullable getters, so a NULL in them throws here
            // rather than loading as null.
            SeqNum = _seqNum = rs.GetInt32(0);
            FileName = _fileName = Utilities.EvalStringIgnoreTab(rs.GetString(1)); 
            // Columns read through the nullable helpers may hold NULL and load as null.
            UpdateCost = _updateCost = SqlHelper.GetNullableInt(rs, 2);
            AddSize = _addSize = SqlHelper.GetNullableInt(rs, 3);
            CopyBuy = _copyBuy = SqlHelper.GetNullableInt(rs, 4);
            NoMatch = _noMatch = SqlHelper.GetNullableInt(rs, 5);
            NoCost = _noCost = SqlHelper.GetNullableInt(rs, 6);
            NewInActives = _newInActives = SqlHelper.GetNullableInt(rs, 7);
            Supplement = _supplement = SqlHelper.GetNullableInt(rs, 8);
            Pricing = _pricing = SqlHelper.GetNullableInt(rs, 9);
            Collection = _collection = SqlHelper.GetNullableInt(rs, 10);
            Categories = _categories = SqlHelper.GetNullableString(rs, 11); 
            Manufacturer = _manufacturer = SqlHelper.GetNullableString(rs, 12); 
            PriceMapping = _priceMapping = SqlHelper.GetNullableString(rs, 13); 
            // DateofImport and TimeOfImport are read as strings and converted into the model's own
            // Date and Time types.
            DateofImport = _dateofImport = Date.DateFromString(rs.GetNullableString(14)); 
            TimeOfImport = _timeOfImport = Time.TimeOrNullFromDatabase(rs.GetNullableString(15), false); 
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16)); 
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 17); 
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18)); 
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 19); 
        }

        ///Merges the fields from the parameter with this object overwriting any value this object currently has.
        public void Merge(GatewayImportVars gatewayimportvars)  {
            // Only properties are overwritten, not the cached fields. A following Save on an
            // existing record therefore sends every merged value that differs from what was last
            // loaded. SeqNum is never merged, so the target keeps its own identity. A null
            // argument changes nothing, but AddOnInit still runs.
            if (gatewayimportvars != null) {
                FileName = gatewayimportvars.FileName;
                UpdateCost = gatewayimportvars.UpdateCost;
                AddSize = gatewayimportvars.AddSize;
                CopyBuy = gatewayimportvars.CopyBuy;
                NoMatch = gatewayimportvars.NoMatch;
                NoCost = gatewayimportvars.NoCost;
                NewInActives = gatewayimportvars.NewInActives;
                Supplement = gatewayimportvars.Supplement;
                Pricing = gatewayimportvars.Pricing;
                Collection = gatewayimportvars.Collection;
                Categories = gatewayimportvars.Categories;
                Manufacturer = gatewayimportvars.Manufacturer;
                PriceMapping = gatewayimportvars.PriceMapping;
                DateofImport = gatewayimportvars.DateofImport;
                TimeOfImport = gatewayimportvars.TimeOfImport;
                InsertedBy = gatewayimportvars.InsertedBy;
                InsertedDateTime = gatewayimportvars.InsertedDateTime;
                LastChangedBy = gatewayimportvars.LastChangedBy;
                LastChangedDateTime = gatewayimportvars.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion
        #region Constants

        /// <summary>
        /// Exceptions caught in Save, Refresh, Get and Delete are logged here and not rethrown.
        /// </summary>
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(GatewayImportVars).FullName);

        /// <summary>
        /// The name of the database table.
        /// </summary>
        public static readonly string TABLE = "GatewayImportVars";

        // ##### START: Database Column Name Constants #####
        /// <summary>
        /// The "SeqNum" column name constant.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// The "FileName" column name constant.
        /// </summary>
        public static readonly string CN_FileName = "FileName";
        /// <summary>
        /// The "UpdateCost" column name constant.
        /// </summary>
        public static readonly string CN_UpdateCost = "UpdateCost";
        /// <summary>
        /// The "AddSize" column name constant.
        /// </summary>
        public static readonly string CN_AddSize = "AddSize";
        /// <summary>
        /// The "CopyBuy" column name constant.
        /// </summary>
        public static readonly string CN_CopyBuy = "CopyBuy";
        /// <summary>
        /// The "NoMatch" column name constant.
        /// </summary>
        public static readonly string CN_NoMatch = "NoMatch";
        /// <summary>
        /// The "NoCost" column name constant.
        /// </summary>
        public static readonly string CN_NoCost = "NoCost";
        /// <summary>
        /// The "NewInActives" column name constant.
        /// </summary>
        public static readonly string CN_NewInActives = "NewInActives";
        /// <summary>
        /// The "Supplement" column name constant.
        /// </summary>
        public static readonly string CN_Supplement = "Supplement";
        /// <summary>
        /// The "Pricing" column name constant.
        /// </summary>
        public static readonly string CN_Pricing = "Pricing";
        /// <summary>
        /// The "Collection" column name constant.
        /// </summary>
        public static readonly string CN_Collection = "Collection";
        /// <summary>
        /// The "Categories" column name constant.
        /// </summary>
        public static readonly string CN_Categories = "Categories";
        /// <summary>
        /// The "Manufacturer" column name constant.
        /// </summary>
        public static readonly string CN_Manufacturer = "Manufacturer";
        /// <summary>
        /// The "PriceMapping" column name constant.
        /// </summary>
        public static readonly string CN_PriceMapping = "PriceMapping";
        /// <summary>
        /// The "DateofImport" column name constant.
        /// </summary>
        public static readonly string CN_DateofImport = "DateofImport";
        /// <summary>
        /// The "TimeOfImport" column name constant.
        /// </summary>
        public static readonly string CN_TimeOfImport = "TimeOfImport";
        /// <summary>
        /// The "InsertedBy" column name constant.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// The "InsertedDateTime" column name constant.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// The "LastChangedBy" column name constant.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// The "LastChangedDateTime" column name constant.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        // ##### END: Database Column Name Constants #####

        /// <summary>
        /// The maximum size in bytes the database allows the "FileName" column to be.
        /// </summary>
        public static readonly int FILENAME_SIZE = 100;

        /// <summary>
        /// The maximum size in bytes the database allows the "Categories" column to be.
        /// </summary>
        public static readonly int CATEGORIES_SIZE = 5000;

        /// <summary>
        /// The maximum size in bytes the database allows the "Manufacturer" column to be.
        /// </summary>
        public static readonly int MANUFACTURER_SIZE = 5000;

        /// <summary>
        /// The maximum size in bytes the database allows the "PriceMapping" column to be.
        /// </summary>
        public static readonly int PRICEMAPPING_SIZE = 5000;

        /// <summary>
        /// The maximum size in bytes the database allows the "DateofImport" column to be.
        /// </summary>
        public static readonly int DATEOFIMPORT_SIZE = 8;

        /// <summary>
        /// The maximum size in bytes the database allows the "TimeOfImport" column to be.
        /// </summary>
        public static readonly int TIMEOFIMPORT_SIZE = 8;

        /// <summary>
        /// The maximum size in bytes the database allows the "InsertedBy" column to be.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// The maximum size in bytes the database allows the "LastChangedBy" column to be.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion
        #region PublicProperties

        /// <summary>
        /// SeqNum is the identity key. Zero means the record is not stored. It is set only by
        /// loading, by insert, or reset to zero by Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// The "FileName" property.
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// The "UpdateCost" property.
        /// </summary>
        public Nullable<Int32> UpdateCost {get; set;}
        /// <summary>
        /// The "AddSize" property.
        /// </summary>
        public Nullable<Int32> AddSize {get; set;}
        /// <summary>
        /// The "CopyBuy" property.
        /// </summary>
        public Nullable<Int32> CopyBuy {get; set;}
        /// <summary>
        /// The "NoMatch" property.
        /// </summary>
        public Nullable<Int32> NoMatch {get; set;}
        /// <summary>
        /// The "NoCost" property.
        /// </summary>
        public Nullable<Int32> NoCost {get; set;}
        /// <summary>
        /// The "NewInActives" property.
        /// </summary>
        public Nullable<Int32> NewInActives {get; set;}
        /// <summary>
        /// The "Supplement" property.
        /// </summary>
        public Nullable<Int32> Supplement {get; set;}
        /// <summary>
        /// The "Pricing" property.
        /// </summary>
        public Nullable<Int32> Pricing {get; set;}
        /// <summary>
        /// The "Collection" property.
        /// </summary>
        public Nullable<Int32> Collection {get; set;}
        /// <summary>
        /// The "Categories" property.
        /// </summary>
        public string Categories { get; set; }
        /// <summary>
        /// The "Manufacturer" property.
        /// </summary>
        public string Manufacturer { get; set; }
        /// <summary>
        /// The "PriceMapping" property.
        /// </summary>
        public string PriceMapping { get; set; }
        /// <summary>
        /// The "DateofImport" property.
        /// </summary>
        public Zenlavo.Model.Types.Date DateofImport { get; set; }
        /// <summary>
        /// The "TimeOfImport" property.
        /// </summary>
        public Zenlavo.Model.Types.Time TimeOfImport { get; set; }
        /// <summary>
        /// The "InsertedBy" property.
        /// </summary>
        public string InsertedBy {get; internal set;}
        /// <summary>
        /// The "InsertedDateTime" property.
        /// </summary>
        public DateTime? InsertedDateTime {get; internal set;}
        /// <summary>
        /// The "LastChangedBy" property.
        /// </summary>
        public string LastChangedBy {get; internal set;}
        /// <summary>
        /// The "LastChangedDateTime" property.
        /// </summary>
        public DateTime? LastChangedDateTime {get; internal set;}
		/// <summary>
		/// Return whether or not the object already exists in the database.  If the object was re-loaded from the database or has had Save() called
		/// then this will return true.
		/// </summary>
        public override bool ExistsInDatabase {
            get {
                // Any nonzero SeqNum counts as stored. This is not checked against the table, so a
                // row removed elsewhere still reports true.
                return (this.SeqNum != 0);
            }
        }

		/// <summary>
		/// Returns if the Save() method will perform an insert or an update.  This is the opposite of the ExistsInDatabase property.
		/// </summary>
        public override bool IsInsert {
            get {
                return !ExistsInDatabase;
            }
        }
		/// <summary>
		/// The default friendly identity of this GatewayImportVars.
		/// </summary>
        public override string DefaultFriendlyIdentity {
			get {
				// A record with SeqNum 42 yields "42". An unsaved record yields "0".
				return "" + SeqNum;
			}
		}
		/// <summary>
		/// The default friendly name of this GatewayImportVars.
		/// </summary>
        public override string DefaultFriendlyName {
			get {
                return TABLE;
			}
        }
        #endregion
        #region PublicMethods

        /// <summary>
        /// Saves the GatewayImportVars to the database.  If the object was loaded from the database and is deleted outside of the object state then
		/// data corruption could occur (e.g. It does not check to make sure a record with the primary key already exists in the database).
		/// You should call Refresh() prior to making changes and calling Save() if the database could have changed or the object has been sitting
		/// around for a long time without being refreshed.
        /// </summary>
        /// <param name="skipValidation">Skips the data validation, forcing the save to always succeed.  This should normally always be false - that is validation
        /// should normally not be skipped.  There might be a few circumstances where you do not want data validation.</param>
        public override OperationResponseList Save(bool skipValidation = false) {
            // Save follows the same sequence for both paths: PreSave, then optional validation,
            // then SQL only when nothing has reported an error, then PostSave.
            OperationResponseList saveResults = null;
            try {

                using(SqlCommand cmd = DbLogon.SqlCommand) {
                    // The branch is chosen by SeqNum alone. See ExistsInDatabase.
                    if (ExistsInDatabase) { // Perform an Update

                        saveResults = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(saveResults, skipValidation);

                        IDataValidator validation;
                        if (!skipValidation) {
                            validation = GetDataValidator();
                            saveResults.Validation = validation.Validate(ModelOperation.Update);
                        }

                        if (!saveResults.IsError) {

                            // Only columns whose property differs from the cached snapshot are
                            // added to SET, so unchanged columns are never written. The audit
                            // columns InsertedBy, InsertedDateTime, LastChangedBy and
                            // LastChangedDateTime are never set here.
                            bool firstParam = true;    // Indicates if the first parameter has been added to the SQL or not (used for commas between parameters)
                            bool updateNeeded = false; // Indicates if clauses were auto-generated properly and that an update is even needed
                            cmd.CommandText = "UPDATE [dbo].[GatewayImportVars] SET ";

                            // The comparisons on the Int32? properties are lifted: null against
                            // null counts as equal, while null against 0 counts as a change.
                            if (FileName != _fileName) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[FileName]=@FileName";
                                SqlHelper.AddWithValue(cmd, "@FileName", SqlDbType.VarChar, FILENAME_SIZE, EvalSqlString(false, true, FileName));
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (UpdateCost != _updateCost) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[UpdateCost]=@UpdateCost";
                                SqlHelper.AddWithValue(cmd, "@UpdateCost", UpdateCost);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (AddSize != _addSize) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[AddSize]=@AddSize";
                                SqlHelper.AddWithValue(cmd, "@AddSize", AddSize);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (CopyBuy != _copyBuy) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[CopyBuy]=@CopyBuy";
                                SqlHelper.AddWithValue(cmd, "@CopyBuy", CopyBuy);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (NoMatch != _noMatch) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[NoMatch]=@NoMatch";
                                SqlHelper.AddWithValue(cmd, "@NoMatch", NoMatch);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (NoCost != _noCost) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[NoCost]=@NoCost";
                                SqlHelper.AddWithValue(cmd, "@NoCost", NoCost);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (NewInActives != _newInActives) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[NewInActives]=@NewInActives";
                                SqlHelper.AddWithValue(cmd, "@NewInActives", NewInActives);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (Supplement != _supplement) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[Supplement]=@Supplement";
                                SqlHelper.AddWithValue(cmd, "@Supplement", Supplement);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (Pricing != _pricing) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[Pricing]=@Pricing";
                                SqlHelper.AddWithValue(cmd, "@Pricing", Pricing);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (Collection != _collection) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[Collection]=@Collection";
                                SqlHelper.AddWithValue(cmd, "@Collection", Collection);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (Categories != _categories) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[Categories]=@Categories";
                                SqlHelper.AddWithValue(cmd, "@Categories", SqlDbType.VarChar, CATEGORIES_SIZE, EvalSqlString(true, true, Categories));
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (Manufacturer != _manufacturer) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[Manufacturer]=@Manufacturer";
                                SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(true, true, Manufacturer));
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (PriceMapping != _priceMapping) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[PriceMapping]=@PriceMapping";
                                SqlHelper.AddWithValue(cmd, "@PriceMapping", SqlDbType.VarChar, PRICEMAPPING_SIZE, EvalSqlString(true, true, PriceMapping));
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (DateofImport != _dateofImport) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[DateofImport]=@DateofImport";
                                SqlHelper.AddWithValue(cmd, "@DateofImport", DateofImport);
                                updateNeeded = true;
                                firstParam = false;
                            }
                            if (TimeOfImport != _timeOfImport) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[TimeOfImport]=@TimeOfImport";
                                SqlHelper.AddWithValue(cmd, "@TimeOfImport", TimeOfImport);
                                updateNeeded = true;
                                firstParam = false;
                            }

                            // The WHERE clause is appended even when nothing changed. It is
                            // executed only if updateNeeded is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // This acts as an optimistic concurrency check. The row is updated
                            // only if LastChangedDateTime still equals the value loaded earlier.
                            // If another writer has changed the row since, no row matches. NULL
                            // needs IS NULL, because "= NULL" never matches in SQL.
                            if (LastChangedDateTime == null) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime.Value);
                            }

                            if (updateNeeded) {
                                // The 1 is the number of rows the update is expected to affect.
                                // Zero rows, for example after a concurrency mismatch, is reported
                                // through the result.
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                saveResults.AddResult("Save", result);
                                if (!result.IsError) { //make sure update was successful before refreshing
                                    // Reloads the row so that the cached snapshot and the audit
                                    // columns match the database. The next Save then sees no stale
                                    // differences. If the update fails, local edits are kept.
                                    Refresh();
                                }
                            }

                            // PostSave still runs when there was nothing to update. Validation or
                            // PreSave errors skip it.
                            PostSave(saveResults, skipValidation);
                        }

                    } // Else: Perform an Insert

                    else {
                        saveResults = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(saveResults, skipValidation);

                        IDataValidator validation;
                        if (!skipValidation) {
                            validation = GetDataValidator();
                            saveResults.Validation = validation.Validate(ModelOperation.Insert);
                        }

                        if (!saveResults.IsError) {

                            // The audit columns are not in the column list. Their values appear on
                            // this object only through the Refresh that follows.
                            cmd.CommandText = "INSERT INTO [dbo].[GatewayImportVars] ("+
                                    "[FileName],[UpdateCost],[AddSize],[CopyBuy],[NoMatch],[NoCost],[NewInActives],[Supplement],[Pricing],[Collection],[Categories],[Manufacturer],[PriceMapping],[DateofImport],[TimeOfImport]"+
                                ") VALUES ("+
                                    "@FileName,@UpdateCost,@AddSize,@CopyBuy,@NoMatch,@NoCost,@NewInActives,@Supplement,@Pricing,@Collection,@Categories,@Manufacturer,@PriceMapping,@DateofImport,@TimeOfImport"+
                                ")";
                            SqlHelper.AddWithValue(cmd, "@FileName", SqlDbType.VarChar, FILENAME_SIZE, EvalSqlString(false, true, FileName));
                            SqlHelper.AddWithValue(cmd, "@UpdateCost", UpdateCost);
                            SqlHelper.AddWithValue(cmd, "@AddSize", AddSize);
                            SqlHelper.AddWithValue(cmd, "@CopyBuy", CopyBuy);
                            SqlHelper.AddWithValue(cmd, "@NoMatch", NoMatch);
                            SqlHelper.AddWithValue(cmd, "@NoCost", NoCost);
                            SqlHelper.AddWithValue(cmd, "@NewInActives", NewInActives);
                            SqlHelper.AddWithValue(cmd, "@Supplement", Supplement);
                            SqlHelper.AddWithValue(cmd, "@Pricing", Pricing);
                            SqlHelper.AddWithValue(cmd, "@Collection", Collection);
                            SqlHelper.AddWithValue(cmd, "@Categories", SqlDbType.VarChar, CATEGORIES_SIZE, EvalSqlString(true, true, Categories));
                            SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(true, true, Manufacturer));
                            SqlHelper.AddWithValue(cmd, "@PriceMapping", SqlDbType.VarChar, PRICEMAPPING_SIZE, EvalSqlString(true, true, PriceMapping));
                            SqlHelper.AddWithValue(cmd, "@DateofImport", DateofImport);
                            SqlHelper.AddWithValue(cmd, "@TimeOfImport", TimeOfImport);
                            

                            // Runs the insert and returns the new identity value.
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            saveResults.AddResult("Save", result);
                   
							if (!result.IsError) {
								// SeqNum must be set before Refresh, because Refresh looks the row
								// up by SeqNum. Without it the reload would search for key 0.
								SeqNum = result.Identity;
                                Refresh();
							}

                            PostSave(saveResults, skipValidation);
                        }
                    }
                }
            } catch (Exception e) {
                // Errors are logged and added to the returned list instead of being thrown to the
                // caller.
                LOG.Error(e);
                if (saveResults == null) saveResults = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                saveResults.AddResult("Save", e);
            }
            return saveResults;
        }

        /// <summary>
        /// Refreshes the GatewayImportVars resetting any unsaved changes that were made, but not discarded.  No cascading refreshes are performed.
        /// </summary>
        public override bool Refresh() {
            // Returns false both when no row has this SeqNum and when the query throws. In either
            // case the object keeps its current values.
            bool doesExist = false;
            try {

                using(SqlCommand cmd = DbLogon.SqlCommand) {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using(SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {

                            // Overwrites unsaved property edits as well as the cached snapshot.
                            Init(rs);
                            doesExist = true;
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                doesExist = false;
            }
            return doesExist;
        }

        /// <summary>
        /// Static method to retrieve the GatewayImportVars identified by the parameter.
        /// </summary>
        public static GatewayImportVars Get(int SeqNum) {
            // Returns null when no row matches and also when the query fails. The failure is only
            // logged.
            GatewayImportVars ret_val = null;
            try {

                using(SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using(SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            ret_val = new GatewayImportVars(rs);
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                ret_val = null;
            }
            return ret_val;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list, in whatever order the database returns
        /// them. Keys with no matching row are simply missing from the result. On any error an
        /// empty list is returned, so empty can mean either none found or failure.
        /// </summary>
        public static List<GatewayImportVars> Get(List<int> SeqNum) {
            List<GatewayImportVars> ret_val = new List<GatewayImportVars>();
            try {

                using(SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Builds the IN clause from the list with generated parameters named from
                    // "@Param".
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using(SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            ret_val.Add(new GatewayImportVars(rs));
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                ret_val = new List<GatewayImportVars>();
            }
            return ret_val;
        }

        /// <summary>
        /// Resets this object to the values it last loaded from or saved to the database.
        /// </summary>
        public void ResetFromCached() { 
            // Discards unsaved edits without a database round trip, restoring the values last
            // loaded or saved. SeqNum is restored too.
            SeqNum = _seqNum;
            FileName = _fileName;
            UpdateCost = _updateCost;
            AddSize = _addSize;
            CopyBuy = _copyBuy;
            NoMatch = _noMatch;
            NoCost = _noCost;
            NewInActives = _newInActives;
            Supplement = _supplement;
            Pricing = _pricing;
            Collection = _collection;
            Categories = _categories;
            Manufacturer = _manufacturer;
            PriceMapping = _priceMapping;
            DateofImport = _dateofImport;
            TimeOfImport = _timeOfImport;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the GatewayImportVars from the database.
        /// </summary>
        /// <param name="skipValidation">Skips the data validation, forcing the save to always succeed.  This should normally always be false - that is validation
        /// should normally not be skipped.  There might be a few circumstances where you do not want data validation.</param>
        public override OperationResponseList Delete(bool skipValidation = false) {
            // Validation errors stop the DELETE but are still returned in the result list.
            OperationResponseList deleteResults = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator validation = null;
            try {
            
                using(SqlCommand cmd = DbLogon.SqlCommand) {

                    if (!skipValidation) {
                        validation = GetDataValidator();
                        deleteResults.Validation = validation.Validate(ModelOperation.Delete);
                    }

                    if (!deleteResults.IsError) {
                        // Deletes by SeqNum only. Unlike Save's update, there is no
                        // LastChangedDateTime check.
                        cmd.CommandText = "DELETE FROM [dbo].[GatewayImportVars] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        deleteResults.AddResult("Delete", result);

                        // PostDelete runs whether the delete succeeded or not.
                        PostDelete(deleteResults);
                        if (!result.IsError) {
                            // After a successful delete, the key and audit values are cleared so
                            // the object counts as new. A later Save inserts it as a new row with
                            // a new SeqNum, while the other property values are kept.
                            SeqNum = _seqNum = 0;
							{
                            InsertedBy = _insertedBy = "";
							}
							{
                            InsertedDateTime = _insertedDateTime = null;
							}
							{
                            LastChangedBy = _lastChangedBy = "";
							}
							{
                            LastChangedDateTime = _lastChangedDateTime = null;
							}
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                deleteResults.AddResult("Delete", e);
            }
            return deleteResults; 
        }

        /// <summary>
        /// Returns the table name.
        /// </summary>
        public override string ToString() { 
            return "GatewayImportVars"; 
        }
        /// <summary>
        /// Returns if the parameter is a GatewayImportVars object and has the same SeqNum as this object.
        /// </summary>
        public override bool Equals(object obj) {
            // Identity is the key only. Any two unsaved records, both with SeqNum 0, compare as
            // equal.
            return (obj != null && obj is GatewayImportVars && ((GatewayImportVars)obj).SeqNum == SeqNum);
        }
        /// <summary>
        /// Returns the SeqNum property's hash code unless overwritten.
        /// </summary>
        public override int GetHashCode() {
			// Kept consistent with Equals, since both depend on SeqNum alone. A record's hash
			// changes when an insert assigns its key or a delete resets it.
			return SeqNum.GetHashCode();
        }

        #endregion
        #region DatabaseSelectSQL

        /// <summary>
        /// The base SQL to be used when constructing the singleton and list Get() methods.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [GatewayImportVars].[SeqNum],[GatewayImportVars].[FileName],[GatewayImportVars].[UpdateCost],[GatewayImportVars].[AddSize],[GatewayImportVars].[CopyBuy],[GatewayImportVars].[NoMatch],[GatewayImportVars].[NoCost],[GatewayImportVars].[NewInActives],[GatewayImportVars].[Supplement],[GatewayImportVars].[Pricing],[GatewayImportVars].[Collection],[GatewayImportVars].[Categories],[GatewayImportVars].[Manufacturer],[GatewayImportVars].[PriceMapping],[GatewayImportVars].[DateofImport],[GatewayImportVars].[TimeOfImport],[GatewayImportVars].[InsertedBy],[GatewayImportVars].[InsertedDateTime],[GatewayImportVars].[LastChangedBy],[GatewayImportVars].[LastChangedDateTime] FROM [dbo].[GatewayImportVars] WITH(NOLOCK) ";

        #endregion
    }
}
