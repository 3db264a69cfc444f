/*
 * Maps one row of the SampleXRef table, which links a price list sequence number to a sample type
 * sequence number and carries a Using flag, to an in-memory model and back. Each instance keeps
 * two copies of every column: public properties that callers edit, and private cached fields that
 * hold the values last read from or written to the database. Rows are loaded through the
 * SqlDataReader constructor and Init, which read columns by position in the order BASE_QUERY
 * selects them. Save chooses INSERT or UPDATE from SeqNum and then calls Refresh, which reloads
 * both copies. The static Get and List methods read rows by key or by price list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Equality and hashing rest on SeqNum alone, so any two unsaved instances (SeqNum 0) compare
    /// equal and share a hash code.
    /// </summary>
    public class SampleXRef : AbstractModel
    {
        #region Core fields and properties
        /// <summary>
        /// Errors caught in Save, Refresh, Get and Delete are written here instead of being
        /// rethrown.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SampleXRef).FullName);

        /// <summary>
        /// The SQL in this class writes table and column names inline, so renaming a column means
        /// changing those strings as well as these constants.
        /// </summary>
        public static readonly string TABLE = "SampleXRef";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
        public static readonly string CN_SampleTypeSeqNum = "SampleTypeSeqNum";
        public static readonly string CN_Using = "Using";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Init reads columns by ordinals 0 to 7 in exactly this order, so adding or reordering a
        /// column means changing both places. WITH(NOLOCK) reads without shared locks, so results
        /// can include uncommitted changes from other transactions. The trailing space lets callers
        /// append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [SampleXRef].[SeqNum],[SampleXRef].[PriceListSeqNum],[SampleXRef].[SampleTypeSeqNum],[SampleXRef].[Using],[SampleXRef].[InsertedBy],[SampleXRef].[InsertedDateTime],[SampleXRef].[LastChangedBy],[SampleXRef].[LastChangedDateTime] FROM [dbo].[SampleXRef] WITH(NOLOCK) ";

        /// <summary>
        /// Only word characters, square brackets and dots pass, so "[dbo].[SampleXRef]" matches
        /// while a name containing a space or semicolon does not. ExistsInTable concatenates the
        /// name into SQL only after this check.
        /// </summary>
        private static readonly Regex TABLE_NAME_PATTERN = new Regex(@"^[\w\[\]\.]+$");

        #region Cache Fields
        /// <summary>
        /// These hold the values last loaded or saved. Save compares each property against its
        /// field to decide which columns to update, and ResetFromCached copies them back into the
        /// properties.
        /// </summary>
        private int _seqNum = 0;
        private int _priceListSeqNum = 0;
        private int _sampleTypeSeqNum = 0;
        private bool _using = false;
        private string _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        #endregion


        /// <summary>
        /// Each property and its cached field get the same default, so a new instance starts with
        /// no pending changes. SeqNum 0 makes ExistsInDatabase false, so the first Save inserts.
        /// </summary>
        public SampleXRef()
        {
            SeqNum = _seqNum = 0;
            PriceListSeqNum = _priceListSeqNum = 0;
            SampleTypeSeqNum = _sampleTypeSeqNum = 0;
            Using = _using = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey true (the default), SeqNum stays 0, so saving the copy inserts a
        /// new row. With false, the copy refers to the same row. A null source leaves the default
        /// instance unchanged, because this() has already run AddOnInit.
        /// </summary>
        public SampleXRef(SampleXRef samplexref, bool clearPrimaryKey = true) : this()
        {
            if (samplexref != null)
            {
                if (!clearPrimaryKey) SeqNum = _seqNum = samplexref.SeqNum;
                PriceListSeqNum = _priceListSeqNum = samplexref.PriceListSeqNum;
                SampleTypeSeqNum = _sampleTypeSeqNum = samplexref.SampleTypeSeqNum;
                Using = _using = samplexref.Using;
                InsertedBy = _insertedBy = samplexref.InsertedBy;
                InsertedDateTime = _insertedDateTime = samplexref.InsertedDateTime;
                LastChangedBy = _lastChangedBy = samplexref.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = samplexref.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal SampleXRef(SqlDataReader rs) : this()
        {
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// Setting both the property and the cached field marks the loaded row as unchanged, so a
        /// Save right after loading sends no UPDATE.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            PriceListSeqNum = _priceListSeqNum = rs.GetInt32(1);
            SampleTypeSeqNum = _sampleTypeSeqNum = rs.GetInt32(2);
            // The Using column is read as a byte and converted to bool, with false as the fallback
            // value passed to the conversion.
            Using = _using = Utilities.ConvertType<bool>(rs.GetByte(3), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>
        /// Copies properties but not SeqNum or the cached fields, so the merged values stay pending
        /// and a later Save writes them to this instance's row. Of these values, Save writes only
        /// PriceListSeqNum, SampleTypeSeqNum and Using. Copying LastChangedDateTime also changes
        /// the value Save uses in its concurrency check.
        /// </summary>
        public void Merge(SampleXRef samplexref)
        {
            if (samplexref != null)
            {
                PriceListSeqNum = samplexref.PriceListSeqNum;
                SampleTypeSeqNum = samplexref.SampleTypeSeqNum;
                Using = samplexref.Using;
                InsertedBy = samplexref.InsertedBy;
                InsertedDateTime = samplexref.InsertedDateTime;
                LastChangedBy = samplexref.LastChangedBy;
                LastChangedDateTime = samplexref.LastChangedDateTime;
            }

            // This runs even when the argument is null, so FlagForDelete is cleared either way.
            AddOnInit(false);
        }
        #endregion


        #region Model properties
        /// <summary>
        /// This is the identity key. It is set from the insert result or from a database read, and
        /// 0 means the row is not stored.
        /// </summary>
        public int SeqNum { get; internal set; }

        public int PriceListSeqNum { get; set; }

        public int SampleTypeSeqNum { get; set; }

        public bool Using { get; set; }

        /// <summary>
        /// The audit properties are filled only from database reads. Save never sends them, so
        /// their column values come from outside this class.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public Nullable<DateTime> InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public Nullable<DateTime> LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // Save uses this to choose between UPDATE and INSERT. Delete sets SeqNum back to 0,
            // which turns the instance into an insert candidate again.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum.ToString(); }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        #endregion


        #region Data access methods
        /// <summary>
        /// Both branches follow the same order: PreSave, then validation unless skipped, then SQL
        /// only if the response holds no error, then PostSave. A validation error therefore skips
        /// both the SQL and PostSave.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator validator = null;
            SqlResponse sqlResponse = null;

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // first decides whether a comma goes before the next assignment. doSqlCommand
                    // records whether any column differs from its cached value.
                    bool first = true;
                    bool doSqlCommand = false;

                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!response.IsError)
                        {
                            cmd.CommandText = "UPDATE [dbo].[SampleXRef] SET ";
                            // For example, if PriceListSeqNum is 5 and the cached value is 3,
                            // "[PriceListSeqNum]=@PriceListSeqNum" is appended. A column whose
                            // value matches its cached field is left out of the statement.
                            if (PriceListSeqNum != _priceListSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
                                cmd.AddWithValue("@PriceListSeqNum", PriceListSeqNum);
                                doSqlCommand = true;
                                first = false;
                            }

                            if (SampleTypeSeqNum != _sampleTypeSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SampleTypeSeqNum]=@SampleTypeSeqNum";
                                cmd.AddWithValue("@SampleTypeSeqNum", SampleTypeSeqNum);
                                doSqlCommand = true;
                                first = false;
                            }

                            if (Using != _using)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Using]=@Using";
                                cmd.AddWithValue("@Using", Using);
                                doSqlCommand = true;
                                first = false;
                            }

                            // Matching on LastChangedDateTime as well as SeqNum means the update
                            // touches no row if the stored timestamp no longer equals the one this
                            // instance last read.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            cmd.AddWithValue("@SeqNum", SeqNum);
                            // SQL's "= NULL" never matches, so a null timestamp needs IS NULL to
                            // find the row.
                            if (LastChangedDateTime == null) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            { 
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no SQL runs and Refresh is skipped, but
                            // PostSave is still called.
                            if (doSqlCommand)
                            {
                                sqlResponse = cmd.ExecuteUpdateWithErrorReporting(1);
                                response.AddResult("Save", sqlResponse);
                                // The reload picks up audit values set by the database and resets
                                // the cached fields, so the next Save compares against the new
                                // state.
                                if (!sqlResponse.IsError) Refresh();
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // Only the three editable columns are inserted, and the remaining
                            // columns are left to the database.
                            cmd.CommandText = "INSERT INTO [dbo].[SampleXRef] ([PriceListSeqNum],[SampleTypeSeqNum],[Using]) " +
                                              "VALUES (@PriceListSeqNum,@SampleTypeSeqNum,@Using)";
                            cmd.AddWithValue("@PriceListSeqNum", PriceListSeqNum);
                            cmd.AddWithValue("@SampleTypeSeqNum", SampleTypeSeqNum);
                            cmd.AddWithValue("@Using", Using);

                            sqlResponse = cmd.ExecuteInsertWithIdentityWithErrorReporting();
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // SeqNum must be assigned before Refresh, because Refresh looks
                                // the row up by SeqNum.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and added to the response rather than thrown, so callers
                // must check the returned list.
                LOG.Error(ex);
                // If the failure happens before response is assigned, a list is created here to
                // carry it.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Returns false when no row matches SeqNum or when an exception occurs. In both cases the
        /// properties keep their current values.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns null both when no row exists and when the query fails, so callers cannot tell
        /// the two apart from the result.
        /// </summary>
        public static SampleXRef Get(int SeqNum)
        {
            SampleXRef result = null;

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);

                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new SampleXRef(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// AddSqlInClause completes the WHERE clause from the list. Without an ORDER BY, the order
        /// of the results is not fixed. Any exception yields an empty list, which looks the same as
        /// finding no matches.
        /// </summary>
        public static List<SampleXRef> Get(List<int> SeqNum)
        {
            List<SampleXRef> result = new List<SampleXRef>();

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    cmd.AddSqlInClause<int>("@Param", "[SeqNum]", SeqNum, false, false);
            
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new SampleXRef(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<SampleXRef>();
            }

            return result;
        }

        /// <summary>
        /// Reset model properties from the cached values.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            PriceListSeqNum = _priceListSeqNum;
            SampleTypeSeqNum = _sampleTypeSeqNum;
            Using = _using;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, there is no PreSave step, and PostDelete runs whether or not the delete
        /// statement reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[SampleXRef] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", SeqNum);

                        SqlResponse sqlResponse = cmd.ExecuteDeleteWithErrorReporting();
                        response.AddResult("Delete", sqlResponse);
                        PostDelete(response);
                        // Only the key and audit fields are cleared. PriceListSeqNum,
                        // SampleTypeSeqNum and Using stay, so a Save after a successful delete
                        // inserts a new row with those values.
                        if (!sqlResponse.IsError)
                        {
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }

            return response;
        }
        #endregion


        #region Misc overrides
        public override string ToString()
        {
            // Returns the fixed type name rather than any identifying value, so it is the same for
            // every instance.
            return "SampleXRef";
        }

        public override bool Equals(object obj)
        {
            // Compares only SeqNum. Edited properties do not affect equality, which keeps the hash
            // stable while the object is held in a set or used as a dictionary key.
            return obj != null && obj is SampleXRef && ((SampleXRef)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion


        #region Helpers
        /// <summary>
        /// Determines if the model is marked for deletion by the ModelControllers
        /// </summary>
        public bool FlagForDelete { get; set; }

        /// <summary>
        /// Gets an instance of a data validator for this model
        /// </summary>
        /// <returns>An instance of a data validator for this model</returns>
        public override IDataValidator GetDataValidator()
        {
            return new SampleXRefValidator(this);
        }

        /// <summary>
        /// Method that is hit after constructor complete
        /// </summary>
        /// <param name="isDefaultConstructor">Flag: was the default constructor used</param>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            // Every constructor path ends here, so no instance starts out flagged for deletion.
            FlagForDelete = false;
        }

        /// <summary>
        /// Unlike Get, this has no try/catch, so database exceptions reach the caller. An empty
        /// list here means only that no row has this price list number.
        /// </summary>
        public static List<SampleXRef> List(int priceListSeqNum)
        {
            List<SampleXRef> result = new List<SampleXRef>();

            using(SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + "WHERE [PriceListSeqNum]=@PSN";
                cmd.AddWithValue("@PSN", priceListSeqNum);

                using(SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        result.Add(new SampleXRef(rs));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A null, empty or non-matching name returns false without querying. Only the name is
        /// concatenated into the SQL, while seqNum is passed as a parameter.
        /// </summary>
        internal bool ExistsInTable(string tableName, int seqNum)
        {
            bool result = false;
            if (string.IsNullOrEmpty(tableName) || !TABLE_NAME_PATTERN.IsMatch(tableName)) return result;
            string searchQuery = "Select Count(*) From " + tableName + " WHERE [SeqNum]=@SN";
            using(SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = searchQuery;
                cmd.AddWithValue("@SN", seqNum);

                // The row count for the given SeqNum is compared with zero, so a single match is
                // enough to return true.
                if (cmd.ExecuteScalar<int>(0) > 0) result = true;
            }

            return result;
        }

        #endregion
    }
}
