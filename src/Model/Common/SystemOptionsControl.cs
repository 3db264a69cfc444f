/*
 * Maps one row of the SystemOptionsControl table to an object and reads, inserts, updates and
 * deletes that row through parameterised SQL commands. Each column lives twice: a public property
 * holding the current value, and a private underscore field holding the value last loaded from or
 * written to the database. Init copies a result row into both, so the row-reading constructor,
 * Refresh and the static Get methods leave the two equal. Save compares them column by column,
 * writes only the changed columns, and then calls Refresh to bring both copies back into line.
 * SeqNum 0 means the row has not been stored, which sends Save down the INSERT path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Zenlavo.Utility;
using NLog;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;

// =================================================================================================
//
// This model expects the following tables to exists in the database:
//  - SystemOptionsControl
//
// =================================================================================================
namespace Zenlavo.Model.Common
{
    public class SystemOptionsControl : AbstractModel
    {
        /// <summary>
        /// Logger named after the full type name; every catch block in this class writes the
        /// exception here and then reports failure through its return value.
        /// </summary>
        private static readonly Logger LOG = NLog.LogManager.GetLogger(typeof(SystemOptionsControl).FullName);

        /// <summary>
        /// Table and column names are exposed as constants, but the SQL text in BASE_QUERY, Save,
        /// Refresh and Delete spells the names out literally, so renaming a column means changing
        /// those strings as well as these constants.
        /// </summary>
        public static readonly string TABLE = "SystemOptionsControl"; // the database table this model is associated with
        public static readonly string CN_SeqNum = "SeqNum"; // the column name of the database field SeqNum
        public static readonly string CN_ConfigStore = "ConfigStore"; // the column name of the database field ConfigStore
        public static readonly string CN_ParameterType = "ParameterType"; // the column name of the database field ParameterType
        public static readonly string CN_Parameter = "Parameter"; // the column name of the database field Parameter
        public static readonly string CN_Type = "Type"; // the column name of the database field Type
        public static readonly string CN_Protected = "Protected"; // the column name of the database field Protected
        public static readonly string CN_Hidden = "Hidden"; // the column name of the database field Hidden
        public static readonly string CN_Category = "Category"; // the column name of the database field Category
        public static readonly string CN_AppliesTo = "AppliesTo"; // the column name of the database field AppliesTo
        public static readonly string CN_Option = "Option"; // the column name of the database field Option
        public static readonly string CN_DataStyle = "DataStyle"; // the column name of the database field DataStyle
        public static readonly string CN_DataValues = "DataValues"; // the column name of the database field DataValues
        public static readonly string CN_DefaultValue = "DefaultValue"; // the column name of the database field DefaultValue
        public static readonly string CN_Dependency = "Dependency"; // the column name of the database field Dependency
        public static readonly string CN_Module = "Module"; // the column name of the database field Module
        public static readonly string CN_AccessCode = "AccessCode"; // the column name of the database field AccessCode
        public static readonly string CN_InsertedBy = "InsertedBy"; // the column name of the database field InsertedBy
        public static readonly string CN_InsertedDateTime = "InsertedDateTime"; // the column name of the database field InsertedDateTime
        public static readonly string CN_LastChangedBy = "LastChangedBy"; // the column name of the database field LastChangedBy
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime"; // the column name of the database field LastChangedDateTime
        public static readonly string CN_KeyWordSearch = "KeyWordSearch"; // the column name of the database field KeyWordSearch
        public static readonly string CN_APIExpose = "APIExpose"; // the column name of the database field APIExpose
        public static readonly string CN_APIName = "APIName"; // the column name of the database field APIName

        /// <summary>
        /// Maximum lengths passed as parameter sizes for the varchar columns in Save, in both the
        /// UPDATE and the INSERT path; a value longer than its size is handled by SqlHelper and the
        /// database, not checked here.
        /// </summary>
        public static readonly int CONFIGSTORE_SIZE = 100;
        public static readonly int PARAMETERTYPE_SIZE = 100;
        public static readonly int PARAMETER_SIZE = 100;
        public static readonly int TYPE_SIZE = 20;
        public static readonly int CATEGORY_SIZE = 30;
        public static readonly int APPLIESTO_SIZE = 30;
        public static readonly int OPTION_SIZE = 100;
        public static readonly int DATASTYLE_SIZE = 20;
        public static readonly int DATAVALUES_SIZE = 5000;
        /// <summary>
        /// In SqlClient a parameter size of -1 means varchar(max); Save passes the literal -1 for
        /// DefaultValue rather than reading this constant.
        /// </summary>
        public static readonly int DEFAULTVALUE_SIZE = -1;
        public static readonly int DEPENDENCY_SIZE = 100;
        public static readonly int MODULE_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly int KEYWORDSEARCH_SIZE = 50;
        public static readonly int APINAME_SIZE = 100;

        internal static string BASE_QUERY = "" +
             "SELECT [SystemOptionsControl].[SeqNum],[SystemOptionsControl].[ConfigStore],[SystemOptionsControl].[ParameterType],[SystemOptionsControl].[Parameter],[SystemOptionsControl].[Type],[SystemOptionsControl].[Protected],[SystemOptionsControl].[Hidden],[SystemOptionsControl].[Category],[SystemOptionsControl].[AppliesTo],[SystemOptionsControl].[Option],[SystemOptionsControl].[DataStyle],[SystemOptionsControl].[DataValues],[SystemOptionsControl].[DefaultValue],[SystemOptionsControl].[Dependency],[SystemOptionsControl].[Module],[SystemOptionsControl].[AccessCode],[SystemOptionsControl].[InsertedBy],[SystemOptionsControl].[InsertedDateTime],[SystemOptionsControl].[LastChangedBy],[SystemOptionsControl].[LastChangedDateTime],[SystemOptionsControl].[KeyWordSearch],[SystemOptionsControl].[APIExpose],[SystemOptionsControl].[APIName] " +
             "FROM [dbo].[SystemOptionsControl] WITH(NOLOCK) "
        ;

        // primary key instance variables
        private int _seqNum = 0;

        // instance variables
        private string _configStore = "";
        /// <summary>
        /// These underscore fields are the snapshot of the stored row. Save builds its UPDATE by
        /// comparing each property with its field, so any code that writes a field without the
        /// database write (or the reverse) changes what the next Save sends.
        /// </summary>
        private string _parameterType = "";
        private string _parameter = "";
        private string _type = "";
        private bool _protected = false;
        private bool _hidden = false;
        private string _category = "";
        private string _appliesTo = "";
        private string _option = "";
        private string _dataStyle = "";
        private string _dataValues = "";
        /// <summary>
        /// The only string field that defaults to null instead of ""; Init reads it with a nullable
        /// helper, so null and "" are distinct values and switching between them counts as a change
        /// in Save.
        /// </summary>
        private string _defaultValue = null;
        private string _dependency = "";
        private string _module = "";
        private bool _accessCode = false;
        private string _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        private string _keyWordSearch = "";
        private bool _aPIExpose = false;
        private string _aPIName = "";

        /** Constructor*/
        public SystemOptionsControl()
        {
            // Property and snapshot get the same value, so a fresh instance has nothing pending
            // for an UPDATE; with SeqNum 0 it is treated as not yet stored and Save will INSERT
            // it.
            SeqNum = _seqNum = 0;
            ConfigStore = _configStore = "";
            ParameterType = _parameterType = "";
            Parameter = _parameter = "";
            Type = _type = "";
            Protected = _protected = false;
            Hidden = _hidden = false;
            Category = _category = "";
            AppliesTo = _appliesTo = "";
            Option = _option = "";
            DataStyle = _dataStyle = "";
            DataValues = _dataValues = "";
            DefaultValue = _defaultValue = null;
            Dependency = _dependency = "";
            Module = _module = "";
            AccessCode = _accessCode = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            KeyWordSearch = _keyWordSearch = "";
            APIExpose = _aPIExpose = false;
            APIName = _aPIName = "";

            // Only this constructor passes true to AddOnInit; every other path passes false.
            // Because the copy and row-reading constructors chain through this one, they call
            // AddOnInit twice, first with true here and then with false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. With the default clearPrimaryKey of true, SeqNum stays 0, so saving
        /// the copy inserts a new row rather than updating the source's row. Snapshot fields are
        /// set to the copied values, so the copy looks unchanged relative to itself, not relative
        /// to the database.
        /// </summary>
        public SystemOptionsControl(SystemOptionsControl systemoptionscontrol, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the blank instance from this(), and AddOnInit is then called
            // only once, with true.
            if (systemoptionscontrol != null)
            {
                // Passing false keeps the source's key, making the copy update the same row on
                // Save, with the copied LastChangedDateTime used for the concurrency check.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = systemoptionscontrol.SeqNum;
                }
                ConfigStore = _configStore = systemoptionscontrol.ConfigStore;
                ParameterType = _parameterType = systemoptionscontrol.ParameterType;
                Parameter = _parameter = systemoptionscontrol.Parameter;
                Type = _type = systemoptionscontrol.Type;
                Protected = _protected = systemoptionscontrol.Protected;
                Hidden = _hidden = systemoptionscontrol.Hidden;
                Category = _category = systemoptionscontrol.Category;
                AppliesTo = _appliesTo = systemoptionscontrol.AppliesTo;
                Option = _option = systemoptionscontrol.Option;
                DataStyle = _dataStyle = systemoptionscontrol.DataStyle;
                DataValues = _dataValues = systemoptionscontrol.DataValues;
                DefaultValue = _defaultValue = systemoptionscontrol.DefaultValue;
                Dependency = _dependency = systemoptionscontrol.Dependency;
                Module = _module = systemoptionscontrol.Module;
                AccessCode = _accessCode = systemoptionscontrol.AccessCode;
                InsertedBy = _insertedBy = systemoptionscontrol.InsertedBy;
                InsertedDateTime = _insertedDateTime = systemoptionscontrol.InsertedDateTime;
                LastChangedBy = _lastChangedBy = systemoptionscontrol.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = systemoptionscontrol.LastChangedDateTime;
                KeyWordSearch = _keyWordSearch = systemoptionscontrol.KeyWordSearch;
                APIExpose = _aPIExpose = systemoptionscontrol.APIExpose;
                APIName = _aPIName = systemoptionscontrol.APIName;

                // Called only when a source was given; the null case skips it.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row. The reader must already be positioned
        /// on a row (Read returned true) and come from BASE_QUERY, because Init reads by column
        /// ordinal.
        /// </summary>
        internal SystemOptionsControl(SqlDataReader rs) : this()
        {
            // Init overwrites every property and snapshot field set by this(), so the blank
            // defaults never survive.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by ordinal 0 to 22, which must match the column order in BASE_QUERY
        /// exactly; inserting or reordering a column in the SELECT shifts every later index. Both
        /// the property and the snapshot field receive each value.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32 and GetString throw on a database NULL, so these columns must be non-null
            // in every row read; only DefaultValue and the two date columns go through nullable
            // helpers.
            SeqNum = _seqNum = rs.GetInt32(0);
            ConfigStore = _configStore = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ParameterType = _parameterType = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Parameter = _parameter = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Type = _type = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // The flag columns are read as bytes and converted to bool, with false as the fallback
            // argument to ConvertType; Protected, Hidden, AccessCode and APIExpose all follow this
            // pattern.
            Protected = _protected = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            Hidden = _hidden = Utilities.ConvertType<bool>(rs.GetByte(6), false);
            Category = _category = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            AppliesTo = _appliesTo = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Option = _option = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            DataStyle = _dataStyle = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            DataValues = _dataValues = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            // DefaultValue, ordinal 12, is the only string column read with a nullable helper, so
            // a NULL stays null in both property and snapshot.
            DefaultValue = _defaultValue = SqlHelper.GetNullableString(rs, 12);
            Dependency = _dependency = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Module = _module = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            AccessCode = _accessCode = Utilities.ConvertType<bool>(rs.GetByte(15), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            // Nullable dates; a NULL LastChangedDateTime here later makes Save's concurrency
            // clause use IS NULL.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 17);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 19);
            KeyWordSearch = _keyWordSearch = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            APIExpose = _aPIExpose = Utilities.ConvertType<bool>(rs.GetByte(21), false);
            APIName = _aPIName = Utilities.EvalStringIgnoreTab(rs.GetString(22));
        }

        /// <summary>
        /// This object is expected to already exist in the database.
        /// 
        /// Merges an existing object with the database.  Copies all
        /// data elements from the passed object to the existing object.
        /// Allows caller to maintain references to existing objects but
        /// merge changes in from new objects.
        /// 
        /// </summary>
        /// <param name="systemoptionscontrol"></param>
        public void Merge(SystemOptionsControl systemoptionscontrol)
        {
            // Only properties are assigned, never the snapshot fields, so after a merge the next
            // Save sees the copied values as changes and writes them. SeqNum is not copied, so the
            // merge keeps this object's row identity.
            if ( systemoptionscontrol != null )
            {
                ConfigStore = systemoptionscontrol.ConfigStore;
                ParameterType = systemoptionscontrol.ParameterType;
                Parameter = systemoptionscontrol.Parameter;
                Type = systemoptionscontrol.Type;
                Protected = systemoptionscontrol.Protected;
                Hidden = systemoptionscontrol.Hidden;
                Category = systemoptionscontrol.Category;
                AppliesTo = systemoptionscontrol.AppliesTo;
                Option = systemoptionscontrol.Option;
                DataStyle = systemoptionscontrol.DataStyle;
                DataValues = systemoptionscontrol.DataValues;
                DefaultValue = systemoptionscontrol.DefaultValue;
                Dependency = systemoptionscontrol.Dependency;
                Module = systemoptionscontrol.Module;
                AccessCode = systemoptionscontrol.AccessCode;
                InsertedBy = systemoptionscontrol.InsertedBy;
                // The audit properties are copied too. InsertedBy, InsertedDateTime and
                // LastChangedBy are never written by Save, but LastChangedDateTime is the value
                // Save matches in its WHERE clause, so merging replaces the timestamp used for the
                // concurrency check.
                InsertedDateTime = systemoptionscontrol.InsertedDateTime;
                LastChangedBy = systemoptionscontrol.LastChangedBy;
                LastChangedDateTime = systemoptionscontrol.LastChangedDateTime;
                KeyWordSearch = systemoptionscontrol.KeyWordSearch;
                APIExpose = systemoptionscontrol.APIExpose;
                APIName = systemoptionscontrol.APIName;

            }

            // Runs even when the argument is null and nothing was merged.
            AddOnInit(false);
        }

        /// <summary>
        /// Identity key. The setter is internal; Save assigns it from the insert identity and
        /// Delete resets it to 0. Zero is reserved to mean "not stored", see ExistsInDatabase.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Identifies how the parameter value is stored
        /// 
        /// </summary>
        public string ConfigStore { get; set; }

        /// <summary>
        /// Identifies what kind of parameter value is stored
        /// 
        /// </summary>
        public string ParameterType { get; set; }

        /// <summary>
        /// Actual name of the parameter
        /// 
        /// </summary>
        public string Parameter { get; set; }

        /// <summary>
        /// C=CARDHOLDER, D=DEVICE, S=SYSTEM, SP=SPONSOR, U=USER
        /// 
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// If it's true, backing up won't overwrite the option, and restoring it won't restore the option.
        /// </summary>
        public bool Protected { get; set; }

        /// <summary>
        /// If it's true, the option is not shown in the command module.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// The functionality which it belongs to.
        /// 
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// The configurable Dynamic Grid's name where the notification triggers; "All" or "" means all grids.
        /// </summary>
        public string AppliesTo { get; set; }

        /// <summary>
        /// The option's name.
        /// 
        /// </summary>
        public string Option { get; set; }

        /// <summary>
        /// The data type of the parameter. It could be "int", "decimal", "datetime", "string", "bool", "url", "email", "pass", "file", "BR", "http https url", "multi-line string", "telmsg", "email msg", "text msg", "image", "multi select", "select", etc.
        /// </summary>
        public string DataStyle { get; set; }

        /// <summary>
        /// It expects different formats for different DataTypes. For example, "S to S, only for envelope, PhysicalCopy, and EmailCopyTo": For "multi select" DataType, its format should be "key°value°sort1§key°value°sort2°disable..." or "field¥ftype¥minwidth¥maxwidth¥fmt¥fmttype¥label". For NOTIFICATION, if DataType is "select" or "multi select" and the value is a key(int) defined in NotificationRule.FieldMap, in this way we will get the value from corresponding NotificationRule.FieldMap property. For NOTIFICATION, It has new format when the value is defined in SystemOptionsControl, more details refer the explanation in the UI.
        /// </summary>
        public string DataValues { get; set; }

        /// <summary>
        /// For "file" type, its value is "option°old value", when the file is uploaded, old file's name would be got from here.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Consists of several items and each item's format is "option|value" .
        /// 
        /// </summary>
        public string Dependency { get; set; }

        /// <summary>
        /// Identifies what functionality the option is used in. For NOTIFICATION, the module is like "TxnNotify1", "TxnNotify2", "TxnNotify3", "Dynamic Grid".
        /// 
        /// </summary>
        public string Module { get; set; }

        public bool AccessCode { get; set; }

        /// <summary>
        /// Filled only from the database by Init; neither the INSERT nor the UPDATE statement in
        /// Save writes this column.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Besides being informational, this value takes part in every UPDATE in Save: the row is
        /// written only if its stored LastChangedDateTime still equals this property.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// KeyWords to search the config.
        /// </summary>
        public string KeyWordSearch { get; set; }

        /// <summary>
        /// Read from https, only for API, its value is yes or no.
        /// </summary>
        public bool APIExpose { get; set; }

        /// <summary>
        /// API Name that read from https.
        /// </summary>
        public string APIName { get; set; }

        /// <summary>
        /// Relies on an identity value never being 0; any nonzero SeqNum, including one copied with
        /// clearPrimaryKey false, makes Save choose UPDATE.
        /// </summary>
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
        /// Provides a friendly string which identifies what this object contains
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string fi = "";
                // Concatenating with "" turns the int into text, e.g. SeqNum 42 gives "42" and an
                // unsaved instance gives "0".
                fi = ""+SeqNum;
                return fi;
            }
        }

        /// <summary>
        /// returns a table name friendly string of the record associated with this object.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase, runs PreSave, optional validation, the
        /// SQL, then PostSave. Failures are not thrown: validation errors, SQL errors and
        /// exceptions all come back inside the returned list, so callers must check it.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList list = null;
            IDataValidator validator = null;

            try
            {
                // The command is disposed when this block ends, on both the update and the insert
                // path.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        list = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any property it adjusts is what the
                        // validator checks and what the comparisons below see.
                        this.PreSave(list, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // When validation reports an error no SQL is built and PostSave is not
                        // called; the list carrying the validation result is returned.
                        if (!list.IsError)
                        {
                            // Each changed column appends "[Col]=@Col", prefixed by a comma after
                            // the first. For example, if only Hidden and Option differ from their
                            // snapshots, the text becomes "UPDATE [dbo].[SystemOptionsControl] SET
                            // [Hidden]=@Hidden,[Option]=@Option" before the WHERE clause is added;
                            // statementAvailable records that at least one column was appended.
                            bool first = true;
                            bool statementAvailable = false;
                            cmd.CommandText = "UPDATE [dbo].[SystemOptionsControl] SET ";
                            // String comparisons here are ordinal value comparisons, so a change
                            // in case or trailing spaces counts as a change and is written.
                            if (ConfigStore != _configStore)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ConfigStore]=@ConfigStore";
                                SqlHelper.AddWithValue(cmd, "@ConfigStore", SqlDbType.VarChar, CONFIGSTORE_SIZE, EvalSqlString(false, true, ConfigStore));
                                statementAvailable = true;
                                first = false;
                            }
                            if (ParameterType != _parameterType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ParameterType]=@ParameterType";
                                SqlHelper.AddWithValue(cmd, "@ParameterType", SqlDbType.VarChar, PARAMETERTYPE_SIZE, EvalSqlString(false, true, ParameterType));
                                statementAvailable = true;
                                first = false;
                            }
                            if (Parameter != _parameter)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Parameter]=@Parameter";
                                SqlHelper.AddWithValue(cmd, "@Parameter", SqlDbType.VarChar, PARAMETER_SIZE, EvalSqlString(false, true, Parameter));
                                statementAvailable = true;
                                first = false;
                            }
                            if (Type != _type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Type]=@Type";
                                SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type));
                                statementAvailable = true;
                                first = false;
                            }
                            // Bool columns use the AddWithValue overload without type or size; the
                            // string columns pass VarChar with their size constant.
                            if (Protected != _protected)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Protected]=@Protected";
                                SqlHelper.AddWithValue(cmd, "@Protected", Protected);
                                statementAvailable = true;
                                first = false;
                            }
                            if (Hidden != _hidden)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Hidden]=@Hidden";
                                SqlHelper.AddWithValue(cmd, "@Hidden", Hidden);
                                statementAvailable = true;
                                first = false;
                            }
                            if (Category != _category)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Category]=@Category";
                                SqlHelper.AddWithValue(cmd, "@Category", SqlDbType.VarChar, CATEGORY_SIZE, EvalSqlString(false, true, Category));
                                statementAvailable = true;
                                first = false;
                            }
                            if (AppliesTo != _appliesTo)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AppliesTo]=@AppliesTo";
                                SqlHelper.AddWithValue(cmd, "@AppliesTo", SqlDbType.VarChar, APPLIESTO_SIZE, EvalSqlString(false, true, AppliesTo));
                                statementAvailable = true;
                                first = false;
                            }
                            if (Option != _option)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Option]=@Option";
                                SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option));
                                statementAvailable = true;
                                first = false;
                            }
                            if (DataStyle != _dataStyle)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DataStyle]=@DataStyle";
                                SqlHelper.AddWithValue(cmd, "@DataStyle", SqlDbType.VarChar, DATASTYLE_SIZE, EvalSqlString(false, true, DataStyle));
                                statementAvailable = true;
                                first = false;
                            }
                            if (DataValues != _dataValues)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DataValues]=@DataValues";
                                SqlHelper.AddWithValue(cmd, "@DataValues", SqlDbType.VarChar, DATAVALUES_SIZE, EvalSqlString(false, true, DataValues));
                                statementAvailable = true;
                                first = false;
                            }
                            if (DefaultValue != _defaultValue)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DefaultValue]=@DefaultValue";
                                // DefaultValue is the only column here given true as the first
                                // EvalSqlString argument, matching its status as the only string
                                // field whose default is null.
                                SqlHelper.AddWithValue(cmd, "@DefaultValue", SqlDbType.VarChar, -1, EvalSqlString(true, true, DefaultValue));
                                statementAvailable = true;
                                first = false;
                            }
                            if (Dependency != _dependency)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Dependency]=@Dependency";
                                SqlHelper.AddWithValue(cmd, "@Dependency", SqlDbType.VarChar, DEPENDENCY_SIZE, EvalSqlString(false, true, Dependency));
                                statementAvailable = true;
                                first = false;
                            }
                            if (Module != _module)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Module]=@Module";
                                SqlHelper.AddWithValue(cmd, "@Module", SqlDbType.VarChar, MODULE_SIZE, EvalSqlString(false, true, Module));
                                statementAvailable = true;
                                first = false;
                            }
                            // AccessCode is compared and written like the other flags; the audit
                            // columns have no block in this list and are never set by the UPDATE.
                            if (AccessCode != _accessCode)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AccessCode]=@AccessCode";
                                SqlHelper.AddWithValue(cmd, "@AccessCode", AccessCode);
                                statementAvailable = true;
                                first = false;
                            }
                            if (KeyWordSearch != _keyWordSearch)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[KeyWordSearch]=@KeyWordSearch";
                                SqlHelper.AddWithValue(cmd, "@KeyWordSearch", SqlDbType.VarChar, KEYWORDSEARCH_SIZE, EvalSqlString(false, true, KeyWordSearch));
                                statementAvailable = true;
                                first = false;
                            }
                            if (APIExpose != _aPIExpose)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[APIExpose]=@APIExpose";
                                SqlHelper.AddWithValue(cmd, "@APIExpose", APIExpose);
                                statementAvailable = true;
                                first = false;
                            }
                            if (APIName != _aPIName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[APIName]=@APIName";
                                SqlHelper.AddWithValue(cmd, "@APIName", SqlDbType.VarChar, APINAME_SIZE, EvalSqlString(false, true, APIName));
                                statementAvailable = true;
                                first = false;
                            }

                            // The key and the timestamp are always appended, even when no column
                            // changed, so the command text is complete only when
                            // statementAvailable is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Optimistic concurrency: the row is updated only if its
                            // LastChangedDateTime still equals the value this object holds. SQL "=
                            // NULL" never matches, so a null timestamp needs the IS NULL form. If
                            // another writer changed the row in between, the UPDATE matches zero
                            // rows and the stored row is left unchanged.
                            if (!LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With nothing changed, no SQL is run and no "Save" result is added,
                            // yet PostSave below still runs.
                            if (statementAvailable)
                            {
                                // The 1 passed here goes with the statement that targets a single
                                // row by its key; how a different affected count is reported is
                                // decided by ExecuteUpdateWithErrorReporting.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                list.AddResult("Save", response);

                                if (!response.IsError)
                                {
                                    // Rereads the row so snapshot and properties match what was
                                    // stored, including the new LastChangedDateTime needed for the
                                    // next concurrency check; a second Save with no edits then
                                    // issues no UPDATE. The Refresh result is not checked.
                                    Refresh();
                                }
                            }

                            // Called after a successful, failed or skipped update alike, as long
                            // as validation passed.
                            this.PostSave(list, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path: SeqNum is 0, so the database supplies the identity.
                        list = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(list, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!list.IsError)
                        {
                            // SeqNum and the four audit columns are left out of the column list,
                            // so their values come from the database rather than from this object;
                            // Refresh below loads them.
                            cmd.CommandText = "INSERT INTO [dbo].[SystemOptionsControl] ([ConfigStore],[ParameterType],[Parameter],[Type],[Protected],[Hidden],[Category],[AppliesTo],[Option],[DataStyle],[DataValues],[DefaultValue],[Dependency],[Module],[AccessCode],[KeyWordSearch],[APIExpose],[APIName]) VALUES (@ConfigStore,@ParameterType,@Parameter,@Type,@Protected,@Hidden,@Category,@AppliesTo,@Option,@DataStyle,@DataValues,@DefaultValue,@Dependency,@Module,@AccessCode,@KeyWordSearch,@APIExpose,@APIName)";
                            SqlHelper.AddWithValue(cmd, "@ConfigStore", SqlDbType.VarChar, CONFIGSTORE_SIZE, EvalSqlString(false, true, ConfigStore));
                            SqlHelper.AddWithValue(cmd, "@ParameterType", SqlDbType.VarChar, PARAMETERTYPE_SIZE, EvalSqlString(false, true, ParameterType));
                            SqlHelper.AddWithValue(cmd, "@Parameter", SqlDbType.VarChar, PARAMETER_SIZE, EvalSqlString(false, true, Parameter));
                            SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type));
                            SqlHelper.AddWithValue(cmd, "@Protected", Protected);
                            SqlHelper.AddWithValue(cmd, "@Hidden", Hidden);
                            SqlHelper.AddWithValue(cmd, "@Category", SqlDbType.VarChar, CATEGORY_SIZE, EvalSqlString(false, true, Category));
                            SqlHelper.AddWithValue(cmd, "@AppliesTo", SqlDbType.VarChar, APPLIESTO_SIZE, EvalSqlString(false, true, AppliesTo));
                            SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option));
                            SqlHelper.AddWithValue(cmd, "@DataStyle", SqlDbType.VarChar, DATASTYLE_SIZE, EvalSqlString(false, true, DataStyle));
                            SqlHelper.AddWithValue(cmd, "@DataValues", SqlDbType.VarChar, DATAVALUES_SIZE, EvalSqlString(false, true, DataValues));
                            // Same -1 (varchar(max)) size and nullable-string handling as in the
                            // UPDATE path.
                            SqlHelper.AddWithValue(cmd, "@DefaultValue", SqlDbType.VarChar, -1, EvalSqlString(true, true, DefaultValue));
                            SqlHelper.AddWithValue(cmd, "@Dependency", SqlDbType.VarChar, DEPENDENCY_SIZE, EvalSqlString(false, true, Dependency));
                            SqlHelper.AddWithValue(cmd, "@Module", SqlDbType.VarChar, MODULE_SIZE, EvalSqlString(false, true, Module));
                            SqlHelper.AddWithValue(cmd, "@AccessCode", AccessCode);
                            SqlHelper.AddWithValue(cmd, "@KeyWordSearch", SqlDbType.VarChar, KEYWORDSEARCH_SIZE, EvalSqlString(false, true, KeyWordSearch));
                            SqlHelper.AddWithValue(cmd, "@APIExpose", APIExpose);
                            SqlHelper.AddWithValue(cmd, "@APIName", SqlDbType.VarChar, APINAME_SIZE, EvalSqlString(false, true, APIName));

                            // Returns the generated identity in response.Identity when the insert
                            // succeeds.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            list.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                // Setting SeqNum first is required: Refresh looks the row up by
                                // SeqNum, and afterwards ExistsInDatabase is true so the next Save
                                // updates instead of inserting again.
                                SeqNum = response.Identity;
                                Refresh();
                            }

                            this.PostSave(list, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from obtaining the command, is logged and turned
                // into a "Save" error entry rather than rethrown.
                LOG.Error(ex);
                // The list is null only if the exception came before one was created; the
                // operation is then inferred from ExistsInDatabase, so a failure after an insert
                // set SeqNum would not reach this line because the list already exists.
                if (list == null) list = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                list.AddResult("Save", ex);
            }
            return list;
        }

        /// <summary>
        /// Reread this object from the database.
        /// 
        /// </summary>
        /// <returns>Returns false if the operation failed or the record does not exist, true otherwise</returns>
        public override bool Refresh()
        {
            // Stays false when no row matches or an exception occurs; in both cases the object's
            // properties and snapshot are left as they were.
            bool success = false;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after its FROM clause, so the WHERE can be
                    // appended directly; it reads with NOLOCK, which in SQL Server takes no shared
                    // locks and can return rows from uncommitted transactions.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // At most one row is expected because SeqNum is the key; only the first
                        // row is read.
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Returns a new instance for the given key, or null when no row matches or the query
        /// throws; callers cannot tell those two cases apart. Get(0) is an ordinary lookup for key
        /// 0.
        /// </summary>
        public static SystemOptionsControl Get(int SeqNum)
        {
            SystemOptionsControl retVal = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // The reader constructor calls Init, so the returned object has properties
                        // equal to its snapshot and nothing pending for Save.
                        if (rs.Read())
                        {
                            retVal = new SystemOptionsControl(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; only the null result reports the failure.
                LOG.Error(ex);
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the given list, in whatever order the database
        /// returns them; keys with no row are simply absent from the result.
        /// </summary>
        public static List<SystemOptionsControl> Get(List<int> SeqNum)
        {
            List<SystemOptionsControl> list = new List<SystemOptionsControl>();

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause appends the IN condition on [SeqNum] after "WHERE " and adds
                    // one parameter per value using the "@Param" prefix; its behaviour for an
                    // empty or null list is up to SqlHelper.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new SystemOptionsControl(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure replaces the partly filled list with an empty one, so the result is
                // either complete or empty, never partial.
                LOG.Error(ex);
                list = new List<SystemOptionsControl>();
            }
            return list;
        }

        /// <summary>
        /// Discards unsaved edits by copying the snapshot back into every property, including
        /// SeqNum and the audit values; it does not touch the database, so it restores the state of
        /// the last load, save or construction, not necessarily the current row.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            ConfigStore = _configStore;
            ParameterType = _parameterType;
            Parameter = _parameter;
            Type = _type;
            Protected = _protected;
            Hidden = _hidden;
            Category = _category;
            AppliesTo = _appliesTo;
            Option = _option;
            DataStyle = _dataStyle;
            DataValues = _dataValues;
            DefaultValue = _defaultValue;
            Dependency = _dependency;
            Module = _module;
            AccessCode = _accessCode;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            KeyWordSearch = _keyWordSearch;
            APIExpose = _aPIExpose;
            APIName = _aPIName;

        }

        /// <summary>
        /// Deletes by SeqNum only, with no timestamp check, unlike the UPDATE in Save. Errors come
        /// back in the returned list rather than as exceptions.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList list = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using ( SqlCommand cmd = Database.DbLogon.SqlCommand )
                {
                    // Validation runs before any SQL, and a validation error skips both the DELETE
                    // and PostDelete.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        list.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!list.IsError)
                    {
					    // Called on an unsaved instance this targets SeqNum 0, which no identity
					    // row has.
					    cmd.CommandText = "DELETE FROM [dbo].[SystemOptionsControl] WHERE [SeqNum]=@SeqNum";
					    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					    SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        list.AddResult("Delete", response);

                        // PostDelete runs whether or not the delete reported an error, and before
                        // the key is cleared below, so it still sees the deleted row's SeqNum.
                        this.PostDelete(list);

                        if (!response.IsError)
                        {
						    // After a successful delete the key and audit values are cleared in
						    // both property and snapshot, so the object reads as new; the other
						    // column values stay, and a later Save would insert them as a new row
						    // with a new SeqNum.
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
                list.AddResult("Delete", ex);
            }
            return list;
        }

        public override string ToString()
        {
            // Returns the class name whatever the contents; DefaultFriendlyIdentity is what
            // carries the key.
            return "SystemOptionsControl";
        }

        public override bool Equals(object obj)
        {
            // Equality is by SeqNum only, so two unsaved instances (both 0) compare equal even
            // with different contents, and two objects loaded for the same row compare equal even
            // after one is edited.
            return (obj != null && obj is SystemOptionsControl && ((SystemOptionsControl)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. Because Save and Delete change SeqNum, an
            // instance kept in a hashed collection across those calls will not be found under its
            // old hash.
            return SeqNum.GetHashCode();
        }
    }
}
