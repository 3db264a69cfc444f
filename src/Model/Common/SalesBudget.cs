/*
 * Maps one row of the SalesBudget table and moves it between the database and the application. A
 * row holds a configuration key, a salesman, a job type, twelve Month and twelve Actual values,
 * and four audit columns. Each column is kept twice: a public property that callers edit, and a
 * private field holding the value as last read. The constructors, Init, Refresh, Delete and
 * ResetFromCached keep the two in step, while Merge and plain property sets change only the
 * property. Save compares the two copies to build an UPDATE of changed columns only, or a full
 * INSERT when SeqNum is 0, then calls Refresh.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Zenlavo.Utility;
using NLog;
using Zenlavo.Model.Validation;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    //
    // SalesBudget Object
    //--------------------------------------------------------------------------------------;=======================================================
    //
    public class SalesBudget : AbstractModel
    {
        /// <summary>
        /// Used by the catch blocks of Save, Refresh, both Get overloads and Delete. Each logs the
        /// exception and then reports failure through its return value instead of rethrowing, so
        /// callers must inspect what comes back.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(SalesBudget).FullName);

        // Column Details
        public static readonly string TABLE = "SalesBudget";

        /// <summary>
        /// The statements built in this class write column names literally and never read these
        /// constants. A column rename therefore has to be made here and in every SQL string below.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_SalesBudgetCfgSeqNum = "SalesBudgetCfgSeqNum";
        public static readonly string CN_SalesMan = "SalesMan";
        public static readonly string CN_JobType = "JobType";
        public static readonly string CN_Month1 = "Month1";
        public static readonly string CN_Month2 = "Month2";
        public static readonly string CN_Month3 = "Month3";
        public static readonly string CN_Month4 = "Month4";
        public static readonly string CN_Month5 = "Month5";
        public static readonly string CN_Month6 = "Month6";
        public static readonly string CN_Month7 = "Month7";
        public static readonly string CN_Month8 = "Month8";
        public static readonly string CN_Month9 = "Month9";
        public static readonly string CN_Month10 = "Month10";
        public static readonly string CN_Month11 = "Month11";
        public static readonly string CN_Month12 = "Month12";
        /// <summary>
        /// The Actual columns sit beside the Month columns with matching numbers. This class treats
        /// all twenty-four as independent nullable doubles and never relates, totals or validates
        /// one against another.
        /// </summary>
        public static readonly string CN_Actual1 = "Actual1";
        public static readonly string CN_Actual2 = "Actual2";
        public static readonly string CN_Actual3 = "Actual3";
        public static readonly string CN_Actual4 = "Actual4";
        public static readonly string CN_Actual5 = "Actual5";
        public static readonly string CN_Actual6 = "Actual6";
        public static readonly string CN_Actual7 = "Actual7";
        public static readonly string CN_Actual8 = "Actual8";
        public static readonly string CN_Actual9 = "Actual9";
        public static readonly string CN_Actual10 = "Actual10";
        public static readonly string CN_Actual11 = "Actual11";
        public static readonly string CN_Actual12 = "Actual12";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int SALESMAN_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Selects all 32 columns in a fixed order, and Init reads them by ordinal 0 to 31. Adding,
        /// removing or reordering a column here needs the same change in Init. The trailing space
        /// lets callers append "WHERE ..." directly. The WITH(NOLOCK) hint makes the read take no
        /// shared locks, so it can see rows from transactions that have not committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [SalesBudget].[SeqNum],[SalesBudget].[SalesBudgetCfgSeqNum],[SalesBudget].[SalesMan],[SalesBudget].[JobType],[SalesBudget].[Month1],[SalesBudget].[Month2],[SalesBudget].[Month3],[SalesBudget].[Month4],[SalesBudget].[Month5],[SalesBudget].[Month6],[SalesBudget].[Month7],[SalesBudget].[Month8],[SalesBudget].[Month9],[SalesBudget].[Month10],[SalesBudget].[Month11],[SalesBudget].[Month12],[SalesBudget].[Actual1],[SalesBudget].[Actual2],[SalesBudget].[Actual3],[SalesBudget].[Actual4],[SalesBudget].[Actual5],[SalesBudget].[Actual6],[SalesBudget].[Actual7],[SalesBudget].[Actual8],[SalesBudget].[Actual9],[SalesBudget].[Actual10],[SalesBudget].[Actual11],[SalesBudget].[Actual12],[SalesBudget].[InsertedBy],[SalesBudget].[InsertedDateTime],[SalesBudget].[LastChangedBy],[SalesBudget].[LastChangedDateTime] FROM [dbo].[SalesBudget] WITH(NOLOCK) ";

        //---------------------------------------------------------------------
        // Cached values as last read from the db
        //---------------------------------------------------------------------
        #region MEMBER-VARIABLES

        private int _seqNum;
        /// <summary>
        /// Save decides what to write by comparing each property with its field here. Example:
        /// Month1 is 1200 while _month1 is 1000, so Month1 goes into the UPDATE; if both are 1200
        /// it is skipped. Writing a field without its property, or the reverse, changes what the
        /// next UPDATE contains.
        /// </summary>
        private int _salesBudgetCfgSeqNum;
        private string _salesMan;
        private Nullable<int> _jobType;
        /// <summary>
        /// Comparisons on these nullable fields treat null as equal to null. Clearing a value that
        /// was already null produces no SET, while a change to or from null counts as a change and
        /// is written.
        /// </summary>
        private Nullable<double> _month1;
        private Nullable<double> _month2;
        private Nullable<double> _month3;
        private Nullable<double> _month4;
        private Nullable<double> _month5;
        private Nullable<double> _month6;
        private Nullable<double> _month7;
        private Nullable<double> _month8;
        private Nullable<double> _month9;
        private Nullable<double> _month10;
        private Nullable<double> _month11;
        private Nullable<double> _month12;
        private Nullable<double> _actual1;
        private Nullable<double> _actual2;
        private Nullable<double> _actual3;
        private Nullable<double> _actual4;
        private Nullable<double> _actual5;
        private Nullable<double> _actual6;
        private Nullable<double> _actual7;
        private Nullable<double> _actual8;
        private Nullable<double> _actual9;
        private Nullable<double> _actual10;
        private Nullable<double> _actual11;
        private Nullable<double> _actual12;
        private string _insertedBy;
        private Nullable<DateTime> _insertedDateTime;
        private string _lastChangedBy;
        private Nullable<DateTime> _lastChangedDateTime;

        #endregion


        //---------------------------------------------------------------------
        // Constructors
        //---------------------------------------------------------------------

        public SalesBudget()
            : base()
        {
            // init with defaults, setting read/write props AND private class variable to avoid triggering dirty bit
            SeqNum = _seqNum = 0;
            SalesBudgetCfgSeqNum = _salesBudgetCfgSeqNum = 0;
            SalesMan = _salesMan = null;
            JobType = _jobType = null;
            Month1 = _month1 = null;
            Month2 = _month2 = null;
            Month3 = _month3 = null;
            Month4 = _month4 = null;
            Month5 = _month5 = null;
            Month6 = _month6 = null;
            Month7 = _month7 = null;
            Month8 = _month8 = null;
            Month9 = _month9 = null;
            Month10 = _month10 = null;
            Month11 = _month11 = null;
            Month12 = _month12 = null;
            Actual1 = _actual1 = null;
            Actual2 = _actual2 = null;
            Actual3 = _actual3 = null;
            Actual4 = _actual4 = null;
            Actual5 = _actual5 = null;
            Actual6 = _actual6 = null;
            Actual7 = _actual7 = null;
            Actual8 = _actual8 = null;
            Actual9 = _actual9 = null;
            Actual10 = _actual10 = null;
            Actual11 = _actual11 = null;
            Actual12 = _actual12 = null;
            // The two audit name fields start as empty strings while SalesMan starts as null.
            // Delete restores the same empty strings after a row is removed, so a fresh object and
            // a deleted one look alike in these fields.
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // Add any object Init overrides here
            AddOnInit(true);
        }

        /// <summary>
        /// Starts from the defaults via this(), then copies each value into both the property and
        /// the snapshot, so the copy has no pending changes. With clearPrimaryKey left true, SeqNum
        /// stays 0, ExistsInDatabase is false, and Save inserts a new row with the copied values.
        /// With false, the source key is kept and a Save without edits sends no UPDATE. A null
        /// source keeps the defaults and skips AddOnInit(false).
        /// </summary>
        public SalesBudget(SalesBudget salesbudget, bool clearPrimaryKey = true)
            : this()
        {
            if (salesbudget != null)
            {
                if (!clearPrimaryKey)
                    SeqNum = _seqNum = salesbudget.SeqNum;
                SalesBudgetCfgSeqNum = _salesBudgetCfgSeqNum = salesbudget.SalesBudgetCfgSeqNum;
                SalesMan = _salesMan = salesbudget.SalesMan;
                JobType = _jobType = salesbudget.JobType;
                Month1 = _month1 = salesbudget.Month1;
                Month2 = _month2 = salesbudget.Month2;
                Month3 = _month3 = salesbudget.Month3;
                Month4 = _month4 = salesbudget.Month4;
                Month5 = _month5 = salesbudget.Month5;
                Month6 = _month6 = salesbudget.Month6;
                Month7 = _month7 = salesbudget.Month7;
                Month8 = _month8 = salesbudget.Month8;
                Month9 = _month9 = salesbudget.Month9;
                Month10 = _month10 = salesbudget.Month10;
                Month11 = _month11 = salesbudget.Month11;
                Month12 = _month12 = salesbudget.Month12;
                Actual1 = _actual1 = salesbudget.Actual1;
                Actual2 = _actual2 = salesbudget.Actual2;
                Actual3 = _actual3 = salesbudget.Actual3;
                Actual4 = _actual4 = salesbudget.Actual4;
                Actual5 = _actual5 = salesbudget.Actual5;
                Actual6 = _actual6 = salesbudget.Actual6;
                Actual7 = _actual7 = salesbudget.Actual7;
                Actual8 = _actual8 = salesbudget.Actual8;
                Actual9 = _actual9 = salesbudget.Actual9;
                Actual10 = _actual10 = salesbudget.Actual10;
                Actual11 = _actual11 = salesbudget.Actual11;
                Actual12 = _actual12 = salesbudget.Actual12;
                InsertedBy = _insertedBy = salesbudget.InsertedBy;
                // The source's LastChangedDateTime is copied too, and the next UPDATE uses it in
                // its WHERE condition. A copy that keeps the key therefore carries the source's
                // view of the row's version.
                InsertedDateTime = _insertedDateTime = salesbudget.InsertedDateTime;
                LastChangedBy = _lastChangedBy = salesbudget.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = salesbudget.LastChangedDateTime;

                // Add any object Init overrides here
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by both Get overloads. The reader must already be positioned on a row whose columns
        /// follow BASE_QUERY's order, because Init reads purely by position.
        /// </summary>
        internal SalesBudget(SqlDataReader rs)
            : this()
        {
            Init(rs);

            // Add any object Init overrides here
            AddOnInit(false);
        }

        /// <summary>
        /// Writes every property together with its snapshot field, so right after a read the object
        /// has no pending changes and Save would send nothing. SeqNum and SalesBudgetCfgSeqNum use
        /// GetInt32 directly, which throws if either column holds NULL.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            SalesBudgetCfgSeqNum = _salesBudgetCfgSeqNum = rs.GetInt32(1);
            SalesMan = _salesMan = SqlHelper.GetNullableString(rs, 2);
            JobType = _jobType = SqlHelper.GetNullableInt(rs, 3);
            Month1 = _month1 = SqlHelper.GetNullableDouble(rs, 4);
            Month2 = _month2 = SqlHelper.GetNullableDouble(rs, 5);
            Month3 = _month3 = SqlHelper.GetNullableDouble(rs, 6);
            Month4 = _month4 = SqlHelper.GetNullableDouble(rs, 7);
            Month5 = _month5 = SqlHelper.GetNullableDouble(rs, 8);
            Month6 = _month6 = SqlHelper.GetNullableDouble(rs, 9);
            Month7 = _month7 = SqlHelper.GetNullableDouble(rs, 10);
            Month8 = _month8 = SqlHelper.GetNullableDouble(rs, 11);
            Month9 = _month9 = SqlHelper.GetNullableDouble(rs, 12);
            Month10 = _month10 = SqlHelper.GetNullableDouble(rs, 13);
            Month11 = _month11 = SqlHelper.GetNullableDouble(rs, 14);
            Month12 = _month12 = SqlHelper.GetNullableDouble(rs, 15);
            Actual1 = _actual1 = SqlHelper.GetNullableDouble(rs, 16);
            Actual2 = _actual2 = SqlHelper.GetNullableDouble(rs, 17);
            Actual3 = _actual3 = SqlHelper.GetNullableDouble(rs, 18);
            Actual4 = _actual4 = SqlHelper.GetNullableDouble(rs, 19);
            Actual5 = _actual5 = SqlHelper.GetNullableDouble(rs, 20);
            Actual6 = _actual6 = SqlHelper.GetNullableDouble(rs, 21);
            Actual7 = _actual7 = SqlHelper.GetNullableDouble(rs, 22);
            Actual8 = _actual8 = SqlHelper.GetNullableDouble(rs, 23);
            Actual9 = _actual9 = SqlHelper.GetNullableDouble(rs, 24);
            Actual10 = _actual10 = SqlHelper.GetNullableDouble(rs, 25);
            Actual11 = _actual11 = SqlHelper.GetNullableDouble(rs, 26);
            Actual12 = _actual12 = SqlHelper.GetNullableDouble(rs, 27);
            // A NULL in InsertedBy or LastChangedBy makes GetString throw. Refresh reports that as
            // false, and Get reports it as null or an empty list, after logging.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 29);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 31);
        }

        //---------------------------------------------------------------------
        // Merge
        //---------------------------------------------------------------------
        #region MERGE

        public void Merge(SalesBudget salesbudget)
        {
            // Exclude the primary key (which can not be modified)
            if (salesbudget != null)
            {
                // Updatable Fields
                SalesBudgetCfgSeqNum = salesbudget.SalesBudgetCfgSeqNum;
                // Merge assigns only the properties and leaves the snapshot fields alone, so every
                // merged value that differs from the last read becomes part of the next UPDATE.
                // Example: _month2 is 500 and the source's Month2 is 650. After Merge, Save sends
                // [Month2]=@Month2 with 650.
                SalesMan = salesbudget.SalesMan;
                JobType = salesbudget.JobType;
                Month1 = salesbudget.Month1;
                Month2 = salesbudget.Month2;
                Month3 = salesbudget.Month3;
                Month4 = salesbudget.Month4;
                Month5 = salesbudget.Month5;
                Month6 = salesbudget.Month6;
                Month7 = salesbudget.Month7;
                Month8 = salesbudget.Month8;
                Month9 = salesbudget.Month9;
                Month10 = salesbudget.Month10;
                Month11 = salesbudget.Month11;
                Month12 = salesbudget.Month12;
                Actual1 = salesbudget.Actual1;
                Actual2 = salesbudget.Actual2;
                Actual3 = salesbudget.Actual3;
                Actual4 = salesbudget.Actual4;
                Actual5 = salesbudget.Actual5;
                Actual6 = salesbudget.Actual6;
                Actual7 = salesbudget.Actual7;
                Actual8 = salesbudget.Actual8;
                Actual9 = salesbudget.Actual9;
                Actual10 = salesbudget.Actual10;
                Actual11 = salesbudget.Actual11;
                Actual12 = salesbudget.Actual12;
                // The audit values are copied into the properties, but neither SQL statement
                // writes these columns. The copied LastChangedDateTime replaces the one used by
                // the UPDATE's version check, so merging from an object with an older timestamp
                // makes that UPDATE match no row.
                InsertedBy = salesbudget.InsertedBy;
                InsertedDateTime = salesbudget.InsertedDateTime;
                LastChangedBy = salesbudget.LastChangedBy;
                LastChangedDateTime = salesbudget.LastChangedDateTime;
            }

            // Add any object Init overrides here
            AddOnInit(false);
        }

        #endregion

        //---------------------------------------------------------------------
        // Read / Write Properties
        //---------------------------------------------------------------------
        #region PROPERTIES

        public int SeqNum { get; internal set; }
        /// <summary>
        /// Plain auto-properties with no tracking of their own. Whether a value counts as changed
        /// exists only as the difference from its private snapshot field, and that difference is
        /// checked inside Save.
        /// </summary>
        public int SalesBudgetCfgSeqNum { get; set; }
        public string SalesMan { get; set; }
        public Nullable<int> JobType { get; set; }
        public Nullable<double> Month1 { get; set; }
        public Nullable<double> Month2 { get; set; }
        public Nullable<double> Month3 { get; set; }
        public Nullable<double> Month4 { get; set; }
        public Nullable<double> Month5 { get; set; }
        public Nullable<double> Month6 { get; set; }
        public Nullable<double> Month7 { get; set; }
        public Nullable<double> Month8 { get; set; }
        public Nullable<double> Month9 { get; set; }
        public Nullable<double> Month10 { get; set; }
        public Nullable<double> Month11 { get; set; }
        public Nullable<double> Month12 { get; set; }
        public Nullable<double> Actual1 { get; set; }
        public Nullable<double> Actual2 { get; set; }
        public Nullable<double> Actual3 { get; set; }
        public Nullable<double> Actual4 { get; set; }
        public Nullable<double> Actual5 { get; set; }
        public Nullable<double> Actual6 { get; set; }
        public Nullable<double> Actual7 { get; set; }
        public Nullable<double> Actual8 { get; set; }
        public Nullable<double> Actual9 { get; set; }
        public Nullable<double> Actual10 { get; set; }
        public Nullable<double> Actual11 { get; set; }
        public Nullable<double> Actual12 { get; set; }
        /// <summary>
        /// The audit properties have internal setters. Within this class they change only through
        /// reads, copying, Merge, ResetFromCached and Delete, never through the SQL written by
        /// Save.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public Nullable<DateTime> InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }

        #endregion

        //---------------------------------------------------------------------
        // Read Only Properties
        //---------------------------------------------------------------------
        #region RO-PROPERTIES

        public override bool ExistsInDatabase
        {
            // A key of 0 means the object has no row yet, and Save chooses INSERT or UPDATE from
            // this. Delete resets SeqNum to 0, so saving a deleted object takes the INSERT path
            // and receives a new key.
            get { return SeqNum != 0; }
        }
        public override bool IsInsert
        {
            // The inverse of ExistsInDatabase, so an object with SeqNum 0 is always treated as an
            // insert.
            get { return !ExistsInDatabase; }
        }
        #endregion

        //---------------------------------------------------------------------
        // Friendly Properties [OVERRIDABLE]
        //---------------------------------------------------------------------
        #region FRIENDLY-PROPERTIES          

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key rendered as text, which is "0" for an object that has not been saved or
                // has been deleted.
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

        //---------------------------------------------------------------------
        // Save
        //---------------------------------------------------------------------
        #region DB-SAVE

        // Saves current model to db, INSERT if not in db, UPDATE if it is in db
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one of the two branches creates the result list. The catch block
            // checks for that null to decide whether it must build its own list.
            OperationResponseList ret = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Both branches follow the same order: create the result, call PreSave,
                    // validate unless skipped, then build and run SQL only if ret shows no error.
                    // Anything PreSave changes on this object is therefore seen by validation and
                    // by the column comparisons.
                    if (ExistsInDatabase)
                    {
                        #region BUILD-UPDATE

                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(ret, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // If ret already reports an error at this point, the SQL and PostSave are
                        // both skipped. The row and both value copies are then left unchanged.
                        if (!ret.IsError)
                        {
                            // Sets are Conditional
                            bool isFirst = true;
                            // isFirst decides whether the next SET fragment needs a leading comma,
                            // and needUpdate records whether any column differed. Example with
                            // only Month3 and Actual3 changed: "UPDATE [dbo].[SalesBudget] SET
                            // [Month3]=@Month3,[Actual3]=@Actual3 WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            bool needUpdate = false;
                            cmd.CommandText = $@"UPDATE [dbo].[SalesBudget] SET ";

                            // This is a non-nullable int, so the comparison has no null case. A
                            // value of 0 is compared and written like any other.
                            if (SalesBudgetCfgSeqNum != _salesBudgetCfgSeqNum)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[SalesBudgetCfgSeqNum]=@SalesBudgetCfgSeqNum";
                                SqlHelper.AddWithValue(cmd, "@SalesBudgetCfgSeqNum", SalesBudgetCfgSeqNum);
                                needUpdate = true;
                                isFirst = false;
                            }
                            // String != compares contents, so assigning a different string object
                            // with the same text is not treated as a change.
                            if (SalesMan != _salesMan)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[SalesMan]=@SalesMan";
                                // The same type, size and string evaluation are used in the
                                // INSERT, so both paths store the name the same way.
                                SqlHelper.AddWithValue(cmd, "@SalesMan", SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString(true, true, SalesMan));
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (JobType != _jobType)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[JobType]=@JobType";
                                SqlHelper.AddWithValue(cmd, "@JobType", JobType);
                                needUpdate = true;
                                isFirst = false;
                            }
                            // Each month is compared with its snapshot using nullable double !=,
                            // which is exact. A value recomputed to 1000.0000001 counts as
                            // changed. A NaN compares unequal even to itself, so it would be sent
                            // on every save.
                            if (Month1 != _month1)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month1]=@Month1";
                                SqlHelper.AddWithValue(cmd, "@Month1", Month1);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month2 != _month2)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month2]=@Month2";
                                SqlHelper.AddWithValue(cmd, "@Month2", Month2);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month3 != _month3)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month3]=@Month3";
                                SqlHelper.AddWithValue(cmd, "@Month3", Month3);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month4 != _month4)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month4]=@Month4";
                                SqlHelper.AddWithValue(cmd, "@Month4", Month4);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month5 != _month5)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month5]=@Month5";
                                SqlHelper.AddWithValue(cmd, "@Month5", Month5);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month6 != _month6)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month6]=@Month6";
                                SqlHelper.AddWithValue(cmd, "@Month6", Month6);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month7 != _month7)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month7]=@Month7";
                                SqlHelper.AddWithValue(cmd, "@Month7", Month7);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month8 != _month8)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month8]=@Month8";
                                SqlHelper.AddWithValue(cmd, "@Month8", Month8);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month9 != _month9)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month9]=@Month9";
                                SqlHelper.AddWithValue(cmd, "@Month9", Month9);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month10 != _month10)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month10]=@Month10";
                                SqlHelper.AddWithValue(cmd, "@Month10", Month10);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month11 != _month11)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month11]=@Month11";
                                SqlHelper.AddWithValue(cmd, "@Month11", Month11);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Month12 != _month12)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Month12]=@Month12";
                                SqlHelper.AddWithValue(cmd, "@Month12", Month12);
                                needUpdate = true;
                                isFirst = false;
                            }
                            // The Actual columns follow the same rule as the Month columns. They
                            // are compared individually, and only those that differ are added to
                            // the SET list.
                            if (Actual1 != _actual1)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual1]=@Actual1";
                                SqlHelper.AddWithValue(cmd, "@Actual1", Actual1);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual2 != _actual2)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual2]=@Actual2";
                                SqlHelper.AddWithValue(cmd, "@Actual2", Actual2);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual3 != _actual3)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual3]=@Actual3";
                                SqlHelper.AddWithValue(cmd, "@Actual3", Actual3);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual4 != _actual4)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual4]=@Actual4";
                                SqlHelper.AddWithValue(cmd, "@Actual4", Actual4);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual5 != _actual5)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual5]=@Actual5";
                                SqlHelper.AddWithValue(cmd, "@Actual5", Actual5);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual6 != _actual6)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual6]=@Actual6";
                                SqlHelper.AddWithValue(cmd, "@Actual6", Actual6);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual7 != _actual7)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual7]=@Actual7";
                                SqlHelper.AddWithValue(cmd, "@Actual7", Actual7);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual8 != _actual8)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual8]=@Actual8";
                                SqlHelper.AddWithValue(cmd, "@Actual8", Actual8);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual9 != _actual9)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual9]=@Actual9";
                                SqlHelper.AddWithValue(cmd, "@Actual9", Actual9);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual10 != _actual10)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual10]=@Actual10";
                                SqlHelper.AddWithValue(cmd, "@Actual10", Actual10);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual11 != _actual11)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual11]=@Actual11";
                                SqlHelper.AddWithValue(cmd, "@Actual11", Actual11);
                                needUpdate = true;
                                isFirst = false;
                            }
                            if (Actual12 != _actual12)
                            {
                                cmd.CommandText += (!isFirst ? "," : "") + "[Actual12]=@Actual12";
                                SqlHelper.AddWithValue(cmd, "@Actual12", Actual12);
                                needUpdate = true;
                                isFirst = false;
                            }

                            // WHERE Clause
                            cmd.CommandText += $" WHERE [SeqNum]=@SeqNum ";
                            // SeqNum selects the row. The LastChangedDateTime condition below
                            // further limits the UPDATE to the version this object last read. If
                            // another writer has changed that column since, no row matches.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // A null timestamp needs IS NULL, because an equality test against
                            // NULL is never true in SQL. Without this branch, a row never stamped
                            // could not be updated.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // The non-null timestamp is passed as a plain DateTime for the
                                // equality test against the stored value.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // Only run if needed
                            if (needUpdate)
                            {
                                // SQL Execute
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                // The SQL response is recorded first. On success, Refresh then
                                // reloads the row so the snapshot and LastChangedDateTime match
                                // what the database now holds, ready for the next comparison and
                                // version check.
                                ret.AddResult("Save", response);

                                // Synch member variable on success...
                                if (!response.IsError)
                                    Refresh();
                            }
                            // PostSave runs whenever the earlier checks passed. That includes the
                            // case where no column differed and nothing was executed, and the case
                            // where the SQL response reported an error.
                            PostSave(ret, skipValidation);
                        }

                        #endregion
                    }
                    else
                    {
                        #region BUILD-INSERT

                        // The insert path uses the same PreSave and validation order, but with the
                        // Insert operation. It runs whenever SeqNum is 0, including after a
                        // Delete.
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!ret.IsError)
                        {
                            // All 27 editable columns are listed on every insert, regardless of
                            // which values were set. SeqNum and the four audit columns are left
                            // out. The VALUES list must stay in the same order as the column list.
                            cmd.CommandText = $@"INSERT INTO [dbo].[SalesBudget] ([SalesBudgetCfgSeqNum],[SalesMan],[JobType],[Month1],[Month2],[Month3],[Month4],[Month5],[Month6],[Month7],[Month8],[Month9],[Month10],[Month11],[Month12],[Actual1],[Actual2],[Actual3],[Actual4],[Actual5],[Actual6],[Actual7],[Actual8],[Actual9],[Actual10],[Actual11],[Actual12]) VALUES (@SalesBudgetCfgSeqNum,@SalesMan,@JobType,@Month1,@Month2,@Month3,@Month4,@Month5,@Month6,@Month7,@Month8,@Month9,@Month10,@Month11,@Month12,@Actual1,@Actual2,@Actual3,@Actual4,@Actual5,@Actual6,@Actual7,@Actual8,@Actual9,@Actual10,@Actual11,@Actual12)";
                            SqlHelper.AddWithValue(cmd, "@SalesBudgetCfgSeqNum", SalesBudgetCfgSeqNum);
                            // Uses the same type, size and string handling as the UPDATE, so both
                            // paths store the salesman name the same way.
                            SqlHelper.AddWithValue(cmd, "@SalesMan", SqlDbType.VarChar, SALESMAN_SIZE, EvalSqlString(true, true, SalesMan));
                            SqlHelper.AddWithValue(cmd, "@JobType", JobType);
                            SqlHelper.AddWithValue(cmd, "@Month1", Month1);
                            SqlHelper.AddWithValue(cmd, "@Month2", Month2);
                            SqlHelper.AddWithValue(cmd, "@Month3", Month3);
                            SqlHelper.AddWithValue(cmd, "@Month4", Month4);
                            SqlHelper.AddWithValue(cmd, "@Month5", Month5);
                            SqlHelper.AddWithValue(cmd, "@Month6", Month6);
                            SqlHelper.AddWithValue(cmd, "@Month7", Month7);
                            SqlHelper.AddWithValue(cmd, "@Month8", Month8);
                            SqlHelper.AddWithValue(cmd, "@Month9", Month9);
                            SqlHelper.AddWithValue(cmd, "@Month10", Month10);
                            SqlHelper.AddWithValue(cmd, "@Month11", Month11);
                            SqlHelper.AddWithValue(cmd, "@Month12", Month12);
                            SqlHelper.AddWithValue(cmd, "@Actual1", Actual1);
                            SqlHelper.AddWithValue(cmd, "@Actual2", Actual2);
                            SqlHelper.AddWithValue(cmd, "@Actual3", Actual3);
                            SqlHelper.AddWithValue(cmd, "@Actual4", Actual4);
                            SqlHelper.AddWithValue(cmd, "@Actual5", Actual5);
                            SqlHelper.AddWithValue(cmd, "@Actual6", Actual6);
                            SqlHelper.AddWithValue(cmd, "@Actual7", Actual7);
                            SqlHelper.AddWithValue(cmd, "@Actual8", Actual8);
                            SqlHelper.AddWithValue(cmd, "@Actual9", Actual9);
                            SqlHelper.AddWithValue(cmd, "@Actual10", Actual10);
                            SqlHelper.AddWithValue(cmd, "@Actual11", Actual11);
                            SqlHelper.AddWithValue(cmd, "@Actual12", Actual12);

                            // SQL Execute
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", response);

                            // Retrieve the identity and init the object
                            if (!response.IsError)
                            {
                                // The new key must be set before Refresh, because Refresh selects
                                // by SeqNum. Without it, Refresh would search for key 0. Only the
                                // property is set here; Init inside Refresh then writes _seqNum
                                // and the audit fields.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            // Called after the insert result is recorded, whether or not the
                            // insert succeeded, so PostSave can inspect the outcome in ret.
                            PostSave(ret, skipValidation);
                        }

                        #endregion
                    }
                }
            }
            catch (Exception e1)
            {
                // Exceptions from any step, including the command setup, PreSave, validation, SQL
                // execution or Refresh, end up here.
                LOG.Error(e1);
                // If the exception came before ret was created, for example from obtaining the
                // command, a list is created here to carry it.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is added to the result list, so Save reports caught failures
                // through its return value rather than by throwing.
                ret.AddResult("Save", e1);   // Forced error
            }
            return ret;
        }

        #endregion

        //---------------------------------------------------------------------
        // Get / Refresh
        //---------------------------------------------------------------------
        #region DB-GET

        // Refreshes the model's properties from the db
        public override bool Refresh()
        {
            // Returns false both when no row has this SeqNum, such as for an unsaved object with
            // key 0, and when an exception occurs. In either case the values stay as they were,
            // unless Init threw midway and had already set the earlier columns.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Same query and filter as the single-key Get, but the result is loaded into
                    // this instance instead of a new object.
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row returned is read. With no row, ret stays false and
                        // nothing is overwritten.
                        if (rs.Read())
                        {
                            // Overwrites both the properties and the snapshot, discarding any
                            // unsaved edits on this object.
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                LOG.Error(e1);
                ret = false;
            }
            return ret;
        }

        // Retrieves the object from the db and return it,
        // Returns null on error
        public static SalesBudget Get(int SeqNum)
        {
            // Returns null both when no row matches and when an exception was logged. Callers
            // cannot tell the two apart from the return value.
            SalesBudget ret = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = $"{BASE_QUERY}WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs Init and AddOnInit(false), so the
                            // returned object has no pending changes.
                            ret = new SalesBudget(rs);
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                LOG.Error(e1);
                ret = null;
            }
            return ret;
        }

        // Batch Fetch on List
        public static List<SalesBudget> Get(List<int> SeqNum)
        {
            // Starts empty, so an input list that matches no rows yields an empty list rather than
            // null.
            List<SalesBudget> ret = new List<SalesBudget>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause adds the [SeqNum] condition for the listed keys
                    // after the trailing WHERE. With no ORDER BY, rows come back in whatever order
                    // the database returns them, not list order. A key with no row simply
                    // contributes nothing.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new SalesBudget(rs));
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                LOG.Error(e1);
                // On any exception the whole result is replaced with an empty list, discarding
                // rows already read. A failure therefore looks the same as finding no rows.
                ret = new List<SalesBudget>();
            }
            return ret;
        }

        #endregion

        //---------------------------------------------------------------------
        // CLIENT-CONTROLS
        //---------------------------------------------------------------------
        #region CLIENT-CONTROLS

        // Reset in to last version read from DB prior to changes
        public void ResetFromCached()
        {
            // Copies every snapshot field back into its property, discarding edits made since the
            // last read. Afterwards Save on an existing row sends no UPDATE. SeqNum is restored
            // too, so after a successful Delete it stays 0.
            SeqNum = _seqNum;
            SalesBudgetCfgSeqNum = _salesBudgetCfgSeqNum;
            SalesMan = _salesMan;
            JobType = _jobType;
            Month1 = _month1;
            Month2 = _month2;
            Month3 = _month3;
            Month4 = _month4;
            Month5 = _month5;
            Month6 = _month6;
            Month7 = _month7;
            Month8 = _month8;
            Month9 = _month9;
            Month10 = _month10;
            Month11 = _month11;
            Month12 = _month12;
            Actual1 = _actual1;
            Actual2 = _actual2;
            Actual3 = _actual3;
            Actual4 = _actual4;
            Actual5 = _actual5;
            Actual6 = _actual6;
            Actual7 = _actual7;
            Actual8 = _actual8;
            Actual9 = _actual9;
            Actual10 = _actual10;
            Actual11 = _actual11;
            Actual12 = _actual12;
            // The audit values also return to their last-read state. This includes
            // LastChangedDateTime, which the next UPDATE uses in its version check.
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion

        //---------------------------------------------------------------------
        // Delete
        //---------------------------------------------------------------------
        #region DB-DELETE

        // Deletes the object from db
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try, unlike in Save, so the catch block can always add to it.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // There is no PreSave counterpart and no ExistsInDatabase check here. With
                    // SeqNum 0, validation still runs and the DELETE is sent with key 0.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!ret.IsError)
                    {
                        // Delete
                        cmd.CommandText = $"DELETE FROM [dbo].[SalesBudget] WHERE [SeqNum]=@SeqNum";
                        // Unlike the UPDATE, this DELETE filters on SeqNum alone. It removes the
                        // row even if another writer changed it after this object read it.
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        // SQL Execute
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", response);
                        // PostDelete runs after the result is recorded, whether or not the delete
                        // succeeded, so it can read the outcome from ret.
                        PostDelete(ret);

                        // Synch memvar on success
                        if (!response.IsError)
                        {
                            // Clears the key and audit values in both copies, but keeps the budget
                            // values. A later Save therefore inserts a new row with the same
                            // values and obtains a new key.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                LOG.Error(e1);
                // As in Save, a caught exception becomes an error entry in the returned list
                // rather than being rethrown.
                ret.AddResult("Delete", e1);   // Forced error
            }
            return ret;
        }

        #endregion

        //---------------------------------------------------------------------
        // Framework Overrides
        //---------------------------------------------------------------------
        #region OVERRIDES

        // The reference type string will return
        public override string ToString()
        {
            // Returns the same text for every instance; DefaultFriendlyIdentity is the member that
            // exposes the key.
            return "SalesBudget";
        }
        public override bool Equals(object obj)
        {
            // Equality depends only on SeqNum. Any two unsaved objects, both with key 0, compare
            // equal. Two objects for the same row compare equal even when their edited values
            // differ.
            return obj != null && obj is SalesBudget && ((SalesBudget)obj).SeqNum == this.SeqNum;
        }
        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. Because Save and Delete change SeqNum, an
            // object used as a key in a hashed collection while being inserted or deleted stays
            // stored under its old hash.
            return this.SeqNum.GetHashCode();
        }

        #endregion
    }
}
#pragma warning restore 1591
