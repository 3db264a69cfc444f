/*
 * Maps one row of the [dbo].[BaseHead] table to an object that can be loaded, edited, inserted,
 * updated and deleted. Each column has a public property holding the working value and a private
 * field holding the value as last loaded, and Init fills both from a reader whose column order is
 * fixed by BASE_QUERY. Save compares each property with its private field to build an UPDATE of
 * the changed columns only, guarded by LastChangedDateTime, or runs a full INSERT when SeqNum is
 * 0, and afterwards calls Refresh so both copies match the stored row again. AddOnInit, PreSave,
 * PostSave and PostDelete are hooks called at fixed points along these paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// ExistsInDatabase and IsInsert are both derived from SeqNum, so whatever sets SeqNum to 0, as
    /// a successful Delete does, turns the next Save into an INSERT.
    /// </summary>
    public class BaseHead : AbstractModel
    {
        /// <summary>
        /// Shared logger for the class; Save, Refresh, both Get overloads and Delete catch
        /// exceptions and write them here instead of letting them propagate to the caller.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BaseHead).FullName);

        /// <summary>
        /// Table name returned as DefaultFriendlyName; the SQL text in this class names
        /// [dbo].[BaseHead] literally rather than reading this field, so renaming the table means
        /// changing both.
        /// </summary>
        public static readonly string TABLE = "BaseHead";
        /// <summary>
        /// One name constant per column; no SQL in this class reads them, since every statement
        /// spells its bracketed column names literally.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Inv_Type = "Inv_Type";
        public static readonly string CN_Control_Num = "Control_Num";
        public static readonly string CN_BGHeadSeqNum = "BGHeadSeqNum";
        public static readonly string CN_Mat_Only = "Mat_Only";
        public static readonly string CN_Labor = "Labor";
        public static readonly string CN_MiscCharge = "MiscCharge";
        public static readonly string CN_CC_Tax = "CC_Tax";
        public static readonly string CN_MiscTax = "MiscTax";
        public static readonly string CN_Inv_Total = "Inv_Total";
        public static readonly string CN_Grand_Inv_Total = "Grand_Inv_Total";
        public static readonly string CN_Disc_Amt = "Disc_Amt";
        public static readonly string CN_Total_FC_Charge = "Total_FC_Charge";
        public static readonly string CN_FC_Current = "FC_Current";
        public static readonly string CN_ChangeOrder = "ChangeOrder";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_Job_City = "Job_City";
        public static readonly string CN_Job_State = "Job_State";
        public static readonly string CN_Job_Zip = "Job_Zip";
        public static readonly string CN_Tax_Status = "Tax_Status";
        public static readonly string CN_BaselineOrigin = "BaselineOrigin";
        public static readonly string CN_CMMProjID = "CMMProjID";
        public static readonly string CN_Overages = "Overages";
        public static readonly string CN_AddOns = "AddOns";
        public static readonly string CN_CreditMemos = "CreditMemos";
        public static readonly string CN_CARecycleFee = "CARecycleFee";
        public static readonly string CN_Expenses = "Expenses";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Width limits passed as the parameter size for the VARCHAR parameters in Save;
        /// DATECREATED_SIZE, INSERTEDBY_SIZE and LASTCHANGEDBY_SIZE go unused here, because
        /// DateCreated is bound without a size and the audit columns are never written by this
        /// class.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int INV_NUM_SIZE = 8;
        public static readonly int INV_TYPE_SIZE = 1;
        public static readonly int CONTROL_NUM_SIZE = 8;
        public static readonly int JOB_CITY_SIZE = 30;
        public static readonly int JOB_STATE_SIZE = 5;
        public static readonly int JOB_ZIP_SIZE = 10;
        public static readonly int TAX_STATUS_SIZE = 1;
        public static readonly int BASELINEORIGIN_SIZE = 1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Shared SELECT prefix for Refresh and both Get overloads; each caller appends its own
        /// WHERE clause, which is why the text ends in a space. The order of the 35 columns here
        /// defines the ordinals 0 to 34 that Init reads, so adding, removing or reordering a column
        /// means changing Init in step. WITH(NOLOCK) reads without shared locks, so a read can
        /// return data another transaction has not yet committed.
        /// </summary>
        internal static String BASE_QUERY =
            "SELECT " +
                "[BaseHead].[SeqNum]," +
                "[BaseHead].[DateCreated]," +
                "[BaseHead].[CreatedBy]," +
                "[BaseHead].[HeaderSeqNum]," +
                "[BaseHead].[Inv_Num]," +
                "[BaseHead].[Inv_Type]," +
                "[BaseHead].[Control_Num]," +
                "[BaseHead].[BGHeadSeqNum]," +
                "[BaseHead].[Mat_Only]," +
                "[BaseHead].[Labor]," +
                "[BaseHead].[MiscCharge]," +
                "[BaseHead].[CC_Tax]," +
                "[BaseHead].[MiscTax]," +
                "[BaseHead].[Inv_Total]," +
                "[BaseHead].[Grand_Inv_Total]," +
                "[BaseHead].[Disc_Amt]," +
                "[BaseHead].[Total_FC_Charge]," +
                "[BaseHead].[FC_Current]," +
                "[BaseHead].[ChangeOrder]," +
                "[BaseHead].[Store]," +
                "[BaseHead].[Job_City]," +
                "[BaseHead].[Job_State]," +
                "[BaseHead].[Job_Zip]," +
                "[BaseHead].[Tax_Status]," +
                "[BaseHead].[BaselineOrigin]," +
                "[BaseHead].[CMMProjID]," +
                "[BaseHead].[Overages]," +
                "[BaseHead].[AddOns]," +
                "[BaseHead].[CreditMemos]," +
                "[BaseHead].[CARecycleFee]," +
                "[BaseHead].[Expenses]," +
                "[BaseHead].[InsertedBy]," +
                "[BaseHead].[InsertedDateTime]," +
                "[BaseHead].[LastChangedBy]," +
                "[BaseHead].[LastChangedDateTime] " +
            "FROM [dbo].[BaseHead] WITH(NOLOCK) ";

        // Cached values as last loaded from the database
        private int _seqNum;
        /// <summary>
        /// Each private field pairs with the public property of the same name. They are written
        /// only by the constructors, Init and Delete, and read by Save and ResetFromCached; Save
        /// treats any property that differs from its field as an unsaved change.
        /// </summary>
        private Date _dateCreated;
        private string _createdBy;
        private int _headerSeqNum;
        private string _inv_Num;
        private string _inv_Type;
        private string _control_Num;
        private int _bGHeadSeqNum;
        private double _mat_Only;
        private double _labor;
        private double _miscCharge;
        private double _cC_Tax;
        private double _miscTax;
        private double _inv_Total;
        private double _grand_Inv_Total;
        private double _disc_Amt;
        private double _total_FC_Charge;
        private double _fC_Current;
        private bool _changeOrder;
        private int _store;
        private string _job_City;
        private string _job_State;
        private string _job_Zip;
        private string _tax_Status;
        private string _baselineOrigin;
        private int _cMMProjID;
        private double _overages;
        private double _addOns;
        private double _creditMemos;
        private double _cARecycleFee;
        private double _expenses;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// The chained assignments give each property and its cached field the same default, so a
        /// fresh instance has no pending changes and its SeqNum of 0 makes the first Save an
        /// INSERT. AddOnInit(true) runs last; the other constructors chain to this one, so
        /// AddOnInit(true) also runs for them before any AddOnInit(false) of their own.
        /// </summary>
        public BaseHead()
        {
            // Default initializer
            SeqNum =
            _seqNum = 0;

            // DateCreated starts as null rather than as a Date, so an instance inserted without
            // setting it hands a null property to the @DateCreated parameter.
            DateCreated =
            _dateCreated = null;

            CreatedBy =
            _createdBy = "";

            HeaderSeqNum =
            _headerSeqNum = 0;

            Inv_Num =
            _inv_Num = "";

            Inv_Type =
            _inv_Type = "";

            Control_Num =
            _control_Num = "";

            BGHeadSeqNum =
            _bGHeadSeqNum = 0;

            Mat_Only =
            _mat_Only = 0D;

            Labor =
            _labor = 0D;

            MiscCharge =
            _miscCharge = 0D;

            CC_Tax =
            _cC_Tax = 0D;

            MiscTax =
            _miscTax = 0D;

            Inv_Total =
            _inv_Total = 0D;

            Grand_Inv_Total =
            _grand_Inv_Total = 0D;

            Disc_Amt =
            _disc_Amt = 0D;

            Total_FC_Charge =
            _total_FC_Charge = 0D;

            FC_Current =
            _fC_Current = 0D;

            ChangeOrder =
            _changeOrder = false;

            Store =
            _store = 0;

            Job_City =
            _job_City = "";

            Job_State =
            _job_State = "";

            Job_Zip =
            _job_Zip = "";

            Tax_Status =
            _tax_Status = "";

            BaselineOrigin =
            _baselineOrigin = "";

            CMMProjID =
            _cMMProjID = 0;

            Overages =
            _overages = 0D;

            AddOns =
            _addOns = 0D;

            CreditMemos =
            _creditMemos = 0D;

            CARecycleFee =
            _cARecycleFee = 0D;

            Expenses =
            _expenses = 0D;

            InsertedBy =
            _insertedBy = "";

            InsertedDateTime =
            _insertedDateTime = null;

            LastChangedBy =
            _lastChangedBy = "";

            LastChangedDateTime =
            _lastChangedDateTime = null;

            // Run the custom AddOnInit
            AddOnInit(true);
        }

        /// <summary>
        /// Copies every column from basehead into both the property and its cached field, so the
        /// copy starts with no pending changes measured against basehead's working values, not
        /// against what is stored. With clearPrimaryKey true, the default, SeqNum stays 0 and the
        /// copy saves as a new row carrying basehead's data; with false it refers to the same row.
        /// A null basehead leaves a default instance, and AddOnInit(false) is then skipped.
        /// </summary>
        public BaseHead(BaseHead basehead, bool clearPrimaryKey = true)
            : this()
        {
            // Copy constructor
            if (basehead != null)
            {
                // Only when the key is kept does SeqNum come across. Because the cached fields are
                // filled from basehead's properties, an edit basehead had not saved looks already
                // stored: a Labor of 10 on basehead over a stored 5 gives the copy 10 in both
                // slots, so saving the copy leaves Labor out of the UPDATE and the row keeps 5.
                if (!clearPrimaryKey)
                    SeqNum =
                    _seqNum = basehead.SeqNum;

                DateCreated =
                _dateCreated = basehead.DateCreated;

                CreatedBy =
                _createdBy = basehead.CreatedBy;

                HeaderSeqNum =
                _headerSeqNum = basehead.HeaderSeqNum;

                Inv_Num =
                _inv_Num = basehead.Inv_Num;

                Inv_Type =
                _inv_Type = basehead.Inv_Type;

                Control_Num =
                _control_Num = basehead.Control_Num;

                BGHeadSeqNum =
                _bGHeadSeqNum = basehead.BGHeadSeqNum;

                Mat_Only =
                _mat_Only = basehead.Mat_Only;

                Labor =
                _labor = basehead.Labor;

                MiscCharge =
                _miscCharge = basehead.MiscCharge;

                CC_Tax =
                _cC_Tax = basehead.CC_Tax;

                MiscTax =
                _miscTax = basehead.MiscTax;

                Inv_Total =
                _inv_Total = basehead.Inv_Total;

                Grand_Inv_Total =
                _grand_Inv_Total = basehead.Grand_Inv_Total;

                Disc_Amt =
                _disc_Amt = basehead.Disc_Amt;

                Total_FC_Charge =
                _total_FC_Charge = basehead.Total_FC_Charge;

                FC_Current =
                _fC_Current = basehead.FC_Current;

                ChangeOrder =
                _changeOrder = basehead.ChangeOrder;

                Store =
                _store = basehead.Store;

                Job_City =
                _job_City = basehead.Job_City;

                Job_State =
                _job_State = basehead.Job_State;

                Job_Zip =
                _job_Zip = basehead.Job_Zip;

                Tax_Status =
                _tax_Status = basehead.Tax_Status;

                BaselineOrigin =
                _baselineOrigin = basehead.BaselineOrigin;

                CMMProjID =
                _cMMProjID = basehead.CMMProjID;

                Overages =
                _overages = basehead.Overages;

                AddOns =
                _addOns = basehead.AddOns;

                CreditMemos =
                _creditMemos = basehead.CreditMemos;

                CARecycleFee =
                _cARecycleFee = basehead.CARecycleFee;

                Expenses =
                _expenses = basehead.Expenses;

                // Audit values are copied even when clearPrimaryKey is true, so a copy about to be
                // inserted shows the source's InsertedBy and timestamps until a successful Save
                // reloads them through Refresh.
                InsertedBy =
                _insertedBy = basehead.InsertedBy;

                InsertedDateTime =
                _insertedDateTime = basehead.InsertedDateTime;

                LastChangedBy =
                _lastChangedBy = basehead.LastChangedBy;

                LastChangedDateTime =
                _lastChangedDateTime = basehead.LastChangedDateTime;

                // Run the custom AddOnInit
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row, so the caller must already have called
        /// Read. Chaining to the default constructor means AddOnInit runs twice: once with true
        /// before Init, once with false after the loaded values are in place.
        /// </summary>
        internal BaseHead(SqlDataReader rs)
            : this()
        {
            // Database constructor
            Init(rs);

            // Run the custom AddOnInit
            AddOnInit(false);
        }

        /// <summary>
        /// Overwrites both the property and the cached field of every column from the current
        /// reader row, discarding any unsaved edits. Ordinals must match BASE_QUERY. Apart from
        /// ordinals 32 and 34, which go through SqlHelper.GetNullableDate, each column uses a typed
        /// SqlDataReader getter; those getters throw on a NULL value and on a mismatched SQL type
        /// (GetDouble needs a float column), so the other columns must hold non-NULL values of the
        /// expected types.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum =
            _seqNum = rs.GetInt32(0);

            // DateCreated is stored as text and parsed into a Date; the single parsed instance is
            // assigned to both the property and the field, so Save finds them equal until the
            // property is given another value.
            DateCreated =
            _dateCreated = Date.DateFromString(rs.GetString(1));

            // String columns pass through Utilities.EvalStringIgnoreTab before being cached; Save
            // compares the working value with this processed form, not with the raw column text.
            CreatedBy =
            _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));

            HeaderSeqNum =
            _headerSeqNum = rs.GetInt32(3);

            Inv_Num =
            _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(4));

            Inv_Type =
            _inv_Type = Utilities.EvalStringIgnoreTab(rs.GetString(5));

            Control_Num =
            _control_Num = Utilities.EvalStringIgnoreTab(rs.GetString(6));

            BGHeadSeqNum =
            _bGHeadSeqNum = rs.GetInt32(7);

            Mat_Only =
            _mat_Only = rs.GetDouble(8);

            Labor =
            _labor = rs.GetDouble(9);

            MiscCharge =
            _miscCharge = rs.GetDouble(10);

            CC_Tax =
            _cC_Tax = rs.GetDouble(11);

            MiscTax =
            _miscTax = rs.GetDouble(12);

            Inv_Total =
            _inv_Total = rs.GetDouble(13);

            Grand_Inv_Total =
            _grand_Inv_Total = rs.GetDouble(14);

            Disc_Amt =
            _disc_Amt = rs.GetDouble(15);

            Total_FC_Charge =
            _total_FC_Charge = rs.GetDouble(16);

            FC_Current =
            _fC_Current = rs.GetDouble(17);

            // GetByte requires a tinyint column; Utilities.ConvertType turns the byte into the
            // bool kept in memory, with false as its second argument.
            ChangeOrder =
            _changeOrder = Utilities.ConvertType<bool>(rs.GetByte(18), false);

            Store =
            _store = rs.GetInt32(19);

            Job_City =
            _job_City = Utilities.EvalStringIgnoreTab(rs.GetString(20));

            Job_State =
            _job_State = Utilities.EvalStringIgnoreTab(rs.GetString(21));

            Job_Zip =
            _job_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(22));

            Tax_Status =
            _tax_Status = Utilities.EvalStringIgnoreTab(rs.GetString(23));

            BaselineOrigin =
            _baselineOrigin = Utilities.EvalStringIgnoreTab(rs.GetString(24));

            CMMProjID =
            _cMMProjID = rs.GetInt32(25);

            Overages =
            _overages = rs.GetDouble(26);

            AddOns =
            _addOns = rs.GetDouble(27);

            CreditMemos =
            _creditMemos = rs.GetDouble(28);

            CARecycleFee =
            _cARecycleFee = rs.GetDouble(29);

            Expenses =
            _expenses = rs.GetDouble(30);

            InsertedBy =
            _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(31));

            // The two audit timestamps are the only columns read as nullable; a null
            // LastChangedDateTime later makes Save's concurrency condition use IS NULL instead of
            // a parameter.
            InsertedDateTime =
            _insertedDateTime = SqlHelper.GetNullableDate(rs, 32);

            LastChangedBy =
            _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(33));

            LastChangedDateTime =
            _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 34);

        }

        /// <summary>
        /// Copies every column except SeqNum from basehead into the working properties only,
        /// leaving the cached fields untouched, so the next Save writes each merged value that
        /// differs from what this instance last loaded into this instance's own row. The audit
        /// properties are copied too, including LastChangedDateTime, which Save matches in its
        /// WHERE clause, so the source's timestamp decides whether the UPDATE finds the row.
        /// AddOnInit(false) runs even when basehead is null.
        /// </summary>
        public void Merge(BaseHead basehead)
        {
            // Merge
            if (basehead != null)
            {
                DateCreated =
                    basehead.DateCreated;

                CreatedBy =
                    basehead.CreatedBy;

                HeaderSeqNum =
                    basehead.HeaderSeqNum;

                Inv_Num =
                    basehead.Inv_Num;

                Inv_Type =
                    basehead.Inv_Type;

                Control_Num =
                    basehead.Control_Num;

                BGHeadSeqNum =
                    basehead.BGHeadSeqNum;

                Mat_Only =
                    basehead.Mat_Only;

                Labor =
                    basehead.Labor;

                MiscCharge =
                    basehead.MiscCharge;

                CC_Tax =
                    basehead.CC_Tax;

                MiscTax =
                    basehead.MiscTax;

                Inv_Total =
                    basehead.Inv_Total;

                Grand_Inv_Total =
                    basehead.Grand_Inv_Total;

                Disc_Amt =
                    basehead.Disc_Amt;

                Total_FC_Charge =
                    basehead.Total_FC_Charge;

                FC_Current =
                    basehead.FC_Current;

                ChangeOrder =
                    basehead.ChangeOrder;

                Store =
                    basehead.Store;

                Job_City =
                    basehead.Job_City;

                Job_State =
                    basehead.Job_State;

                Job_Zip =
                    basehead.Job_Zip;

                Tax_Status =
                    basehead.Tax_Status;

                BaselineOrigin =
                    basehead.BaselineOrigin;

                CMMProjID =
                    basehead.CMMProjID;

                Overages =
                    basehead.Overages;

                AddOns =
                    basehead.AddOns;

                CreditMemos =
                    basehead.CreditMemos;

                CARecycleFee =
                    basehead.CARecycleFee;

                Expenses =
                    basehead.Expenses;

                InsertedBy =
                    basehead.InsertedBy;

                InsertedDateTime =
                    basehead.InsertedDateTime;

                LastChangedBy =
                    basehead.LastChangedBy;

                LastChangedDateTime =
                    basehead.LastChangedDateTime;

            }

            // Run the custom AddOnInit
            AddOnInit(false);
        }

        /// <summary>
        /// SeqNum is the identity key and only code in this assembly can set it; 0 means the record
        /// is not stored yet, and Save and Delete both change it.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// The column properties are plain auto-properties with no checks on set, so width limits
        /// and other rules are enforced only when Save or Delete runs the validator, and only when
        /// skipValidation is false.
        /// </summary>
        public Date DateCreated { get; set; }

        public string CreatedBy { get; set; }

        public int HeaderSeqNum { get; set; }

        public string Inv_Num { get; set; }

        public string Inv_Type { get; set; }

        public string Control_Num { get; set; }

        public int BGHeadSeqNum { get; set; }

        public double Mat_Only { get; set; }

        public double Labor { get; set; }

        public double MiscCharge { get; set; }

        public double CC_Tax { get; set; }

        public double MiscTax { get; set; }

        public double Inv_Total { get; set; }

        public double Grand_Inv_Total { get; set; }

        public double Disc_Amt { get; set; }

        public double Total_FC_Charge { get; set; }

        public double FC_Current { get; set; }

        public bool ChangeOrder { get; set; }

        public int Store { get; set; }

        public string Job_City { get; set; }

        public string Job_State { get; set; }

        public string Job_Zip { get; set; }

        public string Tax_Status { get; set; }

        public string BaselineOrigin { get; set; }

        public int CMMProjID { get; set; }

        public double Overages { get; set; }

        public double AddOns { get; set; }

        public double CreditMemos { get; set; }

        public double CARecycleFee { get; set; }

        public double Expenses { get; set; }

        /// <summary>
        /// The four audit properties have internal setters and appear in neither the UPDATE nor the
        /// INSERT, so their values come from the database through Init or from the copy
        /// constructor, Merge or ResetFromCached.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }


        /// <summary>
        /// A record counts as stored exactly when SeqNum is non-zero; Save uses this to choose
        /// between UPDATE and INSERT.
        /// </summary>
        public override bool ExistsInDatabase => SeqNum != 0;

        public override bool IsInsert => !ExistsInDatabase;

        /// <summary>
        /// The identity shown for a record is its key as text, so every unsaved instance reports
        /// "0".
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override String DefaultFriendlyName => TABLE;

        /// <summary>
        /// Runs the UPDATE or the INSERT path depending on ExistsInDatabase and returns the
        /// collected results rather than throwing; any exception is logged and added to the
        /// response. Both paths call PreSave, then validation unless skipValidation is true, and
        /// skip the SQL and PostSave when the response already reports an error. After a statement
        /// succeeds, Refresh reloads the row so the cached fields match what is stored.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            OperationResponseList operationResponse = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand dbc = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // -------------------------
                        // --- UPDATE Operation  ---
                        // -------------------------
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // Pre-Save AddOn
                        PreSave(operationResponse, skipValidation);

                        // Carry out the validation
                        if (!skipValidation)
                        {
                            // GetDataValidator supplies the validator for this instance; its
                            // result is stored on the response, and the IsError check that follows
                            // decides whether any SQL runs.
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // When IsError is true, neither the statement nor PostSave runs, and the
                        // response comes back with the working values still unsaved.
                        if (!operationResponse.IsError)
                        {
                            // Create the command text
                            Boolean firstColumn = true;
                            // addChanged records whether at least one column made it into SET;
                            // firstColumn decides whether a comma precedes the next assignment.
                            // Example: if only Labor and Store differ from their cached values,
                            // the finished text is UPDATE [dbo].[BaseHead] SET
                            // [Labor]=@Labor,[Store]=@Store WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            Boolean addChanged = false;

                            dbc.CommandText = "UPDATE [dbo].[BaseHead] SET ";

                            // Each block below follows one pattern: compare the working value with
                            // the cached one and, only on a difference, append the assignment and
                            // bind its parameter. Columns that were not changed are left out of
                            // the statement entirely.
                            if (DateCreated != _dateCreated)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(dbc, "@DateCreated", DateCreated);
                                addChanged = true;
                                firstColumn = false;
                            }

                            // Strings are compared with C# string value equality and sent as
                            // VARCHAR sized by the column's width constant, after passing through
                            // EvalSqlString.
                            if (CreatedBy != _createdBy)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(dbc, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (HeaderSeqNum != _headerSeqNum)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[HeaderSeqNum]=@HeaderSeqNum";
                                SqlHelper.AddWithValue(dbc, "@HeaderSeqNum", HeaderSeqNum);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Inv_Num != _inv_Num)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                SqlHelper.AddWithValue(dbc, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Inv_Type != _inv_Type)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Inv_Type]=@Inv_Type";
                                SqlHelper.AddWithValue(dbc, "@Inv_Type", SqlDbType.VarChar, INV_TYPE_SIZE, EvalSqlString(false, true, Inv_Type));
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Control_Num != _control_Num)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Control_Num]=@Control_Num";
                                SqlHelper.AddWithValue(dbc, "@Control_Num", SqlDbType.VarChar, CONTROL_NUM_SIZE, EvalSqlString(false, true, Control_Num));
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (BGHeadSeqNum != _bGHeadSeqNum)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[BGHeadSeqNum]=@BGHeadSeqNum";
                                SqlHelper.AddWithValue(dbc, "@BGHeadSeqNum", BGHeadSeqNum);
                                addChanged = true;
                                firstColumn = false;
                            }

                            // Doubles are compared exactly, so a value recomputed to a slightly
                            // different binary result, such as 0.1 + 0.2 against a cached 0.3,
                            // counts as a change and is written.
                            if (Mat_Only != _mat_Only)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Mat_Only]=@Mat_Only";
                                SqlHelper.AddWithValue(dbc, "@Mat_Only", Mat_Only);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Labor != _labor)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Labor]=@Labor";
                                SqlHelper.AddWithValue(dbc, "@Labor", Labor);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (MiscCharge != _miscCharge)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[MiscCharge]=@MiscCharge";
                                SqlHelper.AddWithValue(dbc, "@MiscCharge", MiscCharge);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (CC_Tax != _cC_Tax)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[CC_Tax]=@CC_Tax";
                                SqlHelper.AddWithValue(dbc, "@CC_Tax", CC_Tax);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (MiscTax != _miscTax)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[MiscTax]=@MiscTax";
                                SqlHelper.AddWithValue(dbc, "@MiscTax", MiscTax);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Inv_Total != _inv_Total)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Inv_Total]=@Inv_Total";
                                SqlHelper.AddWithValue(dbc, "@Inv_Total", Inv_Total);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Grand_Inv_Total != _grand_Inv_Total)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Grand_Inv_Total]=@Grand_Inv_Total";
                                SqlHelper.AddWithValue(dbc, "@Grand_Inv_Total", Grand_Inv_Total);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Disc_Amt != _disc_Amt)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Disc_Amt]=@Disc_Amt";
                                SqlHelper.AddWithValue(dbc, "@Disc_Amt", Disc_Amt);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Total_FC_Charge != _total_FC_Charge)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Total_FC_Charge]=@Total_FC_Charge";
                                SqlHelper.AddWithValue(dbc, "@Total_FC_Charge", Total_FC_Charge);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (FC_Current != _fC_Current)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[FC_Current]=@FC_Current";
                                SqlHelper.AddWithValue(dbc, "@FC_Current", FC_Current);
                                addChanged = true;
                                firstColumn = false;
                            }

                            // ChangeOrder is bound as a bool while Init reads the column as a
                            // byte; the conversion to the column's type happens in
                            // SqlHelper.AddWithValue and on the server.
                            if (ChangeOrder != _changeOrder)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[ChangeOrder]=@ChangeOrder";
                                SqlHelper.AddWithValue(dbc, "@ChangeOrder", ChangeOrder);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Store != _store)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Store]=@Store";
                                SqlHelper.AddWithValue(dbc, "@Store", Store);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Job_City != _job_City)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Job_City]=@Job_City";
                                SqlHelper.AddWithValue(dbc, "@Job_City", SqlDbType.VarChar, JOB_CITY_SIZE, EvalSqlString(false, true, Job_City));
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Job_State != _job_State)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Job_State]=@Job_State";
                                SqlHelper.AddWithValue(dbc, "@Job_State", SqlDbType.VarChar, JOB_STATE_SIZE, EvalSqlString(false, true, Job_State));
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Job_Zip != _job_Zip)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Job_Zip]=@Job_Zip";
                                SqlHelper.AddWithValue(dbc, "@Job_Zip", SqlDbType.VarChar, JOB_ZIP_SIZE, EvalSqlString(false, true, Job_Zip));
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Tax_Status != _tax_Status)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Tax_Status]=@Tax_Status";
                                SqlHelper.AddWithValue(dbc, "@Tax_Status", SqlDbType.VarChar, TAX_STATUS_SIZE, EvalSqlString(false, true, Tax_Status));
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (BaselineOrigin != _baselineOrigin)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[BaselineOrigin]=@BaselineOrigin";
                                SqlHelper.AddWithValue(dbc, "@BaselineOrigin", SqlDbType.VarChar, BASELINEORIGIN_SIZE, EvalSqlString(false, true, BaselineOrigin));
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (CMMProjID != _cMMProjID)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[CMMProjID]=@CMMProjID";
                                SqlHelper.AddWithValue(dbc, "@CMMProjID", CMMProjID);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Overages != _overages)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Overages]=@Overages";
                                SqlHelper.AddWithValue(dbc, "@Overages", Overages);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (AddOns != _addOns)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[AddOns]=@AddOns";
                                SqlHelper.AddWithValue(dbc, "@AddOns", AddOns);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (CreditMemos != _creditMemos)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[CreditMemos]=@CreditMemos";
                                SqlHelper.AddWithValue(dbc, "@CreditMemos", CreditMemos);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (CARecycleFee != _cARecycleFee)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[CARecycleFee]=@CARecycleFee";
                                SqlHelper.AddWithValue(dbc, "@CARecycleFee", CARecycleFee);
                                addChanged = true;
                                firstColumn = false;
                            }

                            if (Expenses != _expenses)
                            {
                                dbc.CommandText += (firstColumn ? "" : ",") + "[Expenses]=@Expenses";
                                SqlHelper.AddWithValue(dbc, "@Expenses", Expenses);
                                addChanged = true;
                                firstColumn = false;
                            }

                            // Note: Primary Keys and LastChangeDate Excluded
                            dbc.CommandText +=
                            " WHERE [SeqNum]=@SeqNum ";

                            // The key parameter is bound even when no column changed, though in
                            // that case the command is never executed.
                            SqlHelper.AddWithValue(dbc, "@SeqNum", SeqNum);

                            // Only allow editing if this record has not been modified since the last refresh
                            if (LastChangedDateTime == null)
                                dbc.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                // Matching on the timestamp held by the property means the UPDATE
                                // affects no row if the record's LastChangedDateTime has moved
                                // since it was loaded; a record whose timestamp is still NULL is
                                // matched with IS NULL, because a comparison with NULL using = is
                                // never true in standard SQL.
                                dbc.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(dbc, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // Execute the query
                            if (addChanged)
                            {
                                // With no changed column this block is skipped, so no Save result
                                // is added and Refresh is not called, but PostSave below still
                                // runs.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(dbc, 1);
                                operationResponse.AddResult("Save", sqlResponse);
                                // Refresh reloads the row so the cached fields take the stored
                                // values, including any new LastChangedDateTime that the next
                                // UPDATE must match for its concurrency condition.
                                if (!sqlResponse.IsError)
                                    Refresh();
                            }

                            // Post-Save AddOn
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    else
                    {
                        // -------------------------
                        // --- INSERT Operation  ---
                        // -------------------------
                        // Create an Operation Response
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // Pre-Save AddOn
                        PreSave(operationResponse, skipValidation);

                        // Carry out the validation
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        // The INSERT lists every column except SeqNum and the four audit columns,
                        // and the parameters below are bound in the same order; the key is
                        // obtained afterwards as the new identity value.
                        if (!operationResponse.IsError)
                        {
                            // Insert the new BaseHead
                            dbc.CommandText =
                            "INSERT INTO [dbo].[BaseHead] " +
                            "(" +
                            "[DateCreated]," +
                            "[CreatedBy]," +
                            "[HeaderSeqNum]," +
                            "[Inv_Num]," +
                            "[Inv_Type]," +
                            "[Control_Num]," +
                            "[BGHeadSeqNum]," +
                            "[Mat_Only]," +
                            "[Labor]," +
                            "[MiscCharge]," +
                            "[CC_Tax]," +
                            "[MiscTax]," +
                            "[Inv_Total]," +
                            "[Grand_Inv_Total]," +
                            "[Disc_Amt]," +
                            "[Total_FC_Charge]," +
                            "[FC_Current]," +
                            "[ChangeOrder]," +
                            "[Store]," +
                            "[Job_City]," +
                            "[Job_State]," +
                            "[Job_Zip]," +
                            "[Tax_Status]," +
                            "[BaselineOrigin]," +
                            "[CMMProjID]," +
                            "[Overages]," +
                            "[AddOns]," +
                            "[CreditMemos]," +
                            "[CARecycleFee]," +
                            "[Expenses]" +
                            ") VALUES (" +
                            "@DateCreated," +
                            "@CreatedBy," +
                            "@HeaderSeqNum," +
                            "@Inv_Num," +
                            "@Inv_Type," +
                            "@Control_Num," +
                            "@BGHeadSeqNum," +
                            "@Mat_Only," +
                            "@Labor," +
                            "@MiscCharge," +
                            "@CC_Tax," +
                            "@MiscTax," +
                            "@Inv_Total," +
                            "@Grand_Inv_Total," +
                            "@Disc_Amt," +
                            "@Total_FC_Charge," +
                            "@FC_Current," +
                            "@ChangeOrder," +
                            "@Store," +
                            "@Job_City," +
                            "@Job_State," +
                            "@Job_Zip," +
                            "@Tax_Status," +
                            "@BaselineOrigin," +
                            "@CMMProjID," +
                            "@Overages," +
                            "@AddOns," +
                            "@CreditMemos," +
                            "@CARecycleFee," +
                            "@Expenses" +
                            ")";

                            // Unlike the UPDATE, the INSERT sends every value regardless of the
                            // cached fields, so defaults such as empty strings and zeros are
                            // written as they stand.
                            SqlHelper.AddWithValue(dbc, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(dbc, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(dbc, "@HeaderSeqNum", HeaderSeqNum);
                            SqlHelper.AddWithValue(dbc, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(dbc, "@Inv_Type", SqlDbType.VarChar, INV_TYPE_SIZE, EvalSqlString(false, true, Inv_Type));
                            SqlHelper.AddWithValue(dbc, "@Control_Num", SqlDbType.VarChar, CONTROL_NUM_SIZE, EvalSqlString(false, true, Control_Num));
                            SqlHelper.AddWithValue(dbc, "@BGHeadSeqNum", BGHeadSeqNum);
                            SqlHelper.AddWithValue(dbc, "@Mat_Only", Mat_Only);
                            SqlHelper.AddWithValue(dbc, "@Labor", Labor);
                            SqlHelper.AddWithValue(dbc, "@MiscCharge", MiscCharge);
                            SqlHelper.AddWithValue(dbc, "@CC_Tax", CC_Tax);
                            SqlHelper.AddWithValue(dbc, "@MiscTax", MiscTax);
                            SqlHelper.AddWithValue(dbc, "@Inv_Total", Inv_Total);
                            SqlHelper.AddWithValue(dbc, "@Grand_Inv_Total", Grand_Inv_Total);
                            SqlHelper.AddWithValue(dbc, "@Disc_Amt", Disc_Amt);
                            SqlHelper.AddWithValue(dbc, "@Total_FC_Charge", Total_FC_Charge);
                            SqlHelper.AddWithValue(dbc, "@FC_Current", FC_Current);
                            SqlHelper.AddWithValue(dbc, "@ChangeOrder", ChangeOrder);
                            SqlHelper.AddWithValue(dbc, "@Store", Store);
                            SqlHelper.AddWithValue(dbc, "@Job_City", SqlDbType.VarChar, JOB_CITY_SIZE, EvalSqlString(false, true, Job_City));
                            SqlHelper.AddWithValue(dbc, "@Job_State", SqlDbType.VarChar, JOB_STATE_SIZE, EvalSqlString(false, true, Job_State));
                            SqlHelper.AddWithValue(dbc, "@Job_Zip", SqlDbType.VarChar, JOB_ZIP_SIZE, EvalSqlString(false, true, Job_Zip));
                            SqlHelper.AddWithValue(dbc, "@Tax_Status", SqlDbType.VarChar, TAX_STATUS_SIZE, EvalSqlString(false, true, Tax_Status));
                            SqlHelper.AddWithValue(dbc, "@BaselineOrigin", SqlDbType.VarChar, BASELINEORIGIN_SIZE, EvalSqlString(false, true, BaselineOrigin));
                            SqlHelper.AddWithValue(dbc, "@CMMProjID", CMMProjID);
                            SqlHelper.AddWithValue(dbc, "@Overages", Overages);
                            SqlHelper.AddWithValue(dbc, "@AddOns", AddOns);
                            SqlHelper.AddWithValue(dbc, "@CreditMemos", CreditMemos);
                            SqlHelper.AddWithValue(dbc, "@CARecycleFee", CARecycleFee);
                            SqlHelper.AddWithValue(dbc, "@Expenses", Expenses);

                            // Execute the query
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(dbc);
                            operationResponse.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // The identity must become the key before Refresh, which looks the
                                // row up by SeqNum; with these two lines swapped, Refresh would
                                // query with the old value 0.
                                SeqNum = sqlResponse.Identity;
                                // Afterwards ExistsInDatabase is true and the cached fields mirror
                                // the row as read back, audit columns included, so a following
                                // Save takes the UPDATE path.
                                Refresh();
                            }

                            // Post-Save AddOn
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // operationResponse is only assigned inside the try, after DbLogon.SqlCommand has
                // been obtained; when that failed, it is created here.
                LOG.Error(ex);
                if (operationResponse == null)
                    operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // Adding the exception under the Save name puts the failure in the returned list,
                // which is how callers learn of it since nothing is rethrown.
                operationResponse.AddResult("Save", ex);
            }

            return operationResponse;
        }

        /// <summary>
        /// Reloads this instance from the row matching the current SeqNum, overwriting every
        /// property and cached field through Init. Returns true only when a row was found and read;
        /// with no matching row, for example SeqNum 0 on an unsaved instance, or on an exception it
        /// returns false, and an exception raised part way through Init can leave some columns
        /// already overwritten.
        /// </summary>
        public override Boolean Refresh()
        {
            Boolean refreshed = false;

            try
            {
                using (SqlCommand dbc = DbLogon.SqlCommand)
                {
                    dbc.CommandText =
                        BASE_QUERY + 
                        "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(dbc, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = dbc.ExecuteReader())
                    {
                        // Read returns false when no row has this key, leaving refreshed false and
                        // the instance unchanged.
                        if (rs.Read())
                        {
                            Init(rs);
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
        /// Loads one record by key, or returns null both when no row matches and when the query
        /// throws; only the log records which of the two happened.
        /// </summary>
        public static BaseHead Get(Int32 SeqNum)
        {
            BaseHead basehead = null;

            try
            {
                using (SqlCommand dbc = DbLogon.SqlCommand)
                {
                    dbc.CommandText =
                        BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(dbc, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = dbc.ExecuteReader())
                    {
                        // Only the first row is read, so if several rows matched, the rest would
                        // be ignored.
                        if (rs.Read())
                        {
                            basehead = new BaseHead(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                basehead = null;
            }

            return basehead;
        }

        /// <summary>
        /// Loads every record whose SeqNum is in the given list, in whatever order the database
        /// returns them, since the query has no ORDER BY. On an exception the rows already read are
        /// discarded and an empty list is returned, the same result as no matches.
        /// </summary>
        public static List<BaseHead> Get(List<Int32> SeqNum)
        {
            List<BaseHead> baseheadList = new List<BaseHead>();

            try
            {
                using (SqlCommand dbc = DbLogon.SqlCommand)
                {
                    dbc.CommandText =
                        BASE_QUERY +
                        "WHERE ";

                    // The text ends at WHERE, so the condition that SqlHelper.AddSqlInClause
                    // builds from the list and its @Param parameters is what completes the query.
                    SqlHelper.AddSqlInClause(dbc, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = dbc.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the database constructor, so AddOnInit runs
                            // twice for every record in the list.
                            baseheadList.Add(new BaseHead(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                baseheadList = new List<BaseHead>();
            }

            return baseheadList;
        }

        /// <summary>
        /// Discards unsaved edits by copying every cached field back into its property, SeqNum and
        /// the audit values included, so after Merge or direct property changes the instance again
        /// matches what was last loaded, saved or cleared by Delete. No query is made.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum =
            _seqNum;

            DateCreated =
            _dateCreated;

            CreatedBy =
            _createdBy;

            HeaderSeqNum =
            _headerSeqNum;

            Inv_Num =
            _inv_Num;

            Inv_Type =
            _inv_Type;

            Control_Num =
            _control_Num;

            BGHeadSeqNum =
            _bGHeadSeqNum;

            Mat_Only =
            _mat_Only;

            Labor =
            _labor;

            MiscCharge =
            _miscCharge;

            CC_Tax =
            _cC_Tax;

            MiscTax =
            _miscTax;

            Inv_Total =
            _inv_Total;

            Grand_Inv_Total =
            _grand_Inv_Total;

            Disc_Amt =
            _disc_Amt;

            Total_FC_Charge =
            _total_FC_Charge;

            FC_Current =
            _fC_Current;

            ChangeOrder =
            _changeOrder;

            Store =
            _store;

            Job_City =
            _job_City;

            Job_State =
            _job_State;

            Job_Zip =
            _job_Zip;

            Tax_Status =
            _tax_Status;

            BaselineOrigin =
            _baselineOrigin;

            CMMProjID =
            _cMMProjID;

            Overages =
            _overages;

            AddOns =
            _addOns;

            CreditMemos =
            _creditMemos;

            CARecycleFee =
            _cARecycleFee;

            Expenses =
            _expenses;

            InsertedBy =
            _insertedBy;

            InsertedDateTime =
            _insertedDateTime;

            LastChangedBy =
            _lastChangedBy;

            LastChangedDateTime =
            _lastChangedDateTime;

        }

        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            // Created before the try, so the catch below always has a response to add the
            // exception to.
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand dbc = DbLogon.SqlCommand)
                {
                    // Carry out the validation
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // A validation error stops the deletion, and PostDelete is then not called
                    // either.
                    if (!operationResponse.IsError)
                    {
                        // Setup the deletion CommandText
                        dbc.CommandText = "DELETE FROM [dbo].[BaseHead] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(dbc, "@SeqNum", SeqNum);

                        // Execute the deletion
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(dbc);
                        // The result is recorded, then PostDelete is called whether or not the
                        // statement failed and before the key is cleared below, so the hook still
                        // sees the old SeqNum alongside the SQL outcome in the response.
                        operationResponse.AddResult("Delete", sqlResponse);

                        // Post-Delete AddOn
                        PostDelete(operationResponse);

                        if (!sqlResponse.IsError)
                        {
                            // Clearing the key and its cached copy makes ExistsInDatabase false,
                            // so a later Save inserts a new row using the column values, which are
                            // kept; the audit values are cleared as well, so none of the deleted
                            // row's audit data remains.
                            SeqNum = _seqNum = 0;
                            InsertedBy =
                            _insertedBy = "";

                            InsertedDateTime =
                            _insertedDateTime = null;

                            LastChangedBy =
                            _lastChangedBy = "";

                            LastChangedDateTime =
                            _lastChangedDateTime = null;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                operationResponse.AddResult("Delete", ex);
            }

            return operationResponse;
        }

        /// <summary>
        /// Returns the table name only, so every instance prints the same text;
        /// DefaultFriendlyIdentity gives the key.
        /// </summary>
        public override String ToString() => "BaseHead";

        /// <summary>
        /// Equality is by SeqNum alone, ignoring every other column: any two unsaved instances both
        /// hold 0 and compare equal, and an instance's equality with others changes when Save
        /// assigns its key or Delete clears it.
        /// </summary>
        public override Boolean Equals(Object obj) => obj != null && obj is BaseHead && ((BaseHead)obj).SeqNum == SeqNum;

        /// <summary>
        /// Matches Equals, since equal keys give equal hashes; the hash follows SeqNum and so
        /// changes when Save assigns a key or Delete sets it back to 0.
        /// </summary>
        public override int GetHashCode() => SeqNum.GetHashCode();
    }
}
