/*
 * Maps one row of the EC_DownloadInfo table, keyed by an identity SeqNum, to an object that can
 * load, save and delete itself with parameterized SQL. Each column value is held twice: in a
 * private field that records what was last read or copied in, and in a public property that
 * callers change. Get and Refresh read rows through BASE_QUERY and Init, which fill both copies at
 * once. Save inserts when SeqNum is 0; otherwise it updates only the columns whose property
 * differs from its field, and only while the row's LastChangedDateTime still matches. After a
 * successful save the object reloads itself, so fields and properties agree again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Zenlavo.Database;
using System.Data.SqlClient;
using Zenlavo.Utility;
using NLog;
using System.Data;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// EC_DownloadInfo - Downloaded elements
    /// </summary>
    public class EC_DownloadInfo : AbstractModel
    {
        #region Local Variables

        /// <summary>
        /// One logger shared by all instances; Save, Refresh, Get and Delete write caught
        /// exceptions to it instead of rethrowing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_DownloadInfo).FullName);

        /// <summary>
        /// The underscore fields are the cached copy of the values as last loaded or copied in.
        /// Save compares each property against its field to decide which columns go into the
        /// UPDATE, and ResetFromCached copies them back into the properties.
        /// </summary>
        private int _seqNum;
        private string _supplier;
        private string _fileName832;
        private Zenlavo.Model.Types.Date _date832;
        private Zenlavo.Model.Types.Time _time832;
        private string _fileSize832;
        private string _fileName810;
        private Zenlavo.Model.Types.Date _date810;
        private Zenlavo.Model.Types.Time _time810;
        /// <summary>
        /// The audit values are cached like the others, but Save never writes them. They change
        /// only when Refresh or Init reloads the row.
        /// </summary>
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constants

        /// <summary>
        /// The table name is also what ToString and DefaultFriendlyName return.
        /// </summary>
        public static readonly string TABLE = "EC_DownloadInfo";

        /// <summary>
        /// Column names of TABLE. The SQL in this class spells the names out inline rather than
        /// using these constants.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_FileName832 = "FileName832";
        public static readonly string CN_Date832 = "Date832";
        public static readonly string CN_Time832 = "Time832";
        public static readonly string CN_FileSize832 = "FileSize832";
        public static readonly string CN_FileName810 = "FileName810";
        public static readonly string CN_Date810 = "Date810";
        public static readonly string CN_Time810 = "Time810";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int SUPPLIER_SIZE = 80;
        public static readonly int FILENAME832_SIZE = 80;
        public static readonly int DATE832_SIZE = 10;
        public static readonly int TIME832_SIZE = 10;
        public static readonly int FILESIZE832_SIZE = 15;
        public static readonly int FILENAME810_SIZE = 80;
        public static readonly int DATE810_SIZE = 10;
        public static readonly int TIME810_SIZE = 10;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds an unsaved record: SeqNum is 0, so ExistsInDatabase is false and the first Save
        /// inserts.
        /// </summary>
        public EC_DownloadInfo()
            : base()
        {
            // Fields and properties both get the same defaults, so a fresh object shows no pending
            // changes. Strings start as empty strings and dates and times as null.
            _seqNum = 0;         SeqNum = 0;            _supplier = "";                   Supplier = ""; _fileName832 = "";                 FileName832 = ""; _date832 = null;                        Date832 = null; _time832 = null;                        Time832 = null; _fileSize832 = "";                 FileSize832 = ""; _fileName810 = "";                 FileName810 = ""; _date810 = null;                        Date810 = null; _time810 = null;                        Time810 = null; _insertedBy = "";                 InsertedBy = ""; _insertedDateTime = null;              InsertedDateTime = null; _lastChangedBy = "";                 LastChangedBy = ""; _lastChangedDateTime = null;              LastChangedDateTime = null; 
            // This constructor passes true to AddOnInit. The copy constructor, the reader
            // constructor and Merge pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// this() call to set the default values
        /// </summary>
        /// <param name="ec_downloadinfo"></param>
        /// <param name="clearPrimaryKey"></param>
        public EC_DownloadInfo(EC_DownloadInfo ec_downloadinfo, bool clearPrimaryKey = true)
            : this()
        {
            // With a null source the object keeps the defaults from this(). AddOnInit(false) is
            // then skipped, and only the AddOnInit(true) call from this() has run.
            if (ec_downloadinfo != null)
            {
                // By default the key is not copied. The copy keeps SeqNum 0, so saving it inserts
                // a new row instead of updating the source row. Passing false copies the key, and
                // the copy then updates the same row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ec_downloadinfo.SeqNum;

                }
                // Each value is written to both the cached field and the property. The copy
                // therefore starts with no pending changes relative to the source's current
                // values, even if the source itself had unsaved edits.
                Supplier = _supplier = ec_downloadinfo.Supplier;
                FileName832 = _fileName832 = ec_downloadinfo.FileName832;
                Date832 = _date832 = ec_downloadinfo.Date832;
                Time832 = _time832 = ec_downloadinfo.Time832;
                FileSize832 = _fileSize832 = ec_downloadinfo.FileSize832;
                FileName810 = _fileName810 = ec_downloadinfo.FileName810;
                Date810 = _date810 = ec_downloadinfo.Date810;
                Time810 = _time810 = ec_downloadinfo.Time810;
                InsertedBy = _insertedBy = ec_downloadinfo.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_downloadinfo.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_downloadinfo.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_downloadinfo.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Sets values from the query, with a call back to local init
        /// </summary>
        /// <param name="rs"></param>
        internal EC_DownloadInfo(SqlDataReader rs)
            : this()
        {
            // Used by the Get overloads for each row they read. Init fills fields and properties
            // from the current reader row, so the reader must already be positioned on a row.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Loads the fields from a SqlDataReader
        /// </summary>
        /// <param name="rs"></param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals 0 to 12 follow the column order of BASE_QUERY, so a column added to or
            // moved in that query must be matched here. The string columns are read with
            // GetString, which throws on a database NULL; Refresh and Get catch that and log it.
            SeqNum = _seqNum = rs.GetInt32(0);
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            FileName832 = _fileName832 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // Dates and times are stored as strings and parsed by the Date and Time types. The
            // false argument is passed to TimeOrNullFromDatabase for both time columns.
            Date832 = _date832 = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(3));
            Time832 = _time832 = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(4), false);
            FileSize832 = _fileSize832 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            FileName810 = _fileName810 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Date810 = _date810 = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(7));
            Time810 = _time810 = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(8), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            // The two audit timestamps are read through SqlHelper.GetNullableDate, so they can
            // come back null.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,10);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,12);
        }

        /// <summary>
        /// Copies all values, apart from the primary key, from an existing model.
        /// </summary>
        public void Merge(EC_DownloadInfo ec_downloadinfo)
        {
            // Merge sets only the properties, never the cached fields. On an existing record,
            // every merged value that differs from what was loaded becomes a change that the next
            // Save writes. SeqNum is not copied, so the target keeps its own identity.
            if (ec_downloadinfo != null)
            {
                Supplier = ec_downloadinfo.Supplier;
                FileName832 = ec_downloadinfo.FileName832;
                Date832 = ec_downloadinfo.Date832;
                Time832 = ec_downloadinfo.Time832;
                FileSize832 = ec_downloadinfo.FileSize832;
                FileName810 = ec_downloadinfo.FileName810;
                Date810 = ec_downloadinfo.Date810;
                Time810 = ec_downloadinfo.Time810;
                // The audit properties are copied as well, but the UPDATE in Save does not include
                // them. A Refresh after a save replaces them with the stored values.
                InsertedBy = ec_downloadinfo.InsertedBy;
                InsertedDateTime = ec_downloadinfo.InsertedDateTime;
                LastChangedBy = ec_downloadinfo.LastChangedBy;
                LastChangedDateTime = ec_downloadinfo.LastChangedDateTime;
            }
            // This call sits outside the null check, so it also runs when the source is null.
            AddOnInit(false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Seq No
        /// </summary>
        public int SeqNum
        {
            // The setter is internal, so only code in this assembly, such as Save after an insert,
            // can assign the key.
            get;
            internal set;
        }

        public string Supplier
        {
            get;
            set;
        }

        public string FileName832
        {
            get;
            set;
        }

        public Zenlavo.Model.Types.Date Date832
        {
            get;
            set;
        }

        public Zenlavo.Model.Types.Time Time832
        {
            get;
            set;
        }

        public string FileSize832
        {
            get;
            set;
        }

        public string FileName810
        {
            get;
            set;
        }

        public Zenlavo.Model.Types.Date Date810
        {
            get;
            set;
        }

        public Zenlavo.Model.Types.Time Time810
        {
            get;
            set;
        }

        /// <summary>
        /// Employee ID of person that inserted the Record.
        /// </summary>
        public string InsertedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// Time the record was inserted
        /// </summary>
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// Employee Id of person did the update.
        /// </summary>
        public string LastChangedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// Time the record was last updated
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// Zero is the marker for "not yet stored". Identity values are assumed to be non-zero, and
        /// Delete sets SeqNum back to 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// Save uses the inverse of ExistsInDatabase to pick its branch. SeqNum 0 means INSERT; any
        /// other value, for example 42, means UPDATE ... WHERE [SeqNum]=42.
        /// </summary>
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

        #region Public Methods


        /// <summary>
        /// Returns the response list instead of throwing. Validation results, the SQL outcome, and
        /// any caught exception are all recorded in it, so callers must check it for errors.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList oResponseList = null;
            Zenlavo.Model.Validation.IDataValidator oValidator = null;
            try
            {
                // One command from DbLogon is used for the whole save and disposed at the end of
                // the using block.
                using (SqlCommand oCmd = DbLogon.SqlCommand)
                {
                        if (ExistsInDatabase)
                    {
                        oResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation in both branches. Validation is skipped
                        // entirely when skipValidation is true.
                        PreSave(oResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            oValidator = GetDataValidator();
                            oResponseList.Validation = oValidator.Validate(Model.ModelOperation.Update);
                        }
                        // If validation has put an error into the list, no SQL is built and
                        // PostSave is not called.
                        if (!oResponseList.IsError)
                        {
                            // bFirst controls comma placement between SET items. bUpdateNeeded
                            // records whether any column changed at all.
                            bool bFirst = true;
                            bool bUpdateNeeded = false;
                            oCmd.CommandText = "UPDATE [dbo].[EC_DownloadInfo] SET ";

                            // Only columns whose property differs from its cached field are added.
                            // For example, if only Supplier and Time810 changed, the command
                            // becomes UPDATE ... SET [Supplier]=@Supplier,[Time810]=@Time810 WHERE
                            // ..., and the other columns keep whatever the database holds.
                            if (Supplier != _supplier)
                            {
                                oCmd.CommandText += (!bFirst ? "," : "") + "[Supplier]=@Supplier";
                                SqlHelper.AddWithValue(oCmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));

                                bUpdateNeeded = true;
                                bFirst = false;
                            }
                            if (FileName832 != _fileName832)
                            {
                                oCmd.CommandText += (!bFirst ? "," : "") + "[FileName832]=@FileName832";
                                SqlHelper.AddWithValue(oCmd, "@FileName832", SqlDbType.VarChar, FILENAME832_SIZE, EvalSqlString(false, true, FileName832));

                                bUpdateNeeded = true;
                                bFirst = false;
                            }
                            // The Date and Time values are compared with != and passed to
                            // AddWithValue without a type or size, unlike the string columns.
                            if (Date832 != _date832)
                            {
                                oCmd.CommandText += (!bFirst ? "," : "") + "[Date832]=@Date832";
                                SqlHelper.AddWithValue(oCmd, "@Date832", Date832);

                                bUpdateNeeded = true;
                                bFirst = false;
                            }
                            if (Time832 != _time832)
                            {
                                oCmd.CommandText += (!bFirst ? "," : "") + "[Time832]=@Time832";
                                SqlHelper.AddWithValue(oCmd, "@Time832", Time832);

                                bUpdateNeeded = true;
                                bFirst = false;
                            }
                            if (FileSize832 != _fileSize832)
                            {
                                oCmd.CommandText += (!bFirst ? "," : "") + "[FileSize832]=@FileSize832";
                                SqlHelper.AddWithValue(oCmd, "@FileSize832", SqlDbType.VarChar, FILESIZE832_SIZE, EvalSqlString(false, true, FileSize832));

                                bUpdateNeeded = true;
                                bFirst = false;
                            }
                            if (FileName810 != _fileName810)
                            {
                                oCmd.CommandText += (!bFirst ? "," : "") + "[FileName810]=@FileName810";
                                SqlHelper.AddWithValue(oCmd, "@FileName810", SqlDbType.VarChar, FILENAME810_SIZE, EvalSqlString(false, true, FileName810));

                                bUpdateNeeded = true;
                                bFirst = false;
                            }
                            if (Date810 != _date810)
                            {
                                oCmd.CommandText += (!bFirst ? "," : "") + "[Date810]=@Date810";
                                SqlHelper.AddWithValue(oCmd, "@Date810", Date810);

                                bUpdateNeeded = true;
                                bFirst = false;
                            }
                            if (Time810 != _time810)
                            {
                                oCmd.CommandText += (!bFirst ? "," : "") + "[Time810]=@Time810";
                                SqlHelper.AddWithValue(oCmd, "@Time810", Time810);

                                bUpdateNeeded = true;
                                bFirst = false;
                            }
                            // The key filter is appended even when nothing changed. In that case
                            // the text holds an empty SET list, but it is never executed because
                            // bUpdateNeeded stays false.
                            oCmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(oCmd, "@SeqNum", SeqNum);

                            //Test for the timestamp and add that to the query
                             if ( LastChangedDateTime == null )
                            {
                                // This is an optimistic concurrency check. The update only matches
                                // the row if its LastChangedDateTime is still the value that was
                                // loaded, so a row changed by someone else since the last read
                                // matches nothing.
                                oCmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                 // The value compared is the property, which Merge or the internal
                                 // setter can alter, not the cached _lastChangedDateTime field.
                                 oCmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                 SqlHelper.AddWithValue(oCmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                        
                            //only hit the database if we need to
                            if (bUpdateNeeded)
                            {
                                // The helper is called with 1 as its second argument. Any failure
                                // comes back in the SqlResponse rather than as an exception.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(oCmd, 1);
                                oResponseList.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // The reload copies the stored values into both fields and
                                    // properties, so later edits are measured against the saved
                                    // row. If the reload fails, Refresh returns false and that
                                    // result is ignored here.
                                    Refresh();
                                }
                            }
                            // PostSave runs whenever validation passed, even when no UPDATE was
                            // executed or when the UPDATE reported an error.
                            PostSave(oResponseList, skipValidation);
                        }
                    }
                    else
                    {

                        // The insert branch mirrors the update branch: PreSave, then optional
                        // validation, then SQL only when no error has been recorded.
                        oResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(oResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            oValidator = GetDataValidator();
                            oResponseList.Validation = oValidator.Validate(Model.ModelOperation.Insert);
                        }
                        if (!oResponseList.IsError)
                        {
                            // All eight data columns are inserted from the current properties.
                            // SeqNum and the four audit columns are left out of the column list.
                            oCmd.CommandText = @"INSERT INTO [dbo].[EC_DownloadInfo] ([Supplier],[FileName832],[Date832],[Time832],[FileSize832],[FileName810],[Date810],[Time810]) VALUES (@Supplier,@FileName832,@Date832,@Time832,@FileSize832,@FileName810,@Date810,@Time810)";
                            SqlHelper.AddWithValue(oCmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(oCmd, "@FileName832", SqlDbType.VarChar, FILENAME832_SIZE, EvalSqlString(false, true, FileName832));
                            SqlHelper.AddWithValue(oCmd, "@Date832", Date832);
                            SqlHelper.AddWithValue(oCmd, "@Time832", Time832);
                            SqlHelper.AddWithValue(oCmd, "@FileSize832", SqlDbType.VarChar, FILESIZE832_SIZE, EvalSqlString(false, true, FileSize832));
                            SqlHelper.AddWithValue(oCmd, "@FileName810", SqlDbType.VarChar, FILENAME810_SIZE, EvalSqlString(false, true, FileName810));
                            SqlHelper.AddWithValue(oCmd, "@Date810", Date810);
                            SqlHelper.AddWithValue(oCmd, "@Time810", Time810);

                            // The new identity value comes back in sqlResponse.Identity.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(oCmd);
                            oResponseList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Setting the key first is what makes the following Refresh find
                                // the new row. It also turns the object into an existing record,
                                // so the next Save takes the update branch.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(oResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception oEx)
            {
                // If the exception happens before the list exists, for example while obtaining the
                // command, a list is created here. Its operation is chosen from the current
                // SeqNum.
                LOG.Error(oEx);
                // If the exception is thrown before oResponseList is assigned, for instance while
                // getting DbLogon.SqlCommand, oResponseList is created here.
                if (oResponseList == null)
                    oResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                oResponseList.AddResult("Save", oEx);
            }
            // The result is never null: every path either assigns the list in the try block or
            // creates it in the catch block.
            return oResponseList;
        }


        /// <summary>
        /// Reloads the object from the database by its primary key
        /// </summary>

        public override bool Refresh()
        {
            // Returns false both when no row has this SeqNum and when an exception is logged. In
            // either case the object's values stay as they were.
            bool bIsSuccessful = false;
            try
            {
                using (SqlCommand oCmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    oCmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(oCmd, "@SeqNum", SeqNum);
                    using (SqlDataReader oReader = oCmd.ExecuteReader())
                    {
                        // SeqNum is the key, so at most one row is read, and Init overwrites every
                        // field and property from it.
                        if (oReader.Read())
                        {
                            Init(oReader);
                            bIsSuccessful = true;
                        }
                    }
                }
            }
            catch (Exception oEx)
            {
                LOG.Error(oEx);
                bIsSuccessful = false;
            }
            return bIsSuccessful;
        }


        /// <summary>
        /// Load a EC_DownloadInfo from a fully qualified object, returns null if not found
        /// </summary>
        public static EC_DownloadInfo Get(int SeqNum)
        {
            // Returns null both when no row matches and when an exception occurs. The two cases
            // can only be told apart through the log.
            EC_DownloadInfo oEC_DownloadInfo = null;
            try
            {
                using (SqlCommand oCmd = DbLogon.SqlCommand)
                {
                    oCmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(oCmd, "@SeqNum", SeqNum);

                    using (SqlDataReader oReader = oCmd.ExecuteReader())
                    {
                        if (oReader.Read())
                        {
                            // The reader constructor fills both fields and properties, so the
                            // returned object starts with no pending changes.
                            oEC_DownloadInfo = new EC_DownloadInfo(oReader);
                        }
                    }
                }

            }
            catch (Exception oEx)
            {
                LOG.Error(oEx);
                oEC_DownloadInfo = null;
            }
            return oEC_DownloadInfo;
        }

        /// <summary>
        /// Load the EC_DownloadInfo records for the given keys, returns an empty list if none found
        /// </summary>
        public static List<EC_DownloadInfo> Get(List<int> SeqNum)
        {
            // Each matching row becomes one object. The list's order is whatever order the query
            // returns.
            List<EC_DownloadInfo> oEC_DownloadInfo = new List<EC_DownloadInfo>();
            try
            {
                using (SqlCommand oCmd = DbLogon.SqlCommand)
                {
                    oCmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause appends the [SeqNum] condition for the given keys
                    // to the text after WHERE, using parameters named from "@Param".
                    SqlHelper.AddSqlInClause(oCmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader oReader = oCmd.ExecuteReader())
                    {
                        while (oReader.Read())
                        {
                            oEC_DownloadInfo.Add(new EC_DownloadInfo(oReader));
                        }
                    }
                }

            }
            catch (Exception oEx)
            {
                LOG.Error(oEx);
                // On any exception, objects already read are discarded, and the caller gets an
                // empty list just as if nothing matched.
                oEC_DownloadInfo = new List<EC_DownloadInfo>();
            }
            return oEC_DownloadInfo;
        }
        /// <summary>
        /// Restores the properties from the cached fields
        /// </summary>
        /// <remarks>
        /// Useful for restoring state after a failed update
        /// </remarks>
        public void ResetFromCached()
        {
            // Copies every cached field back into its property, including SeqNum. Afterwards an
            // update Save finds no changed columns and executes nothing.
            SeqNum = _seqNum;

            Supplier = _supplier;
            FileName832 = _fileName832;
            Date832 = _date832;
            Time832 = _time832;
            FileSize832 = _fileSize832;
            FileName810 = _fileName810;
            Date810 = _date810;
            Time810 = _time810;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }


        /// <summary>
        /// Deletes a object from the DB. 
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Like Save, this reports failures through the returned list and does not throw.
            OperationResponseList oResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator oValidator = null;
            try
            {
                using (SqlCommand oCmd = DbLogon.SqlCommand)
                {
                    // When validation is not skipped and reports an error, no DELETE is run and
                    // PostDelete is not called.
                    if (!skipValidation)
                    {
                        oValidator = GetDataValidator();
                        oResponseList.Validation = oValidator.Validate(Model.ModelOperation.Delete);
                    }
                    if (!oResponseList.IsError)
                    {
                        oCmd.CommandText = @"DELETE FROM [dbo].[EC_DownloadInfo] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(oCmd, "@SeqNum", SeqNum);

                        // The delete is keyed only on SeqNum. Unlike the update, it has no
                        // LastChangedDateTime check.
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(oCmd);
                        oResponseList.AddResult("Delete", sqlResponse);
                        // PostDelete runs before the SQL result is checked, so it is called for
                        // failed deletes as well.
                        PostDelete(oResponseList);
                        if (!sqlResponse.IsError)
                        {
                            // Resetting the key makes the object an unsaved record again. Its data
                            // properties are kept, so a later Save would insert them as a new row
                            // with a new SeqNum.
                            SeqNum = _seqNum = 0;

                            // The audit values belong to the deleted row, so both copies are
                            // cleared along with the key.
                            _insertedBy = "";   InsertedBy = "";
                            _insertedDateTime = null;     InsertedDateTime = null;
                            _lastChangedBy = "";   LastChangedBy = "";
                            _lastChangedDateTime = null;     LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception oEx)
            {
                LOG.Error(oEx);
                oResponseList.AddResult("Delete", oEx);

            }
            return oResponseList;
        }


        #endregion

        /// <summary>
        /// Every read in this class starts from this query. The column order must match the
        /// ordinals in Init. WITH(NOLOCK) lets SQL Server return rows without taking shared locks,
        /// so a read can see data that another transaction has not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_DownloadInfo].[SeqNum],[EC_DownloadInfo].[Supplier],[EC_DownloadInfo].[FileName832],[EC_DownloadInfo].[Date832],[EC_DownloadInfo].[Time832],[EC_DownloadInfo].[FileSize832],[EC_DownloadInfo].[FileName810],[EC_DownloadInfo].[Date810],[EC_DownloadInfo].[Time810],[EC_DownloadInfo].[InsertedBy],[EC_DownloadInfo].[InsertedDateTime],[EC_DownloadInfo].[LastChangedBy],[EC_DownloadInfo].[LastChangedDateTime] FROM [dbo].[EC_DownloadInfo] WITH(NOLOCK) ";

        /// <summary>
        /// Returns only the table name, so all instances print the same text.
        /// DefaultFriendlyIdentity is the member that gives the key.
        /// </summary>
        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Equality depends only on SeqNum. Any two unsaved objects, both with SeqNum 0, compare
        /// equal whatever their data.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is EC_DownloadInfo && ((EC_DownloadInfo)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// The hash uses the same key as Equals, which keeps the two consistent. Because Save and
        /// Delete change SeqNum, an object's hash changes with them, so it should not be inside a
        /// hash-based collection while it is saved or deleted.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
