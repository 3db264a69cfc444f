/*
 * Maps rows of the EC_832Pict table to objects and writes changes back through parameterized SQL.
 * Each instance keeps two copies of every column: public properties that callers edit, and private
 * cached fields holding the values last read from or written to the database. The constructors,
 * Init and Refresh fill both copies. Save compares the two to decide which columns to UPDATE, or
 * INSERTs when SeqNum is 0, then calls Refresh so both copies match the stored row again. The
 * static Get overloads and GetWith832ColorSeqNum build instances from BASE_QUERY results, and
 * every database call logs and absorbs its exceptions instead of throwing.
 */
using Zenlavo.Database;
using Zenlavo.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Primary Key: SeqNum
    /// </summary>
    public class EC_832Pict : AbstractModel
    {
        /// <summary>
        /// Shared logger that every catch block in this class writes to before returning its
        /// fallback result.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_832Pict).FullName);

        // Friendly table name
        public static readonly String TABLE = "EC_832Pict";

        // Column names constants
        public static readonly String CN_SeqNum = "SeqNum";            // key
        public static readonly String CN_ProdSeqNum = "ProdSeqNum";
        public static readonly String CN_ColorSeqNum = "ColorSeqNum";
        public static readonly String CN_Observation = "Observation";
        public static readonly String CN_URL = "URL";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        // Valid values
        public static readonly int OBSERVATION_SIZE = 3;
        public static readonly int URL_SIZE = 5000;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;


        // BASE SELECT STATEMENT
        internal static string BASE_QUERY = @"SELECT [EC_832Pict].[SeqNum],[EC_832Pict].[ProdSeqNum],[EC_832Pict].[ColorSeqNum],[EC_832Pict].[Observation],[EC_832Pict].[URL],[EC_832Pict].[InsertedBy],[EC_832Pict].[InsertedDateTime],[EC_832Pict].[LastChangedBy],[EC_832Pict].[LastChangedDateTime] FROM [dbo].[EC_832Pict] WITH(NOLOCK) ";


        // Cached values from db
        private int _seqNum = 0;
        /// <summary>
        /// These cached fields are the baseline for change detection in Save. Only the
        /// constructors, Init (and so Refresh) and a successful Delete write them. Property
        /// setters, Merge and Save itself never touch them, so any edit stays visible as a
        /// difference until the next refresh.
        /// </summary>
        private int _prodSeqNum = 0;
        private int _colorSeqNum = 0;
        private string _observation = "";
        private string _uRL = "";
        private string _insertedBy = "";
        private Nullable<DateTime> _insertedDateTime = null;
        private string _lastChangedBy = "";
        private Nullable<DateTime> _lastChangedDateTime = null;



        // Enum reference properties
        public Flags.ElementId363 ObservationType
        {
            // Converts the Observation string to and from the Flags.ElementId363 enum through its
            // helper. Setting this property changes Observation only, so Save will treat the
            // column as changed.
            get { return Flags.ElementId363Helper.Get(Observation); }
            set { Observation = Flags.ElementId363Helper.Get(value); }
        }


        /// <summary>
        /// Returns every row whose ColorSeqNum matches, in reader order. On any exception the list
        /// is replaced with an empty one, so callers cannot tell a failed query from a color with
        /// no pictures.
        /// </summary>
        public static List<EC_832Pict> GetWith832ColorSeqNum(int ec832ColorSeqNum)
        {
            List<EC_832Pict> ec_832Picts = new List<EC_832Pict>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY
                        + "WHERE [ColorSeqNum]=@ColorSeqNum";
                    SqlHelper.AddWithValue(command, "@ColorSeqNum", ec832ColorSeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ec_832Picts.Add(new EC_832Pict(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ec_832Picts = new List<EC_832Pict>();
            }
            return ec_832Picts;
        }


        /// <summary>
        /// Constructor will initialize all base values. AddOnInit() will be called after initializing all base values
        /// </summary>
        public EC_832Pict()
            : base()
        {
            // Each line sets the property and its cached field to the same default. A fresh object
            // therefore has no pending differences, and strings start as empty rather than null.
            this.SeqNum = _seqNum = 0;
            this.ProdSeqNum = _prodSeqNum = 0;
            this.ColorSeqNum = _colorSeqNum = 0;
            this.Observation = _observation = "";
            this.URL = _uRL = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            // AddOnInit receives true only here. The copy and reader constructors chain to this
            // one, so they run AddOnInit(true) first and then AddOnInit(false) once their own
            // values are in place.
            AddOnInit(true);
        }


        /// <summary>
        /// Copy constructor that will create a copy of the passed in object
        /// </summary>
        /// <param name="ec_832pict">Object that values will be copied from</param>
        /// <param name="clearPrimaryKey">true will clear key, false will keep the same key</param>
        public EC_832Pict(EC_832Pict ec_832pict, bool clearPrimaryKey = true)
            : this()
        {
            if (ec_832pict != null)
            {
                // With the default clearPrimaryKey=true the copy keeps SeqNum 0, so its Save
                // inserts a new row. With false it keeps the source key, so its Save updates the
                // source's row. Cached fields are copied as well, which means copied values do not
                // count as changes.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = ec_832pict.SeqNum;
                }
                this.ProdSeqNum = _prodSeqNum = ec_832pict.ProdSeqNum;
                this.ColorSeqNum = _colorSeqNum = ec_832pict.ColorSeqNum;
                this.Observation = _observation = ec_832pict.Observation;
                this.URL = _uRL = ec_832pict.URL;
                this.InsertedBy = _insertedBy = ec_832pict.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = ec_832pict.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = ec_832pict.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = ec_832pict.LastChangedDateTime;
                // Runs only for a non-null source. With a null source the object keeps the
                // defaults and the AddOnInit(true) call from this().
                AddOnInit(false);
            }
        }


        /// <summary>
        /// Constructor will initialize all members with first row in SqlDataReader
        /// </summary>
        /// <param name="rs">SqlDataReader retrieved from querying the table</param>
        internal EC_832Pict(SqlDataReader rs)
            : this()
        {
            // Reads the row the caller has already advanced to with Read(); the constructor does
            // not move the reader itself.
            Init(rs);
            AddOnInit(false);
        }


        /// <summary>
        /// This does not call AddInInit
        /// </summary>
        /// <param name="rs">SqlDataReader of Query Results</param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals 0 to 8 follow the column order in BASE_QUERY, so adding or reordering
            // columns there requires matching changes here. GetInt32 and GetString throw on
            // database NULL, so these columns are expected to be non-null. The two date columns go
            // through GetNullableDate instead.
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
            this.ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
            this.Observation = _observation = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.URL = _uRL = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }


        /// <summary>
        /// Assigns Members(cached excluded) with with passed in Object's values. Does not copy primary key.
        /// </summary>
        /// <param name="ec_832pict">Object that values will be copied from</param>
        public void Merge(EC_832Pict ec_832pict)
        {
            if (ec_832pict != null)
            {
                // Only properties are assigned, so the cached fields still hold the old values.
                // For example, merging in a source with URL "b" while the cache holds "a" makes
                // the next Save send [URL]=@URL. SeqNum is never copied.
                this.ProdSeqNum = ec_832pict.ProdSeqNum;
                this.ColorSeqNum = ec_832pict.ColorSeqNum;
                this.Observation = ec_832pict.Observation;
                this.URL = ec_832pict.URL;
                this.InsertedBy = ec_832pict.InsertedBy;
                this.InsertedDateTime = ec_832pict.InsertedDateTime;
                this.LastChangedBy = ec_832pict.LastChangedBy;
                this.LastChangedDateTime = ec_832pict.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }


        /// <summary>
        /// Primary key.
        /// Changing this will NOT Reset other members.
        /// </summary>
        public int SeqNum { get; internal set; }


        /// <summary>
        /// Compared against _prodSeqNum in Save to decide whether the column goes into the UPDATE.
        /// </summary>
        public int ProdSeqNum { get; set; }


        public int ColorSeqNum { get; set; }


        /// <summary>
        /// Cannot be null
        /// </summary>
        public string Observation { get; set; }


        /// <summary>
        /// Cannot be null
        /// </summary>
        public string URL { get; set; }


        /// <summary>
        /// Cannot be null
        /// </summary>
        public string InsertedBy { get; internal set; }


        /// <summary>
        /// Read from the database only: Save never writes this column, so values set through the
        /// internal setter are not persisted.
        /// </summary>
        public Nullable<DateTime> InsertedDateTime { get; internal set; }


        /// <summary>
        /// Cannot be null
        /// </summary>
        public string LastChangedBy { get; internal set; }


        /// <summary>
        /// Used in the UPDATE's WHERE clause as the concurrency check, and Merge copies it from the
        /// source. A merged instance is therefore checked against the source's timestamp, not
        /// against the value this instance loaded.
        /// </summary>
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }




        /// <summary>
        /// Returns true if all the primary key paramters are set
        /// Primary Key: SeqNum
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A key of 0 means "not yet inserted". Example: a new object has SeqNum 0, so Save
            // inserts. After the insert SeqNum takes the identity value, for instance 57, and
            // later Saves update.
            get { return this.SeqNum != 0; }
        }


        /// <summary>
        /// True if Save() will cause an Insert (false if Save() will update)
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }


        /// <summary>
        /// Returns "0" for an unsaved instance.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return EC_832Pict.TABLE; }
        }



        /// <summary>
        /// Save this instant of the object in the database. Insert or Update as needed.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one of the branches creates it; the catch block depends on this to
            // know whether it must build a list itself.
            OperationResponseList responseList = null;
            Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        #region Update

                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(responseList, skipValidation);

                        // Run Validator
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // If PreSave or validation has put an error into responseList, nothing is
                        // written and PostSave is not called. The list is returned with the error.
                        if (!responseList.IsError)
                        {
                            bool isFirst = true;
                            bool hasUpdate = false;

                            // SET receives only the columns whose property differs from its cached
                            // field; isFirst controls the comma placement. Example: if only URL
                            // changed, the text becomes UPDATE [dbo].[EC_832Pict] SET [URL]=@URL
                            // WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            command.CommandText = @"UPDATE [dbo].[EC_832Pict] SET ";
                            
                            if (this.ProdSeqNum != _prodSeqNum)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
                                SqlHelper.AddWithValue(command, "@ProdSeqNum", this.ProdSeqNum);
                                hasUpdate = true;
                                isFirst = false;
                            }
                            if (this.ColorSeqNum != _colorSeqNum)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                SqlHelper.AddWithValue(command, "@ColorSeqNum", this.ColorSeqNum);
                                hasUpdate = true;
                                isFirst = false;
                            }
                            // Ordinal string comparison. A null Observation compared with a cached
                            // "" counts as a change.
                            if (this.Observation != _observation)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[Observation]=@Observation";
                                SqlHelper.AddWithValue(command, "@Observation", SqlDbType.VarChar, OBSERVATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Observation));
                                hasUpdate = true;
                                isFirst = false;
                            }
                            if (this.URL != _uRL)
                            {
                                command.CommandText += (isFirst ? "" : ",") + "[URL]=@URL";
                                SqlHelper.AddWithValue(command, "@URL", SqlDbType.VarChar, URL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.URL));
                                hasUpdate = true;
                                isFirst = false;
                            }

                            // The text starts with a space because it is appended straight after
                            // the last SET item. The trailing space separates it from the AND
                            // clause added below.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);


                            #region DuplicateError

                            // The row matches only if its LastChangedDateTime still equals the
                            // value this instance holds, so a row changed elsewhere since the last
                            // read is not overwritten. A null timestamp needs IS NULL, because =
                            // NULL never matches in SQL.
                            if (this.LastChangedDateTime == null)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            #endregion DuplicateError


                            // When no column differs, no statement is sent and Refresh is skipped,
                            // but PostSave still runs.
                            if (hasUpdate)
                            {
                                SqlResponse rs = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                responseList.AddResult("Save", rs);

                                // Refresh
                                if (!rs.IsError)
                                {
                                    // Reloads every property and cached field from the stored row,
                                    // so the next Save compares against what is actually in the
                                    // database.
                                    this.Refresh();
                                }
                            }

                            PostSave(responseList, skipValidation);
                        }

                        #endregion Update
                    }
                    else
                    {
                        #region Insert

                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responseList, skipValidation);

                        // Run Validator
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responseList.IsError)
                        {
                            // Only these four columns are supplied. SeqNum and the audit columns
                            // are left for the database to fill, and Refresh reads them back
                            // afterwards.
                            command.CommandText = @"INSERT INTO [dbo].[EC_832Pict] ([ProdSeqNum],[ColorSeqNum],[Observation],[URL]) VALUES (@ProdSeqNum,@ColorSeqNum,@Observation,@URL)";
                            SqlHelper.AddWithValue(command, "@ProdSeqNum", this.ProdSeqNum);
                            SqlHelper.AddWithValue(command, "@ColorSeqNum", this.ColorSeqNum);
                            SqlHelper.AddWithValue(command, "@Observation", SqlDbType.VarChar, OBSERVATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Observation));
                            SqlHelper.AddWithValue(command, "@URL", SqlDbType.VarChar, URL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.URL));

                            // Returns the new identity in rs.Identity when the insert succeeds.
                            SqlResponse rs = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            responseList.AddResult("Save", rs);

                            // Refresh
                            if (!rs.IsError)
                            {
                                // SeqNum must be set before Refresh because Refresh looks up the
                                // row by SeqNum. With SeqNum still 0, it would find no row and
                                // return false.
                                this.SeqNum = rs.Identity;
                                this.Refresh();
                            }

                            PostSave(responseList, skipValidation);
                        }

                        #endregion Insert
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception is thrown before responseList is created, a new list is made
                // here so the error can be reported.
                if (responseList == null)
                {
                    // By this point ExistsInDatabase still reflects the SeqNum present when Save
                    // began, so the operation kind matches the branch that was attempted.
                    responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                // The exception is recorded as the Save result instead of being rethrown, so
                // callers must inspect the returned list to detect failure.
                responseList.AddResult("Save", ex);
            }
            return responseList;
        }


        /// <summary>
        /// Refresh all properties (resets cached values) by querying database by Primary Key
        /// </summary>
        public override bool Refresh()
        {
            // Returns false when no row has this SeqNum or when the query throws. In both cases
            // properties and caches are left as they were.
            bool refreshed = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY
                        + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Overwrites both properties and cached fields, discarding unsaved
                            // edits. Unlike the reader constructor, it does not call AddOnInit.
                            this.Init(rs);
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
        /// Gets EC_832Pict based on its Primary Key. Returns null if not found.
        /// </summary>
        /// <param name="SeqNum">Key: SeqNum</param>
        public static EC_832Pict Get(int SeqNum)
        {
            // Null is returned both when no row has the key and when the query fails; the failure
            // is only logged.
            EC_832Pict ec_832pict = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY
                        + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ec_832pict = new EC_832Pict(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ec_832pict = null;
            }
            return ec_832pict;
        }


        /// <summary>
        /// Gets all EC_832Pict in a list.
        /// </summary>
        /// <param name="SeqNum">List of Primary Keys: SeqNum</param>
        public static List<EC_832Pict> Get(List<int> SeqNum)
        {
            List<EC_832Pict> ec_832pictList = new List<EC_832Pict>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The WHERE clause is finished by SqlHelper.AddSqlInClause, which receives the
                    // key list along with the parameter prefix @Param and the column [SeqNum].
                    command.CommandText = BASE_QUERY
                        + "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ec_832pictList.Add(new EC_832Pict(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any failure yields an empty list, never a partial one, even if some rows were
                // already read.
                ec_832pictList = new List<EC_832Pict>();
            }
            return ec_832pictList;
        }




        /// <summary>
        /// Sets member properties with cached values from database/last save/last refresh
        /// NOTE: This is not a refresh(clears and re-reads all values from the database)
        /// </summary>
        public void ResetFromCached()
        {
            // Undoes unsaved edits without touching the database. A Save that follows directly
            // finds no differences and therefore sends no UPDATE.
            this.SeqNum = _seqNum;
            this.ProdSeqNum = _prodSeqNum;
            this.ColorSeqNum = _colorSeqNum;
            this.Observation = _observation;
            this.URL = _uRL;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }




        /// <summary>
        /// Deletes the current instance from the database
        /// </summary>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created up front, unlike in Save, so the catch block can always add to it.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Run Validator
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!responseList.IsError)
                    {
                        // The statement filters on SeqNum only; it has no LastChangedDateTime
                        // check like the one in Save's UPDATE.
                        command.CommandText = @"DELETE FROM [dbo].[EC_832Pict] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

                        SqlResponse rs = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        responseList.AddResult("Delete", rs);

                        // Called once the delete result is recorded, whether or not that result is
                        // an error.
                        PostDelete(responseList);


                        // On success only the key and audit values are cleared. ProdSeqNum,
                        // ColorSeqNum, Observation and URL remain, so a later Save on this
                        // instance inserts a new row with those values.
                        if (!rs.IsError)
                        {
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
                responseList.AddResult("Delete", ex);
            }

            return responseList;
        }


        public override string ToString()
        {
            // Always returns the fixed table name, never the key; DefaultFriendlyIdentity supplies
            // the key as text.
            return "EC_832Pict";
        }

        /// <summary>
        /// Equality depends on SeqNum alone. Two different unsaved instances, both with key 0,
        /// compare equal, and a copy made with clearPrimaryKey=false equals its source.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null)
                && (obj is EC_832Pict)
                && (((EC_832Pict)obj).SeqNum == this.SeqNum)
                ;
        }

        /// <summary>
        /// Consistent with Equals because it hashes the same key. The value changes when Save
        /// assigns a new SeqNum or Delete resets it to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
    }
}
