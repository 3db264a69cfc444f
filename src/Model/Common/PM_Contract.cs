/*
 * Maps rows of the PM_Contract table to objects that can load, insert, update, delete and query
 * themselves through SqlClient commands. Every column is held twice: a public property the caller
 * edits and a private field caching the value last loaded, and the constructors, Init and Refresh
 * set both together. Save picks INSERT or UPDATE from whether SeqNum is zero. An update writes
 * only properties that differ from the cache and matches the row only if LastChangedDateTime is
 * unchanged. Both paths then reload the row through Refresh so the cache matches the database
 * again. The static finders run BASE_QUERY with a WHERE or join clause and build one object per
 * returned row, whose columns Init reads by position.
 */
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Keeps column names, sizes and the SELECT list as statics beside the row mapping, and
    /// inherits the Save, Refresh, Delete and validation hooks it overrides from AbstractModel.
    /// </summary>
    public class PM_Contract : AbstractModel
    {
        /// <summary>
        /// One logger shared by all instances. Save, Refresh, both Get overloads and Delete log
        /// caught exceptions here, while GetForCustomer and GetForReferringMember catch without
        /// logging.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PM_Contract).FullName);

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE                            = "PM_Contract";

        /// <summary>
        /// Column-name constants. The SQL text in this class spells the names inline instead of
        /// using these, so renaming a column means changing both the constant and every query
        /// string.
        /// </summary>
        public static readonly string CN_SeqNum                        = "SeqNum";
        public static readonly string CN_CompanySeqNum                 = "CompanySeqNum";
        public static readonly string CN_PropertySeqNum                = "PropertySeqNum";
        public static readonly string CN_Inactive                      = "Inactive";
        public static readonly string CN_StartDate                     = "StartDate";
        public static readonly string CN_ExpirationDate                = "ExpirationDate";
        public static readonly string CN_Maintenance_Manager           = "Maintenance_Manager";
        public static readonly string CN_Property_Manager              = "Property_Manager";
        public static readonly string CN_Regional_Manager              = "Regional_Manager";
        public static readonly string CN_Notes                         = "Notes";
        public static readonly string CN_InsertedBy                    = "InsertedBy";
        public static readonly string CN_InsertedDateTime              = "InsertedDateTime";
        public static readonly string CN_LastChangedBy                 = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime           = "LastChangedDateTime";

        /// <summary>
        /// Column sizes. Save passes the literal lengths 50 and -1 rather than these constants, so
        /// the two must be kept in step by hand. A length of -1 on a VarChar parameter is how
        /// SqlClient denotes varchar(max), matching NOTES_SIZE.
        /// </summary>
        public static readonly int    STARTDATE_SIZE                   = 8;
        public static readonly int    EXPIRATIONDATE_SIZE              = 8;
        public static readonly int    MAINTENANCE_MANAGER_SIZE         = 50;
        public static readonly int    PROPERTY_MANAGER_SIZE            = 50;
        public static readonly int    REGIONAL_MANAGER_SIZE            = 50;
        public static readonly int    NOTES_SIZE                       = -1;
        public static readonly int    INSERTEDBY_SIZE                  = 100;
        public static readonly int    LASTCHANGEDBY_SIZE               = 100;


        /// <summary>
        /// Selects all fourteen columns in the exact order Init reads them by ordinal, so
        /// reordering or inserting a column here shifts every read in Init. The trailing space lets
        /// callers append WHERE or a join directly. WITH(NOLOCK) lets the read see uncommitted rows
        /// from other transactions. The field is a non-readonly static, so assigning to it changes
        /// every query in the class.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [PM_Contract].[SeqNum],[PM_Contract].[CompanySeqNum],[PM_Contract].[PropertySeqNum],[PM_Contract].[Inactive],[PM_Contract].[StartDate],[PM_Contract].[ExpirationDate],[PM_Contract].[Maintenance_Manager],[PM_Contract].[Property_Manager],[PM_Contract].[Regional_Manager],[PM_Contract].[Notes],[PM_Contract].[InsertedBy],[PM_Contract].[InsertedDateTime],[PM_Contract].[LastChangedBy],[PM_Contract].[LastChangedDateTime] FROM [dbo].[PM_Contract] WITH(NOLOCK) ";


        #region Members

        /// <summary>
        /// Cached copy of each column as last loaded or constructed. Save compares the public
        /// properties against these to decide which columns an UPDATE writes, and ResetFromCached
        /// copies them back onto the properties.
        /// </summary>
        private int         _seqNum;
        private int         _companySeqNum;
        private int         _propertySeqNum;
        private bool        _inactive;
        private Zenlavo.Model.Types.Date  _startDate;
        private Zenlavo.Model.Types.Date  _expirationDate;
        private string      _maintenance_Manager;
        private string      _property_Manager;
        private string      _regional_Manager;
        private string      _notes;
        private string      _insertedBy;
        private DateTime?   _insertedDateTime;
        private string      _lastChangedBy;
        private DateTime?   _lastChangedDateTime;

        #endregion

        #region Constructor

        /// <summary>
        /// Sets every property and its cached copy to the same default, so a fresh object has no
        /// pending differences. SeqNum 0 makes ExistsInDatabase false, which sends its first Save
        /// down the insert path.
        /// </summary>
        public PM_Contract()
        {
            _seqNum                        = SeqNum                        = 0;
            _companySeqNum                 = CompanySeqNum                 = 0;
            _propertySeqNum                = PropertySeqNum                = 0;
            _inactive                      = Inactive                      = false;
            _startDate                     = StartDate                     = null;
            _expirationDate                = ExpirationDate                = null;
            _maintenance_Manager           = Maintenance_Manager           = "";
            _property_Manager              = Property_Manager              = "";
            _regional_Manager              = Regional_Manager              = "";
            _notes                         = Notes                         = "";
            _insertedBy                    = InsertedBy                    = "";
            _insertedDateTime              = InsertedDateTime              = null;
            _lastChangedBy                 = LastChangedBy                 = "";
            _lastChangedDateTime           = LastChangedDateTime           = null;

            // Called with true here, and with false by the other constructors and by Merge once
            // they have filled in values.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another contract into both properties and cache. With clearPrimaryKey left true,
        /// SeqNum keeps the 0 set by this(), so saving the copy inserts a new row. Passing false
        /// keeps the key, so a save updates the source's row.
        /// </summary>
        public PM_Contract(PM_Contract pm_contract, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (pm_contract != null)
            {
                // The audit fields are copied even when the key is cleared. An insert does not
                // write them, and the Refresh after a successful insert replaces them with
                // whatever the row holds.
                if (!clearPrimaryKey) _seqNum       = SeqNum       = pm_contract.SeqNum;
                _companySeqNum                 = CompanySeqNum                 = pm_contract.CompanySeqNum;
                _propertySeqNum                = PropertySeqNum                = pm_contract.PropertySeqNum;
                _inactive                      = Inactive                      = pm_contract.Inactive;
                _startDate                     = StartDate                     = pm_contract.StartDate;
                _expirationDate                = ExpirationDate                = pm_contract.ExpirationDate;
                _maintenance_Manager           = Maintenance_Manager           = pm_contract.Maintenance_Manager;
                _property_Manager              = Property_Manager              = pm_contract.Property_Manager;
                _regional_Manager              = Regional_Manager              = pm_contract.Regional_Manager;
                _notes                         = Notes                         = pm_contract.Notes;
                _insertedBy                    = InsertedBy                    = pm_contract.InsertedBy;
                _insertedDateTime              = InsertedDateTime              = pm_contract.InsertedDateTime;
                _lastChangedBy                 = LastChangedBy                 = pm_contract.LastChangedBy;
                _lastChangedDateTime           = LastChangedDateTime           = pm_contract.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row. The caller must already have called Read
        /// and got true, and the reader's columns must follow BASE_QUERY's order.
        /// </summary>
        internal PM_Contract(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads ordinals 0 to 13 and sets each property and its cache together, so a freshly
        /// loaded object has no differences for Save to write. Refresh also calls this, which
        /// overwrites any unsaved edits.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            SeqNum = _seqNum                       = rs.GetInt32(0);
            CompanySeqNum = _companySeqNum                 = rs.GetInt32(1);
            PropertySeqNum = _propertySeqNum               = rs.GetInt32(2);
            Inactive = _inactive                     = rs.GetBoolean(3);
            // The two date columns are read with GetString and parsed by Date.DateFromString, so
            // they come from the row as text rather than as SQL dates.
            StartDate = _startDate                    = Date.DateFromString(rs.GetString(4));
            ExpirationDate = _expirationDate               = Date.DateFromString(rs.GetString(5));
            Maintenance_Manager = _maintenance_Manager          = rs.GetString(6).EvalStringIgnoreTab();
            Property_Manager = _property_Manager             = rs.GetString(7).EvalStringIgnoreTab();
            Regional_Manager = _regional_Manager             = rs.GetString(8).EvalStringIgnoreTab();
            Notes = _notes                        = rs.GetString(9).EvalStringIgnoreTab();
            InsertedBy = _insertedBy                   = rs.GetString(10).EvalStringIgnoreTab();
            // Only ordinals 11 and 13 go through the nullable helper. The other reads use the
            // typed getters, which need a non-null value in the row.
            InsertedDateTime = _insertedDateTime             = SqlHelper.GetNullableDate(rs, 11);
            LastChangedBy = _lastChangedBy                = rs.GetString(12).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime          = SqlHelper.GetNullableDate(rs, 13);
        }

        /// <summary>
        /// Copies another contract's values onto the properties only, leaving SeqNum and every
        /// cached field untouched. Because the cache still holds the old values, a following Save
        /// on an existing row sees each merged difference and writes it, and ResetFromCached would
        /// undo the merge. The audit properties are copied too, but an UPDATE never writes them.
        /// </summary>
        public void Merge(PM_Contract pm_contract)
        {
            if (pm_contract != null)
            {
                CompanySeqNum                 = pm_contract.CompanySeqNum;
                PropertySeqNum                = pm_contract.PropertySeqNum;
                Inactive                      = pm_contract.Inactive;
                StartDate                     = pm_contract.StartDate;
                ExpirationDate                = pm_contract.ExpirationDate;
                Maintenance_Manager           = pm_contract.Maintenance_Manager;
                Property_Manager              = pm_contract.Property_Manager;
                Regional_Manager              = pm_contract.Regional_Manager;
                Notes                         = pm_contract.Notes;
                InsertedBy                    = pm_contract.InsertedBy;
                InsertedDateTime              = pm_contract.InsertedDateTime;
                LastChangedBy                 = pm_contract.LastChangedBy;
                LastChangedDateTime           = pm_contract.LastChangedDateTime;
            }
            // Runs even when pm_contract is null.
            AddOnInit(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// SeqNum and the four audit properties have internal setters, so code outside the assembly
        /// changes them only through loading, Save and Delete.
        /// </summary>
        public int         SeqNum                     { get; internal set; }
        public int         CompanySeqNum              { get; set; }
        public int         PropertySeqNum             { get; set; }
        public bool        Inactive                   { get; set; }
        public Date        StartDate                  { get; set; }
        public Date        ExpirationDate             { get; set; }
        public string      Maintenance_Manager        { get; set; }
        public string      Property_Manager           { get; set; }
        public string      Regional_Manager           { get; set; }
        public string      Notes                      { get; set; }
        public string      InsertedBy                 { get; internal set; }
        public DateTime?   InsertedDateTime           { get; internal set; }
        public string      LastChangedBy              { get; internal set; }
        public DateTime?   LastChangedDateTime        { get; internal set; }


        #endregion

        #region IModel

        public override bool ExistsInDatabase
        {
            get
            {
                // A zero SeqNum marks an object that has not been inserted. Save chooses between
                // UPDATE and INSERT from this, and a successful Delete sets SeqNum back to 0.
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

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Uses the key as text, so every unsaved object reports "0".
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Will save this object to the database.
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Validates unless skipValidation is true, then either writes the changed columns of
            // an existing row or inserts a new one. Each path reloads the row on success and ends
            // with PostSave. Validation failures, SQL errors and exceptions come back in the
            // returned list rather than being thrown.
            OperationResponseList responses = null;
            IDataValidator dataValidator = null;
            try
            {
                // The command comes from DbLogon and is disposed when the using block ends, which
                // covers both branches.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(responses, skipValidation);

                        // Validation runs after PreSave and is skipped entirely when
                        // skipValidation is true.
                        if (!skipValidation)
                        {
                            dataValidator      = GetDataValidator();
                            responses.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // IsError includes anything PreSave and validation recorded. When it is
                        // set, nothing is sent to the database and PostSave is not called.
                        if (!responses.IsError)
                        {
                            bool first = true;

                            // Stays false when no property differs from its cache, in which case
                            // no UPDATE is executed at all.
                            bool added = false;

                            // Example: if only Inactive and Notes changed, the text becomes UPDATE
                            // [dbo].[PM_Contract] SET [Inactive]=@Inactive,[Notes]=@Notes WHERE
                            // ..., with parameters added only for those two columns plus the key
                            // and the timestamp check.
                            command.CommandText = "UPDATE [dbo].[PM_Contract] SET ";

                            // Only columns whose current value differs from the cached copy taken
                            // at the last load are written, so an unchanged property never reaches
                            // the database. The first flag is true until the first column is
                            // appended, so the comma goes before every column except the first.
                            if (CompanySeqNum != _companySeqNum                                                                                                                 ) { command.CommandText += (!first ? "," : "") + "[CompanySeqNum]=@CompanySeqNum"; SqlHelper.AddWithValue(command, "@CompanySeqNum", CompanySeqNum); added = true; first = false; }
                            if (PropertySeqNum != _propertySeqNum                                                                                                               ) { command.CommandText += (!first ? "," : "") + "[PropertySeqNum]=@PropertySeqNum"; SqlHelper.AddWithValue(command, "@PropertySeqNum", PropertySeqNum); added = true; first = false; }
                            if (Inactive != _inactive                                                                                                                           ) { command.CommandText += (!first ? "," : "") + "[Inactive]=@Inactive"; SqlHelper.AddWithValue(command, "@Inactive", Inactive); added = true; first = false; }
                            // The dates are compared with the != operator on Date values, so
                            // whether a date counts as changed depends on how Date defines that
                            // comparison.
                            if (StartDate != _startDate                                                                                                                         ) { command.CommandText += (!first ? "," : "") + "[StartDate]=@StartDate"; SqlHelper.AddWithValue(command, "@StartDate", StartDate); added = true; first = false; }
                            if (ExpirationDate != _expirationDate                                                                                                               ) { command.CommandText += (!first ? "," : "") + "[ExpirationDate]=@ExpirationDate"; SqlHelper.AddWithValue(command, "@ExpirationDate", ExpirationDate); added = true; first = false; }
                            // String columns go out as VarChar after EvalSqlString, with the
                            // literal lengths 50 and -1. The audit columns have no line here, so
                            // an update never writes InsertedBy, InsertedDateTime, LastChangedBy
                            // or LastChangedDateTime.
                            if (Maintenance_Manager != _maintenance_Manager                                                                                                     ) { command.CommandText += (!first ? "," : "") + "[Maintenance_Manager]=@Maintenance_Manager"; SqlHelper.AddWithValue(command, "@Maintenance_Manager", System.Data.SqlDbType.VarChar,   50, AbstractBaseModel.EvalSqlString(false, true, Maintenance_Manager)); added = true; first = false; }
                            if (Property_Manager != _property_Manager                                                                                                           ) { command.CommandText += (!first ? "," : "") + "[Property_Manager]=@Property_Manager"; SqlHelper.AddWithValue(command, "@Property_Manager", System.Data.SqlDbType.VarChar,   50, AbstractBaseModel.EvalSqlString(false, true, Property_Manager)); added = true; first = false; }
                            if (Regional_Manager != _regional_Manager                                                                                                           ) { command.CommandText += (!first ? "," : "") + "[Regional_Manager]=@Regional_Manager"; SqlHelper.AddWithValue(command, "@Regional_Manager", System.Data.SqlDbType.VarChar,   50, AbstractBaseModel.EvalSqlString(false, true, Regional_Manager)); added = true; first = false; }
                            if (Notes != _notes                                                                                                                                 ) { command.CommandText += (!first ? "," : "") + "[Notes]=@Notes"; SqlHelper.AddWithValue(command, "@Notes", System.Data.SqlDbType.VarChar,   -1, AbstractBaseModel.EvalSqlString(false, true, Notes)); added = true; first = false; }
  
                            // The WHERE clause is appended even when no column was added. In that
                            // case the text is never executed, because added stays false.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                            // The row matches only if its LastChangedDateTime still equals the
                            // value this object holds. Example: if the object loaded 10:00 and
                            // another writer then saved, moving the column to 10:05, this UPDATE
                            // matches no row. SQL equality never matches NULL, hence the separate
                            // IS NULL branch.
                            if (LastChangedDateTime == null)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            /// We have a query to execute.
                            if (added)
                            {
                                // The outcome is recorded under "Save" in responses, and Refresh
                                // runs only when that outcome is not an error.
                                var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);

                                responses.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Reloads every column, including values the database set, and
                                    // resets the cache to them, so a second Save with no edits
                                    // writes nothing.
                                    Refresh();
                                }
                            }

                            // Reached whether or not an UPDATE ran, so PostSave also runs for a
                            // save with no changes.
                            PostSave(responses, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert branch keeps the same PreSave-then-validate order, with
                        // Insert as the operation validated.
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(responses, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator      = GetDataValidator();
                            responses.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!responses.IsError)
                        {
                            // Only the nine editable columns are inserted. SeqNum comes back as
                            // the identity value, and this statement supplies none of the audit
                            // columns.
                            command.CommandText = "INSERT INTO [dbo].[PM_Contract] ([CompanySeqNum],[PropertySeqNum],[Inactive],[StartDate],[ExpirationDate],[Maintenance_Manager],[Property_Manager],[Regional_Manager],[Notes]) VALUES (@CompanySeqNum,@PropertySeqNum,@Inactive,@StartDate,@ExpirationDate,@Maintenance_Manager,@Property_Manager,@Regional_Manager,@Notes)";
                            SqlHelper.AddWithValue(command, "@CompanySeqNum", CompanySeqNum);
                            SqlHelper.AddWithValue(command, "@PropertySeqNum", PropertySeqNum);
                            SqlHelper.AddWithValue(command, "@Inactive", Inactive);
                            SqlHelper.AddWithValue(command, "@StartDate", StartDate);
                            SqlHelper.AddWithValue(command, "@ExpirationDate", ExpirationDate);
                            SqlHelper.AddWithValue(command, "@Maintenance_Manager", System.Data.SqlDbType.VarChar,   50, AbstractBaseModel.EvalSqlString(false, true, Maintenance_Manager));
                            SqlHelper.AddWithValue(command, "@Property_Manager", System.Data.SqlDbType.VarChar,   50, AbstractBaseModel.EvalSqlString(false, true, Property_Manager));
                            SqlHelper.AddWithValue(command, "@Regional_Manager", System.Data.SqlDbType.VarChar,   50, AbstractBaseModel.EvalSqlString(false, true, Regional_Manager));
                            SqlHelper.AddWithValue(command, "@Notes", System.Data.SqlDbType.VarChar,   -1, AbstractBaseModel.EvalSqlString(false, true, Notes));

                            // The helper returns the new identity together with the outcome
                            // recorded below.
                            var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);

                            responses.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // The identity must become the key before Refresh, because Refresh
                                // selects by SeqNum. In the other order it would query key 0, and
                                // the object would keep its pre-insert values.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception came before either branch created a list, responses is still
                // null, so one is built here with the operation chosen from ExistsInDatabase as
                // above.
                if (responses == null) responses = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is logged and returned inside the list rather than rethrown, so
                // callers must inspect the responses to detect it.
                responses.AddResult("Save", e);
            }

            return responses;
        }

        #endregion

        #region Refresh

        /// <summary>
        /// Will refresh this object from the data stored in the database.
        /// This requires the object to be in the database by calling ExistsInDatabase.
        /// </summary>
        public override bool Refresh()
        {
            // Reloads this instance by SeqNum through Init, overwriting both properties and cache.
            // Returns false when no row matches, leaving the object as it was, or when an
            // exception was logged.
            bool refreshed = false;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Same SELECT and key filter as Get(int), but the row is read into this
                    // instance instead of a new one.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                    using (var rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);

                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);

                refreshed = false;
            }

            return refreshed;
        }

        #endregion

        #region Get

        /// <summary>
        /// Will Get(or select) a database record and return it as a new object.
        /// </summary>
        public static PM_Contract Get(int SeqNum)
        {
            // Returns null both when no row has this key and when the query throws. The error is
            // only logged, so a null result does not tell the caller which happened.
            PM_Contract pm_contract = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                    using (var rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            pm_contract = new PM_Contract(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);

                pm_contract = null;
            }

            return pm_contract;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list, one new object per row read, in the order
        /// the database returns them. AddSqlInClause supplies the condition after the trailing
        /// WHERE. Any exception is logged, and the method returns a fresh empty list, discarding
        /// rows already read.
        /// </summary>
        public static List<Zenlavo.Model.Common.PM_Contract> Get(List<int> SeqNum)
        {
            var pm_contractList = new List<Zenlavo.Model.Common.PM_Contract>();

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (var rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            pm_contractList.Add(new PM_Contract(rs));
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);

                pm_contractList = new List<PM_Contract>();
            }

            return pm_contractList;
        }

        #endregion


        /// <summary>
        /// Call this method after having called Revert.
        /// It will revert the in-memory object to the last known save state.
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every cached field back onto its property, discarding edits made since the
            // last construction, load or Refresh, including any from Merge. SeqNum is restored
            // too. Afterwards an update Save finds no differences and writes nothing.
            SeqNum                            = _seqNum;
            CompanySeqNum                     = _companySeqNum;
            PropertySeqNum                    = _propertySeqNum;
            Inactive                          = _inactive;
            StartDate                         = _startDate;
            ExpirationDate                    = _expirationDate;
            Maintenance_Manager               = _maintenance_Manager;
            Property_Manager                  = _property_Manager;
            Regional_Manager                  = _regional_Manager;
            Notes                             = _notes;
            InsertedBy                        = _insertedBy;
            InsertedDateTime                  = _insertedDateTime;
            LastChangedBy                     = _lastChangedBy;
            LastChangedDateTime               = _lastChangedDateTime;
        }

        #region Delete

        /// <summary>
        /// Will delete the corresponding database record and reset this object to default.
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response list is created before the try, so the catch can always add to it. The
            // DELETE matches on SeqNum alone, without the LastChangedDateTime check that Save
            // applies.
            var responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator      = GetDataValidator();
                        responses.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    // A validation error leaves both the row and this object untouched.
                    if (!responses.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[PM_Contract] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                        var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);

                        responses.AddResult("Delete", sqlResponse);

                        // PostDelete receives the responses whether or not the DELETE reported an
                        // error.
                        PostDelete(responses);

                        // On success only the key and the audit fields are cleared, in both
                        // property and cache. The editable values stay, so a later Save takes the
                        // insert path and writes them as a new row.
                        if (!sqlResponse.IsError)
                        {
                            SeqNum = _seqNum       = 0;
                            _insertedBy   = InsertedBy   = "";
                            _insertedDateTime             = InsertedDateTime             = null;
                            _lastChangedBy    = LastChangedBy    = "";
                            _lastChangedDateTime           = LastChangedDateTime           = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                responses.AddResult("Delete", e);
            }

            return responses;
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            // Returns the table name only, not any field value.
            return "PM_Contract";
        }

        #endregion

        #region Equals

        public override bool Equals(object obj)
        {
            // Equality uses SeqNum alone, so two different unsaved contracts (both 0) compare
            // equal. An object's equality and hash also change when Save assigns its key or Delete
            // clears it, which matters if it sits in a hash-based collection across those calls.
            return (obj != null)
                && (obj is PM_Contract)
                && (((PM_Contract) obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the same key Equals compares, keeping the two consistent.
            return SeqNum.GetHashCode();
        }

        #endregion


        public override IDataValidator GetDataValidator()
        {
            // Save and Delete call this to get a new validator bound to this object for each
            // validated operation.
            return new PM_ContractValidator(this);
        }

        /// <summary>
        /// Runs at the end of each Save that got past PreSave and validation. When no error was
        /// recorded and LastChangedDateTime has a value, it writes that time, as a Date, to
        /// DateEdited and LastChangedBy to CMEditedBy. These two columns are not in BASE_QUERY, so
        /// they are written here but never loaded into the object. If the reloaded
        /// LastChangedDateTime is null, nothing is written.
        /// </summary>
        protected override void PostSave(OperationResponseList OperationResponseList, bool skipValidation)
        {
            if (!OperationResponseList.IsError)
            {
                //  save to update the CMEditedBy and DateEdited fields in PM_Contract
                if (LastChangedDateTime != null)
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {

                        command.CommandText = $"UPDATE [dbo].[PM_Contract] SET [DateEdited] = @DateEdited, [CMEditedBy] = @CMEditedBy WHERE [SeqNum] = @SeqNum";
                        SqlHelper.AddWithValue(command, "@DateEdited", new Types.Date(LastChangedDateTime.Value));
                        SqlHelper.AddWithValue(command, "@CMEditedBy", LastChangedBy);
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                        // Refresh re-reads the row only when ExecuteUpdate returns true. This
                        // command has no try block of its own, so an exception here reaches Save's
                        // catch.
                        if (SqlHelper.ExecuteUpdate(command))
                        {
                            Refresh();
                        }
                    }
                }
            }
        }


        public static List<PM_Contract> GetForCustomer(CustomerComposite customerComposite)
        {
            // A null composite yields an empty list without querying.
            if( customerComposite != null )
            {
                return GetForCustomer(customerComposite.SeqNum, customerComposite.MemberType);
            }
            else
            {
                return new List<PM_Contract>();
            }
        }

        /// <summary>
        /// Finds contracts whose ExpirationDate is on or after Date.Now, compared in SQL.
        /// MemberType None or Standalone matches the number against CompanySeqNum, and any other
        /// member type matches it against PropertySeqNum. Example: Standalone with 42 returns
        /// unexpired rows whose CompanySeqNum is 42. Exceptions are swallowed without logging and
        /// give an empty list.
        /// </summary>
        public static List<PM_Contract> GetForCustomer(int customerSeqnum, MemberType memberType)
        {
            var contractList = new List<PM_Contract>();

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (memberType == MemberType.None || memberType == MemberType.Standalone)
                    {
                        command.CommandText = $"{BASE_QUERY}WHERE [PM_Contract].[CompanySeqNum]=@CustomerSeqNum AND [PM_Contract].[ExpirationDate]>=@Today ";
                    }
                    else
                    {
                        command.CommandText = $"{BASE_QUERY}WHERE [PM_Contract].[PropertySeqNum]=@CustomerSeqNum AND [PM_Contract].[ExpirationDate]>=@Today ";
                    }

                    SqlHelper.AddWithValue(command, "@CustomerSeqNum", customerSeqnum);
                    SqlHelper.AddWithValue(command, "@Today", Date.Now);

                    using (var rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            contractList.Add(new PM_Contract(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                contractList = new List<PM_Contract>();
            }

            return contractList;
        }

        /// <summary>
        /// Unlike GetForCustomer, this matches PropertySeqNum only and applies no expiration
        /// filter, so expired contracts are included. Errors give an empty list without logging.
        /// </summary>
        public static List<PM_Contract> GetForReferringMember(int customerSeqnum)
        {
            var contractList = new List<PM_Contract>();

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = $"{BASE_QUERY}WHERE [PM_Contract].[PropertySeqNum]=@CustomerSeqNum";

                    SqlHelper.AddWithValue(command, "@CustomerSeqNum", customerSeqnum);

                    using (var rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            contractList.Add(new PM_Contract(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                contractList = new List<PM_Contract>();
            }

            return contractList;
        }

        /// <summary>
        /// Joins each contract to its PM_ContractItem rows and keeps those with the given
        /// ColorSeqNum. A contract with several matching items is returned once per match, as
        /// separate objects. The select list is still BASE_QUERY's fourteen columns, so Init's
        /// ordinals line up. There is no catch here, so database errors propagate to the caller,
        /// unlike in the other finders.
        /// </summary>
        public static List<PM_Contract> GetByColor(int colorSeqNum)
        {
            var contractList = new List<PM_Contract>();

            using (var command = DbLogon.SqlCommand)
            {
                command.CommandText = $"{BASE_QUERY} join  PM_ContractItem WITH(NOLOCK) on PM_Contract.SeqNum = PM_ContractItem.ContractSeqNum  where  PM_ContractItem.ColorSeqNum = @colorseqnum";

                SqlHelper.AddWithValue(command, "@colorseqnum", colorSeqNum);

                // Reads through SqlHelper.ExecuteReader rather than command.ExecuteReader, which
                // the other finders call directly.
                using (var rs = SqlHelper.ExecuteReader(command))
                {
                    while (rs.Read())
                    {
                        contractList.Add(new PM_Contract(rs));
                    }
                }
            }

            return contractList;
        }

    }
}
