/*
 * Maps one row of the RXE_PriceTypeXRef table onto an object and reads, inserts, updates and
 * deletes that row through SqlClient commands. Each column is held twice: a public property that
 * callers edit, and a private cached field holding the value last loaded from or written to the
 * database. Rows come in through the data-reader constructor or Refresh, and both fill properties
 * and cache through Init in the column order of BASE_QUERY. Save compares the two copies so that
 * it writes only changed columns, and it guards the update with the row's LastChangedDateTime. It
 * then reloads the row so the cache matches the database again. SeqNum is the key, and zero marks
 * an object that has no row yet.
 */
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Text;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// A SeqNum of zero means an unsaved object. Save, Delete, Equals and GetHashCode all depend on
    /// that value.
    /// </summary>
    public class RXE_PriceTypeXRef : AbstractModel
    {
        #region "Class Attributes"

        /// <summary>
        /// Every database method catches its exceptions and logs them here instead of throwing, so
        /// failures reach callers only through return values.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_PriceTypeXRef).FullName);

        /// <summary>
        /// DefaultFriendlyName returns this value. The SQL text below names the table directly
        /// rather than using this constant.
        /// </summary>
        public static readonly string TABLE = "RXE_PriceTypeXRef";

        /// <summary>
        /// Column names exposed for callers that build their own queries. They must match the
        /// bracketed names used in BASE_QUERY and in the INSERT and UPDATE statements.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_ProdTypeSeqNum = "ProdTypeSeqNum";
        public static readonly string CN_PriceLevelMapSeqNum = "PriceLevelMapSeqNum";
        public static readonly string CN_RoundMethod = "RoundMethod";
        public static readonly string CN_RoundDollars = "RoundDollars";
        public static readonly string CN_DollarHigh = "DollarHigh";
        public static readonly string CN_DollarLow = "DollarLow";
        public static readonly string CN_RoundCents = "RoundCents";
        public static readonly string CN_CentsHigh = "CentsHigh";
        public static readonly string CN_CentsLow = "CentsLow";
        public static readonly string CN_Cents3 = "Cents3";
        public static readonly string CN_Cents4 = "Cents4";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These underscore fields are the cached copy of the last known database state. Save
        /// builds its UPDATE by comparing each property against its field, and ResetFromCached
        /// copies them back. Setting a field together with its property marks the value as already
        /// saved, while setting only the property marks it as a pending change.
        /// </summary>
        private int _seqNum;
        private int _store;
        private int _prodTypeSeqNum;
        private int _priceLevelMapSeqNum;
        private bool _roundMethod;
        private bool _roundDollars;
        private int _dollarHigh;
        private int _dollarLow;
        private bool _roundCents;
        private int _centsHigh;
        private int _centsLow;
        private int _cents3;
        private int _cents4;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Starts from zeros, false, empty strings and null dates with cache and properties equal,
        /// so a new object has SeqNum 0 and counts as an insert. Only this constructor passes true
        /// to AddOnInit. The other constructors chain here and then pass false.
        /// </summary>
        public RXE_PriceTypeXRef()
            : base()
        {
            // Assigning the property and its cached field in one statement keeps them equal, so
            // nothing counts as changed until a caller edits a property.
            SeqNum = _seqNum = 0;
            Store = _store = 0;
            ProdTypeSeqNum = _prodTypeSeqNum = 0;
            PriceLevelMapSeqNum = _priceLevelMapSeqNum = 0;
            RoundMethod = _roundMethod = false;
            RoundDollars = _roundDollars = false;
            DollarHigh = _dollarHigh = 0;
            DollarLow = _dollarLow = 0;
            RoundCents = _roundCents = false;
            CentsHigh = _centsHigh = 0;
            CentsLow = _centsLow = 0;
            Cents3 = _cents3 = 0;
            Cents4 = _cents4 = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }


        /// <summary>
        /// Copies another instance into both properties and cache. With clearPrimaryKey left at
        /// true, SeqNum stays 0, so calling Save on the copy inserts a new row instead of updating
        /// the source row.
        /// </summary>
        public RXE_PriceTypeXRef(RXE_PriceTypeXRef rxe_pricetypexref, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from this() in place, and AddOnInit(false) is then
            // skipped.
            if (rxe_pricetypexref != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = rxe_pricetypexref.SeqNum;
                }
                Store = _store = rxe_pricetypexref.Store;
                ProdTypeSeqNum = _prodTypeSeqNum = rxe_pricetypexref.ProdTypeSeqNum;
                PriceLevelMapSeqNum = _priceLevelMapSeqNum = rxe_pricetypexref.PriceLevelMapSeqNum;
                RoundMethod = _roundMethod = rxe_pricetypexref.RoundMethod;
                RoundDollars = _roundDollars = rxe_pricetypexref.RoundDollars;
                DollarHigh = _dollarHigh = rxe_pricetypexref.DollarHigh;
                DollarLow = _dollarLow = rxe_pricetypexref.DollarLow;
                RoundCents = _roundCents = rxe_pricetypexref.RoundCents;
                CentsHigh = _centsHigh = rxe_pricetypexref.CentsHigh;
                CentsLow = _centsLow = rxe_pricetypexref.CentsLow;
                Cents3 = _cents3 = rxe_pricetypexref.Cents3;
                Cents4 = _cents4 = rxe_pricetypexref.Cents4;
                // The audit values are copied into the cache as well. Because they are never
                // written by Save, a saved copy gets whatever values Refresh reads back from the
                // database.
                InsertedBy = _insertedBy = rxe_pricetypexref.InsertedBy;
                InsertedDateTime = _insertedDateTime = rxe_pricetypexref.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rxe_pricetypexref.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rxe_pricetypexref.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        // This is required for getting and init from the database. 
        internal RXE_PriceTypeXRef(System.Data.SqlClient.SqlDataReader rs)
            : this()
        {
            // Init fills properties and cache from the current reader row. The caller must already
            // have called Read on the reader and must have selected the columns in BASE_QUERY
            // order.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by position, not by name, so ordinals 0 to 16 must stay in step with the
        /// SELECT list in BASE_QUERY. Adding or reordering a column there means changing every
        /// index here.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Store = _store = rs.GetInt32(1);
            ProdTypeSeqNum = _prodTypeSeqNum = rs.GetInt32(2);
            PriceLevelMapSeqNum = _priceLevelMapSeqNum = rs.GetInt32(3);
            // RoundMethod, RoundDollars and RoundCents are read as bytes and turned into bool
            // through Utilities.ConvertType, with false given as the fallback value.
            RoundMethod = _roundMethod = Utilities.ConvertType<bool>(rs.GetByte(4), false);
            RoundDollars = _roundDollars = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            DollarHigh = _dollarHigh = rs.GetInt32(6);
            DollarLow = _dollarLow = rs.GetInt32(7);
            RoundCents = _roundCents = Utilities.ConvertType<bool>(rs.GetByte(8), false);
            CentsHigh = _centsHigh = rs.GetInt32(9);
            CentsLow = _centsLow = rs.GetInt32(10);
            Cents3 = _cents3 = rs.GetInt32(11);
            Cents4 = _cents4 = rs.GetInt32(12);
            // Both audit user columns are read with GetString, so this line assumes they are not
            // NULL in the database.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            // The date columns go through SqlHelper.GetNullableDate, so a NULL in the database
            // becomes a null DateTime rather than an error.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 14);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 16);
        }


        /// <summary>
        /// Copies another instance's values into the properties only and leaves the cached fields
        /// alone. Every value that differs from the loaded row therefore counts as a change on the
        /// next Save. SeqNum is not copied, so the merged values are saved under this object's own
        /// key.
        /// </summary>
        public void Merge(RXE_PriceTypeXRef rxe_pricetypexref)
        {
            if (rxe_pricetypexref != null)
            {
                Store = rxe_pricetypexref.Store;
                ProdTypeSeqNum = rxe_pricetypexref.ProdTypeSeqNum;
                PriceLevelMapSeqNum = rxe_pricetypexref.PriceLevelMapSeqNum;
                RoundMethod = rxe_pricetypexref.RoundMethod;
                RoundDollars = rxe_pricetypexref.RoundDollars;
                DollarHigh = rxe_pricetypexref.DollarHigh;
                DollarLow = rxe_pricetypexref.DollarLow;
                RoundCents = rxe_pricetypexref.RoundCents;
                CentsHigh = rxe_pricetypexref.CentsHigh;
                CentsLow = rxe_pricetypexref.CentsLow;
                Cents3 = rxe_pricetypexref.Cents3;
                Cents4 = rxe_pricetypexref.Cents4;
                InsertedBy = rxe_pricetypexref.InsertedBy;
                InsertedDateTime = rxe_pricetypexref.InsertedDateTime;
                LastChangedBy = rxe_pricetypexref.LastChangedBy;
                LastChangedDateTime = rxe_pricetypexref.LastChangedDateTime;
            }
            // This call sits outside the null check, so it runs even when nothing was merged.
            AddOnInit(false);
        }

        #endregion

        #region "Class Property Methods"

        /// <summary>
        /// The key and the audit properties have internal setters, so code outside this assembly
        /// can only change them through the load, save and delete methods.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int Store { get; set; }
        public int ProdTypeSeqNum { get; set; }
        public int PriceLevelMapSeqNum { get; set; }
        public bool RoundMethod { get; set; }
        public bool RoundDollars { get; set; }
        public int DollarHigh { get; set; }
        public int DollarLow { get; set; }
        public bool RoundCents { get; set; }
        public int CentsHigh { get; set; }
        public int CentsLow { get; set; }
        public int Cents3 { get; set; }
        public int Cents4 { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Tests only whether SeqNum is non-zero and does not query the database. A row deleted by
        /// another process still counts as existing here.
        /// </summary>
        public override bool ExistsInDatabase
        {
	        get { return (SeqNum != 0); }
        }

        public override bool IsInsert
        {
	        get { return (!ExistsInDatabase); }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return RXE_PriceTypeXRef.TABLE; }
        }

        #endregion

        #region "Save, Refresh, Get and Delete database methods and others"

        /// <summary>
        /// Returns the responses instead of throwing. For both insert and update, the order is
        /// PreSave, then validation unless skipValidation is set, then the SQL statement, then
        /// PostSave. If validation reports an error, Save returns before running any SQL and before
        /// PostSave.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responses = null;
            IDataValidator validator = null;

            try
            {
                // The command comes from Database.DbLogon.SqlCommand and is disposed when this
                // block ends. Parameters added below belong only to this statement.
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand)
                {

                    if (ExistsInDatabase)
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(responses, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!responses.IsError)
                        {

                            // first controls the comma between SET items and doesUpdate records
                            // whether any column changed. For example, with only DollarHigh
                            // changed from 5 to 9 the text becomes "UPDATE
                            // [dbo].[RXE_PriceTypeXRef] SET [DollarHigh]=@DollarHigh WHERE ...",
                            // and with DollarLow changed too it gains ",[DollarLow]=@DollarLow".
                            bool first = true;
                            bool doesUpdate = false;

                            sqlCommand.CommandText = "UPDATE [dbo].[RXE_PriceTypeXRef] SET ";
                            // Only the twelve business columns are compared. Changes to the audit
                            // properties are never written by this statement.
                            if (Store != _store) { sqlCommand.CommandText += (first ? "" : ",") + "[Store]=@Store"; SqlHelper.AddWithValue(sqlCommand, "@Store", Store); doesUpdate = true; first = false; }
                            if (ProdTypeSeqNum != _prodTypeSeqNum) { sqlCommand.CommandText += (first ? "" : ",") + "[ProdTypeSeqNum]=@ProdTypeSeqNum"; SqlHelper.AddWithValue(sqlCommand, "@ProdTypeSeqNum", ProdTypeSeqNum); doesUpdate = true; first = false; }
                            if (PriceLevelMapSeqNum != _priceLevelMapSeqNum) { sqlCommand.CommandText += (first ? "" : ",") + "[PriceLevelMapSeqNum]=@PriceLevelMapSeqNum"; SqlHelper.AddWithValue(sqlCommand, "@PriceLevelMapSeqNum", PriceLevelMapSeqNum); doesUpdate = true; first = false; }
                            if (RoundMethod != _roundMethod) { sqlCommand.CommandText += (first ? "" : ",") + "[RoundMethod]=@RoundMethod"; SqlHelper.AddWithValue(sqlCommand, "@RoundMethod", RoundMethod); doesUpdate = true; first = false; }
                            if (RoundDollars != _roundDollars) { sqlCommand.CommandText += (first ? "" : ",") + "[RoundDollars]=@RoundDollars"; SqlHelper.AddWithValue(sqlCommand, "@RoundDollars", RoundDollars); doesUpdate = true; first = false; }
                            if (DollarHigh != _dollarHigh) { sqlCommand.CommandText += (first ? "" : ",") + "[DollarHigh]=@DollarHigh"; SqlHelper.AddWithValue(sqlCommand, "@DollarHigh", DollarHigh); doesUpdate = true; first = false; }
                            if (DollarLow != _dollarLow) { sqlCommand.CommandText += (first ? "" : ",") + "[DollarLow]=@DollarLow"; SqlHelper.AddWithValue(sqlCommand, "@DollarLow", DollarLow); doesUpdate = true; first = false; }
                            if (RoundCents != _roundCents) { sqlCommand.CommandText += (first ? "" : ",") + "[RoundCents]=@RoundCents"; SqlHelper.AddWithValue(sqlCommand, "@RoundCents", RoundCents); doesUpdate = true; first = false; }
                            if (CentsHigh != _centsHigh) { sqlCommand.CommandText += (first ? "" : ",") + "[CentsHigh]=@CentsHigh"; SqlHelper.AddWithValue(sqlCommand, "@CentsHigh", CentsHigh); doesUpdate = true; first = false; }
                            if (CentsLow != _centsLow) { sqlCommand.CommandText += (first ? "" : ",") + "[CentsLow]=@CentsLow"; SqlHelper.AddWithValue(sqlCommand, "@CentsLow", CentsLow); doesUpdate = true; first = false; }
                            if (Cents3 != _cents3) { sqlCommand.CommandText += (first ? "" : ",") + "[Cents3]=@Cents3"; SqlHelper.AddWithValue(sqlCommand, "@Cents3", Cents3); doesUpdate = true; first = false; }
                            if (Cents4 != _cents4) { sqlCommand.CommandText += (first ? "" : ",") + "[Cents4]=@Cents4"; SqlHelper.AddWithValue(sqlCommand, "@Cents4", Cents4); doesUpdate = true; first = false; }

                            // The WHERE clause matches the key and also the LastChangedDateTime
                            // the object holds. If the row has been changed in the database since
                            // it was loaded, these values no longer match and no row is updated.
                            sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                            // SQL equality never matches NULL, so a row that has never been
                            // changed needs IS NULL here instead of a parameter.
                            if (LastChangedDateTime == null) { sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else { sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", (DateTime)LastChangedDateTime); }

                            // When no column differs, no SQL runs and no "Save" result is added,
                            // but PostSave still runs.
                            if (doesUpdate)
                            {
                                // The second argument 1 is passed to the helper, and the result,
                                // including any error it reports, is added under "Save".
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                responses.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Reloads every column so the cache matches the stored row and
                                    // picks up audit values this statement did not set. Refresh's
                                    // return value is ignored here.
                                    Refresh();                                    
                                }
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                    // Do the insert. 
                    else
                    {
                        // SeqNum is 0 on this path. The database assigns the key, and the INSERT
                        // leaves out SeqNum and the audit columns.
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responses.IsError)
                        {
                            // Set the command.
                            sqlCommand.CommandText = "INSERT INTO [dbo].[RXE_PriceTypeXRef] ([Store],[ProdTypeSeqNum],[PriceLevelMapSeqNum],[RoundMethod],[RoundDollars],[DollarHigh],[DollarLow],[RoundCents],[CentsHigh],[CentsLow],[Cents3],[Cents4]) VALUES (@Store,@ProdTypeSeqNum,@PriceLevelMapSeqNum,@RoundMethod,@RoundDollars,@DollarHigh,@DollarLow,@RoundCents,@CentsHigh,@CentsLow,@Cents3,@Cents4)";

                            // Every business column is sent on insert, whether or not it was
                            // changed since construction.
                            SqlHelper.AddWithValue(sqlCommand, "@Store", Store);
                            SqlHelper.AddWithValue(sqlCommand, "@ProdTypeSeqNum", ProdTypeSeqNum);
                            SqlHelper.AddWithValue(sqlCommand, "@PriceLevelMapSeqNum", PriceLevelMapSeqNum);
                            SqlHelper.AddWithValue(sqlCommand, "@RoundMethod", RoundMethod);
                            SqlHelper.AddWithValue(sqlCommand, "@RoundDollars", RoundDollars);
                            SqlHelper.AddWithValue(sqlCommand, "@DollarHigh", DollarHigh);
                            SqlHelper.AddWithValue(sqlCommand, "@DollarLow", DollarLow);
                            SqlHelper.AddWithValue(sqlCommand, "@RoundCents", RoundCents);
                            SqlHelper.AddWithValue(sqlCommand, "@CentsHigh", CentsHigh);
                            SqlHelper.AddWithValue(sqlCommand, "@CentsLow", CentsLow);
                            SqlHelper.AddWithValue(sqlCommand, "@Cents3", Cents3);
                            SqlHelper.AddWithValue(sqlCommand, "@Cents4", Cents4);

                            // The helper returns the new identity value in response.Identity, and
                            // it is used only when no error was reported.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            responses.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                // Setting SeqNum before Refresh is required because Refresh
                                // selects by SeqNum. After this, ExistsInDatabase is true and
                                // later saves take the update path.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            PostSave(responses, skipValidation);

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // responses is still null if the exception came before either branch created it,
                // for example while getting the command. In that case IsInsert picks the operation
                // type for the new list.
                if (responses == null) { responses = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this); }
                responses.AddResult("Save", ex);
            }

            return responses;
        }

        /// <summary>
        /// Reloads this object by SeqNum, overwriting both properties and cache and so discarding
        /// unsaved edits. Returns false when no row matches, leaving the object unchanged, or when
        /// an exception is logged.
        /// </summary>
        public override bool Refresh()
        {
            bool isOk = false;

            try
            {
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand)
                {

                    // Set the command.
                    sqlCommand.CommandText = RXE_PriceTypeXRef.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    // With SeqNum 0, for example on a new object, the query normally finds no row
                    // and the method returns false.
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                    using (System.Data.SqlClient.SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            isOk = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query throws, so callers cannot
        /// tell a missing row from a failure.
        /// </summary>
        public static RXE_PriceTypeXRef Get(int SeqNum)
        {
            RXE_PriceTypeXRef rxe_pricetypexref = null;

            try
            {
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand)
                {

                    // Set the command.
                    sqlCommand.CommandText = RXE_PriceTypeXRef.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                    using (System.Data.SqlClient.SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The data-reader constructor runs Init, so the returned object starts
                            // with properties and cache equal.
                            rxe_pricetypexref = new RXE_PriceTypeXRef(rs);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rxe_pricetypexref = null;
            }
            return rxe_pricetypexref;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list through one query. SqlHelper.AddSqlInClause
        /// appends the condition after the "WHERE " in BASE_QUERY. Rows come back in the order the
        /// database returns them, and keys with no row are left out.
        /// </summary>
        public static List<RXE_PriceTypeXRef> Get(List<int> SeqNum)
        {
            List<RXE_PriceTypeXRef> rxe_pricetypexrefs = new List<RXE_PriceTypeXRef>();

            try
            {
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand)
                {

                    // Set the command.
                    sqlCommand.CommandText = RXE_PriceTypeXRef.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(sqlCommand, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (System.Data.SqlClient.SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rxe_pricetypexrefs.Add(new RXE_PriceTypeXRef(rs));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any exception, rows already read are discarded and an empty list is returned,
                // the same result as no matches.
                rxe_pricetypexrefs = new List<RXE_PriceTypeXRef>();
            }
            return rxe_pricetypexrefs;
        }

        /// <summary>
        /// Ends with a space so callers can append "WHERE ..." directly. The WITH(NOLOCK) table
        /// hint reads without shared locks, so results may include uncommitted changes. The column
        /// order here fixes the ordinals used by Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [RXE_PriceTypeXRef].[SeqNum],[RXE_PriceTypeXRef].[Store],[RXE_PriceTypeXRef].[ProdTypeSeqNum],[RXE_PriceTypeXRef].[PriceLevelMapSeqNum],[RXE_PriceTypeXRef].[RoundMethod],[RXE_PriceTypeXRef].[RoundDollars],[RXE_PriceTypeXRef].[DollarHigh],[RXE_PriceTypeXRef].[DollarLow],[RXE_PriceTypeXRef].[RoundCents],[RXE_PriceTypeXRef].[CentsHigh],[RXE_PriceTypeXRef].[CentsLow],[RXE_PriceTypeXRef].[Cents3],[RXE_PriceTypeXRef].[Cents4],[RXE_PriceTypeXRef].[InsertedBy],[RXE_PriceTypeXRef].[InsertedDateTime],[RXE_PriceTypeXRef].[LastChangedBy],[RXE_PriceTypeXRef].[LastChangedDateTime] FROM [dbo].[RXE_PriceTypeXRef] WITH(NOLOCK) ";
        #endregion

        #region "Reset, Clear, and Delete "

        /// <summary>
        /// Throws away property edits by copying the cached values back, SeqNum and audit fields
        /// included. This does not touch the database and only undoes changes made since the last
        /// load, save or delete.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Store = _store;
            ProdTypeSeqNum = _prodTypeSeqNum;
            PriceLevelMapSeqNum = _priceLevelMapSeqNum;
            RoundMethod = _roundMethod;
            RoundDollars = _roundDollars;
            DollarHigh = _dollarHigh;
            DollarLow = _dollarLow;
            RoundCents = _roundCents;
            CentsHigh = _centsHigh;
            CentsLow = _centsLow;
            Cents3 = _cents3;
            Cents4 = _cents4;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes by SeqNum alone, with no LastChangedDateTime check, so a row changed by someone
        /// else is still removed. On failure the errors are returned in the response list and the
        /// object keeps its key.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Create the OpResponses. 
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                // Create the sqlCommand. 
                using (System.Data.SqlClient.SqlCommand sqlCommand = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!responses.IsError)
                    {
                        // Set the command.
                        sqlCommand.CommandText = "DELETE FROM [dbo].[RXE_PriceTypeXRef] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

                        // Execute the statement. 
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        responses.AddResult("Delete", response);
                        // PostDelete runs once the statement has executed, whether or not the
                        // response reports an error.
                        PostDelete(responses);
                        if (!response.IsError)
                        {
                            // After a successful delete the key and audit fields are cleared in
                            // both copies, but business values are kept. A later Save therefore
                            // inserts a new row with those values and a new SeqNum.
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
                responses.AddResult("Delete", ex);
            }
            return responses;
        }


        #endregion

        #region "To String and Equals"

        /// <summary>
        /// Returns the same fixed text for every instance, not the key or values.
        /// DefaultFriendlyIdentity gives the SeqNum instead.
        /// </summary>
        public override string ToString()
        {
            return "RXE_PriceTypeXRef";
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:System.Object" />.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:System.Object" />; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Compares only SeqNum, so two unsaved objects, both with SeqNum 0, are equal even
            // when their values differ.
            return (obj != null && (obj is RXE_PriceTypeXRef) && ((RXE_PriceTypeXRef)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash comes from SeqNum, which changes on insert and on delete. An instance
            // stored in a hashed collection across those calls is then filed under its old hash.
            return this.SeqNum.GetHashCode();
        }
        #endregion
    }
}
